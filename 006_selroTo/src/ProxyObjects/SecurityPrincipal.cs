/*
 * Abstract base for security principal proxies. It keeps the owning database proxy and forwards
 * rename, type, description and permission queries to the wrapped principal after ValidateItem.
 */
using System;


namespace selroTo.ProxyObjects
{
      public  abstract class SecurityPrincipal : MetaProxy, selroTo.Api.SecurityPrincipal
    {
        /// <summary>
        /// Protected so that subclasses can reach the database directly, as SecurityGroup does in
        /// RestoreItem and its COM Database property.
        /// </summary>
        protected Database db;
        /// <summary>
        /// Used when the principal is not reached through a collection; the parent collection is
        /// passed on as null.
        /// </summary>
        protected SecurityPrincipal(ProxyObjects.Database db, selroTo.Api.Meta wrappedObject)
            : this(db, null, wrappedObject)
        {
 
        }

        protected SecurityPrincipal(ProxyObjects.Database db, CollectionProxy parentCollection, selroTo.Api.Meta wrappedObject)
            : base(parentCollection, wrappedObject)
        {
            this.db = db;
        }

        internal new selroTo.Api.SecurityPrincipal WrappedObject
        {
            get { return (selroTo.Api.SecurityPrincipal)base.WrappedObject; }
            set { base.WrappedObject = value; }
        }

        /// <summary>
        /// Internal and validating; the explicit Api interface member below exposes it publicly.
        /// </summary>
        internal Database Database
        {
            get 
            {
                ValidateItem();
                return db;
            }
        }

        /// <summary>
        /// Validates, then renames the wrapped principal.
        /// </summary>
        public void Rename(string newName)
        {
            ValidateItem();
            WrappedObject.Rename(newName);
        }

        public bool CanAddDimensionsAndCubes
        {
            get
            {
                ValidateItem();
                return WrappedObject.CanAddDimensionsAndCubes;
            }
        }
        public selroTo.Api.PrincipalType Type
        {
            get
            {
                ValidateItem();
                return WrappedObject.Type;
            }
        }

        /// <summary>
        /// Like the other members, Description calls ValidateItem before using the
        /// wrapped object.
        /// </summary>
        public string Description
        {
            get { ValidateItem(); return WrappedObject.Description; }
            set { ValidateItem(); WrappedObject.Description = value; }
        }

        selroTo.Api.Database selroTo.Api.SecurityPrincipal.Database
        {
            get { return this.Database; }
        }
        /// <summary>
        /// Principals have no child collections, so the dump list is an empty array rather than
        /// null.
        /// </summary>
        protected override selroTo.GarroRen.IDumpCollection[] InternalCollections
        {
            get { return new selroTo.GarroRen.IDumpCollection[] { }; }
        }
    }
}
