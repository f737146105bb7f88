/*
 * Presents collections of security groups, users and the users of one group through the
 * COM-visible obneDor interfaces. Each COM member casts its argument from the COM item type to the
 * Api type, forwards it to the inherited collection member of the same purpose, and casts the
 * result back. Events bind and revoke COM handlers through inherited helpers, and each class's
 * Thunk turns a COM handler into a NotifyCollectionHandler by casting the item array.
 * CreateProxyItem overrides wrap each underlying item in a proxy tied to its database or group,
 * and NewItem creates through the wrapped object and wraps the result the same way.
 */
using System;
using System.Collections.Generic;

using selroTo.Api;
using selroTo.Arrays;


namespace selroTo.ProxyObjects { 
	/// <summary>
	/// Collection of the users in one group; it keeps the group so that each item proxy can be tied
	/// to both the group and the database user with the same Id.
	/// </summary>
	[System.Runtime.InteropServices.ComSourceInterfaces(typeof(obneDor._SecurityUsersEvents))]
	[System.Runtime.InteropServices.ComDefaultInterface(typeof(obneDor._SecurityGroupUsers))]
	[System.Runtime.InteropServices.ComVisible(true)]
	public  class SecurityGroupUsers 
   : RefProxyMetaCollection<SecurityGroupUser, Arrays.SecurityGroupUsersArray, Api.SecurityGroupUsers, Api.SecurityGroupUsersArray, obneDor.NotifySecurityGroupUsersCollectionHandler, Api.SecurityGroupUser> 
   , Api.SecurityGroupUsers
   , obneDor._SecurityGroupUsers
	{

		/// <summary>
		/// Set once in the constructor; CreateProxyItem reaches the database through it.
		/// </summary>
		private SecurityGroup group;


		public SecurityGroupUsers(SecurityGroup group, ICollectionDescription metaItem) : base(metaItem) { 
			this.group = group; 
		}			


		/// <summary>
		/// Each handler gets its own Thunk, and the thunk's Function becomes the delegate passed to
		/// the base class.
		/// </summary>
		protected override NotifyCollectionHandler<Api.SecurityGroupUsersArray> CreateThunk(obneDor.NotifySecurityGroupUsersCollectionHandler h) 
		{ 
		return new NotifyCollectionHandler<Api.SecurityGroupUsersArray>(new Thunk(h).Function); 
		}

		/// <summary>
		/// Looks up the database user with the item's Id in group.Database.Security.Users, so that
		/// user has to be present when the item is wrapped.
		/// </summary>
		protected override Api.SecurityGroupUser CreateProxyItem(Api.SecurityGroupUser mi) 
		{
			return new SecurityGroupUser(group, group.Database.Security.Users[mi.Id], this, mi);
		}

		/// <summary>
		/// A COM object that is not an Api.SecurityGroupUser throws InvalidCastException here.
		/// </summary>
		void obneDor._SecurityGroupUsers.Add(obneDor._SecurityGroupUser Item) { 
			this.Add((Api.SecurityGroupUser)Item); 
		}


		bool obneDor._SecurityGroupUsers.ContainsItem(obneDor._SecurityGroupUser t) { 
			return Contains((Api.SecurityGroupUser)t); 
		}


		System.Collections.IEnumerator obneDor._SecurityGroupUsers.GetEnumerator() { 
			return  GetEnumerator(); 
		}


		int obneDor._SecurityGroupUsers.IndexOfItem(obneDor._SecurityGroupUser t) { 
			return IndexOf((Api.SecurityGroupUser)t); 
		}


		/// <summary>
		/// Returns the item and passes its index back through idx.
		/// </summary>
		obneDor._SecurityGroupUser obneDor._SecurityGroupUsers.ItemEx(string Id, out int idx) { 
			return  (obneDor._SecurityGroupUser)ItemEx(Id, out idx); 
		}


		/// <summary>
		/// RemoveById and RemoveByIndex forward to the string and integer RemoveAt overloads.
		/// </summary>
		void obneDor._SecurityGroupUsers.RemoveById(string Id) { 
			RemoveAt(Id); 
		}


		void obneDor._SecurityGroupUsers.RemoveByIndex(int nIndex) { 
			RemoveAt(nIndex); 
		}


		/// <summary>
		/// When nothing is found, item is null, the cast of null gives null, and found is false.
		/// </summary>
		bool obneDor._SecurityGroupUsers.TryGetValue(string Id, out obneDor._SecurityGroupUser t) { 
			Api.SecurityGroupUser item;
			bool found = TryGetValue(Id, out item);
			t = (obneDor._SecurityGroupUser)item;
			return found; 
		}


		obneDor._SecurityGroupUser obneDor._SecurityGroupUsers.get_ItemById(string Id) { 
			return  (obneDor._SecurityGroupUser)this[Id]; 
		}


		obneDor._SecurityGroupUser obneDor._SecurityGroupUsers.get_ItemByIndex(int Index) { 
			return  (obneDor._SecurityGroupUser)this[Index]; 
		}

		/// <summary>
		/// A string selects by Id, even a numeric one such as "2"; any other value goes through
		/// Convert.ToInt32 and selects by index, so 2.6 selects index 3 and null gives 0, the first
		/// item.
		/// </summary>
		[System.Runtime.CompilerServices.SpecialName()]
		obneDor._SecurityGroupUser obneDor._SecurityGroupUsers.get_Item(object identity) {
			if(identity is string) { 
                return  (obneDor._SecurityGroupUser)this[(string)identity]; 
            }
			else { 
                return  (obneDor._SecurityGroupUser)this[Convert.ToInt32(identity)]; 
            }
		}


		/// <summary>
		/// No backing field here: the COM handler goes straight to the inherited bind and revoke
		/// helpers, and OnDelete does the same.
		/// </summary>
		public event obneDor.NotifySecurityGroupUsersCollectionHandler OnAdd { 
			add { 
				Bind_OnAddComHandler(value); 
			} 
			remove { 
				Revoke_OnAddComHandler(value); 
			}
		}


		public event obneDor.NotifySecurityGroupUsersCollectionHandler OnDelete { 
			add { 
				Bind_OnDeleteComHandler(value); 
			} 
			remove { 
				Revoke_OnDeleteComHandler(value); 
			}
		}


		/// <summary>
		/// Creates the member through the inherited Add(string) and returns it as the COM item
		/// type.
		/// </summary>
		obneDor._SecurityGroupUser obneDor._SecurityGroupUsers.AddByName(string Name) { 
			return  (obneDor._SecurityGroupUser)Add(Name); 
		}





/// <summary>
/// Holds the COM handler; Function casts the Api array to the COM array type and calls it, so a
/// failing cast throws inside the notification.
/// </summary>
private class Thunk 
{
	public Thunk(obneDor.NotifySecurityGroupUsersCollectionHandler h) { 
		inner = h; 
	}
	
	public void Function(selroTo.Api.SecurityGroupUsersArray items) 
	{ 
		inner((obneDor.SecurityGroupUsersArray)items); 
	} 
	
	private obneDor.NotifySecurityGroupUsersCollectionHandler inner;
}





	}

