/*
 * Asks for the maximum level of a named dimension. Output writes the dimension name, and Input
 * reads a 32-bit unsigned value that MaxLevel returns.
 */
using selroTo.Tcp.DTO;
using selroTo.GarroRen.Impl;
using selroTo.Tcp.RW;

namespace selroTo.Tcp.Operations
{
    /// <summary>
    /// Summary description for OlapDimMaxLevelOperation.
    /// </summary>
    public class OlapDimMaxLevelOperation : Operation
    {
        private readonly string dimensionName;
        private uint maxLevel;

        public OlapDimMaxLevelOperation(string dimensionName) : base(OperationCode.DO_OLAPDIMMAXLEVEL)
        {
            this.dimensionName = dimensionName;
        }

        protected override void Output(Writer writer)
        {
            // The dimension name is the whole request.
            writer.Write(dimensionName);
        }

        protected override void Input(Reader reader)
        {
            // The reply is only this unsigned value, which stays 0 until Input has run.
            maxLevel = reader.ReadUInt32();
        }

        public uint MaxLevel
        {
            get
            {
                return maxLevel;
            }
        }
    }
}
