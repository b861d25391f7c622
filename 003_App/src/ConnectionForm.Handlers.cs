using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading;
using System.Windows.Forms;
using Fenrorix.SocialSecurity;
using Fenrorix.Util;

namespace App
{
    // Members of ConnectionForm that its designer part and the other parts call but that no part
    // defined: the designer's event handlers, UpdateControls, ConfirmClose and WaitForSignal.
    public partial class ConnectionForm : Form
    {
        /// <summary>
        /// Starts a batch with the numbers in the text box, one per line; while a batch runs the
        /// same button asks it to stop.
        /// </summary>
        private void OnSearchButtonClick(object sender, EventArgs e)
        {
            if (cancelFlag.Value)
            {
                if (continueFlag != null)
                    continueFlag.Value = true;
                return;
            }
            List<Ssn> ssns = new List<Ssn>();
            foreach (string line in ssnTextBox.Lines)
            {
                if (line.Trim() != "")
                    ssns.Add(new Ssn(line));
            }
            if (ssns.Count == 0)
                return;
            continueFlag = new Ref<bool>(false);
            cancelFlag.Value = true;
            SubmitSsnList(ssns);
        }

        /// <summary>A right click on a row opens its menu: cancel, open, open the file or folder, details.</summary>
        private void OnEntryListMouseUp(object sender, MouseEventArgs e)
        {
            ListViewItem row = entryList.GetItemAt(e.X, e.Y);
            if (e.Button != MouseButtons.Right || row == null)
                return;
            row.Selected = true;
            ToastMessage target = (ToastMessage)row.Tag;
            ContextMenuStrip menu = new ContextMenuStrip();
            menu.Items.Add("Cancel", null, new ExitClickContext { Form = this, Target = target }.OnExitClicked);
            menu.Items.Add("Open", null, new CloseClickContext { Form = this, Target = target }.OnCloseClicked);
            menu.Items.Add("Open file", null, new OpenFileContext { Form = this, Target = target }.OnOpenFileClicked);
            menu.Items.Add("Open containing folder", null, new OpenUrlContext { Form = this, Target = target }.OnOpenUrlClicked);
            menu.Items.Add("Details...", null, OpenItemDialog);
            menu.Show(entryList, e.Location);
        }

        /// <summary>Opens the advanced settings of the SSN submission.</summary>
        private void OnCreditsLinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            using (SubmissionSettingsForm form = new SubmissionSettingsForm())
                form.ShowDialog(this);
        }

        private void OnOptionsLinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            Close();
        }

        private void OnHtmlLinkClicked(object sender, HtmlRenderer.Entities.HtmlLinkClickedEventArgs e)
        {
            Process.Start(e.Link);
        }

        private void OnLicenseLinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            helpLauncher.OpenHelp();
        }

        private void OnDocsLinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            helpLauncher.OpenHelp();
        }

        /// <summary>Stops listening to the session once the form is gone (OnLoadForm subscribed).</summary>
        private void OnCallbackDisposed(object sender, EventArgs e)
        {
            LoginSession.ConnectionChanged -= new EventHandler<ConnectionEventArgs>(OnSelectionChanged);
            LoginSession.LoginStateChanged -= new EventHandler<LoginStateChangedEventArgs>(OnLoginResult);
        }

        /// <summary>A reconnect kept for later (pendingAction) runs when the user comes back to the window.</summary>
        private void OnWindowActivated(object sender, EventArgs e)
        {
            Callback action = pendingAction;
            pendingAction = null;
            if (action != null)
                action();
        }

        /// <summary>Enables the controls for the current state: a session to submit to, a batch running.</summary>
        private void UpdateControls()
        {
            bool busy = cancelFlag.Value;
            searchButton.Enabled = busy || loginPending;
            ssnTextBox.ReadOnly = busy;
            UpdateToggleLink();
        }

        /// <summary>After the session has ended: asks whether to close the window.</summary>
        private void ConfirmClose()
        {
            UpdateControls();
            if (MessageBox.Show(this, "The session has ended. Close this window?", Text,
                    MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                Close();
        }

        /// <summary>Waits (holding the form's lock) until deadline or until the form pulses its monitor.</summary>
        private void WaitForSignal(DateTime deadline)
        {
            TimeSpan left = deadline - DateTime.Now;
            if (left > TimeSpan.Zero)
                Monitor.Wait(this, left);
        }
    }
}
