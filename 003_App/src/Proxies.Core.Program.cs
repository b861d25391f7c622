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
    internal static class AudioMixer
    {
        internal static void Invoke(int code) { Environment.ExitCode = code; }
    }

    internal static class SingletonHolder90
    {
        internal static bool Invoke(bool enable) { return FenrorixSettings.ChangeExplorerIntegration(enable); }
    }

    internal static class InstanceHolder56
    {
        internal static void Invoke(int code) { Environment.Exit(code); }
    }

    internal static class InstanceHolder002
    {
        internal static void Invoke(Callback<ErrorReport> handler) { ErrorReport.SetHandler(handler); }
    }

    internal static class InstanceHolder059
    {
        internal static DateTime Invoke() { return DateTime.Now; }
        internal static DateTime Call() { return DateTime.Now; }
    }

    internal static class SingletonHolder94
    {
        internal static File Invoke() { return FenrorixCommonSettings.AppDataDirectory; }
    }

    internal static class SingletonHolder089
    {
        internal static File Invoke() { return User.TempFolder; }
    }

    internal static class InstanceHolder372
    {
        internal static void Invoke(ref File file, File folder, string name) { file = new File(folder, name); }
    }

    internal static class SingletonHolder1212
    {
        internal static void Invoke(ref File folder) { folder.MkDirs(); }
    }

    internal static class DefaultHolder061
    {
        internal static string Invoke(string path) { return System.IO.File.ReadAllText(path); }
    }

    internal static class Holder100
    {
        internal static bool Invoke(Version stored, Version current) { return stored > current; }
    }

    internal static class InstanceHolder024
    {
        internal static int Invoke() { return Fenrorix.Common.FindFenrorixProcess(); }
    }

    internal static class PineHolder
    {
        [DllImport("user32.dll")]
        private static extern bool AllowSetForegroundWindow(uint processId);

        internal static bool Invoke(uint processId) { return AllowSetForegroundWindow(processId); }
    }

    internal static class SingletonHolder1152
    {
        internal static void Invoke(string path, string text) { System.IO.File.WriteAllText(path, text); }
    }

    internal static class Holder090
    {
        internal static void Invoke(ref File file) { file.Delete(); }
    }

    internal static class SingletonHolder78
    {
        internal static void Invoke() { FenrorixSettings.UpdateToNonBeta(); }
    }

    internal static class InstanceHolder492
    {
        internal static void Invoke(bool updated) { BuildInfo.UpdatedBetaVersionToRegularVersion = updated; }
    }

    internal static class Holder066
    {
        internal static void Invoke() { UiThread.Initialize(); }
    }

    internal static class SingletonHolder59
    {
        internal static string Invoke(ref File file) { return file.Name; }
        internal static string Call(ref File file) { return file.Name; }
    }

    internal static class DefaultHolder062
    {
        internal static Logger Invoke(File folder, string name, string product, object options) { return new Logger(new File(folder, name)); }
    }

    internal static class Holder108
    {
        internal static File Invoke() { return FenrorixCommonSettings.AppDataDirectory; }
    }

    internal static class SierraHolder
    {
        internal static void Invoke(Logger logger) { Fenrorix.Common.Logger = logger; }
    }

    internal static class SearchIndex
    {
        internal static void Invoke(Version version) { Fenrorix.Common.FenrorixVersion = version; }
    }

    internal static class Holder112
    {
        internal static void Invoke(Callback shutdown) { AppDomain.CurrentDomain.ProcessExit += delegate { shutdown(); }; }
    }

    internal static class InstanceHolder031
    {
        internal static void Invoke() { FenrorixSettings.Load(); }
    }

    internal static class DefaultHolder064
    {
        internal static void Invoke() { Fenrorix.Common.LoadSsnMappings(); }
    }

    internal static class Holder110
    {
        internal static string Invoke() { return FenrorixSettings.LogPath; }
    }

    internal static class SingletonHolder064
    {
        internal static void Call(Logger logger) { logger.WriteLine("The log continues in {0}", FenrorixSettings.LogPath); }
    }

    internal static class FormLayout
    {
        internal static RegistrySettings Invoke() { return RegistrySettings.CreateWithFenrorixKey(); }
    }

    internal static class SingletonHolder42
    {
        internal static void Call(RegistrySettings settings, string name, string value)
        {
            using (settings)
                settings.SetStringValue(name, value);
        }
    }

    internal static class DefaultHolder012
    {
        internal static void Invoke() { AssemblyResolver.Initialize(); }
    }

    internal static class SingletonHolder32
    {
        internal static Icon Invoke(System.IO.Stream stream) { return new Icon(stream); }
    }

    internal static class DefaultHolder019
    {
        internal static List<Form> Invoke() { return new List<Form>(); }
    }

    internal static class ToastPopup
    {
        internal static ToastWindowManager Invoke() { return new ToastWindowManager(); }
    }

    internal static class SingletonHolder85
    {
        internal static bool Invoke() { return !Program.AutomatedMode; }
    }

    internal static class StaticHolder141
    {
        internal static void Invoke() { Application.DoEvents(); }
    }

    internal static class InstanceHolder152
    {
        internal static void Invoke(string format, SslPolicyErrors errors) { Fenrorix.Common.Logger.LogMessage(format, new object[] { errors }); }
    }

    internal static class SingletonHolder63
    {
        internal static void Invoke(bool expect100Continue) { ServicePointManager.Expect100Continue = expect100Continue; }
    }

    internal static class SingletonHolder077
    {
        internal static void Invoke() { Application.Run(); }
    }

    internal static class InstanceHolder21
    {
        internal static void Call(FenrorixServices services, string attributes, string message) { services.SendErrorReport(attributes, message); }
    }

    internal static class ImageScaler
    {
        internal static void Call(List<Form> forms, Form form) { forms.Add(form); }
    }

    internal static class SingletonHolder53
    {
        internal static bool Call(List<Form> forms, Form form) { return forms.Remove(form); }
    }

    internal static class StaticHolder062
    {
        internal static List<Form> Invoke() { return Program.ActiveForms; }
    }

    internal static class SingletonHolder77
    {
        internal static bool Invoke() { return UiThread.IsInitialized; }
    }

    internal static class InstanceHolder109
    {
        internal static void Invoke(InvokeDelegate code) { UiThread.Invoke(code); }
    }

    internal static class InstanceHolder054
    {
        internal static void Call(MenuItem item, int index) { item.Index = index; }
    }

    internal static class ProtectedInstanceHolder70
    {
        internal static int Call(List<MenuItem> items) { return items.Count; }
    }
}
