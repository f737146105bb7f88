/*
 * Editable dimension list used as the Dimensions selection of ExportMetaDataInfo. It builds on
 * this namespace's ICollection<T>, not on System.Collections.Generic, because that namespace is
 * not imported here.
 */
namespace selroTo.Api
{
    using System.Runtime.InteropServices;
    using System.Diagnostics.CodeAnalysis;

    /// <summary>
    /// Summary description for IDimensionsCollection.
    /// </summary>
    [ComVisible(false)]
    public interface DimensionsCollection : ICollection<Dimension>, MetaCollection
    {
        /// <summary>
        /// The setter replaces the dimension stored at that position.
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1720:IdentifiersShouldNotContainTypeNames", MessageId = "return")]
        Dimension this[int index] { get; set; }

        int Count
        { get;}

        [SuppressMessage("Microsoft.Design", "CA1024:UsePropertiesWhereAppropriate")]
        Dimension[] ToArray();
    }
}
