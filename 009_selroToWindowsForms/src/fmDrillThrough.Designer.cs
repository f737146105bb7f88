namespace selroTo.Windows.Forms
{
    partial class fmDrillThrough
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
            this.ucFields = new selroTo.Windows.Forms.ucMutipleItemSelection<string>();
            this.cbToRelational = new System.Windows.Forms.CheckBox();
            this.cbExpress = new System.Windows.Forms.CheckBox();
            this.cbSummedValues = new System.Windows.Forms.CheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            this.SuspendLayout();
            // 
            // bnOK
            // 
            this.bnOK.Click += new System.EventHandler(this.bnOK_Click);
            // 
            // ucFields
            // 
            this.ucFields.ItemDescription = "Fields";
            this.ucFields.Location = new System.Drawing.Point(12, 12);
            this.ucFields.Name = "ucFields";
            this.ucFields.Size = new System.Drawing.Size(660, 354);
            this.ucFields.TabIndex = 0;
            // 
            // cbToRelational
            // 
            this.cbToRelational.AutoSize = true;
            this.cbToRelational.Location = new System.Drawing.Point(12, 374);
            this.cbToRelational.Name = "cbToRelational";
            this.cbToRelational.Size = new System.Drawing.Size(156, 17);
            this.cbToRelational.TabIndex = 1;
            this.cbToRelational.Text = "Drill to the relational source";
            // 
            // cbExpress
            // 
            this.cbExpress.AutoSize = true;
            this.cbExpress.Location = new System.Drawing.Point(12, 397);
            this.cbExpress.Name = "cbExpress";
            this.cbExpress.Size = new System.Drawing.Size(170, 17);
            this.cbExpress.TabIndex = 2;
            this.cbExpress.Text = "Express (leave out zero values)";
            // 
            // cbSummedValues
            // 
            this.cbSummedValues.AutoSize = true;
            this.cbSummedValues.Location = new System.Drawing.Point(12, 420);
            this.cbSummedValues.Name = "cbSummedValues";
            this.cbSummedValues.Size = new System.Drawing.Size(180, 17);
            this.cbSummedValues.TabIndex = 3;
            this.cbSummedValues.Text = "Show summed relational values";
            // 
            // fmDrillThrough
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.ClientSize = new System.Drawing.Size(684, 480);
            this.Controls.Add(this.ucFields);
            this.Controls.Add(this.cbToRelational);
            this.Controls.Add(this.cbExpress);
            this.Controls.Add(this.cbSummedValues);
            this.Name = "fmDrillThrough";
            this.Text = "Drill Through";
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private ucMutipleItemSelection<string> ucFields;
        private System.Windows.Forms.CheckBox cbToRelational;
        private System.Windows.Forms.CheckBox cbExpress;
        private System.Windows.Forms.CheckBox cbSummedValues;
    }
}
