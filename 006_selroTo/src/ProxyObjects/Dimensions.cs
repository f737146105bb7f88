/*
 * Wraps the Api dimension collections and a grid in proxy objects that can be exposed over COM.
 * Each collection keeps a wrapped Api collection in a generic base class and creates item proxies
 * through an overridden CreateProxyItem. Every item proxy therefore carries the Database and its
 * owner, which is a cube, an axis or a slicing condition. A nested Thunk adapts the COM-typed
 * notification delegates to the base's generic handler type. The explicit COM members only cast
 * between the Api and obneDor interfaces and call the base members, so item proxies must implement
 * both. Grid restores itself after being discarded by restoring its cube first and then finding
 * its wrapped grid again by cached id.
 */
using System.Collections;
using selroTo.Api;
using obneDor;
using System.Runtime.InteropServices;

namespace selroTo.ProxyObjects
{
    /// <summary>
    /// Proxy for a database's dimension collection. Each item proxy receives this collection as its
    /// parent and the Database given to the constructor.
    /// </summary>
    [ComDefaultInterface(typeof(_Dimensions))]
    [ComVisible(true)]
    [ComSourceInterfaces(typeof(_DimensionsEvents))]
    public class Dimensions : ProxyMetaCollection<ProxyObjects.Dimension, selroTo.Arrays.DimensionsArray, Api.Dimensions, Api.DimensionsArray, obneDor.NotifyDimensionsCollectionHandler, Api.Dimension>, Api.Dimensions, obneDor._Dimensions
    {
        /// <summary>
        /// Handed to every Dimension proxy this collection creates. It stays null when the
        /// parameterless constructor is used.
        /// </summary>
        private Database Database;

        /// <summary>
        /// Assigns no Database, so any proxy created afterwards gets a null Database.
        /// </summary>
        public Dimensions()
        {
        }

        public Dimensions(Database Database, Api.Dimensions wrappedDimensions) : 
                base(wrappedDimensions)
        {
            this.Database = Database;
        }

        /// <summary>
        /// Typed, internal view of the wrapped collection held by the base class. Setting it
        /// replaces the base's wrapped collection.
        /// </summary>
        internal selroTo.Api.Dimensions WrappedObject
        {
            get
            {
                return base.WrappedObject;
            }
            set
            {
                base.WrappedObject = value;
            }
        }

        /// <summary>
        /// Creates the item in the wrapped collection first, then wraps the returned Api dimension.
        /// Each call constructs a new proxy object.
        /// </summary>
        public Api.Dimension NewItem(string name)
        {
            return new ProxyObjects.Dimension(this.Database, this, this.WrappedObject.NewItem(name));
        }

        /// <summary>
        /// The Thunk keeps the COM handler and casts each Api.DimensionsArray to
        /// obneDor.DimensionsArray before calling it. An array that does not implement both types
        /// makes the cast throw InvalidCastException.
        /// </summary>
        protected override NotifyCollectionHandler<Api.DimensionsArray> CreateThunk(NotifyDimensionsCollectionHandler h)
        {
            return new selroTo.Api.NotifyCollectionHandler<Api.DimensionsArray>((new Dimensions.Thunk(h)).Function);
        }

        /// <summary>
        /// Factory the base class uses to wrap Api dimensions. Each proxy gets this collection as
        /// its parent.
        /// </summary>
        protected override Api.Dimension CreateProxyItem(Api.Dimension dim)
        {
            return new ProxyObjects.Dimension(this.Database, this, dim);
        }

        #region COM
        /// <summary>
        /// The COM members below cast the obneDor interface to the Api interface and call the
        /// generic base member. A null passes through the cast. An object that is not also an
        /// Api.Dimension throws InvalidCastException.
        /// </summary>
        bool _Dimensions.ContainsItem(_Dimension t)
        {
            return this.Contains((Api.Dimension)(t));
        }

        int _Dimensions.IndexOfItem(_Dimension t)
        {
            return this.IndexOf((Api.Dimension)(t));
        }

        /// <summary>
        /// Returns the item for Id and reports its position in idx, both as computed by the base
        /// ItemEx.
        /// </summary>
        _Dimension _Dimensions.ItemEx(string Id, out int idx)
        {
            return (obneDor._Dimension)(this.ItemEx(Id, out idx));
        }

