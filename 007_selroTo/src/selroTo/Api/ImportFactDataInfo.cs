/*
 * Parameters for importing fact data into one cube. Operation picks set, accumulate or clear;
 * Delimiter separates fields; and DestinationDimensions controls member handling and exclusions
 * for each dimension.
 */
namespace selroTo.Api
{
    using System;
    using System.Runtime.InteropServices;
    /// <summary>
    /// Import data parameters class
    /// </summary>
    [ComVisible(false)]
    public interface ImportFactDataInfo : BaseImportParams, CancelationParameter, IDisposable
    {
        Cube Cube
        { get;}
        ImportOperation Operation
        { get; set;}

        char Delimiter 
        { get; set;}

        DestinationDimensionInfos DestinationDimensions 
        { get;}
    }
}
