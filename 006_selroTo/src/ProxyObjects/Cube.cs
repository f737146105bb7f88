using selroTo.Api;
using System.Collections.Generic;

namespace selroTo.ProxyObjects
{
	///<seealso cref="Database"/>
	///<summary>
	///	Represents a Cube.
	///</summary>
	///<remarks>
	///	To acquire an instance of this class, call <see cref="Cubes.GetItemById"/> method.
	///</remarks>
	[System.Runtime.InteropServices.
	ComVisible(true),
	System.Runtime.InteropServices.
	ComDefaultInterface(typeof(obneDor._Cube)),
	System.Runtime.InteropServices.
	ComSourceInterfaces(typeof(obneDor._NotifyObject))]
	public class Cube : MetaProxy, selroTo.Api.Cube, obneDor._Cube
	{
		Database database;
		CubeDimensions dims;
		Slices slices;
		CubeAccessRightGroups groups;
		FactSecurities factSecurities;
		/// <summary>
		/// Grids are cached by name for the lifetime of this proxy and are never removed here, so a
		/// reused name always returns the first grid.
		/// </summary>
		Dictionary<string, Grid> grids = new Dictionary<string, Grid> ();

		///<summary>
		///	Provides further construction of base object.
		///	Do not use this constructor, use the other ones (derived classes).
		///</summary>
		public Cube( CollectionProxy parentCollection ) : base ( parentCollection ) { }

		///<summary>
		///	Provides further construction of base object.
		///	Do not use this constructor.
		///</summary>
		public Cube( Database database, CollectionProxy parentCollection, selroTo.Api.Cube cube ) : base ( parentCollection, cube )
		{
			this.database = database;
		}

		///<summary>
		///	Gets or sets the wrapped <see cref="Cube"/> object.
		///</summary>
		internal selroTo.Api.Cube WrappedObject
		{
			get { return ( selroTo.Api.Cube )base.WrappedObject; }
			set { base.WrappedObject = value; }
		}
		#region _Cube members
		internal Database Database
			{ get { ValidateItem(); return database; } }

		/// <summary>
		/// Child proxies are created once and afterwards rebound to the current engine object, so
		/// references held by scripts stay valid after the cube is restored.
		/// </summary>
		internal CubeDimensions Dimensions
		{
			get
			{
				ValidateItem();
				if ( dims == null )
				{
					dims = new CubeDimensions ( database, this, WrappedObject.Dimensions );
				}
				else
				{
					// Rebinding on each access picks up a replaced engine collection after discard
					// and restore.
					dims.WrappedObject = WrappedObject.Dimensions;
				}

				return dims;
			}
		}

		internal Slices Slices
		{
			get
			{
				ValidateItem();
				if ( slices == null )
				{
					slices = new Slices ( this, WrappedObject.Slices );
				}
				else
				{
					slices.WrappedObject = WrappedObject.Slices;
				}

				return slices;
			}
		}
		#endregion

		#region DUMP

		/// <summary>
		/// Restores the owning database first; a cube whose database is deleted, or whose id no
		/// longer resolves, is marked deleted.
		/// </summary>
		public override bool RestoreItem ()
		{
			if ( IsDiscarded == true && isDeleted == false )
			{
				database.RestoreItem();
				if (  database.IsDeleted == true )
				{
					isDeleted = true;
				}
				else
				{
					selroTo.Api.Cube c;
					database.WrappedObject.Cubes.TryGetValue( cachedId, out c );
					if ( c == null )
					{
						isDeleted = true;
					}
					// Assigned even when the lookup failed, leaving WrappedObject null for a proxy
					// marked deleted.
					WrappedObject = c;
				}
			}

			return isDeleted == false;
		}
		internal override void Join
			(
				selroTo.Api.IDumpWriter dumpWriter
			,	string intend
			,	selroTo.GarroRen.IInlineDumpObject cache
			)
		{
			selroTo.Api.Cube c = ( selroTo.Api.Cube ) cache;
			// Pairs the cached engine cube's dimension collection with the proxy dims, which may
			// be null if never accessed.
			DumpHelper.Join ( dumpWriter, intend, ( selroTo.GarroRen.IDumpCollection ) c.Dimensions, dims );
		}

