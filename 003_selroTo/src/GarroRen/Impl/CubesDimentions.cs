/*
 * Provides three collections of dimensions: the dimensions attached to one cube, a generic
 * collection that lazily fills a local subset from a larger shared collection, and the dimensions
 * placed on one axis of a slice. CubeDimensions builds its items from the cube's DTO dimension
 * ids, resolved against the database dimensions, and sends every add or remove to the server
 * through the cube's ApplyChanges. SliceDimensions fills itself on first access from proxy queries
 * for its slice axis. It keeps only the names that the cube's dimension collection knows and wraps
 * each one with the page member and subset read for it.
 */
using System;
using System.Collections.Generic;

using selroTo.Api;
using selroTo.Proxy;
using selroTo.Arrays;
using selroTo.ProxyObjects;

namespace selroTo.GarroRen.Impl
{
	
	internal class CubeDimensions : ResettableIncrementalMetaCollection<CubeDimension, CubeDimensionSharedDirect, Api.CubeDimensionsArray>,
		Api.CubeDimensions
	{
		private DBCube m_Cube;
		
		internal CubeDimensions(DBCube c) : base (c.Connection) 
		{
			m_Cube = c;
		}

		public override string ContainingElementKind { get { return Localization.DIMENSION; } }
		public override string TargetCollectionKind { get { return Localization.CUBE_DIMENSIONS; } }

		/// <summary>
		/// Builds an unattached cube dimension for the database dimension of that name; it does not
		/// become part of the cube until it is passed to Add.
		/// </summary>
		public CubeDimension NewItem(string name)
		{
			Api.Dimension dim = m_Cube.Database.Dimensions[name];

			return new CubeDimensionSharedDirect(m_Cube, name, (DatabaseDimension)dim);
		}

		public override void Add(CubeDimension item)
		{
			// Only items with no Id yet are added; an item that already has an Id is ignored
			// without an error.
			if (String.IsNullOrEmpty(item.Id))
			{
				try
				{
					LoadObjectList();
					m_list.Add(item);
					m_Cube.IsModified = true;
					// The item gets its Id from its name only after the cube has applied the
					// change, and it is then mapped to the last list index.
					m_Cube.ApplyChanges();

					((ResettableObject)(object)item).Id = item.Name;

					m_map.Add(item.Id, new Tag(item, m_list.Count - 1));
				}
				catch
				{
					// Drops the cached list so the local change does not survive a failed apply,
					// then rethrows.
					m_list = null;
					throw;
				}
			}
		}

		public override void RemoveAt(int nIndex)
		{
			try
			{
				LoadObjectList();
				base.RemoveAt(nIndex);
				m_Cube.IsModified = true;
				m_Cube.ApplyChanges();
			}
			catch
			{
				m_list = null;
				throw;
			}
		}

		public override void RemoveAt(string id)
		{
			try
			{
				LoadObjectList();
				base.RemoveAt(id);
				m_Cube.IsModified = true;
				m_Cube.ApplyChanges();
			}
			catch
			{
				m_list = null;
				throw;
			}
		}
		
		/// <summary>
		/// Resolves the dimension by name in the database, then accepts it only if its internal id
		/// is among the cube's DTO dimension ids, throwing IndexOutOfRangeException otherwise.
		/// </summary>
		protected override CubeDimensionSharedDirect LoadObjectMeta(string id)
		{
			DatabaseDimension dim = (DatabaseDimension)m_Cube.Database.Dimensions[id];
			bool found = false;

			for (int i = 0; i < m_Cube.DtoDimensions.Length; ++i)
			{
				if (dim.InternalId == m_Cube.DtoDimensions[i].DimensionId)
				{
					found = true;
					break;
				}
			}

			if (found)
				return new CubeDimensionSharedDirect(m_Cube, dim);

			throw new IndexOutOfRangeException();
		}

		protected override ICollection<CubeDimensionSharedDirect> LoadObjectsMeta()
		{
			List<CubeDimensionSharedDirect> list = new List<CubeDimensionSharedDirect>(m_Cube.DtoDimensions.Length);

			for(int i = 0; i < m_Cube.DtoDimensions.Length; ++i)
			{
				// Keeps the cube's DTO order and skips ids that the database dimension collection
				// does not return.
				DatabaseDimension d = (DatabaseDimension)m_Cube.Database.Dimensions.GetValueByKey((int)m_Cube.DtoDimensions[i].DimensionId);

				if(d != null)
					list.Add(new CubeDimensionSharedDirect(m_Cube, d));
			}

			return list;
		}

		protected override CubeDimension CreateObject(CubeDimensionSharedDirect cdi)
		{
			return cdi;
		}
	}

