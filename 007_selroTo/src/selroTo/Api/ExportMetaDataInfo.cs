/*
 * Parameters for text export of metadata, obtained from Database.PrepareExportMetaDataParam and
 * passed to Database.ExportMetaData. They set the field delimiter, the dimensions and cubes to
 * include, and whether aliases and formulas go out.
 */
using System;
using System.Runtime.InteropServices;

namespace selroTo.Api
{
   /// <summary>
   /// Summary description for ExportMetaDataInfo.
   /// </summary>
   [ComVisible(false)]
   public interface ExportMetaDataInfo : BaseExportParams, CancelationParameter, IDisposable
   {
      char Delimiter { get; set; }

      DimensionsCollection Dimensions { get; }

      CubesCollection Cubes { get; }

      bool IncludeAliases { get; set; }

      bool IncludeFormulas { get; set; }
   }
}
