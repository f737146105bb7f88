/*
 * Implements the client side of a TCP protocol to an OLAP server. Nearly every method builds a
 * Tcp.Operations object, runs it with Execute(Connection, ConnectionContext) and turns a bad reply
 * into a SelrotoException raised from a resource id. All per-connection state lives in one
 * Session: the connection, the context the server returns on open, the transaction list and the
 * open grids. OpenDatabase or CreateDatabase must run first, because Connection and
 * ConnectionContext raise ConnectFirst while empty. Metadata edits follow one cycle: open the
 * object unless it is already editable, edit it, then update it at once or leave it for
 * CommitTransaction or CancelTransaction, cancelling it on any failure.
 */
using System;
using System.Xml;
using System.Text;
using System.Xml.Serialization;
using selroTo.Api.Old;
using selroTo.Api;
using System.IO;
using System.Collections;
using selroTo.Tcp.RW;
using selroTo.Tcp.DTO;
using selroTo.Tcp.Operations;
using System.Security.Principal;
using System.Collections.Generic;
using selroTo.License.Service;

using selroTo.Registry;

using selroTo.ProxyObjects;
using selroTo.Utils;
using selroTo.Grid;

using selroTo.ResolutionService;
using selroTo.GarroRen;
using selroTo.GarroRen.Impl;
using System.Text.RegularExpressions;
namespace selroTo.Server
{
    public partial class Proxy : ISelroto, IDisposable
    {
        /// <summary>
        /// Two marker values from the top of the uint range: InsertAtEnd is 4294967295 and noMove
        /// is 4294967294, one below it.
        /// </summary>
        internal const uint InsertAtEnd = uint.MaxValue;
        internal const uint noMove = uint.MaxValue - 1;

        /// <summary>
        /// Upper bound for every "fetch all" request here. MetaObjects(metaType) and the generic
        /// MetaObjects&lt;T&gt; overloads ask for items 0 up to this count in a single request.
        /// </summary>
        private const uint maxItemCount = 500000;
        /// <summary>
        /// Sentinel replies: MetaObjectCount treats a count equal to invalidCount as failure, and
        /// DimensionMaxLevel and MemberLevel treat a level equal to invalidLevel as failure.
        /// </summary>
        private const uint invalidCount = UInt32.MaxValue;
        private const uint invalidLevel = uint.MaxValue;
        internal const double invalidWeight = -999;

        /// <summary>Factory Admin User Id</summary>
        private const uint administratorUserId = UInt32.MaxValue;
        /// <summary>Factory Admin Group Name: "Administrators"</summary>
        private const uint administratorGroupId = UInt32.MaxValue - 1;
        /// <summary>Factory NoSecurity Id</summary>
        private const uint noSecurityId = UInt32.MaxValue - 2;
        /// <summary>Factory Operational Administrator Group Name: "Operational Administrators"</summary>
        private const uint operationalAdministratorGroupId = UInt32.MaxValue - 4;

        /// <summary>
        /// These hold the same values as administratorGroupId, administratorUserId and
        /// operationalAdministratorGroupId above. CreateDatabase uses these names when it creates
        /// the factory principals with fixed keys.
        /// </summary>
        private const uint kAdminGroupID = UInt32.MaxValue - 1;
        private const uint kAdminUserID = UInt32.MaxValue;
        private const uint kOpAdminGroupId = UInt32.MaxValue - 4;

        /// <summary>
        /// Used when the host string names no instance. It is also the port where
        /// ResolutionServiceClient is asked for an instance's port.
        /// </summary>
        private const int defaultServerPort = 34323;

        /// <summary>
        /// A port of 0 tells GetServerPort to look the port up through the resolution service.
        /// </summary>
        private const int dynamicPort = 0;

        /// <summary>
        /// Set by Dispose(bool) so that a later call skips disposing the session again.
        /// </summary>
        private bool disposed = false;

        private readonly XmlNode customConfiguration;

        /// <summary>
        /// The single session behind every property below. Close, Disconnect, Detach, Disconect,
        /// Unload and Dispose(true) all dispose it.
        /// </summary>
        private Session session = new Session();

        public Proxy()
        {
        }

        /// <summary>
        /// Passes false, so the session is left alone when the runtime finalizes the proxy.
        /// </summary>
        ~Proxy()
        {
            // Finalizer calls Dispose(false)
            Dispose(false);
        }

        #region IDisposable Members

        public void Dispose()
        {
            // Calls Dispose(true)
            Dispose(true);

            // Take object off the finalization queue
            // to prevent finalization code for this object
            // from executing a second time.
            GC.SuppressFinalize(this);
        }

        #endregion

        // Dispose(bool disposing) executes in two distinct scenarios.
        // If disposing equals true, the method has been called directly
        // or indirectly by a user's code. Managed and unmanaged resources
        // can be disposed.
        // If disposing equals false, the method has been called by the
        // runtime from inside the finalizer and you should not reference
        // other objects. Only unmanaged resources can be disposed.
        private void Dispose(bool disposing)
        {
            // Check to see if Dispose has already been called.
            if (!disposed && disposing)
            {
                // The session is disposed only on an explicit Dispose. On the finalizer path it
                // may already be collected.
                session.Dispose();
            }
            // Set on both paths, so repeated Dispose calls never dispose the session twice.
            disposed = true;
        }

        private Session CurrentSession
        {
            get
            {
                return session;
            }
        }

        /// <summary>
        /// Reading with no connection raises ConnectFirst. The setter writes straight to the
        /// session; OpenDatabase uses it to store null again after a failed open.
        /// </summary>
        private TcpConnection Connection
        {
            get
            {
                if (null == CurrentSession.Connection)
                {
                    SelrotoException.RaiseExceptionFromResource("ConnectFirst");
                }

                return CurrentSession.Connection;
            }

            set { CurrentSession.Connection = value; }
        }

        /// <summary>
        /// Same guard as Connection. OpenDatabase replaces this context with the one the server
        /// returns, so callers must read it again instead of caching it.
        /// </summary>
        private ConnectionContext ConnectionContext
        {
            get
            {
                if (null == CurrentSession.Context)
                {
                    SelrotoException.RaiseExceptionFromResource("ConnectFirst");
                }

                return CurrentSession.Context;
            }

            set { CurrentSession.Context = value; }
        }

        /// <summary>
        /// Transaction state is kept per session, so closing or disposing the session also drops
        /// any pending transaction.
        /// </summary>
        private bool InTransaction
        {
            get { return Transaction.InTransaction; }
            set { Transaction.InTransaction = value; }
        }

        private ArrayList TransactionObjects
        {
            get { return Transaction.TransactionObjects; }
            set { Transaction.TransactionObjects = value; }
        }

        private Transaction Transaction
        {
            get { return CurrentSession.Transaction; }
        }

        private Hashtable Grids
        {
            get { return CurrentSession.Grids; }
        }

        /// <summary>
        /// Records an object that CommitTransaction later updates or CancelTransaction later
        /// cancels.
        /// </summary>
        private void AddTransactionObject(MetaType metaType, uint objectId)
        {
            Transaction.AddTransactionObject(metaType, objectId);
        }

        #region Exception helper methods

        /// <summary>
        /// Generic failure raised for any unexpected server reply throughout this class.
        /// </summary>
        private void OperationFailed()
        {
            SelrotoException.RaiseExceptionFromResource("Failed");
        }

        private String ToVersionString(UInt64 version)
        {
            var sb = new StringBuilder();

            sb.AppendFormat("{0}.{1}.{2}.{3}",
                           (UInt16)(version >> 48),
                           (UInt16)(version >> 32),
                           (UInt16)(version >> 16),
                           (UInt16)version);

            return sb.ToString();
        }

        /// <summary>
        /// Builds a SOAP detail element holding the server and client versions. It asks the server
        /// for its version, so it needs the connection that OpenDatabase has just made.
        /// </summary>
        private void IncompatibleServer()
        {
            XmlDocument doc = new XmlDocument();

            XmlElement detail = doc.CreateElement(Resources.SoapDetailElementName, Resources.SoapNamespace);

            XmlElement serverVersion = doc.CreateElement("serverVersion", Resources.ExceptionCodeNamespace);
            serverVersion.InnerText = ToVersionString(GetSelrotoServerVersion());
            detail.AppendChild(serverVersion);

            XmlElement localVersion = doc.CreateElement("localVersion", Resources.ExceptionCodeNamespace);
            localVersion.InnerText = ToVersionString(GetAssemblyVersion());
            detail.AppendChild(localVersion);

            SelrotoException.RaiseExceptionFromResource("IncompatibleServer", detail);
        }

        /// <summary>
        /// SOAP detail carries the database name from the context, so the caller can tell which
        /// database failed to open.
        /// </summary>
        private void DatabaseNotOpen(String DatabaseName)
        {
            XmlDocument doc = new XmlDocument();

            XmlElement detail = doc.CreateElement(Resources.SoapDetailElementName, Resources.SoapNamespace);

            XmlElement DbName = doc.CreateElement("DatabaseName", Resources.ExceptionCodeNamespace);
            DbName.InnerText = DatabaseName;
            detail.AppendChild(DbName);

            SelrotoException.RaiseExceptionFromResource("DatabaseNotOpen", detail);
        }

        /// <summary>
        /// GridInit raises this when the grid name is already present in the session's Grids table.
        /// </summary>
        private void GridExists(string gridName)
        {
            XmlDocument doc = new XmlDocument();

            XmlElement detail = doc.CreateElement(Resources.SoapDetailElementName, Resources.SoapNamespace);

            XmlElement grdName = doc.CreateElement("gridName", Resources.ExceptionCodeNamespace);
            grdName.InnerText = gridName;
            detail.AppendChild(grdName);

            SelrotoException.RaiseExceptionFromResource("GridExists", detail);
        }

        /// <summary>
        /// The detail element is named after the meta type with a lower-case first letter and
        /// carries the object's name as an attribute. For example, MetaType.Cube and "Sales" give
        /// &lt;cube name="Sales"/&gt;.
        /// </summary>
        private void MetaObjectError(MetaType metaType, String objectName, String errorId)
        {
            String eleName = ToElementName(metaType);

            XmlDocument doc = new XmlDocument();

            XmlElement detail = doc.CreateElement(Resources.SoapDetailElementName, Resources.SoapNamespace);

            XmlElement objPath = doc.CreateElement(eleName, Resources.ExceptionCodeNamespace);
            XmlAttribute objName = doc.CreateAttribute("name");
            objName.Value = objectName;
            objPath.Attributes.Append(objName);
            detail.AppendChild(objPath);

            SelrotoException.RaiseExceptionFromResource(errorId, detail);
        }

        /// <summary>
        /// Resolves the id to a name first. That is an extra round trip, and NameFromId raises
        /// Failed if the server returns an empty name.
        /// </summary>
        private void MetaObjectLocked(MetaType metaType, uint objectId)
        {
            MetaObjectLocked(metaType, ObjectNameFromId(metaType, objectId));
        }

        private void MetaObjectLocked(MetaType metaType, String objectName)
        {
            MetaObjectError(metaType, objectName, "MetaObjectLocked");
        }

        private void MetaObjectDoesNotExist(MetaType metaType, String objectName)
        {
            MetaObjectError(metaType, objectName, "MetaObjectDoesNotExist");
        }

        private void MetaObjectExists(MetaType metaType, String objectName)
        {
            MetaObjectError(metaType, objectName, "MetaObjectExists");
        }

        private void MetaObjectInvalidName(MetaType metaType, String objectName)
        {
            MetaObjectError(metaType, objectName, "MetaObjectInvalidName");
        }

        #endregion

        #region Tcp.Operation wrapper/helper methods

        /// <summary>
        /// Keys for new records come from the server, so each call costs one round trip.
        /// </summary>
        private uint GenerateUniqueKey()
        {
            BuildUniqueKeyOperation op = new BuildUniqueKeyOperation();
            op.Execute(Connection, ConnectionContext);
            
            return op.UniqueKey;
        }

        /// <summary>
        /// A null name fails before any server call. A reply of 0 means not found. The hint narrows
        /// the search, for example to a dimension id when looking up an alias group or member.
        /// </summary>
        private uint ObjectIdFromName(MetaType metaType, String objectName, uint hint)
        {
            if (null == objectName)
            {
                OperationFailed();
            }

            IdFromNameOperation op = new IdFromNameOperation(metaType, hint, objectName);
            op.Execute(Connection, ConnectionContext);

            if (0 == op.ObjectId)
            {
                OperationFailed();
            }

            return op.ObjectId;
        }

        private uint ObjectIdFromName(MetaType metaType, String objectName)
        {
            return ObjectIdFromName(metaType, objectName, 0);
        }

