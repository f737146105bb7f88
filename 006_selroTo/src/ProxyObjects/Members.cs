/*
 * Members is the top-level member collection of a dimension and wraps an Act.Members. Proxies made
 * here get the dimension and this collection but no parent member. NewItem creates a new wrapped
 * member and returns a proxy for it. InsertAt and InsertBefore check that their arguments are
 * proxies, unwrap them and pass the wrapped members to the wrapped collection. The COM interface
 * members cast between obneDor._Member and Act.Member and then call the same base operations.
 */
using Act = selroTo.Api;

namespace selroTo.ProxyObjects
{
    [System.Runtime.InteropServices.ComVisible(true), System.Runtime.InteropServices.ComDefaultInterface(typeof(obneDor._Members)), System.Runtime.InteropServices.ComSourceInterfaces(typeof(obneDor._MembersEvents))]
    public class Members : ProxyResolveCollection<Member, Arrays.MembersArray, Act.Members, Act.MembersArray, obneDor.NotifyMembersCollectionHandler, Act.Member>, Act.Members, obneDor._Members
    {
        public Members() : base() {}

        /// <summary>
        /// Keeps the dimension for proxies built by NewItem and CreateProxyItem; the default
        /// constructor leaves it null.
        /// </summary>
        public Members(Dimension dimension, Act.Members wrappedMembers)
            : base(wrappedMembers)
        {
            this.dimension = dimension;
        }

        #region certificate
        /// <summary>
        /// Exposes the base wrapped collection as Act.Members so the insertion methods can be
        /// called on it.
        /// </summary>
        internal new Act.Members WrappedObject
        {
            get { return base.WrappedObject; }
            set { base.WrappedObject = value; }
        }
        #endregion


        protected Dimension dimension = null;


        /// <summary>
        /// The proxy is built directly from the wrapped NewItem result; this method itself does not
        /// register it in the collection's proxy map.
        /// </summary>
        public Act.Member NewItem(string name)
        {
            return new Member(
                dimension,
                this,
                WrappedObject.NewItem(name));
        }

        /// <summary>
        /// MustBeProxy runs before the cast to Member, so a value that is not a proxy is rejected
        /// by that check before the cast is reached.
        /// </summary>
        public void InsertAt(int index, Act.Member member)
        {
            MetaProxy.MustBeProxy(member);
            WrappedObject.InsertAt(index, ((Member)member).WrappedObject);
        }

        public void InsertBefore(string beforeMemberId, Act.Member member)
        {
            MetaProxy.MustBeProxy(member);
            WrappedObject.InsertBefore(beforeMemberId, ((Member)member).WrappedObject);
        }

        /// <summary>
        /// Both arguments are checked before either is unwrapped.
        /// </summary>
        public void InsertBefore(Act.Member beforeMember, Act.Member member)
        {
            MetaProxy.MustBeProxy(beforeMember);
            MetaProxy.MustBeProxy(member);
            WrappedObject.InsertBefore(((Member)beforeMember).WrappedObject, ((Member)member).WrappedObject);
        }

        #region COM implementation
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
        /// Casts the API array of changed items to the COM array type for a COM event handler.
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

        override protected Act.NotifyCollectionHandler<Act.MembersArray> CreateThunk(obneDor.NotifyMembersCollectionHandler h)
        {
            return (new Thunk(h)).Function;
        }

        /// <summary>
        /// Top-level proxies get no parent member, so their Parent stays null.
        /// </summary>
        override protected Act.Member CreateProxyItem(Act.Member wrappedMember)
        {
            return new Member(dimension, this, wrappedMember);
        }


        bool obneDor._Members.ContainsItem(obneDor._Member t)
        {
            return Contains((Act.Member)t);
        }

        int obneDor._Members.IndexOfItem(obneDor._Member t)
        {
            return IndexOf((Act.Member)t);
        }

        obneDor._Member obneDor._Members.ItemEx(string Id, out int idx)
        {
            return (obneDor._Member)ItemEx(Id, out idx);
        }

        /// <summary>
        /// The out value is set even when the lookup fails, as COM callers expect.
        /// </summary>
        bool obneDor._Members.TryGetValue(string Id, out obneDor._Member t)
        {
            Act.Member item;
            bool retVal = base.TryGetValue(Id, out item);
            t = (obneDor._Member)item;
            return retVal;
        }

        obneDor._Member obneDor._Members.get_ItemById(string Id)
        {
            return (obneDor._Member)this[Id];
        }

        obneDor._Member obneDor._Members.get_ItemByIndex(int Index)
        {
            return (obneDor._Member)this[Index];
        }

        /// <summary>
        /// A string is used as an id; any other value becomes an index through Convert.ToInt32, so
        /// 3.0 selects index 3 and null selects index 0.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        obneDor._Member obneDor._Members.get_Item(object identity)
        {
            if (identity is string)
                return ((obneDor._Members)this).get_ItemById((string)identity);
            return ((obneDor._Members)this).get_ItemByIndex(System.Convert.ToInt32(identity));
        }

        System.Collections.IEnumerator obneDor._Members.GetEnumerator()
        {
            return base.GetEnumerator();
        }

        obneDor._Member obneDor._Members.Resolve(string idExpression)
        {
            return (obneDor._Member)base.Resolve(idExpression);
        }

        obneDor._Member obneDor._Members.TryResolve(string idExpression)
        {
            return (obneDor._Member)base.TryResolve(idExpression);
        }

        /// <summary>
        /// Returns the resolve result separately from the item, because the item can be null even
        /// when the result is true.
        /// </summary>
        public bool TryResolveSafe(string idExpression, out obneDor._Member Item)
        {
            Act.Member metaItem;
            bool result = base.TryResolve(idExpression, out metaItem);

            Item = (obneDor._Member)metaItem;

            return result;
        }

        obneDor._Member obneDor._Members.NewItem(string Name)
        {
            return (obneDor._Member)this.NewItem(Name);
        }

        void obneDor._Members.Add(obneDor._Member Item)
        {
            base.Add((Act.Member)Item);
        }

        void obneDor._Members.RemoveById(string Id)
        {
            RemoveAt(Id);
        }

        void obneDor._Members.RemoveByIndex(int nIndex)
        {
            RemoveAt(nIndex);
        }

        /// <summary>
        /// The cast to Act.Member selects the API overload, so the argument still goes through the
        /// proxy check.
        /// </summary>
        public void InsertAt(int Index, obneDor._Member Member)
        {
            this.InsertAt(Index, (Act.Member)Member);
        }

        public void InsertBefore(string beforeMemberId, obneDor._Member Member)
        {
            this.InsertBefore(beforeMemberId, (Act.Member)Member);
        }

        /// <summary>
        /// The COM interface names this second InsertBefore overload InsertBefore2; it converts
        /// both arguments and calls the API overload.
        /// </summary>
        public void InsertBefore2(obneDor._Member beforeMember, obneDor._Member Member)
        {
            this.InsertBefore((Act.Member)beforeMember, (Act.Member)Member);
        }



        #endregion
    }
}