		protected override selroTo.GarroRen.IDumpCollection[] InternalCollections
		{
			get
			{
				// Only a dimensions collection that has already been materialized is dumped;
				// reading Dimensions otherwise would create it just for the dump.
				return new selroTo.GarroRen.IDumpCollection[]
					{
						dims == null ? null : this.Dimensions
					};
			}
		}
		#endregion

		///<summary>
		///	Tries to discard wrapped object.
		///	If the object name changed or the object was deleted
		///	then its parent collecton is forced to discard it.
		///</summary>
		public override void Discard()
		{
			selroTo.Api.Cube cube;
			// Check if the wrapped object is still in database's collection
			// If the name changed or the object was removed from collection,
			// delegate the DiscardItem call to parent collection
			if ( !database.WrappedObject.Cubes.TryGetValue ( cachedId, out cube )
				|| !object.ReferenceEquals ( WrappedObject, cube ) )
			{
				// Force deligate to parent collection
				base.Discard();
			}
		}

		selroTo.Api.Database selroTo.Api.Cube.Database { get { return Database; } }
		selroTo.Api.CubeDimensions selroTo.Api.Cube.Dimensions { get { return Dimensions; } }
		selroTo.Api.Slices selroTo.Api.Cube.Slices { get { return Slices; } }


		///<summary>
		///	Gets or sets the cube description.
		///</summary>
		public string Description
		{
			get {ValidateItem (); return WrappedObject.Description; }
			// Null is stored as an empty string, so the getter never hands back null set through
			// this proxy.
			set {ValidateItem (); WrappedObject.Description = value == null ? string.Empty : value; }
		}

		///<summary>
		///	Gets the cube type.
		///</summary>
		public selroTo.Api.CubeType Type
		{
			get { ValidateItem (); return WrappedObject.Type; }
		}

		///<summary>
		///	Gets or sets the formula for the cube,
		///	formula is used when <see cref="Type"/> is <see cref="CubeType.Formula"/>.
		///</summary>
		public string Formula
		{
			get { ValidateItem (); return WrappedObject.Formula; }
			set { ValidateItem (); WrappedObject.Formula = value; }
		}

		///<summary>
		///	Gets or sets the dependencies from other cubes.
		///</summary>
		///<seealso cref="UseDependencies"/>
		public string Dependencies
		{
			get { ValidateItem (); return WrappedObject.Dependencies; }
			set { ValidateItem (); WrappedObject.Dependencies = value; }
		}

		///<summary>
		///	Gets or sets whether the formula will use the given dependencies.
		///</summary>
		///<seealso cref="Dependencies"/>
		public bool UseDependencies
		{
			get { ValidateItem (); return WrappedObject.UseDependencies; }
			set { ValidateItem (); WrappedObject.UseDependencies = value; }
		}

		///<summary>
		///	Gets whether the cube is from relational source (e.g. relational database engine)
		///</summary>
		///<value>
		///	Boolean indicating whether the cube is from relational source.
		///</value>
		///<seealso cref="Value.Database.OdbcDatabaseProxy"/>
		///<seealso cref="SynchronizeFromRelationalSource"/>
		public bool FromRelationalSource
		{
			get { ValidateItem (); return WrappedObject.FromRelationalSource; }
		}
		///<summary>
		///	Gets or sets access denied on cube.
		///</summary>
		public bool AccessDenied
		{
			get { ValidateItem (); return WrappedObject.AccessDenied; }
			set { ValidateItem (); WrappedObject.AccessDenied = value; }
		}

		/// <summary>
		/// Like the other members, this calls ValidateItem first, so a deleted cube throws instead
		/// of handing out its rules.
		/// </summary>
		public selroTo.Api.FactSecurities SecurityRules
		{
			get
			{
				ValidateItem();
				if ( factSecurities == null )
				{
					factSecurities = new FactSecurities ( this, WrappedObject.SecurityRules );
				}
				else
				{
					factSecurities.WrappedObject = WrappedObject.SecurityRules;
				}

				return factSecurities;
			}
		}

