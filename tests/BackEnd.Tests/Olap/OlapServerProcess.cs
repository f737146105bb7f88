namespace BackEnd.Tests.Olap
{
  using System.IO;
  using selroTo.Api;

  /// <summary>
  /// Test helper: the OlapServer stand-in as a process on a free port of 127.0.0.1, over a copy of
  /// its sample data.
  /// </summary>
  public sealed class OlapServerProcess : StandInProcess
  {
    /// <summary>On a free port, or on the given one (34323 is the port a server name without one means).</summary>
    public OlapServerProcess(int port = 0) : base("OlapServer.exe", port)
    {
      foreach (string file in Directory.GetFiles(Path.Combine(Bin, "data")))
        File.Copy(file, Path.Combine(Data, Path.GetFileName(file)));
      Start();
    }

    /// <summary>The full host the API takes: "127.0.0.1:port".</summary>
    public string Host { get { return "127.0.0.1:" + Port; } }

    /// <summary>A database of this server, opened through Factory.</summary>
    public Database Open(string database, string user = "", string password = "")
    {
      return Factory.Databases.Open(Provider.selroTo, Host, database, user, password);
    }

    protected override string Arguments { get { return "--data \"" + Data + "\""; } }
  }
}
