/*
 * Pairs a cube dimension with the members chosen for export.
 */
namespace selroTo.Api
{
  using System.Runtime.InteropServices;

  [ComVisible(false)]
  public interface CubeDimensionExportInfo
  {
    CubeDimension Dimension { get; }
    CubeMembersCollection Members { get; }
  }
}
