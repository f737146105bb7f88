/*
 * Gets the name of one parent of a member in a dimension. The parent is chosen by ParentIndex,
 * which is 0 unless set before the request is written. Output sends the dimension, the member and
 * the index. Input reads a success boolean and, only on success, the parent's name.
 */
using selroTo.Tcp.DTO;
using selroTo.GarroRen.Impl;
using selroTo.Tcp.RW;

namespace selroTo.Tcp.Operations
{
	/// <summary>
	/// Summary description for OlapParentOperation.
	/// </summary>
    public class OlapParentOperation : Operation
    {
        private readonly string dimensionName;
        private readonly string memberName;
        /// <summary>
        /// This starts as the empty string, so ParentName is never null, even when the server
        /// reports failure.
        /// </summary>
        private string parentName = string.Empty;
        private uint parentIndex;
        private bool result;

        public OlapParentOperation(string dimensionName, string memberName) : base(OperationCode.DO_OLAPPARENT)
        {
            this.dimensionName = dimensionName;
            this.memberName = memberName;
            this.parentIndex = 0;
        }

        protected override void Output(Writer writer)
        {
            writer.Write(dimensionName);
            writer.Write(memberName);
            // The index is sent last, and its value is whatever ParentIndex holds at the moment
            // Output runs.
            writer.Write(parentIndex);            
        }

        protected override void Input(Reader reader)
        {
            result = reader.ReadBoolean();
            // The name follows in the reply only when the flag is true.
            if (result)
            {
                parentName = reader.ReadString();
            }
        }

        public bool Result
        {
            get
            {
                return result;
            }
        }
        public string ParentName
        {
            get
            {
                return parentName;
            }
        }
        /// <summary>
        /// Unlike the other parameters, this can be changed after construction. It must be set
        /// before the request is written, because changing it afterwards does not alter a reply
        /// that has already been read.
        /// </summary>
        public uint ParentIndex
        {
            get
            {
                return parentIndex;
            }
            set
            {
                parentIndex = value;
            }
        }
    }

}
