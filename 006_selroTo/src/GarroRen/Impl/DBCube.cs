using System;
using System.Collections.Generic;
using selroTo.Api;
using selroTo.Api.Old;
using selroTo.ProxyObjects;
using Cube = selroTo.Api.Cube;
using DestinationDimensionInfo = selroTo.Api.DestinationDimensionInfo;
using CubeDimensionExportInfo = selroTo.Api.CubeDimensionExportInfo;

namespace selroTo.GarroRen.Impl
{
    /// <summary>
    /// This class describes cube on client side.
    /// </summary>
    internal class DBCube : ResettableObject, Cube
    {
        private string m_strDescription = String.Empty;
        private string m_strFormula = String.Empty;
        private string m_strDependencies = String.Empty;
        private Dictionary<string, Grid> grids = new Dictionary<string, Grid>();

        /// <summary>
        /// Creates cube within database.
        /// </summary>
        /// <param name="db">database</param>
        /// <param name="ci">CubeInfo</param>
        internal DBCube(DB db, CubeInfo ci) : base(db.Connection, ci, MetaType.Cube)
        {
            // Only this constructor copies description, formula, dependencies and flags from the
            // server info; a free cube starts with empty strings and false flags.
            m_Database = db;
            m_Dimensions = new CubeDimensions(this);
            m_Slices = new Slices(this);

            m_strDescription = ci.description;
            m_strFormula = ci.formula;
            m_strDependencies = ci.dependencies;
            m_bUseDependencies = ci.use_dependencies;
            m_bFromRelationalSource = ci.from_relational_source;
        }

        /// <summary>
        /// Creates free cube. Use AddItem method to add created cube in real database.
        /// </summary>
        /// <param name="db">database</param>
        /// <param name="name">name</param>
        /// <param name="type">type</param>
        internal DBCube(DB db, string name, CubeType type): base(db.Connection, name, MetaType.Cube)
        {
            // A free cube has no server Id yet; DatabaseCubes.Add sends it to the server and then
            // fills the Id from the reloaded list.
            m_Database = db;
            cubeType = type;
            m_Dimensions = new CubeDimensions(this);
            m_Slices = new Slices(this);
        }

        private DB m_Database;
        /// <summary>
        /// Gets database to which cube belongs.
        /// </summary>

        internal DB Database
        {
            get { return m_Database; }
            set 
            {
                // The database can be set only once, on a cube created without one; a cube built
                // by either constructor already has it, so this setter throws for it.
                if (m_Database != null)
                {
                    throw new Exception("Set Database property can applied for free cubes.");
                }
                if (value != null)
                {
                    m_Database = value;
                    // The connection and dimension collection are rebuilt so that later proxy
                    // calls and dimension lookups go through the new database's connection.
                    m_connection = m_Database.Connection;
                    m_Dimensions = new CubeDimensions(this);
                }
                else
                {
                    throw new NullReferenceException();
                }
            }
        }

        /// <summary>
        /// Gets dimension collection.
        /// </summary>
        internal CubeDimensions Dimensions 
        {
            get { return m_Dimensions; }
        }

        private CubeDimensions m_Dimensions;

        /// <summary>
        /// Gets slice collection.
        /// </summary>
        internal Slices Slices { get { return m_Slices; } }
        private Slices m_Slices;

        selroTo.Api.Database Cube.Database { get { return Database; } }
        selroTo.Api.CubeDimensions Cube.Dimensions { get { return Dimensions; } }
        selroTo.Api.Slices Cube.Slices { get { return Slices; } }

        /// <summary>
        /// Gets cube type.
        /// </summary>
        public CubeType Type
        {
            get { return cubeType; }
        }

        /// <summary>
        /// Gets or sets cube description.
        /// </summary>
        public string Description
        {
            get { return m_strDescription; }
            set
            {
                // When the cube is already modified, any assignment is stored, even an equal one;
                // otherwise only a real change marks it modified. A null value is stored as an
                // empty string, so the getter never returns null.
                if (IsModified || String.Compare(m_strDescription, value) != 0)
                {
                    m_strDescription = (value == null) ? String.Empty : value;
                    IsModified = true;
                }
            }
        }

        /// <summary>
        /// Gets or sets cube formula.
        /// </summary>
        public string Formula
        {
            get { return m_strFormula; }
            set
            {
                // Same rule as Description: null becomes an empty string, and only a change, or an
                // already modified cube, sets IsModified.
                if (IsModified || String.Compare(m_strFormula, value) != 0)
                {
                    m_strFormula = (value == null) ? String.Empty : value;
                    IsModified = true;
                }
            }
        }