        /// <summary>
        /// An empty name in the reply is treated as not found.
        /// </summary>
        private String ObjectNameFromId(MetaType metaType, uint objectId, uint hint)
        {
            NameFromIdOperation op = new NameFromIdOperation(metaType, objectId, hint);
            op.Execute(Connection, ConnectionContext);

            if (String.Empty == op.ObjectName)
            {
                OperationFailed();
            }

            return op.ObjectName;
        }

        private String ObjectNameFromId(MetaType metaType, uint objectId)
        {
            return ObjectNameFromId(metaType, objectId, 0);
        }

        /// <summary>
        /// Any result other than NoError counts as not editable. Callers then open the object and
        /// register it before editing.
        /// </summary>
        private bool IsEditable(MetaType metaType, uint objectId)
        {
            IsEditableOperation op = new IsEditableOperation(metaType, objectId);
            op.Execute(Connection, ConnectionContext);

            return OperationResult.NoError == op.OperationResult;
        }

        /// <summary>
        /// Lower-cases only the first character of the enum name. For example, SecurityGroup
        /// becomes "securityGroup".
        /// </summary>
        private string ToElementName(MetaType metaType)
        {
            StringBuilder sb = new StringBuilder(metaType.ToString());

            sb[0] = Char.ToLower(sb[0]);

            return sb.ToString();
        }

        /// <summary>
        /// A MetadataLocked reply becomes MetaObjectLocked, which costs another round trip to look
        /// up the name. Every other failure becomes the generic Failed error.
        /// </summary>
        private void OpenMetaObject(MetaType metaType, uint objectId, bool checkSecurity, SecurityLevel securityLevel, bool lockRt, bool updateRt)
        {
            OpenMetaObjectOperation op = new OpenMetaObjectOperation(metaType, objectId, checkSecurity, securityLevel, lockRt, updateRt);
            op.Execute(Connection, ConnectionContext);

            if (OperationResult.NoError != op.Result)
            {
                if (OperationResult.MetadataLocked == op.Result)
                {
                    MetaObjectLocked(metaType, objectId);
                }
                else
                {
                    OperationFailed();
                }
            }
        }

        /// <summary>
        /// Defaults are the Full security level with both rt flags set.
        /// </summary>
        private void OpenMetaObject(MetaType metaType, uint objectId, bool checkSecurity)
        {
            OpenMetaObject(metaType, objectId, checkSecurity, SecurityLevel.Full, true, true);
        }

        private void OpenMetaObject(MetaType metaType, uint objectId)
        {
            OpenMetaObject(metaType, objectId, true, SecurityLevel.Full, true, true);
        }

        #region New EditMetaObject

        /// <summary>
        /// Sends one add, modify or delete for a record under parentId. The hints are passed to the
        /// server untouched. Name clashes, locks and bad names map to specific errors; any other
        /// code throws a SelrotoException whose message is the result's enum name.
        /// </summary>
        private void EditMetaObject(MetaType metaType, MetaOperation operation, uint parentId, IWrite metaObject, uint hint, uint hint2)
        {
            EditMetaObjectOperation op = new EditMetaObjectOperation(metaType, operation, parentId, metaObject, hint, hint2);
            op.Execute(Connection, ConnectionContext);

            if (OperationResult.NoError != op.Result)
            {
                switch (op.Result)
                {
                    case OperationResult.MetadataObjectExists:
                    case OperationResult.MetadataDupMemberName:
                    case OperationResult.MetadataGroupExistsException:
                    case OperationResult.MetadataDupAliasException:
                        {
                            // For these codes metaObject must also be an Api.Meta; otherwise the
                            // cast throws InvalidCastException before the intended error is
                            // raised.
                            MetaObjectExists(metaType, ((Api.Meta)metaObject).Name);
                            break;
                        }
                    case OperationResult.MetadataLocked:
                        {
                            MetaObjectLocked(metaType, ((Api.Meta)metaObject).Name);
                            break;
                        }
                    case OperationResult.MetadataBadNameException:
                        {
                            MetaObjectInvalidName(metaType, ((Api.Meta)metaObject).Name);
                            break;
                        }
                    default:
                        {
                            throw new SelrotoException(op.Result.ToString());
                        }
                }
            }
        }

        // Old:
        private void EditMetaObject(MetaType metaType, MetaOperation operation, uint parentId, IWrite metaObject, uint hint)
        {
            EditMetaObject(metaType, operation, parentId, metaObject, hint, 0);
        }

        private void EditMetaObject(MetaType metaType, MetaOperation operation, uint parentId, IWrite metaObject)
        {
            EditMetaObject(metaType, operation, parentId, metaObject, 0, 0);
        }

        #endregion

        /// <summary>
        /// Writes the pending edits of an opened object. It is called directly when no transaction
        /// is active, and by CommitTransaction for each recorded object otherwise.
        /// </summary>
        private void UpdateMetaObject(MetaType metaType, uint objectId)
        {
            UpdateMetaObjectOperation op = new UpdateMetaObjectOperation(metaType, objectId);
            op.Execute(Connection, ConnectionContext);

            if (OperationResult.NoError != op.Result)
            {
                OperationFailed();
            }
        }

        /// <summary>
        /// Discards the pending edits of an opened object. Every edit helper calls this from its
        /// catch block before rethrowing.
        /// </summary>
        private void CancelMetaObject(MetaType metaType, uint objectId)
        {
            CancelMetaObjectOperation op = new CancelMetaObjectOperation(metaType, objectId);
            op.Execute(Connection, ConnectionContext);

            if (OperationResult.NoError != op.Result)
            {
                OperationFailed();
            }
        }

        /// <summary>
        /// Adds, changes or removes one access-right record on a cube, dimension or slice.
        /// MetadataNotFound is reported against MetaType.MetaSecurity using the record's name;
        /// other failures become Failed.
        /// </summary>
        private void EditMetaObjectSecurity(MetaType toType, MetaOperation operation, uint parentId,
                                    MetaObjectSecurity metaObjectSecurity)
        {
            EditSecurityForMetaObjectOperation op =
                new EditSecurityForMetaObjectOperation(toType, operation, parentId, metaObjectSecurity);
            op.Execute(Connection, ConnectionContext);

            if (OperationResult.NoError != op.Result)
            {
                switch (op.Result)
                {
                    case OperationResult.MetadataNotFound:
                        {
                            MetaObjectDoesNotExist(MetaType.MetaSecurity, metaObjectSecurity.Name);
                            break;
                        }
                    default:
                        {
                            OperationFailed();
                            break;
                        }
                }
            }
        }

        /// <summary>
        /// Counts objects of a type, scoped by the hint; AliasGroupCount, for example, passes a
        /// dimension id. A reply equal to invalidCount fails.
        /// </summary>
        private uint MetaObjectCount(MetaType metaType, uint hint)
        {
            MetaCountOperation op = new MetaCountOperation(metaType, hint);
            op.Execute(Connection, ConnectionContext);

            if (invalidCount == op.Count)
            {
                OperationFailed();
            }

            return op.Count;
        }

        private uint MetaObjectCount(MetaType metaType)
        {
            return MetaObjectCount(metaType, 0);
        }

        #region New MetaObjectFromName

        /// <summary>
        /// With bThrowOnError false, a missing object comes back as null instead of raising Failed;
        /// callers must then check for null.
        /// </summary>
        private BaseMetaData MetaObjectFromName(MetaType metaType, String objectName, bool bThrowOnError, uint hint, uint hint2, uint hint3, uint propertyMask)
        {
            MetaObjectFromNameOperation op = new MetaObjectFromNameOperation(metaType, objectName, hint, hint2, hint3, propertyMask);
            op.Execute(Connection, ConnectionContext);

            if (bThrowOnError && op.MetaObject == null)
            {
                OperationFailed();
            }

            return op.MetaObject;
        }

        // Old:
        private BaseMetaData MetaObjectFromName(MetaType metaType, String objectName, bool bThrowOnError, uint hint)
        {
            return MetaObjectFromName(metaType, objectName, bThrowOnError, hint, 0, 0, 0);
        }

        public BaseMetaData MetaObjectFromName(MetaType metaType, String objectName, bool bThrowOnError)
        {
            return MetaObjectFromName(metaType, objectName, bThrowOnError, 0, 0, 0, 0);
        }

        #endregion

        #region New MetaObjectFromId

        /// <summary>
        /// Unlike MetaObjectFromName, a missing object always raises Failed.
        /// </summary>
        private BaseMetaData MetaObjectFromId(MetaType metaType, uint objectId, uint hint, uint hint2)
        {
            MetaObjectFromIdOperation op = new MetaObjectFromIdOperation(metaType, objectId, hint, hint2);
            op.Execute(Connection, ConnectionContext);

            if (null == op.MetaObject)
            {
                OperationFailed();
            }

            return op.MetaObject;
        }

        // Old:
        private BaseMetaData MetaObjectFromId(MetaType metaType, uint objectId, uint hint)
        {
            return MetaObjectFromId(metaType, objectId, hint, 0);
        }

        private BaseMetaData MetaObjectFromId(MetaType metaType, uint objectId)
        {
            return MetaObjectFromId(metaType, objectId, 0, 0);
        }

        #endregion

        #region New MetaObjectsFromIds

        /// <summary>
        /// Fetches several objects in one request. A null list in the reply raises Failed.
        /// </summary>
        private ArrayList MetaObjectsFromIds(MetaType metaType, uint[] objectIds, uint hint, uint hint2)
        {
            MetaObjectsFromIdsOperation op = new MetaObjectsFromIdsOperation(metaType, objectIds, hint, hint2);

            op.Execute(Connection, ConnectionContext);

            if (null == op.MetaObjects)
            {
                OperationFailed();
            }

            return op.MetaObjects;
        }

        // Old:
        private ArrayList MetaObjectsFromIds(MetaType metaType, uint[] objectIds, uint hint)
        {
            return MetaObjectsFromIds(metaType, objectIds, hint, 0);
        }

        private ArrayList MetaObjectsFromIds(MetaType metaType, uint[] objectIds)
        {
            return MetaObjectsFromIds(metaType, objectIds, 0, 0);
        }

        #endregion

        /// <summary>
        /// Adds, moves or removes a member within a dimension hierarchy by name. The after argument
        /// names a sibling position and weight is the member's weight; the callers shown pass an
        /// empty after.
        /// </summary>
        private void EditChildInHierarchy(MetaOperation operation, HierarchyOperation hierarchyOperation, uint dimensionId,
            String parentName, String childName, String after, double weight)
        {
            EditChildInHierarchyOperation op = new EditChildInHierarchyOperation(operation, hierarchyOperation, dimensionId, parentName, childName, after, weight);
            op.Execute(Connection, ConnectionContext);

            if (OperationResult.NoError != op.Result)
            {
                OperationFailed();
            }
        }

        #region New MetaObjects

        /// <summary>
        /// The MetaObjects overloads all end in the eight-argument version below, with hint3 set to
        /// 0. Shorter forms default fromType to MetaType.Database.
        /// </summary>
        private ArrayList MetaObjects(MetaType metaType, uint startItem, uint itemCount, uint hint, uint hint2, MetaType fromType)
        {
            return MetaObjects(metaType, startItem, itemCount, hint, hint2, 0, 0, fromType);
        }

        private ArrayList MetaObjects(MetaType metaType, uint startItem, uint itemCount, uint hint, uint hint2, uint propertyMask, MetaType fromType)
        {
            return MetaObjects(metaType, startItem, itemCount, hint, hint2, 0, propertyMask, fromType);
        }

        private ArrayList MetaObjects(MetaType metaType, uint startItem, uint itemCount, uint hint)
        {
            return MetaObjects(metaType, startItem, itemCount, hint, 0, MetaType.Database);
        }

        private ArrayList MetaObjects(MetaType metaType, uint startItem, uint itemCount)
        {
            return MetaObjects(metaType, startItem, itemCount, 0, 0, MetaType.Database);
        }

        /// <summary>
        /// Returns the first maxItemCount objects of the type across the whole database.
        /// </summary>
        public ArrayList MetaObjects(MetaType metaType)
        {
            return MetaObjects(metaType, 0, maxItemCount);
        }

        /// <summary>
        /// The reply list is returned as is, with no null check. Callers that enumerate it rely on
        /// the operation always producing a list.
        /// </summary>
        private ArrayList MetaObjects(MetaType metaType, uint startItem, uint itemCount, uint hint, uint hint2, uint hint3, uint propertyMask, MetaType fromType)
        {
            DataRequestOperation op = new DataRequestOperation(metaType, startItem, itemCount, hint, hint2, hint3, propertyMask, fromType);
            op.Execute(Connection, ConnectionContext);

            return op.MetaObjects;
        }

        #endregion