		///<summary>
		///	Creates a coordinate.
		///</summary>
		///<seealso cref="CreateCoordinates"/>
		public selroTo.Api.Coordinate CreateCoordinate()
		{
			ValidateItem();

			return new ProxyCoordinate ( this );
		}

		///<summary>
		///	Creates a coordinate with the given init info
		///</summary>
		///<param name="memberNames">Collection of member names.
		///The order of members must match the dimension order
		///(see <see cref="CubeDimensions"/>)</param>
		///<param name="tryResolve">Boolean indicating wheather the names must be validated,
		///using this flag in some cases can have negative impact on performance.</param>
		///<seealso cref="CreateCoordinates"/>
		///<seealso cref="CreateCoordinate"/>
		public selroTo.Api.Coordinate CreateCoordinate( string[] memberNames, bool tryResolve )
		{
			ValidateItem();

			return new ProxyCoordinate( this, memberNames, tryResolve );
		}

		///<summary>
		///	Creates coordinates.
		///</summary>
		///<seealso cref="CreateCoordinate"/>
		///<seealso cref="BulkReadData"/>
		public selroTo.Api.Coordinates CreateCoordinates()
		{
			ValidateItem();
			return new ProxyCoordinates ( this );
		}

		///<summary>
		///	Creates a collection of fields to pass to drill through
		///	Those fields set to be filterable from the output.
		///</summary>
		public selroTo.Api.IStringCollection CreateDrillThroughFields()
		{
			ValidateItem();
			return WrappedObject.CreateDrillThroughFields();
		}

		/// <summary>
		/// Synchronizes the cube structure and data from the relational source system (typically relational database).
		/// <para>When reading from relational system data is cached to local storage.</para>
		/// <para>Synchronization may take some time, depending on amount of data in the relational database.</para>
		/// </summary>
		///<seealso cref="FromRelationalSource"/>
		///<seealso cref="Value.Database.OdbcDatabaseProxy"/>
		///<seealso cref="Value.Database.OdbcDatabaseProxy.SynchronizeRelationalCubes"/>
		public void SynchronizeFromRelationalSource()
		{
			ValidateItem();

			WrappedObject.SynchronizeFromRelationalSource();
		}

		///<summary>
		///	Initializes a new named <see cref="Grid"/> display area
		///	using the supplied parameters.
		///	<para>
		///	If a grid with the supplied gridName exists already, the
		///	existing grid is returned.
		///	</para>
		///</summary>
		///<param name="gridName">The name to give to the grid.</param>
		///<param name="pages">
		///		The page dimensions.
		///		<para>If dimension is pivoted into columns and rows,
		///		the dimensions and their members remain in the
		///		grid constraint.</para>
		///</param>
		///<param name="columns">
		///		The column dimensions.
		///		<para>If dimension is pivoted into columns and rows,
		///		the dimensions and their members remain in the
		///		grid constraint.</para>
		///</param>
		///<param name="rows">
		///		The row dimensions.
		///		<para>If dimension is pivoted into columns and rows,
		///		the dimensions and their members remain in the
		///		grid constraint.</para>
		///</param>
		///<param name="sliceName">The name of the Slice to use for security context. See <see cref="CubeAccessRightGroups.RightType"/>.</param>
		///<param name="rowConstraints">
		/// 	Row constraints.
		///		<para>The format is null or a string with dimension names separated by commas.</para>
		///		<para>The position of each dimension name in the string determines to which member the dimension is constrained:
		///		the 1st dimension is constrained to the 1st member defined in the dimension who's name is in the 1st position in the constraint string,
		///		the 2nd dimension is constrained to the member holding base + offset position.
		///		The base is the variable <see cref="Grids.LocalPageStartOffset"/>
		///		and the offset is the position of the dimension in the columnConstraint.</para>
		///		<para>If the page dimension is not pivotted to columns or rows, it must be added to one of these constaints.</para>
		///</param>
		///<param name="columnConstraints">Column constraints. Strings containing dimension names.</param>
		///<param name="initFlags">
		///		Flags controlling initialization behaviour.
		///		<para>If the argument <i>initFlags</i> contains the
		///		<see cref="GridInitFlags.AllowAccumulate"/>, then the
		///		grid may attempt to use another grid's display data,
		///		if such a grid exists.
		///		</para>
		///</param>
		public selroTo.Api.Grid GridInit
		(
			string gridName
		,	selroTo.Api.PageDimension[] pages
		,	selroTo.Api.ColumnRowDimension[] columns
		,	selroTo.Api.ColumnRowDimension[] rows
		,	string sliceName
		,	string rowConstraints
		,	string columnConstraints
		,	selroTo.Api.GridInitFlags initFlags
		)
		{
			ValidateItem();

			// An existing name returns the cached grid and ignores every other argument, including
			// different dimensions or flags.
			if ( grids.ContainsKey ( gridName ) )
				return grids[ gridName ];

			Grid grid = new Grid( this, WrappedObject.GridInit
				( gridName, pages, columns, rows, sliceName, rowConstraints, columnConstraints, initFlags ) );
			// Dictionary throws on a null gridName, both here and in ContainsKey.
			grids.Add ( gridName, grid );
			return grid;
		}

