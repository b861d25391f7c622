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
}
