/*
 * COM-visible proxies for subsets and subset collections. Subset and CubeSubset wrap an API subset
 * object and hand out member proxies that they create on first use. Subsets and CubeSubsets wrap
 * the API collections, build proxy items through CreateProxyItem or NewItem, and serve the
 * COM-facing _Subsets and _CubeSubsets interfaces by casting between the COM and API types. A
 * discarded subset proxy is revived by RestoreItem, which restores its dimension before looking
 * its id up again. Collection events reach COM handlers through small Thunk adapters that cast the
 * event array to the COM array type.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.InteropServices;

using selroTo;
using selroTo.Api;
using selroTo.Arrays;
using selroTo.GarroRen;

using selroTo.ProxyObjects;
using obneDor;

namespace selroTo.ProxyObjects
{
    #region Subset
    /// <summary>
    /// Represents a SelroTo <see cref="selroTo.Api.Subset"/> object.
    /// </summary>
    [
    ComSourceInterfaces(typeof(_NotifyObject)),
    ComVisible(true),
    ComDefaultInterface(typeof(_Subset))
    ]
    public class Subset : MetaProxy, selroTo.Api.Subset, _Subset
    {
        /// <summary>
        /// Parent dimension proxy; RestoreItem restores it first and looks the subset up again in
        /// its wrapped Subsets.
        /// </summary>
        Dimension dimension;
        /// <summary>
        /// Created on the first read of Members and then reused, so callers keep the same proxy
        /// instance across reads.
        /// </summary>
        ReferencedMembers members;


        public Subset(CollectionProxy parentCollection)
            : base(parentCollection)
        { }

        /// <summary>
        /// The wrapped subset is handed to the base proxy, and the dimension is kept here for
        /// member proxies and restoring.
        /// </summary>
        public Subset(Dimension dimension, CollectionProxy parentCollection, selroTo.Api.Subset wrappedSubset)
            : base(parentCollection, wrappedSubset)
        {
            this.dimension = dimension;
        }

        /// <summary>
        /// Typed view of the base wrapped object; the cast throws if the base holds something other
        /// than an API Subset.
        /// </summary>
        internal new selroTo.Api.Subset WrappedObject
        {
            get { return (selroTo.Api.Subset)base.WrappedObject; }
            set { base.WrappedObject = value; }
        }

        /// <summary>
        /// Revives a discarded proxy. If the parent dimension cannot be restored, the subset is
        /// marked deleted. Otherwise the subset is looked up again by cachedId. Example: if the
        /// subset was removed on the server, TryGetValue yields null, isDeleted becomes true, and
        /// the proxy wraps null. Proxies that are not discarded, or already deleted, are left as
        /// they are.
        /// </summary>
        public override bool RestoreItem()
        {
            if (IsDiscarded && !isDeleted)
            {
                // The dimension has to be restored first, because the lookup below goes through
                // dimension.WrappedObject.
                if (!dimension.RestoreItem())
                {
                    isDeleted = true;
                }
                else
                {
                    selroTo.Api.Subset subsetNew;
                    dimension.WrappedObject.Subsets.TryGetValue(cachedId, out subsetNew);
                    if (subsetNew == null)
                        isDeleted = true;
                    // Assigned even when the lookup failed, so a deleted subset ends up wrapping
                    // null.
                    WrappedObject = subsetNew;
                }
            }
            return !isDeleted;
        }

        /// <summary>
        /// A single slot that holds null until Members has been read, so building the dump list
        /// never creates the member proxy.
        /// </summary>
        protected override IDumpCollection[] InternalCollections
        {
            get
            {
                return new IDumpCollection[]
                {
                    members == null ? null : Members
                };
            }
        }


        #region Subset Members

        public virtual selroTo.Api.Dimension Dimension
        {
            get
            {
                ValidateItem();
                return dimension;
            }
        }

        public virtual ReferencedMembers Members
        {
            get
            {
                ValidateItem();
                // The first read builds the member proxy over the current wrapped members. Later
                // reads point the existing proxy at WrappedObject.Members again, so after
                // RestoreItem it follows the newly wrapped subset.
                if (members == null)
                {
                    members = new ReferencedMembers(dimension, WrappedObject.Members);
                }
                else
                    members.WrappedObject = WrappedObject.Members;

                return members;
            }
        }

        #endregion

        /// <summary>
        /// The API interface returns the same cached proxy as the public Members property.
        /// </summary>
        selroTo.Api.ReferencedMembers selroTo.Api.Subset.Members
        {
            get { return this.Members; }
        }

        /// <summary>
        /// Dumps members only if Members has been read, so the dump does not create it.
        /// </summary>
        public override void Dump(IDumpWriter dumpWriter, string offset)
        {
            base.Dump(dumpWriter, offset);
            if (this.members != null)
                this.members.Dump(dumpWriter, offset + "|\t");
        }

        #region Inline Delta Reading
        /// <summary>
        /// Hands the members of the cached object and the local member proxy to DumpHelper.Join.
        /// The local field is passed directly, so it is null if Members was never read.
        /// </summary>
        internal override void Join(IDumpWriter dumpWriter, string intend,
            IInlineDumpObject cache_1)
        {
            DumpHelper.Join(dumpWriter, intend,
                (IDumpCollection)((selroTo.Api.Subset)cache_1).Members, members);
        }
        #endregion

        #region _Subset Members

        /// <summary>
        /// Casts the dimension proxy to its COM interface; the cast throws if the proxy does not
        /// implement _Dimension.
        /// </summary>
        _Dimension _Subset.Dimension
        {
            get { return (_Dimension)Dimension; }
        }

        _ReferencedMembers _Subset.Members
        {
            get { return this.Members; }
        }

        #endregion

        #region _Meta Members

        /// <summary>
        /// Both COM MetaType members return the same value as the inherited MetaType.
        /// </summary>
        obneDor.MetaType _Meta.MetaType
        {
            get { return MetaType; }
        }

        obneDor.MetaType _Subset.MetaType
        {
            get { return MetaType; }
        }

        #endregion
    }
    #endregion


    #region CubeSubset

    [ComVisible(true),
    ComDefaultInterface(typeof(_CubeSubset)),
    ComSourceInterfaces(typeof(_NotifyObject))]

    public class CubeSubset : Subset, selroTo.Api.CubeSubset, _CubeSubset
    {
        /// <summary>
        /// These fields hide the base fields of the same name. The base class receives the same
        /// dimension through its constructor, but the member proxy below is kept separately from
        /// the base one.
        /// </summary>
        Cube cube;
        CubeDimension dimension;
        ReferencedCubeMembers members;

        public CubeSubset(CollectionProxy parentCollection)
            : base(parentCollection)
        { }

        /// <summary>
        /// The cube dimension is passed to the base as its Dimension, and is also stored here with
        /// its cube-specific type.
        /// </summary>
        public CubeSubset(Cube cube, CubeDimension dimension, CollectionProxy parentCollection, selroTo.Api.CubeSubset wrappedSubset)
            : base(dimension, parentCollection, wrappedSubset)
        {
            this.cube = cube;
            this.dimension = dimension;
        }

        internal new selroTo.Api.CubeSubset WrappedObject
        {
            get { return (selroTo.Api.CubeSubset)base.WrappedObject; }
            set { base.WrappedObject = value; }
        }

        /// <summary>
        /// Like the base override, this reports the cube member proxy only once it exists, so
        /// dumping does not create it.
        /// </summary>
        protected override IDumpCollection[] InternalCollections
        {
            get
            {
                return new IDumpCollection[]
                {
                    members == null ? null : (IDumpCollection)Members
                };
            }
        }

        #region Subset Members
        public new selroTo.Api.CubeDimension Dimension
        {
            get
            {
                ValidateItem();
                return dimension;
            }
        }

        /// <summary>
        /// The cube member proxy is built on first read with the cube and the dimension. Later
        /// reads point it at the current wrapped members, in the same way as Subset.Members.
        /// </summary>
        public new selroTo.Api.ReferencedCubeMembers Members
        {
            get
            {
                ValidateItem();
                if (members == null)
                {
                    members = new ReferencedCubeMembers(cube, dimension, WrappedObject.Members);
                }
                else
                    members.WrappedObject = WrappedObject.Members;

                return members;
            }
        }
        #endregion


        #region CubeSubset Members

        #region Hiding Members (called in interface implementation)
        /// <summary>
        /// Routes the plain Subset interface to the cube-typed members, so both views return the
        /// same proxies.
        /// </summary>
        selroTo.Api.Dimension selroTo.Api.Subset.Dimension
        {
            get { return this.Dimension; }
        }

        selroTo.Api.ReferencedMembers selroTo.Api.Subset.Members
        {
            // The cast requires the cube member proxy to also implement the API ReferencedMembers.
            get { return (selroTo.Api.ReferencedMembers)this.Members; }
        }
        #endregion

        #endregion // CubeSubset Members

        #region _CubeSubset Members
        _CubeDimension _CubeSubset.Dimension
        {
            get { return (_CubeDimension)Dimension; }
        }

        _ReferencedCubeMembers _CubeSubset.Members
        {
            get { return (_ReferencedCubeMembers)Members; }
        }

        #endregion

        #region _Meta Members

        obneDor.MetaType _Meta.MetaType
        {
            get { return MetaType; }
        }

        obneDor.MetaType _CubeSubset.MetaType
        {
            get { return MetaType; }
        }

        #endregion
    }
    #endregion

    #region Subsets

    [ComVisible(true),
        ComDefaultInterface(typeof(_Subsets)),
        ComSourceInterfaces(typeof(_SubsetsEvents))]
    public class Subsets : ProxyMetaCollection<Subset, selroTo.Arrays.SubsetsArray, selroTo.Api.Subsets, selroTo.Api.SubsetsArray, obneDor.NotifySubsetsCollectionHandler, selroTo.Api.Subset>, selroTo.Api.Subsets, _Subsets
    {


        /// <summary>
        /// Dimension passed to every subset proxy that this collection creates.
        /// </summary>
        protected Dimension dimension;

        // this constructor is an example of providing no wrapped collection
        // on wich the constructed collection will compute by default
        public Subsets()
        {
        }

        /// <summary>
        /// The wrapped collection is passed to the base class as its collection description.
        /// </summary>
        public Subsets(Dimension dimension, selroTo.Api.Subsets wrappedSubsets) : base((selroTo.Api.ICollectionDescription)wrappedSubsets)
        {
            this.dimension = dimension;
        }

        internal new selroTo.Api.Subsets WrappedObject
        {
            get { return (selroTo.Api.Subsets)base.WrappedObject; }
            set { base.WrappedObject = value; }
        }

        #region Subsets Members

        /// <summary>
        /// Creates the subset in the wrapped collection first, then wraps it in a new proxy whose
        /// parent is this collection.
        /// </summary>
        public selroTo.Api.Subset NewItem(string name)
        {
            return new Subset(dimension, this, WrappedObject.NewItem(name));
        }

        #endregion // Subsets Members


        #region _Subsets Members

        bool _Subsets.ContainsItem(_Subset t)
        {
            return Contains((selroTo.Api.Subset)t);
        }

        int _Subsets.IndexOfItem(_Subset t)
        {
            return IndexOf((selroTo.Api.Subset)t);
        }

        _Subset _Subsets.ItemEx(string Id, out int idx)
        {
            return (_Subset)ItemEx(Id, out idx);
        }

        bool _Subsets.TryGetValue(string Id, out _Subset t)
        {
            selroTo.Api.Subset ts;
            bool r = TryGetValue(Id, out ts);
            t = (_Subset)ts;
            return r;
        }

        _Subset _Subsets.get_ItemById(string Id)
        {
            return (_Subset)this[Id];
        }

        _Subset _Subsets.get_ItemByIndex(int Index)
        {
            return (_Subset)this[Index];
        }

        /// <summary>
        /// A string is treated as an Id; anything else goes through Convert.ToInt32 and is treated
        /// as an index. Example: the number 2.0 selects index 2, while the string "2" is looked up
        /// as the Id "2".
        /// </summary>
        _Subset _Subsets.get_Item(object identity)
        {
            if (identity is string)
                return ((_Subsets)this).get_ItemById((string)identity);
            return ((_Subsets)this).get_ItemByIndex(System.Convert.ToInt32(identity));
        }

        System.Collections.IEnumerator _Subsets.GetEnumerator()
        {
            return base.GetEnumerator();
        }

        void _Subsets.Add(_Subset Item)
        {
            Add((selroTo.Api.Subset)Item);
        }

        void _Subsets.RemoveById(string Id)
        {
            // The string overload of RemoveAt removes by Id, and the int overload below removes by
            // position.
            RemoveAt(Id);
        }

        void _Subsets.RemoveByIndex(int nIndex)
        {
            RemoveAt(nIndex);
        }

        _Subset _Subsets.NewItem(string name)
        {
            return (_Subset)NewItem(name);
        }

        #endregion _Subsets Members

        #region Events
        public  event obneDor.NotifySubsetsCollectionHandler OnAdd
        {
            add { Bind_OnAddComHandler(value); }
            remove { Revoke_OnAddComHandler(value); }
        }

        public  event obneDor.NotifySubsetsCollectionHandler OnDelete
        {
            add { Bind_OnDeleteComHandler(value); }
            remove { Revoke_OnDeleteComHandler(value); }
        }


        /// <summary>
        /// Wraps the COM handler in a Thunk and gives the base class its Function as the API-typed
        /// handler.
        /// </summary>
        protected override selroTo.Api.NotifyCollectionHandler<selroTo.Api.SubsetsArray> CreateThunk(obneDor.NotifySubsetsCollectionHandler h)
        {
            return new Thunk(h).Function;
        }

        /// <summary>
        /// Adapter that keeps one COM handler and calls it with the API array cast to the COM array
        /// type; the cast throws if the array is not that type.
        /// </summary>
        private class Thunk
        {
            obneDor.NotifySubsetsCollectionHandler inner;

            public Thunk(obneDor.NotifySubsetsCollectionHandler h)
            {
                inner = h;
            }

            public void Function(selroTo.Api.SubsetsArray items)
            {
                inner((obneDor.SubsetsArray)items);
            }
        }

        #endregion

        /// <summary>
        /// Called by the base collection to wrap each API subset; the proxy shares this
        /// collection's dimension.
        /// </summary>
        protected override Api.Subset CreateProxyItem(Api.Subset wrappedSubset)
        {
            return new Subset(dimension, this, wrappedSubset);
        }
    }
    #endregion

    #region CubeSubsets

    [ComVisible(true),
    ComDefaultInterface(typeof(_CubeSubsets)),
    ComSourceInterfaces(typeof(_CubeSubsetsEvents))]
    public class CubeSubsets : CubeProxyMetaCollection<CubeSubset, selroTo.Arrays.CubeSubsetsArray, selroTo.Api.CubeSubsets, selroTo.Api.CubeSubsetsArray, obneDor.NotifyCubeSubsetsCollectionHandler, selroTo.Api.CubeSubset, selroTo.Api.Subset>, selroTo.Api.CubeSubsets, _CubeSubsets
    {
        /// <summary>
        /// Cube and dimension passed to every CubeSubset proxy created here.
        /// </summary>
        protected Cube cube;
        protected CubeDimension dimension;

        public CubeSubsets(Cube cube, CubeDimension dimension, selroTo.Api.CubeSubsets dims)
            : base(dims)
        {
            this.cube = cube;
            this.dimension = dimension;
        }

        internal new selroTo.Api.CubeSubsets WrappedObject
        {
            get { return (selroTo.Api.CubeSubsets)base.WrappedObject; }
            set { base.WrappedObject = value; }
        }
        #region Events
        protected override selroTo.Api.NotifyCollectionHandler<selroTo.Api.CubeSubsetsArray> CreateThunk(obneDor.NotifyCubeSubsetsCollectionHandler h)
        {
            return new Thunk(h).Function;
        }

        private class Thunk
        {
            obneDor.NotifyCubeSubsetsCollectionHandler inner;

            public Thunk(obneDor.NotifyCubeSubsetsCollectionHandler h)
            {
                inner = h;
            }

            public void Function(selroTo.Api.CubeSubsetsArray items)
            {
                inner((obneDor.CubeSubsetsArray)items);
            }
        }
        #endregion

        /// <summary>
        /// Every item proxy carries both the cube and the cube dimension, so its Members can build
        /// cube member proxies.
        /// </summary>
        protected override selroTo.Api.CubeSubset CreateProxyItem(selroTo.Api.CubeSubset wrappedSubset)
        {
            return new CubeSubset(cube, dimension, this, wrappedSubset);
        }

        #region Hidden Subsets Members

        /// <summary>
        /// Creates the item in the wrapped collection and wraps it as a cube subset.
        /// </summary>
        public selroTo.Api.Subset NewItem(string name)
        {
            // The wrapped NewItem returns a plain Subset, so the cast throws if the wrapped
            // collection did not create a cube subset.
            return new CubeSubset(cube, dimension, this, (selroTo.Api.CubeSubset)WrappedObject.NewItem(name));
        }
        #endregion // Hidden Subsets Members

        #region _CubeSubsets Members

        bool _CubeSubsets.ContainsItem(_CubeSubset t)
        {
            return Contains((selroTo.Api.CubeSubset)t);
        }

        int _CubeSubsets.IndexOfItem(_CubeSubset t)
        {
            return IndexOf((selroTo.Api.CubeSubset)t);
        }

        _CubeSubset _CubeSubsets.ItemEx(string Id, out int idx)
        {
            return (_CubeSubset)ItemEx(Id, out idx);
        }

        bool _CubeSubsets.TryGetValue(string Id, out _CubeSubset t)
        {
            selroTo.Api.CubeSubset cs;
            bool r = TryGetValue(Id, out cs);
            t = (_CubeSubset)cs;
            return r;
        }

        _CubeSubset _CubeSubsets.get_ItemById(string Id)
        {
            return (_CubeSubset)this[Id];
        }

        _CubeSubset _CubeSubsets.get_ItemByIndex(int Index)
        {
            return (_CubeSubset)this[Index];
        }

        /// <summary>
        /// Same dispatch as in Subsets: a string goes by Id, anything else is converted with
        /// Convert.ToInt32 and goes by index.
        /// </summary>
        _CubeSubset _CubeSubsets.get_Item(object identity)
        {
            if (identity is string)
                return ((_CubeSubsets)this).get_ItemById((string)identity);
            return ((_CubeSubsets)this).get_ItemByIndex(Convert.ToInt32(identity));
        }

        System.Collections.IEnumerator _CubeSubsets.GetEnumerator()
        {
            return base.GetEnumerator();
        }

        void _CubeSubsets.Add(_CubeSubset Item)
        {
            Add((selroTo.Api.CubeSubset)Item);
        }

        void _CubeSubsets.RemoveById(string Id)
        {
            RemoveAt(Id);
        }

        void _CubeSubsets.RemoveByIndex(int nIndex)
        {
            RemoveAt(nIndex);
        }


        #endregion // _CubeSubsets Members


        #region Events

        /// <summary>
        /// Hides the inherited events, so COM handlers bind through the cube-typed thunk above.
        /// </summary>
        new public event obneDor.NotifyCubeSubsetsCollectionHandler OnAdd
        {
            add { Bind_OnAddComHandler(value); }
            remove { Revoke_OnAddComHandler(value); }
        }

        new public event obneDor.NotifyCubeSubsetsCollectionHandler OnDelete
        {
            add { Bind_OnDeleteComHandler(value); }
            remove { Revoke_OnDeleteComHandler(value); }
        }


        // we have to hide members from our base collection
        // we should avoid hiding the base class members with methods that have
        // the same name except for their return type
        event NotifyCollectionHandler<selroTo.Api.SubsetsArray> INotifyCollection<selroTo.Api.SubsetsArray>.OnAdd
        {
            // Only the cube-typed events can be used: adding or removing a handler for the plain
            // subsets array throws.
            add { throw new Exception("The method or operation is not implemented."); }
            remove { throw new Exception("The method or operation is not implemented."); }
        }

        event NotifyCollectionHandler<selroTo.Api.SubsetsArray> INotifyCollection<selroTo.Api.SubsetsArray>.OnDelete
        {
            add { throw new Exception("The method or operation is not implemented."); }
            remove { throw new Exception("The method or operation is not implemented."); }
        }
        #endregion
    }
    #endregion


}
