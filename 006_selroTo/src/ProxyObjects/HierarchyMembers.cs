/*
 * HierarchyMembers holds the child members of one parent member and wraps an
 * Act.ReferencedMembers. When the base collection needs a proxy, CreateProxyItem builds a Member
 * that carries this collection's dimension and parent. Lookup, add, remove and resolve go through
 * the base collection, and the COM interface members cast between Act.Member and obneDor._Member
 * around those calls. COM event handlers are wrapped in a Thunk, which casts the changed-items
 * array to the COM array type before it calls the handler.
 */
using System.Collections;
using Act = selroTo.Api;

namespace selroTo.ProxyObjects
{
    [System.Runtime.InteropServices.ComVisible(true), System.Runtime.InteropServices.ComSourceInterfaces(typeof(obneDor._MembersEvents)), System.Runtime.InteropServices.ComDefaultInterface(typeof(obneDor._ReferencedMembers))]
    public class HierarchyMembers : RefProxyResolveCollection<Member, Arrays.MembersArray, Act.ReferencedMembers, Act.MembersArray, obneDor.NotifyMembersCollectionHandler, Act.Member>, Act.ReferencedMembers, obneDor._ReferencedMembers
    {
        public HierarchyMembers() : base() {}


        /// <summary>
        /// Stores the dimension and parent that CreateProxyItem later gives to every child proxy;
        /// the default constructor leaves both null.
        /// </summary>
        public HierarchyMembers(Dimension dimension, Member parent, Act.ReferencedMembers wrappedMembers) : base(wrappedMembers)
        {
            this.dimension = dimension;
            this.parent = parent;
        }

        #region COM implementation
        bool obneDor._ReferencedMembers.ContainsItem(obneDor._Member t)
        {
            return Contains((Act.Member)t);
        }

        int obneDor._ReferencedMembers.IndexOfItem(obneDor._Member t)
        {
            return IndexOf((Act.Member)t);
        }

        obneDor._Member obneDor._ReferencedMembers.ItemEx(string Id, out int idx)
        {
            return (obneDor._Member)ItemEx(Id, out idx);
        }


        /// <summary>
        /// The out parameter is set on every path; when the lookup finds nothing, the cast of a
        /// null item gives a null COM reference.
        /// </summary>
        bool obneDor._ReferencedMembers.TryGetValue(string Id, out obneDor._Member t)
        {
            Act.Member item;
            bool retVal = base.TryGetValue(Id, out item);
            t = (obneDor._Member)item;
            return retVal;
        }

        obneDor._Member obneDor._ReferencedMembers.get_ItemById(string Id)
        {
            return (obneDor._Member)this[Id];
        }

        obneDor._Member obneDor._ReferencedMembers.get_ItemByIndex(int Index)
        {
            return (obneDor._Member)this[Index];
        }

        /// <summary>
        /// A string argument is treated as an id; anything else goes through Convert.ToInt32 and
        /// becomes an index. For example, a double 2.0 selects index 2, 2.5 rounds to even and also
        /// selects 2, and null converts to 0.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        obneDor._Member obneDor._ReferencedMembers.get_Item(object identity)
        {
            if (identity is string)
                return ((obneDor._ReferencedMembers)this).get_ItemById((string)identity);
            return ((obneDor._ReferencedMembers)this).get_ItemByIndex(System.Convert.ToInt32(identity));
        }

        IEnumerator obneDor._ReferencedMembers.GetEnumerator()
        {
            return base.GetEnumerator();
        }

        obneDor._Member obneDor._ReferencedMembers.Resolve(string idExpression)
        {
            return (obneDor._Member)base.Resolve(idExpression);
        }

        obneDor._Member obneDor._ReferencedMembers.TryResolve(string idExpression)
        {
            return (obneDor._Member)base.TryResolve(idExpression);
        }

        /// <summary>
        /// Reports success through the return value and the item through the out parameter, so COM
        /// callers can tell a failed resolve from a resolved null. The result can be true while the
        /// item is null if the wrapped resolve returned true with no object.
        /// </summary>
        public bool TryResolveSafe(string idExpression, out obneDor._Member Item)
        {
            Act.Member metaItem;
            bool result = base.TryResolve(idExpression, out metaItem);

            Item = (obneDor._Member)metaItem;

            return result;
        }


        void obneDor._ReferencedMembers.Add(obneDor._Member Item)
        {
            base.Add((Act.Member)Item);
        }

        /// <summary>
        /// Goes through the base Add(name), which returns the existing proxy when the name is
        /// already mapped and raises OnAdd only for a newly created one.
        /// </summary>
        obneDor._Member obneDor._ReferencedMembers.AddByName(string name)
        {
            return (obneDor._Member)this.Add(name);
        }


        void obneDor._ReferencedMembers.RemoveById(string Id)
        {
            RemoveAt(Id);
        }

        void obneDor._ReferencedMembers.RemoveByIndex(int nIndex)
        {
            RemoveAt(nIndex);
        }

        /// <summary>
        /// Handlers pass to the base binding methods, which wrap them through CreateThunk.
        /// </summary>
        public event obneDor.NotifyMembersCollectionHandler OnAdd
        {
            add { Bind_OnAddComHandler(value); }
            remove { Revoke_OnAddComHandler(value); }
        }

        public event obneDor.NotifyMembersCollectionHandler OnDelete
        {
            add { Bind_OnDeleteComHandler(value); }
            remove { Revoke_OnDeleteComHandler(value); }
        }


        /// <summary>
        /// Adapts a COM handler to Act.NotifyCollectionHandler by casting the changed-items array
        /// to obneDor.MembersArray.
        /// </summary>
        private class Thunk
        {
            private obneDor.NotifyMembersCollectionHandler inner;
            public Thunk(obneDor.NotifyMembersCollectionHandler h)
            {
                inner = h;
            }
            public void Function(Act.MembersArray items)
            {
                inner((obneDor.MembersArray)items);
            }
        }

        /// <summary>
        /// Every call creates a new Thunk instance around the given handler.
        /// </summary>
        override protected Act.NotifyCollectionHandler<Act.MembersArray> CreateThunk(obneDor.NotifyMembersCollectionHandler h)
        {
            return (new Thunk(h)).Function;
        }

        #endregion

        /// <summary>
        /// Each child proxy gets this collection as its parent collection and the owning member as
        /// its parent, which is how Parent navigation works inside hierarchies.
        /// </summary>
        override protected Act.Member CreateProxyItem(Act.Member wrappedMember)
        {
            return new Member(dimension, this, parent, wrappedMember);
        }


        protected Dimension dimension = null;
        protected Member parent = null;
	}
}
