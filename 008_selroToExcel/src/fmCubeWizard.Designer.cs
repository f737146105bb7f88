namespace selroTo.Excel
{
    partial class fmCubeWizard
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
            System.Windows.Forms.Label label2 = new System.Windows.Forms.Label();
            System.Windows.Forms.Label label3 = new System.Windows.Forms.Label();
            System.Windows.Forms.ColumnHeader chConnection = new System.Windows.Forms.ColumnHeader();
            System.Windows.Forms.ColumnHeader chOpenLocation = new System.Windows.Forms.ColumnHeader();
            System.Windows.Forms.ColumnHeader chCube = new System.Windows.Forms.ColumnHeader();
            this.lvOLAPOpens = new System.Windows.Forms.ListView();
            this.lvCubes = new System.Windows.Forms.ListView();
            this.reCube = new ucRefEdit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            this.SuspendLayout();
            // 
            // bnOK
            // 
            this.bnOK.Click += new System.EventHandler(this.bnOK_Click);
            // 
            // bnCancel
            // 
            this.bnCancel.Click += new System.EventHandler(this.bnCancel_Click);
            // 
            // column headers
            // 
            chConnection.Text = "Connection";
            chConnection.Width = 150;
            chOpenLocation.Text = "Location";
            chOpenLocation.Width = 220;
            chCube.Text = "Cube";
            chCube.Width = 370;
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Location = new System.Drawing.Point(12, 9);
            label1.Name = "label1";
            label1.Text = "Select existing OLAPOpen formula:";
            // 
            // lvOLAPOpens
            // 
            this.lvOLAPOpens.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            chConnection,
            chOpenLocation});
            this.lvOLAPOpens.FullRowSelect = true;
            this.lvOLAPOpens.HideSelection = false;
            this.lvOLAPOpens.Location = new System.Drawing.Point(12, 27);
            this.lvOLAPOpens.MultiSelect = false;
            this.lvOLAPOpens.Name = "lvOLAPOpens";
            this.lvOLAPOpens.Size = new System.Drawing.Size(376, 110);
            this.lvOLAPOpens.TabIndex = 0;
            this.lvOLAPOpens.UseCompatibleStateImageBehavior = false;
            this.lvOLAPOpens.View = System.Windows.Forms.View.Details;
            this.lvOLAPOpens.SelectedIndexChanged += new System.EventHandler(this.lvOLAPOpens_SelectedIndexChanged);
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Location = new System.Drawing.Point(12, 145);
            label2.Name = "label2";
            label2.Text = "Select the cube:";
            // 
            // lvCubes
            // 
            this.lvCubes.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            chCube});
            this.lvCubes.FullRowSelect = true;
            this.lvCubes.HideSelection = false;
            this.lvCubes.Location = new System.Drawing.Point(12, 163);
            this.lvCubes.MultiSelect = false;
            this.lvCubes.Name = "lvCubes";
            this.lvCubes.Size = new System.Drawing.Size(376, 110);
            this.lvCubes.TabIndex = 1;
            this.lvCubes.UseCompatibleStateImageBehavior = false;
            this.lvCubes.View = System.Windows.Forms.View.Details;
            // 
            // label3
            // 
            label3.AutoSize = true;
            label3.Location = new System.Drawing.Point(12, 284);
            label3.Name = "label3";
            label3.Text = "Select cell to output the formula:";
            // 
            // reCube
            // 
            this.reCube.Location = new System.Drawing.Point(12, 302);
            this.reCube.Name = "reCube";
            this.reCube.Size = new System.Drawing.Size(376, 20);
            this.reCube.TabIndex = 2;
            // 
            // fmCubeWizard
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.ClientSize = new System.Drawing.Size(400, 370);
            this.Controls.Add(label1);
            this.Controls.Add(this.lvOLAPOpens);
            this.Controls.Add(label2);
            this.Controls.Add(this.lvCubes);
            this.Controls.Add(label3);
            this.Controls.Add(this.reCube);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "fmCubeWizard";
            this.Text = "Define Cube";
            this.Load += new System.EventHandler(this.fmCubeWizard_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.fmCubeWizard_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.ListView lvOLAPOpens;
        private System.Windows.Forms.ListView lvCubes;
        private ucRefEdit reCube;
    }
}
