/*
 * Shows a summary of the user's entered details and, when Next is pressed, sends them to a
 * registration service on a background thread. Each time the page becomes active, it copies the
 * user creation page's model into the document's store and fills the summary labels from it.
 * Pressing Next creates a RegistrationOperation and hands it to the progress page. The operation
 * sets its complete, cancelled or error state under a lock and then raises ProgressChanged.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.ServiceModel;
using System.Threading;
using System.Windows.Forms;
using Fenrorix.FenrorixBusinessServices;
using Fenrorix.Ui;
using Wizard.UI;

namespace App
{
	public class RegistrationPage : InternalWizardPage
	{ 
		/// <summary>
		/// Constructing an instance starts the worker thread at once, so creating it is what sends
		/// the request.
		/// </summary>
		private class RegistrationOperation : IProgressWizardPageOperation
		{
			private readonly Document document;

			private bool cancelled;
			private bool complete;
			private Exception error;

			public RegistrationOperation(Document document)
			{
				this.document = document;

				new Thread(Run).Start();
			}

			public float Progress
			{
				// Progress stays at zero; the outcome is reported only through Complete, Cancelled
				// and Error.
				get { return 0.0f; }
			}

			public bool Complete
			{
				get { return complete; }
			}

			public bool Cancelled
			{
				get { return cancelled; }
			}

			public Exception Error
			{
				get { return error; }
			}

			public void Cancel()
			{
				// Run and Cancel check each other's flags under the same lock, so at most one of
				// cancelled, complete and error ever gets set.
				lock (this)
				{
					if (!complete && error == null)
						cancelled = true;
				}

				// Raised on the caller's thread, whether or not the cancel took effect.
				OnProgressChanged();
			}

			private void Run()
			{
				try
				{
					CompanyRegistrationInformation companyInformation = 
						new CompanyRegistrationInformation
					{
						Title = document.Title,
						Author = document.Author,
						Body = document.Body,
						Footer = document.Footer,
						ProductId = IntConstants.GetConstant(25852)
					};

					AppSettings settings = document.Store;

					UserInformation userInformation =
						new UserInformation
					{
						LoginName = settings.Setting06,
						FirstName = settings.Setting03,
						LastName = settings.Setting04,
						DisplayName = settings.Setting06,
						Password = settings.Setting02,
						Address = settings.Setting07,
						City = settings.Setting08,
						Country = settings.Setting11,
						Email = settings.Setting12,
						ProductId = IntConstants.GetConstant(25856)
					};

					// This call blocks the worker thread. A FaultException carrying
					// ExceptionDetail is translated by ServiceErrors; any other exception is
					// replaced by a fixed message.
					Program.Services.RegisterUserAndCompany(companyInformation, userInformation);

					lock (this)
					{
						if (!cancelled)
							complete = true;
					}
				}
				catch (FaultException<ExceptionDetail> fault)
				{
					lock (this)
					{
						if (!cancelled)
							error = ServiceErrors.Translate(fault);
					}
				}
				catch (Exception exception)
				{
					lock (this)
					{
						if (!cancelled)
						{
							// Only an exact match of this message text gets the specific error;
							// anything else becomes the generic one.
							if (exception.Message == "Wait for Server to be initialized.")
								error = new Exception("Server failed to initialize, please check if the Fenrorix Florida License Manager service is running.");
							else
								error = new Exception("Internal Server Error.");
						}
					}
				}

				// When cancelled, the worker raises nothing, because Cancel has already raised the
				// event itself.
				if (!cancelled)
					OnProgressChanged();
			}

			/// <summary>
			/// Handlers run on the calling thread, which is the worker thread when called from Run.
			/// </summary>
			private void OnProgressChanged()
			{
				if (ProgressChanged != null)
					ProgressChanged(this, System.EventArgs.Empty);
			}

			public event ProgressWizardPageOperationEventHandler ProgressChanged;
		}
		private UserCreationPage userCreationPage;
		private readonly Document document;
		private ProgressWizardPage progressPage;

		private Label infoLabel1;
		private Label setting04Label;
		private Label infoLabel2;
		private Label setting06Label;
		private Label setting01Label;
		private Label titleCaptionLabel;
		private Label titleLabel;
		private Label infoLabel3;
		private Label setting03Label;
		private Label messageLabel;

		private RegistrationPage.RegistrationOperation operation = null;
		private IContainer components = null;

		public RegistrationPage(

			UserCreationPage userCreationPage,
			ProgressWizardPage progressPage,
			Document document)
		{
			InitializeComponent();
			this.document = document;
			this.userCreationPage = userCreationPage;
			this.progressPage = progressPage;
		}

		void DisplaySummary()
		{
			titleLabel.Text = document.Title;
			setting03Label.Text = document.Store.Setting03;
			setting04Label.Text = document.Store.Setting04;
			setting06Label.Text = document.Store.Setting06;
			setting01Label.Text = document.Store.Setting01;
		}

		public override void OnSetActive(CancelEventArgs e)
		{
			SetWizardButtons(WizardButtons.Back);
			base.OnSetActive(e);
		}

		public override void OnWizardNext(WizardPageEventArgs e)
		{
			// Each press of Next builds a new operation, so a new thread and request; the earlier
			// operation is replaced without being cancelled.
			operation = new RegistrationPage.RegistrationOperation(document);

			progressPage.Initialize(
				ResourceStrings.GetString(54634), "", 
				ResourceStrings.GetString(54657), operation);	

			base.OnWizardNext(e);
		}

		void RegistrationPage_SetActive(object sender, 
			CancelEventArgs e)
		{
			// Runs on every SetActive, so the summary and the later registration use the current
			// model of the user creation page.
			document.Store = userCreationPage.Model;
			DisplaySummary();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}

			base.Dispose(disposing);
		}

		/// <summary>
		/// Each SetChildIndex call moves its control to position 3, so a later call pushes the
		/// earlier ones back one place.
		/// </summary>
		private void InitializeComponent()
		{
			messageLabel = new Label();
			setting03Label = new Label();
			infoLabel1 = new Label();
			setting04Label = new Label();
			infoLabel2 = new Label();
			setting06Label = new Label();
			setting01Label = new Label();
			infoLabel3 = new Label();
			titleLabel = new Label();
			titleCaptionLabel = new Label();

			SuspendLayout();
			Banner.Size = new Size(84, 84);
			Banner.Subtitle = ResourceStrings.GetString(54787);
			Banner.Title = ResourceStrings.GetString(54917);
			messageLabel.AutoSize = false;
			messageLabel.Location = new Point(16, 24);
			messageLabel.Name = ResourceStrings.GetString(2162);
			messageLabel.Size = new Size(416, 16);
			messageLabel.TabIndex = IntConstants.GetConstant(18640);
			messageLabel.Text = ResourceStrings.GetString(54958);
			setting03Label.AutoSize = false;
			setting03Label.Location = new Point(92, 48);
			setting03Label.Name = ResourceStrings.GetString(54981);
			setting03Label.Size = new Size(160, 16);
			setting03Label.TabIndex = IntConstants.GetConstant(18664);
			setting03Label.Text = ResourceStrings.GetString(2448);
			infoLabel1.AutoSize = false;
			infoLabel1.Location = new Point(92, 64);
			infoLabel1.Name = ResourceStrings.GetString(2925);
			infoLabel1.Size = new Size(160, 16);
			infoLabel1.TabIndex = IntConstants.GetConstant(18688);
			infoLabel1.Text = ResourceStrings.GetString(55020);
			setting04Label.AutoSize = false;
			setting04Label.Location = new Point(92, 80);
			setting04Label.Name = ResourceStrings.GetString(55041);
			setting04Label.Size = new Size(160, 16);
			setting04Label.TabIndex = IntConstants.GetConstant(18712);
			setting04Label.Text = ResourceStrings.GetString(10078);
			infoLabel2.AutoSize = false;
			infoLabel2.Location = new Point(92, 96);
			infoLabel2.Name = ResourceStrings.GetString(27799);
			infoLabel2.Size = new Size(160, 16);
			infoLabel2.TabIndex = IntConstants.GetConstant(18736);
			infoLabel2.Text = ResourceStrings.GetString(55078);
			setting06Label.AutoSize = false;
			setting06Label.Location = new Point(92, 112);
			setting06Label.Name = ResourceStrings.GetString(55091);
			setting06Label.Size = new Size(160, 16);
			setting06Label.TabIndex = IntConstants.GetConstant(18760);
			setting06Label.Text = ResourceStrings.GetString(18504);
			setting01Label.AutoSize = false;
			setting01Label.Location = new Point(92, 128);
			setting01Label.Name = ResourceStrings.GetString(55122);
			setting01Label.Size = new Size(160, 16);
			setting01Label.TabIndex = IntConstants.GetConstant(18784);
			setting01Label.Text = ResourceStrings.GetString(28330);
			setting01Label.UseMnemonic = false;
			infoLabel3.AutoSize = false;
			infoLabel3.Location = new Point(92, 176);
			infoLabel3.Name = ResourceStrings.GetString(23550);
			infoLabel3.Size = new Size(160, 16);
			infoLabel3.TabIndex = IntConstants.GetConstant(18812);
			infoLabel3.Text = ResourceStrings.GetString(55159);
			infoLabel3.UseMnemonic = false;
			titleLabel.AutoSize = false;
			titleLabel.Location = new Point(92, 192);
			titleLabel.Name = ResourceStrings.GetString(55178);
			titleLabel.Size = new Size(160, 16);
			titleLabel.TabIndex = IntConstants.GetConstant(18840);
			titleLabel.Text = ResourceStrings.GetString(55221);
			titleCaptionLabel.AutoSize = false;
			titleCaptionLabel.Location = new Point(16, 192);
			titleCaptionLabel.Name = ResourceStrings.GetString(55234);
			titleCaptionLabel.Size = new Size(64, 16);
			titleCaptionLabel.TabIndex = IntConstants.GetConstant(18864);
			titleCaptionLabel.Text = ResourceStrings.GetString(54300);
			Controls.Add(titleLabel);
			Controls.Add(titleCaptionLabel);
			Controls.Add(setting01Label);
			Controls.Add(infoLabel3);
			Controls.Add(setting06Label);
			Controls.Add(infoLabel2);
			Controls.Add(infoLabel1);
			Controls.Add(setting04Label);
			Controls.Add(setting03Label);
			Controls.Add(messageLabel);
			Name = ResourceStrings.GetString(55249);
			Size = new Size(32, 32);
			SetActive += new CancelEventHandler(RegistrationPage_SetActive);
			Controls.SetChildIndex(messageLabel, 3);
			Controls.SetChildIndex(setting03Label, 3);
			Controls.SetChildIndex(setting04Label, 3);
			Controls.SetChildIndex(infoLabel1, 3);
			Controls.SetChildIndex(infoLabel2, 3);
			Controls.SetChildIndex(setting06Label, 3);
			Controls.SetChildIndex(Banner, 3);
			Controls.SetChildIndex(infoLabel3, 3);
			Controls.SetChildIndex(setting01Label, 3);
			Controls.SetChildIndex(titleCaptionLabel, 3);
			Controls.SetChildIndex(titleLabel, 3);
			ResumeLayout(false);
			PerformLayout();
		}
	}
}
