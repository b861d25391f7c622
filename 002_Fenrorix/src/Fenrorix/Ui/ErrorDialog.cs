using System;
using System.Drawing;
using System.Windows.Forms;

namespace Fenrorix.Ui
{
    /// <summary>
    /// Shows an error message with the exception and the program version in a details box.
    /// </summary>
    public class ErrorDialog : Form
    {
        public ErrorDialog(Version appVersion, string message, string title, Exception error, string details)
        {
            Text = title;
            ClientSize = new Size(480, 300);
            StartPosition = FormStartPosition.CenterScreen;
            Label messageLabel = new Label { Text = message, Dock = DockStyle.Top, Height = 48, Padding = new Padding(8) };
            TextBox detailsBox = new TextBox { Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Both, Dock = DockStyle.Fill };
            detailsBox.Text = (appVersion == null ? "" : "Version " + appVersion + Environment.NewLine)
                + details + Environment.NewLine + error;
            Button ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Dock = DockStyle.Bottom };
            Controls.Add(detailsBox);
            Controls.Add(messageLabel);
            Controls.Add(ok);
            AcceptButton = ok;
        }
    }
}
