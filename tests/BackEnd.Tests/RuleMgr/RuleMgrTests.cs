using System.Linq;
using System.Windows.Forms;
using BackEnd.Tests.Olap;
using RuleMgr;
using selroTo;
using Xunit;

namespace BackEnd.Tests.RuleMgr
{
  /// <summary>
  /// RuleMgr's main window (Xvfb) on the secured database of the OlapServer stand-in, driven through
  /// its own controls: the tree of cubes and rules follows what the rule view does.
  /// </summary>
  [Collection("Forms")]
  public class RuleMgrTests
  {
    private static T Find<T>(Control root, string name) where T : Control
    {
      return (T)root.Controls.Find(name, true).Single();
    }

    private static string[] Rules(TreeNode cube)
    {
      return cube.Nodes.Cast<TreeNode>().Select(n => n.Text).ToArray();
    }

    private static void Edit(Form form, string name, string button)
    {
      Find<TextBox>(form, "txtName").Text = name;
      Find<Button>(form, button).PerformClick();
      Application.DoEvents();
    }

    [Fact]
    public void RuleAddedRenamedAndDeletedShowsInTheTree()
    {
      using (OlapServerProcess server = new OlapServerProcess())
      using (MainForm form = new MainForm(server.Host, "Secure", "admin", "admin123"))
      {
        form.Show();
        TreeView tree = Find<TreeView>(form, "tvCubes");
        TreeNode ledger = tree.Nodes.Cast<TreeNode>().Single(n => n.Text == "Ledger");
        tree.SelectedNode = ledger;
        Find<TextBox>(form, "txtRule").Text = "Nobody = Read";
        Assert.Throws<SelrotoException>(() => Edit(form, "Bad", "btnAdd"));
        Assert.Empty(Rules(ledger));

        Find<TextBox>(form, "txtRule").Text = "Readers = None; Account = Debt";
        Edit(form, "No debt", "btnAdd");
        Assert.Equal(new[] { "No debt" }, Rules(ledger));

        tree.SelectedNode = ledger.Nodes[0];
        Edit(form, "Hide debt", "btnRename");
        Assert.Equal(new[] { "Hide debt" }, Rules(ledger));
        tree.SelectedNode = ledger.Nodes[0];
        Assert.Equal("Readers = None; Account = Debt", Find<TextBox>(form, "txtRule").Text);
        using (MainForm again = new MainForm(server.Host, "Secure", "admin", "admin123"))
          Assert.Equal(new[] { "Hide debt" }, Rules(Find<TreeView>(again, "tvCubes").Nodes[0]));

        Find<Button>(form, "btnDelete").PerformClick();
        Assert.Empty(Rules(ledger));
      }
    }

    [Fact]
    public void RefusedLogInIsShownAsAnErrorAndEnds()
    {
      using (OlapServerProcess server = new OlapServerProcess())
      using (Timer timer = new Timer { Interval = 20 })
      {
        string shown = null;
        timer.Tick += (s, e) =>
        {
          Form box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Modal);
          if (box == null)
            return;
          timer.Stop();
          shown = box.Text;
          box.Close();
        };
        timer.Start();
        Assert.Equal(1, global::RuleMgr.Program.Main(new[] { server.Host, "Secure", "admin", "wrong" }));
        Assert.Equal("Rule manager", shown);
      }
    }
  }
}
