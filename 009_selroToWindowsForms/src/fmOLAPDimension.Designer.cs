namespace selroTo.Windows.Forms
{
    partial class fmOLAPDimension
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
            System.Windows.Forms.ColumnHeader columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.lvDimensions = new System.Windows.Forms.ListView();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            this.SuspendLayout();
            // 
            // bnOK
            // 
            this.bnOK.Click += new System.EventHandler(this.bnOK_Click);
            // 
            // columnHeader1
            // 
            columnHeader1.Text = "Dimension";
            columnHeader1.Width = 350;
            // 
            // lvDimensions
            // 
            this.lvDimensions.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.lvDimensions.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            columnHeader1});
            this.lvDimensions.FullRowSelect = true;
            this.lvDimensions.HideSelection = false;
            this.lvDimensions.Location = new System.Drawing.Point(12, 12);
            this.lvDimensions.MultiSelect = false;
            this.lvDimensions.Name = "lvDimensions";
            this.lvDimensions.Size = new System.Drawing.Size(376, 240);
            this.lvDimensions.TabIndex = 0;
            this.lvDimensions.UseCompatibleStateImageBehavior = false;
            this.lvDimensions.View = System.Windows.Forms.View.Details;
            this.lvDimensions.DoubleClick += new System.EventHandler(this.bnOK_Click);
            // 
            // fmOLAPDimension
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.ClientSize = new System.Drawing.Size(400, 300);
            this.Controls.Add(this.lvDimensions);
            this.Name = "fmOLAPDimension";
            this.Text = "Select Dimension";
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.ListView lvDimensions;
    }
}