	/// <summary>
	/// Collection of a database's security groups with the same COM forwarding as the group-user
	/// collection.
	/// </summary>
	[System.Runtime.InteropServices.ComSourceInterfaces(typeof(obneDor._SecurityGroupsEvents))]
	[System.Runtime.InteropServices.ComDefaultInterface(typeof(obneDor._SecurityGroups))]
	[System.Runtime.InteropServices.ComVisible(true)]
	public  class SecurityGroups : ProxyMetaCollection<SecurityGroup, Arrays.SecurityGroupsArray, Api.SecurityGroups, Api.SecurityGroupsArray, obneDor.NotifySecurityGroupsCollectionHandler, Api.SecurityGroup>, Api.SecurityGroups, obneDor._SecurityGroups
	{

		private Database Database;


		public SecurityGroups(Database Database, ICollectionDescription metaItem) : base(metaItem) {
			this.Database = Database;
		}
		


		/// <summary>
		/// Hides the base NewItem: it creates through the wrapped object, then wraps the result in
		/// a SecurityGroup proxy tied to Database and this collection.
		/// </summary>
		public new Api.SecurityGroup NewItem(string groupName, string password)
		{
			return new SecurityGroup(Database, this, base.WrappedObject.NewItem(groupName, password));
		}
	

		void obneDor._SecurityGroups.Add(obneDor._SecurityGroup Item) { 
			Add((Api.SecurityGroup)Item); 
		}


		bool obneDor._SecurityGroups.ContainsItem(obneDor._SecurityGroup t) { 
			return Contains((Api.SecurityGroup)t); 
		}


