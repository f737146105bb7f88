namespace BackEnd.Tests.Ado
{
  using System;
  using System.Linq;
  using Microsoft.Win32;
  using selroTo.Api;
  using Xunit;

  /// <summary>
  /// The ADO provider's reading jobs through Factory, against the XMLA stand-in's sample model.
  /// </summary>
  public class AdoReadTests : IClassFixture<XmlaServerFixture>
  {
    private readonly XmlaServerFixture server;

    public AdoReadTests(XmlaServerFixture server)
    {
      this.server = server;
    }

    private void With(Action<Database, Cube> job)
    {
      Database db = Factory.Databases.Open(Provider.selroToAdo, server.Host, "Sales", "reader", "secret");
      try
      {
        job(db, db.Cubes["Sales"]);
      }
      finally
      {
        db.Close();
      }
    }

    private static Coordinate Point(Cube cube, params string[] members)
    {
      return cube.CreateCoordinate(members, true);
    }

    [Fact]
    public void OpenAndClose()
    {
      Database db = Factory.Databases.Open(Provider.selroToAdo, server.Host, "Sales", "reader", "secret");
      Assert.True(db.IsConnected);
      Assert.Equal("Sales", db.Name);
      Assert.Same(db, Factory.Databases[db.Id]);

      db.Close();
      Assert.False(db.IsConnected);
      Assert.False(Factory.Databases.Contains(db.Id));
      Assert.Contains(server.Log, l => l.EndsWith("[EndSession]"));
    }

    [Fact]
    public void Cubes() => With((db, cube) =>
    {
      Assert.Equal(new[] { "Sales" }, db.Cubes.List.Select(c => c.Name));
      Assert.Equal("Sales by product and store", cube.Description);
    });

    [Fact]
    public void CubeAndDatabaseDimensions() => With((db, cube) =>
    {
      Assert.Equal(new[] { "[Measures]", "[Product].[Products]", "[Store].[Geography]" }, cube.Dimensions.List.Select(d => d.Id));
      Assert.Equal(new[] { "[Product].[Products]", "[Region].[Geography]" }, db.Dimensions.List.Select(d => d.Id));
    });

    [Fact]
    public void MaxLevel() => With((db, cube) =>
    {
      Assert.Equal(3, db.Dimensions["[Region].[Geography]"].MaxLevel);
      Assert.Equal(3, cube.Dimensions["[Product].[Products]"].MaxLevel);
    });

    [Fact]
    public void MembersAndMeasures() => With((db, cube) =>
    {
      Assert.Equal(new[] { "Amount", "Units" }, cube.Dimensions["[Measures]"].Members.List.Select(m => m.Name));
      CubeMember[] products = cube.Dimensions["[Product].[Products]"].Members.List.ToArray();
      Assert.Equal(new[] { "All Products", "Drinks", "Water", "Juice", "Food", "Bread", "Cheese" }, products.Select(m => m.Name));
      Assert.Equal(new[] { MemberType.Aggregate, MemberType.Detail }, new[] { products[1].Type, products[2].Type });
      Assert.Equal(7, db.Dimensions["[Region].[Geography]"].Members.Count);
    });

    [Fact]
    public void OneMemberAndItsChildren() => With((db, cube) =>
    {
      CubeMember food = cube.Dimensions["[Product].[Products]"].Members["[Product].[Products].[Food]"];
      Assert.Equal("Food", food.Name);
      Assert.Equal(MemberType.Aggregate, food.Type);
      Assert.Equal(new[] { "Bread", "Cheese" }, food.Children.List.Select(m => m.Name));
    });

    [Fact]
    public void PropertyGroupsAndValues() => With((db, cube) =>
    {
      CubePropertyGroup[] groups = cube.Dimensions["[Product].[Products]"].PropertyGroups.List.ToArray();
      Assert.Equal(new[] { "Color", "Size" }, groups.Select(g => g.Name));
      Assert.Equal(new[] { "Water:Clear", "Juice:Orange", "Bread:Brown", "Cheese:Yellow" }, groups[0].Properties.List.Select(p => p.Member.Name + ":" + p.Value));
      // The store dimension overrides the database dimension Region: its properties are Region's.
      CubePropertyGroup code = cube.Dimensions["[Store].[Geography]"].PropertyGroups.List.Single();
      Assert.Equal(new[] { "BER", "MUC", "PAR", "LYS" }, code.Properties.List.Select(p => p.Value));
    });

    [Fact]
    public void NamedSetsAndTheirMembers() => With((db, cube) =>
    {
      CubeSubset drinks = cube.Dimensions["[Product].[Products]"].Subsets.List.Single();
      Assert.Equal("Drinks Items", drinks.Name);
      Assert.Equal(new[] { "Water", "Juice" }, drinks.Members.List.Select(m => m.Name));
      Assert.Equal(new[] { "Berlin", "Munich" }, cube.Dimensions["[Store].[Geography]"].Subsets["Cities"].Members.List.Select(m => m.Name));
    });

    [Fact]
    public void Read() => With((db, cube) =>
    {
      Assert.Equal(120, cube.Read(Point(cube, "[Measures].[Amount]", "[Product].[Products].[Drinks].[Water]", "[Store].[Geography].[Germany].[Berlin]")).DoubleValue);
      Assert.Equal(200, cube.Read(Point(cube, "[Store].[Geography].[Germany]", "[Measures].[Amount]", "[Product].[Products].[Drinks]")).DoubleValue);
    });

    [Fact]
    public void BulkReadData() => With((db, cube) =>
    {
      Coordinates points = cube.CreateCoordinates();
      points.Add(Point(cube, "[Measures].[Amount]", "[Product].[Products].[Drinks].[Water]", "[Store].[Geography].[Germany].[Berlin]"));
      points.Add(Point(cube, "[Measures].[Units]", "[Product].[Products].[Food]", "[Store].[Geography].[All Regions]"));
      FactDataArray data = cube.BulkReadData(points);
      Assert.Equal(new[] { 120.0, 55.0 }, Enumerable.Range(0, data.Count).Select(i => data[i].FactValue.DoubleValue));
    });

    [Fact]
    public void TableReadData() => With((db, cube) =>
    {
      // No page dimension: the store's default (all regions) applies.
      FactData[] cells = cube.TableReadData(new[]
      {
        new TableDimension { fieldPosition = AxisType.Column, memberNames = new[] { "[Measures].[Amount]", "[Measures].[Units]" } },
        new TableDimension { fieldPosition = AxisType.Row, memberNames = new[] { "[Product].[Products].[Drinks].[Water]", "[Product].[Products].[Food]" } },
      });
      Assert.Equal(new[] { 150.0, 75.0, 245.0, 55.0 }, cells.Select(c => c.FactValue.DoubleValue));
    });

    [Fact]
    public void GridInitAndItsRowAndColumnMembers() => With((db, cube) =>
    {
      Grid grid = cube.GridInit("g", new[] { new PageDimension { dimensionId = "[Store].[Geography]", memberId = "[Store].[Geography].[Germany]" } },
        new[] { new ColumnRowDimension { dimensionName = "[Measures]", subsetName = "[Measures].[Amount];[Measures].[Units]" } },
        new[] { new ColumnRowDimension { dimensionName = "[Product].[Products]", subsetName = "[Product].[Products].[Drinks];[Product].[Products].[Drinks].[Water]" } },
        null, null, null, GridInitFlags.None);
      Assert.Equal(new[] { 2, 2 }, new[] { grid.Size.rowCount, grid.Size.columnCount });

      GridDimensionMember[] rows = grid.RowDimensionMembers(new IndexRange { startIndex = 0, stopIndex = 2 }).Single().members;
      Assert.Equal(new[] { "[Product].[Products].[Drinks]", "[Product].[Products].[Drinks].[Water]" }, rows.Select(m => m.memberID));
      Assert.Equal(new[] { true, false }, rows.Select(m => m.isAggregate));
      Assert.Equal(new[] { 1, 2 }, rows.Select(m => m.memberLevel));
      Assert.Equal(new[] { "[Measures].[Amount]", "[Measures].[Units]" },
        grid.ColumnDimensionMembers(new IndexRange { startIndex = 0, stopIndex = 2 }).Single().members.Select(m => m.memberID));
      grid.Free();
    });

    [Fact]
    public void DatabaseNamesOnAHost()
    {
      Server ado = Factory.Servers.Add(Provider.selroToAdo, server.Host);
      Assert.Equal(new[] { "Sales" }, ado.Databases.List.Select(d => d.Name));
    }

    [Fact]
    public void ServersOfBothProviders()
    {
      Factory.Servers.Add(Provider.selroTo, "localhost:34323");
      Server ado = Factory.Servers.Add(Provider.selroToAdo, server.Host);
      Factory.Servers.Refresh();
      Assert.Contains("selroTo:localhost:34323", Factory.Servers.List.Select(s => s.Id));
      Assert.Contains("selroToAdo:" + server.Host, Factory.Servers.List.Select(s => s.Id));
      // A server taken before the refresh finds its level-1 server again.
      Assert.Equal(server.Host, ado.FullHost);
    }
  }
}
