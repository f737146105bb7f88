namespace BackEnd.Tests
{
  using System;
  using System.Collections.Concurrent;
  using System.Diagnostics;
  using System.IO;
  using System.Net;
  using System.Net.Sockets;
  using System.Threading;

  /// <summary>
  /// Test helper: a server stand-in built beside the tests (OlapServer.exe, XmlaServer.exe) as a process on a free
  /// port of 127.0.0.1, with its own temp folder Data for a copy of its sample data; what it prints goes to Log.
  /// </summary>
  public abstract class StandInProcess : IDisposable
  {
    protected static readonly string Bin = AppDomain.CurrentDomain.BaseDirectory;
    private readonly string exe;
    private Process process;

    /// <summary>On a free port, or on the given one.</summary>
    protected StandInProcess(string exe, int port)
    {
      this.exe = exe;
      Data = Path.Combine(Path.GetTempPath(), Path.GetFileNameWithoutExtension(exe) + "-" + Guid.NewGuid().ToString("N"));
      Directory.CreateDirectory(Data);
      TcpListener probe = new TcpListener(IPAddress.Loopback, port);
      probe.Start();
      Port = ((IPEndPoint)probe.LocalEndpoint).Port;
      probe.Stop();
    }

    public int Port { get; private set; }

    /// <summary>The data folder of this server.</summary>
    public string Data { get; private set; }

    public readonly ConcurrentQueue<string> Log = new ConcurrentQueue<string>();

    /// <summary>The program's arguments after its port.</summary>
    protected abstract string Arguments { get; }

    /// <summary>Starts the server and returns once it listens (it prints its first line).</summary>
    public void Start()
    {
      process = new Process { StartInfo = new ProcessStartInfo("mono", string.Format("\"{0}\" --port {1} {2}", Path.Combine(Bin, exe), Port, Arguments))
        { UseShellExecute = false, RedirectStandardOutput = true } };
      ManualResetEvent ready = new ManualResetEvent(false);
      int lines = Log.Count;
      process.OutputDataReceived += (s, e) => { if (e.Data != null) Log.Enqueue(e.Data); ready.Set(); };
      process.Start();
      process.BeginOutputReadLine();
      if (!ready.WaitOne(30000) || Log.Count == lines)
        throw new InvalidOperationException(exe + " did not start");
    }

    public void Stop()
    {
      if (process == null)
        return;
      if (!process.HasExited)
        process.Kill();
      process.WaitForExit();
      process.Dispose();
      process = null;
    }

    public void Dispose()
    {
      Stop();
      Directory.Delete(Data, true);
    }
  }
}
