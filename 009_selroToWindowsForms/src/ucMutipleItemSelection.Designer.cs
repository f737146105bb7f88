namespace selroTo.Windows.Forms
{
	partial class ucMutipleItemSelection<T>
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
		private void InitializeComponent()
		{
			this.lblItem1 = new System.Windows.Forms.Label();
			this.lblItem2 = new System.Windows.Forms.Label();
			this.lvSelectedItems = new System.Windows.Forms.ListView();
			this.panel1 = new System.Windows.Forms.Panel();
			this.bnDown = new System.Windows.Forms.Button();
			this.bnUp = new System.Windows.Forms.Button();
			this.bnInvert = new System.Windows.Forms.Button();
			this.bnUnselect = new System.Windows.Forms.Button();
			this.bnSelectAll = new System.Windows.Forms.Button();
			this.bnRemoveAll = new System.Windows.Forms.Button();
			this.bnRemoveSelected = new System.Windows.Forms.Button();
			this.bnAddAll = new System.Windows.Forms.Button();
			this.txtFilter = new System.Windows.Forms.TextBox();
			this.cbOrder = new System.Windows.Forms.ComboBox();
			this.lvItemList = new System.Windows.Forms.ListView();
			this.bnFilter = new System.Windows.Forms.Button();
			this.pnlDims = new System.Windows.Forms.Panel();
			this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
			this.panel2 = new System.Windows.Forms.Panel();
			this.panel3 = new System.Windows.Forms.Panel();
			this.panel4 = new System.Windows.Forms.Panel();
			System.Windows.Forms.ColumnHeader columnHeader1 = new System.Windows.Forms.ColumnHeader();
			System.Windows.Forms.Label label1 = new System.Windows.Forms.Label();
			System.Windows.Forms.Label label2 = new System.Windows.Forms.Label();
			System.Windows.Forms.Button bnAddSelected = new System.Windows.Forms.Button();
			System.Windows.Forms.Label label6 = new System.Windows.Forms.Label();
			System.Windows.Forms.ColumnHeader columnHeader2 = new System.Windows.Forms.ColumnHeader();
			this.panel1.SuspendLayout();
			this.pnlDims.SuspendLayout();
			this.tableLayoutPanel1.SuspendLayout();
			this.panel2.SuspendLayout();
			this.panel3.SuspendLayout();
			this.panel4.SuspendLayout();
			this.SuspendLayout();
			// 
			// columnHeader1
			// 
			columnHeader1.Width = 324;
			// 
			// label1
			// 
			label1.AutoSize = true;
			label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			label1.ForeColor = System.Drawing.Color.Black;
			label1.Location = new System.Drawing.Point(0, -1);
			label1.Name = "label1";
			label1.Size = new System.Drawing.Size(69, 15);
			label1.TabIndex = 33;
			label1.Text = "Available ";
			// 
			// label2
			// 
			label2.AutoSize = true;
			label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			label2.ForeColor = System.Drawing.Color.Black;
			label2.Location = new System.Drawing.Point(0, -1);
			label2.Name = "label2";
			label2.Size = new System.Drawing.Size(67, 15);
			label2.TabIndex = 35;
			label2.Text = "Selected ";
			// 
			// bnAddSelected
			// 
			bnAddSelected.Anchor = System.Windows.Forms.AnchorStyles.Top;
			bnAddSelected.BackgroundImage = global::selroTo.Windows.Forms.Properties.Resources.arrow_left_btn;
			bnAddSelected.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
			bnAddSelected.FlatAppearance.BorderSize = 0;
			bnAddSelected.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			bnAddSelected.Location = new System.Drawing.Point(0, 130);
			bnAddSelected.Name = "bnAddSelected";
			bnAddSelected.Size = new System.Drawing.Size(16, 17);
			bnAddSelected.TabIndex = 36;
			bnAddSelected.UseVisualStyleBackColor = true;
			bnAddSelected.Click += new System.EventHandler(this.bnAddSelected_Click);
			// 
			// label6
			// 
			label6.AutoSize = true;
			label6.BackColor = System.Drawing.SystemColors.Control;
			label6.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			label6.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(37)))), ((int)(((byte)(75)))), ((int)(((byte)(142)))));
			label6.Location = new System.Drawing.Point(8, 14);
			label6.Name = "label6";
			label6.Size = new System.Drawing.Size(44, 15);
			label6.TabIndex = 8;
			label6.Text = "Filter:";
			// 
			// columnHeader2
			// 
			columnHeader2.Width = 358;
			// 
			// lblItem1
			// 
			this.lblItem1.AutoSize = true;
			this.lblItem1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblItem1.ForeColor = System.Drawing.Color.Black;
			this.lblItem1.Location = new System.Drawing.Point(65, -1);
			this.lblItem1.Name = "lblItem1";
			this.lblItem1.Size = new System.Drawing.Size(87, 15);
			this.lblItem1.TabIndex = 40;
			this.lblItem1.Text = "Dimensions:";
			// 
			// lblItem2
			// 
			this.lblItem2.AutoSize = true;
			this.lblItem2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblItem2.ForeColor = System.Drawing.Color.Black;
			this.lblItem2.Location = new System.Drawing.Point(64, -1);
			this.lblItem2.Name = "lblItem2";
			this.lblItem2.Size = new System.Drawing.Size(87, 15);
			this.lblItem2.TabIndex = 41;
			this.lblItem2.Text = "Dimensions:";
			// 
			// lvSelectedItems
			// 
			this.lvSelectedItems.AllowDrop = true;
			this.lvSelectedItems.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
			| System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.lvSelectedItems.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
			columnHeader1});
			this.lvSelectedItems.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
			this.lvSelectedItems.HideSelection = false;
			this.lvSelectedItems.Location = new System.Drawing.Point(17, 49);
			this.lvSelectedItems.Name = "lvSelectedItems";
			this.lvSelectedItems.ShowGroups = false;
			this.lvSelectedItems.Size = new System.Drawing.Size(233, 275);
			this.lvSelectedItems.TabIndex = 3;
			this.lvSelectedItems.UseCompatibleStateImageBehavior = false;
			this.lvSelectedItems.View = System.Windows.Forms.View.Details;
			this.lvSelectedItems.DragDrop += new System.Windows.Forms.DragEventHandler(this.lvItems_DragDrop);
			this.lvSelectedItems.DragEnter += new System.Windows.Forms.DragEventHandler(this.lvItems_DragEnter);
			this.lvSelectedItems.ItemDrag += new System.Windows.Forms.ItemDragEventHandler(this.lvItems_ItemDrag);
			// 
			// panel1
			// 
			this.panel1.BackColor = System.Drawing.SystemColors.Control;
			this.panel1.Controls.Add(this.bnDown);
			this.panel1.Controls.Add(this.bnUp);
			this.panel1.Controls.Add(this.lvSelectedItems);
			this.panel1.Controls.Add(this.bnInvert);
			this.panel1.Controls.Add(this.bnUnselect);
			this.panel1.Controls.Add(this.bnSelectAll);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel1.Location = new System.Drawing.Point(376, 23);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(281, 328);
			this.panel1.TabIndex = 34;
			// 
			// bnDown
			// 
			this.bnDown.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.bnDown.BackgroundImage = global::selroTo.Windows.Forms.Properties.Resources.arrow_down_btn;
			this.bnDown.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
			this.bnDown.FlatAppearance.BorderSize = 0;
			this.bnDown.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.bnDown.Location = new System.Drawing.Point(256, 153);
			this.bnDown.Name = "bnDown";
			this.bnDown.Size = new System.Drawing.Size(16, 17);
			this.bnDown.TabIndex = 26;
			this.bnDown.UseVisualStyleBackColor = true;
			this.bnDown.Click += new System.EventHandler(this.bnDown_Click);
			// 
			// bnUp
			// 
			this.bnUp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.bnUp.BackgroundImage = global::selroTo.Windows.Forms.Properties.Resources.arrow_up_btn;
			this.bnUp.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
			this.bnUp.FlatAppearance.BorderSize = 0;
			this.bnUp.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.bnUp.Location = new System.Drawing.Point(256, 130);
			this.bnUp.Name = "bnUp";
			this.bnUp.Size = new System.Drawing.Size(16, 17);
			this.bnUp.TabIndex = 25;
			this.bnUp.UseVisualStyleBackColor = true;
			this.bnUp.Click += new System.EventHandler(this.bnUp_Click);
			// 
			// bnInvert
			// 
			this.bnInvert.BackgroundImage = global::selroTo.Windows.Forms.Properties.Resources.bg_btn_y_70;
			this.bnInvert.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
			this.bnInvert.FlatAppearance.BorderSize = 0;
			this.bnInvert.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.bnInvert.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.bnInvert.Location = new System.Drawing.Point(169, 18);
			this.bnInvert.Name = "bnInvert";
			this.bnInvert.Size = new System.Drawing.Size(70, 19);
			this.bnInvert.TabIndex = 2;
			this.bnInvert.Text = "Invert";
			this.bnInvert.UseVisualStyleBackColor = true;
			this.bnInvert.Click += new System.EventHandler(this.bnInvert_Click);
			// 
			// bnUnselect
			// 
			this.bnUnselect.BackgroundImage = global::selroTo.Windows.Forms.Properties.Resources.bg_btn_y_70;
			this.bnUnselect.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
			this.bnUnselect.FlatAppearance.BorderSize = 0;
			this.bnUnselect.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.bnUnselect.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.bnUnselect.Location = new System.Drawing.Point(93, 18);
			this.bnUnselect.Name = "bnUnselect";
			this.bnUnselect.Size = new System.Drawing.Size(70, 19);
			this.bnUnselect.TabIndex = 1;
			this.bnUnselect.Text = "Unselect";
			this.bnUnselect.UseVisualStyleBackColor = true;
			this.bnUnselect.Click += new System.EventHandler(this.bnUnselect_Click);
			// 
			// bnSelectAll
			// 
			this.bnSelectAll.BackgroundImage = global::selroTo.Windows.Forms.Properties.Resources.bg_btn_y_70;
			this.bnSelectAll.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
			this.bnSelectAll.FlatAppearance.BorderSize = 0;
			this.bnSelectAll.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.bnSelectAll.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.bnSelectAll.Location = new System.Drawing.Point(17, 18);
			this.bnSelectAll.Name = "bnSelectAll";
			this.bnSelectAll.Size = new System.Drawing.Size(70, 19);
			this.bnSelectAll.TabIndex = 0;
			this.bnSelectAll.Text = "Select All";
			this.bnSelectAll.UseVisualStyleBackColor = true;
			this.bnSelectAll.Click += new System.EventHandler(this.bnSelectAll_Click);
			// 
			// bnRemoveAll
			// 
			this.bnRemoveAll.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.bnRemoveAll.BackgroundImage = global::selroTo.Windows.Forms.Properties.Resources.arrow_right_d_btn;
			this.bnRemoveAll.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
			this.bnRemoveAll.FlatAppearance.BorderSize = 0;
			this.bnRemoveAll.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.bnRemoveAll.Location = new System.Drawing.Point(0, 224);
			this.bnRemoveAll.Name = "bnRemoveAll";
			this.bnRemoveAll.Size = new System.Drawing.Size(16, 17);
			this.bnRemoveAll.TabIndex = 39;
			this.bnRemoveAll.UseVisualStyleBackColor = true;
			this.bnRemoveAll.Click += new System.EventHandler(this.bnRemoveAll_Click);
			// 
			// bnRemoveSelected
			// 
			this.bnRemoveSelected.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.bnRemoveSelected.BackgroundImage = global::selroTo.Windows.Forms.Properties.Resources.arrow_right_btn;
			this.bnRemoveSelected.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
			this.bnRemoveSelected.FlatAppearance.BorderSize = 0;
			this.bnRemoveSelected.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.bnRemoveSelected.Location = new System.Drawing.Point(0, 197);
			this.bnRemoveSelected.Name = "bnRemoveSelected";
			this.bnRemoveSelected.Size = new System.Drawing.Size(16, 17);
			this.bnRemoveSelected.TabIndex = 38;
			this.bnRemoveSelected.UseVisualStyleBackColor = true;
			this.bnRemoveSelected.Click += new System.EventHandler(this.bnRemoveSelected_Click);
			// 
			// bnAddAll
			// 
			this.bnAddAll.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.bnAddAll.BackgroundImage = global::selroTo.Windows.Forms.Properties.Resources.arrow_left_d_btn;
			this.bnAddAll.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
			this.bnAddAll.FlatAppearance.BorderSize = 0;
			this.bnAddAll.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.bnAddAll.Location = new System.Drawing.Point(0, 153);
			this.bnAddAll.Name = "bnAddAll";
			this.bnAddAll.Size = new System.Drawing.Size(16, 17);
			this.bnAddAll.TabIndex = 37;
			this.bnAddAll.UseVisualStyleBackColor = true;
			this.bnAddAll.Click += new System.EventHandler(this.bnAddAll_Click);
			// 
			// txtFilter
			// 
			this.txtFilter.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(37)))), ((int)(((byte)(75)))), ((int)(((byte)(142)))));
			this.txtFilter.Location = new System.Drawing.Point(52, 13);
			this.txtFilter.Name = "txtFilter";
			this.txtFilter.Size = new System.Drawing.Size(120, 20);
			this.txtFilter.TabIndex = 9;
			// 
			// cbOrder
			// 
			this.cbOrder.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(37)))), ((int)(((byte)(75)))), ((int)(((byte)(142)))));
			this.cbOrder.FormattingEnabled = true;
			this.cbOrder.Items.AddRange(new object[] {
			"As Entered",
			"Ascending",
			"Descending"});
			this.cbOrder.Location = new System.Drawing.Point(178, 13);
			this.cbOrder.Name = "cbOrder";
			this.cbOrder.Size = new System.Drawing.Size(100, 21);
			this.cbOrder.TabIndex = 10;
			// 
			// lvItemList
			// 
			this.lvItemList.AllowDrop = true;
			this.lvItemList.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
			| System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.lvItemList.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
			columnHeader2});
			this.lvItemList.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
			this.lvItemList.Location = new System.Drawing.Point(11, 49);
			this.lvItemList.Name = "lvItemList";
			this.lvItemList.Size = new System.Drawing.Size(321, 276);
			this.lvItemList.TabIndex = 11;
			this.lvItemList.UseCompatibleStateImageBehavior = false;
			this.lvItemList.View = System.Windows.Forms.View.Details;
			this.lvItemList.DragDrop += new System.Windows.Forms.DragEventHandler(this.lvItems_DragDrop);
			this.lvItemList.DragEnter += new System.Windows.Forms.DragEventHandler(this.lvItems_DragEnter);
			this.lvItemList.ItemDrag += new System.Windows.Forms.ItemDragEventHandler(this.lvItems_ItemDrag);
			// 
			// bnFilter
			// 
			this.bnFilter.BackgroundImage = global::selroTo.Windows.Forms.Properties.Resources.bg_btn_80;
			this.bnFilter.FlatAppearance.BorderSize = 0;
			this.bnFilter.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.bnFilter.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.bnFilter.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(37)))), ((int)(((byte)(75)))), ((int)(((byte)(142)))));
			this.bnFilter.Location = new System.Drawing.Point(284, 13);
			this.bnFilter.Name = "bnFilter";
			this.bnFilter.Size = new System.Drawing.Size(48, 23);
			this.bnFilter.TabIndex = 12;
			this.bnFilter.Text = "Filter";
			this.bnFilter.UseVisualStyleBackColor = true;
			this.bnFilter.Click += new System.EventHandler(this.bnFilter_Click);
			// 
			// pnlDims
			// 
			this.pnlDims.BackColor = System.Drawing.SystemColors.Control;
			this.pnlDims.Controls.Add(this.bnFilter);
			this.pnlDims.Controls.Add(this.lvItemList);
			this.pnlDims.Controls.Add(this.cbOrder);
			this.pnlDims.Controls.Add(this.txtFilter);
			this.pnlDims.Controls.Add(label6);
			this.pnlDims.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlDims.Location = new System.Drawing.Point(3, 23);
			this.pnlDims.Name = "pnlDims";
			this.pnlDims.Size = new System.Drawing.Size(343, 328);
			this.pnlDims.TabIndex = 32;
			// 
			// tableLayoutPanel1
			// 
			this.tableLayoutPanel1.ColumnCount = 3;
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 55F));
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 24F));
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 45F));
			this.tableLayoutPanel1.Controls.Add(this.pnlDims, 0, 1);
			this.tableLayoutPanel1.Controls.Add(this.panel1, 2, 1);
			this.tableLayoutPanel1.Controls.Add(this.panel2, 1, 1);
			this.tableLayoutPanel1.Controls.Add(this.panel3, 0, 0);
			this.tableLayoutPanel1.Controls.Add(this.panel4, 2, 0);
			this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
			this.tableLayoutPanel1.MinimumSize = new System.Drawing.Size(585, 294);
			this.tableLayoutPanel1.Name = "tableLayoutPanel1";
			this.tableLayoutPanel1.RowCount = 2;
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
			this.tableLayoutPanel1.Size = new System.Drawing.Size(660, 354);
			this.tableLayoutPanel1.TabIndex = 42;
			// 
			// panel2
			// 
			this.panel2.Controls.Add(bnAddSelected);
			this.panel2.Controls.Add(this.bnAddAll);
			this.panel2.Controls.Add(this.bnRemoveSelected);
			this.panel2.Controls.Add(this.bnRemoveAll);
			this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel2.Location = new System.Drawing.Point(352, 23);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(18, 328);
			this.panel2.TabIndex = 35;
			// 
			// panel3
			// 
			this.panel3.Controls.Add(this.lblItem1);
			this.panel3.Controls.Add(label1);
			this.panel3.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel3.Location = new System.Drawing.Point(3, 3);
			this.panel3.Name = "panel3";
			this.panel3.Size = new System.Drawing.Size(343, 14);
			this.panel3.TabIndex = 36;
			// 
			// panel4
			// 
			this.panel4.Controls.Add(this.lblItem2);
			this.panel4.Controls.Add(label2);
			this.panel4.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel4.Location = new System.Drawing.Point(376, 3);
			this.panel4.Name = "panel4";
			this.panel4.Size = new System.Drawing.Size(281, 14);
			this.panel4.TabIndex = 37;
			// 
			// ucMutipleItemSelection
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.tableLayoutPanel1);
			this.Name = "ucMutipleItemSelection";
			this.Size = new System.Drawing.Size(660, 354);
			this.Load += new System.EventHandler(this.ucMultipleItemSelection_Load);
			this.panel1.ResumeLayout(false);
			this.pnlDims.ResumeLayout(false);
			this.pnlDims.PerformLayout();
			this.tableLayoutPanel1.ResumeLayout(false);
			this.panel2.ResumeLayout(false);
			this.panel3.ResumeLayout(false);
			this.panel3.PerformLayout();
			this.panel4.ResumeLayout(false);
			this.panel4.PerformLayout();
			this.ResumeLayout(false);

		}

		#endregion

		private System.Windows.Forms.Button bnRemoveAll;
		private System.Windows.Forms.ListView lvSelectedItems;
		private System.Windows.Forms.Button bnRemoveSelected;
		private System.Windows.Forms.Button bnInvert;
		private System.Windows.Forms.Button bnUnselect;
		private System.Windows.Forms.Button bnSelectAll;
		private System.Windows.Forms.Button bnAddAll;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Button bnDown;
		private System.Windows.Forms.Button bnUp;
		private System.Windows.Forms.Label lblItem1;
		private System.Windows.Forms.Label lblItem2;
		private System.Windows.Forms.TextBox txtFilter;
		private System.Windows.Forms.ComboBox cbOrder;
		private System.Windows.Forms.ListView lvItemList;
		private System.Windows.Forms.Button bnFilter;
		private System.Windows.Forms.Panel pnlDims;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.Panel panel3;
		private System.Windows.Forms.Panel panel4;
	}
}