	/// <summary>
	/// m_source is a local collection that starts empty and is filled by the subclass's InitSource.
	/// Every read accessor below calls InitSource first, so the subclass decides when the data is
	/// loaded.
	/// </summary>
	internal abstract class ResettableMetaCollectionWithSharedSource<TMeta, TMetaSource, TFullSource, ARRAY> :
		ResettableSharedDirectMetaCollection<TMeta, TMetaSource, MetaCollection<TMetaSource>, ARRAY>, INotifyCollection<ARRAY>
		where TMeta : class, Meta
		where TMetaSource : class, Meta
		where TFullSource : IMetaCollection<TMetaSource>
		where ARRAY : MetaArray
	{
		protected TFullSource m_fullSource;

		public ResettableMetaCollectionWithSharedSource(TFullSource source)
			: base()
		{
			m_fullSource = source;
			m_source = new MetaCollection<TMetaSource>();
		}

		public override void Reset()
		{
			// Clearing the local source makes the next accessor call refill it through InitSource.
			m_source.Clear();
			base.Reset();
		}

		protected abstract void InitSource();

		public override int Count
		{
			get
			{
				InitSource();
				return base.Count;
			}
		}

		public override TMeta this[string id]
		{
			get
			{
				InitSource();
				return base[id];
			}
		}

		public override bool TryGetValue(string id, out TMeta t)
		{
			InitSource();
			return base.TryGetValue(id, out t);
		}
		public override bool TryGetCachedValue(string id, out TMeta t)
		{
			InitSource();
			return base.TryGetCachedValue(id, out t);
		}

		public override TMeta ItemEx(string id, out int idx)
		{
			InitSource();
			return base.ItemEx(id, out idx);
		}

		public override int IndexOf(string id)
		{
			InitSource();
			return base.IndexOf(id);
		}

		public override bool Contains(string id)
		{
			InitSource();
			return base.Contains(id);
		}

		public override void InitiateObjectList()
		{
			InitSource();
			base.InitiateObjectList();
		}

		public override TMeta Add(string name)
		{
			TMetaSource m;
			// Only names present in the full source can be added; for an unknown name this returns
			// null without throwing.
			if (m_fullSource.TryGetValue(name, out m))
			{
				TMeta t = CreateObject(m);
				Add(t);
				return t;
			}
			return null;
		}

		#region INotifyCollection<TArray> Members
		/// <summary>
		/// Subscribing to or unsubscribing from either change event always throws
		/// NotSupportedException.
		/// </summary>
		event NotifyCollectionHandler<ARRAY> INotifyCollection<ARRAY>.OnAdd
		{
			add { throw new NotSupportedException(); }
			remove { throw new NotSupportedException(); }
		}

		event NotifyCollectionHandler<ARRAY> INotifyCollection<ARRAY>.OnDelete
		{
			add { throw new NotSupportedException(); }
			remove { throw new NotSupportedException(); }
		}
		#endregion
	}

	internal class SliceDimensions : ResettableMetaCollectionWithSharedSource<Api.SliceDimension, CubeDimension, Api.CubeDimensions, Api.SliceDimensionsArray>, Api.SliceDimensions
	{
		protected Slice m_slice;
		protected AxisType m_axisType;

		public SliceDimensions(Slice slice, AxisType type)
			: base(slice.Cube.Dimensions)
		{
			m_slice = slice;
			m_axisType = type;
		}

		public override string ContainingElementKind { get { return Localization.DIMENSION; } }
		public override string TargetCollectionKind { get { return Localization.SLICE_DIMENSIONS; } }

		/// <summary>
		/// Holds the page member and subset names read during InitSource, keyed by cube dimension,
		/// until CreateObject uses them.
		/// </summary>
		private Dictionary<CubeDimension, Tag> tmpDict = new Dictionary<CubeDimension, Tag>();

		private class Tag
		{
			public string MemberName;
			public string SubsetName;
			public Tag(string memName, string subsetName)
			{
				MemberName = memName; SubsetName = subsetName;
			}
		}

		protected override Api.SliceDimension CreateObject(CubeDimension m)
		{
			Tag t;
			// A dimension that InitSource did not record gets a SliceDimension with no page member
			// or subset.
			if (!tmpDict.TryGetValue(m, out t))
				return new SliceDimension(m_slice, m);
			return new SliceDimension(m_slice, m, t.MemberName, t.SubsetName);
		}

		protected override void InitSource()
		{
			// Refills only while the local source is empty; an axis with no dimensions therefore
			// queries the proxy again on each access.
			if (m_source.Count == 0)
			{
				tmpDict.Clear();
				var conn = (selroToConnection)m_slice.Cube.Database.Connection;
				int cc = conn.Proxy.SliceFieldDimensionCount(m_slice.Cube.Name, m_slice.Name, m_axisType);
				// The proxy's dimension positions are 1-based, so an axis reporting 3 dimensions
				// is read at positions 1, 2 and 3.
				for (int i = 1; i <= cc; ++i)
				{
					string n = conn.Proxy.SliceFieldDimensionName(m_slice.Cube.Name, m_slice.Name, m_axisType, i);
					CubeDimension cd;
					// Names that the cube's dimension collection does not know are skipped, so
					// they appear neither in the source nor in tmpDict.
					if (m_fullSource.TryGetValue(n, out cd))
					{
						tmpDict.Add(cd, new Tag(conn.Proxy.SlicePageMemberName(m_slice.Cube.Name, m_slice.Name, n), conn.Proxy.SliceSubsetName(m_slice.Cube.Name, m_slice.Name, n)));
						m_source.Add(cd);
					}
				}
			}
		}
	}
}