        /// <summary>
        /// Parser errors are returned in the ValidationStatus, not raised. noError is true only
        /// when the server's parser result is valid.
        /// </summary>
        private ValidationStatus CompileFormulas(uint cubeId, String formula)
        {
            CompileFormulasOperation op = new CompileFormulasOperation(cubeId, formula);
            op.Execute(Connection, ConnectionContext);

            ValidationStatus status = new ValidationStatus();

            if (op.ParserError.IsValid)
            {
                status.noError = true;
            }
            else
            {
                status.noError = false;
                status.errorMessage = op.ParserError.Text;
            }

            return status;
        }


        /// <summary>
        /// Same mapping as CompileFormulas, for dependency text.
        /// </summary>
        private ValidationStatus CompileDependencies(uint cubeId, String dependency)
        {
            CompileDependenciesOperation op = new CompileDependenciesOperation(cubeId, dependency);
            op.Execute(Connection, ConnectionContext);

            ValidationStatus status = new ValidationStatus();

            if (op.ParserError.IsValid)
            {
                status.noError = true;
            }
            else
            {
                status.noError = false;
                status.errorMessage = op.ParserError.Text;
            }

            return status;
        }

        /// <summary>
        /// AddItem(Subset) passes a slice id of 0.
        /// </summary>
        private void SaveDimensionSubset(uint sliceId, uint dimensionId, String subsetName)
        {
            SaveDimensionSubsetOperation op = new SaveDimensionSubsetOperation(sliceId, dimensionId, subsetName);
            op.Execute(Connection, ConnectionContext);

            if (OperationResult.NoError != op.Result)
            {
                OperationFailed();
            }
        }

        private void DeleteDimensionSubset(uint dimensionId, String subsetName)
        {
            DeleteDimensionSubsetOperation op = new DeleteDimensionSubsetOperation(dimensionId, subsetName);
            op.Execute(Connection, ConnectionContext);

            if (OperationResult.NoError != op.Result)
            {
                OperationFailed();
            }
        }

        private void AddMemberToSubset(uint dimensionId, String subsetName, String memberName, String insertAfter)
        {
            AddMemberToSubsetOperation op = new AddMemberToSubsetOperation(dimensionId, subsetName, memberName, insertAfter);
            op.Execute(Connection, ConnectionContext);

            if (OperationResult.NoError != op.Result)
            {
                OperationFailed();
            }
        }

        private void DeleteMemberFromSubset(uint dimensionId, String subsetName, String memberName)
        {
            DeleteMemberFromSubsetOperation op = new DeleteMemberFromSubsetOperation(dimensionId, subsetName, memberName);
            op.Execute(Connection, ConnectionContext);

            if (OperationResult.NoError != op.Result)
            {
                OperationFailed();
            }
        }

        /// <summary>
        /// The server decides whether the context's user is an administrator; nothing is cached, so
        /// each check is a round trip.
        /// </summary>
        private bool Administrator()
        {
            AdministratorOperation op = new AdministratorOperation();
            op.Execute(Connection, ConnectionContext);

            return op.Result;
        }

        private bool OperationalAdministrator()
        {
            OperationalAdministratorOperation op = new OperationalAdministratorOperation();
            op.Execute(Connection, ConnectionContext);

            return op.Result;
        }

        private void MustBeAdministrator()
        {
            if (!Administrator())
            {
                SelrotoException.RaiseExceptionFromResource("MustBeAdministrator");
            }
        }

        /// <summary>
        /// Either role passes. The operational-administrator query runs only when the user is not a
        /// full administrator.
        /// </summary>
        private void MustBeAdministratorOrOperationalAdministrator()
        {
            if (!Administrator() && !OperationalAdministrator())
            {
                SelrotoException.RaiseExceptionFromResource("MustBeAdministratorOrOperationalAdministrator");
            }
        }

        private ArrayList SubsetMembers(uint dimensionId, uint sliceId, uint subsetId, uint startItem, uint itemCount)
        {
            SubsetMembersOperation op = new SubsetMembersOperation(dimensionId, sliceId, subsetId, startItem, itemCount);
            op.Execute(Connection, ConnectionContext);

            return op.Members;
        }

        /// <summary>
        /// Checks the local license service only; no server call is made.
        /// </summary>
        private void CheckFeature(Feature feature)
        {
            LicenseService license = LicenseService.Instance();

            if (!license.FeatureEnabled(feature))
            {
                SelrotoException.RaiseExceptionFromResource("LicenseError");
            }
        }

        private XmlNode GetCustomConfiguration()
        {
            return customConfiguration;
        }

        /// <summary>
        /// A user id of 0 in the reply means the credentials were rejected.
        /// </summary>
        private uint ValidateUser(String userName, String password)
        {
            ValidateUserOperation op = new ValidateUserOperation(userName, password);
            op.Execute(Connection, ConnectionContext);

            if (op.UserId == 0)
            {
                SelrotoException.RaiseExceptionFromResource("InvalidCredential");
            }

            return op.UserId;
        }

        private RtInfo GetRtInfo()
        {
            var op = new GetDatabaseRtInfoOperation();
            op.Execute(Connection, ConnectionContext);
            return op.RtInfo;
        }

        private bool IsRtConnectionOpen()
        {
            var op = new IsRtConnectionOpenOperation(RtConnectType.Unspecified);
            op.Execute(Connection, ConnectionContext);
            return op.Result;
        }

        private bool RtMetaRecordsExist()
        {
            var op = new RtMetaRecExistsOperation();
            op.Execute(Connection, ConnectionContext);
            return op.Result;
        }

        private UInt64 GetAssemblyVersion()
        {
            System.Reflection.Assembly assembly = System.Reflection.Assembly.GetExecutingAssembly();
            System.Reflection.AssemblyName assemblyName = assembly.GetName();
            System.Version assemblyVersion = assemblyName.Version;
            return (((UInt64)(UInt16)(assemblyVersion.Major)) << 48) |
                   (((UInt64)(UInt16)(assemblyVersion.Minor)) << 32) |
                   (((UInt64)(UInt16)(assemblyVersion.Build)) << 16) |
                   (UInt16)(assemblyVersion.Revision);
        }

        /// <summary>
        /// A false reply is reported as ServerUserLimit, whatever made the server refuse.
        /// </summary>
        private void ConnectUserToDatabase()
        {
			ConnectUserToDatabaseOperation op = new ConnectUserToDatabaseOperation();
			op.Execute(Connection, ConnectionContext);

			if (! op.Result)
			{
				SelrotoException.RaiseExceptionFromResource("ServerUserLimit");
			}
        }

		/// <summary>
		/// Runs without a context. OpenDatabase calls it before SetVersionOperation and
		/// OpenDbOperation.
		/// </summary>
		private void SetClientType()
		{
			ClientTypeOperation op = new ClientTypeOperation(ClientType.CLIENT);
            op.Execute(Connection, null);

            if (!op.Result)
			{
				OperationFailed();
			}
		}

        /// <summary>
        /// Unknown grid names raise InitializeGridFirst; GridInit is the only method shown that
        /// adds to Grids.
        /// </summary>
        private QuerySlice GetQuerySlice(string gridName)
        {
            if (!Grids.Contains(gridName))
            {
                SelrotoException.RaiseExceptionFromResource("InitializeGridFirst");
            }

            return (QuerySlice)Grids[gridName];
        }

        /// <summary>
        /// Inclusive ranges overlap when either end of the first lies inside the second, or the
        /// first strictly encloses the second. For example, [3,4] and [2,5] match on the first
        /// test, and [2,5] and [3,4] on the third.
        /// </summary>
        private bool Overlap(Api.IndexRange indexRange1, Api.IndexRange indexRange2)
        {
            return (indexRange1.startIndex >= indexRange2.startIndex && indexRange1.startIndex <= indexRange2.stopIndex) ||
                    (indexRange1.stopIndex >= indexRange2.startIndex && indexRange1.stopIndex <= indexRange2.stopIndex) ||
                    (indexRange1.startIndex < indexRange2.startIndex && indexRange1.stopIndex > indexRange2.stopIndex);
        }

        /// <summary>
        /// Turns the wire result into the API type. Each requested point gets its member ids
        /// resolved against the same dimension id list in the same order, plus its Original,
        /// Aggregates, Rollups and Values arrays.
        /// </summary>
        private Api.DrillThroughResult ConvertDrillThroughResult( Api.Cube cube, DrillThroughInfo drillThroughInfo )
        {
            GarroRen.Impl.DrillThroughResult drillThroughResult = new GarroRen.Impl.DrillThroughResult(cube);

            drillThroughResult.AddDimensionsByIDs( drillThroughInfo.DimensionIds);
            for (int i = 0; i < drillThroughInfo.RequestedPoints.Length; i += 1)
            {
                GarroRen.Impl.RequestedPoint rpPoint = new GarroRen.Impl.RequestedPoint(cube);

                rpPoint.AddMembersByIDs( drillThroughInfo.DimensionIds, drillThroughInfo.RequestedPoints[i].MemberIds);

                rpPoint.Original = drillThroughInfo.RequestedPoints[i].Original;
                rpPoint.Aggregates = drillThroughInfo.RequestedPoints[i].Aggregates;
                rpPoint.Rollups = drillThroughInfo.RequestedPoints[i].Rollups;
                rpPoint.Values = drillThroughInfo.RequestedPoints[i].Values;

                drillThroughResult.RequestedPoints.Add(rpPoint);
            }
            return drillThroughResult;

        }

        private ulong GetSelrotoServerVersion()
        {
            Tcp.Operations.GetSoftwareVersionOperation op = new Tcp.Operations.GetSoftwareVersionOperation();
            op.Execute(Connection, ConnectionContext);
            return op.Version;
        }

        /// <summary>
        /// Passing a PrincipalType restricts the match to that type; the overload without a type
        /// accepts any type.
        /// </summary>
        private uint SecurityPrincipalIdFromName(String principalName, PrincipalType type)
        {
            return SecurityPrincipalIdFromName(principalName, (PrincipalType?)type);
        }

        private uint SecurityPrincipalIdFromName(String principalName)
        {
            return SecurityPrincipalIdFromName(principalName, null);
        }
        
        /// <summary>
        /// Fetches every security record and scans them in server order, comparing names without
        /// regard to case. The first record of an allowed type whose name matches wins. No match
        /// raises MetaObjectDoesNotExist.
        /// </summary>
        private uint SecurityPrincipalIdFromName(String principalName, PrincipalType? type)
        {
            ArrayList metaObjects = MetaObjects(MetaType.SecurityGroup);

            foreach (Tcp.DTO.SecurityGroup group in metaObjects)
            {
                if (type != null && group.Type != type)
                {
                    continue;
                }

                if (0 == String.Compare(group.Name, principalName, true))
                {
                    return group.UniqueKey;
                }
            }

            MetaObjectDoesNotExist(MetaType.SecurityGroup, principalName);
            return 0;
        }

        private Tcp.DTO.SecurityGroup SecurityPrincipalFromName(String principalName, PrincipalType type)
        {
            return SecurityPrincipalFromName(principalName, (PrincipalType?)type); 
        }

        private Tcp.DTO.SecurityGroup SecurityPrincipalFromName(String principalName)
        {
            return SecurityPrincipalFromName(principalName, null);
        }

        /// <summary>
        /// Same scan as SecurityPrincipalIdFromName, but returns the whole record so callers can
        /// edit and send it back.
        /// </summary>
        private Tcp.DTO.SecurityGroup SecurityPrincipalFromName(String principalName, PrincipalType? type)
        {
            ArrayList metaObjects = MetaObjects(MetaType.SecurityGroup);

            foreach (Tcp.DTO.SecurityGroup group in metaObjects)
            {
                if (type != null && group.Type != type)
                {
                    continue;
                }

                if (0 == String.Compare(group.Name, principalName, true))
                {
                    return group;
                }
            }

            MetaObjectDoesNotExist(MetaType.SecurityGroup, principalName);
            return null;
        }

        private String SecurityPrincipalNameFromId(uint principalId, PrincipalType type)
        {
            return SecurityPrincipalNameFromId(principalId, (PrincipalType?)type);
        }

        private String SecurityPrincipalNameFromId(uint principalId)
        {
            return SecurityPrincipalNameFromId(principalId, null);
        }

        /// <summary>
        /// Fetches the record by id; MetaObjectFromId raises Failed if it is missing. A type
        /// mismatch raises Failed.
        /// </summary>
        private String SecurityPrincipalNameFromId(uint principalId, PrincipalType? type)
        {
            Tcp.DTO.SecurityGroup group = (Tcp.DTO.SecurityGroup)MetaObjectFromId(MetaType.SecurityGroup, principalId);

            if (type != null && group.Type != type)
            {
                OperationFailed();
                return String.Empty;
            }

            return group.Name;
        }

