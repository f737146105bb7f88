/*
 * Exposes GarroRen.Impl.MembersReferences for one dimension to COM through
 * obneDor.MembersReferences. The constructor passes the dimension to MetaProxy.MustBeProxy after
 * the base constructor runs. Add and the indexer setter pass every member, null included, through
 * the same call before storing it. The explicit COM Add and indexer forward to these overrides, so
 * COM input gets the same treatment. Contains, IndexOf and Remove go directly to the base.
 */
using System.Runtime.InteropServices;

namespace selroTo.ProxyObjects
{
	/// <summary>
	/// Represents collection of <see cref="Member"/> references.
	/// </summary>
	[ComVisible(true)]
	[ComDefaultInterface(typeof(obneDor.MembersReferences))]
	public class ProxyMembersReferences : GarroRen.Impl.MembersReferences, obneDor.MembersReferences
	{
        public ProxyMembersReferences(Api.Dimension dimension)
			: base(dimension)
		{
			MetaProxy.MustBeProxy(dimension);
		}

		public override void Add(Api.Member item)
		{
			MetaProxy.MustBeProxy(item);
			base.Add(item);
		}

		// ---------------- Extended indexer
		public override Api.Member this[int index]
		{
			get { return base[index]; }
			set
			{
				MetaProxy.MustBeProxy(value);
				base[index] = value;
			}
		}

        #region Explicit implementations for Com interface

        void obneDor.MembersReferences.Add(obneDor._Member Item)
        {
            // Unqualified Add resolves to the override above, so the member passes through
            // MustBeProxy.
            Add((Api.Member)Item);
        }

        bool obneDor.MembersReferences.Contains(obneDor._Member t)
        {
            return base.Contains((Api.Member)t);
        }

        int obneDor.MembersReferences.IndexOf(obneDor._Member Id)
        {
            return base.IndexOf((Api.Member)Id);
        }

        bool obneDor.MembersReferences.Remove(obneDor._Member Item)
        {
            return base.Remove((Api.Member)Item);
        }

        obneDor._Member obneDor.MembersReferences.this[int index]
        {
            get
            {
                return (obneDor._Member)this[index];
            }
            set
            {
                // Goes through the overridden indexer, so the setter check runs for COM callers
                // too.
                this[index] = (Api.Member)value;
            }
        }

        System.Collections.IEnumerator obneDor.MembersReferences.GetEnumerator()
        {
            return base.GetEnumerator();
        }

        #endregion
    }
}