        /// <summary>
        /// Casting a null reference succeeds, so whatever the base puts in d on a miss is passed on
        /// together with the result flag.
        /// </summary>
        bool _Dimensions.TryGetValue(string Id, out _Dimension t)
        {
            Api.Dimension d;
            bool result = this.TryGetValue(Id, out d);
            t = (obneDor._Dimension)(d);
            return result;
        }

        _Dimension _Dimensions.get_ItemById(string Id)
        {
            return (obneDor._Dimension)(this[Id]);
        }

        _Dimension _Dimensions.get_ItemByIndex(int Index)
        {
            return (obneDor._Dimension)(this[Index]);
        }

        /// <summary>
        /// Dispatches on the runtime type of identity. A string is treated as an id; anything else
        /// goes through Convert.ToInt32 as an index. For example, a COM double 2.0 becomes index 2
        /// and a null becomes 0. A value Convert cannot turn into an int throws.
        /// </summary>
        _Dimension _Dimensions.get_Item(object identity)
        {
            if((identity is string))
            {
                return ((_Dimensions)this).get_ItemById(((string)(identity)));
            }
            else
            {
                return ((_Dimensions)this).get_ItemByIndex(System.Convert.ToInt32(identity));
            }
        }

        /// <summary>
        /// Exposes the base enumerator as the non-generic IEnumerator that the COM interface
        /// declares.
        /// </summary>
        IEnumerator _Dimensions.GetEnumerator()
        {
            return this.GetEnumerator();
        }

        _Dimension _Dimensions.NewItem(string Name)
        {
            return (obneDor._Dimension)(this.NewItem(Name));
        }

        void _Dimensions.Add(_Dimension Item)
        {
            this.Add((Api.Dimension)(Item));
        }

        /// <summary>
        /// Removal by id and removal by index both map onto the base RemoveAt overloads.
        /// </summary>
        void _Dimensions.RemoveById(string Id)
        {
            this.RemoveAt(Id);
        }

        void _Dimensions.RemoveByIndex(int nIndex)
        {
            this.RemoveAt(nIndex);
        }

        /// <summary>
        /// The COM-typed delegate is handed to the base's Bind and Revoke helpers unchanged.
        /// CreateThunk is the override that turns this delegate type into the generic handler.
        /// </summary>
        public event NotifyDimensionsCollectionHandler OnAdd
        {
            add
            {
                this.Bind_OnAddComHandler(value);
            }
            remove
            {
                this.Revoke_OnAddComHandler(value);
            }
        }

        public event NotifyDimensionsCollectionHandler OnDelete
        {
            add
            {
                this.Bind_OnDeleteComHandler(value);
            }
            remove
            {
                this.Revoke_OnDeleteComHandler(value);
            }
        }
        #endregion
        /// <summary>
        /// Holds the COM delegate so that Function can serve as the target of a generic
        /// NotifyCollectionHandler. Function only casts the array and forwards it.
        /// </summary>
        class Thunk
        {
            NotifyDimensionsCollectionHandler inner;
            public Thunk(NotifyDimensionsCollectionHandler h)
            {
                this.inner = h;
            }

            public void Function(Api.DimensionsArray items)
            {
                inner((obneDor.DimensionsArray)(items));
            }
        }
    }

    /// <summary>
    /// Proxy for a cube's dimension collection. It also implements Api.Dimensions, so it can stand
    /// where a plain dimension collection is expected. Each item proxy receives the Database, the
    /// owning cube and this collection.
    /// </summary>
    [ComDefaultInterface(typeof(_CubeDimensions))]
    [ComVisible(true)]
    [ComSourceInterfaces(typeof(_CubeDimensionsEvents))]
    public class CubeDimensions : CubeProxyMetaCollection<CubeDimension, selroTo.Arrays.CubeDimensionsArray, Api.CubeDimensions, Api.CubeDimensionsArray, obneDor.NotifyCubeDimensionsCollectionHandler, Api.CubeDimension, Api.Dimension>, Api.CubeDimensions, Api.Dimensions, obneDor._CubeDimensions
    {
        private Database Database;

        /// <summary>
        /// Owning cube, passed to every CubeDimension proxy created here.
        /// </summary>
        private Cube cube;

        public CubeDimensions(Database Database, Cube cube, Api.CubeDimensions wrappedDimensions) : 
                base(wrappedDimensions)
        {
            this.Database = Database;
            this.cube = cube;
        }

