/*
 * Opens an Rt connection with an empty request and reads back a success flag followed by an
 * RtResult.
 */
using selroTo.GarroRen;
using selroTo.GarroRen.Impl;
using selroTo.Tcp.RW;
using selroTo.Tcp.DTO;

namespace selroTo.Tcp.Operations
{
    public class OpenRtConnectionOperation : Operation
    {
        #region Fields
        #endregion
        #region Return values
        private bool result;
        private RtResult rtResult;
        #endregion
        #region Constructor
        public OpenRtConnectionOperation()
            : base(OperationCode.DO_OPENRTCONNECTION)
        {
        }
        #endregion		
        #region Running				
        protected override void Output(Writer writer)
        {
        }
        protected override void Input(Reader reader)
        {
            result = reader.ReadBoolean();
            // The RtResult is read even when the flag is false, so every reply, failed or not,
            // must carry one after the flag.
            rtResult = reader.ReadRtResult();
        }
        #endregion
        #region Properties
        public bool Result
        {
            get { return result; }
        }
        public RtResult RtResult
        {
            get { return rtResult; }
        }
        #endregion
    }
}
