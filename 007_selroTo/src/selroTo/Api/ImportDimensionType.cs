using System.Runtime.InteropServices;

namespace selroTo.Api
{
    /// <summary>
    /// Summary description for ImportDimensionType.
    /// </summary>
    [ComVisible(false)]
    public enum ImportDimensionType
    {
        /// <summary>
        /// Import will add new member from both import file and cube.
        /// </summary>
        Both,

        /// <summary>
        /// Import will add new member only from import file.
        /// </summary>
        ImportFile,

        /// <summary>
        /// Import will add new member only from cube.
        /// </summary>
        Cube,
    }
}
