/*
 * Asks for the name of a cube's dimension at a given index. It sends the cube name and then a
 * 32-bit index, and reads a success flag followed, on success, by the dimension name.
 */
using selroTo.Tcp.DTO;
using selroTo.Api;
using selroTo.Tcp.RW;
using System;

namespace selroTo.Tcp.Operations
{
    public class OlapCubeDimensionOperation : Operation
    {
        #region Fields
        private readonly string cubeName;
        private readonly UInt32 dimensionIndex;
        #endregion
        #region Return values
        private bool result;
        /// <summary>
        /// Stays an empty string until a successful reply, so DimensionName is never null after a
        /// failure.
        /// </summary>
        private string dimensionName = string.Empty;
        #endregion
        #region Constructor
        public OlapCubeDimensionOperation(string cubeName, UInt32 dimensionIndex)
            : base(OperationCode.DO_OLAPCUBEDIMENSION)
        {
            this.cubeName = cubeName;
            this.dimensionIndex = dimensionIndex;
        }
        #endregion
        #region Running				
        protected override void Output(Writer writer)
        {
            writer.Write(cubeName);
            writer.Write(dimensionIndex);
        }
        protected override void Input(Reader reader)
        {
            result = reader.ReadBoolean();
            // When the flag is false no string follows, so nothing more is read.
            if (result)
            {
                dimensionName = reader.ReadString();
            }
        }
        #endregion
        #region Properties
        public bool Result
        {
            get { return result; }
        }
        public string DimensionName
        {
            get { return dimensionName; }
        }
        #endregion
    }
}
