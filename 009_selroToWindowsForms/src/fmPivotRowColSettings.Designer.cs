namespace selroTo.Windows.Forms
{
    partial class fmPivotRowColSettings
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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.Label label1 = new System.Windows.Forms.Label();
            this.cbHideEmpty = new System.Windows.Forms.CheckBox();
            this.cbDeleteEmpty = new System.Windows.Forms.CheckBox();
            this.cbDisplayIDs = new System.Windows.Forms.CheckBox();
            this.txtConstraint = new System.Windows.Forms.TextBox();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            this.SuspendLayout();
            // 
            // bnOK
            // 
            this.bnOK.Click += new System.EventHandler(this.bnOK_Click);
            // 
            // cbHideEmpty
            // 
            this.cbHideEmpty.AutoSize = true;
            this.cbHideEmpty.Location = new System.Drawing.Point(12, 12);
            this.cbHideEmpty.Name = "cbHideEmpty";
            this.cbHideEmpty.Size = new System.Drawing.Size(80, 17);
            this.cbHideEmpty.TabIndex = 0;
            this.cbHideEmpty.Text = "Hide empty";
            // 
            // cbDeleteEmpty
            // 
            this.cbDeleteEmpty.AutoSize = true;
            this.cbDeleteEmpty.Location = new System.Drawing.Point(12, 35);
            this.cbDeleteEmpty.Name = "cbDeleteEmpty";
            this.cbDeleteEmpty.Size = new System.Drawing.Size(88, 17);
            this.cbDeleteEmpty.TabIndex = 1;
            this.cbDeleteEmpty.Text = "Delete empty";
            // 
            // cbDisplayIDs
            // 
            this.cbDisplayIDs.AutoSize = true;
            this.cbDisplayIDs.Location = new System.Drawing.Point(12, 58);
            this.cbDisplayIDs.Name = "cbDisplayIDs";
            this.cbDisplayIDs.Size = new System.Drawing.Size(120, 17);
            this.cbDisplayIDs.TabIndex = 2;
            this.cbDisplayIDs.Text = "Display member ids";
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Location = new System.Drawing.Point(12, 87);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(62, 13);
            label1.TabIndex = 3;
            label1.Text = "Constraint:";
            // 
            // txtConstraint
            // 
            this.txtConstraint.Location = new System.Drawing.Point(80, 84);
            this.txtConstraint.Name = "txtConstraint";
            this.txtConstraint.Size = new System.Drawing.Size(196, 20);
            this.txtConstraint.TabIndex = 4;
            // 
            // fmPivotRowColSettings
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.ClientSize = new System.Drawing.Size(288, 150);
            this.Controls.Add(this.cbHideEmpty);
            this.Controls.Add(this.cbDeleteEmpty);
            this.Controls.Add(this.cbDisplayIDs);
            this.Controls.Add(label1);
            this.Controls.Add(this.txtConstraint);
            this.Name = "fmPivotRowColSettings";
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.CheckBox cbHideEmpty;
        private System.Windows.Forms.CheckBox cbDeleteEmpty;
        private System.Windows.Forms.CheckBox cbDisplayIDs;
        private System.Windows.Forms.TextBox txtConstraint;
    }
}
