using System;
using System.Globalization;
using Microsoft.Win32;

namespace Fenrorix
{
    /// <summary>
    /// A registry key with typed reads and writes. Values are stored as strings; a null value
    /// deletes the entry, and a missing entry reads as the default.
    /// </summary>
    public partial class RegistrySettings : IDisposable
    {
        private const string ProductKey = @"Software\Fenrorix, LLC\Fenrorix Converter";

        private RegistryKey key;

        public RegistrySettings(RegistryKey key)
        {
            this.key = key;
        }

        public RegistryKey Key
        {
            get { return key; }
        }

        /// <summary>
        /// The product's key under the current user, created when missing.
        /// </summary>
        public static RegistrySettings CommonAppDataUserRegistrySettings
        {
            get { return new RegistrySettings(Registry.CurrentUser.CreateSubKey(ProductKey)); }
        }

        /// <summary>
        /// The product's machine-wide key, read-only; null when it does not exist.
        /// </summary>
        public static RegistryKey CommonAppDataMachineRegistryReadOnly
        {
            get { return Registry.LocalMachine.OpenSubKey(ProductKey, false); }
        }

        /// <summary>
        /// The product's key under the current user, where its configuration lives.
        /// </summary>
        public static RegistrySettings RootUser()
        {
            return CommonAppDataUserRegistrySettings;
        }

        public string GetValue(string name, string defaultValue)
        {
            return Get(name, defaultValue);
        }

        public int GetValue(string name, int defaultValue)
        {
            return Get(name, defaultValue);
        }

        public string Get(string name)
        {
            object value = key.GetValue(name);
            return value == null ? null : Convert.ToString(value, CultureInfo.InvariantCulture);
        }

        public string Get(string name, string defaultValue)
        {
            return Get(name) ?? defaultValue;
        }

        public bool Get(string name, bool defaultValue)
        {
            return GetNullableBoolean(name) ?? defaultValue;
        }

        public int Get(string name, int defaultValue)
        {
            string s = Get(name);
            return s == null ? defaultValue : int.Parse(s, CultureInfo.InvariantCulture);
        }

        public DateTime Get(string name, DateTime defaultValue)
        {
            string s = Get(name);
            return s == null ? defaultValue : DateTime.Parse(s, CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind);
        }

        public bool? GetNullableBoolean(string name)
        {
            string s = Get(name);
            if (s == null)
                return null;
            return s == "1" || string.Equals(s, bool.TrueString, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// True when the name is a true value or a subkey of this key.
        /// </summary>
        public bool GetBoolean(string name)
        {
            if (Get(name) != null)
                return Get(name, false);
            using (RegistryKey sub = key.OpenSubKey(name, false))
                return sub != null;
        }

        public string GetString(string name)
        {
            return Get(name);
        }

        public void Set(string name, string value)
        {
            if (value == null)
                key.DeleteValue(name, false);
            else
                key.SetValue(name, value);
        }

        public void Set(string name, bool value)
        {
            Set(name, value.ToString());
        }

        public void Set(string name, int value)
        {
            Set(name, value.ToString(CultureInfo.InvariantCulture));
        }

        public void Set(string name, DateTime? value)
        {
            Set(name, value.HasValue ? value.Value.ToString("o", CultureInfo.InvariantCulture) : null);
        }

        /// <summary>
        /// Opens the subkey for writing, creating it when missing.
        /// </summary>
        public RegistrySettings OpenSubKey(string name)
        {
            return new RegistrySettings(key.CreateSubKey(name));
        }

        public RegistrySettings GetSubKey(string name)
        {
            return OpenSubKey(name);
        }

        public void Delete(string subKey)
        {
            key.DeleteSubKeyTree(subKey, false);
        }

        public void Close()
        {
            if (key != null)
                key.Close();
            key = null;
        }

        public void Dispose()
        {
            Close();
        }
    }
}
