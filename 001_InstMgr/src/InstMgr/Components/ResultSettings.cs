/*
 * A WinForms user control lists pending commit nodes in a tree and then applies them.
 * AddCommitSubtree copies a CommitNode hierarchy into the TreeView, skipping nodes of type
 * Nothing, and keeps each CommitNode in its TreeNode's Tag. Commit then walks that TreeView
 * depth-first, calling each node's Commit, logging every attempt and setting CommitFailed.
 * ResetState clears the tree, the log and the flag between runs.
 */
#region
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using InstMgr.CommitTypes;
#endregion

namespace InstMgr.Components
{
    public class ResultSettings : UserControl
    {
        /// <summary>
        /// Entries build up across repeated Commit calls until ResetState clears them.
        /// </summary>
        private readonly List<CommitNodeLog> log = new List<CommitNodeLog>();
        private bool failed;

        public ResultSettings()
        {
            InitializeComponent();
        }

        public IList<CommitNodeLog> CommitLog
        {
            get { return log; }
        }

        public bool CommitFailed
        {
            get { return failed; }
        }

        public void ResetState()
        {
            tvResut.Nodes.Clear();
            log.Clear();
            failed = false;
        }

        public void AddCommitSubtree(CommitNode node)
        {
            if (node == null)
                return;
            // A root of type Nothing is dropped together with its whole subtree. Added roots get
            // no SetNodeStatus call, so they show the TreeView's default image 0.
            if (node.Type != CommitType.Nothing)
            {
                TreeNode tnode = tvResut.Nodes.Add(node.Description);
                tnode.Tag = node;
                AddSubtreeToControl(tnode, node);
                tnode.ExpandAll();
            }
        }

        public void Commit()
        {
            failed = false;
            foreach (TreeNode tnode in tvResut.Nodes)
            {
                // Every root is visited even after an earlier one fails. The roots' own
                // CommitNodes are never committed, only their descendants.
                if (!Commit(tnode))
                    failed = true;
            }
        }

        /// <summary>
        /// Returns true only if every descendant of parent committed without a CommitException.
        /// </summary>
        private bool Commit(TreeNode parent)
        {
            bool result = true;
            foreach (TreeNode childnode in parent.Nodes)
            {
                CommitNode commitNode = (CommitNode) childnode.Tag;
                try
                {
                    commitNode.Commit();
                } catch (CommitException ex)
                {
                    result = false;
                    log.Add(new CommitNodeLog(commitNode, ex));
                    // The children of a failed node are never attempted, and its Type is left as
                    // it was.
                    continue;
                }
                log.Add(new CommitNodeLog(commitNode, null));
                bool subtreeCommitted = Commit(childnode);
                result &= subtreeCommitted;
                // For example, if a child commits but its grandchild throws, the grandchild is
                // logged with the exception and the child becomes Modified.
                commitNode.Type = subtreeCommitted ? CommitType.Nothing : CommitType.Modified;
            }
            return result;
        }

        private static void AddSubtreeToControl(TreeNode parentControlNode, CommitNode parentCommitNode)
        {
            // A child of type Nothing hides its descendants too, even those with other types.
            foreach (CommitNode childnode in parentCommitNode.Nodes)
                if (childnode.Type != CommitType.Nothing)
                {
                    TreeNode tnode = parentControlNode.Nodes.Add(childnode.Description);
                    SetNodeStatus(tnode, childnode.Type);
                    tnode.Tag = childnode;
                    AddSubtreeToControl(tnode, childnode);
                }
        }

        private static void SetNodeStatus(TreeNode node, CommitType commitType)
        {
            // Types other than these three keep the default image 0.
            switch (commitType)
            {
                case CommitType.Added:
                    node.ImageIndex = node.SelectedImageIndex = (int) Icons.Added;
                    break;
                case CommitType.Deleted:
                    node.ImageIndex = node.SelectedImageIndex = (int) Icons.Deleted;
                    break;
                case CommitType.Modified:
                    node.ImageIndex = node.SelectedImageIndex = (int) Icons.Modified;
                    break;
            }
        }

        #region Component Designer generated code

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.TreeView tvResut;
        private System.Windows.Forms.ImageList imageList;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new ComponentResourceManager(typeof(ResultSettings));
            this.tvResut = new System.Windows.Forms.TreeView();
            this.imageList = new System.Windows.Forms.ImageList(this.components);
            this.SuspendLayout();
            // 
            // tvResut
            // 
            this.tvResut.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tvResut.ImageIndex = 0;
            this.tvResut.ImageList = this.imageList;
            this.tvResut.Location = new System.Drawing.Point(0, 0);
            this.tvResut.Name = "tvResut";
            this.tvResut.SelectedImageIndex = 0;
            this.tvResut.Size = new System.Drawing.Size(150, 152);
            this.tvResut.TabIndex = 0;
            // 
            // imageList
            // 
            this.imageList.ImageStream = (System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList.ImageStream"));
            BlankImages.Fill(this.imageList, 4, 16);
            this.imageList.TransparentColor = System.Drawing.Color.Fuchsia;
            this.imageList.Images.SetKeyName(0, "services.bmp");
            this.imageList.Images.SetKeyName(1, "serverAdded.bmp");
            this.imageList.Images.SetKeyName(2, "serverDeleted.bmp");
            this.imageList.Images.SetKeyName(3, "serverModified.bmp");
            // 
            // ResultSettings
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tvResut);
            this.Name = "ResultSettings";
            this.Size = new System.Drawing.Size(150, 152);
            this.ResumeLayout(false);

        }

        /// <summary>
        /// The values 0 to 3 are image indices, so the order must match the SetKeyName order in
        /// InitializeComponent.
        /// </summary>
        private enum Icons
        {
            Services,
            Added,
            Deleted,
            Modified
        }
        #endregion
    }
}