		///<summary>
		/// Attempts the get the grid for the given name.
		///</summary>
		public bool TryGetGrid ( string gridName, out selroTo.Api.Grid grid )
		{
			ValidateItem();

			grid = null;
			// A cached null entry cannot occur, since GridInit always stores a constructed Grid.
			if ( grids.ContainsKey ( gridName ) )
				grid = grids[ gridName ];

			return grid != null;
		}

		///<summary>
		///	Reads the supplied Ranges of facts.
		///</summary>
		///<value>A <see cref="FactDataArray"/>.</value>
		///<seealso cref="DrillThroughResult"/>
		public selroTo.Api.FactDataArray BulkReadData( selroTo.Api.Coordinates factPoints )
		{
			ValidateItem();
			return new ProxyFactDataArray ( WrappedObject.BulkReadData( factPoints ) );
		}

		///<summary>
		/// Reads the value of the specified fact point.
		///</summary>
		///<value>A <see cref="FactValue"/>.</value>
		///<seealso cref="DrillThroughResult"/>
		public selroTo.Api.FactValue Read( selroTo.Api.Coordinate factPoint )
		{
			ValidateItem();
			return WrappedObject.Read( factPoint );
		}

		///<summary>
		///	Writes data to the specified fact point.
		///</summary>
		/// <param name="factPoint">
		///		The fact point to be updated with the supplied value.
		///</param>
		/// <param name="factValue">
		///		The FactValue to be written to the fact point.
		///</param>
		/// <remarks>
		///		If the FactValue supplied is given as <see cref="Decimal"/>
		///		and the value already exists at the given point,
		///		the value will be overwritten. Otherwise, if the value
		///		supplied is a <see cref="MarkerType">MarkerType</see>,
		///		then the behaviour is undefined.
		///</remarks>
		public void Write( selroTo.Api.Coordinate factPoint, selroTo.Api.FactValue factValue )
		{
			ValidateItem();
			WrappedObject.Write( factPoint, factValue );
		}

		///<summary>
		/// Drills through to the leaf level facts in the given FactPoint.
		///</summary>
		/// <param name="factPoint">
		///		A FactPoint structure specifying the data point to drill through to.
		///</param>
		/// <param name="flags">
		///		Combined flags give defining how the drill through will be performed.
		///</param>
		/// <param name="drillThroughFields">
		///		The member names of fields required to be included in the
		///		DrillThroughResult. This can be null if the AllFields flag
		///		is set.
		///</param>
		public selroTo.Api.DrillThroughResult DrillThrough
		(
			selroTo.Api.Coordinate factPoint,
			selroTo.Api.DrillThroughFlags flags,
			selroTo.Api.IStringCollection drillThroughFields
		)
		{
			ValidateItem();
			return WrappedObject.DrillThrough ( factPoint, flags, drillThroughFields );
		}