        internal selroTo.Api.CubeDimensions WrappedObject
        {
            get
            {
                return base.WrappedObject;
            }
            set
            {
                base.WrappedObject = value;
            }
        }

        /// <summary>
        /// Adds the name in the wrapped collection and wraps the result in a new CubeDimension
        /// proxy tied to this cube.
        /// </summary>
        public Api.CubeDimension NewItem(string name)
        {
            return new CubeDimension(this.Database, cube, this, this.WrappedObject.NewItem(name));
        }

        /// <summary>
        /// The CubeDimension returned by NewItem converts implicitly to Api.Dimension, so the same
        /// proxy serves both interfaces.
        /// </summary>
        Api.Dimension Api.Dimensions.NewItem(string name)
        {
            return this.NewItem(name);
        }

        /// <summary>
        /// Same adaptation as in Dimensions: the Thunk casts Api.CubeDimensionsArray to the COM
        /// array type before calling the handler.
        /// </summary>
        protected override NotifyCollectionHandler<Api.CubeDimensionsArray> CreateThunk(NotifyCubeDimensionsCollectionHandler h)
        {
            return new selroTo.Api.NotifyCollectionHandler<Api.CubeDimensionsArray>((new CubeDimensions.Thunk(h)).Function);
        }

        protected override Api.CubeDimension CreateProxyItem(Api.CubeDimension dim)
        {
            return new CubeDimension(this.Database, cube, this, dim);

        }

        #region COM
        /// <summary>
        /// The COM members cast between obneDor._CubeDimension and Api.CubeDimension and forward to
        /// the base. A mismatched object throws InvalidCastException.
        /// </summary>
        bool _CubeDimensions.ContainsItem(_CubeDimension t)
        {
            return this.Contains((Api.CubeDimension)(t));
        }

        int _CubeDimensions.IndexOfItem(_CubeDimension t)
        {
            return this.IndexOf((Api.CubeDimension)(t));
        }

        _CubeDimension _CubeDimensions.ItemEx(string Id, out int idx)
        {
            return (obneDor._CubeDimension)(this.ItemEx(Id,out idx));
        }

        bool _CubeDimensions.TryGetValue(string Id, out _CubeDimension t)
        {
            Api.CubeDimension id;
            bool result = this.TryGetValue(Id, out id);
            t = (obneDor._CubeDimension)(id);
            return result;
        }

        _CubeDimension _CubeDimensions.get_ItemById(string Id)
        {
            return (obneDor._CubeDimension)(this[Id]);
        }

        _CubeDimension _CubeDimensions.get_ItemByIndex(int Index)
        {
            return ((obneDor._CubeDimension)(this[Index]));
        }

        /// <summary>
        /// A string is looked up as an id. Any other value is converted with Convert.ToInt32 and
        /// used as an index, so a null becomes index 0.
        /// </summary>
        _CubeDimension _CubeDimensions.get_Item(object identity)
        {
            if((identity is string))
            {
                return ((_CubeDimensions)this).get_ItemById(((string)(identity)));
            }
            else
            {
                return ((_CubeDimensions)this).get_ItemByIndex(System.Convert.ToInt32(identity));
            }
        }

        IEnumerator _CubeDimensions.GetEnumerator()
        {
            return this.GetEnumerator();
        }

        _CubeDimension _CubeDimensions.NewItem(string Name)
        {
            return ((obneDor._CubeDimension)(this.NewItem(Name)));
        }

        void _CubeDimensions.Add(_CubeDimension Item)
        {
            this.Add((Api.CubeDimension)(Item));
        }

        void _CubeDimensions.RemoveById(string Id)
        {
            this.RemoveAt(Id);
        }

        void _CubeDimensions.RemoveByIndex(int nIndex)
        {
            this.RemoveAt(nIndex);
        }




        public event NotifyCubeDimensionsCollectionHandler OnAdd
        {
            add
            {
                this.Bind_OnAddComHandler(value);
            }
            remove
            {
                this.Revoke_OnAddComHandler(value);
            }
        }

        public event NotifyCubeDimensionsCollectionHandler OnDelete
        {
            add
            {
                this.Bind_OnDeleteComHandler(value);
            }
            remove
            {
                this.Revoke_OnDeleteComHandler(value);
            }
        }
        #endregion

