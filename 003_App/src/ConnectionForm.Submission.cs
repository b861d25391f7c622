/*
 * Hands a list of SSNs to a background submission worker, writes accepted SSNs to a report file,
 * and handles the login link, refresh and settings checkboxes of the form. SubmitSsnList fills a
 * SubmissionWorker with the connection and form state, may prompt the user when the list is over
 * the configured maximum, and then starts SubmitBatch on a named thread. The form keeps the
 * worker's pending queue so BuildReport can list it later. Work for the UI thread is queued
 * through BeginInvoke or UiThread.Invoke, and each settings checkbox handler writes its state to a
 * registry-backed setting.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Fenrorix;
using static Fenrorix.Common;
using Fenrorix.SocialSecurity;
using Fenrorix.Ui;
using Fenrorix.Util;

namespace App
{
    public partial class ConnectionForm : Form
    {
        /// <summary>
        /// Everything the background thread reads is set on the worker before the thread starts, so
        /// nothing here races with SubmitBatch.
        /// </summary>
        private void SubmitSsnList(List<Ssn> ssns)
        {
            SubmissionWorker worker = new SubmissionWorker();
            worker.Form = this;
            worker.SsnList = ssns;
            worker.Connection = connection;
            worker.AutoRetry = ConstantTable.GetConstant(10856) != 0;

            // Only lists longer than FenrorixConfiguration.MaximumSsnRequests get the prompt;
            // shorter lists go straight to the thread start below.
            if (worker.SsnList.Count > FenrorixConfiguration.MaximumSsnRequests)
            {
                LoginForm2 prompt = new LoginForm2(ConstantTable.GetConstant(10860) != 0);
                Logger.Log(ResourceStrings.GetString(30768));
                // A dialog result equal to this constant sets the cancel flag, queues a UI refresh
                // and returns without submitting anything.
                if ((int)prompt.ShowDialog(this) == ConstantTable.GetConstant(10864))
                {
                    cancelFlag.Value = ConstantTable.GetConstant(10868) != 0;
                    ScheduleUiRefresh();
                    return;
                }
                // The finally runs UpdateConversionUsageNow on every way out of the option
                // handling, including the early returns inside it.
                try
                {
                    if ((int)prompt.SelectedOption == ConstantTable.GetConstant(10872))
                    {
                        Logger.Log(ResourceStrings.GetString(30853));
                        // Repeats the outer size check; when the user's answer matches the
                        // constant, the method returns and no worker thread starts.
                        if (worker.SsnList.Count > FenrorixConfiguration.MaximumSsnRequests)
                        {
                            Logger.Log(ResourceStrings.GetString(30983));
                            DialogResult answer = MessageBox.Show(this,
                                ResourceStrings.GetString(31098),
                                ResourceStrings.GetString(1597),
                                (MessageBoxButtons)ConstantTable.GetConstant(10876),
                                (MessageBoxIcon)ConstantTable.GetConstant(10880));
                            if ((int)answer == ConstantTable.GetConstant(10884))
                                return;
                        }
                    }
                    else if ((int)prompt.SelectedOption == ConstantTable.GetConstant(10888))
                    {
                        Logger.Log(ResourceStrings.GetString(31424));
                        ReconnectDialog reconnect = new ReconnectDialog();
                        // A matching reconnect dialog result also ends the method before the
                        // worker starts.
                        if ((int)reconnect.ShowDialog(this) == ConstantTable.GetConstant(10892))
                            return;
                    }
                    else if ((int)prompt.SelectedOption == ConstantTable.GetConstant(10896))
                    {
                        Logger.Log(ResourceStrings.GetString(31558));
                        // This option replaces the AutoRetry value set when the worker was
                        // created.
                        worker.AutoRetry = ConstantTable.GetConstant(10900) != 0;
                    }
                    else if ((int)prompt.SelectedOption == ConstantTable.GetConstant(10904))
                    {
                        Logger.Log(ResourceStrings.GetString(31675));
                        return;
                    }
                }
                finally
                {
                    Program.Services.UpdateConversionUsageNow();
                }
            }

            worker.IsBusy = cancelFlag;
            ScheduleUiRefresh();
            worker.CancelRequested = continueFlag;
            // The form's pendingSsns field points to the same LinkedList the worker fills, which
            // lets BuildReport read the queue while the worker runs.
            worker.PendingSsns = new LinkedList<Ssn>();
            pendingSsns = worker.PendingSsns;
            worker.CurrentSsn = new Ref<Ssn?>();
            lastSsn = worker.CurrentSsn;
            // The checkbox state is copied at submit time, so later clicks on the checkbox do not
            // change this worker's Paused value.
            worker.Paused = rememberCheckBox.Checked;
            worker.LastFailed = ConstantTable.GetConstant(10908) != 0;
            // SubmitSsnList returns right after the thread starts; the batch itself runs on that
            // thread.
            Fenrorix.Util.Util.StartThread(ResourceStrings.GetString(31782), new ThreadStart(worker.SubmitBatch));
        }

        /// <summary>
        /// Returns without doing anything when no report file is configured.
        /// </summary>
        private void WriteSsnReport(List<Ssn> goodSsns)
        {
            if (FenrorixSettings.AdvancedSsnSubmissionSettings.SsnSubmissionReportTextFile == null)
                return;

            Fenrorix.IO.File original = new Fenrorix.IO.File(FenrorixSettings.AdvancedSsnSubmissionSettings.SsnSubmissionReportTextFile);
            bool existed = original.Exists;
            bool deleted = ConstantTable.GetConstant(10912) != 0;
            // The existing file is deleted only when its existence matches the constant; an
            // exception from Delete is swallowed, leaving deleted at its first value.
            if ((original.Exists ? 1 : 0) == ConstantTable.GetConstant(10916))
            {
                try
                {
                    original.Delete();
                    deleted = ConstantTable.GetConstant(10920) != 0;
                }
                catch
                {
                }
            }

            // If the file existed, the constant alone picks the branch; otherwise the branch
            // depends on whether deleted equals the other constant. The first branch only logs.
            if ((existed ? ConstantTable.GetConstant(10928) : ((deleted ? 1 : 0) == ConstantTable.GetConstant(10924) ? 1 : 0)) != 0)
                Logger.Log(ResourceStrings.GetString(31867));
            else
            {
                // A null path from FindFilePath means no report is written.
                string path = ConverterFunctions.Instance.FindFilePath(null);
                if (path == null)
                    return;

                Fenrorix.IO.File reportFile = new Fenrorix.IO.File(original, path);

                int counter = ConstantTable.GetConstant(10932);
                // Each pass raises counter and builds a name from the bare name, two resource
                // strings, the counter and the extension, until a name that does not exist is
                // found, so an earlier report is not overwritten.
                while (reportFile.Exists)
                {
                    string extension = Path.GetExtension(path);
                    string bareName = Path.GetFileNameWithoutExtension(path);
                    object[] parts = new object[ConstantTable.GetConstant(10936)];
                    parts[ConstantTable.GetConstant(10940)] = bareName;
                    parts[ConstantTable.GetConstant(10944)] = ResourceStrings.GetString(32067);
                    counter += ConstantTable.GetConstant(10952);
                    parts[ConstantTable.GetConstant(10948)] = counter;
                    parts[ConstantTable.GetConstant(10956)] = ResourceStrings.GetString(32072);
                    parts[ConstantTable.GetConstant(10960)] = extension;
                    reportFile = new Fenrorix.IO.File(original, string.Concat(parts));
                }

                // CreateText opens the chosen file for writing; the finally disposes the writer
                // even if a WriteLine throws.
                StreamWriter writer = System.IO.File.CreateText(reportFile.FullName);
                try
                {
                    // A header with the number of SSNs comes first, then one line per SSN in list
                    // order.
                    writer.WriteLine(ResourceStrings.GetString(32075), (object)goodSsns.Count);
                    foreach (Ssn ssn in goodSsns)
                        writer.WriteLine(ssn.ToString());
                }
                finally
                {
                    if (writer != null) writer.Dispose();
                }
            }
        }

        /// <summary>
        /// Wraps the formatted text between two resource strings; string.Format throws
        /// FormatException if the message refers to more arguments than were passed.
        /// </summary>
        private string FormatMessage(string message, params object[] args)
        {
            return string.Concat(ResourceStrings.GetString(32110),
                                 string.Format(message, args),
                                 ResourceStrings.GetString(32207));
        }

        /// <summary>
        /// Lists the current SSN first, then the queued ones in queue order, one per line; a null
        /// queue or an empty current SSN just adds nothing.
        /// </summary>
        private void BuildReport(Ssn? currentSsn, LinkedList<Ssn> queuedSsns)
        {
            LogContext context = new LogContext();
            context.Form = this;
            context.Log = new StringBuilder();
            if (currentSsn.HasValue)
                context.Log.AppendLine(currentSsn.Value.ToString());
            if (queuedSsns != null)
            {
                foreach (Ssn ssn in queuedSsns)
                    context.Log.AppendLine(ssn.ToString());
            }
            // The text is appended by LogContext.AppendLog on the UI thread, so this method can be
            // called from a worker thread.
            UiThread.Invoke(new InvokeDelegate(context.AppendLog));
        }

        private void ScheduleUiRefresh()
        {
            // BeginInvoke queues UpdateControls on the form's thread and returns without waiting;
            // it throws if the form's window handle does not exist yet.
            BeginInvoke(new InvokeDelegate(UpdateControls));
        }

        private void OnLoginLinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // PulseAll must be called while holding the monitor on this form; it wakes every
            // thread waiting on the form so they can see the new loggedIn value.
            lock (this)
            {
                loggedIn = ConstantTable.GetConstant(10968) != 0;
                Monitor.PulseAll(this);
            }
            ScheduleUiRefresh();
            EreLoginState state = connection.LoginState;
            // With a login pending, the flags are reset and the connection is disposed on its own
            // thread so the UI does not block; otherwise the login form is hidden unless the
            // cancel flag is set.
            if (loginPending)
            {
                Logger.Log(ResourceStrings.GetString(32222));
                loginPending = ConstantTable.GetConstant(10972) != 0;
                logOffRequested = ConstantTable.GetConstant(10976) != 0;
                Fenrorix.Util.Util.StartThread(ResourceStrings.GetString(32273), new ThreadStart(DisposeConnection));
            }
            else
            {
                if (cancelFlag.Value)
                    return;
                Logger.Log(ResourceStrings.GetString(32294));
                LoginSession.HideLoginForm(this);
            }
        }

        private void RefreshLoginState()
        {
            // Like ScheduleUiRefresh, this only queues UpdateToggleLink and does not wait for it.
            BeginInvoke(new InvokeDelegate(UpdateToggleLink));
        }

        private void OnRefreshRequested(object sender, EventArgs e)
        {
            RefreshLoginState();
        }

        private void StartBackgroundLogin()
        {
            // RefreshWithErrorHandling runs on a named background thread, which keeps the click
            // handler from blocking the UI.
            Fenrorix.Util.Util.StartThread(ResourceStrings.GetString(32335), new ThreadStart(RefreshWithErrorHandling));
        }

        private void OnStartLoginClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            StartBackgroundLogin();
        }

        private void OnPlaceholderClicked(object sender, EventArgs e)
        {
        }

        private void OnHelpLinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            helpLauncher.OpenHelp();
        }

        private void OnSaveRememberSetting(object sender, EventArgs e)
        {
            // The settings object is disposed in the finally even if writing the value throws; the
            // three handlers below follow the same pattern.
            RegistrySettings settings = RegistrySettings.CreateWithFenrorixKey();
            try {
                settings.SetStringValue(ResourceStrings.GetString(30036), rememberCheckBox.Checked);
            }
            finally {
                if (settings != null) settings.Dispose();
            }
        }

        private void OnAutoSubmitChanged(object sender, EventArgs e)
        {
            bool newCheck = autoLoginCheckBox.Checked;
            // The secure checkbox is set from the new auto-submit state compared with a constant,
            // before that state is saved.
            secureCheckBox.Checked = (newCheck ? 1 : 0) == ConstantTable.GetConstant(10980);
            RegistrySettings settings = RegistrySettings.CreateWithFenrorixKey();
            try
            {
                settings.SetStringValue(ResourceStrings.GetString(30083), newCheck);
            }
            finally
            {
                if (settings != null) settings.Dispose();
            }
        }

        private void OnShowDetailsChanged(object sender, EventArgs e)
        {
            RegistrySettings settings = RegistrySettings.CreateWithFenrorixKey();
            try
            {
                settings.SetStringValue(ResourceStrings.GetString(30134), secureCheckBox.Checked);
            }
            finally
            {
                if (settings != null) settings.Dispose();
            }
        }

        private void OnKeepOpenChanged(object sender, EventArgs e)
        {
            RegistrySettings settings = RegistrySettings.CreateWithFenrorixKey();
            try
            {
                settings.SetStringValue(ResourceStrings.GetString(30199), keepOpenBox.Checked);
            }
            finally
            {
                if (settings != null) settings.Dispose();
            }
        }
    }
}
