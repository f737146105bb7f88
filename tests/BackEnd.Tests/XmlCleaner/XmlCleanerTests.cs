namespace BackEnd.Tests.XmlCleaner
{
  using System;
  using System.IO;
  using System.Linq;
  using System.Runtime.ExceptionServices;
  using System.Windows.Forms;
  using BackEnd.Tests.Olap;
  using selroTo.Api;
  using XMLCleaner;
  using Xunit;

  /// <summary>
  /// XMLCleaner's window (Xvfb) against the OlapServer stand-in, listed among the API's servers,
  /// driven through its own controls.
  /// </summary>
  [Collection("Forms")]
  public class XmlCleanerTests
  {
    private static T Find<T>(Control root, string name) where T : Control
    {
      return (T)root.Controls.Find(name, true).Single();
    }

    /// <summary>
    /// The window on the stand-in's server and its database Sales, as a user picks them once it is
    /// up and idle has shown its path controls: the steps are set up, Go is clicked, then the window
    /// is checked.
    /// </summary>
    private static void Run(OlapServerProcess server, Action<fmCleanerMain> setUp, Action<fmCleanerMain> check)
    {
      // the server list reloaded from where Add registered it, whatever removals came before
      Server added = Factory.Servers.Add(Provider.selroTo, server.Host);
      Factory.Servers.Refresh();
      Exception failure = null;
      try
      {
        using (fmCleanerMain form = new fmCleanerMain())
        using (Timer timer = new Timer { Interval = 200 })
        {
          timer.Tick += (s, e) =>
          {
            timer.Stop();
            try
            {
              foreach (string name in new[] { "cmbSourceServer", "cmbDestServer" })
              {
                ComboBox servers = Find<ComboBox>(form, name);
                servers.SelectedItem = servers.Items.Cast<Server>().Single(x => x.FullHost == server.Host);
              }
              Find<Button>(form, "btnRefreshSrcDBPath").PerformClick();
              Find<ComboBox>(form, "cmbSourceDBPath").SelectedItem = "Sales";
              Find<TextBox>(form, "txtXMLPath").Text = Path.Combine(server.Data, "Sales.export.xml");
              setUp(form);
              Find<Button>(form, "bnGo").PerformClick();
              check(form);
            }
            catch (Exception ex)
            {
              failure = ex;
            }
            form.Close();
          };
          timer.Start();
          Application.Run(form);
          // the window's idle handler outlives it
          Application.Idle -= (EventHandler)Delegate.CreateDelegate(typeof(EventHandler), form, "OnUpdateControls");
        }
      }
      finally
      {
        selroTo.Api.FactoryHelper.InstanceProvider.RemoveServer(added);
      }
      if (failure != null)
        ExceptionDispatchInfo.Capture(failure).Throw();
    }

    private static string Log(Form form)
    {
      return Find<TextBox>(form, "txtLog").Text;
    }

    /// <summary>
    /// Dimensions with their members' weights, cubes with their dimensions, and values of Sales.
    /// </summary>
    private static string Snapshot(OlapServerProcess server)
    {
      Database db = server.Open("Sales");
      try
      {
        Func<Cube, string[], FactValue> read = (cube, at) => cube.Read(cube.CreateCoordinate(at, false));
        Cube sales = db.Cubes["Sales"], budget = db.Cubes["Budget"];
        return string.Join(" ", db.Dimensions.Select(d => d.Name + ":" + string.Join(",", d.Members.Select(m => m.Name + "*" + m.Weight)))
          .Concat(db.Cubes.Select(c => c.Name + "(" + string.Join(",", c.Dimensions.Select(d => d.Name)) + ")"))
          .Concat(new[] { read(sales, new[] { "World", "All Products", "Q1", "Profit" }).DoubleValue.ToString(), read(sales, new[] { "Germany", "Pears", "Feb", "Cost" }).DoubleValue.ToString(),
            read(budget, new[] { "World", "Q1" }).DoubleValue.ToString(), read(budget, new[] { "USA", "Mar" }).StringValue }));
      }
      finally
      {
        db.Close();
      }
    }

    [Fact]
    public void CleanDatabaseRebuildsItWithTheSameDimensionsCubesAndValues()
    {
      using (OlapServerProcess server = new OlapServerProcess())
      {
        string before = Snapshot(server), log = null, file = Path.Combine(server.Data, "Sales.xml");
        File.SetLastWriteTimeUtc(file, new DateTime(2000, 1, 1));
        Run(server, form => { }, form => log = Log(form));
        Assert.Contains("Creating database Sales on " + server.Host + " at Sales", log);
        Assert.Contains("Imported 32 records into cube Sales", log);
        Assert.EndsWith("The process has successfully completed." + Environment.NewLine, log);
        // the intermediate files are gone; the rebuilt database was saved into the source's file
        Assert.Equal(new[] { "Sales.xml", "Secure.xml" }, Directory.GetFiles(server.Data).Select(Path.GetFileName).OrderBy(n => n));
        Assert.True(File.GetLastWriteTimeUtc(file).Year > 2000);
        server.Stop();
        server.Start();
        Assert.Equal(before, Snapshot(server));
      }
    }

    [Fact]
    public void RunSelectedToolsStopsAtAFailingStepAndHandsThePathsBack()
    {
      using (OlapServerProcess server = new OlapServerProcess())
        Run(server, form =>
        {
          Find<RadioButton>(form, "rbSelect").PerformClick();
          foreach (string step in new[] { "cbExportMeta", "cbClean", "cbCreate", "cbImportMeta" })
            Find<CheckBox>(form, step).Checked = true;
          // Sales exists, and no path of it is given
          Find<ComboBox>(form, "cmbDestDB").Text = "Sales";
        }, form =>
        {
          Assert.EndsWith("Error: Stopped: Cannot create the database ''." + Environment.NewLine, Log(form));
          Assert.DoesNotContain("Importing", Log(form));
          // the cleaned XML to go on with, and the folder of the fact data
          string xml = Find<TextBox>(form, "txtXMLPath").Text;
          Assert.StartsWith(Path.Combine(server.Data, "Sales.export.xml XSLTGenerated "), xml);
          Assert.True(File.Exists(xml));
          Assert.Equal(server.Data, Find<TextBox>(form, "txtFactDir").Text);
          Assert.Equal("", Find<TextBox>(form, "txtDestDBPath").Text);
          Assert.True(Find<RadioButton>(form, "rbSelect").Checked);
        });
    }

    [Fact]
    public void RefreshAndRefreshAllShowTheDatabasesOfTheServerAsTheyAreNow()
    {
      using (OlapServerProcess server = new OlapServerProcess())
        Run(server, form => Find<RadioButton>(form, "rbSelect").PerformClick(), form =>
        {
          // created, then unloaded, on the server after the window listed its databases
          Factory.Databases.Create(Provider.selroTo, server.Host, "Plan", Path.Combine(server.Data, "Plan.xml"), "", "").Close();
          Find<Button>(form, "btnRefreshSrcDBPath").PerformClick();
          Assert.Contains("Plan", Find<ComboBox>(form, "cmbSourceDBPath").Items.Cast<string>());
          server.Open("Plan").Unload();
          Find<Button>(form, "btnRefreshAll").PerformClick();
          // what the window lists when the server is picked
          Server listed = Find<ComboBox>(form, "cmbSourceServer").Items.Cast<Server>().Single(x => x.FullHost == server.Host);
          Assert.Equal(new[] { "Sales", "Secure" }, listed.Databases.Select(d => d.Name).OrderBy(n => n));
        });
    }
  }
}