        event NotifyCollectionHandler<Api.DimensionsArray> Api.INotifyCollection<Api.DimensionsArray>.OnAdd
        {
            add
            {
                throw new System.Exception("The method or operation is not implemented.");
            }
            remove
            {
                throw new System.Exception("The method or operation is not implemented.");
            }
        }

        event NotifyCollectionHandler<Api.DimensionsArray> Api.INotifyCollection<Api.DimensionsArray>.OnDelete
        {
            add
            {
                throw new System.Exception("The method or operation is not implemented.");
            }
            remove
            {
                throw new System.Exception("The method or operation is not implemented.");
            }
        }

        /// <summary>
        /// Wraps the COM cube-dimension handler so that its Function matches the generic handler
        /// signature.
        /// </summary>
        class Thunk
        {
            NotifyCubeDimensionsCollectionHandler inner;
            public Thunk(NotifyCubeDimensionsCollectionHandler h)
            {
                this.inner = h;
            }

            public void Function(Api.CubeDimensionsArray items)
            {
                inner((obneDor.CubeDimensionsArray)(items));
            }
        }

    }

    /// <summary>
    /// Base for collections whose Add takes a name. Add either returns a proxy already held in
    /// metaItems or creates the item in the wrapped collection. The item map is built with the
    /// virtual CreateProxyItem as its factory.
    /// </summary>
    public abstract class RefProxyMetaCollection<ProxyMetaItem, ProxyMetaArray, MetaCollection, MetaArray, MetaArrayCom, MetaItem> : ProxyMetaCollection<ProxyMetaItem, ProxyMetaArray, MetaCollection, MetaArray, MetaArrayCom, MetaItem>, IRefMetaCollection<MetaItem> where ProxyMetaItem : MetaProxy, MetaItem where ProxyMetaArray : selroTo.Arrays.MetaArray<MetaItem>, MetaArray, new () where MetaCollection : IRefMetaCollection<MetaItem> where MetaArray : Api.MetaArray where MetaItem : class, Api.Meta
    {
        /// <summary>
        /// Delegates to the main constructor with a null description.
        /// </summary>
        public RefProxyMetaCollection() : 
            this(null)
        {
        }

        public RefProxyMetaCollection(ICollectionDescription metaItem) : 
                base(metaItem)
        {
            // metaItems is assigned a new Collection whose proxy factory is the overridable
            // CreateProxyItem, so each subclass decides which proxy type it holds.
            this.metaItems = new Collection<ProxyMetaItem, MetaItem>(new Collection<ProxyMetaItem,MetaItem>.CreateProxyItem(CreateProxyItem));
        }

        /// <summary>
        /// Looks the name up in metaItems first. When a proxy is found it is returned as is,
        /// without touching the wrapped collection or raising a notification. Otherwise the name is
        /// added to the wrapped collection.
        /// </summary>
        public MetaItem Add(string name)
        {
            MetaItem mi;
            this.metaItems.TryGetValue(name, out mi);
            if ((mi != null))
            {
                return mi;
            }
            MetaItem newMeta;
            try
            {
                MetaCollection wrappedCollection = this.WrappedObject;
                newMeta = wrappedCollection.Add(name);
                // A null from the wrapped collection is returned as default(MetaItem), which is
                // null, with no map update and no notification.
                if ((newMeta == null))
                {
                    return default(MetaItem);
                }
                mi = CreateProxyItem(newMeta);
            }
            catch
            {
                throw;
            }
            if (mi != null)
            {
                // The proxy is mapped before listeners are notified, so a handler that looks the
                // new item up through this collection can find it.
                metaItems.AddToMap(mi);

                //Notify
                ProxyMetaArray m = new ProxyMetaArray();
                m.Add(mi);
                this.NotifyAboutNewMeta(m);
            }

            return mi;

        }
    }

    /// <summary>
    /// Slice dimension collection owned either by an axis or by a slicing condition. The
    /// constructor that is used decides which owner field is set, and CreateProxyItem binds each
    /// item proxy to that owner.
    /// </summary>
    [ComDefaultInterface(typeof(_SliceDimensions))]
    [ComVisible(true)]
    [ComSourceInterfaces(typeof(_SliceDimensionsEvents))]
    public class SliceDimenions : RefProxyMetaCollection<ProxyObjects.SliceDimension, selroTo.Arrays.SliceDimensionsArray, Api.SliceDimensions, Api.SliceDimensionsArray, obneDor.NotifySliceDimensionsCollectionHandler, Api.SliceDimension>, Api.SliceDimensions, obneDor._SliceDimensions
    {
        private Database Database;

