// Proxy classes of the converter's core files: each one forwards its call to the member named in
// gaps/proxies.md (or, where that is unsure, to the member the call site and its plain twin imply).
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
    // BuildInfo
    internal static class SingletonHolder1322
    {
        internal static Version Invoke(int major, int minor, int build, int revision) { return new Version(major, minor, build, revision); }
    }

    internal static class SingletonHolder037
    {
        internal static bool Invoke() { return BuildInfo.UpdatedBetaVersionToRegularVersion; }
    }

    // Fenrorix/Properties/Settings.cs
    internal static class StaticHolder002
    {
        internal static SettingsBase Call() { return new Fenrorix.Properties.Settings(); }
    }

    internal static class HistoryTrail
    {
        internal static SettingsBase Call(SettingsBase settings) { return SettingsBase.Synchronized(settings); }
    }

    // AssemblyResolver
    internal static class DefaultHolder055
    {
        internal static AppDomain Invoke() { return AppDomain.CurrentDomain; }
    }

    internal static class SingletonHolder88
    {
        internal static void Call(AppDomain domain, ResolveEventHandler handler) { domain.TypeResolve += handler; }
    }

    internal static class YonderHolder
    {
        internal static void Call(AppDomain domain, ResolveEventHandler handler) { domain.AssemblyResolve += handler; }
    }

    internal static class StaticHolder072
    {
        internal static Assembly Invoke() { return Assembly.GetExecutingAssembly(); }
        internal static Assembly Call() { return Assembly.GetExecutingAssembly(); }
    }

    internal static class DefaultHolder126
    {
        internal static Assembly Invoke(string name) { return Assembly.Load(name); }
    }

    internal static class InstanceHolder0532
    {
        internal static string Call(ResolveEventArgs args) { return args.Name; }
    }

    internal static class StaticHolder074
    {
        internal static bool Call(string text, string prefix) { return text.StartsWith(prefix); }
    }

    internal static class SingletonHolder072
    {
        internal static Stream Call(Assembly assembly, string name) { return assembly.GetManifestResourceStream(name); }
    }

    internal static class InstanceHolder125
    {
        internal static Assembly Invoke(byte[] bytes) { return Assembly.Load(bytes); }
    }

    internal static class InstanceHolder1242
    {
        internal static string Call(Assembly assembly) { return assembly.FullName; }
    }

    internal static class InstanceHolder043
    {
        internal static int Call(string text, char c) { return text.IndexOf(c); }
    }

    internal static class TimberHolder
    {
        internal static string Call(string text, int start, int length) { return text.Substring(start, length); }
        internal static string Invoke(string text, int start, int length) { return text.Substring(start, length); }
    }

    internal static class InstanceHolder1010
    {
        internal static string Invoke(string format, object arg) { return string.Format(format, arg); }
        internal static string Call(string format, object arg) { return string.Format(format, arg); }
    }

    internal static class InstanceHolder0582
    {
        internal static string[] Call(Assembly assembly) { return assembly.GetManifestResourceNames(); }
    }

    internal static class Holder059
    {
        internal static bool Invoke(string a, string b) { return string.Equals(a, b); }
    }

    // ImageResources
    internal static class StaticHolder040
    {
        internal static ResourceManager Call(string baseName, Assembly assembly) { return new ResourceManager(baseName, assembly); }
    }

    internal static class InstanceHolder1032
    {
        internal static Assembly Invoke(Type type) { return type.Assembly; }
    }

    internal static class SingletonHolder131
    {
        internal static Type Call(RuntimeTypeHandle handle) { return Type.GetTypeFromHandle(handle); }
    }

    internal static class InstanceHolder094
    {
        internal static ResourceManager Call() { return ImageResources.ResourceManager; }
    }

    internal static class StaticHolder129
    {
        internal static object Invoke(ResourceManager manager, string name, CultureInfo culture) { return manager.GetObject(name, culture); }
    }

    // UserSettings, AppController
    internal static class SingletonHolder027
    {
        internal static RegistrySettings Invoke() { return RegistrySettings.CreateWithFenrorixKey(); }
        internal static RegistrySettings Call() { return RegistrySettings.CreateWithFenrorixKey(); }
    }

    internal static class ProtectedInstanceHolder46
    {
        internal static RegistrySettings Call(RegistrySettings settings, string name) { return settings.GetSubKey(name); }
    }

    internal static class InstanceHolder51
    {
        internal static string Call(RegistrySettings settings, string name) { return settings.GetStringValue(name); }
        internal static string Invoke(RegistrySettings settings, string name) { return settings.GetStringValue(name); }
    }

    internal static class FlintHolder
    {
        internal static void Call(RegistrySettings settings, string name, string value) { settings.SetStringValue(name, value); }
    }

    internal static class InstanceHolder070
    {
        internal static void Call(IDisposable disposable) { disposable.Dispose(); }
        internal static void Apply(IDisposable disposable) { disposable.Dispose(); }
        internal static void InvokeVirtual(IDisposable disposable) { disposable.Dispose(); }
    }

    internal static class StaticHolder132
    {
        internal static void Invoke(string value) { UserSettings.PasswordHash = value; }
    }

    internal static class SingletonHolder026
    {
        internal static void Invoke(string value) { UserSettings.GoogleVoiceEmail = value; }
    }

    internal static class PickupSlot
    {
        internal static void Invoke(string value) { UserSettings.GoogleVoiceEncryptedPassword = value; }
    }

    internal static class SingletonHolder24
    {
        internal static string Invoke() { return UserSettings.PasswordHash; }
    }

    internal static class InstanceHolder38
    {
        internal static string Invoke() { return UserSettings.GoogleVoiceEmail; }
    }

    internal static class DefaultHolder074
    {
        internal static string Invoke() { return UserSettings.GoogleVoiceEncryptedPassword; }
    }
}
