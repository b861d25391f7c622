/*
 * Holds the program's user settings in static fields, reading them all from the registry in Load
 * and writing most of them back in Save. Every registry access goes through
 * CurrentExplorerRegistryObject, which resolves a subkey name under HKCU\SOFTWARE\Fenrorix, opens
 * a fresh RegistrySettings wrapper for that one operation, and closes it in a finally block. Load
 * also reads an optional key=value override file, and GetSettingsString checks it before the
 * registry. Save, the filename builders and ConfiguredPdfSaveDirectory dereference the
 * AdvancedSsnSubmissionSettings object and directory Files that Load creates, so Load must run
 * first. The class also builds output filenames from backslash tokens and switches the Explorer
 * integration through a Services\ShellService subkey.
 */
#region

using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Windows.Forms;
using Microsoft.Win32;
using System.Security.Cryptography;
using Fenrorix.SocialSecurity;
using File = Fenrorix.IO.File;

#endregion

namespace Fenrorix
{
    /// <summary>
    /// Apart from EreExpiration and its backing field, every member is static, so all callers in
    /// the process share one copy of the settings.
    /// </summary>
    public class FenrorixSettings
    {
        private static bool bOutputIndex;
        private static bool bOutputHeader;
        private static bool bAddPageBookmarks;
        private static bool bAutoconvertSavedZips;
        private static File mAutoConvertZipDirectory;
        private static File mPdfSaveDirectory;
        private static bool bRunOnStartup;
        private static Version lastAcceptedEulaVersion;
        private static bool showSourceAndDatesInToc;
        private static bool useLandscapeForToc;
        private static bool globallyAlignToc;
        private static string sFenrorixHash;
        private static string sFamCode;
        private static string lastEreUsername;
        private static string lastErePassword;
        private static DateTime lastExpressModeUsage;
        private static bool kbCloseUpdateWhenDone;
        private static AdvancedSsnSubmissionSettings advancedSsnSubmissionSettings;
        private static bool integrateWithWindowsExplorer;
        private static bool kbBackupUpdatedPdfs;

        /// <summary>
        /// The only instance field, so EreExpiration needs a FenrorixSettings object, while every
        /// other setting is reached through the type.
        /// </summary>
        private int kEreExpiration;

        private static byte[] aFenrorixPasswordKey;
        private static bool kDebug;
        private static string sAwAC;
        private static string sEreAC;
        private static string sLogPath;

        /// <summary>
        /// Filled from advanced_settings_override.txt and replaced with a new dictionary on every
        /// Load; it stays null until Load runs, which HasOverride and GetOverride both allow for.
        /// </summary>
        public static Dictionary<string, string> overrideSettings;

        public static bool OutputIndex
        {
            get { return bOutputIndex; }
            set { bOutputIndex = value; }
        }

        public static bool OutputHeader
        {
            get { return bOutputHeader; }
            set { bOutputHeader = value; }
        }

        public static bool AddPageBookmarks
        {
            get { return bAddPageBookmarks; }
            set { bAddPageBookmarks = value; }
        }

        public static bool AutoconvertSavedZips
        {
            get { return bAutoconvertSavedZips; }
            set { bAutoconvertSavedZips = value; }
        }

        public static File AutoconvertZipDirectory
        {
            get { return mAutoConvertZipDirectory; }
            set { mAutoConvertZipDirectory = value; }
        }

        public static File PdfSaveDirectory
        {
            get { return mPdfSaveDirectory; }
            set { mPdfSaveDirectory = value; }
        }

        public static Version AcceptedEulaVersion
        {
            get { return lastAcceptedEulaVersion; }
            set { lastAcceptedEulaVersion = value; }
        }

        public static bool ShowSourceAndDatesInToc
        {
            get { return showSourceAndDatesInToc; }
            set { showSourceAndDatesInToc = value; }
        }

        public static bool UseLandscapeForToc
        {
            get { return useLandscapeForToc; }
            set { useLandscapeForToc = value; }
        }

        public static bool GloballyAlignToc
        {
            get { return globallyAlignToc; }
            set { globallyAlignToc = value; }
        }

        public static string FenrorixHash
        {
            get { return sFenrorixHash; }
            set { sFenrorixHash = value; }
        }

        public static string FAMCode
        {
            get { return sFamCode; }
            set { sFamCode = value; }
        }

        public static string LastEreUsername
        {
            get { return lastEreUsername; }
            set { lastEreUsername = value; }
        }

        public static string LastErePassword
        {
            get { return lastErePassword; }
            set { lastErePassword = value; }
        }

        public static DateTime LastExpressModeUsage
        {
            get { return lastExpressModeUsage; }
            set { lastExpressModeUsage = value; }
        }

        public static bool ClosePdfUpdateDialogWhenFinished
        {
            get { return kbCloseUpdateWhenDone; }
            set { kbCloseUpdateWhenDone = value; }
        }

