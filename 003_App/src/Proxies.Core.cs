// Proxy classes of the converter's core files: each one forwards its call to the member that its
// name gives, as the call site and its plain twin show.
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
    internal static class NewVersion
    {
        internal static Version Invoke(int major, int minor, int build, int revision) { return new Version(major, minor, build, revision); }
    }

    internal static class BuildInfoUpdatedBetaVersionToRegularVersion
    {
        internal static bool Invoke() { return BuildInfo.UpdatedBetaVersionToRegularVersion; }
    }

    // Fenrorix/Properties/Settings.cs
    internal static class NewSettings
    {
        internal static SettingsBase Call() { return new Fenrorix.Properties.Settings(); }
    }

    internal static class SettingsBaseSynchronized
    {
        internal static SettingsBase Call(SettingsBase settings) { return SettingsBase.Synchronized(settings); }
    }

    // AssemblyResolver
    internal static class AppDomainCurrentDomain
    {
        internal static AppDomain Invoke() { return AppDomain.CurrentDomain; }
    }

    internal static class AddAppDomainTypeResolveHandler
    {
        internal static void Call(AppDomain domain, ResolveEventHandler handler) { domain.TypeResolve += handler; }
    }

    internal static class AddAppDomainAssemblyResolveHandler
    {
        internal static void Call(AppDomain domain, ResolveEventHandler handler) { domain.AssemblyResolve += handler; }
    }

    internal static class AssemblyGetExecutingAssembly
    {
        internal static Assembly Invoke() { return Assembly.GetExecutingAssembly(); }
        internal static Assembly Call() { return Assembly.GetExecutingAssembly(); }
    }

    internal static class AssemblyLoadByName
    {
        internal static Assembly Invoke(string name) { return Assembly.Load(name); }
    }

    internal static class ResolveEventArgsName
    {
        internal static string Call(ResolveEventArgs args) { return args.Name; }
    }

    internal static class StringStartsWith
    {
        internal static bool Call(string text, string prefix) { return text.StartsWith(prefix); }
    }

    internal static class AssemblyGetManifestResourceStream
    {
        internal static Stream Call(Assembly assembly, string name) { return assembly.GetManifestResourceStream(name); }
    }

    internal static class AssemblyLoadFromBytes
    {
        internal static Assembly Invoke(byte[] bytes) { return Assembly.Load(bytes); }
    }

    internal static class AssemblyFullName
    {
        internal static string Call(Assembly assembly) { return assembly.FullName; }
    }

    internal static class StringIndexOf
    {
        internal static int Call(string text, char c) { return text.IndexOf(c); }
    }

    internal static class StringSubstringWithLength
    {
        internal static string Call(string text, int start, int length) { return text.Substring(start, length); }
        internal static string Invoke(string text, int start, int length) { return text.Substring(start, length); }
    }

    internal static class StringFormatOneArgument
    {
        internal static string Invoke(string format, object arg) { return string.Format(format, arg); }
        internal static string Call(string format, object arg) { return string.Format(format, arg); }
    }

    internal static class AssemblyGetManifestResourceNames
    {
        internal static string[] Call(Assembly assembly) { return assembly.GetManifestResourceNames(); }
    }

    internal static class StringEquals
    {
        internal static bool Invoke(string a, string b) { return string.Equals(a, b); }
    }

    // ImageResources
    internal static class NewResourceManager
    {
        internal static ResourceManager Call(string baseName, Assembly assembly) { return new ResourceManager(baseName, assembly); }
    }

    internal static class TypeAssembly
    {
        internal static Assembly Invoke(Type type) { return type.Assembly; }
    }

    internal static class TypeGetTypeFromHandle
    {
        internal static Type Call(RuntimeTypeHandle handle) { return Type.GetTypeFromHandle(handle); }
    }

    internal static class ImageResourcesResourceManager
    {
        internal static ResourceManager Call() { return ImageResources.ResourceManager; }
    }

    internal static class ResourceManagerGetObject
    {
        internal static object Invoke(ResourceManager manager, string name, CultureInfo culture) { return manager.GetObject(name, culture); }
    }

    // UserSettings, AppController
    internal static class RegistrySettingsCreateWithFenrorixKey
    {
        internal static RegistrySettings Invoke() { return RegistrySettings.CreateWithFenrorixKey(); }
        internal static RegistrySettings Call() { return RegistrySettings.CreateWithFenrorixKey(); }
    }

    internal static class RegistrySettingsGetSubKey
    {
        internal static RegistrySettings Call(RegistrySettings settings, string name) { return settings.GetSubKey(name); }
    }

    internal static class RegistrySettingsGetStringValue
    {
        internal static string Call(RegistrySettings settings, string name) { return settings.GetStringValue(name); }
        internal static string Invoke(RegistrySettings settings, string name) { return settings.GetStringValue(name); }
    }

    internal static class RegistrySettingsSetStringValue
    {
        internal static void Call(RegistrySettings settings, string name, string value) { settings.SetStringValue(name, value); }
    }

    internal static class IDisposableDispose
    {
        internal static void Call(IDisposable disposable) { disposable.Dispose(); }
        internal static void Apply(IDisposable disposable) { disposable.Dispose(); }
        internal static void InvokeVirtual(IDisposable disposable) { disposable.Dispose(); }
    }

    internal static class SetUserSettingsPasswordHash
    {
        internal static void Invoke(string value) { UserSettings.PasswordHash = value; }
    }

    internal static class SetUserSettingsGoogleVoiceEmail
    {
        internal static void Invoke(string value) { UserSettings.GoogleVoiceEmail = value; }
    }

    internal static class SetUserSettingsGoogleVoiceEncryptedPassword
    {
        internal static void Invoke(string value) { UserSettings.GoogleVoiceEncryptedPassword = value; }
    }

    internal static class UserSettingsPasswordHash
    {
        internal static string Invoke() { return UserSettings.PasswordHash; }
    }

    internal static class UserSettingsGoogleVoiceEmail
    {
        internal static string Invoke() { return UserSettings.GoogleVoiceEmail; }
    }

    internal static class UserSettingsGoogleVoiceEncryptedPassword
    {
        internal static string Invoke() { return UserSettings.GoogleVoiceEncryptedPassword; }
    }
}
