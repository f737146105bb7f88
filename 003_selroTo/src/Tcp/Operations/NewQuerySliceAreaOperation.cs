/*
 * Sends two DispPoint bounds, low then high, and reads a success flag followed, on success, by a
 * FactPoint array.
 */
using selroTo.Tcp.RW;
using selroTo.Tcp.DTO;

namespace selroTo.Tcp.Operations
{
    public class NewQuerySliceAreaOperation : Operation
    {
        #region Fields
        private readonly DispPoint low;
        private readonly DispPoint high;
        #endregion
        #region Return values
        private bool result;
        /// <summary>
        /// Empty by default, so FactPoints is never null after a failed reply.
        /// </summary>
        private FactPoint[] factPoints = new FactPoint[0];
        #endregion
        #region Constructor
        public NewQuerySliceAreaOperation(DispPoint low, DispPoint high)
            : base(OperationCode.DO_NEWQUERYSLICEAREA)
		{
            this.low = low;
            this.high = high;
		}
		#endregion
		#region Running				
		protected override void Output(Writer writer)
		{
            // Low must be written before high. Nothing here compares the two values.
            writer.Write(low);
            writer.Write(high);
        }
		protected override void Input(Reader reader)
		{
            result = reader.ReadBoolean();
            if (result)
            {
                factPoints = reader.ReadFactPointArray();
            }
        }
		#endregion
		#region Properties
        public bool Result
        {
            get { return result; }
        }
        public FactPoint[] FactPoints
        {
            get { return factPoints; }
        }
		#endregion
    }
}