        public static AdvancedSsnSubmissionSettings AdvancedSsnSubmissionSettings
        {
            get { return advancedSsnSubmissionSettings; }
            set { advancedSsnSubmissionSettings = value; }
        }

        public static bool IntegrateWithWindowsExplorer
        {
            get { return integrateWithWindowsExplorer; }
            set { integrateWithWindowsExplorer = value; }
        }

        public static bool BackupUpdatedPdfs
        {
            get { return kbBackupUpdatedPdfs; }
            set { kbBackupUpdatedPdfs = value; }
        }

        public int EreExpiration
        {
            get { return kEreExpiration; }
            set { kEreExpiration = value; }
        }

        public static byte[] FenrorixKey
        {
            get { return Convert.FromBase64String("AAAAAAAAAAAAAAAAAAAAAA=="); }
        }

        public static byte[] FenrorixPasswordKey
        {
            get { return aFenrorixPasswordKey; }
            set { aFenrorixPasswordKey = value; }
        }

        /// <summary>
        /// Unlike the cached properties, each get or set goes straight to the registry through
        /// GetString and SetSetting, so Load and Save never touch this value; a missing value reads
        /// as "".
        /// </summary>
        public static string EreUserId
        {
            get { return GetString("eUserId", ""); }
            set { SetSetting("eUserId", value); }
        }

        public static bool RunOnStartup
        {
            get { return bRunOnStartup; }
            set { bRunOnStartup = value; }
        }

        public static bool MustAcceptEula
        {
            get
            {
                Version acceptedVersion = AcceptedEulaVersion;
                if (acceptedVersion != null)
                    return acceptedVersion < EulaVersion;
                return true;
            }
        }

        public static Version EulaVersion
        {
            get { return new Version(0, 4, 0, 0); }
        }

        /// <summary>
        /// The version is stored first because Save writes the whole settings set, including
        /// "FenrorixVersionEula"; Save also dereferences the objects Load creates, so Load must
        /// have run before this.
        /// </summary>
        public static void EulaAccepted()
        {
            AcceptedEulaVersion = EulaVersion;
            FenrorixSettings.Save();
        }

        public static bool IsBetaInstallation
        {
            get { return Common.FenrorixVersion.ToString().StartsWith("85354f711c1a79d26a58a3dda9aa7a3e"); }
        }

        /// <summary>
        /// Writes the same two service names as OutputDefaultServiceRegistrySettings, but through
        /// the RegistrySettings.Set wrapper instead of the raw RegistryKey.
        /// </summary>
        public static void UpdateToNonBeta()
        {
            RegistrySettings key = CurrentExplorerRegistryObject;
            try
            {
                key.Set("CodeValidationService", "ValidationCodeService");
                key.Set("ErrorReportingService", "ErrorReportingService");
            }
            finally
            {
                if (key != null)
                    key.Close();
            }
        }

        public static bool Debug
        {
            get { return kDebug; }
            private set { kDebug = value; }
        }

        public static string AwAC
        {
            get { return sAwAC; }
            private set { sAwAC = value; }
        }

        public static string EreAC
        {
            get { return sEreAC; }
            private set { sEreAC = value; }
        }

        public static string LogPath
        {
            get { return sLogPath; }
            private set { sLogPath = value; }
        }

        /// <summary>
        /// This works only when CurrentExplorerRegistryObject resolves a key, because the wrapper's
        /// Get is called without a null check; the finally block still closes the wrapper after the
        /// value is returned.
        /// </summary>
        public static string GetString(string key)
        {
            RegistrySettings settings = CurrentExplorerRegistryObject;
            try
            {
                return settings.Get(key);
            }
            finally
            {
                if (settings != null)
                    settings.Close();
            }
        }

        public static string GetString(string key, string defaultValue)
        {
            RegistrySettings settings = CurrentExplorerRegistryObject;
            try
            {
                return settings.Get(key, defaultValue);
            }
            finally
            {
                if (settings != null)
                    settings.Close();
            }
        }

        private static void SetSetting(string key, string value)
        {
            RegistrySettings settings = CurrentExplorerRegistryObject;
            try
            {
                settings.Set(key, value);
            }
            finally
            {
                if (settings != null)
                    settings.Close();
            }
        }

        /// <summary>
        /// The HKLM lookup is tried first. Any exception from it, including opening the key, is
        /// swallowed and the lookup repeats in the current user's settings key. A value returned
        /// without an exception is used as is.
        /// </summary>
        public static string GetMachineOrUserString(string key)
        {
            try
            {
                RegistrySettings settings = new RegistrySettings(Registry.LocalMachine);
                try
                {
                    return settings.Get(key);
                }
                finally
                {
                    if (settings != null)
                        settings.Close();
                }
            }
            catch
            {
            }
            RegistrySettings settings2 = CurrentExplorerRegistryObject;
            try
            {
                return settings2.Get(key);
            }
            finally
            {
                if (settings2 != null)
                    settings2.Close();
            }
        }

