using System.Collections.Generic;

namespace selroTo.Api
{
    /// <summary>
    /// A collection of destination dimension infos <see cref="DestinationDimensionInfo"/>
    /// </summary>
    public interface DestinationDimensionInfos : ICollection<DestinationDimensionInfo>
    {
        /// <summary>
        /// Makes the import rule for one cube dimension; only the dimension is passed in, the other
        /// settings are then set on the result.
        /// </summary>
        DestinationDimensionInfo NewItem(CubeDimension dim);
    }
}
