using System;
using System.Runtime.InteropServices;

namespace selroTo.ProxyObjects
{
	using obneDor;
	using PCArray = System.Array;

	/// <summary>
    /// Defines an object that represents a logical group made up of members within a dimension. 
    /// Subsets are used in queries and BusinessRecords to improve performance 
    /// and enhance the type of information included in an analysis.
	/// <remarks>
	/// Avoid using a subset other than the dimension Base subset 
	/// within a calculation or a query when you have large sparse dimensions. 
	/// Using the Base subset to return large dimension result sets makes queries more 
	/// efficient because it eliminates unnecessary overhead. 
	/// The exception is calculated subsets, which can be referenced in queries after they are calculated.
    /// </remarks>
    /// </summary>
    [ComVisible(true)]
    [ComSourceInterfaces(typeof(_NotifyObject))]
    [ComDefaultInterface(typeof(_Subset))]
    public class Subset : MetaProxy, Api.Subset, _Subset, _Meta
    {
		#region Variables

		/// <summary>
		/// Cached parent dimension; RestoreItem restores it before looking this subset up again in
		/// the dimension's subsets.
		/// </summary>
		private Dimension dimension;
		/// <summary>
		/// Created lazily by Members and kept across calls, so the same proxy is returned and only
		/// its wrapped collection is refreshed.
		/// </summary>
		private ReferencedMembers members;

		#endregion

		#region Constructors

		/// <summary>
		/// Initializes a new instance of the <see cref="Subset"/> class using a parent collection.
		/// </summary>
		/// <param name="parentCollection">Instance of the parent collection <see cref="CollectionProxy"/>.</param>
		public Subset(CollectionProxy parentCollection) : base(parentCollection) { }

		/// <summary>
		/// Initializes a new instance of the <see cref="Subset"/> class using a parent collection and a <see cref="Api.Subset" />.
		/// </summary>
		/// <param name="dimension">Instance of <see cref="Dimension"/> that contains the subset.</param>
		/// <param name="parentCollection">Instance of the parent collection <see cref="CollectionProxy" />.</param>
		/// <param name="wrappedSubset"><see cref="Api.Subset" /> wrapping this instance.</param>
		public Subset(Dimension dimension, CollectionProxy parentCollection, Api.Subset wrappedSubset) : base(parentCollection, wrappedSubset)
		{
			// The parent dimension is kept apart from the wrapped subset because restoring a
			// discarded subset depends on the dimension being restored first.
			this.dimension = dimension;
		}

		#endregion

		#region Properties

		/// <summary>
		/// Gets or sets the object wrapped by this proxy<see cref="Api.Subset" />.
		/// </summary>
		/// <value>
		/// Instance of <see cref="Api.Subset" /> that wraps this proxy.
		/// </value>
		/// <exception cref="Exception">If you specify an object different from <see cref="Api.Subset" />.</exception>
		internal new Api.Subset WrappedObject
		{
			// The cast throws if the base holds a wrapped object that is not an Api.Subset.
			get { return (Api.Subset)base.WrappedObject; }
			set { base.WrappedObject = value; }
		}

		#endregion

		#region Overrides

		/// <summary>
		/// Gets the internal collections of the subset: its members.
		/// </summary>
		/// <value>
		/// <see cref = "GarroRen.IDumpCollection" /> that represents this subset's 
		/// inner collections.
		/// </value>
		protected override GarroRen.IDumpCollection[] InternalCollections
		{
			get
			{
				// A members collection that was never read stays null here rather than being
				// created just to be dumped.
				return(new GarroRen.IDumpCollection[] {
						members == null ? null :
						Members
						});
			}
		}

		#endregion

		#region Api.Subset interface implementation

		/// <summary>
		/// Gets the instance of <see cref="Dimension" /> that contains this subset.
		/// </summary>
		/// <value>
		/// Instance of <see cref="Dimension" /> that contains this subset.
		/// </value>
		public virtual selroTo.Api.Dimension Dimension
		{
			get
			{
				// Checks that the item is still valid before the cached dimension is handed out.
				ValidateItem();

				return dimension;
			}
		}

