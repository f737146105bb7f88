namespace BackEnd.Tests.Ado
{
  using System;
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
      DateTime before = db.Cubes["Sales"].LastUpdated;
      db.Cubes["Sales"].SynchronizeFromRelationalSource();
      RebuildCubeInfo rebuild = db.PrepareRebuildCubeParam();
      db.RebuildCubeFromRelationalSource(rebuild);

      Assert.True(rebuild.Success);
      Assert.Contains(server.Log, l => l.Contains("<Type>ProcessData</Type>"));
      db.Refresh();
      Assert.True(db.Cubes["Sales"].LastUpdated > before);
    }
  }
}
