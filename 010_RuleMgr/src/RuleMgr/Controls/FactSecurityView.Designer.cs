namespace RuleMgr.Controls
{
  partial class FactSecurityView
  {
    /// <summary>
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;
    private System.Windows.Forms.Label lblName;
    private System.Windows.Forms.TextBox txtName;
    private System.Windows.Forms.Label lblRule;
    private System.Windows.Forms.TextBox txtRule;
    private System.Windows.Forms.Button btnAdd;
    private System.Windows.Forms.Button btnRename;
    private System.Windows.Forms.Button btnDelete;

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
      this.lblName = new System.Windows.Forms.Label();
      this.txtName = new System.Windows.Forms.TextBox();
      this.lblRule = new System.Windows.Forms.Label();
      this.txtRule = new System.Windows.Forms.TextBox();
      this.btnAdd = new System.Windows.Forms.Button();
      this.btnRename = new System.Windows.Forms.Button();
      this.btnDelete = new System.Windows.Forms.Button();
      this.SuspendLayout();
      // 
      // lblName
      // 
      this.lblName.Location = new System.Drawing.Point(8, 8);
      this.lblName.Name = "lblName";
      this.lblName.Size = new System.Drawing.Size(100, 16);
      this.lblName.Text = "Name";
      // 
      // txtName
      // 
      this.txtName.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
      this.txtName.Location = new System.Drawing.Point(8, 26);
      this.txtName.Name = "txtName";
      this.txtName.Size = new System.Drawing.Size(340, 20);
      this.txtName.TabIndex = 0;
      // 
      // lblRule
      // 
      this.lblRule.Location = new System.Drawing.Point(8, 54);
      this.lblRule.Name = "lblRule";
      this.lblRule.Size = new System.Drawing.Size(100, 16);
      this.lblRule.Text = "Rule";
      // 
      // txtRule
      // 
      this.txtRule.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
      this.txtRule.Location = new System.Drawing.Point(8, 72);
      this.txtRule.Multiline = true;
      this.txtRule.Name = "txtRule";
      this.txtRule.Size = new System.Drawing.Size(340, 240);
      this.txtRule.TabIndex = 1;
      // 
      // btnAdd
      // 
      this.btnAdd.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
      this.btnAdd.Location = new System.Drawing.Point(8, 324);
      this.btnAdd.Name = "btnAdd";
      this.btnAdd.Size = new System.Drawing.Size(75, 23);
      this.btnAdd.TabIndex = 2;
      this.btnAdd.Text = "Add";
      this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
      // 
      // btnRename
      // 
      this.btnRename.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
      this.btnRename.Location = new System.Drawing.Point(89, 324);
      this.btnRename.Name = "btnRename";
      this.btnRename.Size = new System.Drawing.Size(75, 23);
      this.btnRename.TabIndex = 3;
      this.btnRename.Text = "Rename";
      this.btnRename.Click += new System.EventHandler(this.btnRename_Click);
      // 
      // btnDelete
      // 
      this.btnDelete.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
      this.btnDelete.Location = new System.Drawing.Point(170, 324);
      this.btnDelete.Name = "btnDelete";
      this.btnDelete.Size = new System.Drawing.Size(75, 23);
      this.btnDelete.TabIndex = 4;
      this.btnDelete.Text = "Delete";
      this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
      // 
      // FactSecurityView
      // 
      this.Controls.Add(this.lblName);
      this.Controls.Add(this.txtName);
      this.Controls.Add(this.lblRule);
      this.Controls.Add(this.txtRule);
      this.Controls.Add(this.btnAdd);
      this.Controls.Add(this.btnRename);
      this.Controls.Add(this.btnDelete);
      this.Name = "FactSecurityView";
      this.Size = new System.Drawing.Size(356, 355);
      this.ResumeLayout(false);
      this.PerformLayout();
    }

    #endregion
  }
}
