namespace BackEnd.Tests.Ado
{
  using System;
  using selroTo.Api;
  using Xunit;
  using Xunit.Abstractions;

  public class ScratchTests : IClassFixture<XmlaServerFixture>
  {
    private readonly XmlaServerFixture server;
    private readonly ITestOutputHelper output;
    public ScratchTests(XmlaServerFixture server, ITestOutputHelper output) { this.server = server; this.output = output; }

    [Fact]
    public void Explore()
    {
      output.WriteLine(typeof(Microsoft.AnalysisServices.AdomdClient.AdomdConnection).Assembly.Location + " / " + AppDomain.CurrentDomain.ShadowCopyFiles + " / " + AppDomain.CurrentDomain.BaseDirectory);
      Database db = Factory.Databases.Open(Provider.selroToAdo, server.Host, "Sales", "u", "p");
      output.WriteLine("opened " + db.Id + " " + db.Name);
      foreach (Cube c in db.Cubes.List) output.WriteLine("cube " + c.Id + " / " + c.Name);
      db.Close();
    }
  }
}
