namespace selroTo.Windows.Forms
{
    partial class fmMultipleMembers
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
            this.ucMultipleMemberSelection1 = new selroTo.Windows.Forms.ucMultipleMemberSelection();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            this.SuspendLayout();
            // 
            // bnOK
            // 
            this.bnOK.Click += new System.EventHandler(this.bnOK_Click);
            // 
            // ucMultipleMemberSelection1
            // 
            this.ucMultipleMemberSelection1.Location = new System.Drawing.Point(12, 12);
            this.ucMultipleMemberSelection1.Name = "ucMultipleMemberSelection1";
            this.ucMultipleMemberSelection1.Size = new System.Drawing.Size(795, 416);
            this.ucMultipleMemberSelection1.TabIndex = 0;
            // 
            // fmMultipleMembers
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.ClientSize = new System.Drawing.Size(819, 473);
            this.Controls.Add(this.ucMultipleMemberSelection1);
            this.Name = "fmMultipleMembers";
            this.Text = "Select Members";
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private ucMultipleMemberSelection ucMultipleMemberSelection1;
    }
}
