using System;
using System.Windows.Forms;
using System.Drawing;

namespace selroTo.Windows.Forms
{
    partial class ucSliceDimMemberSetup
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            Label label7;
            Label labelColumn;
            Label label5;
            this.lvRow = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.cmsMemberOptions = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.allMembersToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.onlyDetailMembersToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.onlyAggregateMembersToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.membersAtLevelToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.namedSubsetToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.childrenOfSpecificMemberToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.aSpecificListOfMembersToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.lvPage = new System.Windows.Forms.ListView();
            this.chPageDims = new System.Windows.Forms.ColumnHeader();
            this.chPageMembers = new System.Windows.Forms.ColumnHeader();
            this.lvColumn = new System.Windows.Forms.ListView();
            this.chDimension = new System.Windows.Forms.ColumnHeader();
            this.chDisplayMembers = new System.Windows.Forms.ColumnHeader();
            this.bnRowOptions = new System.Windows.Forms.Button();
            this.bnColumnOptions = new System.Windows.Forms.Button();
            label7 = new System.Windows.Forms.Label();
            labelColumn = new System.Windows.Forms.Label();
            label5 = new System.Windows.Forms.Label();
            this.cmsMemberOptions.SuspendLayout();
            this.SuspendLayout();
            // 
            // label7
            // 
            label7.AutoSize = true;
            label7.Location = new System.Drawing.Point(0, 290);
            label7.Name = "label7";
            label7.Size = new System.Drawing.Size(89, 13);
            label7.TabIndex = 33;
            label7.Text = "Row Dimensions:";
            // 
            // labelColumn
            // 
            labelColumn.AutoSize = true;
            labelColumn.Location = new System.Drawing.Point(0, 194);
            labelColumn.Name = "labelColumn";
            labelColumn.Size = new System.Drawing.Size(102, 13);
            labelColumn.TabIndex = 32;
            labelColumn.Text = "Column Dimensions:";
            // 
            // label5
            // 
            label5.AutoSize = true;
            label5.Location = new System.Drawing.Point(0, 1);
            label5.Name = "label5";
            label5.Size = new System.Drawing.Size(92, 13);
            label5.TabIndex = 31;
            label5.Text = "Page Dimensions:";
            // 
            // lvRow
            // 
            this.lvRow.AllowDrop = true;
            this.lvRow.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.lvRow.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2});
            this.lvRow.ContextMenuStrip = this.cmsMemberOptions;
            this.lvRow.FullRowSelect = true;
            this.lvRow.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.lvRow.Location = new System.Drawing.Point(3, 306);
            this.lvRow.MultiSelect = false;
            this.lvRow.Name = "lvRow";
            this.lvRow.ShowGroups = false;
            this.lvRow.Size = new System.Drawing.Size(443, 68);
            this.lvRow.TabIndex = 36;
            this.lvRow.UseCompatibleStateImageBehavior = false;
            this.lvRow.View = System.Windows.Forms.View.Details;
            this.lvRow.DoubleClick += new System.EventHandler(this.lv_DoubleClick);
            this.lvRow.MouseUp += new System.Windows.Forms.MouseEventHandler(this.lv_MouseUp);
            this.lvRow.DragDrop += new System.Windows.Forms.DragEventHandler(this.lv_DragDrop);
            this.lvRow.DragEnter += new System.Windows.Forms.DragEventHandler(this.lv_DragEnter);
            this.lvRow.ItemDrag += new System.Windows.Forms.ItemDragEventHandler(this.lv_ItemDrag);
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "Dimension";
            this.columnHeader1.Width = 90;
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "Selected Members";
            this.columnHeader2.Width = 274;
            // 
            // cmsMemberOptions
            // 
            this.cmsMemberOptions.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.allMembersToolStripMenuItem,
            this.onlyDetailMembersToolStripMenuItem,
            this.onlyAggregateMembersToolStripMenuItem,
            this.membersAtLevelToolStripMenuItem,
            this.namedSubsetToolStripMenuItem,
            this.childrenOfSpecificMemberToolStripMenuItem,
            this.aSpecificListOfMembersToolStripMenuItem});
            this.cmsMemberOptions.Name = "cmsMemberOptions";
            this.cmsMemberOptions.Size = new System.Drawing.Size(219, 158);
            this.cmsMemberOptions.Opening += new System.ComponentModel.CancelEventHandler(this.cmsMemberOptions_Opening);
            // 
            // allMembersToolStripMenuItem
            // 
            this.allMembersToolStripMenuItem.Name = "allMembersToolStripMenuItem";
            this.allMembersToolStripMenuItem.Size = new System.Drawing.Size(218, 22);
            this.allMembersToolStripMenuItem.Text = "All Members";
            this.allMembersToolStripMenuItem.Click += new System.EventHandler(this.allMembersToolStripMenuItem_Click);
            // 
            // onlyDetailMembersToolStripMenuItem
            // 
            this.onlyDetailMembersToolStripMenuItem.Name = "onlyDetailMembersToolStripMenuItem";
            this.onlyDetailMembersToolStripMenuItem.Size = new System.Drawing.Size(218, 22);
            this.onlyDetailMembersToolStripMenuItem.Text = "Only Detail Members";
            this.onlyDetailMembersToolStripMenuItem.Click += new System.EventHandler(this.onlyDetailMembersToolStripMenuItem_Click);
            // 
            // onlyAggregateMembersToolStripMenuItem
            // 
            this.onlyAggregateMembersToolStripMenuItem.Name = "onlyAggregateMembersToolStripMenuItem";
            this.onlyAggregateMembersToolStripMenuItem.Size = new System.Drawing.Size(218, 22);
            this.onlyAggregateMembersToolStripMenuItem.Text = "Only Aggregate Members";
            this.onlyAggregateMembersToolStripMenuItem.Click += new System.EventHandler(this.onlyAggregateMembersToolStripMenuItem_Click);
            // 
            // membersAtLevelToolStripMenuItem
            // 
            this.membersAtLevelToolStripMenuItem.Name = "membersAtLevelToolStripMenuItem";
            this.membersAtLevelToolStripMenuItem.Size = new System.Drawing.Size(218, 22);
            this.membersAtLevelToolStripMenuItem.Text = "Members at Level...";
            this.membersAtLevelToolStripMenuItem.DropDownItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.membersAtLevelToolStripMenuItem_DropDownItemClicked);
            // 
            // namedSubsetToolStripMenuItem
            // 
            this.namedSubsetToolStripMenuItem.Name = "namedSubsetToolStripMenuItem";
            this.namedSubsetToolStripMenuItem.Size = new System.Drawing.Size(218, 22);
            this.namedSubsetToolStripMenuItem.Text = "Named Subset...";
            this.namedSubsetToolStripMenuItem.Click += new System.EventHandler(this.namedSubsetToolStripMenuItem_Click);
            // 
            // childrenOfSpecificMemberToolStripMenuItem
            // 
            this.childrenOfSpecificMemberToolStripMenuItem.Name = "childrenOfSpecificMemberToolStripMenuItem";
            this.childrenOfSpecificMemberToolStripMenuItem.Size = new System.Drawing.Size(218, 22);
            this.childrenOfSpecificMemberToolStripMenuItem.Text = "Children of Specific Member...";
            this.childrenOfSpecificMemberToolStripMenuItem.Click += new System.EventHandler(this.childrenOfSpecificMemberToolStripMenuItem_Click);
            // 
            // aSpecificListOfMembersToolStripMenuItem
            // 
            this.aSpecificListOfMembersToolStripMenuItem.Name = "aSpecificListOfMembersToolStripMenuItem";
            this.aSpecificListOfMembersToolStripMenuItem.Size = new System.Drawing.Size(218, 22);
            this.aSpecificListOfMembersToolStripMenuItem.Text = "A Specific List of Members...";
            this.aSpecificListOfMembersToolStripMenuItem.Click += new System.EventHandler(this.aSpecificListOfMembersToolStripMenuItem_Click);
            // 
            // lvPage
            // 
            this.lvPage.AllowDrop = true;
            this.lvPage.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lvPage.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.chPageDims,
            this.chPageMembers});
            this.lvPage.FullRowSelect = true;
            this.lvPage.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.lvPage.Location = new System.Drawing.Point(3, 17);
            this.lvPage.MultiSelect = false;
            this.lvPage.Name = "lvPage";
            this.lvPage.ShowGroups = false;
            this.lvPage.Size = new System.Drawing.Size(443, 166);
            this.lvPage.TabIndex = 34;
            this.lvPage.UseCompatibleStateImageBehavior = false;
            this.lvPage.View = System.Windows.Forms.View.Details;
            this.lvPage.DoubleClick += new System.EventHandler(this.lvPage_DoubleClick);
            this.lvPage.DragDrop += new System.Windows.Forms.DragEventHandler(this.lv_DragDrop);
            this.lvPage.DragEnter += new System.Windows.Forms.DragEventHandler(this.lv_DragEnter);
            this.lvPage.ItemDrag += new System.Windows.Forms.ItemDragEventHandler(this.lv_ItemDrag);
            // 
            // chPageDims
            // 
            this.chPageDims.Text = "Dimension";
            this.chPageDims.Width = 90;
            // 
            // chPageMembers
            // 
            this.chPageMembers.Text = "Page Member";
            this.chPageMembers.Width = 274;
            // 
            // lvColumn
            // 
            this.lvColumn.AllowDrop = true;
            this.lvColumn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.lvColumn.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.chDimension,
            this.chDisplayMembers});
            this.lvColumn.ContextMenuStrip = this.cmsMemberOptions;
            this.lvColumn.FullRowSelect = true;
            this.lvColumn.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.lvColumn.Location = new System.Drawing.Point(3, 210);
            this.lvColumn.MultiSelect = false;
            this.lvColumn.Name = "lvColumn";
            this.lvColumn.ShowGroups = false;
            this.lvColumn.Size = new System.Drawing.Size(443, 68);
            this.lvColumn.TabIndex = 35;
            this.lvColumn.UseCompatibleStateImageBehavior = false;
            this.lvColumn.View = System.Windows.Forms.View.Details;
            this.lvColumn.DoubleClick += new System.EventHandler(this.lv_DoubleClick);
            this.lvColumn.MouseUp += new System.Windows.Forms.MouseEventHandler(this.lv_MouseUp);
            this.lvColumn.DragDrop += new System.Windows.Forms.DragEventHandler(this.lv_DragDrop);
            this.lvColumn.DragEnter += new System.Windows.Forms.DragEventHandler(this.lv_DragEnter);
            this.lvColumn.ItemDrag += new System.Windows.Forms.ItemDragEventHandler(this.lv_ItemDrag);
            // 
            // chDimension
            // 
            this.chDimension.Text = "Dimension";
            this.chDimension.Width = 90;
            // 
            // chDisplayMembers
            // 
            this.chDisplayMembers.Text = "Selected Members";
            this.chDisplayMembers.Width = 274;
            // 
            // bnRowOptions
            // 
            this.bnRowOptions.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.bnRowOptions.BackgroundImage = global::selroTo.Windows.Forms.Properties.Resources.bg_btn_y_70;
            this.bnRowOptions.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.bnRowOptions.FlatAppearance.BorderSize = 0;
            this.bnRowOptions.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.bnRowOptions.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.bnRowOptions.Location = new System.Drawing.Point(366, 283);
            this.bnRowOptions.Name = "bnRowOptions";
            this.bnRowOptions.Size = new System.Drawing.Size(70, 21);
            this.bnRowOptions.TabIndex = 38;
            this.bnRowOptions.Text = "Options...";
            this.bnRowOptions.UseVisualStyleBackColor = true;
            this.bnRowOptions.Click += new System.EventHandler(this.bnRowColumnOptions_Click);
            // 
            // bnColumnOptions
            // 
            this.bnColumnOptions.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.bnColumnOptions.BackgroundImage = global::selroTo.Windows.Forms.Properties.Resources.bg_btn_y_70;
            this.bnColumnOptions.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.bnColumnOptions.FlatAppearance.BorderSize = 0;
            this.bnColumnOptions.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.bnColumnOptions.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.bnColumnOptions.Location = new System.Drawing.Point(366, 187);
            this.bnColumnOptions.Name = "bnColumnOptions";
            this.bnColumnOptions.Size = new System.Drawing.Size(70, 21);
            this.bnColumnOptions.TabIndex = 37;
            this.bnColumnOptions.Text = "Options...";
            this.bnColumnOptions.UseVisualStyleBackColor = true;
            this.bnColumnOptions.Click += new System.EventHandler(this.bnRowColumnOptions_Click);
            // 
            // ucSliceDimMemberSetup
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lvPage);
            this.Controls.Add(this.lvRow);
            this.Controls.Add(this.bnRowOptions);
            this.Controls.Add(this.lvColumn);
            this.Controls.Add(label7);
            this.Controls.Add(this.bnColumnOptions);
            this.Controls.Add(labelColumn);
            this.Controls.Add(label5);
            this.Name = "ucSliceDimMemberSetup";
            this.Size = new System.Drawing.Size(449, 376);
            this.Load += new System.EventHandler(this.ucSliceDimMemberSetup_Load);
            this.cmsMemberOptions.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

    private ListView lvRow;
    private ColumnHeader columnHeader1;
    private ColumnHeader columnHeader2;
    private ListView lvPage;
    private ColumnHeader chPageDims;
    private ColumnHeader chPageMembers;
    private ListView lvColumn;
    private ColumnHeader chDimension;
    private ColumnHeader chDisplayMembers;
    private ContextMenuStrip cmsMemberOptions;
    private ToolStripMenuItem allMembersToolStripMenuItem;
    private ToolStripMenuItem onlyDetailMembersToolStripMenuItem;
    private ToolStripMenuItem onlyAggregateMembersToolStripMenuItem;
    private ToolStripMenuItem membersAtLevelToolStripMenuItem;
    private ToolStripMenuItem namedSubsetToolStripMenuItem;
    private ToolStripMenuItem childrenOfSpecificMemberToolStripMenuItem;
    private ToolStripMenuItem aSpecificListOfMembersToolStripMenuItem;
        private Button bnRowOptions;
        private Button bnColumnOptions;

    }
    enum MemberFilterType
    {
            Contains,
            BeginsWith,
            EndsWith
    }
}