		System.Collections.IEnumerator obneDor._SecurityGroups.GetEnumerator() { 
			return  GetEnumerator(); 
		}


		int obneDor._SecurityGroups.IndexOfItem(obneDor._SecurityGroup t) { 
			return IndexOf((Api.SecurityGroup)t); 
		}


		obneDor._SecurityGroup obneDor._SecurityGroups.ItemEx(string Id, out int idx) { 
			return  (obneDor._SecurityGroup)ItemEx(Id, out idx); 
		}


		void obneDor._SecurityGroups.RemoveById(string Id) { 
			RemoveAt(Id); 
		}


		void obneDor._SecurityGroups.RemoveByIndex(int nIndex) { 
			RemoveAt(nIndex); 
		}


		bool obneDor._SecurityGroups.TryGetValue(string Id, out obneDor._SecurityGroup t) { 
			Api.SecurityGroup item;
			bool found = TryGetValue(Id, out item);
			t = (obneDor._SecurityGroup)item;
			return found; 
		}


		obneDor._SecurityGroup obneDor._SecurityGroups.get_ItemById(string Id) { 
			return  (obneDor._SecurityGroup)this[Id]; 
		}


		obneDor._SecurityGroup obneDor._SecurityGroups.get_ItemByIndex(int Index) { 
			return  (obneDor._SecurityGroup)this[Index]; 
		}

		[System.Runtime.CompilerServices.SpecialName()]
		obneDor._SecurityGroup obneDor._SecurityGroups.get_Item(object identity) {
			// Same rule as the group-user collection: a string selects by Id and any other value
			// is converted to an index.
			if(identity is string) { 
                return  (obneDor._SecurityGroup)this[(string)identity]; 
            }
			else { 
                return  (obneDor._SecurityGroup)this[Convert.ToInt32(identity)]; 
            }
		}


		public event obneDor.NotifySecurityGroupsCollectionHandler OnAdd { 
			add { 
				Bind_OnAddComHandler(value); 
			} 
			remove { 
				Revoke_OnAddComHandler(value); 
			}
		}


		public event obneDor.NotifySecurityGroupsCollectionHandler OnDelete { 
			add { 
				Bind_OnDeleteComHandler(value); 
			} 
			remove { 
				Revoke_OnDeleteComHandler(value); 
			}
		}


		#region Thunks
	
		
		protected override NotifyCollectionHandler<Api.SecurityGroupsArray> CreateThunk(obneDor.NotifySecurityGroupsCollectionHandler h) { 
			return new NotifyCollectionHandler<Api.SecurityGroupsArray>(new Thunk(h).Function); 
		}
		

		/// <summary>
		/// Wraps a group in a proxy tied to Database and this collection.
		/// </summary>
		protected override Api.SecurityGroup CreateProxyItem(Api.SecurityGroup mi) {
			return new SecurityGroup(Database, this, mi);
		}


		/// <summary>
		/// Forwards to the public NewItem, so COM callers get the same wrapped proxy.
		/// </summary>
		obneDor._SecurityGroup obneDor._SecurityGroups.NewItem(string groupName, string password) { 
			return  (obneDor._SecurityGroup)NewItem(groupName, password); 
		}




/// <summary>
/// Adapts a COM group handler by casting the Api array to the COM array before calling it.
/// </summary>
private class Thunk 
{
	public Thunk(obneDor.NotifySecurityGroupsCollectionHandler h) { 
		inner = h; 
	}
	
	public void Function(selroTo.Api.SecurityGroupsArray items) 
	{ 
		inner((obneDor.SecurityGroupsArray)items); 
	} 
	
	private obneDor.NotifySecurityGroupsCollectionHandler inner;
}



		#endregion
	}



	/// <summary>
	/// Collection of a database's security users with the same forwarding pattern as the group
	/// collection.
	/// </summary>
	[System.Runtime.InteropServices.ComSourceInterfaces(typeof(obneDor._SecurityUsersEvents))]
	[System.Runtime.InteropServices.ComDefaultInterface(typeof(obneDor._SecurityUsers))]
	[System.Runtime.InteropServices.ComVisible(true)]
	public  class SecurityUsers : ProxyMetaCollection<SecurityUser, Arrays.SecurityUsersArray, Api.SecurityUsers, Api.SecurityUsersArray, obneDor.NotifySecurityUsersCollectionHandler, Api.SecurityUser>, Api.SecurityUsers, obneDor._SecurityUsers
    {

