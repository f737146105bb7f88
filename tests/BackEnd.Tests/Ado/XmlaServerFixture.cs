namespace BackEnd.Tests.Ado
{
  using System.IO;

  /// <summary>
  /// The XMLA stand-in (built beside the tests) on a free 127.0.0.1 port with a copy of its sample model; stopped at the end.
  /// </summary>
  public sealed class XmlaServerFixture : StandInProcess
  {
    public XmlaServerFixture() : base("XmlaServer.exe", 0)
    {
      File.Copy(Path.Combine(Bin, "model.xml"), Path.Combine(Data, "model.xml"));
      Start();
    }

    /// <summary>The data source the ADO provider is given as its host.</summary>
    public string Host { get { return "http://127.0.0.1:" + Port + "/"; } }

    protected override string Arguments { get { return "--model \"" + Path.Combine(Data, "model.xml") + "\""; } }
  }
}
