/*
 * Drives a window that shows a claimant's document indexes as two checkable lists and turns the
 * checked entries into a PDF. Connection and login events from LoginSession update isLoggedIn and
 * refresh the controls through UpdateUi, which routes RefreshControls through this form.
 * IndexLoader fetches primaryIndex and secondaryIndex into the form's fields and hands off to
 * OnIndexesLoaded. OnIndexesLoaded fills one tab per non-null index through ShowIndexes and
 * FillList. Each list item's Tag holds its entry, so OnConvertClick can pass the checked entries
 * to DocumentPdfForm. A persisted last-conversion time drives a countdown timer that sets whether
 * the search and convert controls are enabled.
 */
using Fenrorix;
using Fenrorix.Event;
using Fenrorix.IO;
using Fenrorix.Ui;
using System;
using System.Collections.Generic;
using System.Threading;
using System.Windows.Forms;

namespace App
{
    public partial class DocumentIndexForm : System.Windows.Forms.Form
    {
        // Connection to ERE
        private Fenrorix.EreConnection connection;

        /// <summary>
        /// Set from the connection's login state in OnConnectionChanged and cleared by OnLoggedOff
        /// or a null connection; each change is followed by UpdateUi.
        /// </summary>
        private System.Boolean isLoggedIn;

        /// <summary>
        /// Held at one value for the duration of a silent login in OnLoginLinkClicked and restored
        /// in its finally block, so an exception from the login still puts it back.
        /// </summary>
        private System.Boolean loginLinkEnabled;

        /// <summary>
        /// Cleared both by OnIndexesLoaded and by IndexLoader's failure path, so the loading state
        /// ends whether the fetch succeeds or throws.
        /// </summary>
        private System.Boolean isLoading;

        /// <summary>
        /// Reset to an empty nullable by the constructor and by ClearResults.
        /// </summary>
        private System.Nullable<Fenrorix.SocialSecurity.Ssn> currentSsn;

        // Cached indexes
        private Fenrorix.SSDocumentIndex primaryIndex, secondaryIndex;

        // Countdown updater timer
        private System.Windows.Forms.Timer countdownTimer;

        private const System.Int64 CooldownSeconds = 600L;

        private System.ComponentModel.IContainer components;

        private System.Windows.Forms.Label messageLabel;

        private System.Windows.Forms.TextBox ssnTextBox;

        private System.Windows.Forms.Button searchButton;

        private System.Windows.Forms.TabControl resultTabs;

        private System.Windows.Forms.TabPage primaryTabPage;

        private System.Windows.Forms.TabPage secondaryTabPage;

        private System.Windows.Forms.ListView pageList;

        private System.Windows.Forms.ColumnHeader pageNameColumn, pageSizeColumn, pageDateColumn;

        private System.Windows.Forms.CheckBox selectAllCheckBox;

        private System.Windows.Forms.Button convertButton, closeButton;

        private System.Windows.Forms.ListView documentList;

        private System.Windows.Forms.ColumnHeader nameColumn, sizeColumn, dateColumn;

        private System.Windows.Forms.Label detailLabel, infoLabel;

        private System.Windows.Forms.LinkLabel loginLink;

        private System.Windows.Forms.TabPage emptyTabPage;

        private System.Windows.Forms.ListView emptyList;

        private System.Windows.Forms.ColumnHeader emptyNameColumn, emptySizeColumn, emptyDateColumn;

        private System.Windows.Forms.Label resultLabel;

        private System.Windows.Forms.ColumnHeader documentCheckColumn, pageCheckColumn;

        private System.Windows.Forms.Label countdownLabel;

        private System.Windows.Forms.LinkLabel helpLink;

        private System.Windows.Forms.ToolStripStatusLabel stateStatusLabel, modeStatusLabel;

        private System.Windows.Forms.StatusStrip statusStrip;

