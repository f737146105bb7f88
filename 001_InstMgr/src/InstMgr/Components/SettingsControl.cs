/*
 * Base panel for settings pages. By default it has no commit tree, empty comment texts and no
 * icon, ReloadState does nothing, and UpdateData reports success.
 */
using System.Drawing;
using System.Windows.Forms;
using InstMgr.CommitTypes;

namespace InstMgr.Components
{
    public class SettingsControl : UserControl
    {
        public virtual CommitNode CommitRoot { get { return null; } }
        public virtual string CommentHeader { get { return string.Empty; } }
        public virtual string Comment { get { return string.Empty; } }
        public virtual Image Icon { get { return null; } }


        public virtual void ReloadState() { }
        public virtual bool UpdateData() { return true; }
    }
}
