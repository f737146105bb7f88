namespace selroTo.Windows.Forms
{
    partial class ucMultipleMemberSelection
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
            this.cbAliasGroups = new System.Windows.Forms.ComboBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.bnDown = new System.Windows.Forms.Button();
            this.bnUp = new System.Windows.Forms.Button();
            this.lvSelectedMembers = new System.Windows.Forms.ListView();
            this.bnInvert = new System.Windows.Forms.Button();
            this.bnUnselect = new System.Windows.Forms.Button();
            this.bnSelectAll = new System.Windows.Forms.Button();
            this.bnRemoveAll = new System.Windows.Forms.Button();
            this.bnRemoveSelected = new System.Windows.Forms.Button();
            this.bnAddAll = new System.Windows.Forms.Button();
            this.ucMemberSelection1 = new selroTo.Windows.Forms.ucMemberSelection();
            System.Windows.Forms.Label label3 = new System.Windows.Forms.Label();
            System.Windows.Forms.Label label1 = new System.Windows.Forms.Label();
            System.Windows.Forms.Label label2 = new System.Windows.Forms.Label();
            System.Windows.Forms.Button bnAddSelected = new System.Windows.Forms.Button();
            System.Windows.Forms.ColumnHeader columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // label3
            // 
            label3.AutoSize = true;
            label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            label3.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(37)))), ((int)(((byte)(75)))), ((int)(((byte)(142)))));
            label3.Location = new System.Drawing.Point(420, 4);
            label3.Name = "label4";
            label3.Size = new System.Drawing.Size(190, 15);
            label3.TabIndex = 16;
            label3.Text = "Display Members by Aliases:";
            // 
            // cbAliasGroups
            // 
            this.cbAliasGroups.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbAliasGroups.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(37)))), ((int)(((byte)(75)))), ((int)(((byte)(142)))));
            this.cbAliasGroups.FormattingEnabled = true;
            this.cbAliasGroups.Items.AddRange(new object[] {
            "Use Member Names"});
            this.cbAliasGroups.Location = new System.Drawing.Point(609, 3);
            this.cbAliasGroups.Name = "cbAliasGroups";
            this.cbAliasGroups.Size = new System.Drawing.Size(183, 21);
            this.cbAliasGroups.TabIndex = 17;
            this.cbAliasGroups.SelectionChangeCommitted += new System.EventHandler(this.cbAliasGroups_SelectionChangeCommitted);
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            label1.ForeColor = System.Drawing.Color.Black;
            label1.Location = new System.Drawing.Point(3, 0);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(133, 15);
            label1.TabIndex = 19;
            label1.Text = "Available Members:";
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            label2.ForeColor = System.Drawing.Color.Black;
            label2.Location = new System.Drawing.Point(408, 35);
            label2.Name = "label2";
            label2.Size = new System.Drawing.Size(131, 15);
            label2.TabIndex = 21;
            label2.Text = "Selected Members:";
            // 
            // bnAddSelected
            // 
            bnAddSelected.BackgroundImage = global::selroTo.Windows.Forms.Properties.Resources.arrow_left_btn;
            bnAddSelected.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            bnAddSelected.FlatAppearance.BorderSize = 0;
            bnAddSelected.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            bnAddSelected.Location = new System.Drawing.Point(386, 181);
            bnAddSelected.Name = "bnAddSelected";
            bnAddSelected.Size = new System.Drawing.Size(16, 17);
            bnAddSelected.TabIndex = 22;
            bnAddSelected.UseVisualStyleBackColor = true;
            bnAddSelected.Click += new System.EventHandler(this.bnAddSelected_Click);
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.SystemColors.Control;
            this.panel1.Controls.Add(this.bnDown);
            this.panel1.Controls.Add(this.bnUp);
            this.panel1.Controls.Add(this.lvSelectedMembers);
            this.panel1.Controls.Add(this.bnInvert);
            this.panel1.Controls.Add(this.bnUnselect);
            this.panel1.Controls.Add(this.bnSelectAll);
            this.panel1.Location = new System.Drawing.Point(408, 54);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(380, 359);
            this.panel1.TabIndex = 20;
            // 
            // bnDown
            // 
            this.bnDown.BackgroundImage = global::selroTo.Windows.Forms.Properties.Resources.arrow_down_btn;
            this.bnDown.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.bnDown.FlatAppearance.BorderSize = 0;
            this.bnDown.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.bnDown.Location = new System.Drawing.Point(356, 150);
            this.bnDown.Name = "bnDown";
            this.bnDown.Size = new System.Drawing.Size(16, 17);
            this.bnDown.TabIndex = 24;
            this.bnDown.UseVisualStyleBackColor = true;
            this.bnDown.Click += new System.EventHandler(this.bnDown_Click);
            // 
            // bnUp
            // 
            this.bnUp.BackgroundImage = global::selroTo.Windows.Forms.Properties.Resources.arrow_up_btn;
            this.bnUp.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.bnUp.FlatAppearance.BorderSize = 0;
            this.bnUp.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.bnUp.Location = new System.Drawing.Point(356, 127);
            this.bnUp.Name = "bnUp";
            this.bnUp.Size = new System.Drawing.Size(16, 17);
            this.bnUp.TabIndex = 23;
            this.bnUp.UseVisualStyleBackColor = true;
            this.bnUp.Click += new System.EventHandler(this.bnUp_Click);
            // 
            // lvSelectedMembers
            // 
            this.lvSelectedMembers.AllowDrop = true;
            this.lvSelectedMembers.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            columnHeader1});
            this.lvSelectedMembers.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.lvSelectedMembers.HideSelection = false;
            this.lvSelectedMembers.Location = new System.Drawing.Point(17, 49);
            this.lvSelectedMembers.Name = "lvSelectedMembers";
            this.lvSelectedMembers.ShowGroups = false;
            this.lvSelectedMembers.Size = new System.Drawing.Size(333, 307);
            this.lvSelectedMembers.TabIndex = 3;
            this.lvSelectedMembers.UseCompatibleStateImageBehavior = false;
            this.lvSelectedMembers.View = System.Windows.Forms.View.Details;
            this.lvSelectedMembers.DragDrop += new System.Windows.Forms.DragEventHandler(this.lvSelectedMembers_DragDrop);
            this.lvSelectedMembers.DragOver += new System.Windows.Forms.DragEventHandler(this.lvSelectedMembers_DragEnter);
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
            this.bnRemoveAll.BackgroundImage = global::selroTo.Windows.Forms.Properties.Resources.arrow_right_d_btn;
            this.bnRemoveAll.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.bnRemoveAll.FlatAppearance.BorderSize = 0;
            this.bnRemoveAll.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.bnRemoveAll.Location = new System.Drawing.Point(386, 282);
            this.bnRemoveAll.Name = "bnRemoveAll";
            this.bnRemoveAll.Size = new System.Drawing.Size(16, 17);
            this.bnRemoveAll.TabIndex = 25;
            this.bnRemoveAll.UseVisualStyleBackColor = true;
            this.bnRemoveAll.Click += new System.EventHandler(this.bnRemoveAll_Click);
            // 
            // bnRemoveSelected
            // 
            this.bnRemoveSelected.BackgroundImage = global::selroTo.Windows.Forms.Properties.Resources.arrow_right_btn;
            this.bnRemoveSelected.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.bnRemoveSelected.FlatAppearance.BorderSize = 0;
            this.bnRemoveSelected.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.bnRemoveSelected.Location = new System.Drawing.Point(386, 255);
            this.bnRemoveSelected.Name = "bnRemoveSelected";
            this.bnRemoveSelected.Size = new System.Drawing.Size(16, 17);
            this.bnRemoveSelected.TabIndex = 24;
            this.bnRemoveSelected.UseVisualStyleBackColor = true;
            this.bnRemoveSelected.Click += new System.EventHandler(this.bnRemoveSelected_Click);
            // 
            // bnAddAll
            // 
            this.bnAddAll.BackgroundImage = global::selroTo.Windows.Forms.Properties.Resources.arrow_left_d_btn;
            this.bnAddAll.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.bnAddAll.FlatAppearance.BorderSize = 0;
            this.bnAddAll.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.bnAddAll.Location = new System.Drawing.Point(386, 204);
            this.bnAddAll.Name = "bnAddAll";
            this.bnAddAll.Size = new System.Drawing.Size(16, 17);
            this.bnAddAll.TabIndex = 23;
            this.bnAddAll.UseVisualStyleBackColor = true;
            this.bnAddAll.Click += new System.EventHandler(this.bnAddAll_Click);
            // 
            // columnHeader1
            // 
            columnHeader1.Width = 324;
            // 
            // ucMemberSelection1
            // 
            this.ucMemberSelection1.bMultiSelect = true;
            this.ucMemberSelection1.dDimension = null;
            this.ucMemberSelection1.DisplayGroup = null;
            this.ucMemberSelection1.Location = new System.Drawing.Point(0, 35);
            this.ucMemberSelection1.Name = "ucMemberSelection1";
            this.ucMemberSelection1.Size = new System.Drawing.Size(380, 378);
            this.ucMemberSelection1.TabIndex = 18;
            // 
            // ucMultipleMemberSelection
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
            this.Controls.Add(this.ucMemberSelection1);
            this.Controls.Add(this.cbAliasGroups);
            this.Controls.Add(label3);
            this.Name = "ucMultipleMemberSelection";
            this.Size = new System.Drawing.Size(795, 416);
            this.Load += new System.EventHandler(this.ucMultipleMemberSelection_Load);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.ComboBox cbAliasGroups;
        private ucMemberSelection ucMemberSelection1;
        private System.Windows.Forms.ListView lvSelectedMembers;
        private System.Windows.Forms.Button bnInvert;
        private System.Windows.Forms.Button bnUnselect;
        private System.Windows.Forms.Button bnSelectAll;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Button bnAddAll;
        private System.Windows.Forms.Button bnRemoveSelected;
        private System.Windows.Forms.Button bnRemoveAll;
        private System.Windows.Forms.Button bnDown;
        private System.Windows.Forms.Button bnUp;



    }
}
