namespace Fenrorix.Ui
{
    partial class ProgressWizardPage
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.Label m_LblStatus;
        private System.Windows.Forms.ProgressBar m_Progress;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Web Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.m_LblStatus = new System.Windows.Forms.Label();
            this.m_Progress = new System.Windows.Forms.ProgressBar();
            this.SuspendLayout();
            // 
            // m_LblStatus
            // 
            this.m_LblStatus.Location = new System.Drawing.Point(4, 60);
            this.m_LblStatus.Name = "m_LblStatus";
            this.m_LblStatus.Size = new System.Drawing.Size(541, 17);
            this.m_LblStatus.TabIndex = 12;
            this.m_LblStatus.Text = "Processing. Please wait . . .";
            // 
            // m_Progress
            // 
            this.m_Progress.Location = new System.Drawing.Point(4, 81);
            this.m_Progress.Name = "m_Progress";
            this.m_Progress.Size = new System.Drawing.Size(710, 28);
            this.m_Progress.TabIndex = 13;
            // 
            // ProgressWizardPage
            // 
            this.Controls.Add(this.m_LblStatus);
            this.Controls.Add(this.m_Progress);
            this.Name = "ProgressWizardPage";
            this.Size = new System.Drawing.Size(718, 330);
            this.Controls.SetChildIndex(this.Banner, 0);
            this.Controls.SetChildIndex(this.m_Progress, 0);
            this.Controls.SetChildIndex(this.m_LblStatus, 0);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
