/*
 * Parameters and results of Database.RebuildCubeFromRelationalSource, obtained from
 * PrepareRebuildCubeParam. The cubes and three flags are set by the caller, while Success and the
 * pass and fail record counts can only be read.
 */
namespace selroTo.Api
{
    using System.Runtime.InteropServices;    

    [ComVisible(false)]
    public interface RebuildCubeInfo
    {
        CubeReferences Cubes{ get; }

        bool RebuildMetaData { get; set; }

        bool AddMetaData { get; set; }

        bool RebuildHierarchies { get; set; }

        bool Success { get; }

        int RecordPassCount { get; }

        int RecordFailCount {get; }
    }
}
