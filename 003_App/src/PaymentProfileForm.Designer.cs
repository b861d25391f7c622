namespace App
{
    partial class PaymentProfileForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.messageLabel = new System.Windows.Forms.Label();
            this.profileListBox = new System.Windows.Forms.ListBox();
            this.addButton = new System.Windows.Forms.Button();
            this.removeButton = new System.Windows.Forms.Button();
            this.exitButton = new System.Windows.Forms.Button();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.statusLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.statusLabel2 = new System.Windows.Forms.ToolStripStatusLabel();
            this.statusStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // messageLabel
            // 
            this.messageLabel.AutoSize = true;
            this.messageLabel.Location = new System.Drawing.Point(IntConstants.GetConstant(20600), IntConstants.GetConstant(20604));
            this.messageLabel.Name = StringResources.GetTranslatedValue(2162);
            this.messageLabel.Size = new System.Drawing.Size(IntConstants.GetConstant(20608), IntConstants.GetConstant(20612));
            this.messageLabel.TabIndex = IntConstants.GetConstant(20616);
            this.messageLabel.Text = StringResources.GetTranslatedValue(57691);
            // 
            // profileListBox
            // 
            this.profileListBox.Anchor = (System.Windows.Forms.AnchorStyles)IntConstants.GetConstant(20620);
            this.profileListBox.FormattingEnabled = true;
            this.profileListBox.Location = new System.Drawing.Point(IntConstants.GetConstant(20628), IntConstants.GetConstant(20632));
            this.profileListBox.Name = StringResources.GetTranslatedValue(57808);
            this.profileListBox.Size = new System.Drawing.Size(IntConstants.GetConstant(20636), IntConstants.GetConstant(20640));
            this.profileListBox.TabIndex = IntConstants.GetConstant(20644);
            // 
            // addButton
            // 
            this.addButton.Location = new System.Drawing.Point(IntConstants.GetConstant(20648), IntConstants.GetConstant(20652));
            this.addButton.Name = StringResources.GetTranslatedValue(14728);
            this.addButton.Size = new System.Drawing.Size(IntConstants.GetConstant(20656), IntConstants.GetConstant(20660));
            this.addButton.TabIndex = IntConstants.GetConstant(20664);
            this.addButton.Text = StringResources.GetTranslatedValue(57827);
            this.addButton.UseVisualStyleBackColor = true;
            this.addButton.Click += new System.EventHandler(this.addButton_Click);
            // 
            // removeButton
            // 
            this.removeButton.Location = new System.Drawing.Point(IntConstants.GetConstant(20672), IntConstants.GetConstant(20676));
            this.removeButton.Name = StringResources.GetTranslatedValue(57836);
            this.removeButton.Size = new System.Drawing.Size(IntConstants.GetConstant(20680), IntConstants.GetConstant(20684));
            this.removeButton.TabIndex = IntConstants.GetConstant(20688);
            this.removeButton.Text = StringResources.GetTranslatedValue(57861);
            this.removeButton.UseVisualStyleBackColor = true;
            this.removeButton.Click += new System.EventHandler(this.removeButton_Click);
            // 
            // exitButton
            // 
            this.exitButton.Location = new System.Drawing.Point(IntConstants.GetConstant(20696), IntConstants.GetConstant(20700));
            this.exitButton.Name = StringResources.GetTranslatedValue(57876);
            this.exitButton.Size = new System.Drawing.Size(IntConstants.GetConstant(20704), IntConstants.GetConstant(20708));
            this.exitButton.TabIndex = IntConstants.GetConstant(20712);
            this.exitButton.Text = StringResources.GetTranslatedValue(57897);
            this.exitButton.UseVisualStyleBackColor = true;
            this.exitButton.Click += new System.EventHandler(this.exitButton_Click);
            // 
            // statusStrip1
            // 
            this.statusStrip1.GripStyle = System.Windows.Forms.ToolStripGripStyle.Visible;
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.statusLabel,
            this.statusLabel2});
            this.statusStrip1.Location = new System.Drawing.Point(IntConstants.GetConstant(20736), IntConstants.GetConstant(20740));
            this.statusStrip1.Name = StringResources.GetTranslatedValue(28741);
            this.statusStrip1.Size = new System.Drawing.Size(IntConstants.GetConstant(20744), IntConstants.GetConstant(20748));
            this.statusStrip1.SizingGrip = false;
            this.statusStrip1.TabIndex = IntConstants.GetConstant(20756);
            // 
            // statusLabel
            // 
            this.statusLabel.BackColor = System.Drawing.SystemColors.Control;
            this.statusLabel.Name = StringResources.GetTranslatedValue(4037);
            this.statusLabel.Size = new System.Drawing.Size(IntConstants.GetConstant(20760), IntConstants.GetConstant(20764));
            this.statusLabel.Text = StringResources.GetTranslatedValue(25819);
            this.statusLabel.TextAlign = (System.Drawing.ContentAlignment)IntConstants.GetConstant(20768);
            // 
            // statusLabel2
            // 
            this.statusLabel2.BackColor = System.Drawing.SystemColors.Control;
            this.statusLabel2.Name = StringResources.GetTranslatedValue(28764);
            this.statusLabel2.Size = new System.Drawing.Size(IntConstants.GetConstant(20772), IntConstants.GetConstant(20776));
            this.statusLabel2.Spring = true;
            // 
            // PaymentProfileForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(IntConstants.GetFloat(20784), IntConstants.GetFloat(20788));
            this.AutoScaleMode = (System.Windows.Forms.AutoScaleMode)IntConstants.GetConstant(20792);
            this.ClientSize = new System.Drawing.Size(IntConstants.GetConstant(20796), IntConstants.GetConstant(20800));
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.exitButton);
            this.Controls.Add(this.removeButton);
            this.Controls.Add(this.addButton);
            this.Controls.Add(this.profileListBox);
            this.Controls.Add(this.messageLabel);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = StringResources.GetTranslatedValue(57908);
            this.ShowInTaskbar = false;
            this.StartPosition = (System.Windows.Forms.FormStartPosition)IntConstants.GetConstant(20816);
            this.Text = StringResources.GetTranslatedValue(57949);
            this.Load += new System.EventHandler(this.PaymentProfileForm_Load);
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label messageLabel;
        private System.Windows.Forms.ListBox profileListBox;
        private System.Windows.Forms.Button addButton;
        private System.Windows.Forms.Button removeButton;
        private System.Windows.Forms.Button exitButton;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripStatusLabel statusLabel;
        private System.Windows.Forms.ToolStripStatusLabel statusLabel2;
    }
}
