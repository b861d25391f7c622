/*
 * Shows a progress window while a document index is built and a PDF is written on a separate
 * thread. Load fills the path labels and starts a worker thread running CreatePdf, which builds an
 * SSDocumentIndex, stores it in the controller, then calls the writer and keeps its log. The
 * writer's Started, Progress and Complete events are raised on that worker thread and are queued
 * onto the UI thread with BeginInvoke, where they update the progress bar and labels. The flags
 * cancelled, finished, closeRequested and printWhenFinished are shared between the stop button,
 * the writer events and the closing handler. They decide whether updates are ignored, whether the
 * form closes itself, and whether the print dialog follows.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.IO;
using System.Threading;
using Fenrorix;

namespace App
{
	class PdfIndexForm : Form
	{
		SsnLookupForm parentForm;
		AppController controller;
		SSPdfWriter pdfWriter;
		/// <summary>
		/// Kept so FormClosing can abort and join it while a write may still be running.
		/// </summary>
		System.Threading.Thread workerThread;
		/// <summary>
		/// Read when writing finishes to decide whether to open the print dialog. FormClosing
		/// overwrites it while its confirmation box is open and sets it again afterwards.
		/// </summary>
		bool printWhenFinished;
		bool finished;
		bool cancelled;
		/// <summary>
		/// Set by FormClosing so that a writer event already queued closes the controller and the
		/// form instead of updating controls.
		/// </summary>
		bool closeRequested;
		bool writerOption;
		System.ComponentModel.IContainer components = null;
		System.Windows.Forms.Button cancelButton;
		System.Windows.Forms.Label messageLabel;
		System.Windows.Forms.Label statusLabel;
		System.Windows.Forms.ProgressBar progressBar;
		System.Windows.Forms.GroupBox pathsGroupBox;
		System.Windows.Forms.Label sourcePathLabel;
		System.Windows.Forms.Label sourceCaptionLabel;
		System.Windows.Forms.Label outputPathLabel;
		System.Windows.Forms.Label outputCaptionLabel;
		System.Windows.Forms.Label documentNameLabel;
		System.Windows.Forms.Label documentCaptionLabel;
		System.Windows.Forms.Button stopButton;
		System.Windows.Forms.Label pageCountLabel;
		/// <summary>
		/// Started gets two handlers, and multicast delegates run in subscription order, so the
		/// maximum update is queued before the start-of-writing reset. Events can fire only after
		/// Load starts the worker, which is after InitializeComponent has created the controls.
		/// </summary>
		public PdfIndexForm(SsnLookupForm parentForm, AppController controller, bool writerOption)
		{
			// 
			// Fields initialisation
			// 
			printWhenFinished = IntConstants.GetConstant(8520) != 0;
			finished = IntConstants.GetConstant(8524) != 0;
			cancelled = IntConstants.GetConstant(8528) != 0;
			closeRequested = IntConstants.GetConstant(8532) != 0;
			this.parentForm = parentForm;
			this.controller = controller;
			this.writerOption = writerOption;
			pdfWriter = new SSPdfWriter();
			pdfWriter.Started += new System.EventHandler(OnPagesCounted);
			pdfWriter.Progress += new System.EventHandler(OnPageWritten);
			pdfWriter.Complete += new System.EventHandler(OnWritingFinished);
			pdfWriter.Started += new System.EventHandler(OnWritingStarted);
			this.InitializeComponent();
		}

		// 
		// Public Method Finish
		// 
		public void Finish(Form form)
		{
			// The controller is closed before the next form is shown as a child and this one
			// closes.
			controller.Close();
			parentForm.ShowAsChild(form);
			base.Close();
		}

		// 
		// Private Method OnPagesCounted
		// 
		void OnPagesCounted(object sender, EventArgs e)
		{
			// The writer raises events on the worker thread. BeginInvoke queues the update without
			// blocking the writer, and the wrapper ignores the EventArgs.Empty state it is given.
			if (InvokeRequired)
			{
				BeginInvoke(new System.Action<object>(UpdateMaximumInvoked), new object[] { EventArgs.Empty });
			}
			else
			{
				UpdateMaximum();
			}
		}

		// 
		// Private Method UpdateMaximum
		// 
		void UpdateMaximum()
		{
			if (!cancelled)
			{
				// Skipped after Stop, so a late event does not resize the bar once the user has
				// cancelled.
				progressBar.Maximum = pdfWriter.TotalImageCount;
			}
		}

		// 
		// Private Method OnWritingFinished
		// 
		void OnWritingFinished(object sender, EventArgs e)
		{
			if (InvokeRequired)
			{
				BeginInvoke(new System.Action<object>(HandleWritingFinishedInvoked), new object[] { EventArgs.Empty });
			}
			else HandleWritingFinished();
		}

		// 
		// Private Method HandleWritingFinished
		// 
		void HandleWritingFinished()
		{
			if (closeRequested)
			{
				controller.Close();
				base.Close();
			}
			else
			{
				// The flag is checked first by FormClosing, which changes how a later close,
				// including the one in ShowPrintDialog, is handled.
				finished = IntConstants.GetConstant(7932) != 0;
				if (printWhenFinished) ShowPrintDialog();
			}
		}

		// 
		// Private Method OnWritingStarted
		// 
		void OnWritingStarted(object sender, EventArgs e)
		{
			if (InvokeRequired)
			{
				BeginInvoke(new System.Action<object>(HandleWritingStartedInvoked), new object[] { EventArgs.Empty });
			}
			else HandleWritingStarted();
		}

		// 
		// Private Method HandleWritingStarted
		// 
		void HandleWritingStarted()
		{
			if (closeRequested)
			{
				controller.Close();
				base.Close();
			}
			else
			{
				// The status text, page count and bar value are reset when writing begins, and
				// cancelButton's enabled state is set from a constant.
				statusLabel.Text = StringResources.GetString(23100);
				pageCountLabel.Text = "";
				progressBar.Value = IntConstants.GetConstant(7944);
				cancelButton.Enabled = IntConstants.GetConstant(7948) != 0;
			}
		}

		// 
		// Private Method OnPageWritten
		// 
		void OnPageWritten(object sender, EventArgs e)
		{
			if (InvokeRequired)
			{
				BeginInvoke(new System.Action<object>(UpdatePageProgressInvoked), new object[] { EventArgs.Empty });
			}
			else
			{
				UpdatePageProgress();
			}
		}

		// 
		// Private Method UpdatePageProgress
		// 
		void UpdatePageProgress()
		{
			if (cancelled) return;
			// OverallImageIndex counts images across all files, while CurrentImageIndex, shown
			// with a constant offset, counts within the current file, whose name is truncated for
			// display.
			progressBar.Value = pdfWriter.OverallImageIndex;
			statusLabel.Text = string.Format(StringResources.GetString(23115), DocumentHelpers.TruncateText(pdfWriter.CurrentFile, IntConstants.GetConstant(7960), IntConstants.GetConstant(7964)), (object)(pdfWriter.CurrentImageIndex + IntConstants.GetConstant(7968)), (object)pdfWriter.TotalImageCount);
			// One of two resource strings is chosen, depending on whether the overall count equals
			// a constant, and is placed after the count.
			pageCountLabel.Text = string.Format(StringResources.GetString(23170), (object)pdfWriter.OverallImageIndex, pdfWriter.OverallImageIndex != IntConstants.GetConstant(7972) ? StringResources.GetString(4871) : StringResources.GetString(4884));
		}

		// 
		// Private Method PdfIndexForm_Load
		// 
		void PdfIndexForm_Load(object sender, EventArgs e)
		{
			Program.ShowForm(this);
			Cursor = Cursors.WaitCursor;
			InitializeProgress();
		}

		// 
		// Private Method InitializeProgress
		// 
		void InitializeProgress()
		{
			// Only the file name of the document and the folder of the full output path are shown,
			// each truncated by DocumentHelpers.
			documentNameLabel.Text = DocumentHelpers.TruncateText(Path.GetFileName(controller.DocumentPath), IntConstants.GetConstant(7976), IntConstants.GetConstant(7980));
			outputPathLabel.Text = DocumentHelpers.TruncateText(Path.GetDirectoryName(Path.GetFullPath(controller.FileName)), IntConstants.GetConstant(7984), IntConstants.GetConstant(7988));
			sourcePathLabel.Text = DocumentHelpers.TruncateText(controller.SourcePath, IntConstants.GetConstant(7992), IntConstants.GetConstant(7996));
			statusLabel.Text = StringResources.GetString(23199);
			// The worker must start after the labels are filled. CreatePdf then runs the whole
			// index-and-write sequence off the UI thread.
			workerThread = new Thread(new ThreadStart(CreatePdf));
			workerThread.Start();
		}

		// 
		// Private Method BuildDocumentIndex
		// 
		bool BuildDocumentIndex()
		{
			try
			{
				// Runs on the worker thread. The index must be stored in the controller before
				// CreatePdf passes it to WritePdf.
				SSDocumentIndex docIndex = new SSDocumentIndex(controller.Document, controller.Source, IntConstants.GetConstant(8000) != 0, null);
				controller.DocumentIndex = docIndex;
				return IntConstants.GetConstant(8004) != 0;
			}
			catch (Exception error)
			{
				// Here the exception is caught on the worker thread, so the message box is queued
				// to the UI thread. The closure keeps the caught error.
				if (InvokeRequired)
				{
					BeginInvoke(new System.Action<object>(delegate(object state) { ShowIndexError(error); }), new object[] { EventArgs.Empty });
				}
				else ShowIndexError(error);
				return IntConstants.GetConstant(8016) != 0;
			}
		}

		// 
		// Private Method ShowIndexError
		// 
		void ShowIndexError(Exception error)
		{
			MessageBox.Show(this, string.Format(StringResources.GetString(23224), error.GetType().Name, error.Message, error.StackTrace), StringResources.GetString(333), (MessageBoxButtons)IntConstants.GetConstant(8020), (MessageBoxIcon)IntConstants.GetConstant(8024));
			parentForm.ShowAsChild(this);
		}

		// 
		// Private Method CreatePdf
		// 
		void CreatePdf()
		{
			// The boolean result is compared as 0 or 1 with a constant. On a match, no PDF is
			// written.
			if ((BuildDocumentIndex() ? 1 : 0) == IntConstants.GetConstant(8028)) return;
			// WritePdf runs synchronously on the worker thread and raises the progress events
			// while it runs. Its return value is kept as the controller's BuildPdfLog.
			controller.BuildPdfLog = pdfWriter.WritePdf(controller.DocumentIndex, controller.FileName, null, controller.Source, writerOption);
		}

		// 
		// Private Method stopButton_Click
		// 
		void stopButton_Click(object sender, EventArgs e)
		{
			// cancelled is set before CancelWrite so progress events still queued are dropped by
			// UpdateMaximum and UpdatePageProgress.
			cancelled = IntConstants.GetConstant(8032) != 0;
			pdfWriter.CancelWrite();
		}

		// 
		// Private Method cancelButton_Click
		// 
		void cancelButton_Click(object sender, EventArgs e)
		{
			parentForm.ShowAsChild(this);
		}

		// 
		// Private Method ShowPrintDialog
		// 
		void ShowPrintDialog()
		{
			// The written file is reopened in the controller before the print dialog, which shares
			// the same controller and owner, is created.
			controller.Open(controller.FileName);
			PrintToPPDlg dialog = new PrintToPPDlg(parentForm, controller);
			dialog.Owner = Owner;
			dialog.Visible = IntConstants.GetConstant(8036) != 0;
			// This Close raises FormClosing again, where the finished flag is checked first.
			base.Close();
		}

		// 
		// Private Method PdfIndexForm_FormClosing
		// 
		void PdfIndexForm_FormClosing(object sender, FormClosingEventArgs e)
		{
			// The close reason is compared with a constant, and a match decides whether the rest
			// of the handler runs at all.
			if (((int)e.CloseReason == IntConstants.GetConstant(8040) ? 1 : 0) == IntConstants.GetConstant(8044)) return;
			if (finished)
			{
				e.Cancel = IntConstants.GetConstant(8048) != 0;
				return;
			}
			printWhenFinished = IntConstants.GetConstant(8052) != 0;
			DialogResult result = MessageBox.Show(this, StringResources.GetString(17750), StringResources.GetString(1597), (MessageBoxButtons)IntConstants.GetConstant(8056), (MessageBoxIcon)IntConstants.GetConstant(8060));
			if (((int)result == IntConstants.GetConstant(8064) ? 1 : 0) == IntConstants.GetConstant(8068))
			{
				e.Cancel = IntConstants.GetConstant(8072) != 0;
				// If writing finished while the confirmation box was open, the print dialog is
				// opened here. HandleWritingFinished saw the printWhenFinished value that was set
				// for the prompt.
				if (finished)
				{
					ShowPrintDialog();
				}
				printWhenFinished = IntConstants.GetConstant(8076) != 0;
			}
			else
			{
				// When the writer may still be running, it is told to cancel and its thread is
				// aborted and waited for, so the controller is closed only once no worker uses
				// it. closeRequested also lets any event already queued close the form.
				if ((finished ? IntConstants.GetConstant(8084) : ((cancelled ? 1 : 0) == IntConstants.GetConstant(8080) ? 1 : 0)) != 0)
				{
					closeRequested = IntConstants.GetConstant(8088) != 0;
					e.Cancel = IntConstants.GetConstant(8092) != 0;
					pdfWriter.CancelWrite();
					workerThread.Abort();
					workerThread.Join();
				}
				controller.Close();
				base.Close();
			}
		}

		// 
		// Private Method PdfIndexForm_FormClosed
		// 
		void PdfIndexForm_FormClosed(object sender, FormClosedEventArgs e)
		{
			// After the window closes, the form is passed to Program.ActivateForm.
			Program.ActivateForm(this);
		}

		// 
		// PdfIndexForm.Dispose
		// 
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		// 
		// PdfIndexForm.InitializeComponent
		// 
		void InitializeComponent()
		{
			this.cancelButton = new System.Windows.Forms.Button();
			this.messageLabel = new System.Windows.Forms.Label();
			this.statusLabel = new System.Windows.Forms.Label();
			this.progressBar = new System.Windows.Forms.ProgressBar();
			this.pathsGroupBox = new System.Windows.Forms.GroupBox();
			this.sourcePathLabel = new System.Windows.Forms.Label();
			this.sourceCaptionLabel = new System.Windows.Forms.Label();
			this.outputPathLabel = new System.Windows.Forms.Label();
			this.outputCaptionLabel = new System.Windows.Forms.Label();
			this.documentNameLabel = new System.Windows.Forms.Label();
			this.documentCaptionLabel = new System.Windows.Forms.Label();
			this.stopButton = new System.Windows.Forms.Button();
			this.pageCountLabel = new System.Windows.Forms.Label();
			this.pathsGroupBox.SuspendLayout();
			this.SuspendLayout();
			// 
			// cancelButton
			// 
			this.cancelButton.Anchor = (System.Windows.Forms.AnchorStyles)IntConstants.GetConstant(8100);
			this.cancelButton.Enabled = IntConstants.GetConstant(8104) != 0;
			this.cancelButton.Location = new System.Drawing.Point(IntConstants.GetConstant(8108), IntConstants.GetConstant(8112));
			this.cancelButton.Name = StringResources.GetString(17960);
			this.cancelButton.Size = new System.Drawing.Size(IntConstants.GetConstant(8116), IntConstants.GetConstant(8120));
			this.cancelButton.TabIndex = IntConstants.GetConstant(8124);
			this.cancelButton.Text = StringResources.GetString(17981);
			this.cancelButton.UseVisualStyleBackColor = IntConstants.GetConstant(8128) != 0;
			this.cancelButton.Click += new System.EventHandler(this.cancelButton_Click);
			// 
			// messageLabel
			// 
			this.messageLabel.AutoSize = IntConstants.GetConstant(8132) != 0;
			this.messageLabel.Font = new System.Drawing.Font(StringResources.GetString(18463), IntConstants.GetFloatConstant(8136), (System.Drawing.FontStyle)IntConstants.GetConstant(8140), (System.Drawing.GraphicsUnit)IntConstants.GetConstant(8144), (byte)IntConstants.GetConstant(8148));
			this.messageLabel.Location = new System.Drawing.Point(IntConstants.GetConstant(8152), IntConstants.GetConstant(8156));
			this.messageLabel.Name = StringResources.GetString(2162);
			this.messageLabel.Size = new System.Drawing.Size(IntConstants.GetConstant(8160), IntConstants.GetConstant(8164));
			this.messageLabel.TabIndex = IntConstants.GetConstant(8168);
			this.messageLabel.Text = StringResources.GetString(23370);
			// 
			// statusLabel
			// 
			this.statusLabel.AutoSize = IntConstants.GetConstant(8172) != 0;
			this.statusLabel.Location = new System.Drawing.Point(IntConstants.GetConstant(8176), IntConstants.GetConstant(8180));
			this.statusLabel.Name = StringResources.GetString(23439);
			this.statusLabel.Size = new System.Drawing.Size(IntConstants.GetConstant(8184), IntConstants.GetConstant(8188));
			this.statusLabel.TabIndex = IntConstants.GetConstant(8192);
			this.statusLabel.Text = StringResources.GetString(23100);
			// 
			// progressBar
			// 
			this.progressBar.Anchor = (System.Windows.Forms.AnchorStyles)IntConstants.GetConstant(8196);
			this.progressBar.Location = new System.Drawing.Point(IntConstants.GetConstant(8200), IntConstants.GetConstant(8204));
			this.progressBar.Name = StringResources.GetString(4097);
			this.progressBar.Size = new System.Drawing.Size(IntConstants.GetConstant(8208), IntConstants.GetConstant(8212));
			this.progressBar.TabIndex = IntConstants.GetConstant(8216);
			// 
			// pathsGroupBox
			// 
			this.pathsGroupBox.Anchor = (System.Windows.Forms.AnchorStyles)IntConstants.GetConstant(8220);
			this.pathsGroupBox.Controls.Add(this.sourcePathLabel);
			this.pathsGroupBox.Controls.Add(this.sourceCaptionLabel);
			this.pathsGroupBox.Controls.Add(this.outputPathLabel);
			this.pathsGroupBox.Controls.Add(this.outputCaptionLabel);
			this.pathsGroupBox.Controls.Add(this.documentNameLabel);
			this.pathsGroupBox.Controls.Add(this.documentCaptionLabel);
			this.pathsGroupBox.Location = new System.Drawing.Point(IntConstants.GetConstant(8224), IntConstants.GetConstant(8228));
			this.pathsGroupBox.Name = StringResources.GetString(18329);
			this.pathsGroupBox.Size = new System.Drawing.Size(IntConstants.GetConstant(8232), IntConstants.GetConstant(8236));
			this.pathsGroupBox.TabIndex = IntConstants.GetConstant(8240);
			this.pathsGroupBox.TabStop = IntConstants.GetConstant(8244) != 0;
			this.pathsGroupBox.Text = StringResources.GetString(18348);
			// 
			// sourcePathLabel
			// 
			this.sourcePathLabel.AutoSize = IntConstants.GetConstant(8248) != 0;
			this.sourcePathLabel.Location = new System.Drawing.Point(IntConstants.GetConstant(8252), IntConstants.GetConstant(8256));
			this.sourcePathLabel.Name = StringResources.GetString(23472);
			this.sourcePathLabel.Size = new System.Drawing.Size(IntConstants.GetConstant(8260), IntConstants.GetConstant(8264));
			this.sourcePathLabel.TabIndex = IntConstants.GetConstant(8268);
			this.sourcePathLabel.Text = StringResources.GetString(23497);
			// 
			// sourceCaptionLabel
			// 
			this.sourceCaptionLabel.AutoSize = IntConstants.GetConstant(8272) != 0;
			this.sourceCaptionLabel.Font = new System.Drawing.Font(StringResources.GetString(18463), IntConstants.GetFloatConstant(8276), (System.Drawing.FontStyle)IntConstants.GetConstant(8280), (System.Drawing.GraphicsUnit)IntConstants.GetConstant(8284), (byte)IntConstants.GetConstant(8288));
			this.sourceCaptionLabel.Location = new System.Drawing.Point(IntConstants.GetConstant(8292), IntConstants.GetConstant(8296));
			this.sourceCaptionLabel.Name = StringResources.GetString(23550);
			this.sourceCaptionLabel.Size = new System.Drawing.Size(IntConstants.GetConstant(8300), IntConstants.GetConstant(8304));
			this.sourceCaptionLabel.TabIndex = IntConstants.GetConstant(8308);
			this.sourceCaptionLabel.Text = StringResources.GetString(23563);
			// 
			// outputPathLabel
			// 
			this.outputPathLabel.AutoSize = IntConstants.GetConstant(8312) != 0;
			this.outputPathLabel.Location = new System.Drawing.Point(IntConstants.GetConstant(8316), IntConstants.GetConstant(8320));
			this.outputPathLabel.Name = StringResources.GetString(18550);
			this.outputPathLabel.Size = new System.Drawing.Size(IntConstants.GetConstant(8324), IntConstants.GetConstant(8328));
			this.outputPathLabel.TabIndex = IntConstants.GetConstant(8332);
			this.outputPathLabel.Text = StringResources.GetString(23582);
			// 
			// outputCaptionLabel
			// 
			this.outputCaptionLabel.AutoSize = IntConstants.GetConstant(8336) != 0;
			this.outputCaptionLabel.Font = new System.Drawing.Font(StringResources.GetString(18463), IntConstants.GetFloatConstant(8340), (System.Drawing.FontStyle)IntConstants.GetConstant(8344), (System.Drawing.GraphicsUnit)IntConstants.GetConstant(8348), (byte)IntConstants.GetConstant(8352));
			this.outputCaptionLabel.Location = new System.Drawing.Point(IntConstants.GetConstant(8356), IntConstants.GetConstant(8360));
			this.outputCaptionLabel.Name = StringResources.GetString(18504);
			this.outputCaptionLabel.Size = new System.Drawing.Size(IntConstants.GetConstant(8364), IntConstants.GetConstant(8368));
			this.outputCaptionLabel.TabIndex = IntConstants.GetConstant(8372);
			this.outputCaptionLabel.Text = StringResources.GetString(18598);
			// 
			// documentNameLabel
			// 
			this.documentNameLabel.AutoSize = IntConstants.GetConstant(8376) != 0;
			this.documentNameLabel.Location = new System.Drawing.Point(IntConstants.GetConstant(8380), IntConstants.GetConstant(8384));
			this.documentNameLabel.Name = StringResources.GetString(18627);
			this.documentNameLabel.Size = new System.Drawing.Size(IntConstants.GetConstant(8388), IntConstants.GetConstant(8392));
			this.documentNameLabel.TabIndex = IntConstants.GetConstant(8396);
			this.documentNameLabel.Text = StringResources.GetString(23497);
			// 
			// documentCaptionLabel
			// 
			this.documentCaptionLabel.AutoSize = IntConstants.GetConstant(8400) != 0;
			this.documentCaptionLabel.Font = new System.Drawing.Font(StringResources.GetString(18463), IntConstants.GetFloatConstant(8404), (System.Drawing.FontStyle)IntConstants.GetConstant(8408), (System.Drawing.GraphicsUnit)IntConstants.GetConstant(8412), (byte)IntConstants.GetConstant(8416));
			this.documentCaptionLabel.Location = new System.Drawing.Point(IntConstants.GetConstant(8420), IntConstants.GetConstant(8424));
			this.documentCaptionLabel.Name = StringResources.GetString(2925);
			this.documentCaptionLabel.Size = new System.Drawing.Size(IntConstants.GetConstant(8428), IntConstants.GetConstant(8432));
			this.documentCaptionLabel.TabIndex = IntConstants.GetConstant(8436);
			this.documentCaptionLabel.Text = StringResources.GetString(18658);
			// 
			// stopButton
			// 
			this.stopButton.Location = new System.Drawing.Point(IntConstants.GetConstant(8440), IntConstants.GetConstant(8444));
			this.stopButton.Name = StringResources.GetString(23603);
			this.stopButton.Size = new System.Drawing.Size(IntConstants.GetConstant(8448), IntConstants.GetConstant(8452));
			this.stopButton.TabIndex = IntConstants.GetConstant(8456);
			this.stopButton.Text = StringResources.GetString(23624);
			this.stopButton.UseVisualStyleBackColor = IntConstants.GetConstant(8460) != 0;
			this.stopButton.Click += new System.EventHandler(this.stopButton_Click);
			// 
			// pageCountLabel
			// 
			this.pageCountLabel.AutoSize = IntConstants.GetConstant(8464) != 0;
			this.pageCountLabel.Location = new System.Drawing.Point(IntConstants.GetConstant(8468), IntConstants.GetConstant(8472));
			this.pageCountLabel.Name = StringResources.GetString(23633);
			this.pageCountLabel.Size = new System.Drawing.Size(IntConstants.GetConstant(8476), IntConstants.GetConstant(8480));
			this.pageCountLabel.TabIndex = IntConstants.GetConstant(8484);
			this.pageCountLabel.Text = StringResources.GetString(23664);
			// 
			// PdfIndexForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(IntConstants.GetFloatConstant(8488), IntConstants.GetFloatConstant(8492));
			this.AutoScaleMode = (System.Windows.Forms.AutoScaleMode)IntConstants.GetConstant(8496);
			this.BackColor = System.Drawing.SystemColors.Window;
			this.ClientSize = new System.Drawing.Size(IntConstants.GetConstant(8500), IntConstants.GetConstant(8504));
			this.Controls.Add(this.pageCountLabel);
			this.Controls.Add(this.stopButton);
			this.Controls.Add(this.pathsGroupBox);
			this.Controls.Add(this.progressBar);
			this.Controls.Add(this.statusLabel);
			this.Controls.Add(this.messageLabel);
			this.Controls.Add(this.cancelButton);
			this.Name = StringResources.GetString(23695);
			this.StartPosition = (System.Windows.Forms.FormStartPosition)IntConstants.GetConstant(8508);
			this.Text = StringResources.GetString(18730);
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.PdfIndexForm_FormClosing);
			this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.PdfIndexForm_FormClosed);
			this.Load += new System.EventHandler(this.PdfIndexForm_Load);
			this.pathsGroupBox.ResumeLayout(IntConstants.GetConstant(8512) != 0);
			this.pathsGroupBox.PerformLayout();
			this.ResumeLayout(IntConstants.GetConstant(8516) != 0);
			this.PerformLayout();
		}

		// 
		// Private Method UpdateMaximumInvoked
		// 
		void UpdateMaximumInvoked(object state)
		{
			// The four wrappers adapt the parameterless handlers to Action<object> so BeginInvoke
			// can call them. The state argument is unused.
			UpdateMaximum();
		}

		// 
		// Private Method HandleWritingFinishedInvoked
		// 
		void HandleWritingFinishedInvoked(object state)
		{
			HandleWritingFinished();
		}

		// 
		// Private Method HandleWritingStartedInvoked
		// 
		void HandleWritingStartedInvoked(object state)
		{
			HandleWritingStarted();
		}

		// 
		// Private Method UpdatePageProgressInvoked
		// 
		void UpdatePageProgressInvoked(object state)
		{
			UpdatePageProgress();
		}
	}
}