        /// <summary>
        /// Lists the rules attached to object id under the given meta type and matches names
        /// without regard to case. Unlike the principal lookups, it returns null when nothing
        /// matches.
        /// </summary>
        private DataSecurity DataSecurityFromName(MetaType metaType, uint id, String name)
        {
            ArrayList dataSecurityRules = MetaObjects(MetaType.DataSecurity, 0, maxItemCount, id, 0, metaType);

            foreach (DataSecurity dataSecurity in dataSecurityRules)
            {
                if (0 == String.Compare(dataSecurity.Name, name, true))
                {
                    return dataSecurity;
                }
            }

            return null;
        }

        private void AddSecurityPrincipal(String principalName, String password, String description, PrincipalType type, uint? adminId)
        {
            AddSecurityPrincipal(principalName, password, description, type, adminId, false);
        }

        /// <summary>
        /// isNewDB skips the role check; CreateDatabase uses this to add the first principals
        /// before any administrator exists. A principal of the same type whose name differs only in
        /// case counts as a duplicate.
        /// </summary>
        private void AddSecurityPrincipal(String principalName, String password, String description, PrincipalType type,
            uint? adminId, bool isNewDB)
        {
            if (!isNewDB) MustBeAdministratorOrOperationalAdministrator();

            ArrayList metaObjects = MetaObjects(MetaType.SecurityGroup);

            foreach (Tcp.DTO.SecurityGroup group in metaObjects)
            {
                if (group.Type == type && 0 == String.Compare(group.Name, principalName, true))
                {
                    MetaObjectExists(MetaType.SecurityGroup, principalName);
                }
            }

            Tcp.DTO.SecurityGroup principal = new Tcp.DTO.SecurityGroup();
            principal.Name = principalName;

            // CreateDatabase passes fixed ids for the factory principals. Every other caller
            // passes null and gets a server-generated key.
            principal.UniqueKey = adminId.HasValue ? adminId.Value : GenerateUniqueKey();
            HashAlgorithm hasher = new HashAlgorithm();
            // Only the hash is sent to the server. Groups are added with String.Empty as the
            // password, so they store the hash of the empty string.
            principal.Password = hasher.ComputeHash(password);
            principal.Description = description;
            principal.Type = type;

            EditMetaObject(MetaType.SecurityGroup, MetaOperation.Added, 0, principal);

            // Inside a transaction the new record is left pending for CommitTransaction; otherwise
            // it is committed at once.
            if (InTransaction)
            {
                AddTransactionObject(MetaType.SecurityGroup, principal.UniqueKey);
            }
            else
            {
                UpdateMetaObject(MetaType.SecurityGroup, principal.UniqueKey);
            }
        }

        /// <summary>
        /// Open, edit, commit cycle on the principal's record. The name is changed on the fetched
        /// copy and sent whole as a Modified record.
        /// </summary>
        private void ChangeSecurityPrincipalName(String oldName, String newName, PrincipalType type)
        {
            MustBeAdministratorOrOperationalAdministrator();

            Tcp.DTO.SecurityGroup group = SecurityPrincipalFromName(oldName, type);

            // The record is opened only if this session does not already have it editable. The key
            // is then registered so CommitTransaction or CancelTransaction will reach it.
            if (!IsEditable(MetaType.SecurityGroup, group.UniqueKey))
            {
                OpenMetaObject(MetaType.SecurityGroup, group.UniqueKey);
                AddTransactionObject(MetaType.SecurityGroup, group.UniqueKey);
            }

            try
            {
                group.Name = newName;
                EditMetaObject(MetaType.SecurityGroup, MetaOperation.Modified, group.UniqueKey, group);

                if (!InTransaction)
                {
                    UpdateMetaObject(MetaType.SecurityGroup, group.UniqueKey);
                }
            }
            catch
            {
                CancelMetaObject(MetaType.SecurityGroup, group.UniqueKey);
                throw;
            }
        }

        /// <summary>
        /// Same open, edit, commit cycle as ChangeSecurityPrincipalName, changing only the
        /// description.
        /// </summary>
        private void ChangeSecurityPrincipalDescription(String principalName, String description, PrincipalType type)
        {
            MustBeAdministratorOrOperationalAdministrator();

            Tcp.DTO.SecurityGroup group = SecurityPrincipalFromName(principalName, type);

            if (!IsEditable(MetaType.SecurityGroup, group.UniqueKey))
            {
                OpenMetaObject(MetaType.SecurityGroup, group.UniqueKey);
                AddTransactionObject(MetaType.SecurityGroup, group.UniqueKey);
            }

            try
            {
                group.Description = description;
                EditMetaObject(MetaType.SecurityGroup, MetaOperation.Modified, group.UniqueKey, group);

                if (!InTransaction)
                {
                    UpdateMetaObject(MetaType.SecurityGroup, group.UniqueKey);
                }
            }
            catch
            {
                CancelMetaObject(MetaType.SecurityGroup, group.UniqueKey);
                throw;
            }
        }
        
        /// <summary>
        /// Looks the principal up by name and type first, so an unknown name fails with
        /// MetaObjectDoesNotExist before the protected-id checks run.
        /// </summary>
        private void DeleteSecurityPrincipal(String principalName, PrincipalType type)
        {
            MustBeAdministratorOrOperationalAdministrator();

            Tcp.DTO.SecurityGroup group = SecurityPrincipalFromName(principalName, type);

            // The factory administrator user, administrator group and operational administrator
            // group cannot be deleted by id, whatever they have been renamed to.
            if (PrincipalType.User == type && administratorUserId == group.UniqueKey)
            {
                SelrotoException.RaiseExceptionFromResource("CannotDeleteAdministratorUser");
            }

            if (PrincipalType.Group == type && administratorGroupId == group.UniqueKey)
            {
                SelrotoException.RaiseExceptionFromResource("CannotDeleteAdministratorGroup");
            }

            if (PrincipalType.Group == type && operationalAdministratorGroupId == group.UniqueKey)
            {
                SelrotoException.RaiseExceptionFromResource("CannotDeleteOperationalAdministratorGroup");
            }

            if (!IsEditable(MetaType.SecurityGroup, group.UniqueKey))
            {
                OpenMetaObject(MetaType.SecurityGroup, group.UniqueKey);
                AddTransactionObject(MetaType.SecurityGroup, group.UniqueKey);
            }

            try
            {
                EditMetaObject(MetaType.SecurityGroup, MetaOperation.Deleted, group.UniqueKey, group);

                if (!InTransaction)
                {
                    UpdateMetaObject(MetaType.SecurityGroup, group.UniqueKey);
                }
            }
            catch
            {
                CancelMetaObject(MetaType.SecurityGroup, group.UniqueKey);
                throw;
            }
        }

        /// <summary>
        /// Resolves the user name through IdFromNameOperation on SecurityGroup records, then asks
        /// the server whether that id belongs to the administrator group.
        /// </summary>
        private bool AdministratorGroupMember(String userName)
        {
            uint userId = ObjectIdFromName(MetaType.SecurityGroup, userName);
            AdministratorGroupMemberOperation op = new AdministratorGroupMemberOperation(userId);
            op.Execute(Connection, ConnectionContext);
            return op.Result;
        }

        /// <summary>
        /// Returns the exception without throwing it, so callers can write "throw
        /// CreateSelrotoException(id)".
        /// </summary>
        private SelrotoException CreateSelrotoException(String id)
        {
            return SelrotoException.ExceptionFromResource(id);
        }

        private SelrotoException CreateNotImplementedException()
        {
            return CreateSelrotoException("NotImplemented");
        }

        /// <summary>
        /// Each element is cast to int. In an unchecked context values above int.MaxValue wrap to
        /// negative; for example 4294967295 becomes -1.
        /// </summary>
        private int[] uintA2intA(uint[] uiArray)
        {
            int[] i = new int[uiArray.Length];
            for (int j = 0; j < uiArray.Length; j++)
            {
                i[j] = (int)uiArray[j];
            }

            return i;
        }

        private uint[] intA2uintA(int[] iArray)
        {
            uint[] ui = new uint[iArray.Length];
            iArray.CopyTo(ui, 0);
            return ui;
        }

        #endregion;

        #region Server helper methods

        /// <summary>
        /// OpenServer names a database on the server and OpenFile names a file; the other argument
        /// is always String.Empty.
        /// </summary>
        public void OpenServer(String fullHost, String DatabaseName, String userName, String password)
        {
            OpenDatabase(fullHost, DatabaseName, String.Empty, userName, password);
        }

        public void OpenFile(String fullHost, String fileName, String userName, String password)
        {
            OpenDatabase(fullHost, String.Empty, fileName, userName, password);
        }

        /// <summary>
        /// The order matters: TCP connect, client type, client version, open database, adopt the
        /// server's context, security check, license checks, user validation, user connect, then
        /// the replication connection. Any failure clears Connection and ConnectionContext before
        /// rethrowing, so the proxy reads as not connected.
        /// </summary>
        private void OpenDatabase(String fullHost, String DatabaseName, String fileName, String userName, String password)
        {
            try
            {
                String machineName;
                String instanceName;
                ParseServerName(fullHost, out machineName, out instanceName);

                try
                {
                    // The port comes from GetServerPort, which may query the resolution service
                    // when an instance name is given.
                    Connection = new TcpConnection(machineName, GetServerPort(machineName, instanceName));
                }
                catch (Exception e)
                {
                    // The socket error's message is passed along with the CannotConnect resource
                    // id.
                    SelrotoException.RaiseExceptionFromResource(e.Message, "CannotConnect");
                }

                // This first context carries the raw credentials; on success OpenDbOperation
                // replaces it with the server's own context.
                ConnectionContext = new ConnectionContext(fullHost, DatabaseName, userName, password);

                // A file name is set only when one is given, which is how OpenFile differs from
                // OpenServer.
                if (fileName != null && fileName.Length > 0)
                {
                    ConnectionContext.FileName = fileName;
                }

                SetClientType();

                SetVersionOperation setVersionOp = new SetVersionOperation(GetAssemblyVersion());
                setVersionOp.Execute(Connection, ConnectionContext);

                OpenDbOperation op = new OpenDbOperation();
                op.Execute(Connection, ConnectionContext);

                // On success the server's context replaces the local one; every later operation
                // sends that context.
                if (OperationResult.NoError == op.Result)
                {
                    ConnectionContext = op.NewContext;
                }
                else if (OperationResult.IncompatibleServerException == op.Result)
                {
                    IncompatibleServer();
                }
                else if (OperationResult.MetadataNoFileException == op.Result)
                {
                    DatabaseNotOpen(ConnectionContext.DatabaseName);
                }
                else
                {
                    OperationFailed();
                }

                OlapIsSecureDatabaseOperation op1 = new OlapIsSecureDatabaseOperation();
                op1.Execute(Connection, ConnectionContext);

                try
                {
                    // The reply is cast inside the try, so a missing or non-boolean result becomes
                    // Failed.
                    this.ConnectionContext.DatabaseHasSecurity = (bool)op1.Result;
                }
                catch
                {
                    OperationFailed();
                }
                // A secure database needs the Security license feature before credentials are
                // checked.
                if (ConnectionContext.DatabaseHasSecurity)
                {
                    this.CheckFeature(Feature.Security);
                }

                if (this.ConnectionContext.DatabaseHasSecurity)
                {
                    // Credentials are validated only for a secure database. An open database keeps
                    // the context's default user id.
                    this.ConnectionContext.UserId = this.ValidateUser(userName, password);
                }

                // Marked open before ConnectUserToDatabase, so that call already runs against an
                // open context.
                this.ConnectionContext.OpenConnection = true;

                // Connect user to the database
                this.ConnectUserToDatabase();

                // The ReplicationServer license is always required. Of the replication failures,
                // only the user limit is raised; any other failed replication connect is ignored
                // and the open still succeeds.
                this.CheckFeature(Feature.ReplicationServer);
                {
                    OpenRtConnectionOperation rtOp = new OpenRtConnectionOperation();
                    rtOp.Execute(Connection, ConnectionContext);
                    if (!rtOp.Result && rtOp.RtResult == RtResult.ExceededMaxNumberOfUsers)
                    {
                        SelrotoException.RaiseExceptionFromResource("ReplicationServerUserLimit");
                    }
                }
            }
            catch
            {
                // Resets the session's connection and context so a failed open leaves nothing half
                // set up.
                this.Connection = null;
                this.ConnectionContext = null;
                throw;
            }

        }

        #endregion

        #region Server methods

        /// <summary>
        /// Runs without a context and names the database explicitly, taking the name from the
        /// current context.
        /// </summary>
        public void Save()
        {
            SaveDbOperation op = new SaveDbOperation(ConnectionContext.DatabaseName);
            op.Execute(Connection, null);

            if (!op.Result)
            {
                OperationFailed();
            }
        }

        public void Backup()
        {
            BackupDatabaseOperation op = new BackupDatabaseOperation();
            op.Execute(Connection, ConnectionContext);
            if (!op.Success)
            {
                OperationFailed();
            }
        }

        #endregion

        #region Dimension methods

