using System;
using System.Runtime.InteropServices;
namespace selroTo.Api
{
   /// <summary>
   /// Summary description for ImportMetaDataInfo.
   /// </summary>
   [ComVisible(false)]
   public interface ImportMetaDataInfo : BaseImportParams, CancelationParameter, IDisposable
   {
      /// <summary>
      /// Field separator in the input file.
      /// </summary>
      char Delimiter { get; set; }
   }
}
