/*
 * Wraps an implementation database collection in a COM-visible proxy collection. Open, Create and
 * Load pass the call to the wrapped object, wrap the resulting database with CreateDatabaseL2, add
 * it to the keyed map metaItems and tell add subscribers about it. Open first looks for an entry
 * that is already open under a key built from provider, server, database and user name, and
 * refreshes that entry instead of opening again. Close and Refresh keep the map in step with the
 * wrapped collection and report deletions. The explicit _Databases and _MetaCollection members
 * pass COM calls on to the typed members and cast between the COM and API types.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Globalization;
using selroTo.Api;
using obneDor;
using pApi = selroTo.Api;
using selroTo.Api.FactoryHelper;

namespace selroTo.ProxyObjects
{
	[ComDefaultInterface(typeof(obneDor._Databases))]
	[ComSourceInterfaces(typeof(obneDor._DatabasesEvents))]
	[ComVisible(true)]
	public class Databases : 
		ReadOnlyProxyMetaCollection<Database, 
			selroTo.Arrays.DatabasesArray, 
			pApi.Databases, 
			pApi.DatabasesArray,
			obneDor.NotifyDatabasesCollectionHandler,
			pApi.Database>, 
		pApi.Databases,
		obneDor._Databases,
		IL1CollectionAccessor<pApi.Database>, _MetaCollection
	{
		/// <summary>
		/// The proxy is built over a newly constructed implementation collection, which the base
		/// class holds as WrappedObject.
		/// </summary>
		public Databases()
			:base(new selroTo.GarroRen.Impl.Databases())
		{
		}

		/// <summary>
		/// Returns an entry that is already open if either key lookup finds one, and opens a new
		/// database only when both lookups miss. Only the new-database path adds to metaItems and
		/// raises an add notification.
		/// </summary>
		public selroTo.Api.Database Open(selroTo.Api.Provider provider, string strServer, string strDB, string strUserName, string strPassword)
		{
			// Enum.IsDefined rejects integers cast to Provider that match no named member. Such
			// input gets an ArgumentException with no message.
			if( !Enum.IsDefined( typeof(selroTo.Api.Provider), provider ) )
				throw new ArgumentException();

			pApi.Database db;
			try
			{
				// The first lookup uses the user name exactly as the caller passed it, even when
				// it is null or empty.
				string key = pApi.Factory.CreateDatabaseId(provider, strServer, strDB, strUserName);
				if( metaItems.TryGetValue(key, out db) )
				{
					db.Refresh();
				}
				else
				{
					// An empty user name is replaced by the current Windows identity name, so a
					// database opened earlier under that explicit name is still found. The wrapped
					// Open below still receives the caller's original strUserName.
					string userName = 
						String.IsNullOrEmpty(strUserName) ?
											System.Security.Principal.WindowsIdentity.GetCurrent().Name :
											strUserName;
					key = pApi.Factory.CreateDatabaseId(provider, strServer, strDB, userName);
					if( metaItems.TryGetValue(key, out db) )
					{
						db.Refresh();
					}
					else 
					{
						// Writes the key and the server and database names to the console before
						// the new database is opened.
						Console.WriteLine(String.Format(CultureInfo.InvariantCulture, "'{0}' <- '{1}'", key, strServer + " " + strDB) );

						db = pApi.FactoryHelper.InstanceProvider.CreateDatabaseL2( provider, this, 
										WrappedObject.Open(provider, strServer, strDB, strUserName, strPassword) );
						metaItems.AddToMap( db );

						// The notification API takes an array, so the single new database is
						// wrapped in a one-element DatabasesArray.
						selroTo.Arrays.DatabasesArray added = new selroTo.Arrays.DatabasesArray();
						added.Add( db );
						NotifyAboutNewMeta( added );
					}
				}
			}
			catch( System.Reflection.TargetInvocationException ex )
			{
				// Callers get the inner exception of a reflection-invoked call rather than the
				// TargetInvocationException wrapper.
				throw ex.InnerException;
			}
			return db;
		}

		/// <summary>
		/// Unlike Open, there is no key lookup here: the wrapped Create result is always wrapped,
		/// mapped and announced.
		/// </summary>
		public selroTo.Api.Database Create
						(selroTo.Api.Provider provider, string strServer, string strDB, string strFile, string strUserName, string strPassword)
		{
			if( !Enum.IsDefined( typeof(selroTo.Api.Provider), provider ) )
				throw new ArgumentException();

            pApi.Database db = pApi.FactoryHelper.InstanceProvider.CreateDatabaseL2( provider, this, 
                                        WrappedObject.Create(provider, strServer, strDB, strFile, strUserName, strPassword) );
            metaItems.AddToMap(db);

			selroTo.Arrays.DatabasesArray	added = new selroTo.Arrays.DatabasesArray();
			added.Add( db );
			NotifyAboutNewMeta( added );
			return db;
		}

		public selroTo.Api.Database Load(selroTo.Api.Provider provider, string strServer, string strFile, string strUserName, string strPassword)
		{
			if (!Enum.IsDefined(typeof(selroTo.Api.Provider), provider))
				throw new ArgumentException();

			// Load defaults an empty user name to the current Windows identity before calling the
			// wrapped object, whereas Open passes the original value on.
			if (String.IsNullOrEmpty(strUserName))
			{
				strUserName = System.Security.Principal.WindowsIdentity.GetCurrent().Name;
			}

			pApi.Database db = pApi.FactoryHelper.InstanceProvider.CreateDatabaseL2( provider, this, 
                                        WrappedObject.Load(provider, strServer, strFile, strUserName, strPassword) );
            metaItems.AddToMap( db );

			selroTo.Arrays.DatabasesArray	added = new selroTo.Arrays.DatabasesArray();
			added.Add( db );
			NotifyAboutNewMeta( added );

			return db;
		}

		public void Refresh()
		{
			// The map is reset first, and then Synchronize reconciles it with the wrapped
			// collection, notifying subscribers if there are any.
			this.metaItems.Reset();
			Synchronize();
		}

		public void Close(string id)
		{
			pApi.Database db;
			// The proxy is looked up before removal so it can still be reported afterwards.
			bool known = this.metaItems.TryGetValue(id, out db);
			// The wrapped Close and the map removal run even when the id is unknown, but a delete
			// notification is raised only for a known id.
			WrappedObject.Close(id);
			this.metaItems.RemoveAt(id);

			if( known )
			{
				selroTo.Arrays.DatabasesArray deleted = new selroTo.Arrays.DatabasesArray();
				deleted.Add( db );
				NotifyAboutDeletedMeta( deleted );
			}
		}

		#region PRIVATE
		/// <summary>
		/// Adapts a COM handler that expects obneDor.DatabasesArray to the API handler type by
		/// casting the array it receives. If the array does not also implement the COM interface,
		/// the cast throws InvalidCastException.
		/// </summary>
		class Thunk
		{
			obneDor.NotifyDatabasesCollectionHandler inner;
			public Thunk(obneDor.NotifyDatabasesCollectionHandler h)
			{
				this.inner = h;
			}
			public void Function(pApi.DatabasesArray items)
			{
				inner((obneDor.DatabasesArray)items);
			}
		}

		/// <summary>
		/// Gets IMetaCollection<Database> API for access to wrapped object using Factory
		/// </summary>
		public pApi.IMetaCollection<pApi.Database> L1Collection { get { return WrappedObject; } }
        #endregion 

        protected override pApi.NotifyCollectionHandler<pApi.DatabasesArray> CreateThunk(obneDor.NotifyDatabasesCollectionHandler h)
		{
			// Each call creates a new Thunk, and the returned delegate is bound to that instance's
			// Function.
			return ( new Thunk(h) ).Function;
		}

        protected override pApi.Database CreateProxyItem(pApi.Database db)
        {
            // Wraps an item the base class finds in the wrapped collection, using the provider
            // read from the item's connection.
            return pApi.FactoryHelper.InstanceProvider.CreateDatabaseL2(db.Connection.Provider, this, db);
        }

        #region IMetaCollection_Database Members

        internal override void Synchronize()
        {
            // Change arrays are collected only when someone listens for adds or deletes. Deletions
            // are reported before additions.
            if (this.IsSubscribedOnAdd || IsSubscribedOnDelete)
            {
                selroTo.Arrays.DatabasesArray added = new selroTo.Arrays.DatabasesArray();
                selroTo.Arrays.DatabasesArray deleted = new selroTo.Arrays.DatabasesArray();
                metaItems.Synchronize(WrappedObject, deleted, added);
                NotifyAboutDeletedMeta(deleted);
                NotifyAboutNewMeta(added);
            }
            else
            {
                // With no subscribers, this overload updates the map without gathering changes.
                metaItems.Synchronize(WrappedObject);
            }
        }
        #endregion

        #region _Databases Members

        int _Databases.Count
        {
            get { return this.Count; }
        }

        _Database _Databases.Open
                    (obneDor.Provider provider, string strServer, string strDB, string strUserName, string strPassword)
        {
            return (_Database)this.Open((pApi.Provider)provider, strServer, strDB, strUserName, strPassword);
        }

        _Database _Databases.Create(obneDor.Provider provider, string strServer, string strDB, string strFile, string strUserName, string strPassword)
        {
            return (_Database)Create((pApi.Provider)provider, strServer, strDB, strFile, strUserName, strPassword);
        }

        _Database _Databases.Load(obneDor.Provider provider, string strServer, string strFile, string strUserName, string strPassword)
        {
            return (_Database)Load((pApi.Provider)provider, strServer, strFile, strUserName, strPassword);
        }

        _Database _Databases.get_ItemById(System.String Id)
        {
            return (_Database)this[Id];
        }

        _Database _Databases.get_ItemByIndex(int nIndex)
        {
            return (_Database)this[nIndex];
        }

        _Database _Databases.get_Item(object identity)
        {
            // A string is treated as an id. Any other value goes through Convert.ToInt32 as an
            // index: a COM double 2.0 gives index 2, 2.5 rounds to even and gives 2, and null
            // gives 0.
            if (identity is string)
            {
                return (_Database)this[(string)identity];
            }
            else
                return (_Database)this[Convert.ToInt32(identity)];
        }

        int _Databases.IndexOf(string id)
        {
            return this.IndexOf(id);
        }

        bool _Databases.ContainsItem(_Database t)
        {
            return Contains((Database)t);
        }

        bool _Databases.Contains(string strDBKey)
        {
            return this.Contains(strDBKey);
        }

        int _Databases.IndexOfItem(_Database db)
        {
            return this.IndexOf((Database)db);
        }

        _Database _Databases.ItemEx(string id, out int idx)
        {
            return (_Database)this.ItemEx(id, out idx);
        }

        /// <summary>
        /// On a miss the out value is set to null and false is returned, matching the usual
        /// TryGetValue contract for COM callers.
        /// </summary>
        Boolean _Databases.TryGetValue(System.String strDBKey, out _Database db)
        {
            pApi.Database pDB;
            if (base.TryGetValue(strDBKey, out pDB))
            {
                db = (_Database)pDB;
                return true;
            }
            db = null;
            return false;
        }

        System.Collections.IEnumerator _Databases.GetEnumerator()
        {
            return GetEnumerator();
        }

        #endregion

        #region IEnumerator implementation

        /// <summary>
        /// These _MetaCollection members repeat the _Databases forwarding, with the results typed
        /// as the generic _Meta interface.
        /// </summary>
        System.Collections.IEnumerator _MetaCollection.GetEnumerator()
        {
            return GetEnumerator();
        }

        bool _MetaCollection.ContainsItem(_Meta t)
        {
            return this.Contains((Database)t);
        }

        int _MetaCollection.IndexOfItem(_Meta t)
        {
            return IndexOf((Database)t);
        }

        _Meta _MetaCollection.ItemEx(string Id, out int idx)
        {
            return (_Meta)ItemEx(Id, out idx);
        }

        Boolean _MetaCollection.TryGetValue(string Id, out _Meta t)
        {
            pApi.Database meta;
            if (TryGetValue(Id, out meta))
            {
                t = (_Meta)meta;
                return true;
            }
            t = null;
            return false;
        }

        _Meta _MetaCollection.get_ItemById(System.String Id)
        {
            return (_Meta)this[Id];
        }

        _Meta _MetaCollection.get_ItemByIndex(System.Int32 Index)
        {
            return (_Meta)this[Index];
        }

        _Meta _MetaCollection.get_Item(object identity)
        {
            // The same rules as _Databases.get_Item apply: a string is an id, and any other value
            // is converted to an index with Convert.ToInt32.
            if (identity is string)
            {
                return (_Meta)this[(string)identity];
            }
            else
                return (_Meta)this[Convert.ToInt32(identity)];
        }

        #endregion
	}
}