        /// <summary>
        /// A reply equal to invalidLevel fails; otherwise the level is returned as int.
        /// </summary>
        public int DimensionMaxLevel(String dimensionName)
        {
            OlapDimMaxLevelOperation op = new OlapDimMaxLevelOperation(dimensionName);
            op.Execute(Connection, ConnectionContext);

            if (invalidLevel == op.MaxLevel)
            {
                OperationFailed();
            }

            return (int)op.MaxLevel;
        }

        #endregion

        #region Alias group methods

        [Obsolete]
        public int AliasGroupCount(String dimensionName)
        {
            // Resolves the dimension id first, then counts alias groups scoped to it.
            uint dimensionId = ObjectIdFromName(MetaType.Dimension, dimensionName);

            return (int)MetaObjectCount(MetaType.AliasGroup, dimensionId);
        }

        [Obsolete]
        public String AliasGroupName(String dimensionName, int aliasGroupIndex)
        {
            // The index is cast to uint, so -1 becomes 4294967295. The server's empty-name reply
            // raises Failed.
            OlapAliasGroupOperation op = new OlapAliasGroupOperation(dimensionName, (uint)aliasGroupIndex);
            op.Execute(Connection, ConnectionContext);

            if (String.Empty == op.AliasGroupName)
            {
                OperationFailed();
            }

            return op.AliasGroupName;
        }

        [Obsolete]
        public int AliasGroupIdFromName(String dimensionName, String aliasGroupName)
        {
            uint dimensionId = ObjectIdFromName(MetaType.Dimension, dimensionName);
            // The alias group lookup is scoped by the dimension id passed as the hint.
            return (int)ObjectIdFromName(MetaType.AliasGroup, aliasGroupName, dimensionId);
        }

        #endregion

        #region Table methods

        /// <summary>
        /// Returns the cube's dimensions as full metadata, in the cube's own dimension order, in
        /// one MetaObjectsFromIds request.
        /// </summary>
        protected ArrayList GetCubeDimensions(String cubeName)
        {
            Tcp.DTO.Cube cube = (Tcp.DTO.Cube)MetaObjectFromName(MetaType.Cube, cubeName, true);

            uint[] dimensionIds = new uint[cube.CubeDimensions.Length];

            for (int i = 0; i < dimensionIds.Length; ++i)
            {
                dimensionIds[i] = cube.CubeDimensions[i].DimensionId;
            }

            return MetaObjectsFromIds(MetaType.Dimension, dimensionIds);
        }

        /// <summary>
        /// Sends, for each table dimension, its member names joined by tabs, plus its axis
        /// position. It then pairs each returned value with a fact point. The two loops differ only
        /// in how error values consume fact points.
        /// </summary>
        public Api.FactData[] TableReadData(String cubeName, ref TableDimension[] tableDimensions)
        {
            String[] strings = new String[tableDimensions.Length];

            AxisType[] fieldTypes = new AxisType[tableDimensions.Length];

            for (int i = 0; i < tableDimensions.Length; ++i)
            {
                String[] memberNames = tableDimensions[i].memberNames;

                StringBuilder sb = new StringBuilder();

                for (int j = 0; j < memberNames.Length; ++j)
                {
                    String name = memberNames[j];

                    if (j > 0)
                    {
                        sb.Append('\t');
                    }

                    // Empty or null names are sent as a single space so tab positions stay
                    // aligned. For example, ["A", "", "B"] becomes "A\t \tB".
                    if (!String.IsNullOrEmpty(name))
                    {
                        sb.Append(name);
                    }
                    else
                    {
                        sb.Append(' ');
                    }
                }

                strings[i] = sb.ToString();

                fieldTypes[i] = tableDimensions[i].fieldPosition;
            }

            OlapTableOperation op = new OlapTableOperation(cubeName, strings, fieldTypes);
            op.Execute(Connection, ConnectionContext);

            Api.FactData[] data = new Api.FactData[op.Values.Length];

            // When the counts match, every value has its own fact point at the same index. Error
            // values are converted from the value itself and their fact point is skipped.
            if (op.Values.Length == op.FactPoints.Length)
            {
                int iValueIndex = 0;
                int iFactPointIndex = 0;

                while (iValueIndex < op.Values.Length)
                {
                    Tcp.DTO.Value value = op.Values[iValueIndex]; 

                    if (Tcp.DTO.ValueType.ERR == value.Type)
                    {
                        data[iValueIndex] = Converter.Convert(value);
                    }
                    else
                    {
                        Tcp.DTO.FactData factData = (Tcp.DTO.FactData)op.FactPoints[iFactPointIndex];
                        data[iValueIndex] = Converter.Convert(factData);
                    }

                    iValueIndex++;
                    iFactPointIndex++;
                }
            }
            else
            {
                // With fewer fact points than values, an error value consumes a fact point only
                // when that point is also an error with the same status code. For example, values
                // [ERR 5, ok] with points [f(ok)] yield the error, then f.
                int iValueIndex = 0;
                int iFactPointIndex = 0;

                while (iValueIndex < op.Values.Length)
                {
                    Tcp.DTO.Value value = op.Values[iValueIndex];

                    if (Tcp.DTO.ValueType.ERR == value.Type)
                    {
                        data[iValueIndex] = Converter.Convert(value);

                        if (iFactPointIndex < op.FactPoints.Length)
                        {
                            FactPoint factPoint = op.FactPoints[iFactPointIndex];

                            if (Tcp.DTO.ValueType.ERR == factPoint.Value.Type)
                            {
                                // Both error values are cast to int to compare their status codes.
                                int iStatusCode = (int)value;
                                int iFactStatusCode = (int)factPoint.Value;

                                if (iStatusCode == iFactStatusCode)
                                {
                                    iFactPointIndex++;
                                }
                            }
                        }
                    }
                    else
                    {
                        Tcp.DTO.FactData factData = (Tcp.DTO.FactData)op.FactPoints[iFactPointIndex];
                        data[iValueIndex] = Converter.Convert(factData); 
                        iFactPointIndex++;
                    }

                    iValueIndex++;
                }
            }

            return data;
        }

        #endregion

        #region External database methods

        /// <summary>
        /// With saveChanges, any pending transaction is committed and the database saved before
        /// closing. A local database is closed on the server; otherwise only this user is
        /// disconnected. The session is disposed in every case.
        /// </summary>
        public void Close(bool saveChanges)
        {
            try
            {
                if (saveChanges)
                {
                    CommitTransaction();
                    Save();
                }

                if (ConnectionContext.IsLocalDatabase)
                {
                    CloseDbOperation op = new CloseDbOperation();

                    op.Execute(Connection, ConnectionContext);

                    if (!op.IsClosed)
                    {
                        OperationFailed();
                    }
                }
                else
                {
                    DisconnectUserToDatabaseOperation op = new DisconnectUserToDatabaseOperation();

                    op.Execute(Connection, ConnectionContext);
                }
            }
            finally
            {
                CurrentSession.Dispose();
            }
        }
        #endregion

        #region Ping methods

        /// <summary>
        /// Uses a cheap name-to-id lookup of the database name as a round trip. An end-of-stream
        /// error, or an IOException wrapping a SocketException, means the link is gone and returns
        /// false. Other IO errors and all other exceptions propagate.
        /// </summary>
        public bool Ping()
        {
            try
            {
                IdFromNameOperation op = new IdFromNameOperation(MetaType.UnDefined, 0, ConnectionContext.DatabaseName);
                op.Execute(Connection, ConnectionContext);
            }
            catch (EndOfStreamException)
            {
                return false;
            }
            catch (IOException exception)
            {
                if (exception.InnerException is System.Net.Sockets.SocketException)
                {
                    return false;
                }

                throw exception;
            }

            return true;
        }

        #endregion

        #region Database methods

        /// <summary>
        /// Each read asks the server again; nothing is cached on the proxy.
        /// </summary>
        public bool IsSecureDatabase
        {
            get
            {
                OlapIsSecureDatabaseOperation op = new OlapIsSecureDatabaseOperation();
                op.Execute(Connection, ConnectionContext);
                bool bResult = false;
                try
                {
                    bResult = (bool)op.Result;
                }
                catch
                {
                    OperationFailed();
                }
                return bResult;
            }

            set
            {
                MustBeAdministratorOrOperationalAdministrator();

                if (value)
                {
                    if (!IsSecureDatabase)
                    {
                        // The record is fetched first so the delete request can send it back
                        // whole.
                        Tcp.DTO.SecurityGroup noSecurity = (Tcp.DTO.SecurityGroup)MetaObjectFromId(MetaType.SecurityGroup, noSecurityId);

                        // Let the server open it for us
                        OpenMetaObject(MetaType.SecurityGroup, noSecurityId);

                        // Let the server remove it for us.
                        EditMetaObject(MetaType.SecurityGroup, MetaOperation.Deleted, noSecurityId, noSecurity);

                        // Update and close
                        UpdateMetaObject(MetaType.SecurityGroup, noSecurityId);
                    }
                }
                else
                {
                    if (IsSecureDatabase)
                    {
                        Tcp.DTO.SecurityGroup noSecurity = new Tcp.DTO.SecurityGroup();
                        noSecurity.Type = PrincipalType.Neither;
                        noSecurity.UniqueKey = noSecurityId;

                        // Let the server create it for us
                        EditMetaObject(MetaType.SecurityGroup, MetaOperation.Added, noSecurityId, noSecurity);

                        // Update and close
                        UpdateMetaObject(MetaType.SecurityGroup, noSecurityId);
                    }
                }
            }
        }

        /// <summary>
        /// Restricted to administrators and operational administrators. The server's reply is cast
        /// inside the try, so a non-boolean result becomes Failed.
        /// </summary>
        public bool CanAddDimensionsAndCubes(String principalName)
        {
            this.MustBeAdministratorOrOperationalAdministrator();

            OlapCanAddDimensionsAndCubesOperation op = new OlapCanAddDimensionsAndCubesOperation(principalName);
            op.Execute(Connection, ConnectionContext);
            bool bResult = false;
            try
            {
                bResult = (bool)op.Result;
            }
            catch
            {
                OperationFailed();
            }
            return bResult;
        }

        /// <summary>
        /// The server returns member names as one semicolon-separated string. For example,
        /// "North;South" becomes ["North", "South"]. A null reply fails the cast or the split
        /// inside the try and becomes Failed.
        /// </summary>
        public String[] FactSecurityRangeMembers(String cubeName, int rangeIndex, int dimensionIndex)
        {
            MustBeAdministrator();

            OlapFactSecurityRangeMembersOperation op = new OlapFactSecurityRangeMembersOperation(cubeName, (uint)rangeIndex, (uint)dimensionIndex);
            op.Execute(Connection, ConnectionContext);
            String[] result = null;
            try
            {
                char[] sep = { ';' };
                result = ((String)op.MemberNames).Split(sep);
            }
            catch
            {
                OperationFailed();
            }
            return result;
        }

        /// <summary>
        /// The index arguments are cast to uint as in FactSecurityRangeMembers. A non-uint reply
        /// becomes Failed.
        /// </summary>
        public int FactSecurityMemberCount(String cubeName, int rangeIndex, int dimensionIndex)
        {
            MustBeAdministrator();

            OlapFactSecurityMemberCountOperation op = new OlapFactSecurityMemberCountOperation(cubeName, (uint)rangeIndex, (uint)dimensionIndex);
            op.Execute(Connection, ConnectionContext);
            uint uiResult = 0;
            try
            {
                uiResult = (uint)op.Count;
            }
            catch
            {
                OperationFailed();
            }
            return (int)uiResult;
        }

        public String FactSecurityMemberName(String cubeName, int rangeIndex, int dimensionIndex, int memberIndex)
        {
            MustBeAdministrator();

            OlapFactSecurityMemberOperation op = new OlapFactSecurityMemberOperation(cubeName, (uint)rangeIndex,
                                                                                     (uint)dimensionIndex,
                                                                                     (uint)memberIndex);
            op.Execute(Connection, ConnectionContext);
            String result = String.Empty;
            try
            {
                result = (String)op.MemberName;
            }
            catch
            {
                OperationFailed();
            }
            return result;
        }

        /// <summary>
        /// The reply is not checked; a server refusal passes silently.
        /// </summary>
        public void SetTransactionLogging(String DatabaseName, bool logTransactions)
        {
            SetTransactionLoggingOperation op = new SetTransactionLoggingOperation(DatabaseName, logTransactions);
            op.Execute(Connection, ConnectionContext);
        }

        /// <summary>
        /// Every exception from the request is swallowed. Both outputs stay null unless the reply
        /// carries both the cube list and the user list.
        /// </summary>
        public void GetTransactionLogLists(String DatabaseName, out String[] Cubes, out String[] Users)
        {
            GetTransactionLogListsOperation op

                = null;
            Cubes = null;
            Users = null;

            try
            {
                op = new GetTransactionLogListsOperation(DatabaseName);
                op.Execute(Connection, ConnectionContext);
            }
            catch (Exception)
            {

            }

            if (op != null && op.Cubes != null && op.UserNames != null)
            {
                Cubes = op.Cubes;
                Users = op.UserNames;
            }
        }
        #endregion