        /// <summary>
        /// Reads every cached setting from one open settings key. Several properties use stored
        /// names that differ from the property names (OutputIndex is kept under "_iMonitorPaused",
        /// for example), and Save must use the same names for a round trip to work.
        /// </summary>
        public static void Load()
        {
            RegistrySettings settings = CurrentExplorerRegistryObject;
            try
            {
                OutputIndex = settings.Get("_iMonitorPaused", false);
                OutputHeader = settings.Get("_iMonitorStarted", false);
                AddPageBookmarks = settings.Get("_iRenameOnSave", false);
                RunOnStartup = settings.Get("_iOverwriteExisting", false);
                ShowSourceAndDatesInToc = settings.Get("_iOutputParsedFile", false);
                UseLandscapeForToc = settings.Get("_iSaveInOutputDirectory", false);
                GloballyAlignToc = settings.Get("_GloballyAlignTOC", false);
                // Save writes "" when no EULA version is set, so an empty or missing value maps
                // back to null here; any other text must parse as a System.Version or the
                // constructor throws.
                string bc = settings.Get("FenrorixVersionEula");
                Version v;
                if (string.IsNullOrEmpty(bc))
                    v = null;
                else
                    v = new Version(bc);
                AcceptedEulaVersion = v;
                AdvancedSsnSubmissionSettings s = new AdvancedSsnSubmissionSettings();
                s.PdfSavePattern = settings.Get("_AdvancedSsnSubmissionSettings.PdfSavePattern",
                                                "\\basename{}.pdf");
                s.AllowedSubmissionErrorCount = settings.Get("_AdvancedSsnSubmissionSettings.AllowedSubmissionError",
                                                             0);
                s.SsnSubmissionReportTextFile =
                    settings.Get("_AdvancedSsnSubmissionSettings.SsnSubmissionReportTextFile");
                s.DisplayConversionProgressPopup =
                    settings.Get("_AdvancedSsnSubmissionSettings.DisplayConversionProgressPopup", false);
                s.ExternalSoftwareAutoconvertPdfDirectory =
                    settings.Get("_AdvancedSsnSubmissionSettings.ExternalSoftwareAutoconvertPdfDirectory");
                s.ExternalSoftwareAutoconvertPdfPattern =
                    settings.Get("_AdvancedSsnSubmissionSettings.ExternalSoftwareAutoconvertPdfPattern");
                // When an ExternalSoftware-prefixed value is null, the same setting is read from
                // the key without that prefix, so either name fills the property.
                if (s.ExternalSoftwareAutoconvertPdfDirectory == null)
                    s.ExternalSoftwareAutoconvertPdfDirectory =
                        settings.Get("_AdvancedSsnSubmissionSettings.AutoconvertPdfDirectory");
                if (s.ExternalSoftwareAutoconvertPdfPattern == null)
                    s.ExternalSoftwareAutoconvertPdfPattern =
                        settings.Get("_AdvancedSsnSubmissionSettings.AutoconvertPdfPattern");
                s.OutputPdfUpdateLog = settings.Get("_AdvancedSsnSubmissionSettings.OutputPdfUpdateLog", false);
                BackupUpdatedPdfs = settings.Get("_BackupUpdatedPdfs", false);
                AdvancedSsnSubmissionSettings = s;
                FenrorixHash = settings.Get("_FenrorixHash");
                EreAC = settings.Get("_EreAC");
                // A missing "_AutoconvertSavedZips" marks a first run. Defaults are then written
                // back to the registry and the folders are created, so the next Load takes the
                // else branch and reads the stored paths.
                bool? autoconvertSavedZips = settings.GetNullableBoolean("_AutoconvertSavedZips");
                if (!autoconvertSavedZips.HasValue)
                {
                    AutoconvertSavedZips = false;
                    settings.Set("_AutoconvertSavedZips", false);
                    File f = new File(Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments));
                    File renamed = new File(f, "Renamed");
                    AutoconvertZipDirectory = new File(renamed, "Auto-generated Zips");
                    settings.Set("_AutoconvertZipDirectory", AutoconvertZipDirectory.FullName);
                    Directory.CreateDirectory(AutoconvertZipDirectory.FullName);
                    PdfSaveDirectory = new File(renamed, "Auto-generated PDFs");
                    settings.Set("_PdfSaveDirectory", PdfSaveDirectory.FullName);
                    Directory.CreateDirectory(PdfSaveDirectory.FullName);
                }
                else
                {
                    AutoconvertSavedZips = autoconvertSavedZips.Value;
                    AutoconvertZipDirectory = new File(settings.Get("_AutoconvertZipDirectory"));
                    PdfSaveDirectory = new File(settings.Get("_PdfSaveDirectory"));
                }
                LastExpressModeUsage = settings.Get("_LastExpressModeUsage", DateTime.MinValue);
                Debug = settings.Get("_Debug", false);
                LastEreUsername = settings.Get("_LastEreUsername", null);
                LastErePassword = settings.Get("_LastErePassword", null);
                FAMCode = settings.Get("_FAMCode", null);
                IntegrateWithWindowsExplorer = settings.Get("_IntegrateWithWindowsExplorer", false);
                ClosePdfUpdateDialogWhenFinished = settings.Get("_ClosePdfUpdateDialogWhenFinished", false);
                overrideSettings = new Dictionary<string, string>();
                // The relative name resolves against the process's current working directory, not
                // the program folder.
                File e = new File("advanced_settings_override.txt");
                if (e.Exists)
                {
                    FileStream openStream = new FileStream(
                        "advanced_settings_override.txt", FileMode.Open, FileAccess.Read);
                    try
                    {
                        StreamReader reader = new StreamReader(openStream);
                        String line;
                        while ((line = reader.ReadLine()) != null)
                        {
                            line = line.Trim();

                            // Lines are trimmed first, so a ';' comment may be indented, and blank
                            // lines fall through because they have no '='.
                            if (!line.StartsWith(";"))
                            {
                                int eqIndex = line.IndexOf('=');
                                // Requiring the '=' at index 1 or later rejects lines with an
                                // empty key. The key keeps any spaces before the '=', and the
                                // value is everything after the first '=': "A=b=c" gives key "A"
                                // and value "b=c".
                                if (eqIndex >= 1)
                                {
                                    String key = line.Substring(0, eqIndex);
                                    String value = line.Substring(eqIndex + 1);

                                    // The indexer assignment lets a later line with the same key
                                    // replace an earlier one, where Add would throw.
                                    overrideSettings[key] = value;
                                }
                            }
                        }
                    }
                    finally
                    {
                        openStream.Close();
                    }
                }
                AfterLoad();
            }
            finally
            {
                if (settings != null)
                    settings.Close();
            }
        }