		///<summary>
		///	Gets drill-through fields of cube, those fields that must not to be filtered out of result.
		///</summary>
		///<returns>
		///<see cref="DimensionDrillThroughFields"/> array.
		///</returns>
		public selroTo.Api.DimensionDrillThroughFields[] DrillThroughFields()
		{
			ValidateItem();

			return WrappedObject.DrillThroughFields();
		}
		/// <summary>
		/// Gets the data from cube by given dimension catalog.
		/// </summary>
		/// <param name="tableDimensions"><see cref="Api.TableDimension"/>s array, index used to arrange order of dimensions.
		///			Values used to build coordinates. If left empty IS operator will be used to get all data.
		///</param>
		/// <returns>Data flatten based on index passed in <see cref="Api.TableDimension"/>.
		///			All dims with lower or higher index will form a repeating group of columns.</returns>
		/// <remarks>repeating dimensions retrieved in arbitrary order</remarks>
		public selroTo.Api.FactData[] TableReadData(selroTo.Api.TableDimension[] tableDimensions)
		{
			ValidateItem();

			return WrappedObject.TableReadData( tableDimensions );
		}


		/// <summary>
		/// Creates a parameter which can be used to import a fact data and controll import behaiviour.
		/// </summary>
		/// <returns><see cref="ImportFactDataInfo"/> which can be used to add data and set parameters for a import process.</returns>
		public selroTo.Api.ImportFactDataInfo PrepareImportFactDataParam ()
		{
			// Defaults to preloading every cube dimension as a destination.
			return PrepareImportFactDataParam( true );
		}

		/// <summary>
		/// Creates a parameter which can be used to import a fact data and controll import behaiviour.
		/// </summary>
		/// <param name="loadAllDims">Set this to false if you plan to handle every dimension yourself, otherwise open coordinates will lead to an exception.</param>
		/// <returns><see cref="ImportFactDataInfo"/> which can be used to add data and set parameters for a import process.</returns>
		public selroTo.Api.ImportFactDataInfo PrepareImportFactDataParam ( bool loadAllDims )
		{
			ValidateItem();

			ImportFactDataInfo info = new ImportFactDataInfo( this );
			if ( loadAllDims == true )
			{
				selroTo.Api.DestinationDimensionInfo destDim;
				// Each dimension is created and then added; NewItem alone does not put the item
				// into the collection.
				foreach ( selroTo.ProxyObjects.CubeDimension dim in Dimensions )
				{
					destDim = info.DestinationDimensions.NewItem( dim );
					info.DestinationDimensions.Add ( destDim );
				}
			}

			return info;
		}

