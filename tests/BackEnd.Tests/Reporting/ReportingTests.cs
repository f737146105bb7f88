namespace BackEnd.Tests.Reporting
{
  using System;
  using System.Collections;
  using System.Collections.Generic;
  using System.Linq;
  using Microsoft.Office.Interop.Excel;
  using selroTo.Api;
  using selroTo.Excel.garroRen;
  using selroTo.ReportingObjects;
  using Xunit;
  using Slice = selroTo.Excel.garroRen.Slice;

  /// <summary>
  /// The report engine (005) and the spreadsheet model (004) as the add-in calls them, on the cube Sales of the
  /// OlapServer stand-in and sheets of the Excel stand-in.
  /// </summary>
  public class ReportingTests : IClassFixture<SalesDatabase>
  {
    private readonly SalesDatabase sales;
    private readonly ApplicationClass excel = new ApplicationClass();

    public ReportingTests(SalesDatabase sales)
    {
      this.sales = sales;
      excel.OpenWorkbook("Book1");
    }

    private Range Cell(string address)
    {
      return excel.get_Range(address);
    }

    private ReportDimension Dim(string name, ReportDimensionType position, ICubeDimensionFilter filter = null)
    {
      ReportDimension rd = new ReportDimension(sales.Sales.Dimensions[name]) { Position = position };
      if (filter != null)
      {
        rd.Filter = filter;
        rd.PopulateSubset();
      }
      return rd;
    }

    internal static string Names(IEnumerable members)
    {
      return string.Join(",", members.Cast<Member>().Select(m => m == null ? "-" : m.Name));
    }

    /// <summary>
    /// Each dimension as "name position stacked-index filter members-or-page-member formula-argument".
    /// </summary>
    private static IEnumerable<string> Describe(ExcelReportDimensions dims)
    {
      return dims.Select(d => string.Join(" ", d.Name, d.Position, d.iStackedIndex, d.Filter.DimensionFilterType,
        d.Position == ReportDimensionType.Page ? d.PageMember.Name : Names(d.Members), d.FormulaParam.RefAddress ?? d.FormulaParam.Value));
    }

    private static string Tree(Header header, int start, int end)
    {
      return string.Join("|", header.MakeHeaderTree(start, end).Cast<HeaderRow>().Select(row => row.Dimension.Name + ":"
        + string.Join(",", row.GetOnTopCells().Cast<HeaderCell>().Select(c => c.MemberName + "/" + c.Width))));
    }

    [Fact]
    public void HeaderNestsRowDimensionsIntoMergedCells()
    {
      ReportDimensions dims = new ReportDimensions();
      dims.Add(Dim("Region", ReportDimensionType.Row, new CubeDimensionFilter(1)));
      dims.Add(Dim("Month", ReportDimensionType.Page));
      dims.Add(Dim("Product", ReportDimensionType.Row, new CubeDimensionFilter(DimensionFilterType.Detailed)));
      Header header = new Header(dims);

      Assert.Equal(4, header.Width);
      Hashtable last = header[3];
      Assert.Equal("America/Pears", ((NodeBase)last["Region"]).Name + "/" + ((NodeBase)last["Product"]).Name);
      Assert.Null(header[4]);
      Assert.Equal("Region:Europe/2,America/2|Product:Apples/1,Pears/1,Apples/1,Pears/1", Tree(header, 0, 4));
      // a window of the header cuts the cells at its edges; an empty window shows one leaf; none starts past the end
      Assert.Equal("Region:Europe/1,America/1|Product:Pears/1,Apples/1", Tree(header, 1, 3));
      Assert.Equal("Region:America/1|Product:Apples/1", Tree(header, 2, 2));
      Assert.Null(header.MakeHeaderTree(4, 6));
      Header empty = new Header(new ReportDimensions { Dim("Month", ReportDimensionType.Page) });
      Assert.True(empty.IsEmpty);
      Assert.Null(empty.MakeHeaderTree(0, 1));
    }

    [Fact]
    public void ExpandingAnOuterRowMovesTheExpandedInnerRowsAfterIt()
    {
      ReportDimensions dims = new ReportDimensions();
      dims.Add(Dim("Measure", ReportDimensionType.Row, new CubeDimensionFilter(DimensionFilterType.All)));
      dims.Add(Dim("Region", ReportDimensionType.Row, new CubeDimensionFilter(1)));
      Header header = new Header(dims);
      Func<string> rows = () => string.Join(",", Enumerable.Range(0, header.Width).Select(n => ((NodeBase)header[n]["Measure"]).Name + "/" + ((NodeBase)header[n]["Region"]).Name));

      // America under Revenue, then Profit above it: America's countries stay under Revenue
      ((NodeBase)header[3]["Region"]).Expanded = true;
      ((NodeBase)header[0]["Measure"]).Expanded = true;
      Assert.Equal("Profit/Europe,Profit/America,Revenue/Europe,Revenue/America,Cost/Europe,Cost/America,"
        + "Revenue/Europe,Revenue/America,Revenue/USA,Revenue/Canada,Cost/Europe,Cost/America", rows());
      ((NodeBase)header[0]["Measure"]).Expanded = false;
      Assert.Equal("Profit/Europe,Profit/America,Revenue/Europe,Revenue/America,Revenue/USA,Revenue/Canada,Cost/Europe,Cost/America", rows());
    }

    [Fact]
    public void FiltersSelectMembersAndFormatTheSelection()
    {
      CubeDimension region = sales.Sales.Dimensions["Region"];
      ICubeDimensionFilter[] filters =
      {
        new CubeDimensionFilter(DimensionFilterType.All), new CubeDimensionFilter(DimensionFilterType.Aggregate),
        new CubeDimensionFilter(DimensionFilterType.Detailed), new CubeDimensionFilter(1),
        new CubeDimensionFilter(region.Members["Europe"]), new CubeDimensionFilter("Big markets")
      };
      Assert.Equal(new[]
      {
        "World,Europe,America,France,Germany,USA,Canada .All All", "World,Europe,America .Aggregates Aggregates",
        "France,Germany,USA,Canada .Details Details", "Europe,America .Level:1 Level:1",
        "Europe,France,Germany .Children:Europe Children:Europe", "Germany,USA .Subset:Big markets Subset:Big markets"
      }, filters.Select(f => Dim("Region", ReportDimensionType.Column, f)).Select(rd => Names(rd.Members) + " "
        + ReportDimension.FormatMemberSelection(rd, false) + " " + ReportDimension.FormatMemberSelection(rd, true)));

      // a specific list keeps its members; a page dimension shows its page member whatever the filter
      ReportDimension list = Dim("Region", ReportDimensionType.Row, new CubeDimensionFilter(DimensionFilterType.Specific));
      list.Members = new List<CubeMember> { region.Members["USA"], region.Members["France"] };
      list.PopulateSubset();
      Assert.Equal("USA;France;", ReportDimension.FormatMemberSelection(list, false));
      list.Position = ReportDimensionType.Page;
      list.PageMember = region.Members["Canada"];
      Assert.Equal("Canada", ReportDimension.FormatMemberSelection(list, true));
    }

    private Pivot Pivot(bool hideRows, bool hideCols, string rowConstraint, string colConstraint, params string[] ks)
    {
      return new Pivot(sales.Db, Cell("D10"), null, "Sales", hideRows, hideCols, rowConstraint, colConstraint, false, false, false, false,
        ks.Length > 0 ? ks : new[] { "World", "Apples", "Columns(1):.All", "Rows(1):.All" });
    }

    private class Report : IReport
    {
      public Report(GridParams gridParams)
      {
        GridParams = gridParams;
      }

      public ReportDimensionType CommonAxisPos { get { return ReportDimensionType.Column; } }
      public ReportDimensions CommonAxis { get { return CommonHeader.Dimensions; } }
      public ReportDimensionType NonCommonPosition { get { return ReportDimensionType.Row; } }
      public Header CommonHeader { get; } = new Header(new ReportDimensions());
      public Connection Connection { get { return null; } }
      public GridParams GridParams { get; private set; }
      public Segments Segments { get { return null; } }
    }

    [Fact]
    public void PivotOptionsBecomeGridParamsThatDecideOnGrids()
    {
      GridParams hideRows = Pivot(true, false, "", "").GridParams;
      Assert.Equal(GridInitFlags.HideEmptyRows, hideRows.InitFlags);
      Assert.False(hideRows.IsEmpty);
      Assert.False(Pivot(false, false, "", "Revenue > 0").GridParams.IsEmpty);
      GridParams none = Pivot(false, false, "", "").GridParams;
      Assert.True(none.IsEmpty);
      none.strRowConstraints = "Cost > 1";
      none.strRowConstraints = "cost > 1";
      Assert.Equal("Cost > 1", none.strRowConstraints);

      // a segment hangs grids on its headers only when there is something to hide or constrain
      ReportDimensions dims = new ReportDimensions { Dim("Region", ReportDimensionType.Row, new CubeDimensionFilter(1)) };
      Segment plain = new Segment(dims, sales.Sales, new Report(Pivot(false, false, "", "").GridParams));
      plain.OnApplyConstraints();
      Assert.False(plain.NonCommonHeader.IsGridAttached);
      Segment hiding = new Segment(dims, sales.Sales, new Report(hideRows));
      hiding.OnApplyConstraints();
      Assert.True(hiding.NonCommonHeader.IsGridAttached && hiding.Report.CommonHeader.IsGridAttached);
      hiding.OnClearConstraints();
      Assert.False(hiding.NonCommonHeader.IsGridAttached);
    }

    [Fact]
    public void FormulaArgumentsAreSplitAtTheTopLevelAndParsed()
    {
      Assert.Equal(new[] { "A1", "\"Sales\"", "D10:K30", "\"a,b\"", "\"Rows(1):.All\"", "IF(B1>0,\"p1\",\"p2\")" },
        FormulaParam.ParseOLAPParamsFromFormula("=OLAPPivot(A1,\"Sales\",D10:K30,\"a,b\",\"Rows(1):.All\",IF(B1>0,\"p1\",\"p2\"))"));
      Assert.Equal(new[] { "A1", "B1", "C1" }, FormulaParam.ParseOLAPParamsFromFormula("=SUM(1,OLAPRead(A1,B1,C1))+2"));

      // a quoted text or a whole number is a value, anything else a cell; a new value goes back into the cell
      Cell("B5").Value2 = "Apples";
      FormulaParam text = new FormulaParam(" \"Jan\" ", excel), number = new FormulaParam("2", excel), cell = new FormulaParam("B5", excel);
      Assert.Equal(new object[] { ParamType.Value, "Jan", ParamType.Value, 2, ParamType.Reference, "Apples" },
        new[] { text.ParamType, text.Value, number.ParamType, number.Value, cell.ParamType, cell.Value });
      Assert.Equal("\"Feb\"", text.FormulaBuilderHelper("Feb"));
      Assert.Equal("B5", cell.FormulaBuilderHelper("Pears"));
      Assert.Equal("Pears", Cell("B5").Value2);
      Assert.Equal("'2.5' is not a valid parameter value.", Assert.Throws<Exception>(() => new FormulaParam("2.5", excel)).Message);
    }

    [Fact]
    public void PivotParsesItsDimensionExpressions()
    {
      Cell("B5").Value2 = "Columns(1):Apples;Pears;";
      Cell("A20").Formula = "=OLAPPivot(A1,\"Sales\",D10:K30,0,0,\"\",\"\",0,0,\"Rows(2):.Level:1\",B5,\"Jan\",\"Rows(1):.Children:Profit\")";
      Pivot pivot = new Pivot(sales.Db, Cell("D10:K30"), Cell("A20"), "Sales", false, false, "", "", false, false, false, false,
        new[] { "Rows(2):.Level:1", "Columns(1):Apples;Pears;", "Jan", "Rows(1):.Children:Profit" });

      Assert.Equal("A20", pivot.Key);
      // rows by slot, then columns, then pages; each keeps the formula argument it came from
      Assert.Equal(new[]
      {
        "Measure Row 1 Children Revenue,Cost Rows(1):.Children:Profit", "Region Row 2 Level Europe,America Rows(2):.Level:1",
        "Product Column 1 Specific Apples,Pears B5", "Month Page 0 All Jan Jan"
      }, Describe(pivot.Dimensions));
      Assert.Equal(new[] { "Region Row 1 Subset Germany,USA ", "Measure Row 2 Detailed Revenue,Cost ", "Product Column 1 Aggregate All Products ", "Month Page 0 All Feb " },
        Describe(Pivot(false, false, "", "", "\"Rows(1):.Subset:Big markets\"", "Columns(1):.Aggregates", "Feb", "Rows(2):.Details").Dimensions));
    }

    [Fact]
    public void PivotRefusesSharedSlotsEmptySelectionsAndMissingExpressions()
    {
      Func<string[], string> error = ks => Assert.Throws<ReportException>(() => Pivot(false, false, "", "", ks)).Message;
      Assert.Equal("Dimensions 'Product' and 'Region' are placed at the same position.", error(new[] { "Rows(1):.All", "Rows(1):.All", "Jan", "Profit" }));
      Assert.Equal("The 'Level' selection of dimension 'Region' gives no members.", error(new[] { "Rows(1):.Level:5", "Apples", "Jan", "Profit" }));
      // an expression that is neither a placement nor a member is passed over, so the last dimension has none
      Assert.Equal("Cannot parse the pivot expression of dimension 'Measure'.", error(new[] { "World", "nothing", "Apples", "Jan" }));
    }

    [Fact]
    public void TableReadsItsArgumentCells()
    {
      Cell("C5:C7").Value2 = new object[,] { { "France" }, { "Atlantis" }, { "USA" } };
      Cell("D4:E4").Value2 = new object[,] { { "Revenue", "Cost" } };
      Cell("B2").Value2 = "Apples";
      Cell("B3").Value2 = "Jan";
      Cell("B9").Value2 = "label";
      excel.Names.Add("Months", "=Sheet1!$B$3");
      Cell("G1").Formula = "=OLAPTable(A1,\"Sales\",C5:C7,B9,B2,Months,D4:E4)";
      Table table = new Table(sales.Db, Cell("G1"), "", "Sales", Cell("C5:C7"), Cell("B9"), Cell("B2"), Cell("B3"), Cell("D4:E4"));

      // a range down is a row dimension, one across a column dimension, a cell a page; a cell holding no member is
      // passed over, a defined name is followed, an unknown member keeps its place empty
      Assert.Equal(new[]
      {
        "Region Row 1 Specific France,-,USA C5:C7", "Product Page 0 Specific Apples B2", "Month Page 0 Specific Jan Sheet1!$B$3",
        "Measure Column 1 Specific Revenue,Cost D4:E4"
      }, Describe(table.Dimensions));
      Assert.Equal("D5:E7", table.Target.get_Address(false, false, XlReferenceStyle.xlA1));
    }

    [Fact]
    public void TableTakesANumberInARangeAndPlacesEachCellDimensionByItsOwnCell()
    {
      // B9 holds no member and is passed over; the single-cell range D3:D3 is then compared with D4:E4, not with B9
      Cell("C5:C7").Value2 = new object[,] { { "France" }, { 2024.0 }, { "USA" } };
      Cell("D3").Value2 = "Apples";
      Cell("D4:E4").Value2 = new object[,] { { "Revenue", "Cost" } };
      Cell("B3").Value2 = "Jan";
      Cell("B9").Value2 = "label";
      Cell("G1").Formula = "=OLAPTable(A1,\"Sales\",C5:C7,B9,D3:D3,B3,D4:E4)";
      Table table = new Table(sales.Db, Cell("G1"), "", "Sales", Cell("C5:C7"), Cell("B9"), Cell("D3:D3"), Cell("B3"), Cell("D4:E4"));

      Assert.Equal(new[]
      {
        "Region Row 1 Specific France,-,USA C5:C7", "Product Column 1 Specific Apples D3:D3", "Month Page 0 Specific Jan B3",
        "Measure Column 2 Specific Revenue,Cost D4:E4"
      }, Describe(table.Dimensions));
      Assert.Equal("D5:E7", table.Target.get_Address(false, false, XlReferenceStyle.xlA1));
    }

    [Fact]
    public void ASliceOfATableFormulaRightBelowItsHeaderStartsInRowOne()
    {
      // the slice wizard puts a table's formula 1 + 4 rows below its corner: a corner in row 1 puts it in row 5
      Cell("C2").Value2 = "World";
      Cell("C3").Value2 = "Apples";
      Cell("D7:E7").Value2 = new object[,] { { "Jan", "Feb" } };
      Cell("C8:C9").Value2 = new object[,] { { "Revenue" }, { "Cost" } };
      Cell("B5").Formula = "=OLAPTable(A1,A2,C2,C3,D7:E7,C8:C9)";
      Table table = new Table(sales.Db, Cell("B5"), "", "Sales", Cell("C2"), Cell("C3"), Cell("D7:E7"), Cell("C8:C9"));

      Slice slice = new Slice(table);
      Assert.Equal("B1 A2", slice.rDataCorner.get_Address(false, false, XlReferenceStyle.xlA1) + " " + slice.rCube.get_Address(false, false, XlReferenceStyle.xlA1));
    }

    [Fact]
    public void AReadWriteSliceWithNoColumnDimensionFillsOneColumn()
    {
      // as the slice wizard builds it, with Month moved from the columns to the page
      Slice slice = new Slice(sales.Db, "Sales") { rOLAPOpen = Cell("A1"), rCube = Cell("A2"), rDataCorner = Cell("B4"), stType = SliceType.ReadWrite };
      slice.pPivot.Dimensions["Month"].Position = ReportDimensionType.Page;
      slice.pPivot.Dimensions["Month"].PageMember = sales.Sales.Dimensions["Month"].Members["Jan"];
      slice.Render();

      Assert.Equal(new[] { "=OLAPReadWrite([Book1]Sheet1!$A$1,[Book1]Sheet1!$A$2,$D$5,$D$6,$D$7,$B12:$B12)", "", "" }, new[] { "C12", "C13", "D10" }.Select(a => Cell(a).Formula as string));
    }

    [Fact]
    public void SpreadWritesATotalEvenlyOrAfterAnotherRow()
    {
      Range target = Cell("B12:E12");
      ExcelSpread spread = new ExcelSpread(target) { SpreadValue = 100, SpreadMethod = SpreadMethods.GetSpreadMethod(0) };
      Func<int> lineStyle = () => Convert.ToInt32(Cell("C12").Borders[XlBordersIndex.xlEdgeTop].LineStyle);
      spread.HighlightSpread(false);
      Assert.Equal((int)XlLineStyle.xlDouble, lineStyle());
      spread.HighlightSpread(true);
      Assert.NotEqual((int)XlLineStyle.xlDouble, lineStyle());

      spread.WriteSpreadValues();
      Assert.Equal(new object[] { 25.0, 25.0, 25.0, 25.0 }, ((Array)target.Value2).Cast<object>());
      Cell("B13:E13").Value2 = new object[,] { { 1.0, 3.0, 0.0, 4.0 } };
      spread.SpreadMethod = SpreadMethods.GetSpreadMethod(1);
      spread.OtherRow = Cell("B13:E13");
      spread.WriteSpreadValues();
      Assert.Equal(new object[] { 12.5, 37.5, 0.0, 50.0 }, ((Array)target.Value2).Cast<object>());
      Assert.Equal(XlCalculation.xlCalculationAutomatic, excel.Calculation);
      Assert.Throws<Exception>(() => spread.OtherRow = Cell("B13:C13"));
      Assert.Null(SpreadMethods.GetSpreadMethod(2));
    }
  }
}