        private Database Database;


		public SecurityUsers(Database Database, ICollectionDescription metaItem) : base(metaItem)
		{
			this.Database = Database;
		}


		/// <summary>
		/// Creates through the wrapped object and wraps the result in a SecurityUser proxy tied to
		/// Database and this collection.
		/// </summary>
		public new Api.SecurityUser NewItem(string userName, string password)
		{
			return new SecurityUser(Database, this, base.WrappedObject.NewItem(userName, password));
		}
	


		void obneDor._SecurityUsers.Add(obneDor._SecurityUser Item) { 
			Add((Api.SecurityUser)Item); 
		}


		bool obneDor._SecurityUsers.ContainsItem(obneDor._SecurityUser t) { 
			return Contains((Api.SecurityUser)t); 
		}


		System.Collections.IEnumerator obneDor._SecurityUsers.GetEnumerator() { 
			return  GetEnumerator(); 
		}


		int obneDor._SecurityUsers.IndexOfItem(obneDor._SecurityUser t) { 
			return IndexOf((Api.SecurityUser)t); 
		}


		obneDor._SecurityUser obneDor._SecurityUsers.ItemEx(string Id, out int idx) { 
			return  (obneDor._SecurityUser)ItemEx(Id, out idx); 
		}


		void obneDor._SecurityUsers.RemoveById(string Id) { 
			RemoveAt(Id); 
		}


		void obneDor._SecurityUsers.RemoveByIndex(int nIndex) { 
			RemoveAt(nIndex); 
		}


		bool obneDor._SecurityUsers.TryGetValue(string Id, out obneDor._SecurityUser t) { 
			Api.SecurityUser item;
			bool found = TryGetValue(Id, out item);
			t = (obneDor._SecurityUser)item;
			return found; 
		}


		obneDor._SecurityUser obneDor._SecurityUsers.get_ItemById(string Id) { 
			return  (obneDor._SecurityUser)this[Id]; 
		}


		obneDor._SecurityUser obneDor._SecurityUsers.get_ItemByIndex(int Index) { 
			return  (obneDor._SecurityUser)this[Index]; 
		}

		[System.Runtime.CompilerServices.SpecialName()]
		obneDor._SecurityUser obneDor._SecurityUsers.get_Item(object identity) {
			// A string selects by Id; any other value is converted with Convert.ToInt32 and
			// selects by index.
			if(identity is string) { 
                return  (obneDor._SecurityUser)this[(string)identity]; 
            }
			else { 
                return  (obneDor._SecurityUser)this[Convert.ToInt32(identity)]; 
            }
		}


		public event obneDor.NotifySecurityUsersCollectionHandler OnAdd { 
			add { 
				Bind_OnAddComHandler(value); 
			} 
			remove { 
				Revoke_OnAddComHandler(value); 
			}
		}


		public event obneDor.NotifySecurityUsersCollectionHandler OnDelete { 
			add { 
				Bind_OnDeleteComHandler(value); 
			} 
			remove { 
				Revoke_OnDeleteComHandler(value); 
			}
		}


		#region Thunks		
	
		
		protected override NotifyCollectionHandler<Api.SecurityUsersArray> CreateThunk(obneDor.NotifySecurityUsersCollectionHandler h) { 
			return new NotifyCollectionHandler<Api.SecurityUsersArray>(new Thunk(h).Function); 
		}
		

		/// <summary>
		/// Wraps a user in a proxy tied to Database and this collection.
		/// </summary>
		protected override Api.SecurityUser CreateProxyItem(Api.SecurityUser mi) {
			return new SecurityUser(Database, this, mi);
		}


		obneDor._SecurityUser obneDor._SecurityUsers.NewItem(string UserName, string password) { 
			return  (obneDor._SecurityUser)NewItem(UserName, password); 
		}




/// <summary>
/// Adapts a COM user handler by casting the Api array to the COM array before calling it.
/// </summary>
private class Thunk 
{
	public Thunk(obneDor.NotifySecurityUsersCollectionHandler h) { 
		inner = h; 
	}
	
	public void Function(selroTo.Api.SecurityUsersArray items) 
	{ 
		inner((obneDor.SecurityUsersArray)items); 
	} 
	
	private obneDor.NotifySecurityUsersCollectionHandler inner;
}



		#endregion

	}



}