        /// <summary>
        /// Set only by the axis constructor; when it is non-null it decides which owner item
        /// proxies are bound to.
        /// </summary>
        private Axis axis;

        /// <summary>
        /// Set only by the condition constructor; it is used when no axis is set.
        /// </summary>
        private SlicingCondition condition;


        /// <summary>
        /// Sets neither Database nor an owner.
        /// </summary>
        public SliceDimenions()
        {
        }

        public SliceDimenions(Database Database, Axis axis, Api.SliceDimensions wrappedDimensions) : 
                base(wrappedDimensions)
        {
            this.Database = Database;
            this.axis = axis;
        }

        public SliceDimenions(Database Database, SlicingCondition condition, Api.SliceDimensions wrappedDimensions) : 
                base(wrappedDimensions)
        {
            this.Database = Database;
            this.condition = condition;
        }

        protected override NotifyCollectionHandler<Api.SliceDimensionsArray> CreateThunk(obneDor.NotifySliceDimensionsCollectionHandler h)
        {
            return new selroTo.Api.NotifyCollectionHandler<Api.SliceDimensionsArray>((new SliceDimenions.Thunk(h)).Function);
        }

        /// <summary>
        /// An axis-owned collection yields axis-bound item proxies. Otherwise items are bound to
        /// condition, which only the condition constructor sets.
        /// </summary>
        protected override Api.SliceDimension CreateProxyItem(Api.SliceDimension mi)
        {
            if ((axis != null))
            {
                return new SliceDimension(Database, axis, this,  mi);

            }

            return new SliceDimension(Database, condition, this, mi);
        }

        #region COM
        bool _SliceDimensions.ContainsItem(_SliceDimension t)
        {
            return this.Contains((Api.SliceDimension)(t));
        }

        int _SliceDimensions.IndexOfItem(_SliceDimension t)
        {
            return this.IndexOf((Api.SliceDimension)(t));
        }

        _SliceDimension _SliceDimensions.ItemEx(string Id, out int idx)
        {
            return (obneDor._SliceDimension)(this.ItemEx(Id, out idx));
        }

        bool _SliceDimensions.TryGetValue(string Id, out _SliceDimension t)
        {
            Api.SliceDimension d;
            bool result = this.TryGetValue(Id, out d);
            t = (obneDor._SliceDimension)(d);
            return result;
        }

        _SliceDimension _SliceDimensions.get_ItemById(string Id)
        {
            return (obneDor._SliceDimension)(this[Id]);
        }

        _SliceDimension _SliceDimensions.get_ItemByIndex(int Index)
        {
            return (obneDor._SliceDimension)(this[Index]);
        }

        /// <summary>
        /// Strings are ids. Any other identity is converted with Convert.ToInt32 to an index, so
        /// 1.0 selects index 1.
        /// </summary>
        _SliceDimension _SliceDimensions.get_Item(object identity)
        {
            if((identity is string))
            {
                return ((_SliceDimensions)this).get_ItemById(((string)(identity)));
            }
            else
            {
                return ((_SliceDimensions)this).get_ItemByIndex(System.Convert.ToInt32(identity));
            }
        }

        IEnumerator _SliceDimensions.GetEnumerator()
        {
            return this.GetEnumerator();
        }

        void _SliceDimensions.Add(_SliceDimension Item)
        {
            this.Add((Api.SliceDimension)(Item));
        }

        void _SliceDimensions.RemoveById(string Id)
        {
            this.RemoveAt(Id);
        }

        void _SliceDimensions.RemoveByIndex(int nIndex)
        {
            this.RemoveAt(nIndex);
        }

        /// <summary>
        /// COM entry to the name-based Add inherited from RefProxyMetaCollection. A name already
        /// held returns the existing proxy instead of a new one.
        /// </summary>
        _SliceDimension _SliceDimensions.AddByName(string Name)
        {
            return (obneDor._SliceDimension)(this.Add(Name));
        }

        #endregion

        class Thunk
        {
            obneDor.NotifySliceDimensionsCollectionHandler inner;
            public Thunk(obneDor.NotifySliceDimensionsCollectionHandler h)
            {
                this.inner = h;
            }

