/*
 * A user control base that fixes its view type at construction and offers an UpdateView hook,
 * which does nothing unless a subclass overrides it.
 */
using System.Windows.Forms;

//selroTo
using selroTo.Utils;


namespace RuleMgr.Controls
{
  public class BaseView : UserControl
  {
    /// <summary>
    /// The view type defaults to ViewType.None.
    /// </summary>
    protected BaseView()
      :this( ViewType.None )
    { }
    protected BaseView(ViewType viewType)
    {
      this.viewType = viewType;
    }

    #region properties

    public ViewType ViewType
    {
      get { return viewType; }
    }

    #endregion

    public virtual void UpdateView()
    { }

    #region private members

    private ViewType viewType;

    #endregion
  }
}
