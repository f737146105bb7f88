namespace BackEnd.Tests.Ado
{
  using System;
  using System.Diagnostics;
  using System.IO;
  using System.Net;
  using System.Net.Sockets;
  using System.Threading;

  /// <summary>
  /// The XMLA stand-in (built beside the tests) on a free 127.0.0.1 port with a copy of its sample model; stopped at the end.
  /// </summary>
  public sealed class XmlaServerFixture : IDisposable
  {
    private readonly Process process;
    private readonly string dir = Path.Combine(Path.GetTempPath(), "xmla-" + Guid.NewGuid().ToString("N"));

    public XmlaServerFixture()
    {
      string bin = AppDomain.CurrentDomain.BaseDirectory;
      Directory.CreateDirectory(dir);
      string model = Path.Combine(dir, "model.xml");
      File.Copy(Path.Combine(bin, "model.xml"), model);
      TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
      probe.Start();
      int port = ((IPEndPoint)probe.LocalEndpoint).Port;
      probe.Stop();
      Host = "http://127.0.0.1:" + port + "/";

      ManualResetEvent ready = new ManualResetEvent(false);
      process = new Process { StartInfo = new ProcessStartInfo("mono", string.Format("\"{0}\" --port {1} --model \"{2}\"", Path.Combine(bin, "XmlaServer.exe"), port, model))
        { UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true } };
      process.OutputDataReceived += (s, e) => { if (e.Data != null) { Log.Enqueue(e.Data); if (e.Data.StartsWith("XMLA stand-in")) ready.Set(); } };
      process.Start();
      process.BeginOutputReadLine();
      process.BeginErrorReadLine();
      if (!ready.WaitOne(30000))
        throw new InvalidOperationException("The XMLA stand-in did not start.");
    }

    /// <summary>The data source the ADO provider is given as its host.</summary>
    public string Host { get; private set; }

    public readonly System.Collections.Concurrent.ConcurrentQueue<string> Log = new System.Collections.Concurrent.ConcurrentQueue<string>();

    public void Dispose()
    {
      if (!process.HasExited)
        process.Kill();
      process.WaitForExit();
      Directory.Delete(dir, true);
    }
  }
}
