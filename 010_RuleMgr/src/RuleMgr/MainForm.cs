using System.Windows.Forms;
using selroTo.Api;
using RuleMgr.Controls;

namespace RuleMgr
{
  /// <summary>
  /// Main window: the cubes of one database with their rules, and the rule view beside them.
  /// </summary>
  public partial class MainForm : Form
  {
    /// <summary>
    /// Opens the database and lists each cube with the rules it already has; rules added later
    /// come in through the cube nodes' own events.
    /// </summary>
    public MainForm(string server, string database, string user, string password)
    {
      InitializeComponent();
      Text = database + " - " + Text;
      Database db = Factory.Databases.Open(Provider.selroTo, server, database, user, password);
      foreach (Cube cube in db.Cubes)
      {
        CubeTreeNode node = new CubeTreeNode(cube);
        foreach (FactSecurity factSecurity in cube.SecurityRules)
          node.Nodes.Add( new FactSecurityTreeNode(factSecurity) );
        tvCubes.Nodes.Add(node);
      }
      factSecurityView.UpdateView();
    }

    #region events

    private void tvCubes_AfterSelect(object sender, TreeViewEventArgs e)
    {
      FactSecurityTreeNode ruleNode = e.Node as FactSecurityTreeNode;
      factSecurityView.Cube = ((CubeTreeNode)(ruleNode != null ? ruleNode.Parent : e.Node)).Cube;
      factSecurityView.FactSecurity = ruleNode != null ? ruleNode.FactSecurity : null;
      factSecurityView.UpdateView();
    }

    #endregion
  }
}
