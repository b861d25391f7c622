// The converter's toasts: small windows shown by Program.Toasts (the ToastWindowManager).
using System;
using System.Drawing;
using System.Windows.Forms;
using Fenrorix;
using Fenrorix.Ui;

namespace App
{
    /// <summary>
    /// A toast with a title and a message. Clicking it opens the file it names, or shows the error
    /// it reports.
    /// </summary>
    internal class NotificationWindow : Form, IToastWindow
    {
        private readonly Exception error;
        private readonly Fenrorix.IO.File file;

        public NotificationWindow(string title, string message, Exception error, Fenrorix.IO.File file)
        {
            this.error = error;
            this.file = file;
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            ShowInTaskbar = false;
            TopMost = true;
            StartPosition = FormStartPosition.Manual;
            Text = title;
            ClientSize = new Size(300, 80);
            Label messageLabel = new Label { Text = message, Dock = DockStyle.Fill, Padding = new Padding(6) };
            messageLabel.Click += OnClicked;
            Controls.Add(messageLabel);
        }

        public IToastManager ToastManager { get; set; }

        /// <summary>
        /// Raised when the toast is clicked.
        /// </summary>
        public event EventHandler Clicked;

        /// <summary>
        /// Raised when the toast goes away without a click.
        /// </summary>
        public event EventHandler Dismissed;

        private bool clicked;

        public void OnToastStart()
        {
        }

        public void OnToastComplete()
        {
            if (!clicked && Dismissed != null)
                Dismissed(this, EventArgs.Empty);
            Close();
        }

        private void OnClicked(object sender, EventArgs e)
        {
            clicked = true;
            if (Clicked != null)
                Clicked(this, EventArgs.Empty);
            if (error != null)
                new ErrorDialog(Program.Version, error.Message, Text, error, "").Show();
            else if (file != null && file.Exists)
                System.Diagnostics.Process.Start(file.FullName);
        }
    }

    /// <summary>
    /// A toast that follows a PDF being written: the document's name, a progress bar and a
    /// button that cancels the writing.
    /// </summary>
    internal class ConversionProgressWindow : Form, IToastWindow
    {
        private readonly SSPdfWriter writer;
        private readonly ProgressBar progressBar;

        public ConversionProgressWindow(AppController job, SSPdfWriter writer)
        {
            this.writer = writer;
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            ShowInTaskbar = false;
            TopMost = true;
            StartPosition = FormStartPosition.Manual;
            Text = job.Index.Name;
            ClientSize = new Size(300, 80);
            progressBar = new ProgressBar { Dock = DockStyle.Top };
            Button cancelButton = new Button { Text = "Cancel", Dock = DockStyle.Bottom };
            cancelButton.Click += delegate { this.writer.CancelWrite(); };
            Controls.Add(progressBar);
            Controls.Add(cancelButton);
            writer.Progress += OnProgress;
            writer.Complete += OnFinished;
            writer.Stopped += OnFinished;
        }

        public IToastManager ToastManager { get; set; }

        public void OnToastStart()
        {
        }

        public void OnToastComplete()
        {
            Close();
        }

        private void OnProgress(object sender, EventArgs e)
        {
            if (!IsHandleCreated)
                return;
            BeginInvoke(new MethodInvoker(delegate
            {
                progressBar.Maximum = Math.Max(1, writer.TotalImageCount);
                progressBar.Value = Math.Min(progressBar.Maximum, writer.OverallImageIndex);
            }));
        }

        private void OnFinished(object sender, EventArgs e)
        {
            if (IsHandleCreated)
                BeginInvoke(new MethodInvoker(Close));
        }
    }
}
