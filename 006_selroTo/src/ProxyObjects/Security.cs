/*
 * Proxies a database's security object for both the Api and the obneDor COM interfaces. Each
 * public member calls ValidateItem before touching the wrapped object. The Groups and Users
 * proxies are created once and re-pointed at the wrapped object's current collections on every
 * read. RestoreItem re-attaches a discarded proxy: it first restores its database proxy and then
 * takes that database's current security object, or marks itself deleted when the database is
 * gone.
 */
using System.Runtime.InteropServices;

namespace selroTo.ProxyObjects
{
    [ComVisible(true)]
    [ComSourceInterfaces(typeof(obneDor._NotifyObject))]
    [ComDefaultInterface(typeof(obneDor.Security))]
    public class Security : MetaProxy, selroTo.Api.Security, obneDor.Security
    {
        /// <summary>
        /// db is the owning database proxy; groups and users stay null until their property is
        /// first read.
        /// </summary>
        Database db;
        SecurityGroups groups;
        SecurityUsers users;
        public Security(Database db, selroTo.Api.Meta wrappedObject)
            : base(wrappedObject)
        {
            this.db = db;
        }

        /// <summary>
        /// Hides the base property with the Security-typed view, so callers get a typed object; the
        /// getter casts whatever the base holds.
        /// </summary>
        internal new selroTo.Api.Security WrappedObject
        {
            get { return (selroTo.Api.Security)base.WrappedObject; }
            set { base.WrappedObject = value; }
        }

        public selroTo.Api.Database Database
        {
            get
            {
                this.ValidateItem();
                return db;
            }
        }

        public bool IsSecured
        {
            get
            {
                this.ValidateItem();
                return WrappedObject.IsSecured;
            }
            set
            {
                this.ValidateItem();
                WrappedObject.IsSecured = value;
            }
        }

        public SecurityGroups Groups
        {
            get
            {
                ValidateItem();
                // One proxy instance is reused and re-pointed here, so a reference handed out
                // earlier follows the current wrapped groups whenever Groups is read again.
                if (groups == null)
                    groups = new SecurityGroups(db, WrappedObject.Groups);
                else
                    groups.WrappedObject = WrappedObject.Groups;
                return groups;

            }
        }
        selroTo.Api.SecurityGroups selroTo.Api.Security.Groups
        {
            get { return this.Groups; }
        }

        public SecurityUsers Users
        {
            get
            {
                ValidateItem();
                // Same create-once, re-point-on-read scheme as Groups, applied to the users
                // collection.
                if (users == null)
                    users = new SecurityUsers(db, WrappedObject.Users);
                else
                    users.WrappedObject = WrappedObject.Users;
                return users;

            }
        }
        selroTo.Api.SecurityUsers selroTo.Api.Security.Users
        {
            get { return Users; }
        }





        #region _Security Members


        obneDor._Database obneDor.Security.Database
        {
            get { return (obneDor._Database)this.Database; }
        }

        obneDor._SecurityGroups obneDor.Security.Groups
        {
            get { return this.Groups; }
        }

        obneDor._SecurityUsers obneDor.Security.Users
        {
            get { return this.Users; }
        } 
        #endregion

        #region _Meta Members

        obneDor.MetaType obneDor._Meta.MetaType
        {
            get { return (obneDor.MetaType)this.MetaType; }
        }

        obneDor.MetaType obneDor.Security.MetaType
        {
            get { return (obneDor.MetaType)this.MetaType; }
        }

        #endregion

        protected override  selroTo.GarroRen.IDumpCollection[] InternalCollections
        {
	        // A slot stays null when its property was never read, so dumping creates no new
	        // proxies. Otherwise the property getter runs, which validates and re-points the
	        // existing proxy.
	        get { return new selroTo.GarroRen.IDumpCollection[2] { groups == null ? null : this.Groups,  users==null ? null : this.Users  }; }
        }
        public override bool RestoreItem()
        {
            // Acts only on a proxy that is discarded and not already deleted; in every other case
            // it just reports the current deleted state.
            if (this.IsDiscarded && (!isDeleted))
            {
                // The database proxy is restored first because the new wrapped security object is
                // read from the database's wrapped object.
                db.RestoreItem();
                if (db.IsDeleted)
                {
                    this.isDeleted = true;
                }
                else
                {
                    WrappedObject = db.WrappedObject.Security;
                }
            }
            // Returns true when the proxy is still usable, and false once it is marked deleted.
            return !this.isDeleted;
        }

    }
}
