namespace BackEnd.Tests.Excel
{
  using System;
  using System.Globalization;
  using System.Linq;
  using System.Windows.Forms;
  using Extensibility;
  using Microsoft.Office.Core;
  using Microsoft.Office.Interop.Excel;
  using selroTo.Api;
  using selroTo.Excel;
  using Xunit;

  /// <summary>
  /// The add-in's jobs through Connect, its worksheet functions, its toolbar and dialogs in the
  /// Excel stand-in, against the OlapServer stand-in (sample database Sales).
  /// </summary>
  [Collection("OlapServer")]
  public class ExcelJobTests
  {
    /// <summary>A cell of the Sales cube as the server holds it now.</summary>
    private static double Cell(ExcelSession xl, params string[] members)
    {
      Database db = xl.Server.Open("Sales");
      Cube sales = db.Cubes["Sales"];
      return sales.Read(sales.CreateCoordinate(members, false)).DoubleValue;
    }

    private static string[] Captions(CommandBarControls controls)
    {
      return controls.Cast<CommandBarControl>().Select(c => c.Caption).ToArray();
    }

    [Fact]
    public void AddInBuildsItsToolbarAndCellMenuAndHooksTheEvents()
    {
      using (ExcelSession xl = new ExcelSession())
      {
        Assert.Equal(new[] { "Connection Wizard", "Slice Wizard", "Expand", "Collapse", "Drill Through", "Spread", "Calculation", "Settings", "Modeler" },
          Captions(xl.App.CommandBars["selroTo"].Controls));
        Assert.Equal(new[] { "Expand Children", "Collapse Children", "Drill Through...", "Spread...", "Paste Values" }, Captions(xl.App.CommandBars["Cell"].Controls));
        CommandBarComboBox calc = (CommandBarComboBox)xl.Control("Calculation");
        Assert.Equal(XlCalculation.xlCalculationManual, xl.App.Calculation);
        Assert.Equal("Manual", calc.Text);

        // SheetBeforeDoubleClick reaches the add-in: an OLAP formula is not edited in its cell
        xl.Put("A1", xl.Open());
        Assert.True(xl.App.DoubleClick(xl["A1"]));
        Array custom = new object[0];
        xl.AddIn.OnBeginShutdown(ref custom);
        xl.AddIn.OnDisconnection(ext_DisconnectMode.ext_dm_HostShutdown, ref custom);
      }
    }

