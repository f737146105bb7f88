namespace RuleMgr
{
  partial class MainForm
  {
    /// <summary>
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;
    private System.Windows.Forms.TreeView tvCubes;
    private RuleMgr.Controls.FactSecurityView factSecurityView;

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

    #region Windows Form Designer generated code

    /// <summary>
    /// Required method for Designer support.
    /// </summary>
    private void InitializeComponent()
    {
      this.tvCubes = new System.Windows.Forms.TreeView();
      this.factSecurityView = new RuleMgr.Controls.FactSecurityView();
      this.SuspendLayout();
      // 
      // tvCubes
      // 
      this.tvCubes.Dock = System.Windows.Forms.DockStyle.Left;
      this.tvCubes.HideSelection = false;
      this.tvCubes.Name = "tvCubes";
      this.tvCubes.Size = new System.Drawing.Size(220, 361);
      this.tvCubes.TabIndex = 0;
      this.tvCubes.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.tvCubes_AfterSelect);
      // 
      // factSecurityView
      // 
      this.factSecurityView.Dock = System.Windows.Forms.DockStyle.Fill;
      this.factSecurityView.Name = "factSecurityView";
      this.factSecurityView.TabIndex = 1;
      // 
      // MainForm
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.ClientSize = new System.Drawing.Size(584, 361);
      this.Controls.Add(this.factSecurityView);
      this.Controls.Add(this.tvCubes);
      this.Name = "MainForm";
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
      this.Text = "Rule manager";
      this.ResumeLayout(false);
    }

    #endregion
  }
}