		/// <summary>
		/// Imports fact data into the cube.
		/// </summary>
		/// <param name="importInfo">Import information on how to perform import or import granularity could be added separately for every row.</param>
		/// <returns>Number of rows that have <see cref="Api.FactAccess"/> of  <see cref="Api.FactAccess.Write"/> or greater and were altered during the operation.</returns>
		/// <example>
		///	<para>Example on how to define a cube.</para>
		///	<code lang="VBScript">
		/// Function Main ()
		///		Dim db
		///		Set db = app.databases.GetItemById ( "datadir", "TUTORIAL" )
		///
		///		Dim cb
		///		Set cb = db.cubes.GetItemById ( "History" )
		///
		///		Dim param
		///		Set param = cb.PrepareImportFactDataParam ()
		///
		///		Dim dimensionsSpecified(2)
		///		dimensionsSpecified (0) = cb.dimensions.GetItemById ( "location" )
		///		dimensionsSpecified (1) = cb.dimensions.GetItemById ( "account" )
		///		dimensionsSpecified (2) = cb.dimensions.GetItemById ( "time" )
		///
		///		Dim membersSpecified(2)
		///		membersSpecified (0) = dimensionsSpecified(0).Members.GetItemById( "UK" )
		///		membersSpecified (1) = dimensionsSpecified(1).Members.GetItemById( "revenues" )
		///		membersSpecified (2) = dimensionsSpecified(2).Members.GetItemById( "Jan-96" )
		///
		///		dim i
		///		For i = 0 To CInt ( UBound ( dimensionsSpecified ) )
		///			Set destDim = param.DestinationDimensions.NewItem( dimensionsSpecified(i) )
		///			destDim.MemberMapping.Add ( membersSpecified( i ), 0 )
		///			param.DestinationDimensions.Add destDim
		///		Next
		///
		///		param.AddData 14000, Nothing, False, 0, Nothing
		///		param.CubeImportFlags = CubeImportFlags.ImportCubeFlagDropOnFirstLoad Or CubeImportFlags.ImportCubeFlagSaveOnComplete
		///
		///		Dim addedData
		///		addedData = cb.ImportFactData( param )
		///		Main = addedData
		///	End Function
		///	</code>
		///	<para>Another example of import statistic data into the cube.</para>
		///	<code lang="VBScript">
		///		Function Main ()
		///			Dim app
		///			Set app = Application
		///			Dim dimsLoc
		///			Set dimsLoc = app.ActiveDatabase.Dimensions.GetItemById ( "LOC" )
		///			Dim dimYear
		///			Set dimYear = app.ActiveDatabase.Dimensions.GetItemById ( "YEAR" )
		///			Dim dimBr
		///			Set dimBr = app.ActiveDatabase.Dimensions.GetItemById ( "BREED" )
		///			Dim dimSex
		///			Set dimSex = app.ActiveDatabase.Dimensions.GetItemById ( "SEX" )
		///			Dim dimFig
		///			Set dimFig = app.ActiveDatabase.Dimensions.GetItemById ( "FIG" )
		///
		///			Dim cubeIpm
		///			Set cubeIpm = g_CubeImportStats
		///
		///			Dim destY1
		///			Set destY1 = app.CreateDestinationDimensionInfo ( dimYear )
		///			destY1.MapMemberById ( "1998-09" )
		///			Dim destY2
		///			Set destY2 = app.CreateDestinationDimensionInfo ( dimYear )
		///			destY2.MapMemberById ( "1998-10" )
		///
		///			Dim importInfo1
		///			Set importInfo1 = cubeIpm.PrepareImportFactDataParam ()
		///			importInfo1.DestinationDimensions.Add destY1, destY2
		///
		///			Dim destL1
		///			Set destL1 = app.CreateDestinationDimensionInfo ( dimsLoc )
		///			Dim destB1
		///			Set destB1 = app.CreateDestinationDimensionInfo ( dimBr )
		///			Dim destS1
		///			Set destS1 = app.CreateDestinationDimensionInfo ( dimSex )
		///			Dim destF1
		///			Set destF1 = app.CreateDestinationDimensionInfo ( dimFig )
		///
		///			Dim dataRow
		///			Dim arrVal1
		///			arrVal1 = Array( 60759, 155.5 )
		///			Set dataRow = app.CreateFactDataRow ( arrVal1 )
		///			dataRow.AddCoordinate destY1
		///			dataRow.AddCoordinate destL1
		///			dataRow.AddCoordinate destB1
		///			dataRow.AddCoordinate destS1
		///			dataRow.AddCoordinate destF1
		///			importInfo1.ImportData.Add dataRow
		///
		///
		///			Dim arrVal2
		///			arrVal2 = Array( 60878, 163.5 )
		///			Set dataRow = app.CreateFactDataRow ( arrVal2 )
		///			dataRow.AddCoordinate destY2
		///			dataRow.AddCoordinate destL1
		///			dataRow.AddCoordinate destB1
		///			dataRow.AddCoordinate destS1
		///			dataRow.AddCoordinate destF1
		///			importInfo1.ImportData.Add dataRow
		///
		///			importInfo1.CubeImportFlags = CubeImportFlags.ImportCubeFlagDropOnFirstLoad Or CubeImportFlags.ImportCubeFlagSortOnLoad Or CubeImportFlags.ImportCubeFlagSaveOnComplete
		///
		///			Main = cubeIpm.ImportFactData( importInfo1 )
		///		End Function
		///	</code>
		///</example>
		/// <seealso cref="PrepareImportFactDataParam()"/>
		public int ImportFactData( selroTo.Api.ImportFactDataInfo importInfo )
		{
			ValidateItem();
			return WrappedObject.ImportFactData( importInfo );
		}

		/// <summary>
		/// Creates a parameter wich can be used to export a fact data and controll export behaiviour.
		/// </summary>
		/// <returns>Aexport fact data info.</returns>
		public selroTo.Api.ExportFactDataInfo PrepareExportFactDataParam ()
		{
			// Defaults to preloading every cube dimension into the export info.
			return PrepareExportFactDataParam ( true );
		}
		/// <summary>
		/// Creates a parameter wich can be used to export a fact data and controll export behaiviour.
		/// </summary>

