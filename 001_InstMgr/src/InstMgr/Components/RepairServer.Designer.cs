namespace InstMgr.Components
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// RepairServer.
    /// </summary>
    partial class RepairServer // RepairServer.Designer.cs
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// columnHeader2.
        /// </summary>
        private System.Windows.Forms.ColumnHeader columnHeader2;

        /// <summary>
        /// btnRemoveAll.
        /// </summary>
        private System.Windows.Forms.Button btnRemoveAll;

        /// <summary>
        /// btnRemove.
        /// </summary>
        private System.Windows.Forms.Button btnRemove;

        /// <summary>
        /// btnRepairAll.
        /// </summary>
        private System.Windows.Forms.Button btnRepairAll;

        /// <summary>
        /// btnRepair.
        /// </summary>
        private System.Windows.Forms.Button btnRepair;

        /// <summary>
        /// columnHeader1.
        /// </summary>
        private System.Windows.Forms.ColumnHeader columnHeader1;

        /// <summary>
        /// rvServers.
        /// </summary>
        private ReportView rvServers;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">A value indicating whether to be disposed.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.btnRemoveAll = new System.Windows.Forms.Button();
            this.btnRemove = new System.Windows.Forms.Button();
            this.btnRepairAll = new System.Windows.Forms.Button();
            this.btnRepair = new System.Windows.Forms.Button();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.rvServers = new InstMgr.Components.ReportView();
            this.SuspendLayout();
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "Description";
            this.columnHeader2.Width = 176;
            // 
            // btnRemoveAll
            // 
            this.btnRemoveAll.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            this.btnRemoveAll.Location = new System.Drawing.Point(359, 105);
            this.btnRemoveAll.Name = "btnRemoveAll";
            this.btnRemoveAll.Size = new System.Drawing.Size(75, 23);
            this.btnRemoveAll.TabIndex = 13;
            this.btnRemoveAll.Text = "Remove all";
            this.btnRemoveAll.UseVisualStyleBackColor = true;
            this.btnRemoveAll.Click += new System.EventHandler(this.btnRemoveAll_Click);
            // 
            // btnRemove
            // 
            this.btnRemove.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            this.btnRemove.Location = new System.Drawing.Point(359, 75);
            this.btnRemove.Name = "btnRemove";
            this.btnRemove.Size = new System.Drawing.Size(75, 23);
            this.btnRemove.TabIndex = 12;
            this.btnRemove.Text = "Remove";
            this.btnRemove.UseVisualStyleBackColor = true;
            this.btnRemove.Click += new System.EventHandler(this.btnRemove_Click);
            // 
            // btnRepairAll
            // 
            this.btnRepairAll.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            this.btnRepairAll.Location = new System.Drawing.Point(359, 29);
            this.btnRepairAll.Name = "btnRepairAll";
            this.btnRepairAll.Size = new System.Drawing.Size(75, 23);
            this.btnRepairAll.TabIndex = 11;
            this.btnRepairAll.Text = "Repair all";
            this.btnRepairAll.UseVisualStyleBackColor = true;
            this.btnRepairAll.Click += new System.EventHandler(this.btnRepairAll_Click);
            // 
            // btnRepair
            // 
            this.btnRepair.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            this.btnRepair.Location = new System.Drawing.Point(358, -1);
            this.btnRepair.Name = "btnRepair";
            this.btnRepair.Size = new System.Drawing.Size(75, 23);
            this.btnRepair.TabIndex = 8;
            this.btnRepair.Text = "Repair";
            this.btnRepair.UseVisualStyleBackColor = true;
            this.btnRepair.Click += new System.EventHandler(this.btnRepair_Click);
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "Server";
            this.columnHeader1.Width = 176;
            // 
            // rvServers
            // 
            this.rvServers.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Bottom)
                        | AnchorStyles.Left)
                        | AnchorStyles.Right));
            this.rvServers.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2});
            this.rvServers.GridLines = true;
            this.rvServers.IsEditable = false;
            this.rvServers.LabelWrap = false;
            this.rvServers.Location = new System.Drawing.Point(0, 0);
            this.rvServers.MultiSelect = false;
            this.rvServers.Name = "rvServers";
            this.rvServers.OwnerDraw = true;
            this.rvServers.Size = new System.Drawing.Size(352, 216);
            this.rvServers.TabIndex = 9;
            this.rvServers.UseCompatibleStateImageBehavior = false;
            this.rvServers.View = System.Windows.Forms.View.Details;
            // 
            // RepairServer
            // 
            this.Controls.Add(this.btnRemoveAll);
            this.Controls.Add(this.btnRemove);
            this.Controls.Add(this.btnRepairAll);
            this.Controls.Add(this.btnRepair);
            this.Controls.Add(this.rvServers);
            this.Name = "RepairServer";
            this.Size = new System.Drawing.Size(434, 216);
            this.ResumeLayout(false);
        }
    }
}
