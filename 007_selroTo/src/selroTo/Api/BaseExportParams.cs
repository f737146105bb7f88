/*
 * Common export settings: a destination given as a stream or a file, plus cancellation.
 */
namespace selroTo.Api
{
  using System;
  using System.IO;
  using System.Runtime.InteropServices;

  [ComVisible(false)]
  public interface BaseExportParams : IDisposable, CancelationParameter
  {
    Stream OutputStream { get; set; }
    string OutputFile { get; set; }
  }
}
