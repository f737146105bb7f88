/*
 * Keeps the fact-level security rules of one DBCube as a list kept in step with the server. Rules
 * are loaded through a blank FactSecurity that acts as the reader factory. New rules are sent with
 * AddItem, after which the collection is reset and the server-side Id is copied back by looking
 * the rule up under its name. Removals go to the proxy before the local list changes. NewItem
 * builds unsent rules, and Unlock is the default state.
 */
using System.Collections;
using System.Collections.Generic;
using selroTo.Api;
using selroTo.Tcp.DTO;

namespace selroTo.GarroRen.Impl
{
    internal class FactSecurities : ResettableMetaCollection<Api.FactSecurity, FactSecurity, Api.FactSecuritiesArray>, Api.FactSecurities
    {
        private DBCube m_cube;

        public FactSecurities(DBCube m_cube)
            : base(m_cube.Connection)
        {
            this.m_cube = m_cube;
        }

        public override string ContainingElementKind
        {
            get
            {
                return Localization.FACT_SECURITY;
            }
        }

        public override string TargetCollectionKind
        {
            get
            {
                return Localization.FACT_SECURITIES;
            }
        }

        public override void Add(Api.FactSecurity item)
        {
            // Only an item with no Id is sent. An item that already has an Id is neither sent nor
            // added here.
            if (string.IsNullOrEmpty(item.Id))
            {
                try
                {
                    ((selroToConnection)Connection).Proxy.AddItem(item);
                }
                catch
                {
                    throw;
                }
                // The item is not added to the local list by hand. Its Id is taken from the entry
                // that the collection holds under the same name after Reset. If that entry has an
                // empty Id, the add is reported as failed with exAddItemFailed and the item's
                // name.
                Reset();
                ((ResettableObject)item).Id = this[item.Name].Id;
                if (string.IsNullOrEmpty(item.Id))
                {
                    throw new garroRenException("exAddItemFailed", null, new object[] {
                        item.Name
                    });
                }
            }
        }

        public override void RemoveAt(int nIndex)
        {
            // The rule is read before the server delete, and the local removal follows only if
            // Delete returns.
            Api.FactSecurity Securitie = List[nIndex];
            ((selroToConnection)Connection).Proxy.Delete(Securitie);
            base.RemoveAt(nIndex);
        }

        public override void RemoveAt(string id)
        {
            Api.FactSecurity Securitie;
            // An id that is not in the collection is ignored, and nothing is sent.
            if (TryGetValue(id, out Securitie))
            {
                ((selroToConnection)Connection).Proxy.Delete(Securitie);
                base.RemoveAt(id);
            }
        }

        protected override System.Collections.Generic.ICollection<FactSecurity> LoadObjectsMeta()
        {
            // The true argument and the cube are passed straight to the proxy together with the
            // blank FactSecurity made by CreateReadCreator.
            return ((selroToConnection)m_connection).Proxy.MetaObjects<FactSecurity>(
                FactSecurity.CreateReadCreator(m_cube), m_cube, true);
        }

        protected override Api.FactSecurity CreateObject(FactSecurity m)
        {
            return m;
        }

        public Api.FactSecurity NewItem(string name, string rule, FactDataState state)
        {
            return new Impl.FactSecurity(m_cube, name, rule, state);
        }

        public Api.FactSecurity NewItem(string name, string rule)
        {
            // Calls the full overload with FactDataState.Unlock, so a rule made this way starts
            // unlocked.
            return NewItem(name, rule, FactDataState.Unlock);
        }
    }
}
