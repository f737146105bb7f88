using System;
using System.Linq;
using System.Windows.Forms;
using InstMgr.Components;
using InstMgr.Core;
using InstMgrCore.ServerManagement;

namespace InstMgr
{
    /// <summary>
    /// Main window: the header of the current step, the settings pages and the wizard buttons.
    /// </summary>
    public partial class MainForm : Form
    {
        private readonly SettingsContainer.Iterator iterator;

        /// <summary>
        /// The repair page comes first when some server is broken.
        /// </summary>
        public MainForm()
        {
            InitializeComponent();
            ServerRepairConfig[] wrongServers = Server.WrongServers;
            settingsContainer.Initialize(wrongServers.Any() ? new RepairServer(wrongServers) : null);
            iterator = settingsContainer.GetIterator();
            UpdateView();
        }

        private void UpdateView()
        {
            lblCommentHeader.Text = settingsContainer.CommentHeader;
            lblComment.Text = settingsContainer.Comment;
            pbIcon.Image = settingsContainer.Icon;
            bool navigation = settingsContainer.State == SettingsContainerState.Navigation;
            btnBack.Enabled = navigation ? !iterator.IsFirst : settingsContainer.State == SettingsContainerState.Commit;
            btnNext.Enabled = navigation;
            btnCommit.Enabled = settingsContainer.State == SettingsContainerState.Commit;
        }

        private void btnBack_Click(object sender, EventArgs e)
        {
            if (settingsContainer.State == SettingsContainerState.Navigation)
                iterator.Previous();
            else
                settingsContainer.BackToModification();
            UpdateView();
        }

        private void btnNext_Click(object sender, EventArgs e)
        {
            if (!iterator.IsLast)
                iterator.Next();
            else
                settingsContainer.PrepareToCommit();
            UpdateView();
        }

        private void btnCommit_Click(object sender, EventArgs e)
        {
            settingsContainer.Commit();
            UpdateView();
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
