/*
 * A list-backed collection of metadata objects with lookup by position, by reference and by Id. Id
 * lookups scan the list in order with a case-sensitive compare, so their cost grows with the count
 * and the first match wins when Ids repeat. A missing Id is handled differently by each member:
 * Contains and IndexOf report it, TryGetValue and GetValues yield null, ItemEx throws
 * IndexOutOfRangeException, and the string indexer passes -1 to the list, which throws
 * ArgumentOutOfRangeException.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using selroTo;
using selroTo.Api;

namespace selroTo.GarroRen.Impl
{
    internal class MetaCollection<T> : 
        IMetaCollection<T>
        where T : class, Meta
    {
        protected List<T> m_objects;

        public MetaCollection() { m_objects = new List<T>(); }

        /// <summary>
        /// Copies the sequence, so later changes to the source do not affect this collection.
        /// </summary>
        public MetaCollection(IEnumerable<T> collection) { m_objects = new List<T>(collection); }

        public void Add(T item) { m_objects.Add(item); }

        public void Clear() { m_objects.Clear(); }

        public bool Contains(T t) { return m_objects.Contains(t); }

        public bool Contains(string id) { return IndexOf(id) > -1; }

        public void CopyTo(IList<T> dst) { dst.Clear(); foreach (T t in m_objects) { dst.Add(t); } }

        public int Count { get { return this.m_objects.Count ; } }

        public int IndexOf(T t) { return m_objects.IndexOf(t); }

        public int IndexOf(string id) 
        {
            for (int i = 0; i < m_objects.Count; i++)
            {
                T t = m_objects[i];
                // ignoreCase is false, so "Abc" and "abc" are different Ids.
                if (String.Compare(t.Id, id, false) == 0)
                {
                    return i;
                }
            }
            return -1;
        }

        public T ItemEx(string id, out int idx)
        {
            T t; t = null;
            idx = IndexOf(id);
            if (idx != -1)
            {
                t = m_objects[idx];
                return t;
            }
            else
                throw new IndexOutOfRangeException();
        }

        /// <summary>
        /// Returns a copy; callers may change it without touching the collection.
        /// </summary>
        public IList<T> List { get { return new List<T>(m_objects); } }

        public bool TryGetValue(string id, out T t)
        {
            t = null;
            int i = IndexOf(id);
            if (i > -1)
            {
                t = m_objects[i];
                return true;
            }
            return false;
        }

        /// <summary>
        /// The result has one slot per requested id, in the same order; ids {"x", "missing"} yield
        /// {item x, null}.
        /// </summary>
        public IList<T> GetValues(IList<string> ids)
        {
            List<T> values = new List<T>(ids.Count);
            T val;
            foreach (string id in ids)
            {
                TryGetValue(id, out val);
                values.Add(val);
            }
            return values;
        }

        public T this[string id] { get { return m_objects[IndexOf(id)]; } }

        public T this[int index] { get { return (m_objects[index]); } }

        public IEnumerator<T> GetEnumerator() {
            return m_objects.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return this.GetEnumerator();
        }
    }
}
