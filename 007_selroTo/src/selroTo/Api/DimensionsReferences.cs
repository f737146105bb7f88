/*
 * Collection of DimensionReference entries. Add takes a Dimension and returns the reference it
 * creates.
 */
namespace selroTo.Api
{
    using System.Runtime.InteropServices;
    
    /// <summary>
    /// Summary description for IDimensionsReferences.
    /// </summary>
    [ComVisible(false)]
    public interface DimensionsReferences : IMetaCollection<DimensionReference>
    {
        DimensionReference Add(Dimension dimension);
    }
}
