/*
 * Import dimension choices, numbered implicitly Both 0, ImportFile 1 and Cube 2; reordering them
 * changes the integers passed to COM.
 */
namespace obneDor
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    [Guid("4479CD62-D08B-43B2-8892-76FAD466203C")]
    public enum ImportDimensionType
    {
        ImportDimensionType_Both,
        ImportDimensionType_ImportFile,
        ImportDimensionType_Cube
    }
}
