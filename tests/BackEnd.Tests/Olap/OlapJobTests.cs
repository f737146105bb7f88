namespace BackEnd.Tests.Olap
{
  using System;
  using System.IO;
  using System.Linq;
  using selroTo.Api;
  using Xunit;

  /// <summary>
  /// The API's jobs through Factory and the TCP provider, against the OlapServer stand-in.
  /// </summary>
  [Collection("OlapServer")]
  public class OlapJobTests
  {
    static OlapJobTests()
    {
      // Factory.Servers keeps its servers in the registry
      Environment.SetEnvironmentVariable("MONO_REGISTRY_PATH", Path.Combine(Path.GetTempPath(), "olap-registry"));
    }

    private static Database Open(OlapServerProcess server, string database, string user = "", string password = "")
    {
      return Factory.Databases.Open(Provider.selroTo, server.Host, database, user, password);
    }

    [Fact]
    public void CellsAreReadWrittenAndConsolidatedByWeight()
    {
      using (OlapServerProcess server = new OlapServerProcess())
      {
        Database db = Open(server, "Sales");
        Cube sales = db.Cubes["Sales"];
        Coordinate revenue = sales.CreateCoordinate(new[] { "France", "Apples", "Jan", "Revenue" }, false);
        Assert.Equal(120.0, sales.Read(revenue).DoubleValue);

        sales.Write(revenue, (FactValue)200.0);
        Assert.Equal(200.0, sales.Read(revenue).DoubleValue);
        // Profit = Revenue - Cost; Europe = France + Germany; All Products = Apples + Pears
        Assert.Equal(128.0, sales.Read(sales.CreateCoordinate(new[] { "France", "Apples", "Jan", "Profit" }, false)).DoubleValue);

        Coordinates points = sales.CreateCoordinates();
        points.Add(sales.CreateCoordinate(new[] { "Europe", "All Products", "Jan", "Revenue" }, false));
        points.Add(sales.CreateCoordinate(new[] { "USA", "Pears", "Feb", "Cost" }, false));
        FactDataArray bulk = sales.BulkReadData(points);
        Assert.Equal(680.0, bulk[0].FactValue.DoubleValue);
        Assert.True(bulk[0].Aggregate);
        Assert.False(bulk[0].Editable);
        Assert.Equal(144.0, bulk[1].FactValue.DoubleValue);
        Assert.True(bulk[1].Editable);

        FactData[] table = sales.TableReadData(new[]
        {
          new TableDimension { fieldPosition = AxisType.Row, memberNames = new[] { "France", "Germany" } },
          new TableDimension { fieldPosition = AxisType.Page, memberNames = new[] { "Apples" } },
          new TableDimension { fieldPosition = AxisType.Page, memberNames = new[] { "Jan" } },
          new TableDimension { fieldPosition = AxisType.Column, memberNames = new[] { "Revenue", "Cost", "Profit" } }
        });
        Assert.Equal(new[] { 200.0, 72, 128, 150, 90, 60 }, table.Select(f => f.FactValue.DoubleValue));

        // a consolidated cell takes no value
        Coordinate europe = sales.CreateCoordinate(new[] { "Europe", "Apples", "Jan", "Revenue" }, false);
        sales.Write(europe, (FactValue)1.0);
        Assert.Equal(350.0, sales.Read(europe).DoubleValue);
        db.Close();
      }
    }
  
    [Fact(Skip = "Factory.Servers loads selroToAdo too (InstanceProvider.ServersL1), which is not built yet")]
    public void ServersAreAddedByHostAndPortAndListTheirDatabases()
    {
      using (OlapServerProcess server = new OlapServerProcess())
      {
        Server added = Factory.Servers.Add(Provider.selroTo, server.Host);
        Assert.Same(added, Factory.Servers[Factory.CreateServerId(Provider.selroTo, server.Host)]);
        Assert.Equal(new[] { "Sales", "Secure" }, added.Databases.Select(d => d.Name).OrderBy(n => n));
      }
    }

    /// <summary>
    /// The provider's server, as Factory.Servers makes it, lists the server's databases.
    /// </summary>
    [Fact]
    public void AServerListsItsDatabases()
    {
      using (OlapServerProcess server = new OlapServerProcess())
      {
        Server tcp = selroTo.Api.FactoryHelper.InstanceProvider.CreateServerL1(Provider.selroTo, server.Host);
        Assert.Equal(new[] { "Sales", "Secure" }, tcp.Databases.Select(d => d.Name).OrderBy(n => n));
      }
    }

    [Fact]
    public void DatabasesAreCreatedSavedClosedAndReconnected()
    {
      using (OlapServerProcess server = new OlapServerProcess())
      {
        Database sales = Open(server, "Sales");
        string file = Path.Combine(server.Data, "Plan.xml");
        Database plan = Factory.Databases.Create(Provider.selroTo, server.Host, "Plan", file, "", "");
        Assert.Equal("Plan", plan.Name);
        plan.Dimensions.Add(plan.Dimensions.NewItem("Year"));
        plan.Save();
        Assert.Contains("Year", File.ReadAllText(file));
        Factory.Databases.Close(plan.Id);

        Cube cube = sales.Cubes["Sales"];
        Coordinate at = cube.CreateCoordinate(new[] { "Canada", "Pears", "Mar", "Cost" }, false);
        cube.Write(at, (FactValue)42.0);
        sales.Save();

        // the server goes away and comes back with what was saved
        server.Stop();
        server.Start();
        sales.Connection.EnsureConnect();
        Assert.Equal(42.0, cube.Read(at).DoubleValue);
        sales.Close();
      }
    }
  }
}
