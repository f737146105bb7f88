/*
 * Implements collections whose items wrap objects from a larger shared collection.
 * ResettableMetaCollectionWithSharedSource keeps a local MetaCollection of source objects and
 * calls InitSource before every lookup or count, then defers to the base class. SliceDimensions
 * fills that local source from the slice's axis data, remembering each dimension's member and
 * subset names, which CreateObject later uses to build SliceDimension objects.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using selroTo.Api;


namespace selroTo.GarroRen.Impl
{
    /// <summary>
    /// Коллекция метаданных-ссылок на общие объекты. Метод Add попытается 
    /// найти соответствующий объект в источнике общих объектов.
    /// </summary>
    internal abstract class ResettableMetaCollectionWithSharedSource<TMeta, TMetaSource, TFullSource, ARRAY>
        : ResettableSharedDirectMetaCollection<TMeta, TMetaSource, MetaCollection<TMetaSource>, ARRAY>, selroTo.Api.INotifyCollection<ARRAY>
        where TMeta : class, selroTo.Api.Meta
        where TMetaSource : class, selroTo.Api.Meta
        where TFullSource : IMetaCollection<TMetaSource>
        where ARRAY : Api.MetaArray
    {
        /// <summary>
        /// The complete collection that lookups and Add resolve against; m_source holds only the
        /// subset this collection uses.
        /// </summary>
        protected TFullSource m_fullSource;
        #region Virtual method
        protected abstract void InitSource();

        #endregion
        public ResettableMetaCollectionWithSharedSource(TFullSource source)
        {
            m_fullSource = source;
            m_source = new MetaCollection<TMetaSource>();
        }

        /// <summary>
        /// Clearing m_source makes the next access run InitSource again.
        /// </summary>
        public override void Reset()
        {
            m_source.Clear();
            base.Reset();
        }

        #region IMetaCollection<T> Members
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

        #endregion

        public override void InitiateObjectList()
        {
            InitSource();
            base.InitiateObjectList();
        }

        /// <summary>
        /// Resolves the key in the full source, wraps the found object through CreateObject and
        /// adds the wrapper; returns null when the source has no such object.
        /// </summary>
        public override TMeta Add(string name)
        {
            TMetaSource m;
            if (m_fullSource.TryGetValue(name, out m))
            {
                TMeta t = CreateObject(m);
                Add(t);
                return t;
            }

            return null;
        }

        #region INotifyCollection<TARRAY> Members
        /// <summary>
        /// Event subscription is not supported; both add and remove throw NotSupportedException.
        /// </summary>
        event Api.NotifyCollectionHandler<ARRAY> Api.INotifyCollection<ARRAY>.OnAdd
        {
            add { throw new NotSupportedException(); }
            remove { throw new NotSupportedException(); }
        }

        event Api.NotifyCollectionHandler<ARRAY> Api.INotifyCollection<ARRAY>.OnDelete
        {
            add { throw new NotSupportedException(); }
            remove { throw new NotSupportedException(); }
        }

        #endregion
    }
    /// <summary>
    /// Инкапсулирует набор измерений, которые использует срез.
    /// Метод <code>Add</code> при добавлении объекта вернет объект из куба
    /// </summary>
    internal class SliceDimensions : ResettableMetaCollectionWithSharedSource<Api.SliceDimension, Api.CubeDimension, Api.CubeDimensions, Api.SliceDimensionsArray>,
                                     Api.SliceDimensions
    {
        #region Implementation
        /// <summary>
        /// Holds the member name and subset name read from the axis for one dimension.
        /// </summary>
        private class Tag
        {
            public string MemberName;
            public string SubsetName;

            public Tag(string memName, string subsetName)
            {
                MemberName = memName;
                SubsetName = subsetName;
            }
        }

        /// <summary>
        /// The slice whose axis is read and which every created SliceDimension belongs to.
        /// </summary>
        protected Slice m_slice;
        protected Api.AxisType m_axisType;
        /// <summary>
        /// CreateObject reads from this map; a cube dimension without an entry gets no member and
        /// no subset.
        /// </summary>
        private Dictionary<Api.CubeDimension, Tag> tmpDict = new Dictionary<Api.CubeDimension, Tag>();
        #endregion

        #region Overrides
        public SliceDimensions(Slice slice, Api.AxisType type)
            : base(slice.Cube.Dimensions)
        {
            m_slice = slice;
            m_axisType = type;
        }

        override public string ContainingElementKind
        {
            get
            {
                return Localization.DIMENSION;
            }
        }

        override public string TargetCollectionKind
        {
            get
            {
                return Localization.SLICE_DIMENSIONS;
            }
        }

        /// <summary>
        /// The dictionary is keyed by the cube dimension object, so the lookup matches only the
        /// instance stored during InitSource.
        /// </summary>
        protected override Api.SliceDimension CreateObject(Api.CubeDimension m)
        {
            Tag tag;
            if (!tmpDict.TryGetValue(m, out tag))
                return new SliceDimension(m_slice, m);
            return new SliceDimension(m_slice, m, tag.MemberName, tag.SubsetName);
        }

        /// <summary>
        /// Fetches the axis' dimensions from the slice (name, page member and subset name of each)
        /// while the source is empty; names the cube does not know are skipped.
        /// </summary>
        protected override void InitSource()
        {
            if (m_source.Count == 0)
                foreach (string[] d in m_slice.ReadAxis(m_axisType))
                {
                    Api.CubeDimension cd;
                    // Each row is read as name, member name, subset name; a dimension listed twice
                    // on the axis keeps its first row.
                    if (m_fullSource.TryGetValue(d[0], out cd) && !tmpDict.ContainsKey(cd))
                    {
                        tmpDict.Add(cd, new Tag(d[1], d[2]));
                        m_source.Add(cd);
                    }
                }
        }
        #endregion
    }
}
