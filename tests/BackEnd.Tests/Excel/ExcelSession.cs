namespace BackEnd.Tests.Excel
{
  using System;
  using System.Collections;
  using System.Collections.Generic;
  using System.Linq;
  using System.Reflection;
  using System.Windows.Forms;
  using BackEnd.Tests.Olap;
  using Extensibility;
  using Microsoft.Office.Core;
  using Microsoft.Office.Interop.Excel;
  using selroTo.Excel;
  using selroTo.Windows.Forms;
  using Application = System.Windows.Forms.Application;
  using Range = Microsoft.Office.Interop.Excel.Range;

  /// <summary>
  /// Test helper: Excel's part as examples/ExcelHost does it (the Excel stand-in with the add-in
  /// connected, its functions registered, Book1 open) over an OlapServer stand-in; it acts for the
  /// user on cells, command bars and the add-in's dialogs.
  /// </summary>
  public sealed class ExcelSession : IDisposable
  {
    public readonly OlapServerProcess Server;
    public readonly ApplicationClass App = new ApplicationClass();
    public readonly Connect AddIn = new Connect();
    public readonly API Functions = new API();

    /// <summary>The messages of the error boxes the add-in showed.</summary>
    public readonly List<string> Errors = new List<string>();

    /// <summary>With the server on a free port, or on the given one.</summary>
    public ExcelSession(int port = 0)
    {
      Server = new OlapServerProcess(port);
      // The add-in keeps the OLAPOpen and OLAPCube cells and the sheet caches it saw in static
      // fields, once per Excel process: a session starts with them empty, as a new process does.
      foreach (string field in new[] { "m_dOpenCells", "m_ddDatabaseCubeCells", "m_htSheetCaches" })
        ((IDictionary)typeof(API).GetField(field, BindingFlags.NonPublic | BindingFlags.Static).GetValue(null)).Clear();
      Array custom = new object[0];
      AddIn.OnConnection(App, ext_ConnectMode.ext_cm_Startup, null, ref custom);
      AddIn.OnStartupComplete(ref custom);
      App.RegisterAutomationAddIn(Functions);
      App.OpenWorkbook("Book1");
    }

    public Range this[string address] { get { return App.get_Range(address); } }

    public object Value(string address) { return this[address].Value2; }

    public string Formula(string address) { return (string)this[address].Formula; }

    /// <summary>The OLAPOpen formula of a database of this session's server.</summary>
    public string Open(string database = "Sales", string user = "", string password = "")
    {
      return string.Format("=OLAPOpen(\"{0}\",\"{1}\",\"selroTo\",\"{2}\",\"{3}\")", Server.Host, database, user, password);
    }

    /// <summary>Types text into a cell and presses Enter, as the user does (formulas start with "=").</summary>
    public void Put(string address, string text, Action<Form> answer = null)
    {
      Run(() => App.Enter(this[address], text), answer);
    }

    public void Select(string address)
    {
      Run(() => this[address].Select());
    }

    public void Calculate()
    {
      Run(App.Calculate);
    }

    /// <summary>The entry with that caption on any command bar.</summary>
    public CommandBarControl Control(string caption)
    {
      return Controls(App.CommandBars.Cast<CommandBar>().SelectMany(b => b.Controls.Cast<CommandBarControl>())).First(c => c.Caption == caption);
    }

    public static IEnumerable<CommandBarControl> Controls(IEnumerable<CommandBarControl> controls)
    {
      foreach (CommandBarControl c in controls)
      {
        yield return c;
        if (c is CommandBarPopup)
          foreach (CommandBarControl inner in Controls(((CommandBarPopup)c).Controls.Cast<CommandBarControl>()))
            yield return inner;
      }
    }

    public void Click(string caption, Action<Form> answer = null)
    {
      Run(Control(caption).Execute, answer);
    }

    /// <summary>
    /// Inserts a slice of the Sales cube through the slice wizard: an OLAPOpen in A1 and an
    /// OLAPCube in A2, then the slice type (rbPivot, rbTable, rbRW) with its corner in B4. Region
    /// and Product go to the page (D5, D6), Month to the columns (row 10), Measure to the rows.
    /// </summary>
    public void InsertSlice(string type)
    {
      Put("A1", Open());
      Put("A2", "=OLAPCube(A1,\"Sales\")");
      Click("Slice Wizard");
      Form wizard = Form<Form>();
      Button next = Find<Button>(wizard, "bnNext");
      Run(next.PerformClick);
      Find<RadioButton>(wizard, type).Checked = true;
      Find<ucRefEdit>(wizard, "reDataTopLeft").SelectedRange = this["B4"];
      Run(next.PerformClick);
      Run(Find<Button>(wizard, "bnFinish").PerformClick);
    }

    /// <summary>
    /// Runs an action; each modal dialog it opens goes to answer, except an error box, whose
    /// message is kept in Errors; a dialog still open after that is closed.
    /// </summary>
    public void Run(Action action, Action<Form> answer = null)
    {
      HashSet<Form> seen = new HashSet<Form>();
      Exception failed = null;
      using (Timer timer = new Timer { Interval = 20 })
      {
        timer.Tick += (s, e) =>
        {
          foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => f.Modal && f.Visible && seen.Add(f)).ToList())
          {
            try
            {
              if (form is ExceptionForm)
                Errors.Add(Find<Label>(form, "lblMessage").Text);
              else if (answer != null)
                answer(form);
            }
            catch (Exception x)
            {
              failed = x;
            }
            if (form.Visible)
              form.Close();
          }
        };
        timer.Start();
        action();
      }
      if (failed != null)
        throw new InvalidOperationException("answering a dialog failed", failed);
    }

    /// <summary>The last opened (modeless) form of that type, after the pending window messages ran.</summary>
    public static T Form<T>() where T : Form
    {
      Application.DoEvents();
      return Application.OpenForms.OfType<T>().Last();
    }

    /// <summary>A control of a form, by its name.</summary>
    public static T Find<T>(Control parent, string name) where T : Control
    {
      return (T)parent.Controls.Find(name, true).Single();
    }

    public void Dispose()
    {
      foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
        form.Dispose();
      Server.Dispose();
    }
  }
}