            public void Function(Api.SliceDimensionsArray items)
            {
                inner((obneDor.SliceDimensionsArray)(items));
            }
        }
    }


    /// <summary>
    /// Non-COM proxy for a grid of a cube. Each member calls ValidateItem from MetaProxy before
    /// forwarding to the wrapped Api.Grid, and results are returned as the wrapped grid produces
    /// them.
    /// </summary>
    [ComVisible(false)]
    public class Grid : MetaProxy, Api.Grid, Api.INotifyObject
    {
        /// <summary>
        /// Owning cube. Cube returns it, and RestoreItem restores it before looking the grid up
        /// again.
        /// </summary>
        private Cube cube;
        public Grid(Cube cube, Api.Grid grid) : 
                base(grid)
        {
            this.cube = cube;
        }

        internal selroTo.Api.Grid WrappedObject
        {
            get
            {
                return (selroTo.Api.Grid)base.WrappedObject;
            }
            set
            {
                base.WrappedObject = value;
            }
        }

        public Api.Cube Cube
        {
            get
            {
                return this.cube;
            }
        }


        public void Free()
        {
            this.ValidateItem();
            this.WrappedObject.Free();
        }

        public Api.GridDimension[] ColumnDimensionMembers(Api.IndexRange indexRange)
        {
            this.ValidateItem();
            return this.WrappedObject.ColumnDimensionMembers(indexRange);
        }

        public int ExpandColumns(int columnIndex, int rowIndex)
        {
            this.ValidateItem();
            return this.WrappedObject.ExpandColumns(columnIndex, rowIndex);
        }

        public int ExpandRows(int columnIndex, int rowIndex)
        {
            this.ValidateItem();
            return this.WrappedObject.ExpandRows(columnIndex, rowIndex);
        }

        public Api.FactData[] ReadData(Api.IndexRange columnIndexRange, Api.IndexRange rowIndexRange)
        {
            this.ValidateItem();
            return this.WrappedObject.ReadData(columnIndexRange, rowIndexRange);
        }

        public Api.GridDimension[] RowDimensionMembers(Api.IndexRange indexRange)
        {
            this.ValidateItem();
            return this.WrappedObject.RowDimensionMembers(indexRange);
        }

        public void Save(string sliceName)
        {
            this.ValidateItem();
            this.WrappedObject.Save(sliceName);
        }

        public Api.ValidationStatus ValidateColumnConstraints(string columnConstraints)
        {
            this.ValidateItem();
            return this.WrappedObject.ValidateColumnConstraints(columnConstraints);
        }

        public Api.ValidationStatus ValidateRowConstraints(string rowConstraints)
        {
            this.ValidateItem();
            return this.WrappedObject.ValidateRowConstraints(rowConstraints);
        }

        public Api.GridMetrics Size
        {
            get
            {
                this.ValidateItem();
                return this.WrappedObject.Size;
            }
        }

        /// <summary>
        /// A grid reports no child collections, so this returns an empty array.
        /// </summary>
        protected override selroTo.GarroRen.IDumpCollection[] InternalCollections
        {
            get
            {
                return new selroTo.GarroRen.IDumpCollection[0];
            }
        }

        /// <summary>
        /// Acts only when the proxy is discarded and not yet marked deleted. It restores the cube
        /// first; a failed restore marks the grid deleted. Otherwise it looks the grid up in the
        /// cube's wrapped object by cachedId. The result is true while the grid is not deleted,
        /// including when nothing needed restoring.
        /// </summary>
        public override bool RestoreItem()
        {
           if (((this.IsDiscarded == true) 
                        && (this.isDeleted == false)))
            {
                bool restoreResult = this.cube.RestoreItem();
                if(restoreResult ==false)
                {
                    this.isDeleted = true;
                }
                else
                {
                    selroTo.Api.Grid localWrappedGrid;
                    bool findResult = this.cube.WrappedObject.TryGetGrid(this.cachedId, out localWrappedGrid);
                    if ((findResult == false))
                    {
                        this.isDeleted = true;
                    }
                    // Assigned even after a failed lookup; isDeleted is already true then, so the
                    // method returns false.
                    this.WrappedObject = localWrappedGrid;
                }

            }

            return (this.isDeleted == false);
        }
    }
}
