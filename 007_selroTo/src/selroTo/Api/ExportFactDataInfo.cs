/*
 * Parameters for exporting the fact data of one cube. The cube is read-only, and the per-dimension
 * export settings are reached through ExportInfo.
 */
namespace selroTo.Api
{
    using System;
    using System.Runtime.InteropServices;
    /// <summary>
    /// Export data parameters class
    /// </summary>
    [ComVisible(false)]
    public interface ExportFactDataInfo: BaseExportParams, CancelationParameter, IDisposable, CubeTransition
    {
        Cube Cube
        { get;}

        CubeDimensionExportInfosCollection ExportInfo
        { get; }
    }
}
