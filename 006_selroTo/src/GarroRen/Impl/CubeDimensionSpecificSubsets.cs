using System;
using System.Collections.Generic;

using Microsoft.AnalysisServices.AdomdClient;
using selroTo.Api;
using selroTo.ProxyObjects;


namespace selroTo.GarroRen.Impl
{
	/// <summary>
	/// Read-only subsets of a cube dimension, loaded from the server proxy. The Subset-typed
	/// members wrap the CubeSubset ones.
	/// </summary>
	internal abstract class CubeDimensionSubsets<D>
		: DimensionSubsets<D, Api.CubeSubset, Api.CubeSubsetsArray>
		, Api.CubeSubsets
		, IEditableMetaCollection<Api.CubeSubset>
		, Api.Subsets
		, IEditableMetaCollection<Api.Subset>
		where D : ResettableObject, Api.CubeDimension
	{
		internal CubeDimensionSubsets(D d) :base(d){ }

		Api.Subset IMetaCollection<Api.Subset>.this[int index] { get { return this[index]; } }
		Api.Subset IMetaCollection<Api.Subset>.this[string id] { get { return this[id]; } }
		Api.Subset IMetaCollection<Api.Subset>.ItemEx(string id, out int index) { return ItemEx(id, out index); }
		int IMetaCollection<Api.Subset>.IndexOf(Api.Subset a) { return IndexOf(a.Id); }
		bool IMetaCollection<Api.Subset>.Contains(Api.Subset a) { return Contains(a.Id); }

		IList<Api.Subset> IMetaCollection<Api.Subset>.List {
			get {
				LoadObjectList();
				List<Api.Subset> l = new List<Api.Subset>(m_list.Count);
				foreach (var i in m_list) l.Add(i);
				return l;
			}
		}

		void IMetaCollection<Api.Subset>.CopyTo(IList<Api.Subset> dst) {
			LoadObjectList();
			dst.Clear();
			foreach (var i in m_list) dst.Add(i);
		}

		bool IMetaCollection<Api.Subset>.TryGetValue(string id, out Api.Subset s) {
			Api.CubeSubset cs;
			if (TryGetValue(id, out cs)) {
				s = cs;
				return true;
			}
			else {
				s = null;
				return false;
			}
		}

		IEnumerator<Api.Subset> IEnumerable<Api.Subset>.GetEnumerator()
		{ return new selroTo.Arrays.ProxyEnumerator<Api.Subset, Api.CubeSubset>(GetEnumerator()); }


		protected override SubsetInfo[] LoadSubsetsMeta()
		{ return ((selroToConnection)m_connection).Proxy.CubeDimSubsets(m_Dimension.Cube.Id, m_Dimension.Id); }

		public override string ContainingElementKind { get { return Localization.SUBSET; } }
		public override string TargetCollectionKind { get { return Localization.CUBE_SUBSETS; } }

		/// <summary>
		/// Creating or adding subsets through this collection throws.
		/// </summary>
		public new Api.Subset NewItem(string name) { throw new NotSupportedException(); }
		public void Add(Api.Subset item) { throw new NotSupportedException(); }

		IList<Api.Subset> IMetaCollection<Api.Subset>.GetValues(IList<string> ids) { return (IList<Api.Subset>)GetValues(ids); }

		event Api.NotifyCollectionHandler<Api.SubsetsArray> Api.INotifyCollection<Api.SubsetsArray>.OnAdd {
			add { throw new NotSupportedException(); }
			remove { throw new NotSupportedException(); }
		}

		event Api.NotifyCollectionHandler<Api.SubsetsArray> Api.INotifyCollection<Api.SubsetsArray>.OnDelete {
			add { throw new NotSupportedException(); }
			remove { throw new NotSupportedException(); }
		}
	}

	internal class CubeDimensionSpecificSubsets
		: CubeDimensionSubsets<CubeDimensionSpecific>
	{
		internal CubeDimensionSpecificSubsets(CubeDimensionSpecific d) : base(d) { }

		/// <summary>
		/// The dimension parameter is unused, and the owning m_Dimension is passed in its place.
		/// </summary>
		protected override Api.CubeSubset CreateSubset(CubeDimensionSpecific dimension, SubsetInfo i)
		{ return new CubeDimensionSpecificSubset(m_Dimension, m_Dimension.AliasGroups, i); }

		public override string ContainingElementKind { get { return Localization.SUBSET; } }
		public override string TargetCollectionKind { get { return Localization.CUBE_SUBSETS; } }
	}

	internal class CubeDimensionSharedWithOverrideSubsets
		: CubeDimensionSubsets<CubeDimensionSharedWithOverride>
	{
		internal CubeDimensionSharedWithOverrideSubsets(CubeDimensionSharedWithOverride d) : base(d) { }

		protected override Api.CubeSubset CreateSubset(CubeDimensionSharedWithOverride dimension, SubsetInfo i)
		{ return new CubeDimensionSharedWithOverrideSubset(m_Dimension, m_Dimension.AliasGroups, i); }
	}
}