        private static void AfterLoad()
        {
        }

        /// <summary>
        /// Writes the settings back under the same names Load reads. The AutoconvertZipDirectory,
        /// PdfSaveDirectory and AdvancedSsnSubmissionSettings dereferences throw when Load has not
        /// set them.
        /// </summary>
        public static void Save()
        {
            RegistrySettings settings = CurrentExplorerRegistryObject;
            try
            {
                settings.Set("_iMonitorPaused", OutputIndex);
                settings.Set("_iMonitorStarted", OutputHeader);
                settings.Set("_iRenameOnSave", AddPageBookmarks);
                settings.Set("_AutoconvertSavedZips", AutoconvertSavedZips);
                settings.Set("_AutoconvertZipDirectory", AutoconvertZipDirectory.FullName);
                settings.Set("_PdfSaveDirectory", PdfSaveDirectory.FullName);
                settings.Set("_iOutputParsedFile", ShowSourceAndDatesInToc);
                settings.Set("_iSaveInOutputDirectory", UseLandscapeForToc);
                settings.Set("_GloballyAlignTOC", GloballyAlignToc);
                // The empty string for a null version matches Load, which maps an empty value back
                // to null.
                settings.Set("FenrorixVersionEula", AcceptedEulaVersion == null ? "" : AcceptedEulaVersion + "");
                settings.Set("_AdvancedSsnSubmissionSettings.PdfSavePattern",
                             FenrorixSettings.AdvancedSsnSubmissionSettings.PdfSavePattern);
                settings.Set("_AdvancedSsnSubmissionSettings.AllowedSubmissionError",
                             FenrorixSettings.AdvancedSsnSubmissionSettings.AllowedSubmissionErrorCount);
                settings.Set("_AdvancedSsnSubmissionSettings.SsnSubmissionReportTextFile",
                             FenrorixSettings.AdvancedSsnSubmissionSettings.SsnSubmissionReportTextFile);
                settings.Set("_AdvancedSsnSubmissionSettings.DisplayConversionProgressPopup",
                             FenrorixSettings.AdvancedSsnSubmissionSettings.DisplayConversionProgressPopup);
                settings.Set("_AdvancedSsnSubmissionSettings.OutputPdfUpdateLog",
                             FenrorixSettings.AdvancedSsnSubmissionSettings.OutputPdfUpdateLog);
                settings.Set("_BackupUpdatedPdfs", BackupUpdatedPdfs);
                settings.Set("_FenrorixHash", FenrorixHash);
                settings.Set("_EreAC", EreAC);
                // DateTime.MinValue is Load's default for a missing value, so it is written as
                // null and the round trip restores MinValue.
                settings.Set("_LastExpressModeUsage",
                             LastExpressModeUsage != DateTime.MinValue ? (DateTime?)LastExpressModeUsage : null);
                settings.Set("_IntegrateWithWindowsExplorer", IntegrateWithWindowsExplorer);
                settings.Set("_ClosePdfUpdateDialogWhenFinished", ClosePdfUpdateDialogWhenFinished);
            }
            finally
            {
                if (settings != null)
                    settings.Close();
            }
        }

