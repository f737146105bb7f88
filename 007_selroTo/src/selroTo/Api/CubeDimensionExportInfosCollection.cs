/*
 * Collection of per-dimension export entries; NewItem creates an entry for a given cube dimension.
 */
namespace selroTo.Api
{
  using System.Collections.Generic;
  using System.Runtime.InteropServices;

  [ComVisible(false)]
  public interface CubeDimensionExportInfosCollection : ICollection<CubeDimensionExportInfo>
  {
    CubeDimensionExportInfo NewItem(CubeDimension dim);
  }
}
