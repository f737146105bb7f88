namespace BackEnd.Tests.Excel
{
  using System;
  using System.IO;
  using System.Linq;
  using Xunit;
  using Xunit.Abstractions;

  /// <summary>
  /// The add-in's jobs through Connect, its worksheet functions and the Excel stand-in, against the
  /// OlapServer stand-in.
  /// </summary>
  [Collection("OlapServer")]
  public class ExcelJobTests : IDisposable
  {
    private readonly ExcelSession xl = new ExcelSession();
    private readonly ITestOutputHelper output;

    public ExcelJobTests(ITestOutputHelper output) { this.output = output; }

    public void Dispose()
    {
      xl.Dispose();
    }

    private void Dump(string range)
    {
      foreach (Microsoft.Office.Interop.Excel.Range c in xl[range].Cells) if (c.Value2 != null || (bool)c.HasFormula) output.WriteLine(c.get_Address(false,false) + " " + c.Value2 + " " + c.Formula);
      foreach (string e in xl.Errors) output.WriteLine(e);
      xl.Errors.Clear();
    }

    private void Slice(string type, string corner)
    {
      xl.Click("Slice Wizard");
      var wiz = ExcelSession.Form<System.Windows.Forms.Form>();
      var next = ExcelSession.Find<System.Windows.Forms.Button>(wiz, "bnNext");
      xl.Run(next.PerformClick);
      ExcelSession.Find<System.Windows.Forms.RadioButton>(wiz, type).Checked = true;
      ExcelSession.Find<selroTo.Excel.ucRefEdit>(wiz, "reDataTopLeft").SelectedRange = xl[corner];
      xl.Run(next.PerformClick);
      xl.Run(ExcelSession.Find<System.Windows.Forms.Button>(wiz, "bnFinish").PerformClick);
    }

    [Fact]
    public void Debug()
    {
      System.Windows.Forms.Application.ThreadException += (s3, e3) => output.WriteLine("TE " + e3.Exception);
      xl.Put("A1", xl.Open());
      xl.Put("A2", "=OLAPCube(A1,\"Sales\")");
      Slice("rbRW", "B4");
      xl.Put("D5", "France");
      xl.Put("D6", "Apples");
      xl.Run(xl.App.Calculate);
      Dump("A1:H30");
      xl.Select("D12");
      xl.Put("D12", "300");
      xl.Run(xl.App.Calculate);
      Dump("B10:H30");
      xl.Select("D12:E12");
      xl.Click("Spread");
      var sp = ExcelSession.Form<System.Windows.Forms.Form>();
      output.WriteLine("form " + sp.Name);
      ExcelSession.Find<System.Windows.Forms.TextBox>(sp, "tbValue").Text = "500";
      xl.Run(ExcelSession.Find<System.Windows.Forms.Button>(sp, "bnOK").PerformClick);
      xl.Run(xl.App.Calculate);
      Dump("B10:H30");
    }
  }
}