        /// <summary>
        /// Gets or sets cube dependencies
        /// </summary>
        public string Dependencies
        {
            get { return m_strDependencies; }
            set
            {
                // Same rule as Description: null becomes an empty string, and only a change, or an
                // already modified cube, sets IsModified.
                if (IsModified || String.Compare(m_strDependencies, value) != 0)
                {
                    m_strDependencies = (value == null) ? String.Empty : value;
                    IsModified = true;
                }
            }
        }

        /// <summary>
        /// Gets or sets specifies whether or not use cube dependencies.
        /// </summary>
        public bool UseDependencies
        {
            get { return m_bUseDependencies; }
            set
            {
				// Setting an equal value on an unmodified cube leaves it unmodified and keeps its
				// timestamp.
				if (IsModified || m_bUseDependencies != value)
                {
                    m_bUseDependencies = value;
                    IsModified = true;
                }
            }
        }

        /// <summary>
        /// Gets or sets whether access to cube is forbidden.
        /// </summary>
        public bool AccessDenied
        {
            get { return m_bAccessDenied; }
            set
            {
				// Same rule as UseDependencies: only a change, or an already modified cube, sets
				// IsModified.
				if (IsModified || m_bAccessDenied != value)
                {
                    m_bAccessDenied = value;
                    IsModified = true;
                }
            }
        }
        private bool m_bUseDependencies;
        private bool m_bAccessDenied;
        private CubeType cubeType;

        /// <summary>
        /// Gets collection of 'security' rules for fact cell access management.
        /// </summary>
        public selroTo.Api.FactSecurities SecurityRules
        {
            get { return m_FactSecurities; }
        }
        private selroTo.ProxyObjects.FactSecurities m_FactSecurities;
        private bool m_bFromRelationalSource;

        /// <summary>
        /// Creates empty coordinate.
        /// </summary>
        /// <returns>cell.Coordinate</returns>
        public selroTo.Api.Coordinate CreateCoordinate()
        {
            return new Coordinate(this);
        }

        /// <summary>
        /// Creates and initializes coordinate.
        /// </summary>
        /// <param name="memberNames">memberNames</param>
        /// <param name="tryResolve">tryResolve</param>
        /// <returns>selroTo.Api.Coordinate</returns>
        public selroTo.Api.Coordinate CreateCoordinate(string[] memberNames, bool tryResolve)
        {
            return new Coordinate(this, memberNames, tryResolve);
        }

        /// <summary>
        /// Creates empty coordinates collection.
        /// </summary>
        /// <returns>selroTo.Api.Coordinates</returns>
        public selroTo.Api.Coordinates CreateCoordinates()
        {
            return new Coordinates(this);
        }

        /// <summary>
        /// Creates collection for drill through fields.
        /// </summary>
        /// <returns>selroTo.Api.IStringCollection</returns>
        public IStringCollection CreateDrillThroughFields()
        {
            return new StringCollection();
        }

        /// <summary>
        /// Creates grid and initializes it on server.
        /// </summary>
        /// <param name="gridName">Grid name</param>
        /// <param name="pages">Definition of page dimensions</param>
        /// <param name="columns">Definition of column dimensions</param>
        /// <param name="rows">Definition of row dimensions</param>
        /// <param name="sliceName">Name of slice to be associated with grid
        ///  (it can be null if grid is not associated with slice)</param>
        /// <param name="rowConstraints">rowConstraints</param>
        /// <param name="columnConstraints">columnConstraints</param>
        /// <param name="initFlags">initFlags</param>
        /// <returns>selroTo.Api.Grid</returns>
        public selroTo.Api.Grid GridInit(string gridName, PageDimension[] pages, ColumnRowDimension[] columns, ColumnRowDimension[] rows, string sliceName,
            string rowConstraints, string columnConstraints, GridInitFlags initFlags)
        {
            selroTo.Api.Grid grid;
            // Grids are cached by name for the life of this cube object, so a second call with the
            // same name returns the cached grid and ignores the new page, row, column, slice and
            // flag arguments.
            if (!TryGetGrid(gridName, out grid))
            {
                // Each flag bit is tested separately and passed as its own boolean; for example
                // initFlags = gifWriteEnabled | gifZeroSuppressionOnRows sends false, true, true
                // for load-from-slice, write and zero suppression.
                GridMetrics metrics = ((selroToConnection)m_connection).Proxy.GridInit(
                    gridName, this.Name, ref pages, ref columns, ref rows, ((initFlags & GridInitFlags.HierarchyView) == GridInitFlags.HierarchyView),
                    sliceName, (initFlags & GridInitFlags.HideEmptyRows) == GridInitFlags.HideEmptyRows, (initFlags & GridInitFlags.HideEmptyColumns) == GridInitFlags.HideEmptyColumns,
                    rowConstraints, columnConstraints);

                grid = new Grid(this, gridName, metrics);
                // The grid is cached only after the server call returns; if the call throws,
                // nothing is cached and a retry calls the server again.
                grids.Add(gridName, (Grid)grid);
            }

            return grid;
        }

