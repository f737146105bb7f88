/*
 * Lists the slices of one cube. Every slice of the connection is fetched once into a static cache
 * and then filtered by the cube's internal id, and each matching slice gets this cube set as its
 * Cube. Adding and removing go through the connection proxy. Reset clears the shared cache, so the
 * next load from any Slices instance fetches again.
 */
using System.Collections.Generic;

namespace selroTo.GarroRen.Impl
{
    internal class Slices : ResettableMetaCollection<selroTo.Api.Slice, Slice, selroTo.Api.SlicesArray>, selroTo.Api.Slices
    {
        private DBCube m_cube;
        /// <summary>
        /// Static, so one proxy fetch serves every cube of the same connection; any instance's Reset
        /// clears it for all of them.
        /// </summary>
        private static ICollection<Slice> allSlices;
        /// <summary>
        /// Holds the connection the cache was filled from; it is compared by reference in
        /// LoadSlices.
        /// </summary>
        private static object allSlicesConnection;

        public Slices(DBCube cube)
            : base(cube.Connection)
        {
            m_cube = cube;
        }

        protected override ICollection<Slice> LoadObjectsMeta()
        {
            LoadSlices();
            List<Slice> a = new List<Slice>();

            foreach (Slice s in allSlices)
            {
                // A slice belongs to this cube when its CubeId equals the cube's InternalId.
                if (m_cube.InternalId == s.CubeId)
                {
                    // The Cube is set on the shared cached Slice object itself, not on a copy.
                    s.Cube = m_cube;
                    a.Add(s);
                }
            }

            return a;
        }

        protected override selroTo.Api.Slice CreateObject(Slice m)
        {
            return m;
        }

        //END IMPLEMENT COM

        public override string ContainingElementKind
        {
            get
            {
                return Localization.SLICE;
            }
        }

        public override string TargetCollectionKind
        {
            get
            {
                return Localization.SLICES;
            }
        }

        public selroTo.Api.Slice NewItem(string name)
        {
            // The new slice is only constructed; it reaches the server only through Add.
            return new Slice(m_cube, name);
        }

        public override void Reset()
        {
            // The static cache is cleared before the base reset, so the next load calls the proxy
            // again.
            allSlices = null;
            base.Reset();
        }

        public System.Collections.IEnumerator GetEnumerator()
        {
            throw new System.Exception("The method or operation is not implemented.");
        }

        public override void Add(selroTo.Api.Slice item)
        {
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

                ((ResettableObject)item).Reset();

                ((ResettableObject)item).Id = this[item.Name].Id;

                // After AddItem the item is reset and its Id taken from the entry found under its
                // Name; an empty Id there means the add failed.
                if (string.IsNullOrEmpty(item.Id))
                {
                    throw new garroRenException("exAddItemFailed", null, new object[] { item.Name });
                }
            }
        }

        public override void RemoveAt(int nIndex)
        {
            // The slice is read by index before the server delete, and the local entry is removed
            // only after the proxy call returns.
            selroTo.Api.Slice slice = List[nIndex];
            ((selroToConnection)Connection).Proxy.Delete(slice);
            base.RemoveAt(nIndex);
        }

        public override void RemoveAt(string id)
        {
            selroTo.Api.Slice slice;
            // An unknown id does nothing: no proxy call and no local removal.
            if (TryGetValue(id, out slice))
            {
                ((selroToConnection)Connection).Proxy.Delete(slice);
                base.RemoveAt(id);
            }
        }

        #region PRIVATE METHODS

        private void LoadSlices()
        {
            // The cache is refilled when empty or when filled from a different connection object;
            // cubes on two connections that alternate loads each cause a fresh fetch.
            if (allSlices == null || !ReferenceEquals(allSlicesConnection, m_connection))
            {
                allSlices = ((selroToConnection)m_connection).Proxy.Slices();
                allSlicesConnection = m_connection;
            }
        }

        #endregion
    }
}
