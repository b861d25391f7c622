namespace App {
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Windows.Forms;
    using Fenrorix.Ui;
    using Fenrorix.Util;
    using HtmlRenderer;
    using System.Threading;
    using System.Runtime.InteropServices;
    using Fenrorix.SocialSecurity;

    public partial class ConnectionForm : Form {
        private Ref<bool> cancelFlag;
        private Ref<bool> continueFlag;
        private LinkedList<Ssn> pendingSsns;
        private Ref<Ssn?> lastSsn;
        private bool loginPending;
        private Callback pendingAction;
        private bool autoReconnect;
        private Fenrorix.EreLoginState loginState;
        private bool rememberMe;
        private bool loggedIn;
        private bool logOffRequested;
        private const int MaxRetries = 180;
        private Fenrorix.EreConnection connection;
        private DownloadService helpLauncher;
        private ToastMessage selectedEntry;
        private IContainer components;
        private Label userLabel;
        private TextBox ssnTextBox;
        private Label ssnLabel;
        private ListView entryList;
        private ColumnHeader nameColumn;
        private ColumnHeader ssnColumn;
        private ColumnHeader dateColumn;
        private Button searchButton;
        private Label hintLabel;
        private LinkLabel helpLink;
        private LinkLabel refreshLink;
        private LinkLabel forgotLink;
        private CheckBox rememberCheckBox;
        private CheckBox autoLoginCheckBox;
        private CheckBox secureCheckBox;
        private StatusStrip statusStrip;
        private ToolStripStatusLabel statusMessage;
        private ToolStripStatusLabel statusTime;
        private LinkLabel settingsLink;
        private LinkLabel exitLink;
        private CheckBox keepOpenBox;
        private ColumnHeader statusColumn;
        private Label footerLabel;
        private LinkLabel contactLink;
        private HtmlLabel htmlNotice;
        private LinkLabel privacyLink;
        private LinkLabel termsLink;

        [DllImport("user32.dll", EntryPoint = "SendMessage", CharSet = CharSet.Auto)]
        public static extern int SendMessage(IntPtr hWnd, int msg, int wParam, int lParam);

        public ConnectionForm() {
            cancelFlag = new Ref<bool>(ConstantTable.GetConstant(11908) != 0);
            continueFlag = null;
            pendingSsns = null;
            lastSsn = null;
            loginPending = ConstantTable.GetConstant(11912) != 0;
            pendingAction = null;
            autoReconnect = ConstantTable.GetConstant(11916) != 0;
            rememberMe = ConstantTable.GetConstant(11920) != 0;
            loggedIn = ConstantTable.GetConstant(11924) != 0;
            logOffRequested = ConstantTable.GetConstant(11928) != 0;
            connection = null;
            selectedEntry = null;
            components = null;
            helpLauncher = NewDownloadService.Call();
            InitializeComponent();
        }

        /// <summary>
        /// Replaces the current connection with another one. The swap happens under a lock, and the
        /// rest of the work runs only if the connection actually changed. Passing the connection
        /// that is already set does nothing.
        /// </summary>
        private void ApplyConnection(Fenrorix.EreConnection connection) {
            ConnectContext context = new ConnectContext();
            context.Form = this;
            context.Connection = connection;
            ConnectionForm lockTarget = this;
            Fenrorix.EreConnection previous = null;
            bool lockTaken = ConstantTable.GetConstant(10700) != 0;
            try {
                // The lockTaken flag is set by reference, so the finally block releases the lock
                // only if it was actually acquired.
                MonitorEnter.Call(lockTarget, ref lockTaken);
                // Applying the same connection twice returns early. Without this check,
                // OnLoggedOff would be subscribed a second time and the items would be refreshed
                // twice.
                if (ReferenceEquals(context.Connection, this.connection)) {
                    return;
                }
                previous = this.connection;
                this.connection = context.Connection;
            } finally {
                if (lockTaken) MonitorExit.Call(lockTarget);
            }
            // The replaced connection no longer reports its log-off to this form.
            if (!ReferenceEquals(previous, null))
                previous.LoggedOff -= new System.EventHandler<Fenrorix.LoggedOffEventArgs>(OnLoggedOff);
            // This runs outside the lock, so the subscription and the UI work happen without
            // holding it.
            if (ReferenceEquals(context.Connection, null)) {
                loginPending = ConstantTable.GetConstant(10704) != 0;
                ScheduleUiRefresh();
            } else {
                // OnLoggedOff is subscribed to each new connection here; the previous one was
                // unsubscribed above.
                AddEreConnectionLoggedOffHandler.Invoke(context.Connection, new System.EventHandler<Fenrorix.LoggedOffEventArgs>(OnLoggedOff));
                helpLauncher.Connection = context.Connection;
                // The connection's UI changes are handed to an invoke helper instead of being
                // applied directly on this thread.
                UiThreadInvoke.Call(new Fenrorix.Ui.InvokeDelegate(context.Populate));
                // The item refresh runs through a named ThreadStart rather than inline.
                UtilStartThread.Call(ResourceStrings.GetString(30001), new System.Threading.ThreadStart(RefreshItems));
            }
        }

        /// <summary>
        /// Subscribes to the session events before ApplyConnection runs. This way, a change raised
        /// while the form is being set up is still delivered to this form.
        /// </summary>
        private void OnLoadForm(object sender, System.EventArgs e) {
            LoginSession.ConnectionChanged += new EventHandler<ConnectionEventArgs>(OnSelectionChanged);
            LoginSession.LoginStateChanged += new EventHandler<LoginStateChangedEventArgs>(OnLoginResult);
            SetListViewListViewItemSorter.Invoke(entryList, new ListItemSorter());
            new StatusBarPresenter(statusStrip);
            // Reads the list view's current extended style through the window handle. The
            // following lines OR in one more flag and write the combined value back, so the styles
            // that are already set are kept.
            ListViewStyle style = (ListViewStyle)SendMessage(ControlHandle.Invoke(entryList), ConstantTable.GetConstant(10708), ConstantTable.GetConstant(10712), ConstantTable.GetConstant(10716));
            style = (ListViewStyle)((int)style | ConstantTable.GetConstant(10720));
            int styleResult = SendMessage(ControlHandle.Invoke(entryList), ConstantTable.GetConstant(10724), ConstantTable.GetConstant(10728), (int)style);
            SetFormIcon.Call(this, ResourcesApplicationIcon.Call());
            Fenrorix.RegistrySettings registrySettings = RegistrySettingsCreateWithFenrorixKey.Call();
            // Each checkbox is restored from a saved setting, with a default value used when the
            // setting is missing.
            SetCheckBoxChecked.Invoke(rememberCheckBox, RegistrySettingsGetBooleanWithDefault.Invoke(registrySettings, ResourceStrings.GetString(30036), ConstantTable.GetConstant(10732) != 0));
            SetCheckBoxChecked.Invoke(autoLoginCheckBox, RegistrySettingsGetBooleanWithDefault.Invoke(registrySettings, ResourceStrings.GetString(30083), ConstantTable.GetConstant(10736) != 0));
            SetCheckBoxChecked.Invoke(secureCheckBox, RegistrySettingsGetBooleanWithDefault.Invoke(registrySettings, ResourceStrings.GetString(30134), ConstantTable.GetConstant(10740) != 0));
            SetCheckBoxChecked.Invoke(keepOpenBox, RegistrySettingsGetBooleanWithDefault.Invoke(registrySettings, ResourceStrings.GetString(30199), ConstantTable.GetConstant(10744) != 0));
            // The enabled state of secureCheckBox depends on whether autoLoginCheckBox is checked.
            SetControlEnabled.Invoke(secureCheckBox, (CheckBoxChecked.Invoke(autoLoginCheckBox) ? 1 : 0) == ConstantTable.GetConstant(10748));
            Fenrorix.FenrorixState appState = FenrorixServicesState.Invoke(Program.Services);
            if (FenrorixStateIsAuthenticated.Invoke(appState)) SetToolStripItemText.Invoke(statusMessage, StringConcat.Call(FenrorixStateToString.Invoke(appState), ResourceStrings.GetString(5179)));
            else {
                DialogResult dialogResult = MessageBoxShowText.Call(ResourceStrings.GetString(30246));
            }
            SetToolStripItemText.Invoke(statusTime, StringFormatOneArgument.Call(ResourceStrings.GetString(5202), (object)FenrorixStateConversionsRemaining.Invoke(appState)));
            SetControlVisible.Invoke(refreshLink, ProgramAutomatedMode.Call());
            // The handlers are wired up before ApplyConnection, which assigns
            // helpLauncher.Connection.
            helpLauncher.RefreshRequested += new EventHandler(OnRefreshRequested);
            helpLauncher.SetItemHandlers(new ItemEventHandler(OnItemSelectionChanged), new ItemEventHandler(OnItemError));
            // The connection that is already active is applied at load time, because
            // ConnectionChanged only reports changes that happen later.
            ApplyConnection(LoginSession.ActiveConnection);
            StepKind step = LoginSessionLoginState.Call();
            // When the current step matches the configured value, a login result is built and
            // passed to OnLoginResult. This brings the form in line with a login that finished
            // before it subscribed.
            if (((int)step == ConstantTable.GetConstant(10752) ? 1 : 0) == ConstantTable.GetConstant(10756)) {
                LoginStateChangedEventArgs loginArgs = new LoginStateChangedEventArgs();
                SetLoginStateChangedEventArgsLoginState.Invoke(loginArgs, step);
                SetLoginStateChangedEventArgsPreviousLoginState.Invoke(loginArgs, (StepKind)ConstantTable.GetConstant(10760));
                OnLoginResult(null, loginArgs);
            }
        }

        /// <summary>
        /// Item callbacks can arrive off the UI thread, so the actual work is marshalled through an
        /// invoke helper.
        /// </summary>
        private void OnItemSelectionChanged(object sender, DownloadEventArgs e) {
            MessageContext context = new MessageContext();
            context.Form = this;
            context.Args = e;
            ControlInvoke.Call(this, new Fenrorix.Ui.InvokeDelegate(context.AddMessage));
        }

        /// <summary>
        /// Adds three empty subitems, one for each extra column, before the item is inserted into
        /// the list.
        /// </summary>
        public void AddListItem(ToastMessage data) {
            System.Windows.Forms.ListViewItem item = NewListViewItem.Call(SsnToString.Call(data.Sender).ToString());
            System.Windows.Forms.ListViewItem.ListViewSubItem success = ListViewSubItemCollectionAdd.Invoke(ListViewItemSubItems.Invoke(item), "");
            System.Windows.Forms.ListViewItem.ListViewSubItem failureReason = ListViewSubItemCollectionAdd.Invoke(ListViewItemSubItems.Invoke(item), "");
            System.Windows.Forms.ListViewItem.ListViewSubItem retryCount = ListViewSubItemCollectionAdd.Invoke(ListViewItemSubItems.Invoke(item), "");
            SetListViewItemTag.Invoke(item, data);
            ListViewItemCollectionAdd.Invoke(ListViewItems.Invoke(entryList), item);
            // Calling the handler once right after subscribing fills in the item's initial status
            // without waiting for its first change.
            data.Changed += new EventHandler(OnItemPropertyChanged);
            OnItemPropertyChanged(data, null);
        }

        private void OnItemPropertyChanged(object sender, System.EventArgs e) {
            StatusContext context = new StatusContext();
            context.Form = this;
            context.Item = sender;
            ControlInvoke.Call(this, new Fenrorix.Ui.InvokeDelegate(context.UpdateStatus));
        }

        private void OnItemError(object sender, DownloadEventArgs e) {
            ErrorContext context = new ErrorContext();
            context.Form = this;
            context.Args = e;
            ControlInvoke.Call(this, new Fenrorix.Ui.InvokeDelegate(context.RemoveItem));
        }

        private void OnFormClosed(object sender, FormClosedEventArgs e) {
        }

        /// <summary>
        /// Changes the close request as set by the constant instead of just closing the form.
        /// </summary>
        private void OnFormClosing(object sender, FormClosingEventArgs e) {
            SetCancelEventArgsCancel.Invoke(e, ConstantTable.GetConstant(10764) != 0);
            SetControlVisible.Call(this, ConstantTable.GetConstant(10768) != 0);
        }

        /// <summary>
        /// Chooses what happens after a log-off. If the log-off was requested, the form only
        /// refreshes. With a saved token, it may reconnect immediately or store the reconnect for
        /// later. Without a token, it runs a login worker, but only while helpLauncher is active.
        /// </summary>
        private void OnLoggedOff(object sender, Fenrorix.LoggedOffEventArgs e) {
            LoginWorker worker = new LoginWorker();
            worker.Owner = this;
            if (logOffRequested) {
                LoggerLogMessage.Invoke(Fenrorix.Common.Logger, ResourceStrings.GetString(30281));
                loginPending = ConstantTable.GetConstant(10772) != 0;
                ScheduleUiRefresh();
            } else {
                worker.Completion = new Callback(ScheduleRefresh);
                if ((LoginSession.HasSavedToken ? 1 : 0) == ConstantTable.GetConstant(10776)) {
                    Fenrorix.EreLoginState currentState = EreConnectionLoginState.Invoke(connection);
                    // When a login is pending and the connection reports the default state, the
                    // result depends on whether the event args carry a value. In every other case
                    // a fixed constant decides.
                    if (!(loginPending && currentState == default(Fenrorix.EreLoginState)) ? ConstantTable.GetConstant(10780) != 0 : LoggedOffEventArgsException.Invoke(e) != null) {
                        loginPending = ConstantTable.GetConstant(10784) != 0;
                        ScheduleUiRefresh();
                        // With autoReconnect on, the reconnect runs immediately. With it off, the
                        // reconnect is saved in pendingAction and run later.
                        if (autoReconnect) {
                            CallbackInvoke.Invoke(worker.Completion);
                        } else pendingAction = worker.Completion;
                    } else ScheduleUiRefresh();
                } else {
                    loginPending = ConstantTable.GetConstant(10788) != 0;
                    if (helpLauncher.IsActive) {
                        loggedIn = ConstantTable.GetConstant(10792) != 0;
                        ScheduleUiRefresh();
                        UtilStartThread.Call(ResourceStrings.GetString(11249), new System.Threading.ThreadStart(worker.Run));
                    } else {
                        ScheduleUiRefresh();
                    }
                }
            }
        }

        private void OnLoginResult(object sender, LoginStateChangedEventArgs e) {
            // loginPending is true only when the reported state equals the configured value.
            loginPending = (int)LoginStateChangedEventArgsLoginState.Invoke(e) == ConstantTable.GetConstant(10796);
            ScheduleUiRefresh();
        }
    }
}