        /// <summary>
        /// Tries get grid by its name.
        /// </summary>
        /// <param name="gridName">Grid name</param>
        /// <param name="grid">Output grid instance</param>
        /// <returns><c>true</c>, if get grid succeed.</returns>
        public bool TryGetGrid(string gridName, out selroTo.Api.Grid grid)
        {
            grid = null;
            // An unknown name gives false with a null grid and makes no server call.
            if (grids.ContainsKey(gridName))
            {
                grid = grids[gridName];
            }

            return grid != null;
        }

        /// <summary>
        /// Reads set of data items from server.
        /// </summary>
        /// <param name="factPoints">coordinates collection</param>
        /// <returns>data</returns>
        public Api.FactDataArray BulkReadData(selroTo.Api.Coordinates factPoints)
        {
            return ((selroToConnection)m_connection).Proxy.BulkReadData(this, factPoints);
        }

        /// <summary>
        /// Retrieves data from the specified coordinate.
        /// </summary>
        /// <param name="factPoint">Coordinate</param>
        /// <returns>Retrieved data</returns>
        public FactValue Read(selroTo.Api.Coordinate factPoint)
        {
            return ((selroToConnection)m_connection).Proxy.Read(this.Name, factPoint);
        }

        /// <summary>
        /// Writes value into the specified coordinate.
        /// </summary>
        /// <param name="factPoint">Coordinate</param>
        /// <param name="factValue">Value</param>
        public void Write(selroTo.Api.Coordinate factPoint, FactValue factValue)
        {
            ((selroToConnection)m_connection).Proxy.Write(this.Name, factPoint, factValue);
        }

        /// <summary>
        /// Drock though analysis for selected fact
        /// </summary>
        /// <param name="factPoint">Data coordinate of fact</param>
        /// <param name="flags">Define if all fact data should be extracted or data at the specified point is enough</param>
        /// <param name="drillThroughFields">Additional fields to be retrieved in resulting dataset</param>
        /// <returns>derill though result data set</returns>
        public Api.DrillThroughResult DrillThrough(selroTo.Api.Coordinate factPoint, DrillThroughFlags flags, IStringCollection drillThroughFields)
        {
            return ((selroToConnection)m_connection).Proxy.DrillThrough(this, factPoint, flags, drillThroughFields);
        }

        /// <summary>
        /// Reads data from table
        /// </summary>
        /// <param name="tableDimensions">Table dimensions</param>
        /// <returns>fact data</returns>
        public FactData[] TableReadData(TableDimension[] tableDimensions)
        {
            // The dimensions array is passed by reference, so the proxy may replace or change the
            // caller's array.
            return ((selroToConnection)m_connection).Proxy.TableReadData(this.Name, ref tableDimensions);
        }

        /// <summary>
        /// Prepares ImportFactDataInfo structure:
        /// initializes SourceSchemaTable, loads default dimensions.
        /// </summary>
        /// <returns>see Parameters. </returns>
        public selroTo.Api.ImportFactDataInfo PrepareImportFactDataParam()
        {
            return PrepareImportFactDataParam(true);
        }

        /// <summary>
        /// Prepares ImportFactDataParam structure:
        /// initializes SourceSchemaTable, maybe loads dimensions.
        /// </summary>
        /// <param name="loadAllDims">load all dimension</param>
        /// <returns>ImportFactDataInfo</returns>
        public selroTo.Api.ImportFactDataInfo PrepareImportFactDataParam(bool loadAllDims)
        {
            selroTo.ProxyObjects.ImportFactDataInfo iDataInfo = new selroTo.ProxyObjects.ImportFactDataInfo(this);

            // With false, no destination dimensions are added and the caller must add them; with
            // true, each cube dimension is added in collection order.
            if (loadAllDims)
            {
                DestinationDimensionInfo di;
                foreach (selroTo.ProxyObjects.CubeDimension dim in Dimensions)
                {
                    di = iDataInfo.DestinationDimensions.NewItem(dim);
                    iDataInfo.DestinationDimensions.Add(di);
                }
            }

            return iDataInfo;
        }

