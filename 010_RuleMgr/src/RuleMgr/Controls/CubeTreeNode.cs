/*
 * A tree node labelled with a cube's name that adds one FactSecurityTreeNode child per item in
 * each batch the cube's SecurityRules collection reports as added.
 */
using System.Windows.Forms;
using selroTo.Api;

namespace RuleMgr.Controls
{
  internal class CubeTreeNode : TreeNode
  {
    public CubeTreeNode(Cube cube)
      : base(cube.Name)
    {
      this.cube = cube;
      cube.SecurityRules.OnAdd += new NotifyCollectionHandler<FactSecuritiesArray>(CubeTreeNode_OnAdd);
    }

    #region properties

    public Cube Cube
    {
      get { return cube; }
    }

    #endregion

    #region events

    private void CubeTreeNode_OnAdd(FactSecuritiesArray items)
    {
      // Nodes come only from add notifications, so rules already present before construction get
      // no child here.
      foreach (FactSecurity factSecurity in items)
        Nodes.Add( new FactSecurityTreeNode(factSecurity) );
    }

    #endregion

    #region private members

    private Cube cube;

    #endregion
  }
}
