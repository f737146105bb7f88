/*
 * Given a database name, reads two counted string lists from the server: cube names first, then
 * user names. Each list is a 32-bit count followed by that many strings. The name is sent under
 * the restore-lists operation code. Both arrays start empty, so the properties never return null
 * when a count is zero.
 */
using selroTo.Tcp.RW;
using selroTo.Tcp.DTO;

namespace selroTo.Tcp.Operations
{
    public class GetTransactionLogListsOperation : ServerOperation
    {
        #region Fields
        private bool result;
        private readonly string DatabaseName;
        private string[] cubes = new string[0];
        private string[] userNames = new string[0];
        #endregion
        #region Constructor
        public GetTransactionLogListsOperation(string DatabaseName) : base(OperationCode.DO_RESTOREDBLISTS)
        {
            this.DatabaseName = DatabaseName;
        }
        #endregion
        #region Running				
        protected override void Output(Writer writer)
        {
            writer.Write(DatabaseName);
        }
        protected override void Input(Reader reader)
        {
            uint count = reader.ReadUInt32();
            // Result is set from each count in turn, so after Input it reflects only the user-name
            // count. For example, 3 cubes and 0 users leaves Result false.
            result = (count != 0);
            if (result)
            {
                cubes = new string[count];
                for (int i = 0; i < count; i++)
                {
                    cubes[i] = reader.ReadString();
                }
            }
            count = reader.ReadUInt32();
            result = (count != 0);
            if (result)
            {
                userNames = new string[count];
                for (int i = 0; i < count; i++)
                {
                    userNames[i] = reader.ReadString();
                }
            }
        }
        #endregion
        #region Properties
        public bool Result
        {
            get { return result; }
        }
        public string[] Cubes
        {
            get { return cubes; }
        }
        public string[] UserNames
        {
            get { return userNames; }
        }
        #endregion
    }
}
