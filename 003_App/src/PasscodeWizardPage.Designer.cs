using System.ComponentModel;
using System.Windows.Forms;
using Fenrorix.Ui;
using Fenrorix.Converter.LanguageResources;

namespace App
{
    partial class PasscodeWizardPage
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private IContainer components = null;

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

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
        	this.tempPassBanner = new global::System.Windows.Forms.PictureBox();
        	this.txtPasscode = new global::System.Windows.Forms.TextBox();
        	this.messageLabel = new global::System.Windows.Forms.Label();
        	((global::System.ComponentModel.ISupportInitialize)(this.tempPassBanner)).BeginInit();
        	base.SuspendLayout();
        	// 
        	// Banner
        	// 
        	this.Banner.Size = new global::System.Drawing.Size(IntConstants.GetConstant(17692), IntConstants.GetConstant(17696));
        	// 
        	// TempPassBanner
        	// 
        	this.tempPassBanner.ErrorImage = global::App.Properties.Resources.PasscodeBanner;
        	this.tempPassBanner.Image = global::App.Properties.Resources.PasscodeBanner;
        	this.tempPassBanner.InitialImage = null;
        	this.tempPassBanner.Location = new global::System.Drawing.Point(0, 0);
        	this.tempPassBanner.Name = "TempPassBanner";
        	this.tempPassBanner.Size = new global::System.Drawing.Size(601, 55);
        	this.tempPassBanner.SizeMode = global::System.Windows.Forms.PictureBoxSizeMode.CenterImage;
        	this.tempPassBanner.TabIndex = 0;
        	this.tempPassBanner.TabStop = false;
        	// 
        	// txtPasscode
        	// 
        	this.txtPasscode.Location = new global::System.Drawing.Point(42, 60);
        	this.txtPasscode.Name = "txtPasscode";
        	this.txtPasscode.Size = new global::System.Drawing.Size(525, 14);
        	this.txtPasscode.TabIndex = 1;
        	// 
        	// lblPleaseEnterTempPasscode
        	// 
        	this.messageLabel.AutoSize = true;
        	this.messageLabel.Location = new global::System.Drawing.Point(22, 79);
        	this.messageLabel.Name = "lblPleaseEnterTempPasscode";
        	this.messageLabel.Size = new global::System.Drawing.Size(83, 13);
        	this.messageLabel.TabIndex = 2;
        	this.messageLabel.Text = global::Fenrorix.Converter.LanguageResources.Strings.Instance.ProvideTempPasscode;
        	// 
        	// EnterTempPasscode
        	// 
        	this.Controls.Add(this.txtPasscode);
        	this.Controls.Add(this.messageLabel);
        	this.Controls.Add(this.tempPassBanner);
        	base.Name = "EnterTempPasscode";
        	base.Size = new global::System.Drawing.Size(IntConstants.GetConstant(17772), IntConstants.GetConstant(17776));
        	this.SetActive += new global::System.ComponentModel.CancelEventHandler(this.SetupWizardPageOnPageChanging);
        	this.Controls.SetChildIndex(this.Banner, IntConstants.GetConstant(17780));
        	this.Controls.SetChildIndex(this.tempPassBanner, IntConstants.GetConstant(17784));
        	this.Controls.SetChildIndex(this.messageLabel, IntConstants.GetConstant(17788));
        	this.Controls.SetChildIndex(this.txtPasscode, IntConstants.GetConstant(17792));
        	((global::System.ComponentModel.ISupportInitialize)(this.tempPassBanner)).EndInit();
        	base.ResumeLayout(false);
        	base.PerformLayout();
        }

        #endregion
        private System.Windows.Forms.PictureBox tempPassBanner;
        private TextBox txtPasscode;
        private Label messageLabel;
    }

}
