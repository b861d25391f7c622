using System;
using System.Windows.Forms;
using System.Xml;
using Fenrorix;
using Fenrorix.Util;

namespace App
{
    // Members of SsnLookupForm that its parts and PdfIndexForm call but that no part defined: the
    // designer's event handlers and the small display helpers.
    internal partial class SsnLookupForm : Form
    {
        /// <summary>Shows the chosen source (file, folder or drive) in the status bar.</summary>
        void ShowCount()
        {
            if (attemptCount == 0)
                detailStatus.Text = "";
            else if (fallbackPath != null)
                detailStatus.Text = fallbackPath;
            else if (folderPath != null)
                detailStatus.Text = folderPath;
            else
                detailStatus.Text = Convert.ToString(driveComboBox.SelectedItem);
        }

        /// <summary>Shows the case read from the source: its identifier and number; null clears them.</summary>
        void ShowPath(string identifier)
        {
            nameLabel.Text = identifier ?? "";
            numberLabel.Text = identifier == null ? "" : currentSsn.ToString();
        }

        /// <summary>Open is possible once a source is loaded and an export file is chosen and not yet written.</summary>
        void RefreshState()
        {
            browseFolderButton.Enabled = attemptCount != 0 && exportPathTextBox.Text != "" && !exported;
        }

        void ShowReferralFormButtons()
        {
            RefreshState();
        }

        /// <summary>Ends the wait shown while a conversion runs.</summary>
        void DoReady()
        {
            UseWaitCursor = false;
        }

        /// <summary>Shows this form again, with form (shown in its place) owned by it.</summary>
        internal void ShowAsChild(Form form)
        {
            Visible = true;
            if (!form.IsDisposed && !form.Visible)
                form.Show(this);
        }

        /// <summary>Converts the chosen source: its index is sent to the service and InitState takes the reply.</summary>
        void HandleOpenClick(object sender, EventArgs e)
        {
            InitState state = new InitState();
            state.Owner = this;
            state.IsEnabled = fallbackPath == null && folderPath == null;
            if (fallbackPath != null)
                state.Source = new ZipEdibSource(fallbackPath);
            else if (folderPath != null)
            {
                state.Source = new DirectoryEdibSource(folderPath, true);
                state.Message = folderPath;
            }
            else
            {
                DriveEntry drive = (DriveEntry)driveComboBox.SelectedItem;
                state.Source = new DirectoryEdibSource(drive.VolumeIdentifier, true);
                state.Message = drive.DisplayName;
            }
            XmlDocument index = FenrorixUtil.LoadIndexXml(state.Source);
            lock (this)
            {
                busyFlag = new Ref<bool>(false);
            }
            SetControlsEnabled(false);
            UseWaitCursor = true;
            state.DocumentTask = Program.Services.ParseIndex(index, false);
            state.DocumentTask.Synchronize(this);
            state.DocumentTask.OnCompleted(state.OnDocumentLoaded);
        }

        void HandleLoadComplete(object sender, EventArgs e)
        {
        }

        void HandleLinkClick(object sender, LinkLabelLinkClickedEventArgs e)
        {
            RunDialogTask();
        }

        void HandleCloseLinkClick(object sender, LinkLabelLinkClickedEventArgs e)
        {
            Close();
        }

        void HandleNoopLinkClick(object sender, LinkLabelLinkClickedEventArgs e)
        {
        }

        /// <summary>A conversion still running when the form closes has its result dropped (see InitState).</summary>
        void HandleFormClosed(object sender, FormClosedEventArgs e)
        {
            lock (this)
            {
                if (busyFlag != null)
                    busyFlag.Value = true;
            }
        }
    }
}
