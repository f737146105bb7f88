using System;
using selroTo.Api;

//selroTo
using selroTo.Utils;

namespace RuleMgr.Controls
{
  /// <summary>
  /// Adds a rule to the selected cube, renames or deletes the selected rule. The tree follows
  /// through the events of its nodes.
  /// </summary>
  public partial class FactSecurityView : BaseView
  {
    public FactSecurityView()
      : base( ViewType.FactSecurity )
    {
      InitializeComponent();
    }

    #region properties

    public Cube Cube
    {
      get { return cube; }
      set { cube = value; }
    }

    public FactSecurity FactSecurity
    {
      get { return factSecurity; }
      set { factSecurity = value; }
    }

    #endregion

    /// <summary>
    /// Shows the selected rule and enables what can be done with the selection.
    /// </summary>
    public override void UpdateView()
    {
      txtName.Text = factSecurity != null ? factSecurity.Name : String.Empty;
      txtRule.Text = factSecurity != null ? factSecurity.Rule : String.Empty;
      btnAdd.Enabled = cube != null;
      btnRename.Enabled = btnDelete.Enabled = factSecurity != null;
    }

    #region events

    private void btnAdd_Click(object sender, EventArgs e)
    { cube.SecurityRules.Add(cube.SecurityRules.NewItem(txtName.Text, txtRule.Text)); }

    private void btnRename_Click(object sender, EventArgs e)
    {
      factSecurity.Rename(txtName.Text);
      factSecurity.ApplyChanges();
    }

    private void btnDelete_Click(object sender, EventArgs e)
    {
      cube.SecurityRules.Remove(factSecurity);
      factSecurity = null;
      UpdateView();
    }

    #endregion

    #region private members

    private Cube cube;
    private FactSecurity factSecurity;

    #endregion
  }
}
