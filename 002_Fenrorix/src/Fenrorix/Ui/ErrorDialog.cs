using System;
using System.Drawing;
using System.Windows.Forms;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Fenrorix.Ui
{
    /// <summary>
    /// Shows an error message with the exception and the program version in a details box. The
    /// user may send it as an error report (ErrorReport.Submit): the version and details go as JSON
    /// attributes, the exception as a JSON string message.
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
            Button send = new Button { Name = "send", Text = "Send error report", DialogResult = DialogResult.OK, Dock = DockStyle.Bottom };
            send.Click += delegate
            {
                JObject attributes = new JObject { { "version", appVersion == null ? null : appVersion.ToString() }, { "details", details } };
                try
                {
                    new ErrorReport(attributes.ToString(Formatting.None), JsonConvert.ToString(Convert.ToString(error))).Submit();
                }
                catch (Exception e)
                {
                    MessageBox.Show(this, "The error report could not be sent: " + e.Message, title);
                }
            };
            Controls.Add(detailsBox);
            Controls.Add(messageLabel);
            Controls.Add(ok);
            Controls.Add(send);
            AcceptButton = ok;
        }
    }
}
