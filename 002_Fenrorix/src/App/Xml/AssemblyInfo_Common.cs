using System;
using System.Reflection;
using System.IO;

[assembly: App.Xml.AssemblyInfoAttribute("debug&defaultLoader,functions.Shared.Common.Fenrorix.Common.Core")]
namespace App.Xml
{
	class AssemblyInfoAttribute : System.Attribute
	{
		public AssemblyInfoAttribute(string str)
		{
		}
	}
	
	class EmbeddedAssemblyResolver
	{
		private static readonly Assembly LoadedAssembly;

		/// <summary>
		/// Handlers are attached before Assembly.Load so that this load can already be served by
		/// AssemblyLoader.
		/// </summary>
		static EmbeddedAssemblyResolver()
		{
			AppDomain.CurrentDomain.AssemblyResolve += new ResolveEventHandler(AssemblyLoader);
			AppDomain.CurrentDomain.TypeResolve += new ResolveEventHandler(TypeLoader);
			Assembly assemblyLoader = Assembly.GetExecutingAssembly();
			string resourceObject = GetResourceName(assemblyLoader);
			LoadedAssembly = Assembly.Load(resourceObject);
		}
		
		/// <summary>
		/// Empty on purpose; calling it forces the static constructor to run and attach the
		/// handlers.
		/// </summary>
		internal static void Preload(){}
		
		private static System.Reflection.Assembly AssemblyLoader(object sender, ResolveEventArgs e)
		{
			Assembly assemblyLoader = Assembly.GetExecutingAssembly();
			string resourceObject = GetResourceName(assemblyLoader);
			// Prefix match, so a full display name such as "Name, Version=..." matches too.
			if(e.Name.StartsWith(resourceObject))
			{
				Stream resource = assemblyLoader.GetManifestResourceStream(resourceObject);
				byte[] buffer = StreamReaderUtil.GetBytes(97,resource);
				return Assembly.Load(buffer);
			}
			return null;
		}
		
		private static string GetResourceName(Assembly assemblyLoader)
		{
			string resourceObject = assemblyLoader.FullName;
			int index = resourceObject.IndexOf(",");
			if (index >= 0)
			{
				resourceObject = resourceObject.Substring(0,index);
			}
			return string.Format(resourceObject, '&');			
		}

		private static Assembly TypeLoader(object sender, ResolveEventArgs e)
		{
			if(LoadedAssembly != null)
			{
				foreach(string name in LoadedAssembly.GetManifestResourceNames())
				{
					// Exact, case-sensitive match of a manifest resource name against the
					// requested type name.
					if(string.Equals(name, e.Name))
					{
						return LoadedAssembly;
					}
				}
				return null;
			}
			return LoadedAssembly;
		}
	}
}
