namespace selroTo.Excel
{
    partial class fmSpread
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
            this.lblTarget = new System.Windows.Forms.Label();
            this.tbValue = new System.Windows.Forms.TextBox();
            this.cbMethod = new System.Windows.Forms.ComboBox();
            this.lblInstructions = new System.Windows.Forms.Label();
            this.bnPreview = new System.Windows.Forms.Button();
            this.lblPreview = new System.Windows.Forms.Label();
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
            // label1
            // 
            label1.AutoSize = true;
            label1.Location = new System.Drawing.Point(12, 15);
            label1.Name = "label1";
            label1.Text = "Spread into:";
            // 
            // lblTarget
            // 
            this.lblTarget.AutoSize = true;
            this.lblTarget.Location = new System.Drawing.Point(110, 15);
            this.lblTarget.Name = "lblTarget";
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Location = new System.Drawing.Point(12, 43);
            label2.Name = "label2";
            label2.Text = "Value:";
            // 
            // tbValue
            // 
            this.tbValue.Location = new System.Drawing.Point(110, 40);
            this.tbValue.Name = "tbValue";
            this.tbValue.Size = new System.Drawing.Size(150, 20);
            this.tbValue.TabIndex = 0;
            // 
            // label3
            // 
            label3.AutoSize = true;
            label3.Location = new System.Drawing.Point(12, 71);
            label3.Name = "label3";
            label3.Text = "Method:";
            // 
            // cbMethod
            // 
            this.cbMethod.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbMethod.Location = new System.Drawing.Point(110, 68);
            this.cbMethod.Name = "cbMethod";
            this.cbMethod.Size = new System.Drawing.Size(190, 21);
            this.cbMethod.TabIndex = 1;
            this.cbMethod.SelectedIndexChanged += new System.EventHandler(this.cbMethod_SelectedIndexChanged);
            // 
            // lblInstructions
            // 
            this.lblInstructions.Location = new System.Drawing.Point(12, 98);
            this.lblInstructions.Name = "lblInstructions";
            this.lblInstructions.Size = new System.Drawing.Size(376, 80);
            // 
            // bnPreview
            // 
            this.bnPreview.Location = new System.Drawing.Point(12, 185);
            this.bnPreview.Name = "bnPreview";
            this.bnPreview.Size = new System.Drawing.Size(80, 23);
            this.bnPreview.TabIndex = 2;
            this.bnPreview.Text = "Preview";
            this.bnPreview.Click += new System.EventHandler(this.bnPreview_Click);
            // 
            // lblPreview
            // 
            this.lblPreview.Location = new System.Drawing.Point(100, 190);
            this.lblPreview.Name = "lblPreview";
            this.lblPreview.Size = new System.Drawing.Size(288, 40);
            // 
            // fmSpread
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.ClientSize = new System.Drawing.Size(400, 280);
            this.Controls.Add(label1);
            this.Controls.Add(this.lblTarget);
            this.Controls.Add(label2);
            this.Controls.Add(this.tbValue);
            this.Controls.Add(label3);
            this.Controls.Add(this.cbMethod);
            this.Controls.Add(this.lblInstructions);
            this.Controls.Add(this.bnPreview);
            this.Controls.Add(this.lblPreview);
            this.Name = "fmSpread";
            this.Text = "Spread";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.fmSpread_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label lblTarget;
        private System.Windows.Forms.TextBox tbValue;
        private System.Windows.Forms.ComboBox cbMethod;
        private System.Windows.Forms.Label lblInstructions;
        private System.Windows.Forms.Button bnPreview;
        private System.Windows.Forms.Label lblPreview;
    }
}
