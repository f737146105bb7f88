namespace BackEnd.Tests.Ado
{
  using System;
  using System.Threading;
  using Microsoft.AnalysisServices.AdomdClient;
  using selroTo.Api;
  using Xunit;

  /// <summary>
  /// The ADO provider's jobs that change the server, each against its own stand-in.
  /// </summary>
  public class AdoChangeTests : IDisposable
  {
    private readonly XmlaServerFixture server = new XmlaServerFixture();
    private readonly Database db;

    public AdoChangeTests()
    {
      db = Factory.Databases.Open(Provider.selroToAdo, server.Host, "Sales", "writer", "secret");
    }

    public void Dispose()
    {
      db.Close();
      server.Dispose();
    }

    [Fact]
    public void Write()
    {
      Cube cube = db.Cubes["Sales"];
      Coordinate point = cube.CreateCoordinate(new[] { "[Measures].[Units]", "[Product].[Products].[Food].[Bread]", "[Store].[Geography].[France].[Paris]" }, true);
      cube.Write(point, (FactValue)42.5);

      Assert.Equal(42.5, cube.Read(point).DoubleValue);
      Assert.Equal(67.5, cube.Read(cube.CreateCoordinate(new[] { "[Measures].[Units]", "[Product].[Products].[Food]", "[Store].[Geography].[France]" }, true)).DoubleValue);
    }

    [Fact]
    public void CubeProcessing()
    {
      DateTime before = LastDataUpdate();
      db.Cubes["Sales"].SynchronizeFromRelationalSource();
      DateTime synchronized = LastDataUpdate();
      Thread.Sleep(1000); // the server reports whole seconds
      RebuildCubeInfo rebuild = db.PrepareRebuildCubeParam();
      rebuild.Cubes.Add(db.Cubes["Sales"]);
      db.RebuildCubeFromRelationalSource(rebuild);

      Assert.True(rebuild.Success);
      Assert.True(synchronized > before);
      Assert.True(LastDataUpdate() > synchronized);
    }

    /// <summary>The cube's last data update as the server reports it, read with ADOMD beside the provider.</summary>
    private DateTime LastDataUpdate()
    {
      using (AdomdConnection connection = new AdomdConnection("Data Source=\"" + server.Host + "\";Catalog=\"Sales\";User ID=\"writer\";Password=\"secret\""))
      {
        connection.Open();
        return connection.Cubes["Sales"].LastProcessed;
      }
    }
  }
}
