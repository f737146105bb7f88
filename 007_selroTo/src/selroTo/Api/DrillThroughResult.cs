namespace selroTo.Api
{
    using System.Runtime.InteropServices;
    
    /// <summary>
    /// Results of the fact drill through operation.
    /// </summary>
    [ComVisible(false)]
    public interface DrillThroughResult
    {
        /// <summary>
        /// Returns the cube that initiated drill through operation.
        /// </summary>
        Cube Cube
        { get;}

        /// <summary>
        /// An array of CubeDimensions representing dimensions in their natural coupled with the cube.
        /// </summary>
        CubeDimensionsArray Dimensions
        { get;}

        /// <summary>
        /// Requested points.
        /// </summary>
        RequestedPoints RequestedPoints
        { get;}

    }
}
