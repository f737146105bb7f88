/*
 * Common import settings: an input and a log, each given as a stream or a file, plus cancellation
 * support.
 */
namespace selroTo.Api
{
  using System;
  using System.IO;
  using System.Runtime.InteropServices;

  [ComVisible(false)]
  public interface BaseImportParams : IDisposable, CancelationParameter
  {
    Stream InputStream { get; set; }
    string InputFile { get; set; }
    Stream LogStream { get; set; }
    string LogFile { get; set; }
  }
}
