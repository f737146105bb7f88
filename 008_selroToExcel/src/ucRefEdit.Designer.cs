namespace selroTo.Excel
{
    partial class ucRefEdit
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
            this.tbAddress = new System.Windows.Forms.TextBox();
            this.bnPick = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // tbAddress
            // 
            this.tbAddress.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.tbAddress.Location = new System.Drawing.Point(0, 0);
            this.tbAddress.Name = "tbAddress";
            this.tbAddress.Size = new System.Drawing.Size(320, 20);
            this.tbAddress.TabIndex = 0;
            this.tbAddress.TextChanged += new System.EventHandler(this.tbAddress_TextChanged);
            // 
            // bnPick
            // 
            this.bnPick.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.bnPick.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.bnPick.FlatAppearance.BorderSize = 0;
            this.bnPick.Image = Resources.RefEditImage2;
            this.bnPick.Location = new System.Drawing.Point(322, 0);
            this.bnPick.Name = "bnPick";
            this.bnPick.Size = new System.Drawing.Size(20, 20);
            this.bnPick.TabIndex = 1;
            this.bnPick.Click += new System.EventHandler(this.bnPick_Click);
            // 
            // ucRefEdit
            // 
            this.Controls.Add(this.tbAddress);
            this.Controls.Add(this.bnPick);
            this.Name = "ucRefEdit";
            this.Size = new System.Drawing.Size(343, 20);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.TextBox tbAddress;
        private System.Windows.Forms.Button bnPick;
    }
}
