// Proxy classes of Program.cs (see Proxies.Core.cs).
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Resources;
using System.Windows.Forms;
using Fenrorix;

namespace App
{
    using System.Net;
    using System.Net.Security;
    using System.Runtime.InteropServices;
    using Fenrorix.IO;
    using Fenrorix.Ui;
    using Fenrorix.Util;

    // Program
    internal static class SetEnvironmentExitCode
    {
        internal static void Invoke(int code) { Environment.ExitCode = code; }
    }

    internal static class FenrorixSettingsChangeExplorerIntegration
    {
        internal static bool Invoke(bool enable) { return FenrorixSettings.ChangeExplorerIntegration(enable); }
    }

    internal static class EnvironmentExit
    {
        internal static void Invoke(int code) { Environment.Exit(code); }
    }

    internal static class ErrorReportSetHandler
    {
        internal static void Invoke(Callback<ErrorReport> handler) { ErrorReport.SetHandler(handler); }
    }

    internal static class DateTimeNow
    {
        internal static DateTime Invoke() { return DateTime.Now; }
        internal static DateTime Call() { return DateTime.Now; }
    }

    internal static class FenrorixCommonSettingsAppDataDirectory
    {
        internal static File Invoke() { return FenrorixCommonSettings.AppDataDirectory; }
    }

    internal static class UserTempFolder
    {
        internal static File Invoke() { return User.TempFolder; }
    }

    internal static class NewFile
    {
        internal static void Invoke(ref File file, File folder, string name) { file = new File(folder, name); }
    }

    internal static class FileMkDirs
    {
        internal static void Invoke(ref File folder) { folder.MkDirs(); }
    }

    internal static class FileReadAllText
    {
        internal static string Invoke(string path) { return System.IO.File.ReadAllText(path); }
    }

    internal static class VersionGreaterThan
    {
        internal static bool Invoke(Version stored, Version current) { return stored > current; }
    }

    internal static class CommonFindFenrorixProcess
    {
        internal static int Invoke() { return Fenrorix.Common.FindFenrorixProcess(); }
    }

    internal static class User32AllowSetForegroundWindow
    {
        [DllImport("user32.dll")]
        private static extern bool AllowSetForegroundWindow(uint processId);

        internal static bool Invoke(uint processId) { return AllowSetForegroundWindow(processId); }
    }

    internal static class FileWriteAllText
    {
        internal static void Invoke(string path, string text) { System.IO.File.WriteAllText(path, text); }
    }

    internal static class FileDelete
    {
        internal static void Invoke(ref File file) { file.Delete(); }
    }

    internal static class FenrorixSettingsUpdateToNonBeta
    {
        internal static void Invoke() { FenrorixSettings.UpdateToNonBeta(); }
    }

    internal static class SetBuildInfoUpdatedBetaVersionToRegularVersion
    {
        internal static void Invoke(bool updated) { BuildInfo.UpdatedBetaVersionToRegularVersion = updated; }
    }

    internal static class UiThreadInitialize
    {
        internal static void Invoke() { UiThread.Initialize(); }
    }

    internal static class FileName
    {
        internal static string Invoke(ref File file) { return file.Name; }
        internal static string Call(ref File file) { return file.Name; }
    }

    internal static class CreateLogger
    {
        internal static Logger Invoke(File folder, string name, string product, object options) { return new Logger(new File(folder, name)); }
    }

    internal static class SetCommonLogger
    {
        internal static void Invoke(Logger logger) { Fenrorix.Common.Logger = logger; }
    }

    internal static class SetCommonFenrorixVersion
    {
        internal static void Invoke(Version version) { Fenrorix.Common.FenrorixVersion = version; }
    }

    internal static class AddAppDomainProcessExitHandler
    {
        internal static void Invoke(Callback shutdown) { AppDomain.CurrentDomain.ProcessExit += delegate { shutdown(); }; }
    }

    internal static class FenrorixSettingsLoad
    {
        internal static void Invoke() { FenrorixSettings.Load(); }
    }

    internal static class CommonLoadSsnMappings
    {
        internal static void Invoke() { Fenrorix.Common.LoadSsnMappings(); }
    }

    internal static class FenrorixSettingsLogPath
    {
        internal static string Invoke() { return FenrorixSettings.LogPath; }
    }

    internal static class WriteLogContinuationNotice
    {
        internal static void Call(Logger logger) { logger.WriteLine("The log continues in {0}", FenrorixSettings.LogPath); }
    }

    internal static class SetRegistryStringValueAndDispose
    {
        internal static void Call(RegistrySettings settings, string name, string value)
        {
            using (settings)
                settings.SetStringValue(name, value);
        }
    }

    internal static class AssemblyResolverInitialize
    {
        internal static void Invoke() { AssemblyResolver.Initialize(); }
    }

    internal static class NewIcon
    {
        internal static Icon Invoke(System.IO.Stream stream) { return new Icon(stream); }
    }

    internal static class NewListOfForm
    {
        internal static List<Form> Invoke() { return new List<Form>(); }
    }

    internal static class NewToastWindowManager
    {
        internal static ToastWindowManager Invoke() { return new ToastWindowManager(); }
    }

    internal static class IsNotAutomatedMode
    {
        internal static bool Invoke() { return !Program.AutomatedMode; }
    }

    internal static class ApplicationDoEvents
    {
        internal static void Invoke() { Application.DoEvents(); }
    }

    internal static class LogSslPolicyErrors
    {
        internal static void Invoke(string format, SslPolicyErrors errors) { Fenrorix.Common.Logger.LogMessage(format, new object[] { errors }); }
    }

    internal static class SetServicePointManagerExpect100Continue
    {
        internal static void Invoke(bool expect100Continue) { ServicePointManager.Expect100Continue = expect100Continue; }
    }

    internal static class ApplicationRun
    {
        internal static void Invoke() { Application.Run(); }
    }

    internal static class FenrorixServicesSendErrorReport
    {
        internal static void Call(FenrorixServices services, string attributes, string message) { services.SendErrorReport(attributes, message); }
    }

    internal static class ListOfFormAdd
    {
        internal static void Call(List<Form> forms, Form form) { forms.Add(form); }
    }

    internal static class ListOfFormRemove
    {
        internal static bool Call(List<Form> forms, Form form) { return forms.Remove(form); }
    }

    internal static class ProgramActiveForms
    {
        internal static List<Form> Invoke() { return Program.ActiveForms; }
    }

    internal static class UiThreadIsInitialized
    {
        internal static bool Invoke() { return UiThread.IsInitialized; }
    }

    internal static class UiThreadInvoke
    {
        internal static void Invoke(InvokeDelegate code) { UiThread.Invoke(code); }
        internal static void Call(InvokeDelegate code) { UiThread.Invoke(code); }
    }

    internal static class SetMenuItemIndex
    {
        internal static void Call(MenuItem item, int index) { item.Index = index; }
    }

    internal static class ListOfMenuItemCount
    {
        internal static int Call(List<MenuItem> items) { return items.Count; }
    }
}
