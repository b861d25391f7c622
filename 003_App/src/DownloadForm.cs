namespace App
{
    using Fenrorix.IO;
    using Fenrorix.Ui;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Net;
    using System.Threading;
    using System.Windows.Forms;

    /// <summary>
    /// Window that downloads the given address on a worker thread and can be cancelled; a failed
    /// download shuts the application down only if it was not cancelled first.
    /// </summary>
    public class DownloadForm : Form
    {
        private string url;
        private bool downloading;
        private Button cancelButton;
        private Thread downloadThread;
        private ProgressBar progressBar;
        private IContainer components;
        private WebResponse response;
        private WebRequest request;
        private Label statusLabel;
        private File file;
        private Exception lastError;

        public DownloadForm(string url)
        {
            this.request = null;
            this.response = null;
            this.downloadThread = null;
            this.downloading = IntConstants.GetConstant(0x1a9c) != 0;
            this.components = null;
            this.url = url;
            this.file = File.CreateTemporary();
            this.InitializeComponent();
        }

        private void DownloadForm_Shown(object sender, EventArgs e)
        {
            Program.ShowForm(this);
            // The thread starts on Shown, not in the constructor, so the worker can marshal back
            // with Invoke once the window handle exists.
            this.downloadThread = new Thread(new ThreadStart(this.Download));
            this.downloadThread.Start();
        }

        private void OnDownloadFailed()
        {
            if (this.downloading)
            {
                Program.Shutdown();
            }
        }

        private void Download()
        {
            try
            {
                System.IO.Stream stream;
                this.request = WebRequest.Create(this.url);
                this.response = this.request.GetResponse();
                stream = this.response.GetResponseStream();
                try
                {
                    byte[] buffer = new byte[0x400];
                    int bytesRead = 0;
                    // The bytes read are written to the form's file until Read returns zero.
                    using (FileOutputStream output = this.file.GetOutputStream(System.IO.FileMode.Create))
                    while ((bytesRead = stream.Read(buffer, 0, buffer.Length)) > 0)
                    {
                        output.Write(buffer, 0, bytesRead);
                    }
                }
                finally
                {
                    stream.Close();
                    stream = null;
                }
            }
            catch (WebException exception)
            {
                // A cancel aborts the request, which surfaces here as a WebException; downloading
                // is false by then, so no shutdown follows.
                if (this.downloading == true)
                {
                    this.lastError = exception;
                    // Invoke runs the handler on the UI thread and blocks this worker until it
                    // returns.
                    this.Invoke(new InvokeDelegate(this.OnDownloadFailed));
                }
            }
        }

        private void CancelButton_Click(object sender, EventArgs e)
        {
            DownloadForm downloadForm = this;
            bool lockTaken = false;
            try
            {
                // Locks on the form itself while request and response are torn down.
                Monitor.Enter(downloadForm, ref lockTaken);
                if (this.request != null)
                {
                    this.request.Abort();
                }
                if (this.response != null)
                {
                    this.response.Close();
                }
                this.downloading = false;
            }
            finally
            {
                if (lockTaken)
                {
                    Monitor.Exit(downloadForm);
                }
            }
            // Blocks the UI thread until the worker ends, so the worker must not be waiting on an
            // Invoke at this point.
            this.downloadThread.Join();
        }

        private void DownloadForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            Program.ActivateForm(this);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.cancelButton = new Button();
            this.progressBar = new ProgressBar();
            this.statusLabel = new Label();
            this.SuspendLayout();
            this.cancelButton.Location = new Point(IntConstants.GetConstant(0x1a3c), IntConstants.GetConstant(0x1a40));
            this.cancelButton.Name = StringResources.GetString(0x4c30);
            this.cancelButton.Size = new Size(IntConstants.GetConstant(0x1a44), IntConstants.GetConstant(0x1a48));
            this.cancelButton.TabIndex = IntConstants.GetConstant(0x1a4c);
            this.cancelButton.Text = StringResources.GetString(0x4c45);
            this.cancelButton.UseVisualStyleBackColor = IntConstants.GetConstant(0x1a50) != 0;
            this.cancelButton.Click += new EventHandler(this.CancelButton_Click);
            this.progressBar.Location = new Point(IntConstants.GetConstant(0x1a54), IntConstants.GetConstant(0x1a58));
            this.progressBar.Name = StringResources.GetString(0x4c4e);
            this.progressBar.Size = new Size(IntConstants.GetConstant(0x1a5c), IntConstants.GetConstant(0x1a60));
            this.progressBar.TabIndex = IntConstants.GetConstant(0x1a64);
            this.statusLabel.AutoSize = IntConstants.GetConstant(0x1a68) != 0;
            this.statusLabel.Location = new Point(IntConstants.GetConstant(0x1a6c), IntConstants.GetConstant(0x1a70));
            this.statusLabel.Name = StringResources.GetString(0xfc5);
            this.statusLabel.Size = new Size(IntConstants.GetConstant(0x1a74), IntConstants.GetConstant(0x1a78));
            this.statusLabel.TabIndex = IntConstants.GetConstant(0x1a7c);
            this.statusLabel.Text = StringResources.GetString(0x4c67);
            this.AutoScaleDimensions = new SizeF(IntConstants.GetSingle(0x1a80), IntConstants.GetSingle(0x1a84));
            this.AutoScaleMode = (AutoScaleMode) IntConstants.GetConstant(0x1a88);
            this.ClientSize = new Size(IntConstants.GetConstant(0x1a8c), IntConstants.GetConstant(0x1a90));
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.progressBar);
            this.Controls.Add(this.statusLabel);
            this.Name = StringResources.GetString(0x4c8c);
            this.StartPosition = (FormStartPosition) IntConstants.GetConstant(0x1a94);
            this.Text = StringResources.GetString(0x4c67);
            this.FormClosed += new FormClosedEventHandler(this.DownloadForm_FormClosed);
            this.Shown += new EventHandler(this.DownloadForm_Shown);
            this.ControlBox = IntConstants.GetConstant(0x1a98) != 0;
            this.ResumeLayout();
        }
    }
}
