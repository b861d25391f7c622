// Dialogs that the converter's files open and that no file of the program defined. Each is a
// plain window with a message and its buttons; the choice comes back as the dialog result.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Fenrorix;
using Fenrorix.SocialSecurity;

namespace App
{
    /// <summary>
    /// A message above a row of buttons, each closing the window with its dialog result.
    /// </summary>
    internal class MessageDialog : Form
    {
        protected readonly Label messageLabel;
        protected readonly FlowLayoutPanel buttonPanel;

        public MessageDialog(string title, string message)
        {
            Text = title;
            ClientSize = new Size(400, 150);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            StartPosition = FormStartPosition.CenterParent;
            messageLabel = new Label { Text = message, Dock = DockStyle.Fill, Padding = new Padding(10) };
            buttonPanel = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, Height = 40 };
            Controls.Add(messageLabel);
            Controls.Add(buttonPanel);
        }

        protected Button AddButton(string text, DialogResult result)
        {
            Button button = new Button { Text = text, DialogResult = result };
            buttonPanel.Controls.Add(button);
            if (result == DialogResult.OK || result == DialogResult.Yes)
                AcceptButton = button;
            if (result == DialogResult.Cancel || result == DialogResult.No)
                CancelButton = button;
            return button;
        }
    }

    /// <summary>
    /// Asks whether to reconnect to the service; OK confirms.
    /// </summary>
    internal class ReconnectDialog : MessageDialog
    {
        public ReconnectDialog()
            : base("Reconnect", "Reconnect to the service?")
        {
            AddButton("Cancel", DialogResult.Cancel);
            AddButton("OK", DialogResult.OK);
        }
    }

    /// <summary>
    /// Asks whether to forget the stored credentials; OK confirms.
    /// </summary>
    internal class ConfirmForm : MessageDialog
    {
        public ConfirmForm()
            : base("Credentials", "Forget the stored credentials?")
        {
            AddButton("Cancel", DialogResult.Cancel);
            AddButton("OK", DialogResult.OK);
        }
    }

    /// <summary>
    /// Asks whether to forget the stored credentials and the saved sign-in; OK confirms.
    /// </summary>
    internal class StatusForm : MessageDialog
    {
        public StatusForm()
            : base("Credentials", "Forget the stored credentials and the saved sign-in?")
        {
            AddButton("Cancel", DialogResult.Cancel);
            AddButton("OK", DialogResult.OK);
        }
    }

    /// <summary>
    /// Start-up prompt to accept the licence agreement; anything but OK ends the program.
    /// </summary>
    internal class StartupDialog : MessageDialog
    {
        public StartupDialog()
            : base("Licence agreement", "Do you accept the licence agreement of the converter?")
        {
            AddButton("Decline", DialogResult.Cancel);
            AddButton("Accept", DialogResult.OK);
        }
    }

    /// <summary>
    /// Shows the program's name and version.
    /// </summary>
    internal class AboutForm : MessageDialog
    {
        public AboutForm()
            : base("About", Application.ProductName + " " + Application.ProductVersion)
        {
            AddButton("OK", DialogResult.OK);
        }
    }

    /// <summary>
    /// The user report link's window: the usage report (ReportForm).
    /// </summary>
    internal class UserReport : ReportForm
    {
    }

    /// <summary>
    /// Offers an update: shows where it is and opens it on OK.
    /// </summary>
    internal class UpdateForm : MessageDialog
    {
        private readonly string location;

        public UpdateForm(string location)
            : base("Update", "An update is available:\r\n" + location)
        {
            this.location = location;
            AddButton("Cancel", DialogResult.Cancel);
            AddButton("OK", DialogResult.OK).Click += delegate { System.Diagnostics.Process.Start(this.location); };
        }
    }

    /// <summary>
    /// The choices of a dialog whose buttons set SelectedOption / SelectedAction.
    /// </summary>
    internal class ChoiceDialog : MessageDialog
    {
        public ChoiceDialog(string title, string message, params string[] choices)
            : base(title, message)
        {
            for (int i = choices.Length - 1; i >= 0; i--)
            {
                int choice = i;
                AddButton(choices[i], DialogResult.OK).Click += delegate { Selected = choice; };
            }
            AddButton("Cancel", DialogResult.Cancel);
        }

        protected int Selected { get; private set; }
    }

    /// <summary>
    /// Options before a batch or a conversion.
    /// </summary>
    internal class LoginForm2 : ChoiceDialog
    {
        public LoginForm2(bool reconnect)
            : base("Options", reconnect ? "The session has ended. How do you want to continue?" : "How do you want to continue?", "Continue", "Reconnect", "Sign in again", "Stop")
        {
        }

        public int SelectedOption
        {
            get { return Selected; }
        }
    }

    /// <summary>
    /// The choice when no conversions are left.
    /// </summary>
    internal class InputForm : ChoiceDialog
    {
        public InputForm()
            : base("No conversions available", "No conversions are available. What do you want to do?", "Buy conversions", "Continue")
        {
        }

        public int SelectedAction
        {
            get { return Selected; }
        }
    }

    /// <summary>
    /// Lists the social security numbers that failed.
    /// </summary>
    internal class SubmissionErrorsForm : MessageDialog
    {
        public SubmissionErrorsForm(List<Ssn> ssns)
            : base("Submission errors", "These numbers were not submitted:")
        {
            ListBox list = new ListBox { Dock = DockStyle.Fill };
            foreach (Ssn ssn in ssns)
                list.Items.Add(ssn.ToString());
            Controls.Add(list);
            list.BringToFront();
            ClientSize = new Size(400, 300);
            AddButton("OK", DialogResult.OK);
        }
    }

    /// <summary>
    /// The details of one download entry.
    /// </summary>
    internal class ItemDetailsForm : MessageDialog
    {
        public ItemDetailsForm(ToastMessage item)
            : base("Details", item.Sender + "\r\n" + item.FilePath + "\r\n" + item.Status + "\r\n" + item.Message + "\r\n" + item.Details)
        {
            AddButton("OK", DialogResult.OK);
        }
    }

    /// <summary>
    /// Shows a text document in a read-only box.
    /// </summary>
    internal class TextViewerForm : Form
    {
        public TextViewerForm(string path)
        {
            Text = System.IO.Path.GetFileName(path);
            ClientSize = new Size(600, 450);
            Controls.Add(new TextBox { Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Both, Dock = DockStyle.Fill, Text = System.IO.File.ReadAllText(path) });
        }

        public static void ShowDocument(string path)
        {
            using (TextViewerForm form = new TextViewerForm(path))
                form.ShowDialog();
        }
    }

    /// <summary>
    /// The converter's settings: where PDF files go and whether Windows Explorer offers the
    /// converter; OK saves them.
    /// </summary>
    internal class SettingsForm : MessageDialog
    {
        public SettingsForm()
            : base("Settings", "")
        {
            CheckBox explorerBox = new CheckBox { Text = "Integrate with Windows Explorer", Checked = FenrorixSettings.IntegrateWithWindowsExplorer, Dock = DockStyle.Top, AutoSize = true };
            Controls.Add(explorerBox);
            AddButton("Cancel", DialogResult.Cancel);
            AddButton("OK", DialogResult.OK).Click += delegate
            {
                if (explorerBox.Checked != FenrorixSettings.IntegrateWithWindowsExplorer)
                    FenrorixSettings.ChangeExplorerIntegration(explorerBox.Checked);
            };
        }
    }

    /// <summary>
    /// Changes the stored user name and password; OK saves them.
    /// </summary>
    internal class CredentialsModify : MessageDialog
    {
        public CredentialsModify()
            : base("Credentials", "")
        {
            TextBox userBox = new TextBox { Dock = DockStyle.Top, Text = FenrorixSettings.LastEreUsername };
            TextBox passwordBox = new TextBox { Dock = DockStyle.Top, UseSystemPasswordChar = true };
            Controls.Add(passwordBox);
            Controls.Add(userBox);
            AddButton("Cancel", DialogResult.Cancel);
            AddButton("OK", DialogResult.OK).Click += delegate
            {
                FenrorixSettings.LastEreUsername = userBox.Text;
                FenrorixSettings.LastErePassword = passwordBox.Text;
                FenrorixSettings.Save();
            };
        }
    }
}
