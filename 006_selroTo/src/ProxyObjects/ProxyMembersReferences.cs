/*
 * Member list for a proxy dimension that admits only proxy members. Add and the indexer setter
 * call MetaProxy.MustBeProxy before storing. The obneDor.MembersReferences members cast the
 * interface types to Api.Member and call these overrides, so the check covers them too. Reads pass
 * through unchecked, apart from the cast to obneDor._Member.
 */
using System;
using System.Runtime.InteropServices;
using selroTo.GarroRen.Impl;
using obneDor;

namespace selroTo.ProxyObjects
{
	[ComVisible(true)]
	[ComDefaultInterface(typeof(obneDor.MembersReferences))]
	public class ProxyMembersReferences : selroTo.GarroRen.Impl.MembersReferences, obneDor.MembersReferences
	{
		public ProxyMembersReferences(selroTo.Api.Dimension dimension) : base(dimension)
		{
			MetaProxy.MustBeProxy(dimension);
		}
		public override void Add(selroTo.Api.Member item)
		{
			MetaProxy.MustBeProxy(item);
			base.Add(item);
		}

		public override selroTo.Api.Member this[int index]
		{
			set
			{
				// Null is not exempted here; it goes to MustBeProxy like any other value.
				MetaProxy.MustBeProxy(value);
				base[index] = value;
			}
			get
			{
				return base[index];
			}
		}

		#region MembersReferences Members

		void obneDor.MembersReferences.Add(obneDor._Member Item)
		{
			this.Add((selroTo.Api.Member) Item);
		}

		bool obneDor.MembersReferences.Contains(obneDor._Member t)
		{
			return this.Contains((selroTo.Api.Member) t);
		}

		int obneDor.MembersReferences.IndexOf(obneDor._Member Id)
		{
			return this.IndexOf((selroTo.Api.Member) Id);
		}

		bool obneDor.MembersReferences.Remove(obneDor._Member Item)
		{
			return this.Remove((selroTo.Api.Member) Item);
		}

		obneDor._Member obneDor.MembersReferences.this[int index]
		{
			get
			{
				return (obneDor._Member) this[index];
			}
			set
			{
				// Routed through the overriding setter, so proxy checking applies to interface
				// writes.
				this[index]=(selroTo.Api.Member) value;
			}
		}

		System.Collections.IEnumerator obneDor.MembersReferences.GetEnumerator()
		{
			return this.GetEnumerator();
		}

		#endregion
	}
}
