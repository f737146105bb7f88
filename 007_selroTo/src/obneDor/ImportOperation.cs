/*
 * Import operation codes numbered Set 0, Accumulate 1 and Clear 2, so default(ImportOperation) is
 * Set.
 */
namespace obneDor
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    [Guid("1FDC20F6-CCA6-41B7-B937-8BED97A34589")]
    public enum ImportOperation
    {
        ImportOperation_Set,
        ImportOperation_Accumulate,
        ImportOperation_Clear
    }
}
