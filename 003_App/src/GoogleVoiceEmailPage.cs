/*
 * A wizard page that collects a Gmail username and exposes it through GoogleVoiceEmail.
 * OnSetActive enables Back and Next and focuses the text box, and OnWizardNext checks the entry
 * before the wizard advances.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Wizard.UI;

namespace App
{
	public class GoogleVoiceEmailPage : InternalWizardPage
	{
		private System.ComponentModel.IContainer components = null;

		public string GoogleVoiceEmail {get; private set;}
		private TextBox txtGoogleVoiceEmail;
		private Label messageLabel;
		private Label detailLabel;

		public GoogleVoiceEmailPage(): base()
		{
			InitializeComponent();
		}

		public override void OnSetActive(CancelEventArgs e)
		{
			SetWizardButtons(WizardButtons.Back | WizardButtons.Next);
			txtGoogleVoiceEmail.Focus();
		}

		public override void OnWizardNext(WizardPageEventArgs e)
		{
			string email = txtGoogleVoiceEmail.Text;
			// Empty text and the literal "Gmail Username" both count as no entry, so the user is
			// asked to confirm skipping.
			if (email == "" || email=="Gmail Username")
			{
				DialogResult Result = MessageBox.Show(this, "No GMail username has been entered. If you don't add one now you will have to come back to this dialog box to do it later." + Environment.NewLine + Environment.NewLine + "Are you sure you don't want to add it now?", Application.ProductName,
						MessageBoxButtons.YesNo, MessageBoxIcon.Warning);

				// Any answer but Yes cancels the move and keeps the user on this page.
				e.Cancel = Result != DialogResult.Yes;
			}
			else
			{
				// The property is set only here, so a skipped page leaves it unchanged.
				GoogleVoiceEmail = email;
			}
		}

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

		void InitializeComponent()
		{
			this.txtGoogleVoiceEmail = new System.Windows.Forms.TextBox();
			this.messageLabel = new System.Windows.Forms.Label();
			this.detailLabel = new System.Windows.Forms.Label();
			this.SuspendLayout();

			//
			// Banner
			//
			this.Banner.Size = new System.Drawing.Size(374, 76);
			this.Banner.Subtitle = Resource.GoogleVoiceBanner;
			this.Banner.Title = Resource.GoogleVoice;

			//
			// txtGoogleVoiceEmail
			//
			this.txtGoogleVoiceEmail.Location = new System.Drawing.Point(144, 104);
			this.txtGoogleVoiceEmail.Name = "txtGoogleVoiceEmail";
			this.txtGoogleVoiceEmail.Size = new System.Drawing.Size(176, 26);
			this.txtGoogleVoiceEmail.TabIndex = 1;

			//
			// messageLabel
			//
			this.messageLabel.AllowDrop = true;
			this.messageLabel.Location = new System.Drawing.Point(29, 104);
			this.messageLabel.Name = "messageLabel";
			this.messageLabel.Size = new System.Drawing.Size(110, 51);
			this.messageLabel.Text = Resource.LabelGoogleVoiceEmail;
			this.messageLabel.TabIndex = (int)(0);
			this.messageLabel.Font = new Font(Resource.FontTypeface, (float)(11.0F), (System.Drawing.FontStyle)(System.Drawing.FontStyle.Regular), (System.Drawing.GraphicsUnit)(System.Drawing.GraphicsUnit.Point), ((byte)(0)));
			this.messageLabel.ForeColor = System.Drawing.SystemColors.ControlText;

			//
			// detailLabel
			//
			this.detailLabel.AllowDrop = true;
			this.detailLabel.Location = new System.Drawing.Point(29, 159);
			this.detailLabel.Name = "detailLabel";
			this.detailLabel.Size = new System.Drawing.Size(110, 51);
			this.detailLabel.TabIndex = (int)(2);
			this.detailLabel.Text = Resource.LabelGoogleVoicePassword;
			this.detailLabel.Font = new Font(Resource.FontTypeface, (float)(11.0F), (System.Drawing.FontStyle)(System.Drawing.FontStyle.Regular), (System.Drawing.GraphicsUnit)(System.Drawing.GraphicsUnit.Point), ((byte)(0)));
			this.detailLabel.ForeColor = System.Drawing.SystemColors.GrayText;

			//
			// GoogleVoiceEmailPage
			//
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.SystemColors.Window;

			this.Controls.Add(this.detailLabel);
			this.Controls.Add(this.txtGoogleVoiceEmail);
			this.Controls.Add(this.messageLabel);
			this.Name = "GoogleVoice";
			this.Size = new System.Drawing.Size(374, 214);
			this.Controls.SetChildIndex(this.Banner, 0);
			this.Controls.SetChildIndex(this.messageLabel, 1);
			this.Controls.SetChildIndex(this.txtGoogleVoiceEmail, 2);
			this.Controls.SetChildIndex(this.detailLabel, 3);

			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
