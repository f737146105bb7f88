namespace selroTo.Windows.Forms
{
    partial class fmOLAPMember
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
            this.ucMemberSelection1 = new selroTo.Windows.Forms.ucMemberSelection();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            this.SuspendLayout();
            // 
            // bnOK
            // 
            this.bnOK.Click += new System.EventHandler(this.bnOK_Click);
            // 
            // ucMemberSelection1
            // 
            this.ucMemberSelection1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.ucMemberSelection1.bMultiSelect = false;
            this.ucMemberSelection1.Location = new System.Drawing.Point(12, 12);
            this.ucMemberSelection1.Name = "ucMemberSelection1";
            this.ucMemberSelection1.Size = new System.Drawing.Size(380, 323);
            this.ucMemberSelection1.TabIndex = 0;
            // 
            // fmOLAPMember
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.ClientSize = new System.Drawing.Size(404, 380);
            this.Controls.Add(this.ucMemberSelection1);
            this.Name = "fmOLAPMember";
            this.Text = "Select Member";
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private ucMemberSelection ucMemberSelection1;
    }
}
