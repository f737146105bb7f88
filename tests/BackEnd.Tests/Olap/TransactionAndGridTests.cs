namespace BackEnd.Tests.Olap
{
  using System;
  using System.CodeDom.Compiler;
  using System.Diagnostics;
  using System.IO;
  using System.Linq;
  using System.Text;
  using Microsoft.CSharp;
  using selroTo;
  using selroTo.Api;
  using Xunit;

  /// <summary>
  /// Transactions and their log, grids, slices and subsets, slice rights and fact-security rules,
  /// through Factory and the TCP provider against the OlapServer stand-in.
  /// </summary>
  [Collection("OlapServer")]
  public class TransactionAndGridTests
  {
    private static string[] Names<T>(System.Collections.Generic.IEnumerable<T> items) where T : Meta
    {
      return items.Select(m => m.Name).ToArray();
    }

    private static IndexRange Range(int start, int stop)
    {
      return new IndexRange { startIndex = start, stopIndex = stop };
    }

    private static PageDimension Page(string dimension, string member)
    {
      return new PageDimension { dimensionId = dimension, memberId = member };
    }

    private static ColumnRowDimension Axis(string dimension, string members)
    {
      return new ColumnRowDimension { dimensionName = dimension, subsetName = members };
    }

    private static string[] RowNames(Grid grid)
    {
      return grid.RowDimensionMembers(Range(0, 100))[0].members.Where(m => m.firstInGroup).Select(m => m.memberID).ToArray();
    }

    [Fact]
    public void ATransactionIsCommittedOrCancelled()
    {
      using (OlapServerProcess server = new OlapServerProcess())
      {
        Database db = server.Open("Sales");
        Assert.True(db.StartTransaction());
        db.Dimensions["Region"].Members.Add(db.Dimensions["Region"].Members.NewItem("Spain"));
        db.Dimensions["Product"].Members.Add(db.Dimensions["Product"].Members.NewItem("Plums"));
        Assert.True(db.CancelTransaction());
        Assert.DoesNotContain("Spain", Names(db.Dimensions["Region"].Members));
        Assert.DoesNotContain("Plums", Names(db.Dimensions["Product"].Members));

        Assert.True(db.StartTransaction());
        db.Dimensions["Region"].Members.Add(db.Dimensions["Region"].Members.NewItem("Italy"));
        Assert.True(db.CommitTransaction());
        db.Refresh();
        Assert.Contains("Italy", Names(db.Dimensions["Region"].Members));
        Assert.False(db.CommitTransaction());
        db.Close();
      }
    }

    [Fact]
    public void ACancelUndoesTheConnectionsOwnEditsOnly()
    {
      using (OlapServerProcess server = new OlapServerProcess())
      {
        Database db = server.Open("Sales");
        // a connection of its own, as another program holds it
        Database other = selroTo.Api.FactoryHelper.InstanceProvider.CreateDatabaseL1(Provider.selroTo, false, server.Host, "Sales", null, "", "");
        string[] france = { "France", "Apples", "Jan", "Revenue" }, germany = { "Germany", "Pears", "Feb", "Cost" };
        Assert.True(db.StartTransaction());
        db.Cubes["Sales"].Write(db.Cubes["Sales"].CreateCoordinate(france, false), (FactValue)1.0);
        db.Dimensions["Region"].Members.Add(db.Dimensions["Region"].Members.NewItem("Spain"));
        other.Dimensions["Product"].Members.Add(other.Dimensions["Product"].Members.NewItem("Plums"));
        other.Cubes["Sales"].Write(other.Cubes["Sales"].CreateCoordinate(germany, false), (FactValue)7.0);
        Assert.True(db.CancelTransaction());
        db.Refresh();
        Assert.DoesNotContain("Spain", Names(db.Dimensions["Region"].Members));
        Assert.Contains("Plums", Names(db.Dimensions["Product"].Members));
        Cube sales = db.Cubes["Sales"];
        Assert.Equal(new[] { 120.0, 7 }, new[] { france, germany }.Select(at => sales.Read(sales.CreateCoordinate(at, false)).DoubleValue));
        other.Close();
        db.Close();
      }
    }

    [Fact]
    public void LoggedWritesAreExportedFromTheTransactionLog()
    {
      using (OlapServerProcess server = new OlapServerProcess())
      {
        Database db = server.Open("Sales");
        Cube sales = db.Cubes["Sales"];
        sales.Write(sales.CreateCoordinate(new[] { "USA", "Pears", "Mar", "Cost" }, false), (FactValue)1.0);
        db.LogTransaction = true;
        sales.Write(sales.CreateCoordinate(new[] { "France", "Apples", "Jan", "Revenue" }, false), (FactValue)125.0);
        db.Cubes["Budget"].Write(db.Cubes["Budget"].CreateCoordinate(new[] { "USA", "Mar" }, false), (FactValue)"planned");

        ExportTransactionLogInfo export = db.PrepareExportTransactionLogParam();
        Assert.Equal(new[] { "Sales", "Budget" }, export.Cubes.Cast<string>());
        export.Cubes.Remove("Budget");
        MemoryStream output = new MemoryStream();
        export.OutputStream = output;
        db.ExportTransactionLog(export);
        string[] lines = Encoding.UTF8.GetString(output.ToArray()).Split(new[] { '\n' }, StringSplitOptions.RemoveEmptyEntries);
        Assert.Equal(new[] { "Sales", "France;Apples;Jan;Revenue", "120", "125" }, lines.Single().Split('\t').Skip(2));
        db.Close();
      }
    }

    [Fact]
    public void AGridConsolidatesHidesEmptyRowsExpandsAndKeepsItsConstraints()
    {
      using (OlapServerProcess server = new OlapServerProcess())
      {
        Cube sales = server.Open("Sales").Cubes["Sales"];
        Grid grid = sales.GridInit("months", new[] { Page("Product", "Apples"), Page("Region", "Europe") }, new[] { Axis("Measure", "Revenue;Cost;Profit") },
          new[] { Axis("Month", "Q1") }, null, null, null, GridInitFlags.HierarchyView | GridInitFlags.HideEmptyRows);
        Assert.Equal(1, grid.Size.rowCount);
        Assert.Equal(3, grid.Size.columnCount);
        // Europe = France + Germany, Q1 = Jan + Feb + Mar, Profit = Revenue - Cost
        Assert.Equal(new[] { 560.0, 336, 224 }, grid.ReadData(Range(0, 2), Range(0, 0)).Select(f => f.FactValue.DoubleValue));
        Assert.True(grid.ReadData(Range(0, 0), Range(0, 0))[0].Aggregate);

        // Q1 opens into its months; Mar holds nothing and stays hidden
        Assert.Equal(3, grid.ExpandRows(0, 0));
        Assert.Equal(new[] { "Q1", "Jan", "Feb" }, RowNames(grid));
        FactData[] feb = grid.ReadData(Range(0, 0), Range(2, 2));
        Assert.Equal(290.0, feb[0].FactValue.DoubleValue);
        grid.Free();

        // a row constraint keeps the regions whose Revenue (the columns' innermost dimension) of Apples is at least 150
        Grid regions = sales.GridInit("regions", new[] { Page("Month", "Jan") }, new[] { Axis("Product", "Apples;Pears"), Axis("Measure", "Revenue;Cost") },
          new[] { Axis("Region", "France;Germany;USA;Canada") }, null, "Revenue >= 150", null, GridInitFlags.None);
        Assert.Equal(new[] { "Germany", "USA" }, RowNames(regions));
        Assert.True(regions.ValidateRowConstraints("Cost < 100").noError);
        ValidationStatus wrong = regions.ValidateRowConstraints("France > 1");
        Assert.False(wrong.noError);
        Assert.Contains("France", wrong.errorMessage);
        regions.Free();
      }
    }

    [Fact]
    public void AClientWithAGridTheServerRefusedExitsCleanly()
    {
      using (OlapServerProcess server = new OlapServerProcess())
      {
        // a client program of its own: a grid on a subset Region lacks, then the database closed
        string bin = AppDomain.CurrentDomain.BaseDirectory, exe = Path.Combine(server.Data, "Client.exe");
        CompilerResults built = new CSharpCodeProvider().CompileAssemblyFromSource(
          new CompilerParameters(new[] { Path.Combine(bin, "selroTo.Api.dll") }, exe) { GenerateExecutable = true },
          "using selroTo.Api; static class Client { static void Main(string[] args) { " +
          "Database db = Factory.Databases.Open(Provider.selroTo, args[0], \"Sales\", \"\", \"\"); " +
          "try { db.Cubes[\"Sales\"].GridInit(\"g\", new PageDimension[0], new[] { new ColumnRowDimension { dimensionName = \"Region\", subsetName = \"Nowhere\" } }, " +
          "new ColumnRowDimension[0], null, null, null, GridInitFlags.None); } catch (System.Exception) { } db.Close(); } }");
        Assert.False(built.Errors.HasErrors);
        ProcessStartInfo start = new ProcessStartInfo("mono", "\"" + exe + "\" " + server.Host) { UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true };
        start.EnvironmentVariables["MONO_PATH"] = bin;
        using (Process client = Process.Start(start))
        {
          string output = client.StandardOutput.ReadToEnd() + client.StandardError.ReadToEnd();
          client.WaitForExit();
          Assert.True(client.ExitCode == 0, output);
        }
      }
    }

    [Fact]
    public void SlicesAreSavedFromGridsAndLoadedAgain()
    {
      using (OlapServerProcess server = new OlapServerProcess())
      {
        Database db = server.Open("Sales");
        Dimension region = db.Dimensions["Region"];
        region.Subsets.Add(region.Subsets.NewItem("North"));
        Subset north = region.Subsets["North"];
        foreach (string member in new[] { "Germany", "Canada", "France" })
          north.Members.Add(member);
        north.Members.Remove("France");

        Cube sales = db.Cubes["Sales"];
        Grid grid = sales.GridInit("north", new[] { Page("Month", "Feb"), Page("Measure", "Revenue") }, new[] { Axis("Product", "Apples;Pears") },
          new[] { Axis("Region", "North") }, null, null, null, GridInitFlags.HideEmptyColumns);
        Assert.Equal(new[] { 160.0, 190, 100, 130 }, grid.ReadData(Range(0, 1), Range(0, 1)).Select(f => f.FactValue.DoubleValue));
        grid.Save("North view");
        grid.Free();
        Slice bare = sales.Slices.NewItem("Empty view");
        bare.Axes["Row"].HideEmptyEntries = true;
        sales.Slices.Add(bare);
        db.Save();

        // the server goes away and comes back with the saved subset and slices
        server.Stop();
        server.Start();
        db.Connection.EnsureConnect();
        db.Refresh();
        sales = db.Cubes["Sales"];
        Assert.Equal(new[] { "Germany", "Canada" }, Names(db.Dimensions["Region"].Subsets["North"].Members));
        Slice slice = sales.Slices["North view"];
        Assert.Equal(new[] { "Month", "Measure" }, Names(slice.Page.Dimensions));
        Assert.Equal("Feb", slice.Page.Dimensions["Month"].Member.Name);
        Assert.Equal(new[] { "Germany", "Canada" }, Names<CubeMember>(slice.Axes["Row"].Dimensions["Region"].Subset));
        Assert.True(slice.Axes["Column"].HideEmptyEntries);

        Grid again = sales.GridInit("again", new PageDimension[0], new ColumnRowDimension[0], new ColumnRowDimension[0], "North view", null, null, GridInitFlags.None);
        Assert.Equal(new[] { "Germany", "Canada" }, RowNames(again));
        again.Free();
        Assert.True(sales.Slices["Empty view"].Axes["Row"].HideEmptyEntries);
        sales.Slices.Remove("Empty view");
        db.Refresh();
        Assert.Equal(new[] { "North view" }, Names(db.Cubes["Sales"].Slices));
        db.Close();
      }
    }

    [Fact]
    public void ADimensionOfTheCubeIsAddedToASlicesPage()
    {
      using (OlapServerProcess server = new OlapServerProcess())
      {
        Database db = server.Open("Sales");
        Cube sales = db.Cubes["Sales"];
        Slice view = sales.Slices.NewItem("View");
        sales.Slices.Add(view);
        Assert.Equal("Month", view.Page.Dimensions.Add("Month").Dimension.Name);
        db.Close();
      }
    }

    [Fact]
    public void RulesAndSliceRightsDecideTheAccessToCells()
    {
      using (OlapServerProcess server = new OlapServerProcess())
      {
        Database admin = server.Open("Secure", "admin", "admin123");
        Cube ledger = admin.Cubes["Ledger"];
        SecurityGroup readers = admin.Security.Groups["Readers"];
        Coordinate debt = ledger.CreateCoordinate(new[] { "Debt", "H1" }, false), cash = ledger.CreateCoordinate(new[] { "Cash", "H1" }, false);
        ledger.SecurityRules.Add(ledger.SecurityRules.NewItem("No debt", "Readers = None; Account = Debt"));
        Assert.Throws<SelrotoException>(() => ledger.SecurityRules.Add(ledger.SecurityRules.NewItem("Bad", "Nobody = Read")));
        Assert.Equal(FactAccess.None, ledger.GetAccessToPoint(debt, readers));
        Assert.Equal(FactAccess.Read, ledger.GetAccessToPoint(cash, readers));

        Cube annLedger = server.Open("Secure", "ann", "ann12345").Cubes["Ledger"];
        Assert.Throws<SelrotoException>(() => annLedger.Read(annLedger.CreateCoordinate(new[] { "Debt", "H1" }, false)));
        Assert.Equal(100.0, annLedger.Read(annLedger.CreateCoordinate(new[] { "Cash", "H1" }, false)).DoubleValue);

        FactSecurity rule = ledger.SecurityRules["No debt"];
        rule.Rename("Hide debt");
        rule.ApplyChanges();
        admin.Refresh();
        ledger = admin.Cubes["Ledger"];
        Assert.Equal(new[] { "Hide debt" }, Names<FactSecurity>(ledger.SecurityRules));
        FactSecurity renamed = ledger.SecurityRules["Hide debt"];
        ledger.SecurityRules.Remove("Hide debt");
        Assert.Equal(FactAccess.Read, ledger.GetAccessToPoint(debt, readers));
        // the provider's own message resources
        Assert.Equal("The object with id 'Hide debt' was deleted.", Assert.ThrowsAny<Exception>(() => renamed.Rule).Message);

        // bob holds no right on the cube, only on a slice of it
        admin.Security.Users.Add(admin.Security.Users.NewItem("bob", "bob12345"));
        admin.Security.Groups.Add(admin.Security.Groups.NewItem("Viewers", ""));
        admin.Security.Groups["Viewers"].Users.Add("bob");
        foreach (string dimension in new[] { "Account", "Period" })
          admin.Dimensions[dimension].Groups.Add(admin.Dimensions[dimension].Groups.NewItem("Viewers"));
        Grid view = ledger.GridInit("cash", new PageDimension[0], new[] { Axis("Period", "H1;H2") }, new[] { Axis("Account", "Cash") }, null, null, null, GridInitFlags.None);
        view.Save("Cash view");
        view.Free();
        Slice slice = ledger.Slices["Cash view"];
        slice.Groups.Add(slice.Groups.NewItem("Viewers"));

        Cube bobLedger = server.Open("Secure", "bob", "bob12345").Cubes["Ledger"];
        Grid through = bobLedger.GridInit("through", new PageDimension[0], new[] { Axis("Period", "H1;H2") }, new[] { Axis("Account", "Cash") }, "Cash view", null, null, GridInitFlags.None);
        Assert.Equal(new[] { 100.0, 120 }, through.ReadData(Range(0, 1), Range(0, 0)).Select(f => f.FactValue.DoubleValue));
        Grid direct = bobLedger.GridInit("direct", new PageDimension[0], new[] { Axis("Period", "H1;H2") }, new[] { Axis("Account", "Cash") }, null, null, null, GridInitFlags.None);
        Assert.True(direct.ReadData(Range(0, 1), Range(0, 0)).All(f => f.AccessDenied));
        through.Free();
        direct.Free();
      }
    }
  }
}
