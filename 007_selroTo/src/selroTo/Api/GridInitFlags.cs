namespace selroTo.Api
{
    using System;
    using System.Runtime.InteropServices;
    
    /// <summary>
    /// Summary description for GridInitFlags.
    /// </summary>
    [ComVisible(false)]
    [Flags]
    public enum GridInitFlags
    {
        /// <summary>
        /// No flag: a flat (raster) grid that keeps empty rows and columns.
        /// </summary>
        None            = 0x0000,
        /// <summary>
        /// Flags combine: 0x0001 | 0x0004 = 5 means a hierarchy view that hides empty columns.
        /// </summary>
        HierarchyView   = 0x0001,
        /// <summary>
        /// Hides rows that have no data.
        /// </summary>
        HideEmptyRows     = 0x0002,
        /// <summary>
        /// Hides columns that have no data.
        /// </summary>
        HideEmptyColumns  = 0x0004,
    };
}
