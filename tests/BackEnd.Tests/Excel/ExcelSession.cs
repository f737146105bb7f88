namespace BackEnd.Tests.Excel
{
  using System;
  using System.Collections.Generic;
  using System.Linq;
  using System.Windows.Forms;
  using BackEnd.Tests.Olap;
  using Extensibility;
  using Microsoft.Office.Core;
  using Microsoft.Office.Interop.Excel;
  using selroTo.Excel;
  using selroTo.Windows.Forms;
  using Range = Microsoft.Office.Interop.Excel.Range;
  using Application = System.Windows.Forms.Application;

  /// <summary>
  /// Test helper: Excel's part as examples/ExcelHost does it (the Excel stand-in with the add-in
  /// connected, its functions registered, Book1 open) over an OlapServer stand-in; answers the
  /// add-in's modal dialogs.
  /// </summary>
  public sealed class ExcelSession : IDisposable
  {
    public readonly OlapServerProcess Server = new OlapServerProcess();
    public readonly ApplicationClass App = new ApplicationClass();
    public readonly Connect AddIn = new Connect();
    public readonly API Functions = new API();

    /// <summary>The messages of the error boxes the add-in showed.</summary>
    public readonly List<string> Errors = new List<string>();

    public ExcelSession()
    {
      Array custom = new object[0];
      AddIn.OnConnection(App, ext_ConnectMode.ext_cm_Startup, null, ref custom);
      AddIn.OnStartupComplete(ref custom);
      App.RegisterAutomationAddIn(Functions);
      App.OpenWorkbook("Book1");
    }

    public Range this[string address] { get { return App.get_Range(address); } }

    /// <summary>The OLAPOpen formula of a database of this session's server.</summary>
    public string Open(string database = "Sales", string user = "", string password = "")
    {
      return string.Format("=OLAPOpen(\"{0}\",\"{1}\",\"selroTo\",\"{2}\",\"{3}\")", Server.Host, database, user, password);
    }

    /// <summary>Types text into a cell as the user does (formulas start with "=").</summary>
    public void Put(string address, string text)
    {
      Run(() => this[address].Formula = text);
    }

    public void Select(string address)
    {
      Run(() => this[address].Select());
    }

    /// <summary>Clicks the entry with that caption on any command bar.</summary>
    public void Click(string caption, Action<Form> answer = null)
    {
      CommandBarControl control = Controls(App.CommandBars.Cast<CommandBar>().SelectMany(b => b.Controls.Cast<CommandBarControl>())).First(c => c.Caption == caption);
      Run(control.Execute, answer);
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

    /// <summary>
    /// Runs an action; each modal dialog it opens goes to answer, except an error box, whose
    /// message is kept in Errors before it is closed.
    /// </summary>
    public void Run(Action action, Action<Form> answer = null)
    {
      HashSet<Form> seen = new HashSet<Form>();
      using (Timer timer = new Timer { Interval = 20 })
      {
        timer.Tick += (s, e) =>
        {
          foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => f.Modal && f.Visible && seen.Add(f)).ToList())
          {
            if (form is ExceptionForm)
            {
              Errors.Add(Find<Label>(form, "lblMessage").Text + Environment.GetEnvironmentVariable("XLDEBUG") == null ? "" : Find<TextBox>(form, "txtDetails").Text);
              form.Close();
            }
            else if (answer != null)
              answer(form);
            else
              form.Close();
          }
        };
        timer.Start();
        action();
      }
    }

    /// <summary>The open (modeless) form of that type, after the pending window messages ran.</summary>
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
