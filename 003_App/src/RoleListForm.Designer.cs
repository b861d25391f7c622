namespace App
{
    partial class RoleListForm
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
            this.m_editLV = new System.Windows.Forms.ListBox();
            this.SuspendLayout();
            // 
            // m_editLV
            // 
            this.m_editLV.FormattingEnabled = true;
            this.m_editLV.Location = new System.Drawing.Point(0, 0);
            this.m_editLV.Name = "m_editLV";
            this.m_editLV.Size = new System.Drawing.Size(283, 79);
            this.m_editLV.TabIndex = 0;
            // 
            // MyForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.ClientSize = new System.Drawing.Size(286, 84);
            this.ControlBox = false;
            this.Controls.Add(this.m_editLV);
            this.Name = "MyForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Make Selection";
            this.Closed += new System.EventHandler(this.MyForm_Closed);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.ListBox m_editLV;
    }
}
