/*
 * Fetches the list of user names with an empty request. The reply is a 16-bit success word
 * followed, when nonzero, by a string array read in one call.
 */
using selroTo.Tcp.RW;
using selroTo.Tcp.DTO;

namespace selroTo.Tcp.Operations
{
    public class GetUserListOperation : ServerOperation
    {
        #region Fields
        #endregion
        #region Return values
        private bool result;
        /// <summary>
        /// Empty rather than null, so UserNames can be enumerated even after a failed reply.
        /// </summary>
        private string[] userNames = new string[0];
        #endregion
        #region Constructor
        public GetUserListOperation()
            : base(OperationCode.DO_GETUSERLIST)
        {
        }
        #endregion
        #region Running				
        protected override void Output(Writer writer)
        {
        }
        protected override void Input(Reader reader)
        {
            ushort success = reader.ReadUInt16();
            // Nonzero means success; 0 leaves the empty array in place.
            result = (success != 0);
            if (result)
            {
                userNames = reader.ReadStringArray();
            }
        }
        #endregion
        #region Properties

        public bool Result
        {
            get { return result; }
        }
        public string[] UserNames
        {
            get { return userNames; }
        }
        #endregion
    }
}
