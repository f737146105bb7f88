namespace selroTo.Windows.Forms
{
	partial class ucMemberSelection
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

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
			this.tabControl1 = new System.Windows.Forms.TabControl();
			this.tpAll = new System.Windows.Forms.TabPage();
			this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
			this.label5 = new System.Windows.Forms.Label();
			this.bnFilter = new System.Windows.Forms.Button();
			this.label6 = new System.Windows.Forms.Label();
			this.clbLevel = new System.Windows.Forms.CheckedListBox();
			this.lvMemberList = new System.Windows.Forms.ListView();
			this.columnHeader = new System.Windows.Forms.ColumnHeader();
			this.cbOrder = new System.Windows.Forms.ComboBox();
			this.cbSubsets = new System.Windows.Forms.ComboBox();
			this.txtFilter = new System.Windows.Forms.TextBox();
			this.rbBegins = new System.Windows.Forms.RadioButton();
			this.rbContains = new System.Windows.Forms.RadioButton();
			this.rbEnds = new System.Windows.Forms.RadioButton();
			this.tpHierarchy = new System.Windows.Forms.TabPage();
			this.tvHierarchy = new System.Windows.Forms.TreeView();
			this.tabControl1.SuspendLayout();
			this.tpAll.SuspendLayout();
			this.tableLayoutPanel1.SuspendLayout();
			this.tpHierarchy.SuspendLayout();
			this.SuspendLayout();
			// 
			// tabControl1
			// 
			this.tabControl1.Controls.Add(this.tpAll);
			this.tabControl1.Controls.Add(this.tpHierarchy);
			this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tabControl1.Location = new System.Drawing.Point(0, 0);
			this.tabControl1.Name = "tabControl1";
			this.tabControl1.SelectedIndex = 0;
			this.tabControl1.Size = new System.Drawing.Size(380, 323);
			this.tabControl1.SizeMode = System.Windows.Forms.TabSizeMode.FillToRight;
			this.tabControl1.TabIndex = 8;
			// 
			// tpAll
			// 
			this.tpAll.Controls.Add(this.tableLayoutPanel1);
			this.tpAll.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			this.tpAll.Location = new System.Drawing.Point(4, 22);
			this.tpAll.Name = "tpAll";
			this.tpAll.Padding = new System.Windows.Forms.Padding(3);
			this.tpAll.Size = new System.Drawing.Size(372, 297);
			this.tpAll.TabIndex = 0;
			this.tpAll.Text = "All Members";
			this.tpAll.UseVisualStyleBackColor = true;
			// 
			// tableLayoutPanel1
			// 
			this.tableLayoutPanel1.ColumnCount = 5;
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 100F));
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 67F));
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 56F));
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 52F));
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanel1.Controls.Add(this.label5, 0, 0);
			this.tableLayoutPanel1.Controls.Add(this.bnFilter, 3, 2);
			this.tableLayoutPanel1.Controls.Add(this.label6, 0, 1);
			this.tableLayoutPanel1.Controls.Add(this.clbLevel, 1, 2);
			this.tableLayoutPanel1.Controls.Add(this.lvMemberList, 0, 3);
			this.tableLayoutPanel1.Controls.Add(this.cbOrder, 0, 2);
			this.tableLayoutPanel1.Controls.Add(this.cbSubsets, 1, 0);
			this.tableLayoutPanel1.Controls.Add(this.txtFilter, 4, 1);
			this.tableLayoutPanel1.Controls.Add(this.rbBegins, 2, 1);
			this.tableLayoutPanel1.Controls.Add(this.rbContains, 1, 1);
			this.tableLayoutPanel1.Controls.Add(this.rbEnds, 3, 1);
			this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tableLayoutPanel1.Location = new System.Drawing.Point(3, 3);
			this.tableLayoutPanel1.Name = "tableLayoutPanel1";
			this.tableLayoutPanel1.RowCount = 4;
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 27F));
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 27F));
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 27F));
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel1.Size = new System.Drawing.Size(366, 291);
			this.tableLayoutPanel1.TabIndex = 10;
			// 
			// label5
			// 
			this.label5.Anchor = System.Windows.Forms.AnchorStyles.Right;
			this.label5.AutoSize = true;
			this.label5.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold);
			this.label5.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(37)))), ((int)(((byte)(75)))), ((int)(((byte)(142)))));
			this.label5.Location = new System.Drawing.Point(42, 6);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(55, 15);
			this.label5.TabIndex = 0;
			this.label5.Text = "Subset:";
			this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// bnFilter
			// 
			this.bnFilter.Anchor = System.Windows.Forms.AnchorStyles.Right;
			this.bnFilter.BackgroundImage = global::selroTo.Windows.Forms.Properties.Resources.bg_btn_80;
			this.bnFilter.FlatAppearance.BorderSize = 0;
			this.bnFilter.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.bnFilter.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			this.bnFilter.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(37)))), ((int)(((byte)(75)))), ((int)(((byte)(142)))));
			this.bnFilter.Location = new System.Drawing.Point(283, 57);
			this.bnFilter.Name = "bnFilter";
			this.bnFilter.Size = new System.Drawing.Size(80, 20);
			this.bnFilter.TabIndex = 7;
			this.bnFilter.Text = "Apply";
			this.bnFilter.UseVisualStyleBackColor = true;
			this.bnFilter.Click += new System.EventHandler(this.bnFilter_Click);
			// 
			// label6
			// 
			this.label6.Anchor = System.Windows.Forms.AnchorStyles.Right;
			this.label6.AutoSize = true;
			this.label6.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold);
			this.label6.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(37)))), ((int)(((byte)(75)))), ((int)(((byte)(142)))));
			this.label6.Location = new System.Drawing.Point(39, 27);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(58, 27);
			this.label6.TabIndex = 2;
			this.label6.Text = "Filter Criteria:";
			this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// clbLevel
			// 
			this.tableLayoutPanel1.SetColumnSpan(this.clbLevel, 3);
			this.clbLevel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.clbLevel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(37)))), ((int)(((byte)(75)))), ((int)(((byte)(142)))));
			this.clbLevel.FormattingEnabled = true;
			this.clbLevel.Location = new System.Drawing.Point(103, 57);
			this.clbLevel.Name = "clbLevel";
			this.clbLevel.Size = new System.Drawing.Size(169, 19);
			this.clbLevel.TabIndex = 8;
			// 
			// lvMemberList
			// 
			this.lvMemberList.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.lvMemberList.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader});
			this.tableLayoutPanel1.SetColumnSpan(this.lvMemberList, 5);
			this.lvMemberList.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
			this.lvMemberList.Location = new System.Drawing.Point(3, 84);
			this.lvMemberList.MultiSelect = false;
			this.lvMemberList.Name = "lvMemberList";
			this.lvMemberList.Size = new System.Drawing.Size(360, 207);
			this.lvMemberList.TabIndex = 6;
			this.lvMemberList.UseCompatibleStateImageBehavior = false;
			this.lvMemberList.View = System.Windows.Forms.View.Details;
			this.lvMemberList.ItemDrag += new System.Windows.Forms.ItemDragEventHandler(this.lvMemberList_ItemDrag);
			// 
			// columnHeader
			// 
			this.columnHeader.Width = 358;
			// 
			// cbOrder
			// 
			this.cbOrder.Dock = System.Windows.Forms.DockStyle.Fill;
			this.cbOrder.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbOrder.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(37)))), ((int)(((byte)(75)))), ((int)(((byte)(142)))));
			this.cbOrder.FormattingEnabled = true;
			this.cbOrder.Items.AddRange(new object[] {
            "As Entered",
            "Ascending",
            "Descending"});
			this.cbOrder.Location = new System.Drawing.Point(3, 57);
			this.cbOrder.Name = "cbOrder";
			this.cbOrder.Size = new System.Drawing.Size(94, 21);
			this.cbOrder.TabIndex = 4;
			// 
			// cbSubsets
			// 
			this.tableLayoutPanel1.SetColumnSpan(this.cbSubsets, 3);
			this.cbSubsets.Dock = System.Windows.Forms.DockStyle.Fill;
			this.cbSubsets.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbSubsets.FormattingEnabled = true;
			this.cbSubsets.Location = new System.Drawing.Point(103, 3);
			this.cbSubsets.Name = "cbSubsets";
			this.cbSubsets.Size = new System.Drawing.Size(169, 21);
			this.cbSubsets.TabIndex = 1;
			// 
			// txtFilter
			// 
			this.txtFilter.Dock = System.Windows.Forms.DockStyle.Fill;
			this.txtFilter.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(37)))), ((int)(((byte)(75)))), ((int)(((byte)(142)))));
			this.txtFilter.Location = new System.Drawing.Point(278, 30);
			this.txtFilter.Name = "txtFilter";
			this.txtFilter.Size = new System.Drawing.Size(85, 20);
			this.txtFilter.TabIndex = 3;
			// 
			// rbBegins
			// 
			this.rbBegins.Anchor = System.Windows.Forms.AnchorStyles.Right;
			this.rbBegins.AutoSize = true;
			this.rbBegins.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.5F);
			this.rbBegins.Location = new System.Drawing.Point(167, 32);
			this.rbBegins.Margin = new System.Windows.Forms.Padding(0, 3, 0, 3);
			this.rbBegins.Name = "rbBegins";
			this.rbBegins.Size = new System.Drawing.Size(56, 17);
			this.rbBegins.TabIndex = 9;
			this.rbBegins.Text = "Begins";
			this.rbBegins.UseVisualStyleBackColor = true;
			// 
			// rbContains
			// 
			this.rbContains.Anchor = System.Windows.Forms.AnchorStyles.Right;
			this.rbContains.AutoSize = true;
			this.rbContains.Checked = true;
			this.rbContains.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.5F);
			this.rbContains.Location = new System.Drawing.Point(101, 32);
			this.rbContains.Margin = new System.Windows.Forms.Padding(0, 3, 0, 3);
			this.rbContains.Name = "rbContains";
			this.rbContains.Size = new System.Drawing.Size(66, 17);
			this.rbContains.TabIndex = 10;
			this.rbContains.TabStop = true;
			this.rbContains.Text = "Contains";
			this.rbContains.UseVisualStyleBackColor = true;
			// 
			// rbEnds
			// 
			this.rbEnds.Anchor = System.Windows.Forms.AnchorStyles.Right;
			this.rbEnds.AutoSize = true;
			this.rbEnds.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.5F);
			this.rbEnds.Location = new System.Drawing.Point(223, 32);
			this.rbEnds.Margin = new System.Windows.Forms.Padding(0, 3, 0, 3);
			this.rbEnds.Name = "rbEnds";
			this.rbEnds.Size = new System.Drawing.Size(52, 17);
			this.rbEnds.TabIndex = 11;
			this.rbEnds.TabStop = true;
			this.rbEnds.Text = "Ends:";
			this.rbEnds.UseVisualStyleBackColor = true;
			// 
			// tpHierarchy
			// 
			this.tpHierarchy.Controls.Add(this.tvHierarchy);
			this.tpHierarchy.Location = new System.Drawing.Point(4, 22);
			this.tpHierarchy.Name = "tpHierarchy";
			this.tpHierarchy.Padding = new System.Windows.Forms.Padding(3);
			this.tpHierarchy.Size = new System.Drawing.Size(372, 297);
			this.tpHierarchy.TabIndex = 1;
			this.tpHierarchy.Text = "Hierarchy";
			this.tpHierarchy.UseVisualStyleBackColor = true;
			// 
			// tvHierarchy
			// 
			this.tvHierarchy.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tvHierarchy.Location = new System.Drawing.Point(3, 3);
			this.tvHierarchy.Name = "tvHierarchy";
			this.tvHierarchy.Size = new System.Drawing.Size(366, 291);
			this.tvHierarchy.TabIndex = 0;
			this.tvHierarchy.BeforeExpand += new System.Windows.Forms.TreeViewCancelEventHandler(this.tvHierarchy_BeforeExpand);
			this.tvHierarchy.ItemDrag += new System.Windows.Forms.ItemDragEventHandler(this.tvHierarchy_ItemDrag);
			// 
			// ucMemberSelection
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.tabControl1);
			this.Name = "ucMemberSelection";
			this.Size = new System.Drawing.Size(380, 323);
			this.Load += new System.EventHandler(this.ucMemberSelection_Load);
			this.tabControl1.ResumeLayout(false);
			this.tpAll.ResumeLayout(false);
			this.tableLayoutPanel1.ResumeLayout(false);
			this.tableLayoutPanel1.PerformLayout();
			this.tpHierarchy.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion

		private System.Windows.Forms.TabControl tabControl1;
		private System.Windows.Forms.TabPage tpAll;
		private System.Windows.Forms.CheckedListBox clbLevel;
		private System.Windows.Forms.Button bnFilter;
		private System.Windows.Forms.ListView lvMemberList;
		private System.Windows.Forms.ColumnHeader columnHeader;
		private System.Windows.Forms.ComboBox cbOrder;
		private System.Windows.Forms.TextBox txtFilter;
		private System.Windows.Forms.ComboBox cbSubsets;
		private System.Windows.Forms.TabPage tpHierarchy;
		private System.Windows.Forms.TreeView tvHierarchy;
		private System.Windows.Forms.RadioButton rbBegins;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.RadioButton rbContains;
		private System.Windows.Forms.RadioButton rbEnds;
		private System.Windows.Forms.Label label6;
	}
}
