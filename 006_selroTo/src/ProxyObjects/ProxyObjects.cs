/*
 * Proxy wrappers around Api slice, axis and slicing-condition objects, and the collections that
 * hold slices and axes. Each proxy keeps its owner (cube or slice) and a wrapped Api object. Child
 * proxies such as the page, axes, dimensions and access groups are created on first access; later
 * accesses reuse the same instance and repoint it at the owner's current wrapped child, so
 * references held by callers remain usable after the wrapped data changes. RestoreItem walks up
 * the chain: a discarded proxy first restores its owner, then finds its wrapped object again in
 * the owner and marks itself deleted if either step fails. Every member is exposed both through an
 * Api interface and through a COM obneDor interface that casts between the two.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using Api = selroTo.Api;
using IDI = selroTo.GarroRen;
using selroTo.GarroRen;
using selroTo.ProxyObjects;

using AS = Microsoft.AnalysisServices;
using ASA = Microsoft.AnalysisServices.AdomdClient;

namespace selroTo.ProxyObjects
{
    /// <summary>
    ///   <para>A slice of a cube with its page and its axes.</para>
    /// </summary>
    [ComVisible(true), ComDefaultInterface(typeof(obneDor._Slice)), ComSourceInterfaces(typeof(obneDor._NotifyObject))]
    public class Slice : MetaProxy, Api.Slice, obneDor._Slice
    {
        /// <summary>
        /// The owning cube, passed to the constructor; RestoreItem looks this slice up in its
        /// Slices and Groups takes its Database.
        /// </summary>
        Cube cube;
        /// <summary>
        /// Cached child proxies, null until the matching property is first read;
        /// InternalCollections relies on that null to tell whether Axes was ever built.
        /// </summary>
        Axes axes;
        SlicingCondition page;
        SliceAccessRightGroups groups;

        public Slice(Cube cube, CollectionProxy parentCollection, selroTo.Api.Meta wrappedObject)
            : base(parentCollection, wrappedObject)
        {
            this.cube = cube;
        }

        internal SlicingCondition Page
        {
            get
            {
                // The base-class validity check runs before WrappedObject is read.
                ValidateItem();
                // The first read creates the page proxy; later reads keep the same instance and
                // only swap in the current WrappedObject.Page, so a page held by a caller follows
                // the slice after RestoreItem replaces its wrapped object.
                if (page == null)
                    page = new SlicingCondition(this, WrappedObject.Page);
                else
                    page.WrappedObject = WrappedObject.Page;
                return page;
            }
        }

        internal Axes Axes
        {
            get
            {
                ValidateItem();
                // Same create-once, repoint-later pattern as Page, for the axis collection.
                if (axes == null)
                    axes = new Axes(this, WrappedObject.Axes);
                else
                    axes.WrappedObject = WrappedObject.Axes;
                return axes;
            }
        }

        /// <summary>
        /// Hides the base property with a typed view; the getter's cast throws InvalidCastException
        /// if the base holds something that is not an Api.Slice.
        /// </summary>
        internal new selroTo.Api.Slice WrappedObject
        {
            get { return (selroTo.Api.Slice)base.WrappedObject; }
            set { base.WrappedObject = value; }
        }

        internal Cube Cube
        {
            get { return cube; }
        }

        internal Api.SliceAccessRightGroups Groups
        {
            get
            {
                // Creates the groups proxy from the cube's Database on first read and afterwards
                // only repoints it at WrappedObject.Groups.
                if (groups == null)
                {
                    groups = new SliceAccessRightGroups(cube.Database, this, WrappedObject.Groups);
                }
                else
                {
                    groups.WrappedObject = WrappedObject.Groups;
                }
                return groups;
            }
        }

        protected override IDI.IDumpCollection[] InternalCollections
        {
            get
            {
                // Reports the axis collection only if it has already been built, since reading
                // Axes would create it; the array always has one slot, which may be null.
                return new IDI.IDumpCollection[] { axes == null ? null : Axes };
            }
        }

        public override bool RestoreItem()
        {
            // Only a proxy that is discarded and not yet marked deleted does any work; otherwise
            // the current state is reported unchanged.
            if (IsDiscarded && !IsDeleted)
            {
                // The owner must come back first. If the cube cannot be restored, this slice is
                // marked deleted without a lookup.
                if (!cube.RestoreItem())
                {
                    isDeleted = true;
                }
                else
                {
                    selroTo.Api.Slice wrappedObject;
                    // Finds the slice again by the id cached when it was wrapped. If no slice with
                    // that id remains in the cube, the proxy becomes deleted.
                    cube.WrappedObject.Slices.TryGetValue(cachedId, out wrappedObject);
                    if (wrappedObject == null)
                        isDeleted = true;
                    // Assigned even when the lookup returned null, so a deleted proxy keeps no
                    // stale wrapped slice.
                    WrappedObject = wrappedObject;
                }
            }
            // True means the proxy still refers to a live slice.
            return !IsDeleted;
        }

        #region Api.Slice Members

        Api.Cube Api.Slice.Cube
        {
            get { return Cube; }
        }

        Api.SliceAccessRightGroups Api.Slice.Groups
        {
            get { return this.Groups; }
        }

        public bool Locked
        {
            // Checked before reading, like the other wrapped-value members.
            get { ValidateItem(); return WrappedObject.Locked; }
        }

        Api.SlicingCondition Api.Slice.Page
        {
            get { return Page; }
        }

        Api.Axes Api.Slice.Axes
        {
            get { return Axes; }
        }

        #endregion

        #region _Slice Members

        obneDor._Cube obneDor._Slice.Cube
        {
            get { return Cube; }
        }

        obneDor._Axes obneDor._Slice.Axes
        {
            get { return Axes; }
        }

        obneDor._SlicingCondition obneDor._Slice.Page
        {
            get { return Page; }
        }

        obneDor._SliceAccessRightGroups obneDor._Slice.Groups
        {
            // Groups is typed as the Api interface, so it is cast to the COM interface; this holds
            // because the cached SliceAccessRightGroups also implements it.
            get { return (obneDor._SliceAccessRightGroups)Groups; }
        }

        #endregion

        #region _Meta Members

        obneDor.MetaType obneDor._Meta.MetaType
        {
            // Converts the Api MetaType value to the COM MetaType by an explicit cast.
            get { return (obneDor.MetaType)MetaType; }
        }

        #endregion

        #region _Slice Members


        /// <summary>
        /// _Slice declares its own MetaType, so it needs a separate explicit implementation
        /// returning the same value as _Meta.MetaType.
        /// </summary>
        obneDor.MetaType obneDor._Slice.MetaType
        {
            get { return (obneDor.MetaType)MetaType; }
        }

        #endregion

    }

    /// <summary>
    ///   <para>An axis definition that belongs to a slice.</para>
    /// </summary>
    [ComVisible(true), ComDefaultInterface(typeof(obneDor._Axis))]
    [ComSourceInterfaces(typeof(obneDor._NotifyObject))]
    public class Axis : MetaProxy, Api.Axis, obneDor._Axis
    {
        /// <summary>
        /// The owning slice, used by RestoreItem and as the route to the Database for Dimensions;
        /// the dimensions proxy is built on first read of Dimensions.
        /// </summary>
        Slice slice;
        SliceDimenions dimensions;

        public Axis(Slice slice, CollectionProxy parentCollection, selroTo.Api.Meta wrappedObject)
            : base(parentCollection, wrappedObject)
        {
            this.slice = slice;
        }

        internal new selroTo.Api.Axis WrappedObject
        {
            // Typed view of the base wrapped object; the cast throws if it holds something other
            // than an Api.Axis.
            get { return (selroTo.Api.Axis)base.WrappedObject; }
            set { base.WrappedObject = value; }
        }

        public Slice Slice
        {
            get { return slice; }
        }

        protected override IDI.IDumpCollection[] InternalCollections
        {
            get
            {
                // Reports dimensions only if already built, so dumping does not create them.
                return new IDI.IDumpCollection[] { dimensions == null ? null : (IDI.IDumpCollection)Dimensions };
            }
        }

        public override bool RestoreItem()
        {
            // Same restore chain as Slice.RestoreItem, one level lower: restoring the slice also
            // restores the cube.
            if (IsDiscarded && !IsDeleted)
            {

                if (!slice.RestoreItem())
                {
                    isDeleted = true;
                }
                else
                {
                    selroTo.Api.Axis a;
                    // Looks the axis up again by cached id in the slice's current wrapped Axes; a
                    // miss marks it deleted and clears WrappedObject.
                    slice.WrappedObject.Axes.TryGetValue(cachedId, out a);
                    if (a == null) isDeleted = true;
                    WrappedObject = a;
                }
            }

            return !IsDeleted;
        }

        #region Api.Axis Members

        Api.Slice Api.Axis.Slice
        {
            get { return Slice; }
        }

        public Api.SliceDimensions Dimensions
        {
            get
            {
                ValidateItem();
                // Built on first read from the owning slice's cube Database with this axis as
                // parent; later reads only repoint it at WrappedObject.Dimensions.
                if (dimensions == null)
                    dimensions = new SliceDimenions(this.slice.Cube.Database, this, WrappedObject.Dimensions);
                else
                    dimensions.WrappedObject = WrappedObject.Dimensions;
                return dimensions;
            }
        }

        public string ConstraintExpression
        {
            get { ValidateItem(); return WrappedObject.ConstraintExpression; }
            // Each read and write is checked and then passed straight to the wrapped axis; nothing
            // is cached in the proxy.
            set { ValidateItem(); WrappedObject.ConstraintExpression = value; }
        }

        public bool HideEmptyEntries
        {
            get { ValidateItem(); return WrappedObject.HideEmptyEntries; }
            set { ValidateItem(); WrappedObject.HideEmptyEntries = value; }
        }

        #endregion

        #region _Axis Members

        obneDor._SliceDimensions obneDor._Axis.Dimensions
        {
            // Dimensions always returns the cached SliceDimenions field, so the as-conversion only
            // restores its concrete type for the COM interface.
            get { return Dimensions as SliceDimenions; }
        }

        obneDor._Slice obneDor._Axis.Slice
        {
            get { return Slice; }
        }

        string obneDor._Axis.ConstraintExpression
        {
            get
            {
                return ConstraintExpression;
            }
            set
            {
                ConstraintExpression = value;
            }
        }

        bool obneDor._Axis.HideEmptyEntries
        {
            get
            {
                return HideEmptyEntries;
            }
            set
            {
                HideEmptyEntries = value;
            }
        }

        #endregion

        #region _Meta Members

        obneDor.MetaType obneDor._Meta.MetaType
        {
            get { return (obneDor.MetaType)MetaType; }
        }

        #endregion

        #region _Axis Members


        obneDor.MetaType obneDor._Axis.MetaType
        {
            // _Axis declares its own MetaType, so it has a separate explicit implementation
            // returning the same value.
            get { return (obneDor.MetaType)MetaType; }
        }

        #endregion
    }

    /// <summary>
    ///   <para>The slicing condition (page) of a slice.</para>
    /// </summary>
    [ComVisible(true), ComDefaultInterface(typeof(obneDor._SlicingCondition)), ComSourceInterfaces(typeof(obneDor._NotifyObject))]
    public class SlicingCondition : MetaProxy, Api.SlicingCondition, obneDor._SlicingCondition
    {
        /// <summary>
        /// The owning slice; the page is a single child rather than an item of a collection.
        /// </summary>
        Slice slice;
        SliceDimenions dimensions;

        /// <summary>
        /// Uses the base constructor that takes no parent collection, since a page is not held in a
        /// collection.
        /// </summary>
        public SlicingCondition(Slice slice, selroTo.Api.Meta wrappedObject)
            : base(wrappedObject)
        {
            this.slice = slice;
        }

        internal new Api.SlicingCondition WrappedObject
        {
            get { return (Api.SlicingCondition)base.WrappedObject; }
            set { base.WrappedObject = value; }
        }

        public Slice Slice
        {
            get { return slice; }
        }

        protected override IDI.IDumpCollection[] InternalCollections
        {
            get
            {
                // Reports dimensions only if already built, as in Axis.
                return new IDI.IDumpCollection[] { dimensions == null ? null : (IDI.IDumpCollection)Dimensions };
            }
        }

        public override bool RestoreItem()
        {
            // Restores the slice first, then takes its current Page directly instead of looking
            // one up by id.
            if (IsDiscarded && !IsDeleted)
            {
                if (!slice.RestoreItem())
                {
                    isDeleted = true;
                }
                else
                {
                    selroTo.Api.SlicingCondition s = slice.WrappedObject.Page;
                    // A slice whose wrapped page is null leaves this proxy deleted, with
                    // WrappedObject cleared.
                    if (s == null) isDeleted = true;
                    WrappedObject = s;
                }
            }

            return !IsDeleted;
        }

        #region SlicingCondition Members

        public Api.SliceDimensions Dimensions
        {
            get
            {
                // Same create-once, repoint-later pattern as Axis.Dimensions, with the page as
                // parent.
                if (dimensions == null)
                    dimensions = new SliceDimenions(this.slice.Cube.Database, this, WrappedObject.Dimensions);
                else
                    dimensions.WrappedObject = WrappedObject.Dimensions;
                return dimensions;
            }
        }

        #endregion SlicingCondition Members

        #region Api.SlicingCondition Members

        Api.Slice Api.SlicingCondition.Slice
        {
            get { return Slice; }
        }

        #endregion

        #region _SlicingCondition Members

        obneDor._SliceDimensions obneDor._SlicingCondition.Dimensions
        {
            // Returns the cached SliceDimenions, typed for the COM interface.
            get { return Dimensions as SliceDimenions; }
        }

        obneDor._Slice obneDor._SlicingCondition.Slice
        {
            get { return Slice
                ; }
        }

        #endregion

        #region _Meta Members

        obneDor.MetaType obneDor._Meta.MetaType
        {
            get { return (obneDor.MetaType)MetaType; }
        }

        #endregion

        #region _SlicingCondition Members


        obneDor.MetaType obneDor._SlicingCondition.MetaType
        {
            // _SlicingCondition declares its own MetaType and returns the same value as
            // _Meta.MetaType.
            get { return (obneDor.MetaType)MetaType; }
        }

        #endregion
    }

    /// <summary>
    ///   <para>A collection of slices</para>
    /// </summary>
    [ComVisible(true), ComDefaultInterface(typeof(obneDor._Slices)), ComSourceInterfaces(typeof(obneDor._SlicesEvents))]
    public class Slices : selroTo.ProxyObjects.ProxyMetaCollection<Slice, selroTo.Arrays.SlicesArray, Api.Slices, Api.SlicesArray, obneDor.NotifySlicesCollectionHandler, Api.Slice>, Api.Slices, obneDor._Slices
    {
        /// <summary>
        /// The cube given to every slice proxy this collection creates, through NewItem or
        /// CreateProxyItem.
        /// </summary>
        Cube cube;

        public Slices(Cube cube, Api.ICollectionDescription metaItem)
            : base(metaItem)
        {
            this.cube = cube;
        }

        public Api.Slice NewItem(string name)
        {
            // The wrapped collection creates the underlying slice from the name, and it is wrapped
            // in a proxy whose parent collection is this one.
            return new Slice(cube, this, WrappedObject.NewItem(name));
        }

        #region _Slices Members

        bool obneDor._Slices.ContainsItem(obneDor._Slice t)
        {
            // COM-facing members cast their arguments to the Api types and reuse the inherited
            // members.
            return Contains((selroTo.Api.Slice)t);
        }

        int obneDor._Slices.IndexOfItem(obneDor._Slice t)
        {
            return IndexOf((selroTo.Api.Slice)t);
        }

        obneDor._Slice obneDor._Slices.ItemEx(string Id, out int idx)
        {
            return (obneDor._Slice)ItemEx(Id, out idx);
        }

        bool obneDor._Slices.TryGetValue(string Id, out obneDor._Slice t)
        {
            selroTo.Api.Slice result;
            bool returnResult = TryGetValue(Id, out result);
            // The cast result is assigned even when the lookup fails; a null result casts to null.
            t = (obneDor._Slice)result;
            return returnResult;
        }

        obneDor._Slice obneDor._Slices.get_ItemById(string Id)
        {
            return (obneDor._Slice)this[Id];
        }

        obneDor._Slice obneDor._Slices.get_ItemByIndex(int Index)
        {
            return (obneDor._Slice)this[Index];
        }

        obneDor._Slice obneDor._Slices.this[object identity]
        {
            get
            {
                // A string is treated as an id. Any other value goes through Convert.ToInt32 as an
                // index: 2.0 becomes 2, 2.5 rounds to the even 2, null becomes 0, and a value with
                // no integer conversion throws.
                if (identity is string)
                    return ((obneDor._Slices)this).get_ItemById((string)identity);
                else
                    return ((obneDor._Slices)this).get_ItemByIndex(Convert.ToInt32(identity));
            }
        }

        System.Collections.IEnumerator obneDor._Slices.GetEnumerator()
        {
            return GetEnumerator();
        }

        void obneDor._Slices.Add(obneDor._Slice Item)
        {
            this.Add((selroTo.Api.Slice)Item);
        }

        void obneDor._Slices.RemoveById(string Id)
        {
            // The string overload of RemoveAt removes by id; RemoveByIndex uses the int overload.
            RemoveAt(Id);
        }

        void obneDor._Slices.RemoveByIndex(int nIndex)
        {
            RemoveAt(nIndex);
        }

        obneDor._Slice obneDor._Slices.NewItem(string name)
        {
            return (obneDor._Slice)NewItem(name);
        }

        public event obneDor.NotifySlicesCollectionHandler OnAdd
        {
            // Subscriptions go to the base class's Bind and Revoke methods; no handler is stored
            // in this class.
            add { Bind_OnAddComHandler(value); }
            remove { Revoke_OnAddComHandler(value); }
        }

        public event obneDor.NotifySlicesCollectionHandler OnDelete
        {
            add { Bind_OnDeleteComHandler(value); }
            remove { Revoke_OnDeleteComHandler(value); }
        }

        #endregion

        #region MetaProxy Overrides
        /// <summary>
        /// Adapts a COM collection handler to the Api handler signature. The Api array it receives
        /// is cast to the COM array type, which works when it is a SlicesArray that implements both
        /// and throws InvalidCastException otherwise.
        /// </summary>
        private class Thunk
        {
            obneDor.NotifySlicesCollectionHandler inner;
            public Thunk(obneDor.NotifySlicesCollectionHandler h)
            {
                inner = h;
            }
            public void Function(Api.SlicesArray items)
            {
                inner.Invoke((obneDor.SlicesArray)items);
            }
        }

        protected override Api.NotifyCollectionHandler<selroTo.Api.SlicesArray> CreateThunk(obneDor.NotifySlicesCollectionHandler h)
        {
            // Each call wraps the COM handler in a new Thunk and returns a delegate to its
            // Function.
            return new Api.NotifyCollectionHandler<selroTo.Api.SlicesArray>(new Thunk(h).Function);
        }

        protected override Api.Slice CreateProxyItem(selroTo.Api.Slice mi)
        {
            // Used by the base to wrap an Api slice; each proxy gets this collection's cube and
            // this collection as its parent.
            return new Slice(cube, this, mi);
        }
        #endregion
    }

    /// <summary>
    ///   <para>A collection of axis definitions</para>
    /// </summary>
    [ComSourceInterfaces(typeof(obneDor._AxesEvents)), ComVisible(true), ComDefaultInterface(typeof(obneDor._Axes))]
    public class Axes : ProxyMetaCollection<Axis, selroTo.Arrays.AxesArray, Api.Axes, Api.AxesArray, obneDor.NotifyAxesCollectionHandler, Api.Axis>, Api.Axes, obneDor._Axes
    {
        /// <summary>
        /// The owning slice, handed to each axis proxy created by CreateProxyItem.
        /// </summary>
        Slice slice;

        public Axes(Slice slice, Api.ICollectionDescription metaItem)
            : base(metaItem)
        {
            this.slice = slice;
        }

        #region _Axes Members

        bool obneDor._Axes.ContainsItem(obneDor._Axis t)
        {
            return Contains((selroTo.Api.Axis)t);
        }

        int obneDor._Axes.IndexOfItem(obneDor._Axis t)
        {
            return IndexOf((selroTo.Api.Axis)t);
        }

        obneDor._Axis obneDor._Axes.ItemEx(string Id, out int idx)
        {
            return (obneDor._Axis)ItemEx(Id, out idx);
        }

        bool obneDor._Axes.TryGetValue(string Id, out obneDor._Axis t)
        {
            selroTo.Api.Axis result;
            bool returnResult = TryGetValue(Id, out result);
            // The out value is cast even when the lookup fails; a null result casts to null.
            t = (obneDor._Axis)result;
            return returnResult;
        }

        obneDor._Axis obneDor._Axes.get_ItemById(string Id)
        {
            return (obneDor._Axis)this[Id];
        }

        obneDor._Axis obneDor._Axes.get_ItemByIndex(int Index)
        {
            return (obneDor._Axis)this[Index];
        }

        obneDor._Axis obneDor._Axes.this[object identity]
        {
            get
            {
                // String identities are ids; anything else is converted with Convert.ToInt32, so
                // null gives index 0, as in Slices.
                if (identity is string)
                    return ((obneDor._Axes)this).get_ItemById((string)identity);
                else
                    return ((obneDor._Axes)this).get_ItemByIndex(Convert.ToInt32(identity));
            }
        }

        System.Collections.IEnumerator obneDor._Axes.GetEnumerator()
        {
            return GetEnumerator();
        }

        void obneDor._Axes.Add(obneDor._Axis Item)
        {
            this.Add((selroTo.Api.Axis)Item);
        }

        void obneDor._Axes.RemoveById(string Id)
        {
            RemoveAt(Id);
        }

        void obneDor._Axes.RemoveByIndex(int nIndex)
        {
            RemoveAt(nIndex);
        }

        #endregion

        public event obneDor.NotifyAxesCollectionHandler OnAdd
        {
            add { Bind_OnAddComHandler(value); }
            remove { Revoke_OnAddComHandler(value); }
        }

        public event obneDor.NotifyAxesCollectionHandler OnDelete
        {
            add { Bind_OnDeleteComHandler(value); }
            remove { Revoke_OnDeleteComHandler(value); }
        }

        private class Thunk
        {
            obneDor.NotifyAxesCollectionHandler inner;
            public Thunk(obneDor.NotifyAxesCollectionHandler h)
            {
                inner = h;
            }
            /// <summary>
            /// Casts the Api axes array to the COM array type before calling the COM handler;
            /// AxesArray implements both interfaces.
            /// </summary>
            public void Function(Api.AxesArray items)
            {
                inner.Invoke((obneDor.AxesArray)items);
            }
        }

        protected override Api.NotifyCollectionHandler<selroTo.Api.AxesArray> CreateThunk(obneDor.NotifyAxesCollectionHandler h)
        {
            return new Api.NotifyCollectionHandler<selroTo.Api.AxesArray>(new Thunk(h).Function);
        }

        protected override Api.Axis CreateProxyItem(selroTo.Api.Axis mi)
        {
            // Wraps each Api axis with this collection's slice and this collection as parent.
            return new Axis(slice, this, mi);
        }
    }
}
