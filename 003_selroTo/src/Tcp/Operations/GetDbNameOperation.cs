/*
 * Fetches the name of the database at a given index. The index is sent as an unsigned 16-bit
 * value, and the reply is a 16-bit success word followed, on success, by the name.
 */
using selroTo.Tcp.RW;
using selroTo.Tcp.DTO;

namespace selroTo.Tcp.Operations
{
    public class GetDbNameOperation : ServerOperation
    {
        #region Fields
        private readonly ushort index;
        #endregion
        #region Return values
        private bool result;
        private string name = string.Empty;
        #endregion
        #region Constructor
        public GetDbNameOperation(ushort index) : base(OperationCode.DO_GETDBNAME)
        {
            this.index = index;
        }
        #endregion
        #region Running				
        protected override void Output(Writer writer)
        {
            writer.Write(index);
        }
        protected override void Input(Reader reader)
        {
            ushort success = reader.ReadUInt16();
            // Any nonzero word counts as success, so 1 and 2 both set Result. Only 0 skips reading
            // the name and leaves it empty.
            result = (success != 0);
            if (result)
            {
                name = reader.ReadString();
            }
        }
        #endregion
        #region Properties
        public bool Result
        {
            get { return result; }
        }
        public string Name
        {
            get { return name; }
        }
        #endregion
    }
}
