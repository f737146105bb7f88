/*
 * Proxies one security group for the Api and COM interfaces on top of SecurityPrincipal, which
 * holds the database proxy. Users exposes a lazily created members proxy. RestoreItem re-finds the
 * group by cachedId among the restored database's security groups after the proxy has been
 * discarded.
 */
using System;
using System.Runtime.InteropServices;
using obneDor;


namespace selroTo.ProxyObjects
{
    [ComDefaultInterface(typeof(obneDor._SecurityGroup))]
    [ComVisible(true)]
    [ComSourceInterfaces(typeof(obneDor._NotifyObject))]
    public class SecurityGroup : SecurityPrincipal, selroTo.Api.SecurityGroup, obneDor._SecurityGroup
    {
        /// <summary>
        /// Null until Users is first read.
        /// </summary>
        SecurityGroupUsers users;
        /// <summary>
        /// This overload records the parent collection. The one below passes none, and
        /// SecurityPrincipal then stores null.
        /// </summary>
        public SecurityGroup(ProxyObjects.Database db, CollectionProxy parentCollection, selroTo.Api.SecurityGroup wrappedObject)
            : base(db, parentCollection, wrappedObject)
        {

        }

        public SecurityGroup(ProxyObjects.Database db, selroTo.Api.SecurityGroup wrappedObject)
            : base(db,  wrappedObject)
        {

        }

        internal new selroTo.Api.SecurityGroup WrappedObject
        {
            get { return (selroTo.Api.SecurityGroup)base.WrappedObject; }
            set { base.WrappedObject = value; }
        }

        /// <summary>
        /// Validates, then asks the wrapped group whether the named user belongs to it.
        /// </summary>
        public bool ContainUser(string userName)
        {
            ValidateItem();
            return WrappedObject.ContainUser(userName);
        }

        /// <summary>
        /// Validates first; the user proxy is created once and then re-pointed at the
        /// current wrapped users.
        /// </summary>
        public selroTo.Api.SecurityGroupUsers Users
        {
            get
            {
                ValidateItem();
                if (this.users == null)
                    users = new SecurityGroupUsers(this, WrappedObject.Users);
                else
                    users.WrappedObject = WrappedObject.Users;
                return users;
            }
        }

        public override bool RestoreItem()
        {
            // Acts only when discarded and not yet deleted; otherwise the current deleted state is
            // returned.
            if (this.IsDiscarded && (!isDeleted))
            {
                // The database is restored first because the group lookup goes through
                // db.WrappedObject.
                db.RestoreItem();
                if (db.IsDeleted)
                {
                    this.isDeleted = true;
                }
                else
                {
                    selroTo.Api.SecurityGroup g;

                    // The boolean result is ignored. g is null when no group with cachedId
                    // remains, and that marks the proxy deleted.
                    db.WrappedObject.Security.Groups.TryGetValue(this.cachedId, out g);

                    if (g == null)
                    {
                        this.isDeleted = true;
                    }

                    // Assigned even when g is null, so a group that no longer exists leaves the
                    // proxy wrapping null.
                    WrappedObject = g;                 
                } 
            }
            return !this.isDeleted;
        
        
        }


        #region _SecurityGroup Members

        obneDor._Database obneDor._SecurityGroup.Database
        {
            // Reads the db field directly, without the ValidateItem call that the Database
            // property makes.
            get { return this.db; }
        }

        obneDor.PrincipalType obneDor._SecurityGroup.Type
        {
            get { return (obneDor.PrincipalType)this.Type; }
        }

        obneDor._SecurityGroupUsers obneDor._SecurityGroup.Users
        {
            get { return (obneDor._SecurityGroupUsers)this.Users; }
        }



        #endregion

        #region _Meta Members

        /// <summary>
        /// Both MetaType members cast the same MetaType value to the COM enum, keeping its
        /// underlying number.
        /// </summary>
        obneDor.MetaType obneDor._Meta.MetaType
        {
            get { return (obneDor.MetaType)this.MetaType; }
        }

        obneDor.MetaType obneDor._SecurityGroup.MetaType
        {
            get { return (obneDor.MetaType)this.MetaType; }
        }

        #endregion




    }
}
