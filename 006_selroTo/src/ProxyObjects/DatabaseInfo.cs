/*
 * Proxies one database-info entry of a server and holds the server proxy, so it can rebind itself
 * to a fresh entry after being discarded. RestoreItem first restores the server, then looks up the
 * cached id in the server's current database list.
 */
using System.Runtime.InteropServices;

using OM = selroTo.Api;

using TH = obneDor;
using selroTo.GarroRen;
using selroTo;

namespace selroTo.ProxyObjects
{
    [ComSourceInterfaces(typeof(TH._NotifyObject))]
    [ComDefaultInterface(typeof(TH._DatabaseInfo))]
    [ComVisible(true)]
    public class DatabaseInfo : MetaProxy, OM.DatabaseInfo, TH._DatabaseInfo
    {
        private Server server;

        /// <summary>
        /// Construct database info proxy object.
        /// </summary>
        /// <param name="server">reference to server proxy object.</param>
        /// <param name="parentCollection">collection to contain this object.</param>
        /// <param name="dbi">object to be warpped into this proxy object.</param>
        internal DatabaseInfo(Server server, CollectionProxy parentCollection, OM.DatabaseInfo dbi)
            : base(parentCollection, dbi)
        {
            MetaProxy.MustBeProxy(server);
            this.server = server;
        }

        internal new OM.DatabaseInfo WrappedObject
        {
            get
            {
                return (OM.DatabaseInfo)base.WrappedObject;
            }
            set
            {
                base.WrappedObject = value;
            }
        }

        #region OM.DatabaseInfo Members

        public OM.Server Server
        {
            get
            {
                return server;
            }
        }
        #endregion

        /// <summary>
        /// There are no child collections, so dumps of this object list nothing beneath it.
        /// </summary>
        protected override IDumpCollection[] InternalCollections
        {
            get
            {
                return new IDumpCollection[0];
            }
        }

        /// <summary>
        /// Returns at once when the item is live or already marked deleted. If the server is itself
        /// deleted, this entry is marked deleted. Otherwise a missing id marks the entry deleted
        /// and leaves WrappedObject null, while a found id rebinds it to the new entry.
        /// </summary>
        public override bool RestoreItem()
        {
            if (IsDiscarded && !isDeleted)
            {
                server.RestoreItem();
                if (server.IsDeleted)
                    isDeleted = true;
                else
                {
                    OM.DatabaseInfo tmp;
                    server.WrappedObject.Databases.TryGetValue(cachedId, out tmp);
                    if (tmp == null)
                        isDeleted = true;
                    WrappedObject = tmp;
                }
            }
            return !isDeleted;
        }

        #region _DatabaseInfo Members

        TH._Server TH._DatabaseInfo.Server
        {
            get { return (TH._Server)Server; }
        }

        /// <summary>
        /// Both interface MetaType members return the same base value cast to the COM enum.
        /// </summary>
        TH.MetaType TH._Meta.MetaType
        {
            get { return (TH.MetaType)base.MetaType; }
        }

        TH.MetaType TH._DatabaseInfo.MetaType
        {
            get { return (TH.MetaType)base.MetaType; }
        }

        #endregion
    }
}
