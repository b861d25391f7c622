using System;
using System.Globalization;

namespace Fenrorix
{
    /// <summary>
    /// The read dialect that DebugSettings uses.
    /// </summary>
    public partial class RegistrySettings
    {
        /// <summary>
        /// True when the subkey exists; nothing is opened or created.
        /// </summary>
        public bool TryOpenKey(string name)
        {
            using (Microsoft.Win32.RegistryKey sub = key.OpenSubKey(name, false))
                return sub != null;
        }

        /// <summary>
        /// Opens an existing subkey for reading.
        /// </summary>
        public RegistrySettings OpenSubkey(string name)
        {
            return new RegistrySettings(key.OpenSubKey(name, false));
        }

        /// <summary>
        /// True when the value is present and equals the given one.
        /// </summary>
        public bool ContainsKey<T>(string name, T value)
        {
            return Get(name) != null && Equals(Retrieve<T>(name), value);
        }

        /// <summary>
        /// The value converted to T; a missing value reads as the default.
        /// </summary>
        public T Retrieve<T>(string name, T defaultValue = default(T))
        {
            if (Get(name) == null)
                return defaultValue;
            if (typeof(T) == typeof(bool))
                return (T)(object)GetNullableBoolean(name).Value;
            return (T)Convert.ChangeType(Get(name), typeof(T), CultureInfo.InvariantCulture);
        }
    }
}
