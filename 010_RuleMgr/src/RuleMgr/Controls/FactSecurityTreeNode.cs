/*
 * A tree node that mirrors one FactSecurity: its text is reset to the object's name on each update
 * notification, and it takes itself out of the tree when the object reports deletion.
 */
using System.Windows.Forms;
using selroTo.Api;

namespace RuleMgr.Controls
{
  internal class FactSecurityTreeNode : TreeNode
  {
    public FactSecurityTreeNode(FactSecurity factSecurity)
      : base(factSecurity.Name)
    {
      this.factSecurity = factSecurity;
      factSecurity.OnDeleted += new NotifyObjectHandler(factSecurity_OnDeleted);
      factSecurity.OnUpdated += new NotifyObjectHandler(factSecurity_OnUpdated);
    }

    #region properties

    public FactSecurity FactSecurity { get { return factSecurity; } }

    #endregion

    #region events

    private void factSecurity_OnUpdated()
    { Text = factSecurity.Name; }
    /// <summary>
    /// Remove also takes this node's children out with it.
    /// </summary>
    private void factSecurity_OnDeleted()
    { Remove(); }

    #endregion

    #region private members

    private FactSecurity factSecurity;

    #endregion
  }
}
