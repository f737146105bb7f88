namespace selroTo.Excel
{
    partial class fmConnectionWizard
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private ucRefEdit reFormula;
        private System.Windows.Forms.Button bnServerQuery;
        private System.Windows.Forms.ImageList ilProviders;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Button bnDatabaseQuery;
        private System.Windows.Forms.ListBox lvDatabases;
        private System.Windows.Forms.ComboBox cbServers;
        private System.Windows.Forms.Button btnSvrIdWizard;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.Label label3;
            System.Windows.Forms.Label label7;
            System.Windows.Forms.Label label4;
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(fmConnectionWizard));
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.cbServers = new System.Windows.Forms.ComboBox();
            this.lvDatabases = new System.Windows.Forms.ListBox();
            this.btnSvrIdWizard = new System.Windows.Forms.Button();
            this.bnServerQuery = new System.Windows.Forms.Button();
            this.bnDatabaseQuery = new System.Windows.Forms.Button();
            this.ilProviders = new System.Windows.Forms.ImageList(this.components);
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.reFormula = new ucRefEdit();
            label3 = new System.Windows.Forms.Label();
            label7 = new System.Windows.Forms.Label();
            label4 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // bnCancel
            // 
            this.bnCancel.FlatAppearance.BorderSize = 0;
            this.bnCancel.Click += new System.EventHandler(this.bnCancel_Click_1);
            // 
            // bnOK
            // 
            this.bnOK.FlatAppearance.BorderColor = System.Drawing.SystemColors.Control;
            this.bnOK.FlatAppearance.BorderSize = 0;
            this.bnOK.Click += new System.EventHandler(this.bnOK_Click);
            // 
            // label3
            // 
            label3.Dock = System.Windows.Forms.DockStyle.Fill;
            label3.Location = new System.Drawing.Point(3, 0);
            label3.Name = "label3";
            label3.Size = new System.Drawing.Size(57, 28);
            label3.TabIndex = 22;
            label3.Text = "Server:";
            // 
            // label7
            // 
            label7.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            label7.AutoSize = true;
            label7.Location = new System.Drawing.Point(12, 433);
            label7.Name = "label7";
            label7.Size = new System.Drawing.Size(84, 13);
            label7.TabIndex = 25;
            label7.Text = "OLAPOpen Cell:";
            // 
            // label4
            // 
            label4.Dock = System.Windows.Forms.DockStyle.Fill;
            label4.Location = new System.Drawing.Point(3, 28);
            label4.Name = "label4";
            label4.Size = new System.Drawing.Size(57, 246);
            label4.TabIndex = 39;
            label4.Text = "Database:";
            // 
            // label2
            // 
            this.label2.ForeColor = System.Drawing.Color.FromArgb(118, 133, 218);
            this.label2.Location = new System.Drawing.Point(83, 48);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(327, 36);
            this.label2.TabIndex = 18;
            this.label2.Text = "Select the desired server and database.  Then select the cell for the formula and click OK.";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Times New Roman", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.ForeColor = System.Drawing.Color.FromArgb(37, 75, 142);
            this.label1.Location = new System.Drawing.Point(82, 24);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(235, 22);
            this.label1.TabIndex = 17;
            this.label1.Text = "Select Server and Database";
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.tableLayoutPanel1.ColumnCount = 2;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 63F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel1.Controls.Add(label3, 0, 0);
            this.tableLayoutPanel1.Controls.Add(label4, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.cbServers, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.lvDatabases, 1, 1);
            this.tableLayoutPanel1.Location = new System.Drawing.Point(12, 116);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 2;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(433, 274);
            this.tableLayoutPanel1.TabIndex = 23;
            // 
            // cbServers
            // 
            this.cbServers.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cbServers.FormattingEnabled = true;
            this.cbServers.Location = new System.Drawing.Point(66, 3);
            this.cbServers.Name = "cbServers";
            this.cbServers.Size = new System.Drawing.Size(364, 21);
            this.cbServers.TabIndex = 40;
            this.cbServers.SelectionChangeCommitted += new System.EventHandler(this.cbServers_SelectionChangeCommitted);
            this.cbServers.SelectedIndexChanged += new System.EventHandler(this.cmbServers_SelectedIndexChanged);
            this.cbServers.Leave += new System.EventHandler(this.cbServers_Leave);
            this.cbServers.KeyUp += new System.Windows.Forms.KeyEventHandler(this.cbServers_KeyUp);
            // 
            // lvDatabases
            // 
            this.lvDatabases.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lvDatabases.FormattingEnabled = true;
            this.lvDatabases.Location = new System.Drawing.Point(66, 31);
            this.lvDatabases.Name = "lvDatabases";
            this.lvDatabases.Size = new System.Drawing.Size(364, 238);
            this.lvDatabases.TabIndex = 33;
            // 
            // btnSvrIdWizard
            // 
            this.btnSvrIdWizard.Location = new System.Drawing.Point(182, 396);
            this.btnSvrIdWizard.Name = "btnSvrIdWizard";
            this.btnSvrIdWizard.Size = new System.Drawing.Size(27, 22);
            this.btnSvrIdWizard.TabIndex = 41;
            this.btnSvrIdWizard.Text = "...";
            this.btnSvrIdWizard.UseVisualStyleBackColor = true;
            this.btnSvrIdWizard.Visible = false;
            this.btnSvrIdWizard.Click += new System.EventHandler(this.btnSvrIdWizard_Click);
            // 
            // bnServerQuery
            // 
            this.bnServerQuery.Enabled = false;
            this.bnServerQuery.FlatAppearance.BorderSize = 0;
            this.bnServerQuery.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.bnServerQuery.Image = Resources.bg_btn_y_99;
            this.bnServerQuery.Location = new System.Drawing.Point(215, 396);
            this.bnServerQuery.Name = "bnServerQuery";
            this.bnServerQuery.Size = new System.Drawing.Size(77, 22);
            this.bnServerQuery.TabIndex = 3;
            this.bnServerQuery.Text = "Databases...";
            this.bnServerQuery.UseVisualStyleBackColor = true;
            this.bnServerQuery.Visible = false;
            this.bnServerQuery.Click += new System.EventHandler(this.bnServerQuery_Click);
            // 
            // bnDatabaseQuery
            // 
            this.bnDatabaseQuery.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.bnDatabaseQuery.FlatAppearance.BorderSize = 0;
            this.bnDatabaseQuery.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.bnDatabaseQuery.Image = Resources.bg_btn_y_99;
            this.bnDatabaseQuery.Location = new System.Drawing.Point(340, 396);
            this.bnDatabaseQuery.Name = "bnDatabaseQuery";
            this.bnDatabaseQuery.Size = new System.Drawing.Size(105, 22);
            this.bnDatabaseQuery.TabIndex = 41;
            this.bnDatabaseQuery.Text = "Test Connection";
            this.bnDatabaseQuery.UseVisualStyleBackColor = true;
            this.bnDatabaseQuery.Click += new System.EventHandler(this.bnDatabaseQuery_Click);
            // 
            // ilProviders
            // 
            this.ilProviders.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("ilProviders.ImageStream")));
            BlankImages.Fill(this.ilProviders, 2, 16);
            this.ilProviders.TransparentColor = System.Drawing.Color.Transparent;
            this.ilProviders.Images.SetKeyName(0, "selroto16.GIF");
            this.ilProviders.Images.SetKeyName(1, "SSAS.gif");
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = Resources.SelectDb_icon;
            this.pictureBox1.Location = new System.Drawing.Point(38, 24);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(39, 38);
            this.pictureBox1.TabIndex = 32;
            this.pictureBox1.TabStop = false;
            // 
            // reFormula
            // 
            this.reFormula.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.reFormula.bChanging = false;
            this.reFormula.bDirty = false;
            this.reFormula.bHasFocus = false;
            this.reFormula.DisplayText = "";
            this.reFormula.Location = new System.Drawing.Point(102, 433);
            this.reFormula.Name = "reFormula";
            this.reFormula.SelectedRange = null;
            this.reFormula.Size = new System.Drawing.Size(343, 20);
            this.reFormula.TabIndex = 20;
            this.reFormula.xlApp = null;
            // 
            // fmConnectionWizard
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.ClientSize = new System.Drawing.Size(483, 506);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.reFormula);
            this.Controls.Add(this.tableLayoutPanel1);
            this.Controls.Add(this.label2);
            this.Controls.Add(label7);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.bnServerQuery);
            this.Controls.Add(this.btnSvrIdWizard);
            this.Controls.Add(this.bnDatabaseQuery);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "fmConnectionWizard";
            this.Load += new System.EventHandler(this.fmConnectionWizard_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.fmConnectionWizard_FormClosing);
            this.Controls.SetChildIndex(this.bnDatabaseQuery, 0);
            this.Controls.SetChildIndex(this.btnSvrIdWizard, 0);
            this.Controls.SetChildIndex(this.bnServerQuery, 0);
            this.Controls.SetChildIndex(this.label1, 0);
            this.Controls.SetChildIndex(label7, 0);
            this.Controls.SetChildIndex(this.label2, 0);
            this.Controls.SetChildIndex(this.tableLayoutPanel1, 0);
            this.Controls.SetChildIndex(this.reFormula, 0);
            this.Controls.SetChildIndex(this.pictureBox1, 0);
            this.Controls.SetChildIndex(this.bnOK, 0);
            this.Controls.SetChildIndex(this.bnCancel, 0);
            this.Controls.SetChildIndex(this.pictureBox2, 0);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            this.tableLayoutPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