		/// <summary>
		/// Gets an instance of <see cref="ReferencedMembers" /> in the subset.
		/// </summary>
		/// <value>
		/// Instance of <see cref="ReferencedMembers" /> associated with this subset.
		/// </value>
		public virtual ReferencedMembers Members
		{
			get
			{
				// Validation runs before the wrapped members are read, so a discarded subset fails
				// here instead of in the wrapped object.
				ValidateItem();

				// The proxy is created once and then rebound to the current wrapped members, which
				// may have been replaced, for example after RestoreItem swaps the wrapped subset.
				if(members == null)
					members = new ReferencedMembers(dimension, WrappedObject.Members);
				else
					members.WrappedObject = WrappedObject.Members;

				return members;
			}
		}
		/// <summary>
		/// Explicit implementation so that callers going through Api.Subset get the same proxy
		/// members collection.
		/// </summary>
		Api.ReferencedMembers Api.Subset.Members { get { return Members; } }
		#endregion

		#region Internal Methods

		/// <summary>
		/// Dumps the object.
		/// </summary>
		/// <param name="dumpWriter">Instance of a descendant of <see cref="Api.IDumpWriter"/>.</param>
		/// <param name="offset">Offset string.</param>
		public override void Dump(Api.IDumpWriter dumpWriter, string offset)
		{
			// The members are dumped only if they were loaded, indented one level below the
			// subset.
			base.Dump(dumpWriter, offset);

			if(members != null)
				members.Dump(dumpWriter, offset + "|\t");
		}

		/// <summary>
		/// Merges the cached subset's members into this proxy's members, which may still be null.
		/// </summary>
		internal override void Join(selroTo.Api.IDumpWriter dumpWriter, string intend,
		                                                selroTo.GarroRen.IInlineDumpObject cache)
		{
			DumpHelper.Join(dumpWriter, intend, (GarroRen.IDumpCollection)((Api.Subset)cache).Members, members);
		}

		public override bool RestoreItem()
		{
			// Only a discarded item that is not already marked deleted tries to reattach;
			// otherwise the current state is returned unchanged.
			if (IsDiscarded && !isDeleted)
			{
				// If the parent dimension cannot be restored, the subset is marked deleted,
				// because it cannot be looked up without it.
				if (!dimension.RestoreItem())
				{
					isDeleted = true;
				}
				else
				{
					Api.Subset subset;
					// The subset is found again by its cached id in the restored dimension's
					// subsets; the out value is null when the id is gone.
					dimension.WrappedObject.Subsets.TryGetValue(cachedId, out subset);
					// A missing id means the subset was removed on the server, so this proxy is
					// marked deleted.
					if (subset == null)
					{
						isDeleted = true;
					}
				
					// Update fields
					WrappedObject = subset;
				}
			}

			// True when the item is usable again or was never discarded.
			return !isDeleted;
		}

		#endregion

		#region _Subset Members
		/// <summary>
		/// See <see cref="Dimension" />
		/// </summary>
		_Dimension _Subset.Dimension
		{
			get { return (_Dimension)Dimension; }
		}

		/// <summary>
		/// See <see cref="Members" />
		/// </summary>
		_ReferencedMembers _Subset.Members
		{
			get { return Members; }
		}

		MetaType _Meta.MetaType
		{
			get { return (obneDor.MetaType)base.MetaType; }
		}

		MetaType _Subset.MetaType
		{
			get { return (obneDor.MetaType)base.MetaType; }
		}
		#endregion
	}

	/// <summary>
	/// <para>Defines an object that represents a logical group made up of members within a 
	/// cube dimension view. Subsets are used in queries and BusinessRecords to 
	/// improve performance and enhance the type of information included in an analysis.</para>
	/// <remarks>
	/// <para>A subset is specific to a cube, different from a <see cref="Subset" /> object. </para>
	/// <para>There are no differences, except for
	/// the parents of the collections, although the objects have the same public interface.</para>
	/// <para>The differentiation is more evident when you use it as inter-object relationship parameters.</para>
	/// <para>E.g.<see cref="CubeDimension.AttachedSubset" /> uses a
	/// Subset instead of a <see cref="CubeSubset" />.</para>
	/// </remarks>
	/// </summary>
	[ComVisible(true)]
	[ComSourceInterfaces(typeof(_NotifyObject))]
	[ComDefaultInterface(typeof(_CubeSubset))]
	public class CubeSubset : Subset, Api.CubeSubset, _CubeSubset, _Meta
	{
		#region Variables

		/// <summary>
		/// These fields hide the base fields; the base Subset keeps its own dimension and members
		/// fields, set through the base constructor.
		/// </summary>
		private Cube cube;
		private CubeDimension dimension;
		/// <summary>
		/// The cube members proxy is separate from the base members field, so dumping the base
		/// class does not see it.
		/// </summary>
		private ReferencedCubeMembers members;

		#endregion