        /// <summary>
        /// Assigns the state flags before InitializeComponent builds the controls and wires the
        /// Load handler, so OnFormLoad runs later, before the form is first shown.
        /// </summary>
        public DocumentIndexForm()
        {
            isLoggedIn = IntConstants.GetConstant(2528) != 0;
            loginLinkEnabled = IntConstants.GetConstant(2532) != 0;
            isLoading = IntConstants.GetConstant(2536) != 0;
            currentSsn = default(System.Nullable<Fenrorix.SocialSecurity.Ssn>);
            components = null;
            InitializeComponent();
        }
        private void OnFormLoad(System.Object sender, System.EventArgs args)
        {
            SetFormIcon.Call(this, ResourcesApplicationIcon.Call());
            // Subscribes before reading ActiveConnection and then calls the handler by hand with
            // the current connection, so the form starts in step with the session and later
            // changes arrive through the event.
            LoginSession.ConnectionChanged += new System.EventHandler<ConnectionEventArgs>(OnConnectionChanged);
            Fenrorix.FenrorixState state;
            long seconds;
            ConnectionEventArgs current = new ConnectionEventArgs();
            current.Connection = LoginSession.ActiveConnection;
            OnConnectionChanged(null, current);
            LoginSession.LoginStateChanged += new System.EventHandler<LoginStateChangedEventArgs>(OnLoginStateChanged);
            // The services state is read once here; nothing else in this form rewrites the two
            // status labels after load.
            state = FenrorixServicesState.Invoke(Program.Services);
            stateStatusLabel.Text = string.Concat(FenrorixStateToString.Invoke(state), StringResources.GetString(5179));
            modeStatusLabel.Text = string.Format(StringResources.GetString(5202), FenrorixStateConversionsRemaining.Invoke(state));
            new StatusBarPresenter(statusStrip);
            // The empty tab is taken out of the tab control at load; emptyList stays only as the
            // fallback GetActiveList returns when neither result tab is selected.
            resultTabs.TabPages.Remove(emptyTabPage);
            countdownTimer = new System.Windows.Forms.Timer();
            countdownTimer.Interval = IntConstants.GetConstant(1444);
            countdownTimer.Tick += new System.EventHandler(OnCountdownTick);
            // The countdown is drawn once before the timer's first tick; the timer starts only
            // when the elapsed value is below the threshold, and UpdateCountdown stops it again
            // once its flag is set.
            seconds = SecondsSinceLastConversion;
            UpdateCountdown(seconds);
            if (seconds < IntConstants.GetConstant(1448)) countdownTimer.Start();
            UpdateUi();
        }
        /// <summary>
        /// Elapsed time since the stored last conversion, backed by the settings store. When the
        /// stored time equals DateTime.MinValue, the getter returns a fixed constant instead of a
        /// difference. The setter backdates the stored time by value and saves it: setting 0 stores
        /// the current time, so the getter afterwards reports only what has passed since then.
        /// </summary>
        private long SecondsSinceLastConversion
        {
            get
            {
                System.DateTime last = FenrorixSettingsLastExpressModeUsage.Call();
                long seconds;
                if (!DateTimeInequalityOperator.Call(last, System.DateTime.MinValue)) seconds = IntConstants.GetConstant(1452);
                else
                {
                    System.TimeSpan elapsed = DateTimeNow.Call() - last;
                    // The TimeSpan ticks are divided by a constant, and integer division drops any
                    // remainder.
                    seconds = TimeSpanTicks.Call(ref elapsed) / IntConstants.GetConstant(1456);
                }
                return seconds;
            }
            set
            {
                System.DateTime now = DateTimeNow.Call();
                // The add-seconds call with the negated value moves the stored moment into the
                // past; for value 30 it stores the time 30 seconds before now.
                SetFenrorixSettingsLastExpressModeUsage.Call(DateTimeAddSeconds.Call(ref now, -value));
                FenrorixSettingsSave.Call();
            }
        }
        /// <summary>
        /// Re-reads the persisted time on each tick instead of counting down in memory, so a save
        /// made through SecondsSinceLastConversion shows up on the next tick.
        /// </summary>
        private void OnCountdownTick(System.Object sender, System.EventArgs args)
        {
            UpdateCountdown(SecondsSinceLastConversion);
        }
        private void UpdateCountdown(long seconds)
        {
            // The comparison result is turned into 0 or 1 and matched against a constant; the
            // resulting flag both blanks the label and decides whether the search box, search
            // button and convert button are enabled.
            bool expired = (seconds < IntConstants.GetConstant(1460) ? 1 : 0) == IntConstants.GetConstant(1464);
            if (expired) countdownLabel.Text = "";
            else
            {
                // The remaining amount is split by integer division and remainder into the two
                // values the formatted string shows, so no fractional part appears.
                long remaining = IntConstants.GetConstant(1468) - seconds;
                countdownLabel.Text = string.Format(StringResources.GetString(5249), remaining / IntConstants.GetConstant(1472), remaining % IntConstants.GetConstant(1476));
            }
            SetControlEnabled.Invoke(ssnTextBox, expired);
            SetControlEnabled.Invoke(searchButton, expired);
            SetControlEnabled.Invoke(convertButton, expired);
            // Stopping here ends the ticking once the flag is set; OnConvertClick restarts the
            // timer after a conversion finishes with the matching dialog result.
            if (expired) countdownTimer.Stop();
        }
        /// <summary>
        /// Lets other code drop the shown results; the SSN box text and the tab layout are left
        /// untouched.
        /// </summary>
        public void ResetView()
        {
            ClearResults();
        }
        private void OnConnectionChanged(System.Object sender, ConnectionEventArgs args)
        {
            // Detaches from the previous connection before replacing it, so a logoff raised by an
            // old connection no longer reaches OnLoggedOff.
            if (connection != null) connection.LoggedOff -= new System.EventHandler<Fenrorix.LoggedOffEventArgs>(OnLoggedOff);
            connection = args.Connection;
            if (connection == null)
            {
                isLoggedIn = IntConstants.GetConstant(1480) != 0;
                UpdateUi();
            }
            else
            {
                // The login state is read as an integer and compared with a constant; after that
                // the logoff handler is attached to the new connection.
                isLoggedIn = (int)EreConnectionLoginState.Invoke(connection) == IntConstants.GetConstant(1484);
                AddEreConnectionLoggedOffHandler.Invoke(connection, new System.EventHandler<Fenrorix.LoggedOffEventArgs>(OnLoggedOff));
                // ResetResultTabs runs through UiThreadInvoke so the list and tab changes happen
                // on the UI thread; it calls UpdateUi itself, which is why this branch has no call
                // of its own.
                UiThreadInvoke.Call(new Fenrorix.Ui.InvokeDelegate(ResetResultTabs));
            }
        }
        private void OnLoginStateChanged(System.Object sender, LoginStateChangedEventArgs args)
        {
            UpdateUi();
        }
        private void OnLoggedOff(System.Object sender, Fenrorix.LoggedOffEventArgs args)
        {
            isLoggedIn = IntConstants.GetConstant(1488) != 0;
            UpdateUi();
        }
        /// <summary>
        /// Every state change in the form funnels through here; ControlInvoke runs RefreshControls
        /// through this form, which is how the loader and session handlers reach the controls.
        /// </summary>
        private void UpdateUi()
        {
            ControlInvoke.Call(this, new Fenrorix.Ui.InvokeDelegate(RefreshControls));
        }
        /// <summary>
        /// Forgets the current SSN, empties all three lists and restores the result label's initial
        /// text; the tab pages and the cached indexes are left as they are.
        /// </summary>
        private void ClearResults()
        {
            currentSsn = default(System.Nullable<Fenrorix.SocialSecurity.Ssn>);
            documentList.Items.Clear();
            pageList.Items.Clear();
            emptyList.Items.Clear();
            resultLabel.Text = StringResources.GetString(5338);
        }
        /// <summary>
        /// Labels the results from primary when present, otherwise from secondary, so at least one
        /// must be non-null; OnIndexesLoaded calls this only after its null check.
        /// </summary>
        private void ShowIndexes(Fenrorix.SSDocumentIndex primary, Fenrorix.SSDocumentIndex secondary)
        {
            Fenrorix.SSDocumentIndex shown = primary;
            if (primary == null)
            {
                shown = secondary;
            }
            System.Windows.Forms.Label label = resultLabel;
            string format = StringResources.GetString(5534);
            string name = CommonMapToDemoClaimantName.Call(SSDocumentIndexName.Invoke(shown));
            System.Nullable<Fenrorix.SocialSecurity.Ssn> ssn = SSDocumentIndexSsn.Invoke(shown);
            // ssn.Value throws InvalidOperationException when the index carries no SSN.
            label.Text = string.Format(format, name, (object)SsnToString.Call(ssn.Value));
            // Both pages are removed first, and FillList re-adds a page only for a non-null index,
            // so an absent index leaves no tab. The order of the calls keeps the primary tab
            // before the secondary one.
            resultTabs.TabPages.Remove(primaryTabPage);
            resultTabs.TabPages.Remove(secondaryTabPage);
            FillList(primary, documentList, primaryTabPage, IntConstants.GetConstant(1524) != 0);
            FillList(secondary, pageList, secondaryTabPage, IntConstants.GetConstant(1528) != 0);
            // The secondary tab is selected whenever it exists, even when the primary tab is shown
            // too.
            resultTabs.SelectedTab = secondary != null ? secondaryTabPage : primaryTabPage;
        }
        /// <summary>
        /// Builds one list item per entry of every section. Each item's first cell stays empty
        /// under the check column, followed by a name cell, the entry title and a joined text of
        /// the entry's fields. showEntryNames picks the entry's location over a fixed-length slice
        /// of the section title for the name cell.
        /// </summary>
        private void FillList(Fenrorix.SSDocumentIndex index, System.Windows.Forms.ListView list, System.Windows.Forms.TabPage page, bool showEntryNames)
        {
            list.Items.Clear();
            if (index == null) return;
            foreach (Fenrorix.SSDocumentSection section in SSDocumentIndexSections.Invoke(index))
            {
                // List<T>.Enumerator is a struct, so it is disposed explicitly in the finally
                // block.
                System.Collections.Generic.List<Fenrorix.SSDocumentEntry>.Enumerator entries = SSDocumentSectionEntries.Invoke(section).GetEnumerator();
                try
                {
                    while (entries.MoveNext())
                    {
                        Fenrorix.SSDocumentEntry entry = entries.Current;
                        System.Windows.Forms.ListViewItem item = new System.Windows.Forms.ListViewItem();
                        string title;
                        if (showEntryNames) title = SSDocumentEntryLocation.Invoke(entry);
                        else title = StringSubstringWithLength.Invoke(SSDocumentSectionTitle.Invoke(section), IntConstants.GetConstant(1532), IntConstants.GetConstant(1536));
                        item.SubItems.Add(title);
                        item.SubItems.Add(SSDocumentEntryTitle.Invoke(entry));
                        System.Text.StringBuilder text = new System.Text.StringBuilder();
                        // Fields are visited from a start index in fixed steps. Empty strings are
                        // skipped, and the separator goes before a field only once the text built
                        // so far is longer than a threshold.
                        for (int i = IntConstants.GetConstant(1540); i < SSDocumentEntryFields.Invoke(entry).Count; i += IntConstants.GetConstant(1548))
                        {
                            string line = SSDocumentEntryFields.Invoke(entry)[i];
                            if (line == "") continue;
                            if (text.Length > IntConstants.GetConstant(1544))
                            {
                                text.Append(StringResources.GetString(5589));
                            }
                            text.Append(line);
                        }
                        item.SubItems.Add(text.ToString());
                        // The entry object is kept in Tag; OnConvertClick collects these tags as
                        // the selection it passes to the PDF form.
                        item.Tag = entry;
                        item.Checked = IntConstants.GetConstant(1552) != 0;
                        list.Items.Add(item);
                    }
                }
                finally
                {
                    entries.Dispose();
                }
            }
            // Setting Checked raises CheckedChanged when the value changes, and
            // OnSelectAllCheckedChanged then copies it onto every item of whichever list is active
            // at that moment.
            selectAllCheckBox.Checked = IntConstants.GetConstant(1556) != 0;
            // The page is re-added only after its list is filled.
            resultTabs.TabPages.Add(page);
        }
        /// <summary>
        /// Brings the select-all box in line with the newly active list: the result starts from one
        /// state and flips on the first item whose checked state matches a constant, stopping
        /// there.
        /// </summary>
        private void OnTabSelectedIndexChanged(System.Object sender, System.EventArgs args)
        {
            bool allChecked = IntConstants.GetConstant(1560) != 0;
            System.Windows.Forms.ListView list = GetActiveList();
            System.Collections.IEnumerator items = list.Items.GetEnumerator();
            try
            {
                while (items.MoveNext())
                {
                    System.Windows.Forms.ListViewItem item = (System.Windows.Forms.ListViewItem)items.Current;
                    if ((item.Checked ? 1 : 0) == IntConstants.GetConstant(1564))
                    {
                        allChecked = IntConstants.GetConstant(1568) != 0;
                        break;
                    }
                }
            }
            finally
            {
                System.IDisposable disposable = items as System.IDisposable;
                if (disposable != null) disposable.Dispose();
            }
            // The handler is detached while Checked is set, so syncing the box does not rewrite
            // the checks already made in the list.
            selectAllCheckBox.CheckedChanged -= new System.EventHandler(OnSelectAllCheckedChanged);
            selectAllCheckBox.Checked = allChecked;
            selectAllCheckBox.CheckedChanged += new System.EventHandler(OnSelectAllCheckedChanged);
        }
        /// <summary>
        /// Copies the box's state onto every item of the active list; with no result tab selected
        /// this acts on emptyList.
        /// </summary>
        private void OnSelectAllCheckedChanged(System.Object sender, System.EventArgs args)
        {
            System.Windows.Forms.ListView list = GetActiveList();
            System.Collections.IEnumerator items = list.Items.GetEnumerator();
            try
            {
                while (items.MoveNext())
                {
                    System.Windows.Forms.ListViewItem item = (System.Windows.Forms.ListViewItem)items.Current;
                    item.Checked = selectAllCheckBox.Checked;
                }
            }
            finally
            {
                System.IDisposable disposable = items as System.IDisposable;
                if (disposable != null) disposable.Dispose();
            }
        }
        /// <summary>
        /// Maps the selected tab to its list and falls back to emptyList, so callers never get null
        /// even when no result tab is present.
        /// </summary>
        private System.Windows.Forms.ListView GetActiveList()
        {
            if (resultTabs.SelectedTab == primaryTabPage) return documentList;
            else if (resultTabs.SelectedTab == secondaryTabPage) return pageList;
            else return emptyList;
        }
        /// <summary>
        /// Clears the results and the SSN box before hiding, so the next showing starts empty;
        /// OnFormClosing runs the same three steps.
        /// </summary>
        private void OnCloseClick(System.Object sender, System.EventArgs args)
        {
            ClearResults();
            ssnTextBox.Text = "";
            FormHide.Call(this);
        }
        private void OnConvertClick(System.Object sender, System.EventArgs args)
        {
            // The connection is read once here, so the one handed to the PDF form is the one
            // current when the click began, even if OnConnectionChanged replaces the field while
            // the dialogs are open.
            Fenrorix.EreConnection activeConnection = connection;
            Fenrorix.SSDocumentIndex index;
            System.Windows.Forms.ListView list;
            // Unlike GetActiveList, this has no emptyList fallback: with neither result tab
            // selected it throws.
            if (resultTabs.SelectedTab == primaryTabPage)
            {
                index = primaryIndex;
                list = documentList;
            }
            else if (resultTabs.SelectedTab == secondaryTabPage)
            {
                index = secondaryIndex;
                list = pageList;
            }
            else throw NewInvalidOperationException.Call();
            // Collects the tags of checked items; allSelected keeps its start value only if no
            // item is unchecked.
            System.Collections.Generic.HashSet<object> selectedEntries = new System.Collections.Generic.HashSet<object>();
            bool allSelected = IntConstants.GetConstant(1572) != 0;
            System.Collections.IEnumerator items = list.Items.GetEnumerator();
            try
            {
                while (items.MoveNext())
                {
                    System.Windows.Forms.ListViewItem item = (System.Windows.Forms.ListViewItem)items.Current;
                    if (item.Checked) selectedEntries.Add(item.Tag);
                    else allSelected = IntConstants.GetConstant(1576) != 0;
                }
            }
            finally
            {
                System.IDisposable disposable = items as System.IDisposable;
                if (disposable != null) disposable.Dispose();
            }
            // A count equal to the constant shows a message and stops with no dialog or file work.
            if (selectedEntries.Count == IntConstants.GetConstant(1580))
            {
                MessageBoxShowWithOwner.Call(this, StringResources.GetString(5594));
            }
            else
            {
                bool offlineMode = IntConstants.GetConstant(1584) != 0;
                // When the remaining conversions equal a constant, a login dialog decides whether
                // to go on. One option requires a reconnect dialog, one switches to offline mode
                // and one cancels.
                if (FenrorixStateConversionsRemaining.Invoke(FenrorixServicesState.Invoke(Program.Services)) == IntConstants.GetConstant(1588))
                {
                    LoginForm2 loginForm = new LoginForm2(IntConstants.GetConstant(1592) != 0);
                    // A cancel here returns before the try, so the usage update in finally does
                    // not run; returns from inside the try still run it.
                    if ((int)loginForm.ShowDialog(this) == IntConstants.GetConstant(1596)) return;
                    try
                    {
                        if ((int)LoginForm2SelectedOption.Invoke(loginForm) == IntConstants.GetConstant(1600))
                        {
                            ReconnectDialog reconnectDialog = new ReconnectDialog();
                            if ((int)reconnectDialog.ShowDialog(this) == IntConstants.GetConstant(1604)) return;
                        }
                        else if ((int)LoginForm2SelectedOption.Invoke(loginForm) == IntConstants.GetConstant(1608))
                        {
                            offlineMode = IntConstants.GetConstant(1612) != 0;
                        }
                        else if ((int)LoginForm2SelectedOption.Invoke(loginForm) == IntConstants.GetConstant(1616)) return;
                    }
                    finally
                    {
                        FenrorixServicesUpdateConversionUsageNow.Invoke(Program.Services);
                    }
                }
                Fenrorix.IO.File folder = FenrorixSettingsPdfSaveDirectory.Call();
                string indexName = CommonMapToDemoClaimantName.Call(SSDocumentIndexName.Invoke(index));
                System.Nullable<Fenrorix.SocialSecurity.Ssn> ssn = SSDocumentIndexSsn.Invoke(index);
                // The default name is built from the claimant name, the SSN text and one of two
                // suffixes chosen by whether the index is a batch; ssn.Value throws if the index
                // has no SSN.
                string baseName = GetPdfSaveFilename.Call(indexName, SsnToString.Call(ssn.Value), SSDocumentIndexIsBatch.Invoke(index) ? StringResources.GetString(1995) : StringResources.GetString(5665), null);
                Fenrorix.IO.File target = new Fenrorix.IO.File(folder, string.Concat(baseName, StringResources.GetString(2014)));
                int counter = IntConstants.GetConstant(1620);
                // Looks for a free name by appending a separator and a rising counter to the base
                // name until no file exists; the first try uses the base name with no counter.
                while (FileExists.Call(ref target))
                {
                    counter += IntConstants.GetConstant(1640);
                    target = new Fenrorix.IO.File(folder, string.Concat(new object[] { baseName, StringResources.GetString(5688), counter, StringResources.GetString(2014) }));
                }
                System.Windows.Forms.SaveFileDialog dialog = new System.Windows.Forms.SaveFileDialog();
                SetFileDialogFilter.Invoke(dialog, StringResources.GetString(5691));
                SetFileDialogInitialDirectory.Invoke(dialog, FileFullName.Call(ref folder));
                SetFileDialogFileName.Invoke(dialog, FileName.Call(ref target));
                // The dialog's own file name is used, so the user may pick a path other than the
                // suggested one; that path is not checked for an existing file here.
                if ((int)dialog.ShowDialog(this) == IntConstants.GetConstant(1648)) return;
                // The PDF form receives the selection set and whether every item was checked.
                DocumentPdfForm pdfForm = new DocumentPdfForm(new Fenrorix.IO.File(dialog.FileName), index, activeConnection, offlineMode, selectedEntries, allSelected);
                if ((int)pdfForm.ShowDialog(this) == IntConstants.GetConstant(1652))
                {
                    // On the matching dialog result the stored conversion time is reset, and the
                    // countdown is redrawn and restarted. This returns the controls to their
                    // countdown state until UpdateCountdown sets its flag again.
                    SecondsSinceLastConversion = IntConstants.GetConstant(1656);
                    UpdateCountdown(IntConstants.GetConstant(1660));
                    countdownTimer.Start();
                }
            }
        }
        /// <summary>
        /// Runs the same clearing and hiding as the close button, with args.Cancel set from a
        /// constant first.
        /// </summary>
        private void OnFormClosing(System.Object sender, System.Windows.Forms.FormClosingEventArgs args)
        {
            args.Cancel = IntConstants.GetConstant(1664) != 0;
            ClearResults();
            ssnTextBox.Text = "";
            FormHide.Call(this);
        }
        private void OnHelpLinkClicked(System.Object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs args)
        {
            HelpShowHelp.Call(StringResources.GetString(5742));
        }
        /// <summary>
        /// With a saved token, the login runs silently and writes the new connection straight into
        /// the field; without one, LoginSession.HideLoginForm is called with this form.
        /// </summary>
        private void OnLoginLinkClicked(System.Object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs args)
        {
            if (LoginSession.HasSavedToken)
            {
                // The link flag is changed and the controls refreshed before the login call, so
                // the controls reflect the new value for as long as the call runs.
                loginLinkEnabled = IntConstants.GetConstant(1668) != 0;
                UpdateUi();
                try
                {
                    Fenrorix.EreLoginResult result;
                    LoginSession.LoginSilently((System.Windows.Forms.IWin32Window)this, out result, out connection);
                }
                finally
                {
                    loginLinkEnabled = IntConstants.GetConstant(1672) != 0;
                    UpdateUi();
                }
            }
            else
            {
                LoginSession.HideLoginForm(this);
            }
        }
        /// <summary>
        /// Releases the designer container when it exists, then hands off to the base Form
        /// disposal.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (!disposing ? IntConstants.GetConstant(1676) != 0 : components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Creates every control and suspends layout while properties, columns and tab pages are
        /// set. Wires the handlers for search, tab change, select-all, convert, close, both links,
        /// FormClosing and Load, then resumes layout. closeButton is the form's CancelButton, so
        /// pressing Escape clicks it and runs OnCloseClick.
        /// </summary>
        private void InitializeComponent()
        {
            messageLabel = new System.Windows.Forms.Label();
            ssnTextBox = new System.Windows.Forms.TextBox();
            searchButton = new System.Windows.Forms.Button();
            resultTabs = new System.Windows.Forms.TabControl();
            primaryTabPage = new System.Windows.Forms.TabPage();
            documentList = new System.Windows.Forms.ListView();
            documentCheckColumn = new System.Windows.Forms.ColumnHeader();
            nameColumn = new System.Windows.Forms.ColumnHeader();
            sizeColumn = new System.Windows.Forms.ColumnHeader();
            dateColumn = new System.Windows.Forms.ColumnHeader();
            secondaryTabPage = new System.Windows.Forms.TabPage();
            pageList = new System.Windows.Forms.ListView();
            pageCheckColumn = new System.Windows.Forms.ColumnHeader();
            pageNameColumn = new System.Windows.Forms.ColumnHeader();
            pageSizeColumn = new System.Windows.Forms.ColumnHeader();
            pageDateColumn = new System.Windows.Forms.ColumnHeader();
            emptyTabPage = new System.Windows.Forms.TabPage();
            emptyList = new System.Windows.Forms.ListView();
            emptyNameColumn = new System.Windows.Forms.ColumnHeader();
            emptySizeColumn = new System.Windows.Forms.ColumnHeader();
            emptyDateColumn = new System.Windows.Forms.ColumnHeader();
            selectAllCheckBox = new System.Windows.Forms.CheckBox();
            convertButton = new System.Windows.Forms.Button();
            closeButton = new System.Windows.Forms.Button();
            detailLabel = new System.Windows.Forms.Label();
            infoLabel = new System.Windows.Forms.Label();
            loginLink = new System.Windows.Forms.LinkLabel();
            resultLabel = new System.Windows.Forms.Label();
            countdownLabel = new System.Windows.Forms.Label();
            helpLink = new System.Windows.Forms.LinkLabel();
            stateStatusLabel = new System.Windows.Forms.ToolStripStatusLabel();
            modeStatusLabel = new System.Windows.Forms.ToolStripStatusLabel();
            statusStrip = new System.Windows.Forms.StatusStrip();
            resultTabs.SuspendLayout();
            primaryTabPage.SuspendLayout();
            secondaryTabPage.SuspendLayout();
            emptyTabPage.SuspendLayout();
            statusStrip.SuspendLayout();
            SuspendLayout();
            // messageLabel
            messageLabel.AutoSize = IntConstants.GetConstant(1680) != 0;
            messageLabel.Location = new System.Drawing.Point(IntConstants.GetConstant(1684), IntConstants.GetConstant(1688));
            messageLabel.Name = StringResources.GetString(2162);
            messageLabel.Size = new System.Drawing.Size(IntConstants.GetConstant(1692), IntConstants.GetConstant(1696));
            messageLabel.TabIndex = IntConstants.GetConstant(1700);
            messageLabel.Text = StringResources.GetString(5908);
            // ssnTextBox
            ssnTextBox.Location = new System.Drawing.Point(IntConstants.GetConstant(1704), IntConstants.GetConstant(1708));
            ssnTextBox.MaxLength = IntConstants.GetConstant(1712);
            ssnTextBox.Name = StringResources.GetString(5931);
            ssnTextBox.Size = new System.Drawing.Size(IntConstants.GetConstant(1716), IntConstants.GetConstant(1720));
            ssnTextBox.TabIndex = IntConstants.GetConstant(1724);
            // searchButton
            searchButton.Location = new System.Drawing.Point(IntConstants.GetConstant(1728), IntConstants.GetConstant(1732));
            searchButton.Name = StringResources.GetString(5952);
            searchButton.Size = new System.Drawing.Size(IntConstants.GetConstant(1736), IntConstants.GetConstant(1740));
            searchButton.TabIndex = IntConstants.GetConstant(1744);
            searchButton.Text = StringResources.GetString(5979);
            searchButton.UseVisualStyleBackColor = IntConstants.GetConstant(1748) != 0;
            searchButton.Click += new System.EventHandler(OnSearchClick);
            // resultTabs
            resultTabs.Anchor = (System.Windows.Forms.AnchorStyles)IntConstants.GetConstant(1752);
            resultTabs.Controls.Add(primaryTabPage);
            resultTabs.Controls.Add(secondaryTabPage);
            resultTabs.Controls.Add(emptyTabPage);
            resultTabs.Location = new System.Drawing.Point(IntConstants.GetConstant(1756), IntConstants.GetConstant(1760));
            resultTabs.Name = StringResources.GetString(5988);
            resultTabs.SelectedIndex = IntConstants.GetConstant(1764);
            resultTabs.Size = new System.Drawing.Size(IntConstants.GetConstant(1768), IntConstants.GetConstant(1772));
            resultTabs.TabIndex = IntConstants.GetConstant(1776);
            resultTabs.SelectedIndexChanged += new System.EventHandler(OnTabSelectedIndexChanged);
            // primaryTabPage
            primaryTabPage.Controls.Add(documentList);
            primaryTabPage.Location = new System.Drawing.Point(IntConstants.GetConstant(1780), IntConstants.GetConstant(1784));
            primaryTabPage.Name = StringResources.GetString(6027);
            primaryTabPage.Padding = new System.Windows.Forms.Padding(IntConstants.GetConstant(1788));
            primaryTabPage.Size = new System.Drawing.Size(IntConstants.GetConstant(1792), IntConstants.GetConstant(1796));
            primaryTabPage.TabIndex = IntConstants.GetConstant(1800);
            primaryTabPage.Text = StringResources.GetString(6060);
            primaryTabPage.UseVisualStyleBackColor = IntConstants.GetConstant(1804) != 0;
            // documentList
            documentList.Anchor = (System.Windows.Forms.AnchorStyles)IntConstants.GetConstant(1808);
            documentList.BorderStyle = (System.Windows.Forms.BorderStyle)IntConstants.GetConstant(1812);
            documentList.CheckBoxes = IntConstants.GetConstant(1816) != 0;
            documentList.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] { documentCheckColumn, nameColumn, sizeColumn, dateColumn });
            documentList.Location = new System.Drawing.Point(IntConstants.GetConstant(1840), IntConstants.GetConstant(1844));
            documentList.Name = StringResources.GetString(6089);
            documentList.Size = new System.Drawing.Size(IntConstants.GetConstant(1848), IntConstants.GetConstant(1852));
            documentList.TabIndex = IntConstants.GetConstant(1856);
            documentList.UseCompatibleStateImageBehavior = IntConstants.GetConstant(1860) != 0;
            documentList.View = (System.Windows.Forms.View)IntConstants.GetConstant(1864);
            // documentCheckColumn
            documentCheckColumn.Text = "";
            documentCheckColumn.Width = IntConstants.GetConstant(1868);
            // nameColumn
            nameColumn.Text = StringResources.GetString(6132);
            // sizeColumn
            sizeColumn.Text = StringResources.GetString(6139);
            sizeColumn.Width = IntConstants.GetConstant(1872);
            // dateColumn
            dateColumn.Text = StringResources.GetString(6162);
            dateColumn.Width = IntConstants.GetConstant(1876);
            // secondaryTabPage
            secondaryTabPage.Controls.Add(pageList);
            secondaryTabPage.Location = new System.Drawing.Point(IntConstants.GetConstant(1880), IntConstants.GetConstant(1884));
            secondaryTabPage.Name = StringResources.GetString(6177);
            secondaryTabPage.Padding = new System.Windows.Forms.Padding(IntConstants.GetConstant(1888));
            secondaryTabPage.Size = new System.Drawing.Size(IntConstants.GetConstant(1892), IntConstants.GetConstant(1896));
            secondaryTabPage.TabIndex = IntConstants.GetConstant(1900);
            secondaryTabPage.Text = StringResources.GetString(6206);
            secondaryTabPage.UseVisualStyleBackColor = IntConstants.GetConstant(1904) != 0;
            // pageList
            pageList.Anchor = (System.Windows.Forms.AnchorStyles)IntConstants.GetConstant(1908);
            pageList.BorderStyle = (System.Windows.Forms.BorderStyle)IntConstants.GetConstant(1912);
            pageList.CheckBoxes = IntConstants.GetConstant(1916) != 0;
            pageList.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] { pageCheckColumn, pageNameColumn, pageSizeColumn, pageDateColumn });
            pageList.Location = new System.Drawing.Point(IntConstants.GetConstant(1940), IntConstants.GetConstant(1944));
            pageList.Name = StringResources.GetString(6231);
            pageList.Size = new System.Drawing.Size(IntConstants.GetConstant(1948), IntConstants.GetConstant(1952));
            pageList.TabIndex = IntConstants.GetConstant(1956);
            pageList.UseCompatibleStateImageBehavior = IntConstants.GetConstant(1960) != 0;
            pageList.View = (System.Windows.Forms.View)IntConstants.GetConstant(1964);
            // pageCheckColumn
            pageCheckColumn.Text = "";
            pageCheckColumn.Width = IntConstants.GetConstant(1968);
            // pageNameColumn
            pageNameColumn.Text = StringResources.GetString(6132);
            // pageSizeColumn
            pageSizeColumn.Text = StringResources.GetString(6139);
            pageSizeColumn.Width = IntConstants.GetConstant(1972);
            // pageDateColumn
            pageDateColumn.Text = StringResources.GetString(6162);
            pageDateColumn.Width = IntConstants.GetConstant(1976);
            // emptyTabPage
            emptyTabPage.Controls.Add(emptyList);
            emptyTabPage.Location = new System.Drawing.Point(IntConstants.GetConstant(1980), IntConstants.GetConstant(1984));
            emptyTabPage.Name = StringResources.GetString(6270);
            emptyTabPage.Size = new System.Drawing.Size(IntConstants.GetConstant(1988), IntConstants.GetConstant(1992));
            emptyTabPage.TabIndex = IntConstants.GetConstant(1996);
            emptyTabPage.Text = StringResources.GetString(6287);
            emptyTabPage.UseVisualStyleBackColor = IntConstants.GetConstant(2000) != 0;
            // emptyList
            emptyList.Anchor = (System.Windows.Forms.AnchorStyles)IntConstants.GetConstant(2004);
            emptyList.BorderStyle = (System.Windows.Forms.BorderStyle)IntConstants.GetConstant(2008);
            emptyList.CheckBoxes = IntConstants.GetConstant(2012) != 0;
            emptyList.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] { emptyNameColumn, emptySizeColumn, emptyDateColumn });
            emptyList.Location = new System.Drawing.Point(IntConstants.GetConstant(2032), IntConstants.GetConstant(2036));
            emptyList.Name = StringResources.GetString(6298);
            emptyList.Size = new System.Drawing.Size(IntConstants.GetConstant(2040), IntConstants.GetConstant(2044));
            emptyList.TabIndex = IntConstants.GetConstant(2048);
            emptyList.UseCompatibleStateImageBehavior = IntConstants.GetConstant(2052) != 0;
            emptyList.View = (System.Windows.Forms.View)IntConstants.GetConstant(2056);
            // emptyNameColumn
            emptyNameColumn.Text = StringResources.GetString(6132);
            // emptySizeColumn
            emptySizeColumn.Text = StringResources.GetString(6139);
            emptySizeColumn.Width = IntConstants.GetConstant(2060);
            // emptyDateColumn
            emptyDateColumn.Text = StringResources.GetString(6162);
            emptyDateColumn.Width = IntConstants.GetConstant(2064);
            // selectAllCheckBox
            selectAllCheckBox.Anchor = (System.Windows.Forms.AnchorStyles)IntConstants.GetConstant(2068);
            selectAllCheckBox.AutoSize = IntConstants.GetConstant(2072) != 0;
            selectAllCheckBox.Location = new System.Drawing.Point(IntConstants.GetConstant(2076), IntConstants.GetConstant(2080));
            selectAllCheckBox.Name = StringResources.GetString(6325);
            selectAllCheckBox.Size = new System.Drawing.Size(IntConstants.GetConstant(2084), IntConstants.GetConstant(2088));
            selectAllCheckBox.TabIndex = IntConstants.GetConstant(2092);
            selectAllCheckBox.Text = StringResources.GetString(6360);
            selectAllCheckBox.UseVisualStyleBackColor = IntConstants.GetConstant(2096) != 0;
            selectAllCheckBox.CheckedChanged += new System.EventHandler(OnSelectAllCheckedChanged);
            // convertButton
            convertButton.Anchor = (System.Windows.Forms.AnchorStyles)IntConstants.GetConstant(2100);
            convertButton.Location = new System.Drawing.Point(IntConstants.GetConstant(2104), IntConstants.GetConstant(2108));
            convertButton.Name = StringResources.GetString(6381);
            convertButton.Size = new System.Drawing.Size(IntConstants.GetConstant(2112), IntConstants.GetConstant(2116));
            convertButton.TabIndex = IntConstants.GetConstant(2120);
            convertButton.Text = StringResources.GetString(6416);
            convertButton.UseVisualStyleBackColor = IntConstants.GetConstant(2124) != 0;
            convertButton.Click += new System.EventHandler(OnConvertClick);
            // closeButton
            closeButton.Anchor = (System.Windows.Forms.AnchorStyles)IntConstants.GetConstant(2128);
            closeButton.DialogResult = (System.Windows.Forms.DialogResult)IntConstants.GetConstant(2132);
            closeButton.Location = new System.Drawing.Point(IntConstants.GetConstant(2136), IntConstants.GetConstant(2140));
            closeButton.Name = StringResources.GetString(2589);
            closeButton.Size = new System.Drawing.Size(IntConstants.GetConstant(2144), IntConstants.GetConstant(2148));
            closeButton.TabIndex = IntConstants.GetConstant(2152);
            closeButton.Text = StringResources.GetString(6441);
            closeButton.UseVisualStyleBackColor = IntConstants.GetConstant(2156) != 0;
            closeButton.Click += new System.EventHandler(OnCloseClick);
            // detailLabel
            detailLabel.Location = new System.Drawing.Point(IntConstants.GetConstant(2160), IntConstants.GetConstant(2164));
            detailLabel.Name = StringResources.GetString(2448);
            detailLabel.Size = new System.Drawing.Size(IntConstants.GetConstant(2168), IntConstants.GetConstant(2172));
            detailLabel.TabIndex = IntConstants.GetConstant(2176);
            detailLabel.Text = StringResources.GetString(6452);
            // infoLabel
            infoLabel.AutoSize = IntConstants.GetConstant(2180) != 0;
            infoLabel.Location = new System.Drawing.Point(IntConstants.GetConstant(2184), IntConstants.GetConstant(2188));
            infoLabel.Name = StringResources.GetString(4037);
            infoLabel.Size = new System.Drawing.Size(IntConstants.GetConstant(2192), IntConstants.GetConstant(2196));
            infoLabel.TabIndex = IntConstants.GetConstant(2200);
            infoLabel.Text = StringResources.GetString(6503);
            // loginLink
            loginLink.AutoSize = IntConstants.GetConstant(2204) != 0;
            loginLink.Location = new System.Drawing.Point(IntConstants.GetConstant(2208), IntConstants.GetConstant(2212));
            loginLink.Name = StringResources.GetString(6530);
            loginLink.Size = new System.Drawing.Size(IntConstants.GetConstant(2216), IntConstants.GetConstant(2220));
            loginLink.TabIndex = IntConstants.GetConstant(2224);
            loginLink.TabStop = IntConstants.GetConstant(2228) != 0;
            loginLink.Text = StringResources.GetString(6549);
            loginLink.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(OnLoginLinkClicked);
            // resultLabel
            resultLabel.AutoSize = IntConstants.GetConstant(2232) != 0;
            resultLabel.Location = new System.Drawing.Point(IntConstants.GetConstant(2236), IntConstants.GetConstant(2240));
            resultLabel.Name = StringResources.GetString(6570);
            resultLabel.Size = new System.Drawing.Size(IntConstants.GetConstant(2244), IntConstants.GetConstant(2248));
            resultLabel.TabIndex = IntConstants.GetConstant(2252);
            resultLabel.Text = StringResources.GetString(5338);
            // countdownLabel
            countdownLabel.AutoSize = IntConstants.GetConstant(2256) != 0;
            SetControlForeColor.Invoke(countdownLabel, SystemColorsGrayText.Call());
            countdownLabel.Location = new System.Drawing.Point(IntConstants.GetConstant(2260), IntConstants.GetConstant(2264));
            countdownLabel.Name = StringResources.GetString(6609);
            countdownLabel.Size = new System.Drawing.Size(IntConstants.GetConstant(2268), IntConstants.GetConstant(2272));
            countdownLabel.TabIndex = IntConstants.GetConstant(2276);
            countdownLabel.Text = StringResources.GetString(6630);
            // helpLink
            helpLink.AutoSize = IntConstants.GetConstant(2280) != 0;
            helpLink.Location = new System.Drawing.Point(IntConstants.GetConstant(2284), IntConstants.GetConstant(2288));
            helpLink.Name = StringResources.GetString(6707);
            helpLink.Size = new System.Drawing.Size(IntConstants.GetConstant(2292), IntConstants.GetConstant(2296));
            helpLink.TabIndex = IntConstants.GetConstant(2300);
            helpLink.TabStop = IntConstants.GetConstant(2304) != 0;
            helpLink.Text = StringResources.GetString(6740);
            helpLink.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(OnHelpLinkClicked);
            // stateStatusLabel
            stateStatusLabel.Name = StringResources.GetString(6791);
            stateStatusLabel.Size = new System.Drawing.Size(IntConstants.GetConstant(2308), IntConstants.GetConstant(2312));
            stateStatusLabel.Text = StringResources.GetString(6832);
            // modeStatusLabel
            modeStatusLabel.Name = StringResources.GetString(6845);
            modeStatusLabel.Size = new System.Drawing.Size(IntConstants.GetConstant(2316), IntConstants.GetConstant(2320));
            modeStatusLabel.Text = StringResources.GetString(6898);
            // statusStrip
            statusStrip.Dock = (System.Windows.Forms.DockStyle)IntConstants.GetConstant(2324);
            statusStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { stateStatusLabel, modeStatusLabel });
            statusStrip.Location = new System.Drawing.Point(IntConstants.GetConstant(2340), IntConstants.GetConstant(2344));
            statusStrip.Name = StringResources.GetString(6943);
            statusStrip.Size = new System.Drawing.Size(IntConstants.GetConstant(2348), IntConstants.GetConstant(2352));
            statusStrip.TabIndex = IntConstants.GetConstant(2356);
            statusStrip.Text = StringResources.GetString(6974);
            // DocumentIndexForm
            AutoScaleDimensions = new System.Drawing.SizeF(IntConstants.GetFloat(2360), IntConstants.GetFloat(2364));
            AutoScaleMode = (System.Windows.Forms.AutoScaleMode)IntConstants.GetConstant(2368);
            CancelButton = closeButton;
            ClientSize = new System.Drawing.Size(IntConstants.GetConstant(2372), IntConstants.GetConstant(2376));
            Controls.Add(helpLink);
            Controls.Add(countdownLabel);
            Controls.Add(resultLabel);
            Controls.Add(loginLink);
            Controls.Add(detailLabel);
            Controls.Add(infoLabel);
            Controls.Add(closeButton);
            Controls.Add(convertButton);
            Controls.Add(selectAllCheckBox);
            Controls.Add(resultTabs);
            Controls.Add(searchButton);
            Controls.Add(ssnTextBox);
            Controls.Add(messageLabel);
            Controls.Add(statusStrip);
            SetFormMaximizeBox.Call(this, IntConstants.GetConstant(2380) != 0);
            Name = StringResources.GetString(6999);
            StartPosition = (System.Windows.Forms.FormStartPosition)IntConstants.GetConstant(2384);
            Text = StringResources.GetString(6999);
            FormClosing += new System.Windows.Forms.FormClosingEventHandler(OnFormClosing);
            Load += new System.EventHandler(OnFormLoad);
            resultTabs.ResumeLayout(IntConstants.GetConstant(2388) != 0);
            primaryTabPage.ResumeLayout(IntConstants.GetConstant(2392) != 0);
            secondaryTabPage.ResumeLayout(IntConstants.GetConstant(2396) != 0);
            emptyTabPage.ResumeLayout(IntConstants.GetConstant(2400) != 0);
            statusStrip.ResumeLayout(IntConstants.GetConstant(2404) != 0);
            statusStrip.PerformLayout();
            ResumeLayout(IntConstants.GetConstant(2408) != 0);
            PerformLayout();
        }
        /// <summary>
        /// Empties the two result lists but not emptyList, selects the tab at a constant index and
        /// refreshes the controls; the tab pages themselves are not added or removed.
        /// </summary>
        private void ResetResultTabs()
        {
            documentList.Items.Clear();
            pageList.Items.Clear();
            resultTabs.SelectedIndex = IntConstants.GetConstant(2412);
            UpdateUi();
        }
        /// <summary>
        /// Clears the loading flag, then picks a branch. With primaryIndex null, the branch follows
        /// secondaryIndex: both null shows a message and clears results, and a secondary alone goes
        /// to ShowIndexes. With primaryIndex set, the branch follows a constant.
        /// </summary>
        private void OnIndexesLoaded()
        {
            isLoading = IntConstants.GetConstant(2520) != 0;
            UpdateUi();
            if (primaryIndex != null ? IntConstants.GetConstant(2524) != 0 : secondaryIndex == null)
            {
                MessageBoxShowWithOwner.Call(this, StringResources.GetString(7147));
                ClearResults();
            }
            else
            {
                ShowIndexes(primaryIndex, secondaryIndex);
            }
        }
        /// <summary>
        /// Holds what a fetch needs: the connection, the SSN to look up and the form to fill; all
        /// three must be set before Execute runs.
        /// </summary>
        private sealed class IndexLoader
        {
            public Fenrorix.EreConnection connection;
            public Fenrorix.SocialSecurity.Ssn searchSsn;
            public DocumentIndexForm owner;
            public IndexLoader()
            {
            }
            /// <summary>
            /// The fetch writes both indexes straight into the owner's fields by reference. On an
            /// exception it logs, ends the loading state, shows a message and returns before
            /// OnIndexesLoaded is queued. On success, OnIndexesLoaded is invoked through
            /// UiThreadInvoke.
            /// </summary>
            internal void Execute()
            {
                try
                {
                    EreConnectionGetClaimantDocumentList.Invoke(connection, searchSsn, ref owner.primaryIndex, ref owner.secondaryIndex);
                }
                catch (System.Exception e)
                {
                    LoggerError.Invoke(Fenrorix.Common.Logger, e, IntConstants.GetConstant(23980) != 0);
                    owner.isLoading = IntConstants.GetConstant(23984) != 0;
                    owner.UpdateUi();
                    MessageBoxShowWithOwner.Call(owner, StringResources.GetString(70459));
                    return;
                }
                UiThreadInvoke.Call(new Fenrorix.Ui.InvokeDelegate(owner.OnIndexesLoaded));
            }
        }
    }
}
