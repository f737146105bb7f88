namespace BackEnd.Tests.Olap
{
  using System;
  using System.Diagnostics;
  using System.IO;
  using System.Net;
  using System.Net.Sockets;

  /// <summary>
  /// Test helper: the OlapServer stand-in as a process on a free port of 127.0.0.1, over a copy of
  /// its sample data.
  /// </summary>
  public sealed class OlapServerProcess : IDisposable
  {
    private static readonly string bin = AppDomain.CurrentDomain.BaseDirectory;
    private Process process;

    /// <summary>On a free port, or on the given one (34323 is the port a server name without one means).</summary>
    public OlapServerProcess(int port = 0)
    {
      Data = Path.Combine(Path.GetTempPath(), "olap-" + Guid.NewGuid().ToString("N"));
      Directory.CreateDirectory(Data);
      foreach (string file in Directory.GetFiles(Path.Combine(bin, "data")))
        File.Copy(file, Path.Combine(Data, Path.GetFileName(file)));
      TcpListener probe = new TcpListener(IPAddress.Loopback, port);
      probe.Start();
      Port = ((IPEndPoint)probe.LocalEndpoint).Port;
      probe.Stop();
      Start();
    }

    public int Port { get; private set; }

    /// <summary>The data folder of this server.</summary>
    public string Data { get; private set; }

    /// <summary>The full host the API takes: "127.0.0.1:port".</summary>
    public string Host { get { return "127.0.0.1:" + Port; } }

    /// <summary>Starts the server and returns once it listens.</summary>
    public void Start()
    {
      ProcessStartInfo start = new ProcessStartInfo("mono", string.Format("\"{0}\" --port {1} --data \"{2}\"", Path.Combine(bin, "OlapServer.exe"), Port, Data))
      {
        UseShellExecute = false,
        RedirectStandardOutput = true
      };
      process = Process.Start(start);
      if (process.StandardOutput.ReadLine() == null)
        throw new InvalidOperationException("OlapServer did not start");
    }

    public void Stop()
    {
      if (process == null)
        return;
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