        #region Transaction methods

        /// <summary>
        /// Only sets the flag and always returns true; nothing is sent to the server until objects
        /// are edited.
        /// </summary>
        public bool StartTransaction()
        {
            InTransaction = true;

            return true;
        }

        /// <summary>
        /// Updates each recorded object in order. One failure does not stop the rest; it only makes
        /// the result false. State is cleared either way. Calling this outside a transaction
        /// returns false and does nothing.
        /// </summary>
        public bool CommitTransaction()
        {
            bool ret;

            if (InTransaction)
            {
                ret = true;

                foreach (TransactionObject transObject in TransactionObjects)
                {
                    try
                    {
                        UpdateMetaObject(transObject.MetaType, transObject.ObjectId);
                    }
                    catch
                    {
                        ret = false;
                    }
                }

                InTransaction = false;
                TransactionObjects = null;
            }
            else
            {
                ret = false;
            }

            return ret;
        }

        /// <summary>
        /// Mirror of CommitTransaction, cancelling each recorded object instead of updating it.
        /// </summary>
        public bool CancelTransaction()
        {
            bool ret;

            if (InTransaction)
            {
                ret = true;

                foreach (TransactionObject transObject in TransactionObjects)
                {
                    try
                    {
                        CancelMetaObject(transObject.MetaType, transObject.ObjectId);
                    }
                    catch
                    {
                        ret = false;
                    }
                }

                InTransaction = false;
                TransactionObjects = null;
            }
            else
            {
                ret = false;
            }

            return ret;
        }

        #endregion

        #region Change Password methods

        public void ChangePassword(String userName, String oldPassword, String newPassword)
        {
            //Check for invalid password first
            //This is currently coded for valid passwords > 7
            if (newPassword.Length < 8)
                    OperationFailed();

            // Validate old password and name first
            ValidateUser(userName, oldPassword);

            // The old password is checked before the record is fetched. An unknown user therefore
            // fails with InvalidCredential, not with Failed.
            Tcp.DTO.SecurityGroup user = (Tcp.DTO.SecurityGroup)MetaObjectFromName(MetaType.SecurityGroup, userName, true);

            // Open it but don't check security
            OpenMetaObject(MetaType.SecurityGroup, user.UniqueKey, false);

            try
            {
                // The new password is hashed on the client the same way AddSecurityPrincipal does.
                // The change is committed at once even inside a transaction.
                HashAlgorithm hasher = new HashAlgorithm();
                user.Password = hasher.ComputeHash(newPassword);
                EditMetaObject(MetaType.SecurityGroup, MetaOperation.Modified, user.UniqueKey, user);
                UpdateMetaObject(MetaType.SecurityGroup, user.UniqueKey);
            }
            catch
            {
                CancelMetaObject(MetaType.SecurityGroup, user.UniqueKey);
                throw;
            }
        }
        #endregion

        #region Dimension property group methods

        [Obsolete]
        public String PropertyGroupName(String dimensionName, int propertyGroupIndex)
        {
            // The group index is cast to uint. The string result is cast inside the try, so a
            // non-string reply becomes Failed.
            OlapPropertyGrpOperation op = new OlapPropertyGrpOperation(dimensionName, (uint)propertyGroupIndex);
            op.Execute(Connection, ConnectionContext);
            String result = String.Empty;
            try
            {
                result = (String)op.PropertyGroupName;
            }
            catch
            {
                OperationFailed();
            }
            return result;
        }

        [Obsolete]
        public int PropertyGroupCount(String dimensionName)
        {
            // A non-uint reply becomes Failed; otherwise the count is returned as int.
            OlapPropertyGrpCntOperation op = new OlapPropertyGrpCntOperation(dimensionName);
            op.Execute(Connection, ConnectionContext);
            uint uiResult = 0;
            try
            {
                uiResult = (uint)op.PropertyGroupCount;
            }
            catch
            {
                OperationFailed();
            }
            return (int)uiResult;
        }
        
        [Obsolete]
        public uint PropertyGroupIdFromName(String dimensionName, String propertyGroupName)
        {
            // Resolves the dimension id first, then scopes the property group lookup to it.
            uint dimensionId = ObjectIdFromName(MetaType.Dimension, dimensionName);

            return ObjectIdFromName(MetaType.PropertyGroup, propertyGroupName, dimensionId);
        }
        #endregion	

        #region Slice methods

        /// <summary>
        /// The slice queries below share one pattern: run the server operation, cast its loosely
        /// typed result inside a try, and map any cast error to Failed.
        /// </summary>
        public int SliceFieldDimensionCount(String cubeName, String sliceName, AxisType fieldPosition)
        {
            OlapSliceAxisCountOperation op = new OlapSliceAxisCountOperation(cubeName, sliceName, fieldPosition);
            op.Execute(Connection, ConnectionContext);

            uint iResult = 0;

            try
            {
                iResult = (uint)op.AxisCount;
            }
            catch
            {
                OperationFailed();
            }

            return (int)iResult;
        }

        public String SliceFieldDimensionName(String cubeName, String sliceName, AxisType fieldPosition, int dimensionIndex)
        {
            OlapSliceAxisDimensionNameOperation op = new OlapSliceAxisDimensionNameOperation(cubeName, sliceName, fieldPosition, (uint)dimensionIndex);
            op.Execute(Connection, ConnectionContext);

            String result = String.Empty;

            try
            {
                result = (String)op.DimensionName;
            }
            catch
            {
                OperationFailed();
            }

            return result;
        }

        public String SlicePageMemberName(String cubeName, String sliceName, String dimensionName)
        {
            OlapSlicePageMemberOperation op = new OlapSlicePageMemberOperation(cubeName, sliceName, dimensionName);
            op.Execute(Connection, ConnectionContext);

            String result = String.Empty;

            try
            {
                result = (String)op.MemberName;
            }
            catch
            {
                OperationFailed();
            }

            return result;
        }

        public String SliceSubsetName(String cubeName, String sliceName, String dimensionName)
        {
            OlapSliceSubsetNameOperation op = new OlapSliceSubsetNameOperation(cubeName, sliceName, dimensionName);
            op.Execute(Connection, ConnectionContext);
            String result = String.Empty;
            try
            {
                result = (String)op.SubsetName;
            }
            catch
            {
                OperationFailed();
            }
            return result;
        }
        #endregion

        #region Reserved Characters Methods

        /// <summary>
        /// Sets on the server whether names with reserved characters are accepted for this session.
        /// A false reply raises Failed. CreateDatabase enables this before adding the factory
        /// principals.
        /// </summary>
        public void AllowReservedCharacters(bool allowReservedCharacters)
        {
            SetIgnoreResCharsOperation op = new SetIgnoreResCharsOperation(allowReservedCharacters);
            op.Execute(Connection, ConnectionContext);

            if (!op.Result)
            {
                OperationFailed();
            }
        }

        #endregion

        #region Replication methods

        /// <summary>
        /// Synchronization needs the database offline for replication and a replication connection
        /// already open.
        /// </summary>
        public bool CanSynchronizeWithReplicationServer()
        {
            var rtInfo = GetRtInfo();

            return rtInfo.Offline && IsRtConnectionOpen();
        }

        /// <summary>
        /// Returns quietly when synchronization is impossible or there are no replication records.
        /// Only then does it read the log table, without checking the result.
        /// </summary>
        public void SynchronizeWithReplicationServer()
        {
            if (!CanSynchronizeWithReplicationServer())
            {
                return;
            }
            if (!RtMetaRecordsExist())
            {
                return;
            }

            var op = new ReadFromLogTableOperation();
            op.Execute(Connection, ConnectionContext);
            return;
        }

        #endregion

        #region Grid methods

        /// <summary>
        /// Each grid gets a cloned context with a new ObjectReference, so its server-side query
        /// stays apart from others on the same connection. The grid is stored only after SetEdges
        /// succeeds. Any non-Selroto exception becomes the generic Failed error.
        /// </summary>
        public GridMetrics GridInit(String gridName, String cubeName, ref PageDimension[] pages, ref ColumnRowDimension[] columns,
            ref ColumnRowDimension[] rows, bool hierarchyView, String sliceName, bool hideEmptyRows, bool hideEmptyColumns,
            String rowConstraints, String columnConstraints)
        {
            GridMetrics gridMetrics = new GridMetrics();

            try
            {
                // Raises GridExists, a SelrotoException, so the first catch lets it through
                // unchanged.
                if (Grids.Contains(gridName))
                {
                    GridExists(gridName);
                }

                uint cubeId = ObjectIdFromName(MetaType.Cube, cubeName);

                ConnectionContext connCtxt = (ConnectionContext)ConnectionContext.Clone();
                connCtxt.ObjectReference = ApplicationUniqueId.Next;
 
                QuerySlice querySlice = new QuerySlice(Connection, connCtxt, cubeId, pages, columns, rows,
                    hierarchyView, sliceName, hideEmptyRows, hideEmptyColumns, rowConstraints, columnConstraints );

                querySlice.SetEdges();

                // Row and column counts are the spans of the edges built by SetEdges, cast to int.
                gridMetrics.rowCount = (int)querySlice.RowEdge.Span;
                gridMetrics.columnCount = (int)querySlice.ColumnEdge.Span;

                Grids.Add(gridName, querySlice);
            }
            catch (SelrotoException)
            {
                throw;
            }
            catch
            {
                OperationFailed();
            }
            return gridMetrics;
        }

        /// <summary>
        /// Disposes the grid's server-side query before removing the name. An unknown name raises
        /// InitializeGridFirst and nothing is removed.
        /// </summary>
        public void GridFree(String gridName)
        {
            QuerySlice querySlice = GetQuerySlice(gridName);

            querySlice.Dispose();

            Grids.Remove(gridName);
        }

        [Obsolete]
        public int MemberLevel(String dimensionName, String memberName)
        {
            // Uses the dimension and member names. A reply equal to invalidLevel raises Failed.
            OlapMemberLevelOperation op = new OlapMemberLevelOperation(dimensionName, memberName);
            op.Execute(Connection, ConnectionContext);

            if (invalidLevel == op.MemberLevel)
            {
                OperationFailed();
            }

            return (int)op.MemberLevel;
        }

        /// <summary>
        /// For each column-edge dimension, returns one entry per displayed index inside indexRange.
        /// The first index of each label is marked firstInGroup and later indexes repeat it
        /// unmarked. Each overlapping label costs two server round trips: one for the member record
        /// and one for its level.
        /// </summary>
        public GridDimension[] GridColumnDimensionMembers(String gridName, Api.IndexRange indexRange)
        {
            QuerySlice querySlice = GetQuerySlice(gridName);

            GridDimension[] gDimensions = new GridDimension[querySlice.ColumnEdge.Dimensions.Length];

            for (int j = 0; j < querySlice.ColumnEdge.Dimensions.Length; j++)
            {
                gDimensions[j] = new GridDimension();

                // Dimension names are fetched one round trip at a time, once per edge dimension,
                // even when no label overlaps.
                gDimensions[j].dimensionName = ObjectNameFromId(MetaType.Dimension, querySlice.ColumnEdge.Dimensions[j].DimensionId);

                ArrayList gMemberList = new ArrayList();

                foreach (global::selroTo.Tcp.DTO.Label label in querySlice.ColumnEdge.Dimensions[j].Labels)
                {
                    global::selroTo.Api.IndexRange index1 = Converter.Convert(label.IndexRange);

                    if (Overlap(index1, indexRange))
                    {
                        selroTo.Tcp.DTO.Member member = (global::selroTo.Tcp.DTO.Member)MetaObjectFromId(MetaType.Member, label.MemberId, querySlice.ColumnEdge.Dimensions[j].DimensionId);

                        GridDimensionMember gridDimensionMember = new GridDimensionMember();
                        gridDimensionMember.memberID = member.Name;
                        gridDimensionMember.isAggregate = member.IsAggregate;
                        gridDimensionMember.memberLevel = MemberLevel(gDimensions[j].dimensionName, member.Name);
                        gridDimensionMember.firstInGroup = true;

                        // Clips the label to the requested range. For example, a label spanning
                        // 2..6 and a request of 4..10 give 4..6: one first entry plus two repeats.
                        uint indexStart = (uint)Math.Max(label.IndexRange.startIndex, indexRange.startIndex);
                        uint indexStop = (uint)Math.Min(label.IndexRange.stopIndex, indexRange.stopIndex);

                        gMemberList.Add(gridDimensionMember);

                        if ( indexStart < indexStop )
                        {
                            // The same clone instance is added for every repeated index, so
                            // changing one repeated entry changes them all.
                            GridDimensionMember mem = (GridDimensionMember)gridDimensionMember.Clone();
                            mem.firstInGroup = false;
                            for (uint i = indexStart + 1; i <= indexStop; i += 1)
                            {
                                gMemberList.Add(mem);
                            }
                        }
                    }
                }
                gDimensions[j].members = (GridDimensionMember[])gMemberList.ToArray(typeof(global::selroTo.Api.GridDimensionMember));
            }

            return gDimensions;
        }

