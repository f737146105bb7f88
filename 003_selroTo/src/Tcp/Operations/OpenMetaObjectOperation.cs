/*
 * Opens one meta object of a given type and id, with flags that control security checking, the
 * security level, locking and updating. Output writes all six values in a fixed order, and Input
 * reads the single OperationResult that Result returns.
 */
using selroTo.Api;
using selroTo.Tcp.DTO;
using selroTo.GarroRen.Impl;
using selroTo.Tcp.RW;
namespace selroTo.Tcp.Operations
{
	/// <summary>
	/// Summary description for OpenMetaObjectOperation.
	/// </summary>
	public class OpenMetaObjectOperation : Operation
	{
		private readonly MetaType		metaType;		
		private readonly uint			objectId;		
		private readonly bool			checkSecurity;
		private readonly selroTo.Api.SecurityLevel	securityLevel;	
		private readonly bool			lockRt;
		private readonly bool			updateRt;
		private OperationResult			result;

        public OpenMetaObjectOperation(MetaType metaType, uint objectId, bool checkSecurity, selroTo.Api.SecurityLevel securityLevel, bool lockRt, bool updateRt) : base(OperationCode.DO_OPENMETAOBJECT)
        {
            this.metaType = metaType;
            this.objectId = objectId;
            this.checkSecurity = checkSecurity;
            this.securityLevel = securityLevel;
            this.lockRt = lockRt;
            this.updateRt = updateRt;
        }

		protected override void Output(Writer writer)
		{
			// The order is type, id, checkSecurity, securityLevel, lockRt and updateRt. This is
			// the request layout, and the three booleans must not be reordered because they would
			// not be told apart on the wire.
			writer.Write(metaType);
			writer.Write(objectId);        
			writer.Write(checkSecurity); 
			// The security level sits between the security flag and the lock flag.
			writer.Write(securityLevel); 
			writer.Write(lockRt);		
			writer.Write(updateRt);		
		}

		protected override void Input(Reader reader)
		{
			// Until Input has run, result holds the enum default.
			result  = reader.ReadOperationResult();
		}

		public OperationResult Result
		{
			get
			{
				return result;
			}
		}		
	}
}
