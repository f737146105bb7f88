/*
 * Keeps proxy items in two views that have to stay in step: a list that fixes their order, and a
 * dictionary that finds them by Id without regard to case. The list may be empty while the
 * dictionary still holds items, for example after AddToMap or Reset. In that state the collection
 * counts as unordered, and Count, the integer indexer and enumeration read the dictionary's values
 * instead. Synchronize refills the list from an outside collection: it reuses proxies already in
 * the dictionary, creates the rest through the delegate given to the constructor, and reports what
 * was added and what was dropped. CubeCollection lays an IList view of a wider item type over the
 * same storage.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Linq;

using selroTo.Api;
using selroTo.Arrays;


namespace selroTo.ProxyObjects
{
    /// <summary>
    /// Every item is checked with MetaProxy.MustBeProxy before it is stored, searched for by item
    /// or removed by item; lookups by Id skip that check.
    /// </summary>
    public class Collection<ProxyMetaItem, MetaItem> : IList<MetaItem>
        where ProxyMetaItem: MetaProxy, MetaItem
        where MetaItem: class, Meta
    {
        /// <summary>
        /// Empty looks only at the list, so it is true while the dictionary still holds items that
        /// have not been ordered.
        /// </summary>
        public bool Empty { get { return list.Count == 0; } }
        
        /// <summary>
        /// The getter returns null for an unknown key instead of throwing. The setter only replaces
        /// an existing entry, and an unknown key throws ArgumentOutOfRangeException.
        /// </summary>
        public MetaItem this[string key] 
        { 
            get
            { 
                MetaItem item;
                map.TryGetValue(key, out item);
                return item;
            }
            set
            {   
                if(value == null)
                    throw new ArgumentNullException();

                MetaProxy.MustBeProxy(value);
                
                if(map.ContainsKey(key)) {                    
                    // The list slot is found through the old item's reference before the
                    // dictionary entry is overwritten; -1 means the list is not filled, and then
                    // only the dictionary changes.
                    int index = list.IndexOf(map[key]);                    
                    map[key] = value;

                    if(index != -1)
                        list[index] = value;  
                }
                else
                    throw new ArgumentOutOfRangeException();
            }          
        }
        
        /// <summary>
        /// Returns the dictionary's values whenever the list holds fewer items, e.g. an empty list
        /// with 3 mapped items gives those 3; otherwise it returns the list itself, so later
        /// changes show through.
        /// </summary>
        public System.Collections.Generic.ICollection<MetaItem> CacheSnapshot
        {
            get 
            {
                if(list.Count < map.Count)
                    return map.Values;

                return list;
            }
        }

        /// <summary>
        /// OrderDefined and NeedToSynchronize both come from the list count and are always
        /// opposites: an empty list means unordered and also due for a refill.
        /// </summary>
        public bool OrderDefined { get { return list.Count > 0; } }
        public bool NeedToSynchronize { get { return list.Count == 0; } }


        /// <summary>
        /// Re-keys the item in the dictionary only; the list holds items by reference, so nothing
        /// there moves. A missing oldId throws on the first lookup, before anything changes.
        /// </summary>
        public void ChangeIdentity(string oldId, string newId)
        {
            MetaItem value = map[oldId];

            map.Remove(oldId);
            map.Add(newId, value);
        }


        public bool TryGetValue(string key, out MetaItem value)
        {
            return map.TryGetValue(key, out value);
        }
        

        /// <summary>
        /// Refills the list without reporting changes.
        /// </summary>
        public void Synchronize(IMetaCollection<MetaItem> metaList)
        {
            Synchronize<MetaArray<MetaItem>>(metaList, null, null);
        }


        public void Synchronize<ProxyMetaArray>(IMetaCollection<MetaItem> metaList, 
                                                 ProxyMetaArray deleted, ProxyMetaArray added)
            where ProxyMetaArray: MetaArray<MetaItem>, MetaArray, new()
        {
            // A filled list is left as it is; the two change arrays are still cleared, so callers
            // see no changes instead of earlier results.
            if (!NeedToSynchronize)                
            {
                if (deleted != null)
                    deleted.Clear();

                if (added != null)
                    added.Clear();

                return;
            }

            list.Clear();

            // Each match is taken out of the dictionary, so the entries left after the loop are
            // exactly those missing from metaList. Example: dictionary {A,B,C} and metaList [B,D]
            // give list [B, new D], added [D] and deleted [A,C].
            for (int i = 0; i < metaList.Count; i++) 
            {
                // If an Id repeats in metaList, its first match has already been removed, so the
                // repeat gets a new proxy and is reported as added.
                if (map.ContainsKey(metaList[i].Id))
                {
                    MetaItem infoItem = map[metaList[i].Id];
                    
                    list.Add(infoItem);
                    map.Remove(metaList[i].Id);
                }
                else
                {
                    // New items are wrapped by the delegate passed to the constructor.
                    MetaItem infoItem = createProxyItem(metaList[i]);

                    list.Add(infoItem);

                    if(added != null)
                        added.Add(infoItem);
                }
            }

            if (map.Count > 0) 
            {
                if(deleted != null)
                {
                    foreach (MetaItem infoItem in map.Values)
                        deleted.Add(infoItem);
                }
                
                map.Clear();
            }
            
            // Rebuilds the dictionary from the new list order; the ContainsKey check keeps the
            // first item when an Id appears twice.
            foreach (MetaItem ii in list) 
            {
                if (!map.ContainsKey(ii.Id))
                    map.Add(ii.Id, ii);
            }
        }


        /// <summary>
        /// Returns -1 for an unknown Id. An Id that is in the dictionary but not in the list, as
        /// happens while the list is empty, throws ProxyException.
        /// </summary>
        [Obsolete("Not recommended to use")]
        public int IndexOf(string id)
        {
            int index = -1;                

            if (map.ContainsKey(id)) 
            {
                index = list.IndexOf(map[id]);

                if (index == -1)
                    throw new ProxyException("exUnbalancedCollection");    // Just for safety
            }

            return index;
        }


        /// <summary>
        /// Registers the item in the dictionary only, so it shows up only through the unordered
        /// fallback views; an Id that is already present keeps its old item.
        /// </summary>
        public void AddToMap(MetaItem item)
        {
            MetaProxy.MustBeProxy(item);
            
            if(!map.ContainsKey(item.Id))
                map.Add(item.Id, item);
        }


        /// <summary>
        /// Copies the list order into dst after clearing it; while the list is empty, dst ends up
        /// empty even if the dictionary holds items.
        /// </summary>
        internal void CopyTo(IList<MetaItem> dst)
        {
            dst.Clear();
            
            foreach (MetaItem item in list)
                dst.Add(item);
        }


        /// <summary>
        /// Empties only the list and keeps the dictionary, so the next Synchronize can reuse the
        /// existing proxies and report differences against them.
        /// </summary>
        public void Reset()
        {
            list.Clear();
        }


        #region IList<MetaItem> Members

        /// <summary>
        /// Matches by reference in the list, so this returns -1 while the list is empty.
        /// </summary>
        public int IndexOf(MetaItem item)
        {
            MetaProxy.MustBeProxy(item);
            
            return list.IndexOf(item);
        }



        /// <summary>
        /// The dictionary gets the item only if its Id is new; otherwise the list holds the item,
        /// but lookups by Id still return the earlier one.
        /// </summary>
        public void Insert(int index, MetaItem item)
        {
            MetaProxy.MustBeProxy(item);
            
            list.Insert(index, item);

            if (!map.ContainsKey(item.Id))
                map.Add(item.Id, item);
        }



        /// <summary>
        /// Removes the dictionary entry and the first list item whose Id matches ignoring case, the
        /// same rule the dictionary's comparer uses. An unknown Id changes nothing.
        /// </summary>
        public void RemoveAt(string id)
        {
            map.Remove(id);

            for(int i = 0; i < list.Count; i++)
            {
                if(String.Compare(id, list[i].Id, true) == 0)
                {
                    list.RemoveAt(i);
                    break;
                }
            }
        }



        /// <summary>
        /// The index refers to the list, so this throws ArgumentOutOfRangeException while the list
        /// is empty, even when the dictionary holds items.
        /// </summary>
        public void RemoveAt(int index)
        {
            map.Remove(list[index].Id);
            list.RemoveAt(index);
        }



        /// <summary>
        /// With an empty list the getter walks the dictionary's values until the count reaches the
        /// index, and an out-of-range index throws IndexOutOfRangeException. The setter always
        /// works on the list.
        /// </summary>
        public MetaItem this[int index]
        {
            get
            {
                if(OrderDefined)
                    return list[index];

                int cur = 0;

                foreach(MetaItem item in map.Values)
                {
                    if(cur == index)
                        return item;

                    ++cur;
                }

                throw new IndexOutOfRangeException();
            }

            set
            {
                if(value == null)
                    throw new ArgumentNullException();

                MetaProxy.MustBeProxy(value);

                // The dictionary entry stays under the replaced item's Id, so a new value with a
                // different Id is not found under its own Id.
                map[list[index].Id] = value;
                list[index] = value;
            }
        }

        #endregion

        #region ICollection<MetaItem> Members

        /// <summary>
        /// Always appends to the list but adds to the dictionary only for a new Id, so adding the
        /// same Id twice gives two list entries and one dictionary entry.
        /// </summary>
        public void Add(MetaItem item)
        {
            MetaProxy.MustBeProxy(item);
            
            if (!map.ContainsKey(item.Id))
                map.Add(item.Id, item);

            list.Add(item);
        }



        public void Clear()
        {
            map.Clear();
            list.Clear();
        }



        /// <summary>
        /// Matches by Id, so a different proxy with the same Id counts as contained.
        /// </summary>
        public bool Contains(MetaItem item)
        {
            MetaProxy.MustBeProxy(item);
            
            return map.ContainsKey(item.Id);
        }



        /// <summary>
        /// Copies only as much as fits and never throws for lack of room: a list of 5 into an array
        /// of length 4 at arrayIndex 2 fills slots 2 and 3 with items 0 and 1.
        /// </summary>
        public void CopyTo(MetaItem[] array, int arrayIndex)
        {
            for(int i = 0; i < list.Count && i + arrayIndex < array.Length; i++)
                array[i + arrayIndex] = list[i];
        }



        /// <summary>
        /// Counts the dictionary while the list is empty.
        /// </summary>
        public int Count
        {
            get 
            { 
                if(!OrderDefined)
                    return map.Count;

                return list.Count; 
            }
        }



        bool System.Collections.Generic.ICollection<MetaItem>.IsReadOnly
        {
            get { return false; }
        }



        /// <summary>
        /// Removes by Id from the dictionary first, then by reference from the list, and reports
        /// the list's result.
        /// </summary>
        public bool Remove(MetaItem item)
        {
            MetaProxy.MustBeProxy(item);

            if(map.Remove(item.Id))
                return list.Remove(item);

            return false;
        }

        #endregion

        #region IEnumerable<MetaItem> Members

        /// <summary>
        /// Enumerates the dictionary's values while the list is empty, in the dictionary's own
        /// order.
        /// </summary>
        public IEnumerator<MetaItem> GetEnumerator()
        {
            if(!OrderDefined)
                return map.Values.GetEnumerator();

            return list.GetEnumerator();
        }

        #endregion

        #region IEnumerable Members

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        #endregion


        /// <summary>
        /// Compares ignoring case and hashes the lower-cased string, so keys that compare equal,
        /// such as "Admin" and "ADMIN", land in the same entry.
        /// </summary>
        private class MapKeyComparer : IEqualityComparer<string>
        {

            #region IEqualityComparer<string> Members

            public bool Equals(string x, string y)
            {
                return (String.Compare(x, y, true) == 0);
            }

            public int GetHashCode(string obj)
            {
                return obj.ToLower().GetHashCode();
            }

            #endregion
        }


        #region Private members

        private List<MetaItem> list = new List<MetaItem>();
        private Dictionary<string, MetaItem> map = 
            new Dictionary<string, MetaItem>(new MapKeyComparer());

        /// <summary>
        /// Builds the proxy for an item that the dictionary does not yet know; Synchronize calls
        /// it.
        /// </summary>
        internal delegate MetaItem CreateProxyItem(MetaItem item);
        private CreateProxyItem createProxyItem;

        #endregion


        internal Collection(CreateProxyItem itemCreator)
        {
            createProxyItem = itemCreator;
        }


        /// <summary>
        /// Leaves the list untouched, so a list entry with this Id can remain.
        /// </summary>
        internal void RemoveFromMap(string id)
        {
            map.Remove(id);
        }
    }



    /// <summary>
    /// Exposes the same storage as an IList of MetaItem, a base of CubeMetaItem. Incoming items are
    /// cast down to CubeMetaItem, so an item of any other type throws InvalidCastException.
    /// </summary>
    public class CubeCollection<ProxyCubeMetaItem, CubeMetaItem, MetaItem> : Collection<ProxyCubeMetaItem, CubeMetaItem>, IList<MetaItem>
        where ProxyCubeMetaItem: MetaProxy, CubeMetaItem
        where CubeMetaItem: class, MetaItem
        where MetaItem: class, Meta
    {
        /// <summary>
        /// Cache used only by the IList of MetaItem CopyTo and refreshed by Sync. The base class's
        /// list is private, so this field is a separate list.
        /// </summary>
        private List<MetaItem> list = new List<MetaItem>();


        internal CubeCollection(CreateProxyItem itemCreator) : base(itemCreator) { }


        /// <summary>
        /// Reads through Count and the indexer, so unlike the base CopyTo it also fills dst from
        /// the dictionary while the base list is empty.
        /// </summary>
        internal void CopyTo(IList<MetaItem> dst)
        {
            dst.Clear();
            
            for (int i = 0; i < this.Count; i++)
                dst.Add(this[i]);
        }


        /// <summary>
        /// Refills the cache when its count or any of its items differs from the collection's.
        /// </summary>
        private void Sync()
        {
            // The count check comes first, so a size change refills the cache without comparing
            // the items one by one.
            if (list.Count != Count || !list.SequenceEqual<MetaItem>(this))
            {
                list.Clear();

                for (int i = 0; i < Count; i++)
                    list.Add(this[i]);
            }
        }


        #region IList<MetaItem> Members

        int IList<MetaItem>.IndexOf(MetaItem item)
        {
            return IndexOf((CubeMetaItem)item);
        }



        void IList<MetaItem>.Insert(int index, MetaItem item)
        {
            Insert(index, (CubeMetaItem)item);
        }



        MetaItem IList<MetaItem>.this[int index]
        {
            get { return this[index]; }
            set { this[index] = (CubeMetaItem)value; }
        }

        #endregion

        #region ICollection<MetaItem> Members

        void System.Collections.Generic.ICollection<MetaItem>.Add(MetaItem item)
        {
            Add((CubeMetaItem)item);
        }



        bool System.Collections.Generic.ICollection<MetaItem>.Contains(MetaItem item)
        {
            return Contains((CubeMetaItem)item);
        }



        void System.Collections.Generic.ICollection<MetaItem>.CopyTo(MetaItem[] array, int arrayIndex)
        {
            // List.CopyTo throws ArgumentException when the array is too short, unlike the base
            // CopyTo, which copies only what fits.
            Sync();

            list.CopyTo(array, arrayIndex);
        }



        bool System.Collections.Generic.ICollection<MetaItem>.IsReadOnly
        {
            get { return false; }
        }



        bool System.Collections.Generic.ICollection<MetaItem>.Remove(MetaItem item)
        {
            return Remove((CubeMetaItem)item);
        }

        #endregion

        #region IEnumerable<MetaItem> Members

        IEnumerator<MetaItem> IEnumerable<MetaItem>.GetEnumerator()
        {
            // Wraps the base enumerator, which yields CubeMetaItem, in an enumerator that presents
            // those items as MetaItem.
            return new CubeTypeCastEnumerator<CubeMetaItem, MetaItem>(GetEnumerator());
        }

        #endregion

        #region IEnumerable Members

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        #endregion

    }
}
