using System;
using System.Xml.Serialization;
using Fenrorix.Extensions;
using Fenrorix.IO;

namespace Fenrorix
{
	public class FenrorixCommonSettings
	{	
		/// <summary>
		/// Machine-wide common application data folder, not per user; a new File is built on every
		/// get, and UpdatePackageFile, InterprocessDirectory and ShellMonitorDirectory all sit
		/// under it.
		/// </summary>
		public static File AppDataDirectory
		{
			get
			{
				return new File(new File(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData)),Locale.Format(2876));
			}
		}
		
		/// <summary>
		/// These three paths are relative to the AppDomain base directory, so they follow the
		/// running executable's folder rather than the installation path in the registry.
		/// </summary>
		public static File RunDirectory
		{
			get
			{
				return new File(AppDomain.CurrentDomain.BaseDirectory,Locale.Format(2930));
			}
		}
		
		public static File ApplicationLauncherFile
		{
			get
			{
				return new File(AppDomain.CurrentDomain.BaseDirectory,Locale.Format(2940));
			}
		}
		
		public static File UpdatePackageDirectory
		{
			get
			{
				return new File(AppDomain.CurrentDomain.BaseDirectory, Locale.Format(29711));
			}
		}
		
		public static File UpdatePackageFile
		{
			get
			{
				return new File(AppDataDirectory,Locale.Format(29712));
			}
		}
		
		public static File InterprocessDirectory
		{
			get
			{
				return new File(AppDataDirectory, Locale.Format(29713));
			}
		}
		
		public static File ShellMonitorDirectory
		{
			get
			{
				return new File(AppDataDirectory, Locale.Format(29714));
			} 
		}
				
		public static string RegistryVersion
		{
			get
			{
				using(RegistrySettings settings = RegistrySettingsPath)
				{					
					return settings.GetValue(Locale.Format(29715));				
				}
			}
		}
		
		/// <summary>
		/// Machine key first; only an exception falls through to the user key, while a null read
		/// from the machine key is returned as is. Throws if the user key also has no value.
		/// </summary>
		public static string MachineRegistryVersion
		{
			get
			{
				try
				{
					using(RegistrySettings settings = RegistryMachineSettingsPathReadOnly)
					{					
						return settings.GetValue(Locale.Format(29716));				
					}
				}
				catch
				{ 
					
				}
				using(RegistrySettings settings = RegistrySettingsPath)
				{					
					string version = settings.GetValue(Locale.Format(29716));
					if(version != null)
					{
						return version;
					}
					throw new InvalidOperationException(Locale.Format(29717));
				}
			}
		}
			
		/// <summary>
		/// Opens the subkey or creates it if absent. Every get returns a new object, which the
		/// caller disposes.
		/// </summary>
		public static RegistrySettings RegistrySettingsPath 
		{
			get
			{
				using(RegistrySettings settings = Fenrorix.RegistrySettings.Root(RegistryRoot.CurrentUser))
				{
					return settings.OpenOrCreateSubSettings(Locale.Format(29718));
				}
			}
		}
		
		public static RegistrySettings RegistryConfigurationPath 
		{
			get
			{
				using(RegistrySettings settings = Fenrorix.RegistrySettings.Root(RegistryRoot.CurrentUser))
				{
					return settings.OpenOrCreateSubSettings(Locale.Format(29719));
				}
			}
		}
		
		/// <summary>
		/// Opened read-only; OpenSubKey gives null when the subkey does not exist.
		/// </summary>
		public static RegistrySettings RegistryMachineSettingsPathReadOnly 
		{
			get
			{
				using(Microsoft.Win32.RegistryKey key = Microsoft.Win32.Registry.LocalMachine)
				{
					return RegistrySettings.FromKey(key.OpenSubKey(Locale.Format(29718)));
				}
			}
		}
		
		/// <summary>
		/// Unlike MachineRegistryVersion, both a missing machine value and an exception fall back
		/// to the user key.
		/// </summary>
		public static File InstallationDirectory 
		{
			get
			{			
				try
				{
					using(RegistrySettings settings = RegistryMachineSettingsPathReadOnly)
					{											
						string path = settings.GetValue(Locale.Format(29721));
						if(path != null)
						{
							return new File(path);
						}
					}				
				}
				catch 
				{ 
				}
				
				using(RegistrySettings settings = RegistrySettingsPath)
				{
					string path = settings.GetValue(Locale.Format(29721));
					if(path != null)
					{
						return new File(path);
					}			
				}
				throw new InvalidOperationException(Locale.Format(29723));
			}
		}
	}
	
	/// <summary>
	/// Process-wide static options: zero or false until Load runs.
	/// </summary>
	public class FenrorixConfiguration
	{
		private static int _MaximumSsnRequests;
		private static int _EreExpiration;
		private static int _EreExpiration2;
		private static bool _ShowRefreshDownloadsLink;
		private static bool _UpdateEre;
		
		static FenrorixConfiguration()
		{
			// Starting false makes the first GetNextEreExpiration call return EreExpiration.
			_UpdateEre = 0 != 0;
		}
		
		public static int MaximumSsnRequests
		{
			get
			{
				return _MaximumSsnRequests;
			}
			set
			{
				_MaximumSsnRequests=value;
			}
		}

		public static int  EreExpiration
		{
			get
			{
				return _EreExpiration;
			}
			set
			{
				_EreExpiration=value;
			}
		}
		
		public static int EreExpiration2
		{
			get
			{
				return _EreExpiration2;
			}
			set
			{
				_EreExpiration2=value;
			}
		}

		public static bool ShowRefreshDownloadsLink
		{
			get
			{
				return _ShowRefreshDownloadsLink;
			}
			set
			{
				_ShowRefreshDownloadsLink = value;
			}
		}

		/// <summary>
		/// Options are set in order, so text that Int32.Parse or Boolean.Parse rejects throws and
		/// leaves the later options unset.
		/// </summary>
		public static void Load()
		{
			using(RegistrySettings settings = RegistrySettings.RootUser())
			{
				FenrorixConfiguration.MaximumSsnRequests = Int32.Parse(settings.GetValue(Locale.Format(29724), Locale.Format(29725)));
				FenrorixConfiguration.EreExpiration = Int32.Parse(settings.GetValue(Locale.Format(29726), Locale.Format(29727)));
				FenrorixConfiguration.EreExpiration2 = settings.GetValue(Locale.Format(29728), FenrorixConfiguration.EreExpiration2);
				FenrorixConfiguration.ShowRefreshDownloadsLink = Boolean.Parse(settings.GetValue(Locale.Format(29729), Locale.Format(29730)));
			}
		}
		/// <summary>
		/// Alternates on each call: calls 1, 3, 5 return EreExpiration and calls 2, 4 return
		/// EreExpiration2.
		/// </summary>
		public static int GetNextEreExpiration()
		{
			bool update = _UpdateEre;
			_UpdateEre = !_UpdateEre;
			if(!update)
			{
				return FenrorixConfiguration.EreExpiration;
			}
			return FenrorixConfiguration.EreExpiration2;		 
		}
	}
}