        /// <summary>
        /// Same algorithm as GridColumnDimensionMembers, applied to the row edge.
        /// </summary>
        public GridDimension[] GridRowDimensionMembers(String gridName, Api.IndexRange indexRange)
        {
            QuerySlice querySlice = GetQuerySlice(gridName);
            
            GridDimension[] gDimensions = new GridDimension[querySlice.RowEdge.Dimensions.Length];

            for (int j = 0; j < querySlice.RowEdge.Dimensions.Length; j++)
            {
                gDimensions[j] = new GridDimension();

                gDimensions[j].dimensionName = ObjectNameFromId(MetaType.Dimension, querySlice.RowEdge.Dimensions[j].DimensionId);

                ArrayList gMemberList = new ArrayList();

                foreach (global::selroTo.Tcp.DTO.Label label in querySlice.RowEdge.Dimensions[j].Labels)
                {
                    global::selroTo.Api.IndexRange index1 = Converter.Convert(label.IndexRange);

                    if (Overlap(index1, indexRange))
                    {
                        selroTo.Tcp.DTO.Member member = (global::selroTo.Tcp.DTO.Member)MetaObjectFromId(MetaType.Member, label.MemberId, querySlice.RowEdge.Dimensions[j].DimensionId);

                        GridDimensionMember gridDimensionMember = new GridDimensionMember();
                        gridDimensionMember.memberID = member.Name;
                        gridDimensionMember.isAggregate = member.IsAggregate;
                        gridDimensionMember.memberLevel = MemberLevel(gDimensions[j].dimensionName, member.Name);
                        gridDimensionMember.firstInGroup = true;

                        uint indexStart = (uint)Math.Max(label.IndexRange.startIndex, indexRange.startIndex);
                        uint indexStop = (uint)Math.Min(label.IndexRange.stopIndex, indexRange.stopIndex);

                        gMemberList.Add(gridDimensionMember);

                        if (indexStart < indexStop)
                        {
                            GridDimensionMember mem = (GridDimensionMember)gridDimensionMember.Clone();
                            mem.firstInGroup = false;
                            for (uint i = indexStart + 1; i <= indexStop; i += 1)
                            {
                                gMemberList.Add(mem);
                            }
                        }
                    }
                }
                gDimensions[j].members = (GridDimensionMember[])gMemberList.ToArray(typeof(global::selroTo.Api.GridDimensionMember));
            }
            return gDimensions;
        }

        /// <summary>
        /// The grid's ObjectReference identifies its server-side query, which the server saves as a
        /// named slice. The reply is not checked.
        /// </summary>
        public void GridSave(String gridName, String sliceName)
        {
            QuerySlice querySlice = GetQuerySlice(gridName);

            SaveSliceFromQueryOperation op = new SaveSliceFromQueryOperation(querySlice.CubeId, querySlice.ObjectReference, sliceName);
            op.Execute(Connection, ConnectionContext);
        }

        /// <summary>
        /// columnIndex selects the dimension on the row edge and rowIndex is the position passed to
        /// Expand. An out-of-range dimension index raises Failed. The new count returned by Expand
        /// is cast to int.
        /// </summary>
        public int GridExpandRows(String gridName, int columnIndex, int rowIndex)
        {
            QuerySlice querySlice = GetQuerySlice(gridName);

            if (columnIndex >= querySlice.RowEdge.Dimensions.Length)
            {
                OperationFailed();
            }

            uint dimensionId = querySlice.RowEdge.Dimensions[columnIndex].DimensionId;
            
            return (int)querySlice.Expand( dimensionId, (uint) rowIndex, true);
        }

        /// <summary>
        /// The mirror of GridExpandRows: rowIndex selects the column-edge dimension and columnIndex
        /// is the position expanded.
        /// </summary>
        public int GridExpandColumns(String gridName, int columnIndex, int rowIndex)
        {
            QuerySlice querySlice = GetQuerySlice(gridName);

            if (rowIndex >= querySlice.ColumnEdge.Dimensions.Length)
            {
                OperationFailed();
            }

            uint dimensionId = querySlice.ColumnEdge.Dimensions[rowIndex].DimensionId;
            
            return (int)querySlice.Expand(dimensionId, (uint) columnIndex, true);
        }

        /// <summary>
        /// Compiles the constraint against the cube and the first column-edge dimension, with true
        /// marking row constraints. It needs at least one column-edge dimension, and errors come
        /// back in the ValidationStatus.
        /// </summary>
        public ValidationStatus GridValidateRowConstraints(String gridName, String rowConstraints)
        {
            QuerySlice querySlice = GetQuerySlice(gridName);

            uint cubeId = querySlice.CubeId;

            uint dimensionId = querySlice.ColumnEdge.Dimensions[0].DimensionId;

            CompileGridConstraintsOperation op = new CompileGridConstraintsOperation(cubeId, dimensionId, true, rowConstraints);
            op.Execute(Connection, ConnectionContext);

            ValidationStatus status = new ValidationStatus();

            if (op.ParserError.IsValid)
            {
                status.noError = true;
            }
            else
            {
                status.noError = false;
                status.errorMessage = op.ParserError.Text;
            }
            return status;
        }
        

        /// <summary>
        /// Compiles against the first row-edge dimension, with false marking column constraints.
        /// </summary>
        public ValidationStatus GridValidateColumnConstraints(String gridName, String columnConstraints)
        {
            QuerySlice querySlice = GetQuerySlice(gridName);

            uint cubeId = querySlice.CubeId;

            uint dimensionId = querySlice.RowEdge.Dimensions[0].DimensionId;

            CompileGridConstraintsOperation op = new CompileGridConstraintsOperation(cubeId, dimensionId, false, columnConstraints);
            op.Execute(Connection, ConnectionContext);

            ValidationStatus status = new ValidationStatus();

            if (op.ParserError.IsValid)
            {
                status.noError = true;
            }
            else
            {
                status.noError = false;
                status.errorMessage = op.ParserError.Text;
            }
            return status;
        }

        /// <summary>
        /// The low corner comes from the two range starts. The high corner is exclusive: each stop
        /// index plus one, clipped to the grid's own limit. For example, a grid high of (10,20)
        /// with columns 3..5 and rows 0..30 gives (6,20). An empty window raises Failed.
        /// </summary>
        public Api.FactData[] GridReadData(String gridName, Api.IndexRange columnIndexRange, Api.IndexRange rowIndexRange)
        {
            QuerySlice querySlice = GetQuerySlice(gridName);

            DispPoint dispPointLow = new DispPoint((uint)columnIndexRange.startIndex, (uint)rowIndexRange.startIndex);
            DispPoint dispPointHigh = querySlice.High();

            dispPointHigh = new DispPoint((uint)Math.Min(dispPointHigh.X, columnIndexRange.stopIndex + 1), (uint)Math.Min(dispPointHigh.Y, rowIndexRange.stopIndex + 1));

            if (dispPointLow.Y >= dispPointHigh.Y || dispPointLow.X >= dispPointHigh.X)
            {
                OperationFailed();
            }

            FactPoint[] factPoints = querySlice.ReadData(dispPointLow, dispPointHigh);

            global::selroTo.Api.FactData[] result = new global::selroTo.Api.FactData[factPoints.Length];

            for ( int i = 0 ; i < factPoints.Length; i += 1)
            {
                // Each returned point is cast to FactData; the order of the points is the order of
                // the result.
                result[i] = Converter.Convert( (global::selroTo.Tcp.DTO.FactData) factPoints[i]);
            }

            return result;
        }
        
        /// <summary>
        /// Asks the server to stop a running calculation for this context. The reply is not
        /// checked.
        /// </summary>
        public void CancelCalculation()
        {
            CancelCalculationOperation op = new CancelCalculationOperation();
            op.Execute(Connection, ConnectionContext);
        }
        #endregion

        #region Database methods

        /// <summary>
        /// Adds the marker whose presence makes a database non-secure, committed at once.
        /// </summary>
        private void AddNoSecurityRecord()
        {
            var noSecurity = new Tcp.DTO.SecurityGroup();
            noSecurity.Type = PrincipalType.Neither;
            noSecurity.UniqueKey = noSecurityId;

            // Let the server create it for us
            EditMetaObject(MetaType.SecurityGroup, MetaOperation.Added, noSecurityId, noSecurity);

            // Update and close
            UpdateMetaObject(MetaType.SecurityGroup, noSecurityId);
        }

        /// <summary>
        /// Connects, creates the database with no context, then sets up security as the current
        /// Windows user with an empty password. It adds the two administrator groups, the named
        /// user with the factory user id, and that user's membership in Administrators. A secure
        /// database is then reopened with the given credentials; a non-secure one gets the
        /// no-security marker. Any failure closes the session and rethrows.
        /// </summary>
        public void CreateDatabase(String fullHost, String DatabaseName, String fileName, String userName, String password, bool isSecureDB)
        {
            String machineName;
            String instanceName;
            ParseServerName(fullHost, out machineName, out instanceName);

            try
            {
                Connection = new TcpConnection(machineName, GetServerPort(machineName, instanceName));
            }
            catch (Exception e)
            {
                SelrotoException.RaiseExceptionFromResource(e.Message, "CannotConnect");
            }

            CreateDbOperation createDBOp = new CreateDbOperation(DatabaseName, fileName);
            // No context exists yet, so the request carries only the database name and file.
            createDBOp.Execute(Connection, null);

            if (!createDBOp.Result)
            {
                OperationFailed();
            }

            // Init Security
            WindowsIdentity loggedIn = WindowsIdentity.GetCurrent();
            // The Windows account name, with an empty password, is used only for this setup
            // context.
            String administrator = loggedIn.Name;

            ConnectionContext = new ConnectionContext(fullHost, DatabaseName, administrator, String.Empty);
            ConnectionContext.FileName = fileName;

            try
            {
                ConnectUserToDatabase();

                AllowReservedCharacters(true);

                // isNewDB true skips MustBeAdministratorOrOperationalAdministrator, so these calls
                // work before any administrator exists.
                AddSecurityGroup("Administrators", String.Empty, kAdminGroupID, true);
                AddSecurityGroup("Operational Administrators", String.Empty, kOpAdminGroupId, true);
                AddSecurityPrincipal(userName, password, String.Empty, PrincipalType.User, kAdminUserID, true);
                AddSecurityUserToGroup(userName, "Administrators", true);
                

                // The top level database object has a security principal of type NoSecurity with the magic Ids
                if (isSecureDB)
                {
                    // Commits and saves the setup, disposes the session, then reopens with the
                    // given credentials, which ValidateUser now checks against the new
                    // administrator user.
                    Disconect(true);

                    OpenDatabase(fullHost, DatabaseName, fileName, userName, password);
                }
                else
                {
                    AddNoSecurityRecord();
                }
            }
            catch (Exception e)
            {
                // Close(false) disposes the session even if its own server call fails.
                Close(false);

                throw e;
            }
        }

        private void AddSecurityGroup(String groupName, String description, uint? adminId, bool isNewDB)
        {
            AddSecurityPrincipal(groupName, String.Empty, description, PrincipalType.Group, adminId, isNewDB);
        }

        /// <summary>
        /// A membership is stored as its own SecurityGroup record of type Group, with a fresh key,
        /// the group's id in ParentGroupId and the user's id in UserId. Both names must resolve
        /// with the right type, or MetaObjectDoesNotExist is raised.
        /// </summary>
        private void AddSecurityUserToGroup(String userName, String groupName, bool isNewDB)
        {
            if (!isNewDB) MustBeAdministratorOrOperationalAdministrator();

            uint userId = SecurityPrincipalIdFromName(userName, PrincipalType.User);
            uint groupId = SecurityPrincipalIdFromName(groupName, PrincipalType.Group);

            Tcp.DTO.SecurityGroup principal = new Tcp.DTO.SecurityGroup();

            principal.UniqueKey = GenerateUniqueKey();
            principal.Type = PrincipalType.Group;
            principal.ParentGroupId = groupId;
            principal.UserId = userId;

            EditMetaObject(Api.MetaType.SecurityGroup, MetaOperation.Added, 0, principal);

            if (InTransaction)
            {
                AddTransactionObject(Api.MetaType.SecurityGroup, principal.UniqueKey);
            }
            else
            {
                UpdateMetaObject(Api.MetaType.SecurityGroup, principal.UniqueKey);
            }
        }

