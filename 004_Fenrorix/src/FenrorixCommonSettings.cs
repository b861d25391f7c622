/*
 * Resolves the launcher's folders, files and version strings from the user profile and the
 * registry. InstallationDirectory is the root for the run, launcher and update paths, so each of
 * those properties throws when neither registry location holds an installation directory. Registry
 * lookups try the local-machine read-only Settings key first and fall back to the current-user
 * Settings key. Every property reads the registry again on each access rather than caching the
 * result. The RegistrySettings objects returned by the two path properties belong to the caller,
 * and each caller here disposes them with using.
 */
using System;
using Microsoft.Win32;
using Fenrorix.IO;

namespace Fenrorix
{
    public class FenrorixCommonSettings
    {
        /// <summary>
        /// The file object of the Fenrorix application data directory
        /// </summary>
        public static File AppDataDirectory
        {
            get
            {
                // Built from the user's application data folder, so unlike the other paths this
                // one needs no registry value.
                File appDataDirectory = new File(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData));
                return new File(appDataDirectory, "Fenrorix\\Fenrorix Converter");
            }
        }

        /// <summary>
        /// The file object of the Fenrorix run directory
        /// </summary>
        public static File RunDirectory
        {
            get
            {
                // With an installation directory of C:\App this yields C:\App\Application, the
                // folder that Program checks, empties and refills during updates.
                return new File(InstallationDirectory, "Application");
            }
        }

        public static File ApplicationLauncherFile
        {
            get
            {
                return new File(InstallationDirectory, "Fenrorix Launcher.exe");
            }
        }

        /// <summary>
        /// The fenrorix update directory
        /// </summary>
        public static File UpdatePackageDirectory
        {
            get
            {
                return new File(InstallationDirectory, "Update");
            }
        }

        /// <summary>
        /// The file object of the Fenrorix update package
        /// </summary>
        public static File UpdatePackageFile
        {
            get
            {
                // Decrypted downloads are written to this path and zip packages are read from it,
                // so both steps depend on the same installation directory.
                return new File(UpdatePackageDirectory, "fenrorix.zip");
            }
        }

        /// <summary>
        /// The registry version value
        /// </summary>
        public static string RegistryVersion
        {
            get
            {
                // Opens the current-user Settings subkey only for this read and disposes it when
                // the read is done.
                using (RegistrySettings registrySettings = RegistrySettingsPath)
                {
                    return registrySettings.GetString("Version");
                }
            }
        }

        /// <summary>
        /// The installed version value from the registry
        /// </summary>
        public static string MachineRegistryVersion
        {
            get
            {
                // Any exception from the machine key lookup is swallowed, and a null value also
                // falls through, so the current-user key is tried next.
                try
                {
                    using (RegistrySettings registrySettings = RegistryMachineSettingsPathReadOnly)
                    {
                        string machineVersionString = registrySettings.GetString("InstalledVersion");
                        if (machineVersionString != null)
                            return machineVersionString;
                    }
                }
                catch
                {
                }

                // Unlike the machine lookup, this fallback is not guarded, so its exceptions and
                // the missing-value exception reach the caller.
                using (RegistrySettings registrySettings = RegistrySettingsPath)
                {
                    string versionString = registrySettings.GetString("InstalledVersion");
                    if (versionString != null)
                        return versionString;
                    else
                        throw new Exception("Could not get the Fenrorix registry version number.");
                }
            }
        }

        /// <summary>
        /// Returns a RegistrySettings object of the current user for Fenrorix
        /// </summary>
        public static RegistrySettings RegistrySettingsPath
        {
            get
            {
                // The parent key is disposed when this block ends, and the caller disposes the
                // returned Settings subkey.
                using (RegistrySettings commonAppDataUserRegistrySettings = RegistrySettings.CommonAppDataUserRegistrySettings)
                {
                    return commonAppDataUserRegistrySettings.GetSubKey("Settings");
                }
            }
        }

        /// <summary>
        /// Return a Registry object of the local machine registry
        /// </summary>
        public static RegistrySettings RegistryMachineSettingsPathReadOnly
        {
            get
            {
                using (RegistryKey commonAppDataMachineRegistry = RegistrySettings.CommonAppDataMachineRegistryReadOnly)
                {
                    // OpenSubKey returns null when the subkey does not exist, and that null is
                    // handed to the RegistrySettings constructor as it is.
                    RegistryKey key = commonAppDataMachineRegistry.OpenSubKey("Settings");
                    return new RegistrySettings(key);
                }
            }
        }

        public static File InstallationDirectory
        {
            get
            {
                // Uses the same two-step lookup as MachineRegistryVersion: the machine value wins,
                // and an exception or a null value there falls through to the current-user key.
                try
                {
                    using (RegistrySettings registrySettings = RegistryMachineSettingsPathReadOnly)
                    {
                        string installationDirectory = registrySettings.GetString("InstallationDirectory");
                        if (installationDirectory != null)
                            return new File(installationDirectory);
                    }
                }
                catch
                {
                }
                using (RegistrySettings registrySettings = RegistrySettingsPath)
                {
                    string installationDirectory = registrySettings.GetString("InstallationDirectory");
                    if (installationDirectory != null)
                        return new File(installationDirectory);
                }
                // Reached when the current-user key also has no value, and every path property
                // built on InstallationDirectory then fails with this exception.
                throw new Exception("Could not get the installation directory.");
            }
        }
    }
}
