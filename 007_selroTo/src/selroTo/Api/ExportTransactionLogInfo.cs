/*
 * Parameters for Database.ExportTransactionLog, obtained from PrepareExportTransactionLogParam.
 * They hold a start and end time as ints, plus string collections of cubes and users.
 */
using System;
using System.Runtime.InteropServices;

namespace selroTo.Api
{
   /// <summary>
   /// Summary description for ExportTransactionLogInfo.
   /// </summary>
   [ComVisible(false)]
   public interface ExportTransactionLogInfo : BaseExportParams, CancelationParameter, IDisposable
   {
      int StartTime { get; set; }

      int EndTime { get; set; }

      IStringCollection Cubes 
      {
         get;
      }

      IStringCollection Users 
      {
         get;
      }
   }
}