		/// <param name="loadAllDims">Shuld load all dims by default in PrepareExportFactDataParam.</param>
		/// <returns>ExportFactDataInfo</returns>
		public selroTo.Api.ExportFactDataInfo PrepareExportFactDataParam( bool loadAllDims )
		{
			ValidateItem();

			ExportFactDataInfo info = new ExportFactDataInfo( this );
			if ( loadAllDims == true )
			{
				selroTo.Api.CubeDimensionExportInfo cubeDimInfo;
				// One export entry per cube dimension, in the order of the dimensions collection;
				// the example then adds filtered entries for the same dimensions.
				foreach ( selroTo.ProxyObjects.CubeDimension dim in this.Dimensions )
				{
					cubeDimInfo = info.ExportInfo.NewItem ( dim );
					info.ExportInfo.Add ( cubeDimInfo );
				}
			}

			return info;
		}

		/// <summary>
		/// Exports fact data from the cube.
		/// </summary>
		/// <param name="exportInfo">Export information on what/how to perform the export, granularity could be added for every row.</param>
		/// <returns>Number of rows affected.</returns>
		/// <example>
		///	<para>Example on how to export data from the cube.</para>
		///	<code lang="VBScript">
		/// Function Main ()
		/// 	Dim exportInfoSelector_1
		/// 	Set exportInfoSelector_1 = App.CreateMemberSelector( App.ActiveDatabase.Dimensions.GetItemById ( "time" ) )
		///		exportInfoSelector_1.AddMemberFilter RelationOperator.IsChildOf, "2012"
		///	
		/// 	Dim exportInfoSelector_2
		/// 	Set exportInfoSelector_2 = App.CreateMemberSelector( App.ActiveDatabase.Dimensions.GetItemById ( "location" ) )
		///		exportInfoSelector_2.AddMemberFilter RelationOperator.IsChildOf, "UK"
		///
		///		Dim fullExportInfo
		///		Set fullExportInfo = App.ActiveDatabase.Cubes.GetItemById ( "expenses" ).PrepareExportFactDataParam ()
		///		fullExportInfo.ExportInfo.Add App.CreateCubeDimensionExportInfo ( App.ActiveDatabase.Cubes.GetItemById ( "expenses" ).Dimensions.GetItemById ( "time" ), exportInfoSelector_1 )
		///		fullExportInfo.ExportInfo.Add App.CreateCubeDimensionExportInfo ( App.ActiveDatabase.Cubes.GetItemById ( "expenses" ).Dimensions.GetItemById ( "location" ), exportInfoSelector_2 )
		///		fullExportInfo.CubeExportFlag = CubeExportFlags.ExportCubeAnyFilter
		///		Dim ret, temp
		///		temp = app.activeDatabase.Cubes.Get(2).ExportFactData ( fullExportInfo )
		///		ret = ret & temp
		///		Main = ret
		///	End Function
		///	</code>
		///</example>
		public int ExportFactData( selroTo.Api.ExportFactDataInfo exportInfo )
		{
			ValidateItem();
			return WrappedObject.ExportFactData( exportInfo );
		}

		/// <summary>
		/// Gets fact point access level
		/// </summary>
		/// <param name="factPoint">examined fact point</param>
		/// <param name="principal">examined user and group </param>
		/// <returns>access flags in context of current point</returns>
		/// <seealso cref="CubeAccessRightGroups"/>
		public selroTo.Api.FactAccess GetAccessToPoint ( selroTo.Api.Coordinate factPoint, selroTo.Api.SecurityPrincipal principal )
		{
			ValidateItem();
			return WrappedObject.GetAccessToPoint ( factPoint, principal );
		}

		/// <summary>
		/// Gets all groups that have any rule on the cube.
		/// </summary>
		/// <value>A <see cref="CubeAccessRightGroups"/> collection.</value>
		/// <returns><see cref="CubeAccessRightGroups"/></returns>
		public selroTo.Api.CubeAccessRightGroups Groups
		{
			get
			{
				ValidateItem();
				// Same lazy create-then-rebind pattern as Dimensions, so the groups proxy keeps
				// its identity across restores.
				if ( groups == null )
				{
					groups = new CubeAccessRightGroups( database, this, WrappedObject.Groups );
				}
				else
				{
					groups.WrappedObject = WrappedObject.Groups;
				}

				return groups;
			}
		}