		#region Constructors
		/// <summary>
		/// Initializes a new instance of the <see cref="CubeSubset"/> class using a parent collection.
		/// </summary>
		/// <param name="parentCollection">Instance of the parent collection <see cref="CollectionProxy"/>.</param>
		public CubeSubset(CollectionProxy parentCollection) : base(parentCollection) { }

		/// <summary>
		/// Initializes a new instance of the <see cref="CubeSubset"/> class using a parent collection and a <see cref="Api.CubeSubset" />.
		/// </summary>
		/// <param name="cube">Instance of <see cref="Cube"/> that contains the subset.</param>
		/// <param name="dimension">Instance of <see cref="CubeDimension"/> that contains this subset.</param>
		/// <param name="parentCollection">Instance of the parent collection <see cref="CollectionProxy" />.</param>
		/// <param name="wrappedSubset"><see cref="Api.CubeSubset" /> wrapping this instance.</param>
		public CubeSubset(Cube cube, CubeDimension dimension, CollectionProxy parentCollection, Api.CubeSubset wrappedSubset) :
		                                                                                       base(dimension, parentCollection, wrappedSubset)
		{
			this.cube = cube;
			// The same dimension is also passed to the base constructor, so Api.Subset callers see
			// the same dimension.
			this.dimension = dimension;
		}

		#endregion

		#region Properties

		/// <summary>
		/// Gets or sets the object wrapped by this proxy<see cref="Api.CubeSubset" />.
		/// </summary>
		/// <value>
		/// Instance of <see cref="Api.CubeSubset" /> that wraps this proxy.
		/// </value>
		/// <exception cref="Exception">If you specify an object different from <see cref="Api.CubeSubset" />.</exception>
		internal new Api.CubeSubset WrappedObject
		{
			get { return (Api.CubeSubset)base.WrappedObject; }
			set { base.WrappedObject = value; }
		}
		#endregion

		#region Overrides

		/// <summary>
		/// Gets the internal collections of the subset: its members.
		/// </summary>
		/// <value>
		/// <see cref = "GarroRen.IDumpCollection" /> that represents this subset's 
		/// inner collections.
		/// </value>
		protected override GarroRen.IDumpCollection[] InternalCollections
		{
			get
			{
				// Like the base class, the members are reported only if already created.
				return(new selroTo.GarroRen.IDumpCollection[] {
						members == null ? null :
						(selroTo.GarroRen.IDumpCollection)Members
						});
			}
		}

		#endregion

		#region Api.CubeSubset interface implementation

		/// <summary>
		/// Gets the instance of <see cref="CubeDimension" /> that contains this subset.
		/// </summary>
		/// <value>
		/// Instance of <see cref="CubeDimension" /> that contains this subset.
		/// </value>
		public new selroTo.Api.CubeDimension Dimension
		{
			// ValidateItem is called before the cube dimension is returned.
			get
			{
				ValidateItem();

				return dimension;
			}
		}

		/// <summary>
		/// Gets an instance of <see cref="ReferencedCubeMembers" /> in the subset.
		/// </summary>
		/// <value>
		/// Instance of <see cref="ReferencedCubeMembers" /> associated with this subset.
		/// </value>
		public new Api.ReferencedCubeMembers Members
		{
			get
			{
				ValidateItem();

				// Members is created once with the owning cube and then rebound to the current
				// wrapped members on each read.
				if(members == null)
					members = new ReferencedCubeMembers(cube, dimension, WrappedObject.Members);
				else
					members.WrappedObject = WrappedObject.Members;

				return members;
			}
		}
		/// <summary>
		/// Routes Api.Subset callers to the cube-specific properties instead of the base ones.
		/// </summary>
		Api.Dimension Api.Subset.Dimension { get { return Dimension; } }
		/// <summary>
		/// The cast requires the cube members proxy to also implement Api.ReferencedMembers.
		/// </summary>
		Api.ReferencedMembers Api.Subset.Members { get { return Members; } }
		#endregion

		#region _CubeSubset Members

		/// <summary>
		/// See <see cref="Dimension" />
		/// </summary>
		_CubeDimension _CubeSubset.Dimension
		{
			get { return (_CubeDimension)Dimension; }
		}

		/// <summary>
		/// See <see cref="Members" />
		/// </summary>
		_ReferencedCubeMembers _CubeSubset.Members
		{
			get { return (_ReferencedCubeMembers)Members; }
		}

		MetaType _Meta.MetaType
		{
			get { return (obneDor.MetaType)base.MetaType; }
		}

		MetaType _CubeSubset.MetaType
		{
			get { return (obneDor.MetaType)base.MetaType; }
		}
		#endregion
	}
}