    [Fact]
    public void ConnectionWizardWritesAnOLAPOpenFormula()
    {
      // a server named without a port is on 34323
      using (ExcelSession xl = new ExcelSession(34323))
      {
        Server known;
        if (((IMetaCollection<Server>)Factory.Servers).TryGetValue(Factory.CreateServerId(Provider.selroTo, "127.0.0.1"), out known))
          Factory.Servers.Remove(known);
        xl.Select("C3");
        xl.Click("Connection Wizard");
        Form wizard = ExcelSession.Form<fmConnectionWizard>();
        ComboBox servers = ExcelSession.Find<ComboBox>(wizard, "cbServers");
        servers.SelectedIndex = -1;
        servers.Text = "127.0.0.1";
        // leaving the box looks the typed server up
        xl.Run(() => typeof(Control).GetMethod("OnLeave", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(servers, new object[] { EventArgs.Empty }));
        ListBox databases = ExcelSession.Find<ListBox>(wizard, "lvDatabases");
        Assert.Equal(new[] { "Sales", "Secure" }, databases.Items.Cast<object>().Select(d => d.ToString()).OrderBy(n => n));
        databases.SelectedIndex = databases.FindStringExact("Sales");
        xl.Run(ExcelSession.Find<Button>(wizard, "bnOK").PerformClick);

        Assert.Equal("=OLAPOpen(\"127.0.0.1\", \"Sales\", \"selroTo\")", xl.Formula("C3"));
        Assert.True(Factory.Databases.Contains((string)xl.Value("C3")));
        Assert.Empty(xl.Errors);
      }
    }

    [Fact]
    public void ConnectionWizardReadsBackTheOLAPOpenOfItsCellWhateverTheListSeparator()
    {
      using (ExcelSession xl = new ExcelSession())
      {
        xl.Put("C3", xl.Open());
        xl.Select("C3");
        System.Globalization.CultureInfo culture = System.Threading.Thread.CurrentThread.CurrentCulture;
        // the list separator is ";" there, the formula's is ","
        System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("de-DE");
        try
        {
          xl.Click("Connection Wizard");
        }
        finally
        {
          System.Threading.Thread.CurrentThread.CurrentCulture = culture;
        }
        Form wizard = ExcelSession.Form<fmConnectionWizard>();
        Assert.Equal(xl.Server.Host, ExcelSession.Find<ComboBox>(wizard, "cbServers").Text);
        Assert.Empty(xl.Errors);
      }
    }

    [Fact]
    public void SliceWizardInsertsAPivotATableAndAReadWriteGrid()
    {
      using (ExcelSession xl = new ExcelSession())
      {
        xl.InsertSlice("rbPivot");
        Assert.Equal("=OLAPPivot([Book1]Sheet1!$A$1,[Book1]Sheet1!$A$2,$B$10:$F$13,0,0,\"\",\"\",0,0,$D$5,$D$6,$D$7,$D$8)", xl.Formula("B9"));
        Assert.Equal("Columns(1):.All", xl.Value("D7"));

        xl.InsertSlice("rbTable");
        Assert.Equal("=OLAPTable([Book1]Sheet1!$A$1,[Book1]Sheet1!$A$2,$D$5,$D$6,$C$10:$F$10,$B$11:$B$13)", xl.Formula("B9"));
        Assert.Equal("=OLAPMember([Book1]Sheet1!$A$1,\"Region\",\"World\",[Book1]Sheet1!$A$2)", xl.Formula("D5"));

        xl.InsertSlice("rbRW");
        Assert.Equal("=OLAPReadWrite([Book1]Sheet1!$A$1,[Book1]Sheet1!$A$2,$D$5,$D$6,E$10:E$10,$B12:$B12)", xl.Formula("E12"));
        Assert.Empty(xl.Errors);
      }
    }

    [Fact]
    public void SliceWizardListsOnlyTheCellsThatStillHoldACube()
    {
      using (ExcelSession xl = new ExcelSession())
      {
        xl.Put("A1", xl.Open());
        xl.Put("A2", "=OLAPCube(A1,\"Sales\")");
        xl.Put("A3", "=OLAPCube(A1,\"Budget\")");
        xl.Put("A3", "5");
        xl.Click("Slice Wizard");
        Form wizard = ExcelSession.Form<Form>();

        Assert.Equal(new[] { "Sales" }, ExcelSession.Find<ListView>(wizard, "lvOLAPCubes").Items.Cast<ListViewItem>().Select(i => i.Text));
        Assert.Empty(xl.Errors);
      }
    }

    [Fact]
    public void WorksheetFunctionsAnswerFromTheDatabase()
    {
      using (ExcelSession xl = new ExcelSession())
      {
        xl.Put("A1", xl.Open());
        xl.Put("A2", xl.Open("Secure", "admin", "admin123"));
        string[][] cases =
        {
          new[] { "OLAPCubeCount(A1)", "2" }, new[] { "OLAPCube(A1,1)", "Sales" }, new[] { "OLAPCube(A1,\"Budget\")", "Budget" },
          new[] { "OLAPCubeDimCount(A1,\"Sales\")", "4" }, new[] { "OLAPCubeDimension(A1,\"Sales\",2)", "Product" },
          new[] { "OLAPDimCount(A1)", "4" }, new[] { "OLAPDimension(A1,4,\"Sales\")", "Measure" }, new[] { "OLAPDimensionName(A1,2)", "Product" },
          new[] { "OLAPDimMaxLevel(A1,\"Region\")", "2" }, new[] { "OLAPMemberCount(A1,\"Region\")", "7" },
          new[] { "OLAPMember(A1,\"Region\",2)", "Europe" }, new[] { "OLAPMemberName(A1,\"Region\",4)", "France" },
          new[] { "OLAPMemberFirst(A1,\"Region\")", "World" }, new[] { "OLAPMemberNext(A1,\"Region\",\"World\")", "Europe" },
          new[] { "OLAPMemberIndex(A1,\"Region\",\"France\")", "4" }, new[] { "OLAPMemberLevel(A1,\"Region\",\"France\")", "2" },
          new[] { "OLAPMemberType(A1,\"Region\",\"Europe\")", "Aggregate" }, new[] { "OLAPChildCount(A1,\"Region\",\"Europe\")", "2" },
          new[] { "OLAPChild(A1,\"Region\",\"Europe\",2)", "Germany" }, new[] { "OLAPParentCount(A1,\"Region\",\"France\")", "1" },
          new[] { "OLAPParent(A1,\"Region\",\"France\",1)", "Europe" }, new[] { "OLAPIsChildOf(A1,\"Region\",\"America\",\"France\")", "False" },
          new[] { "OLAPIsParentOf(A1,\"Region\",\"France\",\"Europe\")", "True" }, new[] { "OLAPWeight(A1,\"Region\",\"World\",\"Europe\")", "1" },
          new[] { "OLAPRootCount(A1,\"Region\")", "1" }, new[] { "OLAPRoot(A1,\"Region\",1)", "World" },
          new[] { "OLAPSubsetMemberCount(A1,\"Region\",\"Big markets\")", "2" }, new[] { "OLAPSubsetMember(A1,\"Region\",\"Big markets\",2)", "USA" },
          new[] { "OLAPSubsetMemberIndex(A1,\"Region\",\"Big markets\",\"USA\")", "2" }, new[] { "OLAPSubsetCount(A1,\"Region\")", "2" },
          new[] { "OLAPAliasGroupCount(A1,\"Region\")", "1" }, new[] { "OLAPAliasGroup(A1,\"Region\",1)", "Codes" },
          new[] { "OLAPAlias(A1,\"Region\",\"Codes\",4)", "FR" }, new[] { "OLAPAliasToMember(A1,\"Region\",\"Codes\",\"DE\")", "Germany" },
          new[] { "OLAPMemberToAlias(A1,\"Region\",\"Codes\",\"USA\")", "US" }, new[] { "OLAPPropertyGroupCount(A1,\"Region\")", "1" },
          new[] { "OLAPPropertyGroup(A1,\"Region\",1)", "Manager" }, new[] { "OLAPMemberProperty(A1,\"Region\",\"Europe\",\"Manager\")", "Ann" },
          new[] { "OLAPIsSecureDatabase(A2)", "True" }, new[] { "OLAPCurrentUser(A2)", "admin" },
          new[] { "OLAPFactSecurityPrivileges(A2,\"Ledger\",\"Readers\",\"Cash;H1\")", "Read" },
          new[] { "OLAPMember(A1,\"Region\",\"Atlantis\")", "#OLAPERROR" }, new[] { "OLAPClose(A2)", "True" }
        };
        for (int i = 0; i < cases.Length; i++)
          xl.Put("B" + (i + 1), "=" + cases[i][0]);
        for (int i = 0; i < cases.Length; i++)
          Assert.True(Convert.ToString(xl.Value("B" + (i + 1))).StartsWith(cases[i][1]), cases[i][0] + " gave " + xl.Value("B" + (i + 1)));
      }
    }

    [Fact]
    public void OLAPReadReadsACellAndFollowsItsArguments()
    {
      using (ExcelSession xl = new ExcelSession())
      {
        xl.Put("A1", xl.Open());
        xl.Put("B1", "France");
        xl.Put("C1", "=OLAPRead(A1,\"Sales\",B1,\"Apples\",\"Jan\",\"Revenue\")");
        Assert.Equal(120.0, xl.Value("C1"));
        xl.Put("B1", "Europe");
        xl.Calculate();
        Assert.Equal(270.0, xl.Value("C1"));
      }
    }

    [Fact]
    public void ReadWriteGridShowsItsCellsAfterCalculation()
    {
      using (ExcelSession xl = new ExcelSession())
      {
        xl.InsertSlice("rbRW");
        xl.Put("D5", "France");
        xl.Put("D6", "Apples");
        xl.Calculate();
        // Q1, Jan, Feb, Mar of Revenue
        Assert.Equal(new object[] { 250.0, 120.0, 130.0, 0.0 }, new[] { "C12", "D12", "E12", "F12" }.Select(xl.Value));
        Assert.Equal(48.0, xl.Value("D11"));
      }
    }

    [Fact]
    public void ATypedValueIsWrittenBackAndTheFormulaStays()
    {
      using (ExcelSession xl = new ExcelSession())
      {
        xl.InsertSlice("rbRW");
        xl.Put("D5", "France");
        xl.Put("D6", "Apples");
        xl.Calculate();
        string formula = xl.Formula("D12");
        xl.Select("D12");
        xl.Put("D12", "300");

        Assert.Empty(xl.Errors);
        Assert.Equal(300.0, Cell(xl, "France", "Apples", "Jan", "Revenue"));
        Assert.Equal(formula, xl.Formula("D12"));
        xl.Calculate();
        Assert.Equal(430.0, xl.Value("C12"));
      }
    }

    [Fact]
    public void AValueTypedIntoAConsolidatedCellIsRefused()
    {
      using (ExcelSession xl = new ExcelSession())
      {
        // the page members World and All Products are consolidated
        xl.InsertSlice("rbRW");
        xl.Calculate();
        string formula = xl.Formula("D12");
        xl.Select("D12");
        xl.Put("D12", "5");

        Assert.Equal(new[] { "The selected point is not writeable " }, xl.Errors);
        Assert.Equal(formula, xl.Formula("D12"));
        Assert.Equal(1240.0, Cell(xl, "World", "All Products", "Jan", "Revenue"));
      }
    }

    [Fact]
    public void AValueTypedUnderAutomaticCalculationIsWrittenBack()
    {
      using (ExcelSession xl = new ExcelSession())
      {
        xl.InsertSlice("rbRW");
        xl.Put("D5", "France");
        xl.Put("D6", "Apples");
        CommandBarComboBox calc = (CommandBarComboBox)xl.Control("Calculation");
        calc.Text = "Automatic";
        xl.Run(calc.Execute);
        xl.Select("D12");
        xl.Put("D12", "50");

        Assert.Empty(xl.Errors);
        Assert.Equal(50.0, Cell(xl, "France", "Apples", "Jan", "Revenue"));
        Assert.Equal(180.0, xl.Value("C12"));
      }
    }

    [Fact]
    public void WriteFunctionsWriteNumbersMembersAndAliases()
    {
      using (ExcelSession xl = new ExcelSession())
      {
        xl.Put("A1", xl.Open());
        xl.Put("B1", "=OLAPWrite(A1,\"Sales\",\"Canada\",\"Pears\",\"Mar\",\"Cost\",33)");
        Assert.Equal(33.0, Cell(xl, "Canada", "Pears", "Mar", "Cost"));

        // Budget holds text: the 4th Region member, and the alias of the 5th
        xl.Put("B2", "=OLAPWriteMemberToCube(A1,\"Region\",4,\"Budget\",\"Canada\",\"Mar\")");
        xl.Put("B3", "=OLAPWriteAliasToCube(A1,\"Region\",\"Codes\",5,\"Budget\",\"USA\",\"Mar\")");
        xl.Put("C2", "=OLAPRead(A1,\"Budget\",\"Canada\",\"Mar\")");
        xl.Put("C3", "=OLAPRead(A1,\"Budget\",\"USA\",\"Mar\")");
        Assert.Equal(new object[] { "France", "DE" }, new[] { "C2", "C3" }.Select(xl.Value));
      }
    }

    [Fact]
    public void TableReportReadsItsGridAndTakesEntries()
    {
      using (ExcelSession xl = new ExcelSession())
      {
        xl.InsertSlice("rbTable");
        xl.Put("D5", "France");
        xl.Put("D6", "Apples");
        xl.Calculate();
        Assert.Equal(new object[] { 100.0, 48.0, 250.0, 120.0, 150.0, 72.0 }, new[] { "C11", "D11", "C12", "D12", "C13", "D13" }.Select(xl.Value));

        xl.Select("D13");
        xl.Put("D13", "77");
        xl.Calculate();
        Assert.Equal(77.0, Cell(xl, "France", "Apples", "Jan", "Cost"));
        Assert.Equal(43.0, xl.Value("D11"));
      }
    }

    [Fact]
    public void PivotReportRendersHeadersAndData()
    {
      using (ExcelSession xl = new ExcelSession())
      {
        xl.InsertSlice("rbPivot");
        xl.Calculate();
        Assert.Equal(new object[] { "Q1", "Jan", "Feb", "Mar" }, new[] { "C10", "D10", "E10", "F10" }.Select(xl.Value));
        Assert.Equal(new object[] { "Profit", "Revenue", "Cost" }, new[] { "B11", "B12", "B13" }.Select(xl.Value));
        Assert.Equal(new object[] { 2560.0, 1240.0, 1320.0, 744.0 }, new[] { "C12", "D12", "E12", "D13" }.Select(xl.Value));
      }
    }

    [Fact]
    public void APivotWithStackedRowsHidesItsEmptyRows()
    {
      using (ExcelSession xl = new ExcelSession())
      {
        xl.InsertSlice("rbPivot");
        // Region and Month on the rows, empty rows hidden: the rows of Mar go
        xl.Put("D5", "Rows(1):France;Germany");
        xl.Put("D6", "Apples");
        xl.Put("D7", "Rows(2):Jan;Mar");
        xl.Put("D8", "Columns(1):Revenue;Cost");
        xl.Put("B9", "=OLAPPivot(A1,A2,$B$10:$F$13,1,0,\"\",\"\",0,0,$D$5,$D$6,$D$7,$D$8)");
        xl.Calculate();

        Assert.Empty(xl.Errors);
        Assert.Equal(new object[] { "France", "Jan", 120.0, 72.0 }, new[] { "B11", "C11", "D11", "E11" }.Select(xl.Value));
        Assert.Equal(new object[] { "Germany", "Jan", 150.0, 90.0 }, new[] { "B12", "C12", "D12", "E12" }.Select(xl.Value));
        Assert.Null(xl.Value("B13"));
      }
    }

    [Fact]
    public void CalculationModeComboSwitchesExcelAndAutomaticModeRecalculates()
    {
      using (ExcelSession xl = new ExcelSession())
      {
        CommandBarComboBox calc = (CommandBarComboBox)xl.Control("Calculation");
        calc.Text = "Automatic";
        xl.Run(calc.Execute);
        Assert.Equal(XlCalculation.xlCalculationAutomatic, xl.App.Calculation);
        Assert.Equal(1, calc.ListIndex);

        xl.Put("A1", xl.Open());
        xl.Put("B1", "France");
        xl.Put("C1", "=OLAPRead(A1,\"Sales\",B1,\"Apples\",\"Jan\",\"Revenue\")");
        xl.Put("B1", "Germany");
        Assert.Equal(150.0, xl.Value("C1"));

        calc.Text = "Manual";
        xl.Run(calc.Execute);
        Assert.Equal(XlCalculation.xlCalculationManual, xl.App.Calculation);
        xl.Put("B1", "USA");
        Assert.Equal(150.0, xl.Value("C1"));
        xl.Calculate();
        Assert.Equal(200.0, xl.Value("C1"));
        Assert.Equal(2, calc.ListIndex);
      }
    }

    [Fact]
    public void ExpandAndCollapseChangeThePivotRowsInPlace()
    {
      using (ExcelSession xl = new ExcelSession())
      {
        xl.InsertSlice("rbPivot");
        xl.Put("D5", "Rows(1):Europe;America");
        xl.Put("D8", "Revenue");
        xl.Calculate();
        Assert.Equal(new object[] { "Europe", "America", null }, new[] { "B11", "B12", "B13" }.Select(xl.Value));

        xl.Select("B11");
        xl.Click("Expand");
        xl.Calculate();
        Assert.Equal(new object[] { "Europe", "France", "Germany", "America" }, new[] { "B11", "B12", "B13", "B14" }.Select(xl.Value));
        Assert.Equal(new object[] { 600.0, 270.0, 330.0, 640.0 }, new[] { "D11", "D12", "D13", "D14" }.Select(xl.Value));

        xl.Select("B11");
        xl.Click("Collapse Children");
        xl.Calculate();
        Assert.Equal(new object[] { "Europe", "America", null }, new[] { "B11", "B12", "B13" }.Select(xl.Value));
        Assert.Empty(xl.Errors);
      }
    }

    [Fact]
    public void ExpandInATableInsertsTheChildrenAfterTheMemberChosen()
    {
      using (ExcelSession xl = new ExcelSession())
      {
        xl.InsertSlice("rbTable");
        xl.Put("B11", "Revenue");
        xl.Put("B12", "Profit");
        xl.Calculate();
        xl.Select("B12");
        xl.Click("Expand Children");
        xl.Calculate();
        Assert.Equal("=OLAPTable([Book1]Sheet1!$A$1,[Book1]Sheet1!$A$2,$D$5,$D$6,$C$10:$F$10,$B$11:$B$15)", xl.Formula("B9"));
        Assert.Equal(new object[] { "Revenue", "Profit", "Revenue", "Cost", "Cost" }, new[] { "B11", "B12", "B13", "B14", "B15" }.Select(xl.Value));

        xl.Select("B12");
        // the children after it go, the Cost of the third row among them
        xl.Click("Collapse");
        Assert.Equal("=OLAPTable([Book1]Sheet1!$A$1,[Book1]Sheet1!$A$2,$D$5,$D$6,$C$10:$F$10,$B$11:$B$12)", xl.Formula("B9"));
        Assert.Empty(xl.Errors);
      }
    }

    [Fact]
    public void DrillThroughWritesTheDetailsToANewSheet()
    {
      using (ExcelSession xl = new ExcelSession())
      {
        xl.InsertSlice("rbRW");
        xl.Put("D5", "France");
        xl.Put("D6", "Apples");
        xl.Calculate();
        xl.Select("D12");
        xl.Click("Drill Through", dialog => ExcelSession.Find<Button>(dialog, "bnOK").PerformClick());

        Assert.Empty(xl.Errors);
        Assert.Equal(2, xl.App.Worksheets.Count);
        // the fields, then the original record of the point
        Assert.Equal("Region", xl.Value("Sheet2!A1"));
        Assert.Equal("France", xl.Value("Sheet2!A2"));
      }
    }

    [Fact]
    public void DrillThroughOnAnUnconnectedCellLeavesTheOthersReading()
    {
      using (ExcelSession xl = new ExcelSession())
      {
        xl.Put("A1", "nothing");
        xl.Put("C1", "=OLAPReadWrite(A1,\"Sales\",\"France\",\"Apples\",\"Jan\",\"Revenue\")");
        xl.Select("C1");
        xl.Click("Drill Through");
        xl.Put("A2", xl.Open());
        xl.Put("C2", "=OLAPReadWrite(A2,\"Sales\",\"France\",\"Apples\",\"Jan\",\"Revenue\")");

        Assert.Equal(120.0, xl.Value("C2"));
      }
    }

    [Fact]
    public void SpreadDividesATotalOverTheSelectedCells()
    {
      using (ExcelSession xl = new ExcelSession())
      {
        xl.InsertSlice("rbRW");
        xl.Put("D5", "France");
        xl.Put("D6", "Apples");
        xl.Calculate();
        xl.Select("D12:E12");
        xl.Click("Spread");
        Form spread = ExcelSession.Form<fmSpread>();
        ExcelSession.Find<TextBox>(spread, "tbValue").Text = "500";
        xl.Run(ExcelSession.Find<Button>(spread, "bnOK").PerformClick);

        Assert.Empty(xl.Errors);
        Assert.Equal(250.0, Cell(xl, "France", "Apples", "Jan", "Revenue"));
        Assert.Equal(250.0, Cell(xl, "France", "Apples", "Feb", "Revenue"));
      }
    }

    [Fact]
    public void DoubleClickEditsCubeMemberAndPivotFormulas()
    {
      using (ExcelSession xl = new ExcelSession())
      {
        xl.InsertSlice("rbPivot");
        xl.Calculate();

        // the page member of Region
        xl.Run(() => xl.App.DoubleClick(xl["D5"]), dialog =>
        {
          ListView members = ExcelSession.Find<ListView>(dialog, "lvMemberList");
          members.Items.Cast<ListViewItem>().First(i => i.Text == "Europe").Selected = true;
          ExcelSession.Find<Button>(dialog, "bnOK").PerformClick();
        });
        Assert.Contains("\"Europe\"", xl.Formula("D5"));
        xl.Calculate();
        Assert.Equal(600.0, xl.Value("D12"));

        // the pivot opens in the slice wizard on its dimensions
        xl.Run(() => xl.App.DoubleClick(xl["B9"]));
        Form wizard = ExcelSession.Form<Form>();
        Assert.Equal(2, ExcelSession.Find<TabControl>(wizard, "tcWizard").SelectedIndex);
        wizard.Close();

        // the cube cell
        xl.Put("A2", "=OLAPCube(A1,\"Budget\")");
        xl.Run(() => xl.App.DoubleClick(xl["A2"]));
        Form cubes = ExcelSession.Form<fmCubeWizard>();
        ListView list = ExcelSession.Find<ListView>(cubes, "lvCubes");
        Assert.True(list.Items.Cast<ListViewItem>().Single(i => i.Text == "Budget").Selected);
        list.Items.Cast<ListViewItem>().Single(i => i.Text == "Sales").Selected = true;
        xl.Run(ExcelSession.Find<Button>(cubes, "bnOK").PerformClick);
        Assert.Equal("=OLAPCube([Book1]Sheet1!$A$1, \"Sales\")", xl.Formula("A2"));
        Assert.Empty(xl.Errors);
      }
    }

    [Fact]
    public void DoubleClickOnASubsetCellWritesTheIndexOfTheSubsetPicked()
    {
      using (ExcelSession xl = new ExcelSession())
      {
        Dimension region = xl.Server.Open("Sales").Dimensions["Region"];
        region.Subsets.Add(region.Subsets.NewItem("Small"));
        xl.Put("A1", xl.Open());
        xl.Put("B1", "=OLAPSubset(A1,\"Region\",1)");
        // 1 is "all", 2 the first stored subset, 3 the second
        xl.Run(() => xl.App.DoubleClick(xl["B1"]), dialog =>
        {
          ExcelSession.Find<ListView>(dialog, "lvSubsets").Items[1].Selected = true;
          ExcelSession.Find<Button>(dialog, "bnOK").PerformClick();
        });
        xl.Calculate();

        Assert.EndsWith(", 3)", xl.Formula("B1"));
        Assert.Equal("Small", xl.Value("B1"));
      }
    }

    [Fact]
    public void FinishOnADoubleClickedPivotLeavesItInPlace()
    {
      using (ExcelSession xl = new ExcelSession())
      {
        xl.InsertSlice("rbPivot");
        xl.Calculate();
        string formula = xl.Formula("B9");
        // the double-click selects C9 before the wizard shows
        xl.Run(() => xl.App.DoubleClick(xl["B9"]));
        xl.Run(ExcelSession.Find<Button>(ExcelSession.Form<Form>(), "bnFinish").PerformClick);
        xl.Calculate();

        Assert.Equal(formula, xl.Formula("B9"));
        Assert.Equal(new object[] { "Revenue", 2560.0, 1240.0 }, new[] { "B12", "C12", "D12" }.Select(xl.Value));
        Assert.Empty(xl.Errors);
      }
    }

    [Fact]
    public void APivotWorksUnderALocaleThatSeparatesListsWithSemicolons()
    {
      CultureInfo culture = CultureInfo.CurrentCulture;
      CultureInfo.CurrentCulture = new CultureInfo("de-DE");
      try
      {
        using (ExcelSession xl = new ExcelSession())
        {
          // Formula keeps its commas whatever the locale: the pivot reads its arguments and opens in the wizard
          xl.InsertSlice("rbPivot");
          xl.Calculate();
          Assert.Equal(new object[] { "Q1", "Jan" }, new[] { "C10", "D10" }.Select(xl.Value));
          xl.Run(() => xl.App.DoubleClick(xl["B9"]));
          Form wizard = ExcelSession.Form<Form>();
          Assert.Equal(2, ExcelSession.Find<TabControl>(wizard, "tcWizard").SelectedIndex);
          wizard.Close();
          Assert.Empty(xl.Errors);
        }
      }
      finally
      {
        CultureInfo.CurrentCulture = culture;
      }
    }

    [Fact]
    public void ModelerReportsThatNoneIsRegistered()
    {
      using (ExcelSession xl = new ExcelSession())
      {
        xl.Click("Modeler");
        Assert.Equal(new[] { "The selroTo Modeler is not available on your system." }, xl.Errors);
      }
    }

    [Fact]
    public void SettingsShowAndHideTheDrillDownAndSpreadButtons()
    {
      using (ExcelSession xl = new ExcelSession())
      {
        Settings settings = xl.Functions.OLAPGetSettings();
        xl.Click("Hide Drill Down");
        xl.Click("Hide Spread");
        Assert.False(settings.DrillDownVisible);
        Assert.False(settings.SpreadVisible);
        Assert.Equal(new[] { false, false, false, false, false, false },
          new[] { "Expand", "Collapse", "Expand Children", "Collapse Children", "Spread", "Spread..." }.Select(c => xl.Control(c).Visible));

        xl.Click("Show Drill Down");
        Assert.True(settings.DrillDownVisible);
        Assert.True(xl.Control("Collapse Children").Visible);
        Assert.False(xl.Control("Spread...").Visible);
      }
    }

    [Fact]
    public void AWrongPasswordAsksForTheLogin()
    {
      using (ExcelSession xl = new ExcelSession())
      {
        // the dialog closed: the cell shows the refusal
        xl.Put("A1", xl.Open("Secure", "admin", "wrong"));
        Assert.StartsWith("#OLAPERROR", (string)xl.Value("A1"));
        Assert.Contains("Your log-in credentials are invalid.", (string)xl.Value("A1"));

        xl.Put("A2", xl.Open("Secure", "admin", "wrong"), login =>
        {
          ExcelSession.Find<TextBox>(login, "txtUsername").Text = "admin";
          ExcelSession.Find<TextBox>(login, "txtPassword").Text = "admin123";
          ExcelSession.Find<Button>(login, "bnOK").PerformClick();
        });
        xl.Put("A3", "=OLAPCurrentUser(A2)");
        Assert.Equal("admin", xl.Value("A3"));
      }
    }
  }
}
