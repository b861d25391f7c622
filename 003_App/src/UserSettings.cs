/*
 * Moves three string settings between static properties and a named subkey under a root registry
 * key. The constructor stores the subkey name and loads at once, so creating any instance
 * overwrites the shared static values. Because those values are static, every instance reads and
 * writes the same data regardless of its own registryKeyName. SaveSettings writes them back under
 * the same three value names. Both methods dispose the subkey before the root key, even when an
 * exception is thrown.
 */
using System.Runtime.CompilerServices;
using System.CodeDom.Compiler;
using System.Diagnostics;
using Fenrorix;

namespace App
{
	internal class UserSettings
	{
		private string registryKeyName;

		private string settingsName;

		[System.Diagnostics.DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private static UserSettings currentUserSettings;
		
		[System.Diagnostics.DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private static string passwordHash;
		
		[System.Diagnostics.DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private static string googleVoiceEmail;
		
		[System.Diagnostics.DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private static string googleVoiceEncryptedPassword;
		
		public UserSettings(string registryKeyName, string settingsName)
		{
			this.registryKeyName = registryKeyName;
			this.settingsName = settingsName;
			LoadSettings();
		}

		public static UserSettings CurrentUserSettings { get => currentUserSettings; set => currentUserSettings = value; }
		public static string PasswordHash { get => passwordHash; set => passwordHash = value; }
		public static string GoogleVoiceEmail { get => googleVoiceEmail; set => googleVoiceEmail = value; }
		public static string GoogleVoiceEncryptedPassword { get => googleVoiceEncryptedPassword; set => googleVoiceEncryptedPassword = value; }

		/// <summary>
		/// Opens the root key, then the subkey named registryKeyName, and copies three values into
		/// the static properties; value names come from ResourceStrings entries 1, 12 and 35, which
		/// SaveSettings must match.
		/// </summary>
		public void LoadSettings()
		{
			Fenrorix.RegistrySettings rootKey = RegistrySettingsCreateWithFenrorixKey.Invoke();
			try
			{
				Fenrorix.RegistrySettings settingsKey = RegistrySettingsGetSubKey.Call(rootKey, registryKeyName);
				try
				{
					SetUserSettingsPasswordHash.Invoke(RegistrySettingsGetStringValue.Call(settingsKey, ResourceStrings.GetString(1)));
					SetUserSettingsGoogleVoiceEmail.Invoke(RegistrySettingsGetStringValue.Call(settingsKey, ResourceStrings.GetString(12)));
					SetUserSettingsGoogleVoiceEncryptedPassword.Invoke(RegistrySettingsGetStringValue.Call(settingsKey, ResourceStrings.GetString(35)));
				}
				finally
				{
					// The null check protects the dispose call if the subkey lookup returned null;
					// the outer finally still disposes the root key.
					if (settingsKey != null)
					{
						IDisposableDispose.Call(settingsKey);
					}
				}
			}
			finally
			{
				if (rootKey != null)
				{
					IDisposableDispose.Call(rootKey);
				}
			}
		}

		/// <summary>
		/// Uses the same key path and value names as LoadSettings, writing from the static
		/// properties, so values saved by any instance appear on the next load.
		/// </summary>
		public void SaveSettings()
		{
			Fenrorix.RegistrySettings rootKey = RegistrySettingsCreateWithFenrorixKey.Invoke();
			try
			{
				Fenrorix.RegistrySettings settingsKey = RegistrySettingsGetSubKey.Call(rootKey, registryKeyName);
				try
				{
					// Each property is written under the same ResourceStrings entry LoadSettings
					// reads it from, so all three round-trip unchanged.
					RegistrySettingsSetStringValue.Call(settingsKey, ResourceStrings.GetString(1), UserSettingsPasswordHash.Invoke());
					RegistrySettingsSetStringValue.Call(settingsKey, ResourceStrings.GetString(12), UserSettingsGoogleVoiceEmail.Invoke());
					RegistrySettingsSetStringValue.Call(settingsKey, ResourceStrings.GetString(35), UserSettingsGoogleVoiceEncryptedPassword.Invoke());
				}
				finally
				{
					if (settingsKey != null)
					{
						IDisposableDispose.Call(settingsKey);
					}
				}
			}
			finally
			{
				if (rootKey != null)
				{
					IDisposableDispose.Call(rootKey);
				}
			}
		}
	}
}
