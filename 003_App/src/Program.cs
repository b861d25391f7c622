/*
 * Starts a Windows Forms tray application and keeps it to one running copy. Main reads
 * command-line switches and may only change an integration setting and exit. Otherwise it opens a
 * named mutex, and whether that mutex was newly created picks one of two paths. One path checks
 * the stored version, signals another running copy by writing and deleting a signal file in the
 * data folder, and shuts down. The other records the version, sets up logging, settings, exception
 * handlers, the tray icon and forms, then runs the message loop. A watcher on the signal file
 * calls RefreshUi, and Shutdown is the shared exit path.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Security;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;

namespace App
{
    internal static partial class Program
    {
        #region Class Data

        /// <summary>
        /// Created only outside automated mode, so it stays null otherwise; Shutdown and
        /// BuildTrayMenu depend on that order and null state.
        /// </summary>
        private static NotifyIcon notifyIcon;
        /// <summary>
        /// Assigned during full startup; ReportSubmitted and RefreshUi read it.
        /// </summary>
        public static Fenrorix.FenrorixServices Services;
        public static FeatureFlags MainForm;
        public static Fenrorix.Ui.ToastWindowManager Toasts;
        /// <summary>
        /// Backing value for StatusCode; only the property reads and writes it.
        /// </summary>
        private static int statusCode;
        /// <summary>
        /// Kept in a static field so the named mutex stays referenced for the life of the process.
        /// </summary>
        private static Mutex instanceMutex = null;
        /// <summary>
        /// Created only when the auto-convert setting is on after settings load; stays null
        /// otherwise.
        /// </summary>
        private static FileCacheWatcher fileCacheWatcher;

        #endregion

        #region Data Accessors

        /// <summary>
        /// Built during full startup; ShowForm adds to and ActivateForm removes from the list that
        /// ProgramActiveForms returns.
        /// </summary>
        public static List<Form> ActiveForms { get; private set; }

        public static bool AutomatedMode { get; set; }

        public static System.Drawing.Icon Icon { get; private set; }

        /// <summary>
        /// Captured before the single-instance check, so it is also set in a process that only
        /// signals another copy and exits.
        /// </summary>
        public static DateTime ApplicationStartTime { get; private set; }

        public static int StatusCode
        {
            get
            {
                return statusCode;
            }
            // Every assignment is forwarded to SetEnvironmentExitCode, so setting the same value twice still
            // triggers it twice.
            set
            {
                statusCode = value;
                SetEnvironmentExitCode.Invoke(value);
            }
        }

        #endregion

        #region Program Entry

        [STAThread]
        static void Main(string[] commandLine)
        {
            // Filled by the Mutex constructor's out parameter.
            bool createdNew = false;
            Fenrorix.IO.File signalFile = default(Fenrorix.IO.File);
            Fenrorix.IO.File versionFile = default(Fenrorix.IO.File);
            // Each switch starts from a constant-table value, and a matching command-line argument
            // can overwrite it.
            bool showMainForm = ConstantTable.GetConstant(8536) != 0;
            bool enableSwitch = ConstantTable.GetConstant(8540) != 0;
            bool disableSwitch = ConstantTable.GetConstant(8544) != 0;
            bool skipStartup = ConstantTable.GetConstant(8548) != 0;
            List<string> fileArguments = new List<string>();

            // The loop's start index and step both come from the constant table.
            for (int i = ConstantTable.GetConstant(8552); i < commandLine.Length; i += ConstantTable.GetConstant(8576))
            {
                string prm = commandLine[i];
                // Arguments that begin with the resource-table prefix are handled as switches;
                // every other argument is collected as a file argument.
                if (prm.StartsWith(ResourceStrings.GetString(23728)))
                {
                    if (prm == ResourceStrings.GetString(23733))
                        showMainForm = ConstantTable.GetConstant(8556) != 0;
                    else if (prm == ResourceStrings.GetString(23768))
                        enableSwitch = ConstantTable.GetConstant(8560) != 0;
                    else if (prm == ResourceStrings.GetString(23825))
                        disableSwitch = ConstantTable.GetConstant(8564) != 0;
                    else if (prm == ResourceStrings.GetString(23886))
                        skipStartup = ConstantTable.GetConstant(8568) != 0;
                    else
                    {
                        // An unrecognized switch shows a message built from two resource strings
                        // around the argument. Main then ends before any folder, mutex or logger
                        // is set up.
                        DialogResult res = MessageBox.Show(ResourceStrings.GetString(23921) + prm + ResourceStrings.GetString(23958));
                        return;
                    }
                }
                else
                    fileArguments.Add(prm);

                // This check runs for every argument after the if/else. For the main-form switch,
                // the value from this second constant lookup is the one that remains.
                if (prm == ResourceStrings.GetString(23733))
                    showMainForm = ConstantTable.GetConstant(8572) != 0;
            }

            // Leaves before the error-report handler, folders or mutex exist.
            if (skipStartup)
                return;

            // Uses a non-short-circuit OR, so either switch leads here. Only enableSwitch is
            // passed on, so if both switches are given the enable value wins. The process always
            // returns without starting any UI, and it sets an exit code only when the result
            // matches the table value.
            if (enableSwitch | disableSwitch)
            {
                if ((FenrorixSettingsChangeExplorerIntegration.Invoke(enableSwitch) ? 1 : 0) == ConstantTable.GetConstant(8580))
                    EnvironmentExit.Invoke(ConstantTable.GetConstant(8584));
                return;
            }

            // Routes every submitted error report to ReportSubmitted.
            ErrorReportSetHandler.Invoke(new Fenrorix.Util.Callback<Fenrorix.Ui.ErrorReport>(ReportSubmitted));
            StatusCode = ConstantTable.GetConstant(8588);
            ApplicationStartTime = DateTimeNow.Invoke();
            Fenrorix.IO.File dataFolder = FenrorixCommonSettingsAppDataDirectory.Invoke();
            Fenrorix.IO.File extraFolder = UserTempFolder.Invoke();
            // Both marker files live in the app data folder. The folders are created right after
            // so that later reads, writes and the watcher find them.
            NewFile.Invoke(ref signalFile, dataFolder, ResourceStrings.GetString(23963));
            NewFile.Invoke(ref versionFile, dataFolder, ResourceStrings.GetString(23972));
            FileMkDirs.Invoke(ref dataFolder);
            FileMkDirs.Invoke(ref extraFolder);

            // The initial-ownership flag and the name both come from the tables. createdNew
            // reports whether this call created the named mutex.
            instanceMutex = new Mutex(ConstantTable.GetConstant(8592) != 0, ResourceStrings.GetString(23987), out createdNew);
            // This branch only checks, signals and exits. The else branch performs the full
            // startup.
            if ((createdNew ? 1 : 0) == ConstantTable.GetConstant(8596))
            {
                try
                {
                    // The read fails if the version file is missing, and the Version constructor
                    // throws on text it can't parse (for example, "1.2" parses but "abc" does
                    // not). Either failure reaches the catch, which shows a message and shuts
                    // down.
                    Version storedVersion = new Version(FileReadAllText.Invoke(FileFullName.Invoke(ref versionFile)));
                    Version currentVersion = new Version(ObjectToString.Call(BuildInfo.AssemblyVersion));
                    if (VersionGreaterThan.Invoke(storedVersion, currentVersion))
                    {
                        DialogResult versionResult = MessageBox.Show(ResourceStrings.GetString(24060), ResourceStrings.GetString(1597), (MessageBoxButtons)ConstantTable.GetConstant(8600), (MessageBoxIcon)ConstantTable.GetConstant(8604));
                        Shutdown();
                        return;
                    }
                }
                catch
                {
                    DialogResult versionError = MessageBox.Show(ResourceStrings.GetString(24408));
                    Shutdown();
                    return;
                }

                // The returned id is compared with a table value; on a match, that id gets
                // foreground rights and the signal file is written.
                int instanceId = CommonFindFenrorixProcess.Invoke();
                if ((instanceId < ConstantTable.GetConstant(8608) ? 1 : 0) == ConstantTable.GetConstant(8612))
                {
                    try
                    {
                        bool allowed = User32AllowSetForegroundWindow.Invoke((uint)instanceId);
                        // Writing and then deleting the file changes it in the watched data
                        // folder. The running copy's watcher turns that change into a RefreshUi
                        // call.
                        FileWriteAllText.Invoke(FileFullName.Invoke(ref signalFile), ResourceStrings.GetString(23963));
                        FileDelete.Invoke(ref signalFile);
                        Shutdown();
                        Shutdown();
                        return;
                    }
                    catch
                    {
                        DialogResult signalError = MessageBox.Show(ResourceStrings.GetString(24060), ResourceStrings.GetString(1597), (MessageBoxButtons)ConstantTable.GetConstant(8616), (MessageBoxIcon)ConstantTable.GetConstant(8620));
                        Shutdown();
                        return;
                    }
                }

                // Fallback search by process name when the helper's result did not match.
                Process currentProcess = Process.GetCurrentProcess();
                string processName = currentProcess.ProcessName;
                // Trims a resource-defined suffix from the name, using lengths from the table,
                // before the lookup by name.
                if (processName.EndsWith(ResourceStrings.GetString(24572)))
                    processName = processName.Substring(ConstantTable.GetConstant(8624), processName.Length - ConstantTable.GetConstant(8628));

                Process[] processes = Process.GetProcessesByName(processName);
                for (int i = ConstantTable.GetConstant(8632); i < processes.Length; i += ConstantTable.GetConstant(8648))
                {
                    Process process = processes[i];
                    // The comparison of each process id with the current one against a table value
                    // decides which entry triggers the signal.
                    if ((process.Id == currentProcess.Id ? 1 : 0) == ConstantTable.GetConstant(8636))
                    {
                        try
                        {
                            User32AllowSetForegroundWindow.Invoke((uint)process.Id);
                            FileWriteAllText.Invoke(FileFullName.Invoke(ref signalFile), ResourceStrings.GetString(23963));
                            FileDelete.Invoke(ref signalFile);
                            Shutdown();
                            Shutdown();
                            return;
                        }
                        catch
                        {
                            DialogResult processError = MessageBox.Show(ResourceStrings.GetString(24060), ResourceStrings.GetString(1597), (MessageBoxButtons)ConstantTable.GetConstant(8640), (MessageBoxIcon)ConstantTable.GetConstant(8644));
                            Shutdown();
                            return;
                        }
                    }
                }
            }
            else
            {
                // Updates settings once when a beta build has been replaced by a regular one, then
                // sets the build flag from the table.
                if (BuildInfo.IsUpdatedToRegular)
                {
                    FenrorixSettingsUpdateToNonBeta.Invoke();
                    SetBuildInfoUpdatedBetaVersionToRegularVersion.Invoke(ConstantTable.GetConstant(8652) != 0);
                }
                else
                {
                    SetBuildInfoUpdatedBetaVersionToRegularVersion.Invoke(ConstantTable.GetConstant(8656) != 0);
                }
                // Records this build's version so that a later process on the other path compares
                // against it.
                FileWriteAllText.Invoke(FileFullName.Invoke(ref versionFile), ObjectToString.Call(BuildInfo.AssemblyVersion));

                Application.EnableVisualStyles();
                // SetCompatibleTextRenderingDefault throws once any window exists, so both calls
                // come before UI-thread setup and every form.
                Application.SetCompatibleTextRenderingDefault(ConstantTable.GetConstant(8660) != 0);
                UiThreadInitialize.Invoke();

                // Watches only the signal file's name in the data folder. Its Changed events
                // arrive on a watcher thread, which is why RefreshUi marshals to the UI thread.
                FileSystemWatcher watcher = new FileSystemWatcher(FileFullName.Invoke(ref dataFolder));
                watcher.NotifyFilter = (NotifyFilters)ConstantTable.GetConstant(8664);
                watcher.Filter = FileName.Invoke(ref signalFile);
                watcher.Changed += (sender, e) => RefreshUi();
                watcher.EnableRaisingEvents = ConstantTable.GetConstant(8668) != 0;

                SubmissionForm.DeleteOldFiles();
                SubmissionForm.StartFileWatcher();

                // The first logger writes to the app data directory and logs the assembly version
                // at startup.
                Fenrorix.Common.Logger = CreateLogger.Invoke(FenrorixCommonSettingsAppDataDirectory.Invoke(), ResourceStrings.GetString(24587), ResourceStrings.GetString(1597), null);
                object[] startArgs = new object[ConstantTable.GetConstant(8672)];
                startArgs[ConstantTable.GetConstant(8676)] = ObjectToString.Call(BuildInfo.AssemblyVersion);
                Fenrorix.Common.Logger.LogMessage(ResourceStrings.GetString(24616), startArgs);

                Fenrorix.Common.FenrorixVersion = BuildInfo.AssemblyVersion;
                SetCommonLogger.Invoke(Fenrorix.Common.Logger);
                SetCommonFenrorixVersion.Invoke(Fenrorix.Common.FenrorixVersion);
                // Shutdown also runs on process exit.
                AddAppDomainProcessExitHandler.Invoke(new Fenrorix.Util.Callback(Shutdown));
                // Both handlers write to the logger without a null check, so they are attached
                // only after it exists.
                Application.ThreadException += new ThreadExceptionEventHandler(applicationThreadExceptionEventHandler);
                AppDomain.CurrentDomain.UnhandledException += new UnhandledExceptionEventHandler(applicationUnhandledExceptionEventHandler);
                // Settings must be loaded before AutoconvertSavedZips and the log path are read
                // below.
                FenrorixSettingsLoad.Invoke();
                if (Fenrorix.FenrorixSettings.AutoconvertSavedZips)
                    fileCacheWatcher = new FileCacheWatcher();
                CommonLoadSsnMappings.Invoke();

                // When a log path is configured, a continuation notice goes to the first log. The
                // logger is then replaced by one at that path, and the startup line is written
                // again.
                if (FenrorixSettingsLogPath.Invoke() != null)
                {
                    WriteLogContinuationNotice.Call(Fenrorix.Common.Logger);
                    Fenrorix.Common.Logger = CreateLogger.Invoke(new Fenrorix.IO.File(FenrorixSettingsLogPath.Invoke()), ResourceStrings.GetString(24587), ResourceStrings.GetString(1597), null);
                    object[] logArgs = new object[ConstantTable.GetConstant(8680)];
                    logArgs[ConstantTable.GetConstant(8684)] = ObjectToString.Call(BuildInfo.AssemblyVersion);
                    Fenrorix.Common.Logger.LogMessage(ResourceStrings.GetString(24616), logArgs);
                }

                SetRegistryStringValueAndDispose.Call(RegistrySettingsCreateWithFenrorixKey.Invoke(), ResourceStrings.GetString(12441), ResourceStrings.GetString(24681));
                AssemblyResolverInitialize.Invoke();

                Assembly assembly = Assembly.GetExecutingAssembly();
                // The using block disposes the resource stream once the icon has been built from
                // it.
                using (Stream iconStream = assembly.GetManifestResourceStream(ResourceStrings.GetString(24686)))
                {
                    Icon = NewIcon.Invoke(iconStream);
                }

                ActiveForms = NewListOfForm.Invoke();
                Services = new Fenrorix.FenrorixServices();
                MainForm = new FeatureFlags();
                Toasts = NewToastWindowManager.Invoke();
                Initialize();

                // BuildTrayMenu runs after the NotifyIcon exists because it assigns the icon's
                // ContextMenu.
                if (IsNotAutomatedMode.Invoke())
                {
                    notifyIcon = new NotifyIcon();
                    BuildTrayMenu();
                    notifyIcon.Text = ResourceStrings.GetString(1597);
                    notifyIcon.Icon = ResourcesApplicationIcon.Invoke();
                    notifyIcon.Visible = ConstantTable.GetConstant(8688) != 0;
                    notifyIcon.DoubleClick += new EventHandler(NotifyIcon_DoubleClick);
                }

                if ((showMainForm ? 1 : 0) == ConstantTable.GetConstant(8692))
                    App.MainForm.Show();

                ApplicationDoEvents.Invoke();

                // Adds a process-wide handler for connections made through ServicePointManager. A
                // certificate with no policy errors is accepted; any other result is logged with
                // its error flags and rejected.
                ServicePointManager.ServerCertificateValidationCallback += (sender, certificate, chain, sslPolicyErrors) =>
                {
                    if (sslPolicyErrors == SslPolicyErrors.None)
                        return true;

                    LogSslPolicyErrors.Invoke(ResourceStrings.GetString(74654), sslPolicyErrors);
                    return false;
                };

                SetServicePointManagerExpect100Continue.Invoke(ConstantTable.GetConstant(8696) != 0);
                // Last call in Main; Application.Exit in Shutdown ends this loop.
                ApplicationRun.Invoke();
            }
        }

        #endregion

        #region Event Handlers

        /// <summary>
        /// Forwards the report's attributes and message through the service object.
        /// </summary>
        static void ReportSubmitted(Fenrorix.Ui.ErrorReport ci)
        {
            FenrorixServicesSendErrorReport.Call(Services, ci.Attributes, ci.Message);
        }

        /// <summary>
        /// Runs for exceptions not caught on any thread. A thrown object that is not an Exception
        /// takes the second path: it logs its ToString, or a separate line when it is null, and
        /// shows a plain message box. Both paths end in Shutdown.
        /// </summary>
        private static void applicationUnhandledExceptionEventHandler(object sender, UnhandledExceptionEventArgs e)
        {
            if (e.ExceptionObject is Exception)
            {
                Fenrorix.Common.Logger.LogMessage(ResourceStrings.GetString(24749));
                Fenrorix.Common.Logger.LogException((Exception)e.ExceptionObject, ConstantTable.GetConstant(8700) != 0);
                // Show exception dialog
                Fenrorix.Ui.ErrorDialog dialog = new Fenrorix.Ui.ErrorDialog(BuildInfo.AssemblyVersion, ResourceStrings.GetString(24790), ResourceStrings.GetString(25028), (Exception)e.ExceptionObject, "");
                DialogResult result = dialog.ShowDialog();
            }
            else
            {
                Fenrorix.Common.Logger.LogMessage(ResourceStrings.GetString(25059));
                if (e.ExceptionObject != null)
                {
                    object[] errorArgs = new object[ConstantTable.GetConstant(8704)];
                    errorArgs[ConstantTable.GetConstant(8708)] = e.ExceptionObject.ToString();
                    Fenrorix.Common.Logger.LogMessage(ResourceStrings.GetString(25092), errorArgs);
                }
                else
                    Fenrorix.Common.Logger.LogMessage(ResourceStrings.GetString(25157));

                // Show exception dialog
                DialogResult result = MessageBox.Show(ResourceStrings.GetString(25210), ResourceStrings.GetString(333), (MessageBoxButtons)ConstantTable.GetConstant(8712), (MessageBoxIcon)ConstantTable.GetConstant(8716));
            }

            // Exit Application
            Shutdown();
        }

        /// <summary>
        /// Handles exceptions raised on the Windows Forms UI thread. It logs them, shows the same
        /// error dialog as the unhandled-exception path, then shuts down.
        /// </summary>
        private static void applicationThreadExceptionEventHandler(object sender, ThreadExceptionEventArgs e)
        {
            Fenrorix.Common.Logger.LogMessage(ResourceStrings.GetString(25333));
            Fenrorix.Common.Logger.LogException(e.Exception, ConstantTable.GetConstant(8720) != 0);

            // Show exception dialog
            Fenrorix.Ui.ErrorDialog dialog = new Fenrorix.Ui.ErrorDialog(BuildInfo.AssemblyVersion, ResourceStrings.GetString(24790), ResourceStrings.GetString(25028), e.Exception, "");
            DialogResult result = dialog.ShowDialog();

            // Exit Application
            Shutdown();
        }

        #endregion

        #region Forms

        /// <summary>
        /// Adds the form to the list that ProgramActiveForms returns.
        /// </summary>
        public static void ShowForm(Form form)
        {
            ListOfFormAdd.Call(ProgramActiveForms.Invoke(), form);
        }

        /// <summary>
        /// Removes the form from that same list; the removal result is not used.
        /// </summary>
        public static void ActivateForm(Form form)
        {
            bool result = ListOfFormRemove.Call(ProgramActiveForms.Invoke(), form);
        }

        /// <summary>
        /// Does nothing until the UI-thread helper is initialized, so a signal that arrives earlier
        /// is dropped. Inside, the authenticated-state test against a table value picks
        /// App.MainForm.Show or MainForm3.ShowMainForm.
        /// </summary>
        public static void RefreshUi()
        {
            if (UiThreadIsInitialized.Invoke())
            {
                UiThreadInvoke.Invoke(new Fenrorix.Ui.InvokeDelegate(() =>
                {
                    if ((FenrorixStateIsAuthenticated.Call(FenrorixServicesState.Call(Services)) ? 1 : 0) == ConstantTable.GetConstant(24940))
                        App.MainForm.Show();
                    else
                        MainForm3.ShowMainForm();
                }));
            }
        }

        #endregion

        #region MenuItem Events

        /// <summary>
        /// Double-clicking the tray icon opens the same form as the Open menu item.
        /// </summary>
        private static void NotifyIcon_DoubleClick(object sender, EventArgs e)
        {
            MainForm3.ShowMainForm();
        }

        private static void OpenMenuItem_Click(object sender, EventArgs e)
        {
            MainForm3.ShowMainForm();
        }

        /// <summary>
        /// Opens the settings form modally with no owner; the start position comes from the table.
        /// </summary>
        private static void SettingsMenuItem_Click(object sender, EventArgs e)
        {
            SettingsForm settingsForm = new SettingsForm();
            settingsForm.StartPosition = (FormStartPosition)ConstantTable.GetConstant(8724);
            DialogResult result = settingsForm.ShowDialog(null);
        }

        /// <summary>
        /// When MainForm3 is not initialized, a table constant decides; otherwise the confirmation
        /// box's result is compared with a table value.
        /// </summary>
        static void ExitApp_Click(object sender, EventArgs e)
        {
            bool exit = !MainForm3.IsInitialized
                ? ConstantTable.GetConstant(8740) != 0
                : (int)MessageBox.Show(ResourceStrings.GetString(25388), ResourceStrings.GetString(25628), (MessageBoxButtons)ConstantTable.GetConstant(8728), (MessageBoxIcon)ConstantTable.GetConstant(8732)) == ConstantTable.GetConstant(8736);
            if (exit)
                Shutdown();
        }

        #endregion

        #region initializers

        /// <summary>
        /// Can run before the logger exists, for example from the version-check path in Main, hence
        /// the null check. It sets IsShuttingDown first, then hides and disposes the tray icon
        /// before Application.Exit.
        /// </summary>
        public static void Shutdown()
        {
            IsShuttingDown = true;
            if (notifyIcon != null)
            {
                notifyIcon.Visible = ConstantTable.GetConstant(8744) != 0;
                notifyIcon.Dispose();
            }
            if (Fenrorix.Common.Logger != null)
                Fenrorix.Common.Logger.LogMessage(ResourceStrings.GetString(25643));
            Application.Exit();
        }

        /// <summary>
        /// Returns early based on automated mode compared with a table value. Each item's index is
        /// set from ListOfMenuItemCount on the list before the item is appended, so the four items
        /// get increasing positions in insertion order.
        /// </summary>
        public static void BuildTrayMenu()
        {
            if ((IsNotAutomatedMode.Invoke() ? 1 : 0) == ConstantTable.GetConstant(8748))
                return;

            List<MenuItem> menuItems = new List<MenuItem>();
            ContextMenu menu = new ContextMenu();

            MenuItem openMenuItem = new MenuItem(ResourceStrings.GetString(25690));
            openMenuItem.Click += new EventHandler(OpenMenuItem_Click);
            SetMenuItemIndex.Call(openMenuItem, ListOfMenuItemCount.Call(menuItems));
            menuItems.Add(openMenuItem);

            MenuItem settingsMenuItem = new MenuItem(ResourceStrings.GetString(25701));
            settingsMenuItem.Click += new EventHandler(SettingsMenuItem_Click);
            SetMenuItemIndex.Call(settingsMenuItem, ListOfMenuItemCount.Call(menuItems));
            menuItems.Add(settingsMenuItem);

            MenuItem infoMenuItem = new MenuItem(ResourceStrings.GetString(12987));
            SetMenuItemIndex.Call(infoMenuItem, ListOfMenuItemCount.Call(menuItems));
            menuItems.Add(infoMenuItem);

            MenuItem exitApp = new MenuItem(ResourceStrings.GetString(25720));
            exitApp.Click += new EventHandler(ExitApp_Click);
            SetMenuItemIndex.Call(exitApp, ListOfMenuItemCount.Call(menuItems));
            menuItems.Add(exitApp);

            menu.MenuItems.AddRange(menuItems.ToArray());
            notifyIcon.ContextMenu = menu;
        }

        /// <summary>
        /// Called once from Main after Services, MainForm and Toasts exist and before the tray icon
        /// is built; its body is empty.
        /// </summary>
        public static void Initialize()
        {
        }

        #endregion
    }
}