        /// <summary>
        /// Both the NT family and the older Win32Windows platform count as Windows; every other
        /// PlatformID makes the registry-based members below take their non-Windows paths.
        /// </summary>
        public static bool IsWindows
        {
            get
            {
                PlatformID os = Environment.OSVersion.Platform;
                return os == PlatformID.Win32NT || os == PlatformID.Win32Windows;
            }
        }

        /// <summary>
        /// Writes the two service names through the underlying RegistryKey directly, bypassing the
        /// RegistrySettings.Set wrapper.
        /// </summary>
        public static void OutputDefaultServiceRegistrySettings()
        {
            RegistrySettings settings = CurrentExplorerRegistryObject;
            try
            {
                settings.Key.SetValue("CodeValidationService", "ValidationCodeService");
                settings.Key.SetValue("ErrorReportingService", "ErrorReportingService");
            }
            finally
            {
                if (settings != null)
                    settings.Close();
            }
        }


        /// <summary>
        /// Off Windows the fixed name is returned without touching the registry. On Windows,
        /// GetSettingsString checks the override file first and then the user key.
        /// </summary>
        public static string DistributedService
        {
            get
            {
                if (!IsWindows)
                    return "ValidationCodeService";
                string s;
                RegistrySettings set = CurrentExplorerRegistryObject;
                try
                {
                    s = GetSettingsString(set, "CodeValidationService");
                }
                finally
                {
                    if (set != null)
                        set.Close();
                }
                // Only a null from the user lookup, meaning no override and no user value, falls
                // back to the machine-wide HKLM settings, which also honour the override file.
                if (s == null)
                {
                    RegistrySettings ms = new RegistrySettings(Registry.LocalMachine);
                    try
                    {
                        s = GetSettingsString(ms, "CodeValidationService");
                    }
                    finally
                    {
                        if (ms != null)
                            ms.Close();
                    }
                }
                return s;
            }
        }

        /// <summary>
        /// Unlike DistributedService, there is no HKLM fallback: a missing override and user value
        /// yields "".
        /// </summary>
        public static string ErrorReportingService
        {
            get
            {
                if (!IsWindows)
                    return "ErrorReportingService";
                string s;
                RegistrySettings set = CurrentExplorerRegistryObject;
                try
                {
                    s = GetSettingsString(set, "ErrorReportingService");
                }
                finally
                {
                    if (set != null)
                        set.Close();
                }
                if (s == null)
                {
                    return "";
                }
                return s;
            }
        }

        /// <summary>
        /// Resolves the name of the settings subkey. It first uses "ActiveRegistrySubKey" under
        /// HKCU\Software\Fenrorix. Only when that key does not exist does it fall back to the
        /// default value of a ClassesRoot key. If the named ClassesRoot key has an InprocServer32
        /// subkey, that subkey's default value is used as the name instead. Any exception is logged
        /// and yields null.
        /// </summary>
        private static String CurrentExplorerRegistry
        {
            get
            {
                try
                {
                    RegistryKey key = Registry.CurrentUser.OpenSubKey("Software\\Fenrorix", false);
                    string s = null;
                    if (key != null)
                    {
                        using (key)
                        {
                            s = (String)key.GetValue("ActiveRegistrySubKey", null);
                        }
                    }
                    else
                    {
                        key = Registry.ClassesRoot.OpenSubKey(".\\", false);
                        if (key == null)
                            return null;
                        using (key)
                        {
                            s = (String)key.GetValue("", null);
                        }
                    }
                    // When s is still null, because the value was missing, OpenSubKey(null) throws
                    // ArgumentNullException; the catch below logs it and returns null.
                    key = Registry.ClassesRoot.OpenSubKey(s, false);
                    if (key == null)
                        return s;
                    using (key)
                    {
                        RegistryKey inprocServer32Key = key.OpenSubKey("InprocServer32", false);
                        if (inprocServer32Key == null)
                            return s;
                        using (inprocServer32Key)
                        {
                            return (String)inprocServer32Key.GetValue("");
                        }
                    }
                }
                catch (Exception x)
                {
                    Common.Logger.WriteLine("Failure:");
                    Common.Logger.WriteLine(x, true);
                    return null;
                }
            }
        }

