/*
 * Gets the name of the dimension at a given index. Output writes the 32-bit unsigned index. Input
 * reads a success boolean and, only on success, the dimension name.
 */
using selroTo.Tcp.DTO;
using selroTo.GarroRen.Impl;
using selroTo.Tcp.RW;

namespace selroTo.Tcp.Operations
{
    /// <summary>
    /// Summary description for OlapDimensionOperation.
    /// </summary>
    public class OlapDimensionOperation : Operation
    {
        private readonly uint dimensionIndex;
        /// <summary>
        /// This starts empty, so DimensionName is never null even if the lookup fails.
        /// </summary>
        private string dimensionName = string.Empty;
        private bool result;

        public OlapDimensionOperation(uint dimensionIndex) : base(OperationCode.DO_OLAPDIMENSION)
        {
            this.dimensionIndex = dimensionIndex;
        }

        protected override void Output(Writer writer)
        {
            // The index is sent as given, and no bounds check happens on this side.
            writer.Write(dimensionIndex);
        }

        protected override void Input(Reader reader)
        {
            this.result = reader.ReadBoolean();
            // The name follows in the reply only when the flag is true.
            if (result)
            {
                this.dimensionName = reader.ReadString();
            }
        }

        public bool Result
        {
            get
            {
                return result;
            }
        }
        public string DimensionName
        {
            get
            {
                return dimensionName;
            }
        }
    }

}