        /// <summary>
        /// Imports fact data.
        /// </summary>
        /// <param name="importInfo">Information required for the import.</param>
        /// <returns>Number of imported facts.</returns>
        public int ImportFactData(selroTo.Api.ImportFactDataInfo importInfo)
        {
            return ((selroToConnection)m_connection).Proxy.ImportFactData(importInfo);
        }

        /// <summary>
        /// Prepares structure of type CubeDimExportInfo containing data 
        /// about cube exportation.
        /// </summary>
        /// <returns>ExportFactDataInfo</returns>
        public selroTo.Api.ExportFactDataInfo PrepareExportFactDataParam()
        {
            return PrepareExportFactDataParam(true);
        }

        /// <summary>
        /// Prepares structure of type CubeDimExportInfo containing data 
        /// about cube exportation.
        /// </summary>
        /// <param name="loadAllDims">Determines if all dimensions will be loaded</param>
        /// <returns>ExportFactDataInfo</returns>
        public selroTo.Api.ExportFactDataInfo PrepareExportFactDataParam(bool loadAllDims)
        {
            selroTo.ProxyObjects.ExportFactDataInfo eDataInfo = new selroTo.ProxyObjects.ExportFactDataInfo(this);

            // With false, no dimension export entries are added and the caller must add them; with
            // true, each cube dimension is added in collection order.
            if (loadAllDims)
            {
                CubeDimensionExportInfo di;
                foreach (selroTo.ProxyObjects.CubeDimension dim in Dimensions)
                {
                    di = eDataInfo.ExportInfo.NewItem(dim);
                    eDataInfo.ExportInfo.Add(di);
                }
            }
            return eDataInfo;
        }

        /// <summary>
        /// Exports fact data from this cube onto specified destination (file on client or on server,
        /// client output stream)
        /// </summary>
        /// <param name="exportInfo">Export parameters</param>
        /// <returns>counter</returns>
        public int ExportFactData(selroTo.Api.ExportFactDataInfo exportInfo)
        {
            return ((selroToConnection)m_connection).Proxy.ExportFactData(exportInfo);
        }

        /// <summary>
        ///	Gets access rights to cube data cell.
        /// </summary>
        /// <param name="factPoint">point coordinate</param>
        /// <param name="principal">security group ID or user ID</param>
        /// <returns>FactAccess</returns>
        public FactAccess GetAccessToPoint(selroTo.Api.Coordinate factPoint, Api.SecurityPrincipal principal)
        {
            return ((selroToConnection)m_connection).Proxy.GetAccessToPoint(this, principal, factPoint);
        }

        /// <summary>
        /// Re-load all server Meta Information
        /// </summary>
        public override void Reset()
        {
            // Only the dimension collection is reset; the description, formula, flags and cached
            // grids keep their client values.
            m_Dimensions.Reset();
        }

        /// <summary>
        /// Gets/sets modification status for an object.
        /// </summary>
        public override bool IsModified
        {
            get
            {
                return m_nIsModified;
            }
            set
            {
                m_nIsModified = value;
                // Only setting the flag to true updates the timestamp; clearing it keeps the last
                // change time.
                if (m_nIsModified)
                {
                    UpdateTimestamp();
                }
            }
        }

        #region IInlineDumpObject Members

        public override void Dump(IDumpWriter dumpWriter, string offset)
        {
            dumpWriter.Write(offset);
            dumpWriter.WriteLine(this.Text);
            this.Dimensions.Dump(dumpWriter, offset + "|\t");
        }

        #endregion

        public Api.CubeAccessRightGroups Groups
        {
            get { throw new NotImplementedException(); }
        }

		/// <summary>
		/// Gets whether cube is generated from relational source or not
		/// </summary>
		public bool FromRelationalSource
		{
            get { return m_bFromRelationalSource; }
		}

		/// <summary>
		/// Synchronizes relational cube with its source
		/// </summary>
		public void SynchronizeFromRelationalSource()
        {
            ((selroToConnection)m_connection).Proxy.SynchronizeCubeFromRelationalSource(Name);
        }

        public DimensionDrillThroughFields[] DrillThroughFields()
        {
            return ((selroToConnection)m_connection).Proxy.DrillThroughFields(Name);
        }

        public void ApplyChanges()
        {
            // Nothing is sent when the cube is unmodified. The flag is cleared only after the
            // proxy call returns, so a failed apply leaves the cube marked modified.
            if (IsModified)
            {
                ((selroToConnection)m_connection).Proxy.ApplyChanges(this);
                IsModified = false;
            }
        }
    }
}
