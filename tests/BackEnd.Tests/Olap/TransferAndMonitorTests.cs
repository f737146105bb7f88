namespace BackEnd.Tests.Olap
{
  using System;
  using System.IO;
  using System.Linq;
  using System.Text;
  using selroTo;
  using selroTo.Api;
  using XMLValidator;
  using Xunit;

  /// <summary>
  /// Import and export, cube maintenance, drill-through and the monitor, through Factory and the
  /// TCP provider against the OlapServer stand-in.
  /// </summary>
  [Collection("OlapServer")]
  public class TransferAndMonitorTests
  {
    private static string[] Names<T>(System.Collections.Generic.IEnumerable<T> items) where T : Meta
    {
      return items.Select(m => m.Name).ToArray();
    }

    private static double Read(Cube cube, params string[] at)
    {
      return cube.Read(cube.CreateCoordinate(at, false)).DoubleValue;
    }

    [Fact]
    public void MetaDataAsXmlAndFactDataMoveIntoANewDatabase()
    {
      using (OlapServerProcess server = new OlapServerProcess())
      {
        Database sales = server.Open("Sales");
        string xml = Path.Combine(server.Data, "Sales.meta.xml");
        using (XmlExportMetaDataInfo info = sales.PrepareXmlExportMetaDataParam())
        {
          info.OutputFile = xml;
          sales.ExportMetaData(info);
        }
        // XMLCleaner's validation step takes the export
        CValidator validator = new CValidator(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "MetaData.xsd"), xml);
        Assert.True(validator.Validate(), string.Join("; ", validator.Errors.Cast<Exception>().Select(e => e.Message)));
        foreach (Cube cube in sales.Cubes)
          using (ExportFactDataInfo info = cube.PrepareExportFactDataParam())
          {
            info.OutputFile = Path.Combine(server.Data, cube.Name + ".txt");
            Assert.Equal(cube.Name == "Sales" ? 32 : 9, cube.ExportFactData(info));
          }

        Database copy = Factory.Databases.Create(Provider.selroTo, server.Host, "Copy", Path.Combine(server.Data, "Copy.xml"), "", "");
        using (XmlImportMetaDataInfo info = copy.PrepareXmlImportMetaDataParam())
        {
          info.InputFile = xml;
          info.LogStream = new MemoryStream();
          copy.ImportMetaData(info);
          Assert.Contains("Cube Sales: Region, Product, Month, Measure", Encoding.UTF8.GetString(((MemoryStream)info.LogStream).ToArray()));
        }
        copy.Refresh();
        foreach (Cube cube in copy.Cubes)
          using (ImportFactDataInfo info = cube.PrepareImportFactDataParam())
          {
            info.InputFile = Path.Combine(server.Data, cube.Name + ".txt");
            info.LogStream = new MemoryStream();
            Assert.Equal(cube.Name == "Sales" ? 32 : 9, cube.ImportFactData(info));
          }
        Assert.Equal(Names(sales.Dimensions), Names(copy.Dimensions));
        Assert.Equal(Names(sales.Dimensions["Region"].Members), Names(copy.Dimensions["Region"].Members));
        Assert.Equal(new[] { "Region", "Month" }, Names(copy.Cubes["Budget"].Dimensions));
        Assert.Equal(-1.0, copy.Dimensions["Measure"].Members["Cost"].Weight);
        Assert.Equal(Read(sales.Cubes["Sales"], "World", "All Products", "Q1", "Profit"), Read(copy.Cubes["Sales"], "World", "All Products", "Q1", "Profit"));
        Assert.Equal("to be planned", copy.Cubes["Budget"].Read(copy.Cubes["Budget"].CreateCoordinate(new[] { "USA", "Mar" }, false)).StringValue);
        copy.Close();
        sales.Close();
      }
    }

    [Fact]
    public void FactSecurityRulesGoThroughTheMetaDataXml()
    {
      using (OlapServerProcess server = new OlapServerProcess())
      {
        Database secure = server.Open("Secure", "admin", "admin123");
        FactSecurities rules = secure.Cubes["Ledger"].SecurityRules;
        FactSecurity locked = rules.NewItem("No debt", "Readers = None; Account = Debt");
        locked.State = FactDataState.Lock;
        rules.Add(locked);
        string xml = Path.Combine(server.Data, "Secure.meta.xml");
        using (XmlExportMetaDataInfo info = secure.PrepareXmlExportMetaDataParam())
        {
          info.OutputFile = xml;
          secure.ExportMetaData(info);
        }
        CValidator validator = new CValidator(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "MetaData.xsd"), xml);
        Assert.True(validator.Validate(), string.Join("; ", validator.Errors.Cast<Exception>().Select(e => e.Message)));
        rules.Remove("No debt");
        using (XmlImportMetaDataInfo info = secure.PrepareXmlImportMetaDataParam())
        {
          info.InputFile = xml;
          info.LogStream = new MemoryStream();
          secure.ImportMetaData(info);
        }
        secure.Refresh();
        FactSecurity rule = secure.Cubes["Ledger"].SecurityRules["No debt"];
        Assert.Equal("Readers = None; Account = Debt", rule.Rule);
        Assert.Equal(FactDataState.Lock, rule.State);
        secure.Close();
      }
    }

    [Fact]
    public void DelimitedMetaDataMovesIntoANewDatabase()
    {
      using (OlapServerProcess server = new OlapServerProcess())
      {
        Database sales = server.Open("Sales");
        string text = Path.Combine(server.Data, "Budget.meta.txt");
        using (ExportMetaDataInfo info = sales.PrepareExportMetaDataParam())
        {
          info.OutputFile = text;
          info.Delimiter = ';';
          info.Dimensions.Add(sales.Dimensions["Region"]);
          info.Dimensions.Add(sales.Dimensions["Month"]);
          info.Cubes.Add(sales.Cubes["Budget"]);
          sales.ExportMetaData(info);
        }
        Assert.Contains("ALIAS;Region;Codes;France;FR", File.ReadAllLines(text));

        Database plan = Factory.Databases.Create(Provider.selroTo, server.Host, "Plan", Path.Combine(server.Data, "Plan.xml"), "", "");
        using (ImportMetaDataInfo info = plan.PrepareImportMetaDataParam())
        {
          info.InputFile = text;
          info.Delimiter = ';';
          info.LogStream = new MemoryStream();
          plan.ImportMetaData(info);
        }
        plan.Refresh();
        Assert.Equal(new[] { "Region", "Month" }, Names(plan.Dimensions));
        Assert.Equal(new[] { "France", "Germany" }, Names(plan.Dimensions["Region"].Members["Europe"].Children));
        Assert.Equal("Germany", plan.Dimensions["Region"].AliasGroups["Codes"].AliasToMember("DE").Name);
        Assert.Equal(new[] { "Region", "Month" }, Names(plan.Cubes["Budget"].Dimensions));
        plan.Close();
        sales.Close();
      }
    }

    [Fact]
    public void ACubeIsTransferredToAnotherDatabaseAndARebuildIsRefused()
    {
      using (OlapServerProcess server = new OlapServerProcess())
      {
        Database sales = server.Open("Sales");
        Database plan = Factory.Databases.Create(Provider.selroTo, server.Host, "Plan", Path.Combine(server.Data, "Plan.xml"), "", "");
        foreach (string[] members in new[] { new[] { "Region", "France", "Germany" }, new[] { "Month", "Jan" } })
        {
          plan.Dimensions.Add(plan.Dimensions.NewItem(members[0]));
          Dimension dimension = plan.Dimensions[members[0]];
          foreach (string name in members.Skip(1))
            dimension.Members.Add(dimension.Members.NewItem(name));
        }
        plan.Cubes.Add(plan.Cubes.NewItem("Totals", CubeType.NumericOnly));
        plan.Cubes["Totals"].Dimensions.Add(plan.Cubes["Totals"].Dimensions.NewItem("Region"));
        plan.Cubes["Totals"].Dimensions.Add(plan.Cubes["Totals"].Dimensions.NewItem("Month"));
        plan.Refresh();
        Cube totals = plan.Cubes["Totals"];

        // the revenue of both products goes to the region and month of the same names
        TransferCubeInfo transfer = sales.PrepareTransferCubeParam(sales.Cubes["Sales"], totals);
        transfer.SourceCube.Dimensions["Measure"].Members.Add(sales.Dimensions["Measure"].Members["Revenue"]);
        sales.TransferCube(transfer);
        Assert.Equal(270.0, Read(totals, "France", "Jan"));
        Assert.Equal(330.0, Read(totals, "Germany", "Jan"));

        // no relational source: the server's refusal comes back as the client reports it
        RebuildCubeInfo rebuild = sales.PrepareRebuildCubeParam();
        rebuild.Cubes.Add(sales.Cubes["Sales"]);
        sales.RebuildCubeFromRelationalSource(rebuild);
        Assert.False(rebuild.Success);
        Assert.Equal("Failed", Assert.Throws<SelrotoException>(() => sales.Cubes["Sales"].SynchronizeFromRelationalSource()).Code.Name);
        plan.Close();
        sales.Close();
      }
    }

    [Fact]
    public void DrillThroughAConsolidatedPointGivesItsBasePoints()
    {
      using (OlapServerProcess server = new OlapServerProcess())
      {
        Database db = server.Open("Sales");
        Cube sales = db.Cubes["Sales"];
        IStringCollection fields = sales.CreateDrillThroughFields();
        fields.Add("Region");
        DrillThroughResult result = sales.DrillThrough(sales.CreateCoordinate(new[] { "Europe", "Apples", "Jan", "Revenue" }, false), new DrillThroughFlags(), fields);
        RequestedPoint point = result.RequestedPoints[0];
        Assert.Equal(new[] { "Europe", "Apples", "Jan", "Revenue" }, point.Members.Cast<Meta>().Select(m => m.Name));
        Assert.Equal(270.0, point.Original.Val.DoubleValue);
        Assert.Equal(new[] { "France Apples 120", "Germany Apples 150" }, point.Values.Select(v => v.Point[0].Name + " " + v.Point[1].Name + " " + v.Val.DoubleValue));
        Assert.Equal(DrillThroughRecordType.DetailPoint, point.Values[0].Type);
        Assert.Equal(new[] { "Region=France" }, point.Values[0].Details.Select(d => d.Field + "=" + d.Val));
        db.Close();
      }
    }

    /// <summary>
    /// Fact data whose first read runs an action: the upload of an import is under way. A read
    /// gives at most the given number of bytes, as a network stream may.
    /// </summary>
    private sealed class Upload : MemoryStream
    {
      private Action first;
      private int most;

      public Upload(string text, Action first, int most = int.MaxValue) : base(Encoding.UTF8.GetBytes(text))
      {
        this.first = first;
        this.most = most;
      }

      public override int Read(byte[] buffer, int offset, int count)
      {
        Action run = first;
        first = null;
        if (run != null)
          run();
        return base.Read(buffer, offset, Math.Min(count, most));
      }
    }

    [Fact]
    public void CancelCalculationStopsAnImportOnTheUsersOtherConnection()
    {
      using (OlapServerProcess server = new OlapServerProcess())
      {
        Cube sales = server.Open("Sales").Cubes["Sales"];
        // a connection of its own, as another program of the same user holds it
        Database other = selroTo.Api.FactoryHelper.InstanceProvider.CreateDatabaseL1(Provider.selroTo, false, server.Host, "Sales", null, "", "");
        using (ImportFactDataInfo info = sales.PrepareImportFactDataParam())
        {
          info.InputStream = new Upload("France\tApples\tJan\tRevenue\t999\r\n", other.CancelCalculation);
          info.LogStream = new MemoryStream();
          Assert.Equal(0, sales.ImportFactData(info));
        }
        Assert.Equal(120.0, Read(sales, "France", "Apples", "Jan", "Revenue"));
        other.Close();
      }
    }

    [Fact]
    public void AnImportSendsAllOfAStreamReadInPiecesAndReportsAStreamThatCannotBeRead()
    {
      using (OlapServerProcess server = new OlapServerProcess())
      {
        Cube sales = server.Open("Sales").Cubes["Sales"];
        using (ImportFactDataInfo info = sales.PrepareImportFactDataParam())
        {
          info.InputStream = new Upload("France\tApples\tJan\tRevenue\t999\r\nGermany\tApples\tJan\tRevenue\t888\r\n", null, 10);
          info.LogStream = new MemoryStream();
          Assert.Equal(2, sales.ImportFactData(info));
        }
        Assert.Equal(999.0, Read(sales, "France", "Apples", "Jan", "Revenue"));
        Assert.Equal(888.0, Read(sales, "Germany", "Apples", "Jan", "Revenue"));

        string file = Path.Combine(server.Data, "facts.txt");
        File.WriteAllText(file, "France\tApples\tJan\tRevenue\t777\r\n");
        using (ImportFactDataInfo info = sales.PrepareImportFactDataParam())
        using (FileStream writeOnly = new FileStream(file, FileMode.Open, FileAccess.Write))
        {
          info.InputStream = writeOnly;
          info.LogStream = new MemoryStream();
          Assert.Throws<SelrotoException>(() => sales.ImportFactData(info));
        }
        Assert.Equal(999.0, Read(sales, "France", "Apples", "Jan", "Revenue"));
      }
    }

    [Fact]
    public void TheMonitorReadsTheBlockFlagAgainAfterARefresh()
    {
      using (OlapServerProcess server = new OlapServerProcess())
      {
        Monitor monitor = selroTo.Api.FactoryHelper.InstanceProvider.CreateServerL1(Provider.selroTo, server.Host).Monitor;
        Monitor other = selroTo.Api.FactoryHelper.InstanceProvider.CreateServerL1(Provider.selroTo, server.Host).Monitor;
        Assert.False(monitor.BlockUsers);
        other.BlockUsers = true;
        monitor.Refresh();
        Assert.True(monitor.BlockUsers);
        other.BlockUsers = false;
      }
    }

    [Fact]
    public void TheMonitorSeesSessionsAndImportsAndCancelsBlocksAndDisconnects()
    {
      using (OlapServerProcess server = new OlapServerProcess())
      {
        Database db = server.Open("Sales");
        Cube sales = db.Cubes["Sales"];
        Monitor monitor = selroTo.Api.FactoryHelper.InstanceProvider.CreateServerL1(Provider.selroTo, server.Host).Monitor;
        UserSession session = monitor.UserSessions.Single();
        Assert.Equal("Sales", session.DatabaseName);
        Assert.Equal(session.UserName, monitor.UserThreadInfos.Single().UserName);
        Assert.True(monitor.BroadcastMessage("The server stops at noon."));
        monitor.SendClientMessage(session, "Please save your work.");

        // an import runs while its data goes up; its calculation is cancelled meanwhile
        string[] running = null;
        using (ImportFactDataInfo info = sales.PrepareImportFactDataParam())
        {
          info.InputStream = new Upload("France\tApples\tJan\tRevenue\t999\r\n", () =>
          {
            running = monitor.RunningOperations.Select(o => o.OperationName + " " + o.UserName).ToArray();
            Assert.True(monitor.CancelSessionCalculation(session));
          });
          info.LogStream = new MemoryStream();
          Assert.Equal(0, sales.ImportFactData(info));
        }
        Assert.Equal(new[] { "DO_DBIMPORT_FACTDATA " + session.UserName }, running);
        Assert.Equal(120.0, Read(sales, "France", "Apples", "Jan", "Revenue"));

        // while users are blocked, only administrators connect
        monitor.BlockUsers = true;
        Exception e = Assert.ThrowsAny<Exception>(() => server.Open("Secure", "ann", "ann12345"));
        Assert.Equal("ServerUserLimit", ((SelrotoException)e.InnerException).Code.Name);
        monitor.BlockUsers = false;
        server.Open("Secure", "ann", "ann12345").Close();

        Assert.True(monitor.DisconnectUserSession(session));
        monitor.Refresh();
        Assert.DoesNotContain(monitor.UserSessions, s => s.SessionId == session.SessionId);
      }
    }
  }
}