        /// <summary>
        /// Returns null when no subkey name resolves. Otherwise CreateSubKey opens the key with
        /// write access and creates it first if missing, so even read-only callers such as
        /// GetString can create an empty settings key.
        /// </summary>
        public static RegistrySettings CurrentExplorerRegistryObject
        {
            get
            {
                string regKey = CurrentExplorerRegistry;
                if (regKey == null)
                    return null;
                return new RegistrySettings(
                    Registry.CurrentUser.CreateSubKey(@"SOFTWARE\Fenrorix\" + regKey));
            }
        }

        /// <summary>
        /// Opens the settings key without creating it. When a "Properties" subkey exists, its
        /// default value names a sibling key under SOFTWARE\Fenrorix, and that sibling is opened
        /// instead. Returns null whenever any step is missing.
        /// </summary>
        public static RegistrySettings CurrentExplorerRegistryObjectReadonly
        {
            get
            {
                try
                {
                    string regKey = CurrentExplorerRegistry;
                    if (regKey == null)
                        return null;
                    RegistryKey fenrorixKey = Registry.CurrentUser.OpenSubKey(@"SOFTWARE\Fenrorix");
                    if (fenrorixKey == null)
                        return null;
                    using (fenrorixKey)
                    {
                        RegistryKey key = fenrorixKey.OpenSubKey(regKey, false);
                        if (key == null)
                            return null;
                        // A "Properties" subkey redirects: its default value names another key
                        // under SOFTWARE\Fenrorix, and the original key is closed before that one
                        // is opened so only the returned key stays open.
                        RegistryKey properties = key.OpenSubKey("Properties", false);
                        if (properties != null)
                        {
                            key.Close();
                            using (properties)
                            {
                                string gufr = (String)properties.GetValue("");
                                key = fenrorixKey.OpenSubKey(gufr, false);
                                if (key == null)
                                    return null;
                            }
                        }
                        return new RegistrySettings(key);
                    }
                }
                catch (KeyNotFoundException)
                {
                    return null;
                }
            }
        }

        /// <summary>
        /// False before Load has created the dictionary. Matching uses the dictionary's default
        /// ordinal comparer, so key case must match the file exactly.
        /// </summary>
        public static bool HasOverride(string key)
        {
            if (overrideSettings == null)
                return false;
            return overrideSettings.ContainsKey(key);
        }

        /// <summary>
        /// The dictionary indexer throws KeyNotFoundException for an absent key, so callers check
        /// HasOverride first, as both GetSettingsString overloads do.
        /// </summary>
        public static string GetOverride(string key)
        {
            if (overrideSettings == null)
                return null;
            return overrideSettings[key];
        }

        /// <summary>
        /// An entry in the override file wins over the registry, even when its value is empty,
        /// because only key presence is tested.
        /// </summary>
        public static string GetSettingsString(RegistrySettings settings, string key)
        {
            if (HasOverride(key))
                return GetOverride(key);
            return settings.Get(key);
        }

        public static string GetSettingsString(RegistrySettings settings, string key, string defaultValue)
        {
            if (HasOverride(key))
                return GetOverride(key);
            return settings.Get(key, defaultValue);
        }

        /// <summary>
        /// With no format given, the configured SsnSubmissionReportTextFile pattern is used, and
        /// null means no report file. The only token expanded is \tts{mask}, which becomes the
        /// current local time formatted with mask; all other characters are copied unchanged.
        /// </summary>
        public static string GetSsnSubmissionErrorReportFilename(string format = null)
        {
            if (format == null)
            {
                AdvancedSsnSubmissionSettings settings = FenrorixSettings.AdvancedSsnSubmissionSettings;
                format = settings.SsnSubmissionReportTextFile;
                if (format == null)
                    return null;
            }
            StringBuilder sb = new StringBuilder();
            // The lowercased copy is used only to find the token without regard to case ("\TTS{"
            // matches too). The mask is cut from the original format because DateTime masks are
            // case-sensitive: MM is months, mm is minutes.
            string sFormat = format.ToLower();
            int dateMatchIndex = 0;
            const string DATE_TIMESTAMP = "\\tts{";
            while (dateMatchIndex < format.Length)
            {
                if (dateMatchIndex + 5 <= format.Length &&
                    sFormat.Substring(dateMatchIndex, 5) == DATE_TIMESTAMP)
                {
                    int end;
                    // The mask is the text between "\tts{" and the next '}'. For
                    // "log_\tts{yyyyMMdd}.txt" the mask is "yyyyMMdd", giving "log_" followed by
                    // eight date digits and ".txt".
                    if ((end = format.IndexOf('}', dateMatchIndex + 4)) > 4)
                    {
                        string dateMask = format.Substring(dateMatchIndex + 5, end - (dateMatchIndex + 5));
                        try
                        {
                            // An invalid mask makes DateTime.ToString throw FormatException; it is
                            // logged and the token adds nothing to the name.
                            sb.Append(DateTime.Now.ToString(dateMask));
                        }
                        catch (Exception x)
                        {
                            Common.Logger.WriteLine(x, true);
                            Common.Logger.WriteLine("Failed to get date time stamp format.");
                        }
                        // Jumping to the '}' index lets the loop's increment step past the closing
                        // brace, so it is not copied into the name.
                        dateMatchIndex = end;
                    }
                    else
                        sb.Append(DATE_TIMESTAMP);
                }
                else
                    sb.Append(format[dateMatchIndex]);
                dateMatchIndex++;
            }
            return sb.ToString();
        }

        /// <summary>
        /// Builds a filename from a pattern of backslash tokens, each running up to the next '}':
        /// \tts{mask} gives the current time, \filename the whole name, \basename the text before
        /// the first dot, \extname the text after it, \ssn the Ssn's string form, and \type the
        /// type. Token names match without regard to case.
        /// </summary>
        public static string GetPdfSaveFilename(string name, Ssn ssn, string type, string format = null)
        {
            if (format == null)
            {
                AdvancedSsnSubmissionSettings settings = FenrorixSettings.AdvancedSsnSubmissionSettings;
                format = settings.PdfSavePattern;
                // A non-null ExternalSoftwareAutoconvertPdfPattern takes precedence over
                // PdfSavePattern when the caller supplies no format.
                if (settings.ExternalSoftwareAutoconvertPdfPattern != null)
                    format = settings.ExternalSoftwareAutoconvertPdfPattern;
                if (format == null)
                    return null;
            }
            StringBuilder sb = new StringBuilder();
            string c = format.ToLower();
            int last = format.Length;
            // The split uses the first dot. For "report.v2.pdf" the base is "report" and the
            // extension "v2.pdf". A name with no dot gives an empty base and the whole name as
            // extension, because Math.Max(-1, -1) + 1 is 0.
            int extensionDot = name.IndexOf('.');
            string fileBase = extensionDot > 0 ? name.Substring(0, extensionDot) : "";
            String extension = name.Substring(Math.Max(extensionDot, -1) + 1);
            for (int I = 0; I < format.Length; I++)
            {
                if (format[I] == '\\')
                {
                    int end = format.IndexOf('}', I + 1);
                    if (end > 0)
                    {
                        // Each prefix is compared only when enough characters remain, so Substring
                        // cannot run past the end of the format. Checks go in a fixed order, and
                        // the first prefix that matches decides the token.
                        if ((I + 5) <= last && c.Substring(I, 5) == "\\tts{")
                        {
                            string dateMask = format.Substring(I + 5, end - (I + 5));
                            try
                            {
                                sb.Append(DateTime.Now.ToString(dateMask));
                            }
                            catch (Exception x)
                            {
                                Common.Logger.WriteLine(x, true);
                                Common.Logger.WriteLine("Failed to get date time stamp format.");
                            }
                            I = end;
                        }
                        else if ((I + 9) <= last && c.Substring(I, 9) == "\\filename")
                        {
                            sb.Append(name);
                            I = end;
                        }
                        else if ((I + 9) <= last && c.Substring(I, 9) == "\\basename")
                        {
                            sb.Append(fileBase);
                            I = end;
                        }
                        else if ((I + 8) <= last && c.Substring(I, 8) == "\\extname")
                        {
                            sb.Append(extension);
                            I = end;
                        }
                        else if ((I + 4) <= last && c.Substring(I, 4) == "\\ssn")
                        {
                            sb.Append(ssn.ToString());
                            I = end;
                        }
                        else if ((I + 5) <= last && c.Substring(I, 5) == "\\type")
                        {
                            // When the character right after "\type" is a backslash, the type is
                            // inserted in lower case; otherwise its case is kept.
                            sb.Append(format[I + 5] == '\\' ? type.ToLower() : type);
                            I = end;
                        }
                        else
                            sb.Append('\\');
                    }
                    else
                        sb.Append('\\');
                }
                else
                    sb.Append(format[I]);
            }
            String filename = sb.ToString();
            // A trailing ".\" left by the pattern is removed, so the name does not end in a dot
            // and a backslash.
            if (filename.EndsWith(".\\"))
            {
                filename = filename.Substring(0, filename.Length - 2);
            }
            return filename;
        }

        /// <summary>
        /// A configured ExternalSoftwareAutoconvertPdfDirectory overrides the PdfSaveDirectory
        /// setting, the same precedence GetPdfSaveFilename gives the external pattern.
        /// </summary>
        public static File ConfiguredPdfSaveDirectory
        {
            get
            {
                AdvancedSsnSubmissionSettings settings = FenrorixSettings.AdvancedSsnSubmissionSettings;
                if (settings.ExternalSoftwareAutoconvertPdfDirectory != null)
                    return new File(settings.ExternalSoftwareAutoconvertPdfDirectory);
                return PdfSaveDirectory;
            }
        }

        /// <summary>
        /// True when the program root directory equals the absolute AppDomain base directory, that
        /// is, when the running assemblies load from the program's own root.
        /// </summary>
        public static bool AutoUpdate
        {
            get
            {
                File classPath = Common.ProgramRootDirectory;
                File f = new File(AppDomain.CurrentDomain.BaseDirectory);
                File abs = f.AbsoluteFile;
                return classPath.Equals(abs);
            }
        }

        /// <summary>
        /// Changes the registry only when the stored ShellService flag differs from the requested
        /// setting, so repeated calls with no change do nothing.
        /// </summary>
        public static void UpdateExplorerIntegration()
        {
            if (!IsWindows)
                return;

            if (ShellIntegrated != IntegrateWithWindowsExplorer)
            {
                ChangeExplorerIntegration(IntegrateWithWindowsExplorer);
            }
        }


        /// <summary>
        /// False when no settings key resolves or it has no "Services" subkey. Otherwise the result
        /// is the "ShellService" boolean under Services, and both opened wrappers are closed on the
        /// way out.
        /// </summary>
        private static bool ShellIntegrated
        {
            get
            {
                RegistrySettings set = FenrorixSettings.CurrentExplorerRegistryObject;
                if (set == null)
                    return false;
                RegistrySettings settings = set;
                try
                {
                    RegistrySettings key = null;
                    try
                    {
                        key = settings.OpenSubKey("Services");
                    }
                    catch (KeyNotFoundException)
                    {
                    }
                    if (key == null)
                        return false;
                    RegistrySettings iface = key;
                    try
                    {
                        return key.GetBoolean("ShellService");
                    }
                    finally
                    {
                        if (iface != null)
                            iface.Close();
                    }
                }
                finally
                {
                    if (settings != null)
                        settings.Close();
                }
            }
        }

        /// <summary>
        /// Returns true after the registry change and false off Windows or on any failure, which is
        /// logged by HandleExplorerRegistryModificationFailure instead of being thrown.
        /// </summary>
        public static bool ChangeExplorerIntegration(bool install)
        {
            if (!IsWindows)
                return false;
            File reg = new File(@"%WINDIR%\regedit.exe");
            File reg32 = reg.AbsoluteFile;
            File mapFile;
            // The temporary .reg file comes from File.NewTempFile. Its full path is embedded in
            // the DefaultIcon value written below.
            File.NewTempFile(out mapFile, reg32, ".reg");
            try
            {
                RegistrySettings settings = FenrorixSettings.CurrentExplorerRegistryObject;
                // Throwing here sends the missing-key case through the same catch, so it is logged
                // and reported as false like any other failure.
                if (settings == null)
                    throw new Exception("Explorer integration settings not enabled.");
                RegistrySettings set = settings;
                try
                {
                    RegistrySettings services = settings.OpenSubKey("Services");
                    try
                    {
                        // Installing writes an empty default value on Services\ShellService and
                        // sets its DefaultIcon subkey to regedit plus the temp file path.
                        // Uninstalling deletes the ShellService subkey, which makes
                        // ShellIntegrated read false again.
                        if (install)
                        {
                            RegistrySettings ses = services.OpenSubKey("ShellService");
                            try
                            {
                                RegistrySettings osd = ses.OpenSubKey("DefaultIcon");
                                try
                                {
                                    ses.Set("", "");
                                    osd.Set("", @"%WINDIR%\regedit.exe " + mapFile.FullName);
                                }
                                finally
                                {
                                    if (osd != null)
                                        osd.Close();
                                }
                            }
                            finally
                            {
                                if (ses != null)
                                    ses.Close();
                            }
                        }
                        else
                            services.Delete("ShellService");
                    }
                    finally
                    {
                        if (services != null)
                            services.Close();
                    }
                }
                finally
                {
                    if (set != null)
                        set.Close();
                }
                return true;
            }
            catch (Exception x)
            {
                HandleExplorerRegistryModificationFailure(x);
                return false;
            }
        }

        /// <summary>
        /// Writes the exception and each inner exception, with a time and stack trace, to
        /// Documents\Fenrorix\log.shell-integration.txt. The file is overwritten on each failure.
        /// Errors while logging are ignored so that they cannot mask the caller's return value.
        /// </summary>
        private static void HandleExplorerRegistryModificationFailure(Exception x)
        {
            try
            {
                string prefix = Path.Combine(
                    Environment.GetFolderPath(Environment.SpecialFolder.Personal), "Fenrorix");
                Directory.CreateDirectory(prefix);
                using (StreamWriter o = new StreamWriter(Path.Combine(prefix, "log.shell-integration.txt"), false))
                {
                    o.WriteLine("Original Exception:");
                    Exception current = x;
                    while (current != null)
                    {
                        // Every exception in the InnerException chain after the first is
                        // introduced with "Caused By:", so the log reads outermost first.
                        if (current != x)
                            o.WriteLine("\r\n" + "Caused By: ");
                        o.WriteLine("{0}: ", DateTime.Now);
                        o.Write("{0}: {1}", current.GetType().FullName, current.Message);
                        o.WriteLine();
                        o.WriteLine(current.StackTrace);
                        current = current.InnerException;
                    }
                }
            }
            catch
            {
            }
        }
    }
}
