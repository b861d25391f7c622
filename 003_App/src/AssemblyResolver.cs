using System;
using System.Runtime.CompilerServices;
using System.CodeDom.Compiler;
using System.Diagnostics.CodeAnalysis;
using System.Reflection;
using System.IO;

namespace App
{
	internal class AssemblyResolver
	{
		private static readonly Assembly resourceAssembly;
		
		/// <summary>
		/// Both resolve handlers are registered before resourceAssembly is loaded, so a resolve
		/// raised during that load already reaches them.
		/// </summary>
		static AssemblyResolver()
		{
			AppDomain domain = DefaultHolder055.Invoke();
			SingletonHolder88.Call(domain, new ResolveEventHandler(ResolveResource));
			AppDomain currentDomain = DefaultHolder055.Invoke();
			YonderHolder.Call(currentDomain, new ResolveEventHandler(ResolveAssembly));
			Assembly executingAssembly = StaticHolder072.Invoke();
			string resourceName = GetResourceName(executingAssembly);
			resourceAssembly = DefaultHolder126.Invoke(resourceName);
		}

		public AssemblyResolver()
		{
		}

		/// <summary>
		/// Empty on purpose: calling it forces the static constructor to run and register the
		/// handlers.
		/// </summary>
		internal static void Initialize()
		{
		}

		/// <summary>
		/// Answers a resolve request only when the requested name matches this assembly's resource
		/// name; otherwise it returns null so other resolvers can try.
		/// </summary>
		private static Assembly ResolveAssembly(object sender, ResolveEventArgs args)
		{
			Assembly current = StaticHolder072.Invoke();
			string resourceName = GetResourceName(current);
			string name = InstanceHolder0532.Call(args);
			if (StaticHolder074.Call(name, resourceName))
			{
				Stream stream = SingletonHolder072.Call(current, resourceName);
				byte[] bytes = App.Xml.StreamReaderUtil.GetBytes(97, stream);
				return InstanceHolder125.Invoke(bytes);
			}
			return null;
		}

		/// <summary>
		/// Takes the assembly's name up to the first comma, dropping version and culture; without a
		/// comma the whole name is used.
		/// </summary>
		private static string GetResourceName(Assembly assembly)
		{
			string text = InstanceHolder1242.Call(assembly);
			int num = InstanceHolder043.Call(text, ',');
			if (num >= 0)
			{
				text = TimberHolder.Call(text, 0, num);
			}
			return InstanceHolder1010.Invoke(text, '&');
		}

		/// <summary>
		/// Returns resourceAssembly when any of its manifest names matches the requested name; when
		/// resourceAssembly is null the result is null.
		/// </summary>
		private static Assembly ResolveResource(object sender, ResolveEventArgs args)
		{
			if (resourceAssembly != null)
			{
				foreach (string manifestName in InstanceHolder0582.Call(resourceAssembly))
				{
					if (Holder059.Invoke(manifestName, InstanceHolder0532.Call(args)))
					{
						return resourceAssembly;
					}
				}
				return null;
			}
			return resourceAssembly;
		}
	}
}
