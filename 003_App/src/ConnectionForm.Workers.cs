/*
 * Runs the connection form's background work. One part is a login loop that keeps retrying a
 * silent login until a result or a signal ends it. The other is a batch worker that submits the
 * SSNs in SsnList one at a time through the form's helpLauncher. The batch state is passed through
 * nested context objects (ApplyContext, SsnListContext, ResubmitContext), so callbacks run on the
 * UI thread through Form.Invoke can read and change the index, the error count, the pause flag and
 * the pending queue. The worker loop then sees those changes on its next pass.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Fenrorix;
using Fenrorix.SocialSecurity;
using Fenrorix.Ui;
using Fenrorix.Util;

namespace App
{
    public partial class ConnectionForm : Form
    {
        private sealed partial class LoginWorker
        {
            /// <summary>
            /// Each pass tries a silent login and maps the result to an optional error message and
            /// a new Owner.loggedIn value taken from ConstantTable. Successful returns at once. Any
            /// error message ends the worker after handing off Completion. Every other outcome
            /// waits before the next pass, and the loop continues only while Owner.loggedIn stays
            /// true.
            /// </summary>
            internal void Run()
            {
                while (Owner.loggedIn)
                {
                    EreLoginResult loginResult;
                    EreConnection loginConnection;
                    // Only the MustChangePassword, AccountLocked and InvalidPassword branches set
                    // this, and any non-null value ends Run below.
                    string errorMessage = null;

                    try
                    {
                        // If LoginSilently throws, the exception is logged and errorMessage stays
                        // null, so the pass falls through to the wait and retries.
                        LoginSession.LoginSilently(out loginResult, out loginConnection);

                        switch (loginResult)
                        {
                            case EreLoginResult.MustChangePassword:
                                errorMessage = Resources.MustChangePasswordError;
                                Owner.loggedIn = ConstantTable.GetConstant(25196) != 0;
                                break;
                            case EreLoginResult.AccountLocked:
                                errorMessage = Resources.UserDisabledError;
                                Owner.pendingAction = Completion;
                                Owner.loggedIn = ConstantTable.GetConstant(25200) != 0;
                                break;
                            case EreLoginResult.InvalidPassword:
                                errorMessage = Resources.UserNotFoundError;
                                Owner.pendingAction = Completion;
                                Owner.loggedIn = ConstantTable.GetConstant(25204) != 0;
                                break;
                            // Error sets no message, so it is retried after the wait, provided
                            // loggedIn is still true.
                            case EreLoginResult.Error:
                                Owner.loggedIn = ConstantTable.GetConstant(25208) != 0;
                                break;
                            // Returns before both the completion handoff and the wait.
                            case EreLoginResult.Successful:
                                Owner.loggedIn = ConstantTable.GetConstant(25212) != 0;
                                return;
                        }
                    }
                    catch (Exception ex)
                    {
                        Fenrorix.Common.Logger.Error(ex, ConstantTable.GetConstant(25216) != 0);
                    }

                    // When autoReconnect is set, Completion runs now on this thread. Otherwise it
                    // is stored as pendingAction, which replaces the value that two of the
                    // branches above already assigned.
                    if (errorMessage != null)
                    {
                        if (Owner.autoReconnect)
                            Completion();
                        else
                            Owner.pendingAction = Completion;
                        return;
                    }

                    // Deadline is now plus a seconds value from ConstantTable; for example, a
                    // value of 5 means the wait ends 5 seconds from now.
                    var wait = DateTime.Now.AddSeconds(ConstantTable.GetDouble(25220));
                    lock (Owner)
                    {
                        // WaitForSignal can return before the deadline, so the deadline is checked
                        // again after each wake.
                        while (DateTime.Now < wait)
                        {
                            Owner.WaitForSignal(wait);
                            // With a login pending, the exit depends on a constant alone.
                            // Otherwise loggedIn, as 0 or 1, is compared with a constant.
                            // Returning here ends Run itself, not just the wait.
                            if (Owner.loginPending
                                ? ConstantTable.GetConstant(25236) != 0
                                : (Owner.loggedIn ? 1 : 0) == ConstantTable.GetConstant(25232))
                                return;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Holds one batch's state. The Ref fields are holders that other code can also read, for
        /// the current SSN, the cancel flag and the busy flag.
        /// </summary>
        private sealed class SubmissionWorker
        {
            /// <summary>
            /// Rebuilt from SsnList at the start of every batch. HandleError may push an SSN onto
            /// its front or clear it while the batch runs.
            /// </summary>
            public LinkedList<Ssn> PendingSsns;
            public List<Ssn> SsnList;
            public bool Paused;
            public Ref<Ssn?> CurrentSsn;
            public EreConnection Connection;
            public Ref<bool> CancelRequested;
            public bool AutoRetry;
            public bool LastFailed;
            public Ref<bool> IsBusy;
            public ConnectionForm Form;

            /// <summary>
            /// Submits the queued SSNs in order, reporting progress and errors on the UI thread. On
            /// normal completion it applies the context. On an exception it builds a report and
            /// shows a prompt instead.
            /// </summary>
            internal void SubmitBatch()
            {
                ApplyContext context = new ApplyContext();
                context.Session = this;
                context.Index = ConstantTable.GetConstant(25240);
                // A copy, so SsnList keeps its full count for progress and position.
                PendingSsns = new LinkedList<Ssn>(SsnList);
                context.WasPaused = Paused;
                context.Confirmed = ConstantTable.GetConstant(25244) != 0;
                CurrentSsn.SetValue(default(Ssn?));
                context.ErrorCount = ConstantTable.GetConstant(25248);
                try
                {
                    try
                    {
                        SsnListContext listContext = new SsnListContext();
                        listContext.Context = context;
                        // Paired with RemoveReference in the finally, so the reference is released
                        // on every exit, including the early returns in the catch blocks.
                        Connection.AddReference();
                        listContext.Ssns = new List<Ssn>();
                        while (PendingSsns.Count > ConstantTable.GetConstant(25260))
                        {
                            ResubmitContext item = new ResubmitContext();
                            item.Context = listContext;
                            // Position is the total minus what is still queued. With 10 SSNs and 3
                            // already taken, Index is 3. A corrected SSN pushed back raises the
                            // queue count, so the same Index repeats.
                            item.Context.Context.Index = SsnList.Count - PendingSsns.Count;
                            // Checked before dequeuing, so a cancelled SSN stays in PendingSsns.
                            if (CancelRequested.GetValue())
                                break;

                            item.SubmittedSsn = PendingSsns.First.Value;
                            PendingSsns.RemoveFirst();
                            CurrentSsn.SetValue(new Ssn?(item.SubmittedSsn));
                            // Control.Invoke blocks until the UI thread has shown the notice for
                            // this SSN, which happens before it is submitted.
                            Form.Invoke(new InvokeDelegate(item.ReportSuccess));

                            List<ToastMessage> requests = Form.helpLauncher.Submit(
                                item.SubmittedSsn,
                                SsnList.Count,
                                item.Context.Context.WasPaused,
                                Form.autoLoginCheckBox.Checked,
                                Form.secureCheckBox.Checked,
                                Form.keepOpenBox.Checked,
                                AutoRetry);
                            // A null result counts as a failure. HandleError may then show dialogs
                            // and change the queue before the next pass.
                            if (requests != null)
                            {
                                if (CancelRequested.GetValue())
                                    break;
                                Form.helpLauncher.Process(requests);
                                item.Context.Context.Confirmed = ConstantTable.GetConstant(25252) != 0;
                            }
                            else
                            {
                                if (CancelRequested.GetValue())
                                    break;
                                Form.Invoke(new InvokeDelegate(item.HandleError));
                            }
                            // Set from a constant on every pass, whatever the outcome.
                            LastFailed = ConstantTable.GetConstant(25256) != 0;
                            // The current Paused value is carried into the next Submit call.
                            item.Context.Context.WasPaused = Paused;
                        }
                        // Receives only the SSNs that HandleError recorded. It runs when the loop
                        // ends without an exception, including a break on cancel.
                        Form.WriteSsnReport(listContext.Ssns);
                    }
                    catch (EreTimedOutException ex)
                    {
                        // After a timeout, unless cancelled, the report is built from the current
                        // SSN and the rest of the queue. The return skips the reset at the end, so
                        // CurrentSsn and PendingSsns are left set.
                        Fenrorix.Common.Logger.Error(ex, ConstantTable.GetConstant(25264) != 0);
                        IsBusy.SetValue(ConstantTable.GetConstant(25268) != 0);
                        Form.ScheduleUiRefresh();
                        if (CancelRequested.GetValue())
                            return;
                        Form.BuildReport(CurrentSsn.GetValue(), PendingSsns);
                        Form.Invoke(new InvokeDelegate(Form.ShowStartPrompt));
                        return;
                    }
                    catch (Exception ex)
                    {
                        // Same handling as a timeout, except that the stop prompt is shown instead
                        // of the start prompt.
                        Fenrorix.Common.Logger.Error(ex, ConstantTable.GetConstant(25272) != 0);
                        IsBusy.SetValue(ConstantTable.GetConstant(25276) != 0);
                        Form.ScheduleUiRefresh();
                        if (CancelRequested.GetValue())
                            return;
                        Form.BuildReport(CurrentSsn.GetValue(), PendingSsns);
                        Form.Invoke(new InvokeDelegate(Form.ShowStopPrompt));
                        return;
                    }
                }
                finally
                {
                    Connection.RemoveReference();
                }
                // Reached only after the loop ends without an exception. The flags are reset and
                // the queue is dropped before the context is applied on the UI thread.
                IsBusy.SetValue(ConstantTable.GetConstant(25280) != 0);
                CancelRequested.SetValue(ConstantTable.GetConstant(25284) != 0);
                CurrentSsn = null;
                PendingSsns = null;
                Form.Invoke(new InvokeDelegate(context.Apply));
            }
        }

        /// <summary>
        /// Callback target for one SSN. It reaches the shared batch state through Context.Context,
        /// which is the ApplyContext, and through its Session.
        /// </summary>
        private sealed class ResubmitContext
        {
            public Ssn SubmittedSsn;
            public SsnListContext Context;

            internal void ReportSuccess()
            {
                // Fills resource string 78344 with the normalized SSN, Index plus a constant, and
                // the batch size.
                Context.Context.Session.Form.htmlNotice.Text = string.Format(
                    ResourceStrings.Get(78344),
                    Ssn.Normalize(SubmittedSsn).ToString(),
                    (object)(Context.Context.Index + ConstantTable.GetConstant(25288)),
                    (object)Context.Context.Session.SsnList.Count);
            }

            internal void HandleError()
            {
                // The count is stored back into ApplyContext, so it carries across SSNs for the
                // whole batch.
                int errorCount = Context.Context.ErrorCount + ConstantTable.GetConstant(25292);
                Context.Context.ErrorCount = errorCount;
                // Recorded normalized for WriteSsnReport and for SubmissionErrorsForm.
                Context.Ssns.Add(Ssn.Normalize(SubmittedSsn));
                AdvancedSsnSubmissionSettings settings = FenrorixSettings.AdvancedSsnSubmissionSettings;
                // When the setting equals a constant, each error opens the correction dialog.
                // Otherwise the error count is checked against the setting.
                if (settings.AllowedSubmissionErrorCount == ConstantTable.GetConstant(25296))
                {
                    SsnCorrectionForm correctionForm = new SsnCorrectionForm(
                        Ssn.Normalize(SubmittedSsn),
                        Context.Context.Session.PendingSsns.Count);
                    try
                    {
                        // The dialog is modal, so its result is read only after it closes, while
                        // the worker waits in Invoke.
                        correctionForm.ShowDialog(Context.Context.Session.Form);
                        if (correctionForm.Correct)
                        {
                            LinkedList<Ssn> pending = Context.Context.Session.PendingSsns;
                            Ssn? corrected = correctionForm.CorrectedSsn;
                            // Put at the front, so the corrected SSN is the next one submitted.
                            pending.AddFirst(Ssn.Validate(corrected.Value));
                        }
                        else if (correctionForm.Cancel)
                        {
                            Context.Context.WasPaused = Context.Context.Session.Paused;
                            // Clearing the queue leaves nothing more to submit in this batch.
                            Context.Context.Session.PendingSsns.Clear();
                        }
                        else
                        {
                            // Neither choice was made, so the failed SSN is skipped and the batch
                            // goes on.
                            Context.Context.WasPaused = Context.Context.Session.Paused;
                        }
                    }
                    finally
                    {
                        if (correctionForm != null)
                            correctionForm.Dispose();
                    }
                }
                else
                {
                    int errors = Context.Context.ErrorCount;
                    AdvancedSsnSubmissionSettings currentSettings = FenrorixSettings.AdvancedSsnSubmissionSettings;
                    // Whether errors is below AllowedSubmissionErrorCount, as 0 or 1, is compared
                    // with a constant to decide whether the errors dialog is shown.
                    if ((errors < currentSettings.AllowedSubmissionErrorCount ? 1 : 0) == ConstantTable.GetConstant(25300))
                    {
                        SubmissionErrorsForm errorsForm = new SubmissionErrorsForm(Context.Ssns);
                        try
                        {
                            errorsForm.ShowDialog(Context.Context.Session.Form);
                            // Set after the dialog closes. The worker loop checks this flag before
                            // dequeuing and after each submission.
                            Context.Context.Session.CancelRequested.SetValue(ConstantTable.GetConstant(25304) != 0);
                        }
                        finally
                        {
                            if (errorsForm != null)
                                errorsForm.Dispose();
                        }
                    }
                }
            }
        }

        private sealed partial class ApplyContext
        {
            /// <summary>
            /// Zero-based position of the current SSN in SsnList, set by the worker loop before
            /// each submission.
            /// </summary>
            public int Index;
            public int ErrorCount;
            public bool WasPaused;
            public bool Confirmed;
            public SubmissionWorker Session;
        }
    }
}