        #endregion

        #region ParserSetProvider methods


        /// <summary>
        /// Cancellation callback for streaming transfers. Any object that is not a
        /// CancelationParameter counts as continue.
        /// </summary>
        private bool CancelationCallbackThunk(Object obj)
        {
            ProxyObjects.CancelationParameter parameter = obj as ProxyObjects.CancelationParameter;

            if (null == parameter)
            {
                return true;
            }

            return parameter.IsContinue;
        }

		/// <summary>
		/// The generic wrappers below take the meta type and internal id from an API object and
		/// forward to the id-based helpers.
		/// </summary>
		private bool IsEditable<T>(T meta) where T : selroTo.Api.Meta, InternalObject
		{
            return IsEditable(meta.MetaType, meta.InternalId); 
		}

        private void UpdateMetaObject<T>(T meta) where T : selroTo.Api.Meta, InternalObject
        {
            UpdateMetaObject(meta.MetaType, meta.InternalId);
        }

        private void CancelMetaObject<T>(T meta) where T : selroTo.Api.Meta, InternalObject
        {
            CancelMetaObject(meta.MetaType, meta.InternalId);
        }

        private void OpenMetaObject<T>(T meta) where T : selroTo.Api.Meta, InternalObject
        {
            OpenMetaObject(meta.MetaType, meta.InternalId);
        }

        private void AddTransactionObject<T>(T meta) where T : selroTo.Api.Meta, InternalObject
        {
            AddTransactionObject(meta.MetaType, meta.InternalId);
        }

        private void EditMetaObject<T>(MetaOperation operation, uint parentId, T metaObject)
            where T : IWrite, Api.Meta, RWHelper
        {
            EditMetaObject(operation, parentId, metaObject, 0, 0);
        }

        /// <summary>
        /// Same error mapping as the id-based EditMetaObject, taking type and name from the object
        /// itself. After an add or modify the object reloads its id from its name, so the caller
        /// holds the server's id.
        /// </summary>
        private void EditMetaObject<T>(MetaOperation operation, uint parentId, T metaObject, uint hint, uint hint2)
            where T : IWrite, Api.Meta, RWHelper
        {
            EditMetaObjectOperation<T> op =
                new EditMetaObjectOperation<T>(operation, parentId, metaObject, hint, hint2);
            op.Execute(Connection, ConnectionContext);

            if (OperationResult.NoError != op.Result)
            {
                switch (op.Result)
                {
                    case OperationResult.MetadataObjectExists:
                    case OperationResult.MetadataDupMemberName:
                    case OperationResult.MetadataGroupExistsException:
                    case OperationResult.MetadataDupAliasException:
                        {
                            MetaObjectExists(metaObject.MetaType, metaObject.Name);
                            break;
                        }
                    case OperationResult.MetadataLocked:
                        {
                            MetaObjectLocked(metaObject.MetaType, metaObject.Name);
                            break;
                        }
                    case OperationResult.MetadataBadNameException:
                        {
                            MetaObjectInvalidName(metaObject.MetaType, metaObject.Name);
                            break;
                        }
                    default:
                        {
                            throw new SelrotoException(op.Result.ToString());
                        }
                }
            }

            if (operation == Tcp.DTO.MetaOperation.Added ||
                operation == Tcp.DTO.MetaOperation.Modified )
            {
                metaObject.LoadIdFromName();
            }
        }

		/// <summary>
		/// Fills the given object in place from the server by its name. The result reports whether
		/// the server found it.
		/// </summary>
		internal bool ReadMetaObject<T>( T metaObject ) where T : class, Api.Meta, IRead, IReadCreator
		{
            MetaObjectFromNameOperation<T> op =
				new MetaObjectFromNameOperation<T>( metaObject );

            op.Execute(Connection, ConnectionContext);

            return op.Result;
		}

		internal bool ReadMetaObject<T>( T metaObject, InternalObject parent ) where T : class, Api.Meta, IRead, IReadCreator
		{
            // The parent's internal id scopes the name lookup.
            MetaObjectFromNameOperation<T> op =
				new MetaObjectFromNameOperation<T>( metaObject, parent.InternalId, /*secureReflection*/0, 0 );
            
            op.Execute(Connection, ConnectionContext);

            return op.Result;
		}

        /// <summary>
        /// Splits "machine" or "machine\instance" on the backslash and trims both parts. For
        /// example, " host \ inst " gives "host" and "inst". More than one backslash raises
        /// InvalidServerName.
        /// </summary>
        public static void ParseServerName(String fullHost, out String machineName, out String instanceName)
        {
            char[] sep = { '\\' };

            String[] serverName = fullHost.Split(sep);

            instanceName = machineName = String.Empty;

            switch (serverName.Length)
            {
                case 1: 
                    {
                        machineName = fullHost;
                        break;
                    }
                case 2: 
                    {
                        machineName = serverName[0];
                        instanceName = serverName[1];
                        break;
                    }
                default:
                    {
                        SelrotoException.RaiseExceptionFromResource("InvalidServerName");
                        break;
                    }
            }

            machineName = machineName.Trim();
            instanceName = instanceName.Trim();
        }

        /// <summary>
        /// Without an instance the default port is used directly. With one, the resolution service
        /// on the default port is asked for that instance's port. For example, "host" maps to the
        /// default port, while "host\inst" triggers a lookup.
        /// </summary>
        public static int GetServerPort(String machineName, String instanceName)
        {
            int portNumber;

            if (String.Empty == instanceName)
            {
                portNumber = defaultServerPort;
            }
            else
            {
                portNumber = dynamicPort;
            }

            if (dynamicPort == portNumber)
            {
                int defaultResolutionServicePort = defaultServerPort;

                portNumber = ResolutionServiceClient.DiscoverPortNumber(machineName, defaultResolutionServicePort, instanceName);
            }

            return portNumber;
        }

        #endregion

        #region Metadata methods

        /// <summary>
        /// Lists objects of type T across the database, up to maxItemCount.
        /// </summary>
        internal List<T> MetaObjects<T>(IReadCreator readerCreator) where T : Api.Meta, IRead
        {
            return MetaObjects<T>(readerCreator, 0, Proxy.maxItemCount, 0, 0, 0, MetaType.Database);
        }

        internal List<T> MetaObjects<T>(IReadCreator readerCreator, Api.Meta parent) where T : Api.Meta, IRead
        {
            return MetaObjects<T>(readerCreator, parent, false);
        }

        /// <summary>
        /// With checkSecurity true, only administrators and operational administrators may list;
        /// the parent's internal id and meta type scope the request.
        /// </summary>
        internal List<T> MetaObjects<T>(IReadCreator readerCreator, Api.Meta parent, bool checkSecurity) where T : Api.Meta, IRead
        {
            if ( checkSecurity )
            {
                this.MustBeAdministratorOrOperationalAdministrator();
            }

            return MetaObjects<T>(readerCreator, 0, Proxy.maxItemCount, ((InternalObject)parent).InternalId, 0, 0, parent.MetaType);
        }

        internal List<T> MetaObjects<T>(IReadCreator readerCreator, Api.Meta parent, Api.MetaType fromType) where T : Api.Meta, IRead
        {
            return MetaObjects<T>(readerCreator, 0, Proxy.maxItemCount, ((InternalObject)parent).InternalId, 0, 0, fromType);
        }

        /// <summary>
        /// Hint order is root id, then parent id. A null root or parent is sent as 0.
        /// </summary>
        internal List<T> MetaObjects<T>(IReadCreator readerCreator, Api.Meta parent, Api.Meta root) where T : Api.Meta, IRead
        {
            return MetaObjects<T>(readerCreator, 0, Proxy.maxItemCount,
                (root == null) ? 0 : ((InternalObject)root).InternalId,
                (parent == null) ? 0 : ((InternalObject)parent).InternalId,
                0, parent.MetaType);
        }

        internal List<T> MetaObjects<T>(IReadCreator readerCreator, Api.Meta parent, Api.Meta root, Api.MetaType fromType) where T : Api.Meta, IRead
        {
            return MetaObjects<T>(readerCreator, 0, Proxy.maxItemCount,
                (root == null) ? 0 : ((InternalObject)root).InternalId,
                (parent == null) ? 0 : ((InternalObject)parent).InternalId,
                0, fromType);
        }

        /// <summary>
        /// Hint order is root id, then parent2, then parent1, with fromType taken from parent1.
        /// </summary>
        internal List<T> MetaObjects<T>(IReadCreator readerCreator, Api.Meta parent1, Api.Meta parent2, Api.Meta root) where T : Api.Meta, IRead
        {
            return MetaObjects<T>(readerCreator, 0, Proxy.maxItemCount,
                (root == null) ? 0 : ((InternalObject)root).InternalId,
                (parent2 == null) ? 0 : ((InternalObject)parent2).InternalId,
                (parent1 == null) ? 0 : ((InternalObject)parent1).InternalId, parent1.MetaType);
        }

        /// <summary>
        /// The reply list is returned without a null check.
        /// </summary>
        internal List<T> MetaObjects<T>(IReadCreator readerCreator, uint startItem, uint itemCount, uint hint, uint hint2, uint hint3, Api.MetaType fromType) where T : Api.Meta, IRead
        {
            DataRequestOperation<T> op = new DataRequestOperation<T>(readerCreator, startItem, itemCount, hint, hint2, hint3, fromType );
            op.Execute(Connection, ConnectionContext);

            return op.MetaObjects;
        }

        #endregion

		/// <summary>
		/// With a parent, the new object is added inside the parent's edit cycle. Without one, it
		/// gets a fresh key, is added at the top level and is itself committed or recorded for the
		/// transaction.
		/// </summary>
		internal void Add<T, P>(T meta, P parent) where T : IWrite, Identity, RWHelper where P : Api.Meta, InternalObject
		{
			Add(meta, parent, 0, 0);
		}

		internal void Add<T, P>(T meta, P parent, uint hint, uint hint2) where T : IWrite, Identity, RWHelper where P : Api.Meta, InternalObject
		{
			if ((null != parent))
			{
				Modify(MetaOperation.Added, meta, parent, hint, hint2);

				return;
			}

			meta.InternalId = GenerateUniqueKey();
			EditMetaObject(MetaOperation.Added, 0, meta, hint, hint2);

			if (InTransaction)
			{
				AddTransactionObject(meta);
			}
			else
			{
				UpdateMetaObject(meta);
			}
		}

		/// <summary>
		/// Without a parent, the object itself is opened, edited and committed.
		/// </summary>
		internal void Modify<T, P>(T meta, P parent) where T : IWrite, Identity, RWHelper where P : Api.Meta, InternalObject
		{
			Modify(meta, parent, 0, 0);
		}

		internal void Modify<T, P>(T meta, P parent, uint hint, uint hint2) where T : IWrite, Identity, RWHelper where P : Api.Meta, InternalObject
		{
			if ((null != parent))
			{
				Modify(MetaOperation.Modified, meta, parent, hint, hint2);
			}
			else
			{
				Modify(MetaOperation.Modified, meta, meta, hint, hint2);
			}
		}

		/// <summary>
		/// Without a parent, the object itself is opened and the delete is committed on it.
		/// </summary>
		internal void Delete<T, P>(T meta, P parent) where T : IWrite, Identity, RWHelper where P : Api.Meta, InternalObject
		{
			Delete(meta, parent, 0, 0);
		}

		internal void Delete<T, P>(T meta, P parent, uint hint, uint hint2) where T : IWrite, Identity, RWHelper where P : Api.Meta, InternalObject
		{
			if ((null != parent))
			{
				Modify(MetaOperation.Deleted, meta, parent, hint, hint2);
			}
			else
			{
				Modify(MetaOperation.Deleted, meta, meta, hint, hint2);
			}
		}

		/// <summary>
		/// The shared cycle for edits under a parent: role check, open and register the parent
		/// unless it is already editable, send the edit under the parent's id, then commit the
		/// parent unless a transaction is active. Any failure cancels the parent and rethrows.
		/// </summary>
		private void Modify<T, P>(MetaOperation op, T meta, P parent, uint hint, uint hint2) where T : IWrite, Identity, RWHelper where P : Api.Meta, InternalObject
		{
			MustBeAdministratorOrOperationalAdministrator();
            
            if (!IsEditable(parent))
			{
				OpenMetaObject(parent);
				AddTransactionObject(parent);
			}

			try
			{
				if ((MetaOperation.Added == op))
				{
					// Only additions get a new server key; modifies and deletes keep the object's
					// existing id.
					meta.InternalId = GenerateUniqueKey();
				}

                EditMetaObject(op, parent.InternalId, meta, hint, hint2);

				if (!InTransaction)
				{
					UpdateMetaObject(parent);
				}

			}
			catch
			{
				CancelMetaObject(parent);
				throw;
			}
		}
    }
}