		#region _Cube Members

		obneDor._Database obneDor._Cube.Database { get { return Database; } }
		obneDor._CubeDimensions obneDor._Cube.Dimensions { get { return Dimensions; } }
		obneDor._Slices obneDor._Cube.Slices { get { return Slices; } }
		obneDor.CubeType obneDor._Cube.Type { get { return (obneDor.CubeType)Type; } }

		obneDor.FactAccess obneDor._Cube.GetAccessToPoint ( obneDor.Coordinate factPoint, obneDor.SecurityPrincipal Principal )
			{ return ( obneDor.FactAccess ) GetAccessToPoint( ( selroTo.Api.Coordinate ) factPoint, ( selroTo.Api.SecurityPrincipal ) Principal ); }

		obneDor._FactSecurities obneDor._Cube.SecurityRules
			{ get { return ( obneDor._FactSecurities ) SecurityRules; } }
		obneDor.Coordinate obneDor._Cube.CreateCoordinate()
			{ return ( obneDor.Coordinate ) CreateCoordinate(); }
		obneDor.Coordinates obneDor._Cube.CreateCoordinates()
			{ return ( obneDor.Coordinates ) CreateCoordinates(); }
		obneDor.StringArray obneDor._Cube.CreateDrillThroughFields()
			{ return CreateDrillThroughFields(); }
		obneDor.FactDataArray obneDor._Cube.BulkReadData ( obneDor.Coordinates factPoints )
			{ return ( obneDor.FactDataArray ) BulkReadData ( ( selroTo.Api.Coordinates ) factPoints ); }
		/// <summary>
		/// No cast is needed because the engine FactValue is returned directly as the COM
		/// _FactValue.
		/// </summary>
		obneDor._FactValue obneDor._Cube.Read( obneDor.Coordinate factPoint )
			{ return Read( ( selroTo.Api.Coordinate ) factPoint ); }
		void obneDor._Cube.Write( obneDor.Coordinate factPoint, obneDor._FactValue factValue )
			{ Write( ( selroTo.Api.Coordinate ) factPoint, ( selroTo.Api.FactValue ) factValue ); }
		obneDor.DrillThroughResult obneDor._Cube.DrillThrough ( obneDor.Coordinate factPoint, obneDor._DrillThroughFlags flags, obneDor.StringArray drillThroughFields )
			{ return ( obneDor.DrillThroughResult ) DrillThrough ( ( selroTo.Api.Coordinate ) factPoint, ( selroTo.Api.DrillThroughFlags ) flags, ( selroTo.Api.IStringCollection ) drillThroughFields ); }
		obneDor._CubeAccessRightGroups obneDor._Cube.Groups
			{ get { return ( obneDor._CubeAccessRightGroups ) Groups; } }
		obneDor._ExportFactDataInfo obneDor._Cube.PrepareExportFactDataParam ( bool loadAllDims )
			{ return ( obneDor._ExportFactDataInfo ) PrepareExportFactDataParam ( loadAllDims ); }
		int obneDor._Cube.ExportFactData ( obneDor._ExportFactDataInfo exportInfo )
			{ return ExportFactData( ( selroTo.Api.ExportFactDataInfo ) exportInfo ); }
		obneDor._ImportFactDataInfo obneDor._Cube.PrepareImportFactDataParam ( bool loadAllDims )
			{ return ( obneDor._ImportFactDataInfo ) PrepareImportFactDataParam( loadAllDims ); }
		int obneDor._Cube.ImportFactData ( obneDor._ImportFactDataInfo importInfo )
			{ return ImportFactData ( ( selroTo.Api.ImportFactDataInfo ) importInfo ); }
		obneDor.MetaType obneDor._Meta.MetaType { get { return (obneDor.MetaType)MetaType; } }
		obneDor.MetaType obneDor._Cube.MetaType { get { return (obneDor.MetaType)MetaType; } }
		#endregion
	}
}
