using selroTo.Api;
namespace selroTo.ReportingObjects
{
    /// <summary>
    /// Represents the collection of report dimensions.
    /// </summary>
    public class ReportDimensions:MetaCollection<ReportDimension>, System.ICloneable
    {
        #region Constructor
        /// <summary>
        /// Initializes a new instance of the <see cref="ReportDimensions"/> class.
        /// </summary>
        public ReportDimensions() : base()
        {
        }
        #endregion

        #region ICloneable Members

        /// <summary>
        /// Each dimension is cloned too, so changing a filter on the copy leaves the original
        /// alone.
        /// </summary>
        public object Clone()
        {
            ReportDimensions clone = new ReportDimensions();

            foreach (object dimension in this)
            {
                clone.Add((ReportDimension)((ReportDimension)dimension).Clone());
            }

            return clone;
        }

        #endregion
    }
}
