namespace selroTo.Windows.Forms
{
    partial class ucMultipleDimensionSelection
    {
        private System.ComponentModel.IContainer components;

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
            this.pnlDims = new System.Windows.Forms.Panel();
            this.bnFilter = new System.Windows.Forms.Button();
            this.lvDimensionList = new System.Windows.Forms.ListView();
            this.cbOrder = new System.Windows.Forms.ComboBox();
            this.txtFilter = new System.Windows.Forms.TextBox();
            this.bnRemoveAll = new System.Windows.Forms.Button();
            this.bnRemoveSelected = new System.Windows.Forms.Button();
            this.bnAddAll = new System.Windows.Forms.Button();
            this.panel1 = new System.Windows.Forms.Panel();
            this.lvSelectedDimensions = new System.Windows.Forms.ListView();
            this.bnInvert = new System.Windows.Forms.Button();
            this.bnUnselect = new System.Windows.Forms.Button();
            this.bnSelectAll = new System.Windows.Forms.Button();
            System.Windows.Forms.ColumnHeader columnHeader1 = new System.Windows.Forms.ColumnHeader();
            System.Windows.Forms.Label label6 = new System.Windows.Forms.Label();
            System.Windows.Forms.Label label1 = new System.Windows.Forms.Label();
            System.Windows.Forms.Button bnAddSelected = new System.Windows.Forms.Button();
            System.Windows.Forms.Label label2 = new System.Windows.Forms.Label();
            System.Windows.Forms.ColumnHeader columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.pnlDims.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // columnHeader1
            // 
            columnHeader1.Width = 358;
            // 
            // label6
            // 
            label6.AutoSize = true;
            label6.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            label6.ForeColor = System.Drawing.Color.FromArgb(37, 75, 142);
            label6.Location = new System.Drawing.Point(6, 10);
            label6.Name = "label6";
            label6.Size = new System.Drawing.Size(48, 15);
            label6.TabIndex = 8;
            label6.Text = "Filter :";
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            label1.ForeColor = System.Drawing.Color.Black;
            label1.Location = new System.Drawing.Point(3, 0);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(149, 15);
            label1.TabIndex = 22;
            label1.Text = "Available Dimensions:";
            // 
            // bnAddSelected
            // 
            bnAddSelected.BackgroundImage = global::selroTo.Windows.Forms.Properties.Resources.arrow_left_btn;
            bnAddSelected.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            bnAddSelected.FlatAppearance.BorderSize = 0;
            bnAddSelected.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            bnAddSelected.Location = new System.Drawing.Point(346, 148);
            bnAddSelected.Name = "bnAddSelected";
            bnAddSelected.Size = new System.Drawing.Size(16, 17);
            bnAddSelected.TabIndex = 28;
            bnAddSelected.UseVisualStyleBackColor = true;
            bnAddSelected.Click += new System.EventHandler(this.bnAddSelected_Click);
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            label2.ForeColor = System.Drawing.Color.Black;
            label2.Location = new System.Drawing.Point(365, 0);
            label2.Name = "label2";
            label2.Size = new System.Drawing.Size(147, 15);
            label2.TabIndex = 27;
            label2.Text = "Selected Dimensions:";
            // 
            // columnHeader2
            // 
            columnHeader2.Width = 324;
            // 
            // pnlDims
            // 
            this.pnlDims.BackColor = System.Drawing.SystemColors.Control;
            this.pnlDims.Controls.Add(this.bnFilter);
            this.pnlDims.Controls.Add(this.lvDimensionList);
            this.pnlDims.Controls.Add(this.cbOrder);
            this.pnlDims.Controls.Add(this.txtFilter);
            this.pnlDims.Controls.Add(label6);
            this.pnlDims.Location = new System.Drawing.Point(3, 18);
            this.pnlDims.Name = "pnlDims";
            this.pnlDims.Size = new System.Drawing.Size(336, 323);
            this.pnlDims.TabIndex = 21;
            // 
            // bnFilter
            // 
            this.bnFilter.BackgroundImage = global::selroTo.Windows.Forms.Properties.Resources.bg_btn_80;
            this.bnFilter.FlatAppearance.BorderSize = 0;
            this.bnFilter.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.bnFilter.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bnFilter.ForeColor = System.Drawing.Color.FromArgb(37, 75, 142);
            this.bnFilter.Location = new System.Drawing.Point(285, 11);
            this.bnFilter.Name = "bnFilter";
            this.bnFilter.Size = new System.Drawing.Size(48, 23);
            this.bnFilter.TabIndex = 12;
            this.bnFilter.Text = "Filter";
            this.bnFilter.UseVisualStyleBackColor = true;
            this.bnFilter.Click += new System.EventHandler(this.bnFilter_Click);
            // 
            // lvDimensionList
            // 
            this.lvDimensionList.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            columnHeader1});
            this.lvDimensionList.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.lvDimensionList.Location = new System.Drawing.Point(11, 40);
            this.lvDimensionList.Name = "lvDimensionList";
            this.lvDimensionList.Size = new System.Drawing.Size(314, 280);
            this.lvDimensionList.TabIndex = 11;
            this.lvDimensionList.UseCompatibleStateImageBehavior = false;
            this.lvDimensionList.View = System.Windows.Forms.View.Details;
            // 
            // cbOrder
            // 
            this.cbOrder.ForeColor = System.Drawing.Color.FromArgb(37, 75, 142);
            this.cbOrder.FormattingEnabled = true;
            this.cbOrder.Items.AddRange(new object[] {
            "As Entered",
            "Ascending",
            "Descending"});
            this.cbOrder.Location = new System.Drawing.Point(196, 10);
            this.cbOrder.Name = "cbOrder";
            this.cbOrder.Size = new System.Drawing.Size(83, 21);
            this.cbOrder.TabIndex = 10;
            // 
            // txtFilter
            // 
            this.txtFilter.ForeColor = System.Drawing.Color.FromArgb(37, 75, 142);
            this.txtFilter.Location = new System.Drawing.Point(60, 11);
            this.txtFilter.Name = "txtFilter";
            this.txtFilter.Size = new System.Drawing.Size(130, 20);
            this.txtFilter.TabIndex = 9;
            // 
            // bnRemoveAll
            // 
            this.bnRemoveAll.BackgroundImage = global::selroTo.Windows.Forms.Properties.Resources.arrow_right_d_btn;
            this.bnRemoveAll.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.bnRemoveAll.FlatAppearance.BorderSize = 0;
            this.bnRemoveAll.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.bnRemoveAll.Location = new System.Drawing.Point(346, 249);
            this.bnRemoveAll.Name = "bnRemoveAll";
            this.bnRemoveAll.Size = new System.Drawing.Size(16, 17);
            this.bnRemoveAll.TabIndex = 31;
            this.bnRemoveAll.UseVisualStyleBackColor = true;
            this.bnRemoveAll.Click += new System.EventHandler(this.bnRemoveAll_Click);
            // 
            // bnRemoveSelected
            // 
            this.bnRemoveSelected.BackgroundImage = global::selroTo.Windows.Forms.Properties.Resources.arrow_right_btn;
            this.bnRemoveSelected.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.bnRemoveSelected.FlatAppearance.BorderSize = 0;
            this.bnRemoveSelected.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.bnRemoveSelected.Location = new System.Drawing.Point(346, 222);
            this.bnRemoveSelected.Name = "bnRemoveSelected";
            this.bnRemoveSelected.Size = new System.Drawing.Size(16, 17);
            this.bnRemoveSelected.TabIndex = 30;
            this.bnRemoveSelected.UseVisualStyleBackColor = true;
            this.bnRemoveSelected.Click += new System.EventHandler(this.bnRemoveSelected_Click);
            // 
            // bnAddAll
            // 
            this.bnAddAll.BackgroundImage = global::selroTo.Windows.Forms.Properties.Resources.arrow_left_d_btn;
            this.bnAddAll.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.bnAddAll.FlatAppearance.BorderSize = 0;
            this.bnAddAll.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.bnAddAll.Location = new System.Drawing.Point(346, 171);
            this.bnAddAll.Name = "bnAddAll";
            this.bnAddAll.Size = new System.Drawing.Size(16, 17);
            this.bnAddAll.TabIndex = 29;
            this.bnAddAll.UseVisualStyleBackColor = true;
            this.bnAddAll.Click += new System.EventHandler(this.bnAddAll_Click);
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.SystemColors.Control;
            this.panel1.Controls.Add(this.lvSelectedDimensions);
            this.panel1.Controls.Add(this.bnInvert);
            this.panel1.Controls.Add(this.bnUnselect);
            this.panel1.Controls.Add(this.bnSelectAll);
            this.panel1.Location = new System.Drawing.Point(368, 18);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(367, 323);
            this.panel1.TabIndex = 26;
            // 
            // lvSelectedDimensions
            // 
            this.lvSelectedDimensions.AllowDrop = true;
            this.lvSelectedDimensions.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            columnHeader2});
            this.lvSelectedDimensions.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.lvSelectedDimensions.HideSelection = false;
            this.lvSelectedDimensions.Location = new System.Drawing.Point(17, 36);
            this.lvSelectedDimensions.Name = "lvSelectedDimensions";
            this.lvSelectedDimensions.ShowGroups = false;
            this.lvSelectedDimensions.Size = new System.Drawing.Size(333, 277);
            this.lvSelectedDimensions.TabIndex = 3;
            this.lvSelectedDimensions.UseCompatibleStateImageBehavior = false;
            this.lvSelectedDimensions.View = System.Windows.Forms.View.Details;
            this.lvSelectedDimensions.DragDrop += new System.Windows.Forms.DragEventHandler(this.lvSelectedDimensions_DragDrop);
            this.lvSelectedDimensions.DragEnter += new System.Windows.Forms.DragEventHandler(this.lvSelectedDimensions_DragEnter);
            // 
            // bnInvert
            // 
            this.bnInvert.BackgroundImage = global::selroTo.Windows.Forms.Properties.Resources.bg_btn_y_70;
            this.bnInvert.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.bnInvert.FlatAppearance.BorderSize = 0;
            this.bnInvert.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.bnInvert.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bnInvert.Location = new System.Drawing.Point(169, 11);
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
            this.bnUnselect.Location = new System.Drawing.Point(93, 11);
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
            this.bnSelectAll.Location = new System.Drawing.Point(17, 11);
            this.bnSelectAll.Name = "bnSelectAll";
            this.bnSelectAll.Size = new System.Drawing.Size(70, 19);
            this.bnSelectAll.TabIndex = 0;
            this.bnSelectAll.Text = "Select All";
            this.bnSelectAll.UseVisualStyleBackColor = true;
            this.bnSelectAll.Click += new System.EventHandler(this.bnSelectAll_Click);
            // 
            // ucMultipleDimensionSelection
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.bnRemoveAll);
            this.Controls.Add(this.bnRemoveSelected);
            this.Controls.Add(this.bnAddAll);
            this.Controls.Add(bnAddSelected);
            this.Controls.Add(label2);
            this.Controls.Add(this.panel1);
            this.Controls.Add(label1);
            this.Controls.Add(this.pnlDims);
            this.Name = "ucMultipleDimensionSelection";
            this.Size = new System.Drawing.Size(737, 342);
            this.Load += new System.EventHandler(this.ucMultipleDimensionSelection_Load);
            this.pnlDims.ResumeLayout(false);
            this.pnlDims.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Panel pnlDims;
        private System.Windows.Forms.Button bnFilter;
        private System.Windows.Forms.ListView lvDimensionList;
        private System.Windows.Forms.ComboBox cbOrder;
        private System.Windows.Forms.TextBox txtFilter;
        private System.Windows.Forms.Button bnRemoveAll;
        private System.Windows.Forms.Button bnRemoveSelected;
        private System.Windows.Forms.Button bnAddAll;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.ListView lvSelectedDimensions;
        private System.Windows.Forms.Button bnInvert;
        private System.Windows.Forms.Button bnUnselect;
        private System.Windows.Forms.Button bnSelectAll;
    }
}
