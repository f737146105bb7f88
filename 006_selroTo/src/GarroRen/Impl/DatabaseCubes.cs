/*
 * Keeps a database's cubes in the lazily loaded, id-keyed cache supplied by the base collection.
 * LoadObjectsMeta fetches cube metadata through the connection's proxy, and CreateObject wraps
 * each entry in a DBCube bound to the owning database. Adding and deleting go to the server first
 * and only then touch the local cache. NewItem builds a cube with no id that exists only on the
 * client until Add registers it on the server.
 */
using System;
using System.Collections.Generic;
using selroTo.Api;
using selroTo.Api.Old;

namespace selroTo.GarroRen.Impl
{
    /// <summary>
    /// Collection of cubes on this database.
    /// </summary>
    internal class DatabaseCubes : UpdatableResettableMetaCollection<Cube, CubeInfo, CubesArray>, Cubes
	{
		protected	DB	m_Database;

		#region Construction
		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="db">Owner DataBase</param>
		internal DatabaseCubes(DB db)
			: base(db.Connection)
		{
			m_Database = db;
		}
		#endregion

		#region IDumpCollection Members

		public override string ContainingElementKind
		{
			get { return Localization.CUBE; }
		}

		public override string TargetCollectionKind
		{
			get { return Localization.CUBES; }
		}

		#endregion

		/// <summary>
		/// Meta is tested before string, so a cube object is removed by its Id; any other value is
		/// converted to an int and treated as a list position.
		/// </summary>
		public void Remove(object identity, bool deleteAllSlices)
		{
			if (identity is Meta)
			{
				RemoveAt(((Meta)identity).Id, deleteAllSlices);
			}
			else if (identity is string)
			{
				RemoveAt((string)identity, deleteAllSlices);
			}
			else
			{
				RemoveAt(Convert.ToInt32(identity), deleteAllSlices);
			}
		}

        /// <summary>
        /// Plain removal by position or id defaults to deleting all of the cube's slices as well.
        /// </summary>
        public override void RemoveAt(int nIndex)
        {
            RemoveAt(nIndex, true);
        }

		public override void RemoveAt(string id)
		{
            RemoveAt(id, true);
        }

        /// <summary>
        /// Creates new cube object. This object have to be added by call AddItem operation.
        /// </summary>
        /// <param name="name">Cube name</param>
        /// <param name="type">Cube type</param>
        /// <returns>Cube</returns>
        public Cube NewItem(string name, CubeType type)
        {
            return new DBCube(m_Database, name, type);
        }

        protected override System.Collections.Generic.ICollection<CubeInfo> LoadObjectsMeta()
        {
            return ((selroToConnection)m_connection).Proxy.Cubes();
        }

        protected override Cube CreateObject(CubeInfo m)
        {
            return new DBCube(m_Database, m);
        }

		/// <summary>
		/// Only a cube with an empty Id is sent to the server; a cube that already has an Id leaves
		/// the collection unchanged.
		/// </summary>
		public override void Add(Cube item)
		{
			if (string.IsNullOrEmpty(item.Id))
			{
				DBCube ci = (DBCube)item;

				try
				{
					((selroToConnection)this.Connection).Proxy.AddItem(ci);
				}
				catch
				{
					throw;
				}

				// The server call does not return the id, so it is read back from the collection
				// entry with the same name; if it is still empty, garroRenException is raised.
				ci.Id = this[ci.Name].Id;
				if (string.IsNullOrEmpty(item.Id))
				{
					throw new garroRenException("exAddItemFailed", null, ci.Name);
				}
			}
		}
        public void RemoveAt(int nIndex, bool deleteAllSlices)
        {
            // List returns a copy of the loaded list, and the server delete runs before the local
            // removal, so a failing server call leaves the cache as it was.
            Cube cube = this.List[nIndex];
            ((selroToConnection)m_connection).Proxy.DeleteCube(cube.Name, deleteAllSlices);
            base.RemoveAt(nIndex);
        }

        public void RemoveAt(string id, bool deleteAllSlices)
		{
			Cube cube;
			// TryGetValue may load the list first; an unknown id makes no server call and removes
			// nothing.
			if (TryGetValue(id, out cube))
			{
				((selroToConnection)this.m_connection).Proxy.DeleteCube(cube.Name, deleteAllSlices);
				base.RemoveAt(id);
			}
        }
    }
}
