namespace InstMgr.Components
{
    partial class GeneralServerProperties
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.GroupBox gbGeneral;
        private System.Windows.Forms.Label lblServerName;
        private System.Windows.Forms.TextBox txtServerName;
        private System.Windows.Forms.Label lblDescription;
        private System.Windows.Forms.TextBox txtDescription;
        private System.Windows.Forms.Label lblPathToBinary;
        private System.Windows.Forms.TextBox txtPathToBinary;
        private System.Windows.Forms.Label lblStartupType;
        private System.Windows.Forms.ComboBox cbStartupType;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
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
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            this.gbGeneral = new System.Windows.Forms.GroupBox();
            this.lblServerName = new System.Windows.Forms.Label();
            this.txtServerName = new System.Windows.Forms.TextBox();
            this.lblDescription = new System.Windows.Forms.Label();
            this.txtDescription = new System.Windows.Forms.TextBox();
            this.lblPathToBinary = new System.Windows.Forms.Label();
            this.txtPathToBinary = new System.Windows.Forms.TextBox();
            this.lblStartupType = new System.Windows.Forms.Label();
            this.cbStartupType = new System.Windows.Forms.ComboBox();
            this.gbGeneral.SuspendLayout();
            this.SuspendLayout();
            // 
            // gbGeneral
            // 
            this.gbGeneral.Controls.Add(this.lblServerName);
            this.gbGeneral.Controls.Add(this.txtServerName);
            this.gbGeneral.Controls.Add(this.lblDescription);
            this.gbGeneral.Controls.Add(this.txtDescription);
            this.gbGeneral.Controls.Add(this.lblPathToBinary);
            this.gbGeneral.Controls.Add(this.txtPathToBinary);
            this.gbGeneral.Controls.Add(this.lblStartupType);
            this.gbGeneral.Controls.Add(this.cbStartupType);
            this.gbGeneral.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gbGeneral.Name = "gbGeneral";
            this.gbGeneral.Text = "General";
            // 
            // lblServerName
            // 
            this.lblServerName.AutoSize = true;
            this.lblServerName.Location = new System.Drawing.Point(8, 23);
            this.lblServerName.Name = "lblServerName";
            this.lblServerName.Text = "Server name:";
            // 
            // txtServerName
            // 
            this.txtServerName.Location = new System.Drawing.Point(110, 20);
            this.txtServerName.Name = "txtServerName";
            this.txtServerName.ReadOnly = true;
            this.txtServerName.Size = new System.Drawing.Size(250, 20);
            this.txtServerName.TabIndex = 0;
            // 
            // lblDescription
            // 
            this.lblDescription.AutoSize = true;
            this.lblDescription.Location = new System.Drawing.Point(8, 53);
            this.lblDescription.Name = "lblDescription";
            this.lblDescription.Text = "Description:";
            // 
            // txtDescription
            // 
            this.txtDescription.Location = new System.Drawing.Point(110, 50);
            this.txtDescription.Name = "txtDescription";
            this.txtDescription.Size = new System.Drawing.Size(250, 20);
            this.txtDescription.TabIndex = 1;
            // 
            // lblPathToBinary
            // 
            this.lblPathToBinary.AutoSize = true;
            this.lblPathToBinary.Location = new System.Drawing.Point(8, 83);
            this.lblPathToBinary.Name = "lblPathToBinary";
            this.lblPathToBinary.Text = "Path to binary:";
            // 
            // txtPathToBinary
            // 
            this.txtPathToBinary.Location = new System.Drawing.Point(110, 80);
            this.txtPathToBinary.Name = "txtPathToBinary";
            this.txtPathToBinary.Size = new System.Drawing.Size(250, 20);
            this.txtPathToBinary.TabIndex = 2;
            // 
            // lblStartupType
            // 
            this.lblStartupType.AutoSize = true;
            this.lblStartupType.Location = new System.Drawing.Point(8, 113);
            this.lblStartupType.Name = "lblStartupType";
            this.lblStartupType.Text = "Startup type:";
            // 
            // cbStartupType
            // 
            this.cbStartupType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbStartupType.Items.AddRange(new object[] {
            InstMgrCore.ServerManagement.ServerStartupType.Automatic,
            InstMgrCore.ServerManagement.ServerStartupType.Manual,
            InstMgrCore.ServerManagement.ServerStartupType.Disabled});
            this.cbStartupType.Location = new System.Drawing.Point(110, 110);
            this.cbStartupType.Name = "cbStartupType";
            this.cbStartupType.Size = new System.Drawing.Size(250, 21);
            this.cbStartupType.TabIndex = 3;
            // 
            // GeneralServerProperties
            // 
            this.Controls.Add(this.gbGeneral);
            this.Name = "GeneralServerProperties";
            this.Size = new System.Drawing.Size(376, 170);
            this.gbGeneral.ResumeLayout(false);
            this.gbGeneral.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
