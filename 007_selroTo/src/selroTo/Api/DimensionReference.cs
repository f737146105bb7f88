/*
 * Pairs one Dimension with a MembersReferences collection; DimensionsReferences.Add produces these
 * from a Dimension.
 */
namespace selroTo.Api
{
    using System.Runtime.InteropServices;
    
    /// <summary>
    /// Summary description for IDimensionReference.
    /// </summary>
    [ComVisible(false)]
    public interface DimensionReference : Meta, INotifyObject
    {
        Dimension Dimension
        { get;}

        MembersReferences Members 
        { get;}
    }
}
