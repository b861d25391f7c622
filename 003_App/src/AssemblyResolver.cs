/*
 * Hooks the current AppDomain's type and assembly resolution so that failed lookups can be
 * answered from resources of the executing assembly. The static constructor registers both
 * handlers, then loads a second assembly by a name built from the executing assembly's simple
 * name. ResolveResource answers type lookups from that loaded assembly, while ResolveAssembly
 * loads raw bytes from a manifest resource. Calling the empty Initialize is enough to run the
 * static constructor once.
 */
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
		/// The handlers are registered before resourceAssembly is loaded, so a resolve event raised
		/// during that load sees a null resourceAssembly and ResolveResource returns null.
		/// </summary>
		static AssemblyResolver()
		{
			AppDomain domain = AppDomainCurrentDomain.Invoke();
			AddAppDomainTypeResolveHandler.Call(domain, new ResolveEventHandler(ResolveResource));
			AppDomain currentDomain = AppDomainCurrentDomain.Invoke();
			AddAppDomainAssemblyResolveHandler.Call(currentDomain, new ResolveEventHandler(ResolveAssembly));
			Assembly executingAssembly = AssemblyGetExecutingAssembly.Invoke();
			string resourceName = GetResourceName(executingAssembly);
			resourceAssembly = AssemblyLoadByName.Invoke(resourceName);
		}

		public AssemblyResolver()
		{
		}

		internal static void Initialize()
		{
		}

		/// <summary>
		/// Serves only names starting with the computed resource name, loading the matching
		/// manifest resource's bytes; any other name returns null so normal resolution continues.
		/// </summary>
		private static Assembly ResolveAssembly(object sender, ResolveEventArgs args)
		{
			Assembly current = AssemblyGetExecutingAssembly.Invoke();
			string resourceName = GetResourceName(current);
			string name = ResolveEventArgsName.Call(args);
			if (StringStartsWith.Call(name, resourceName))
			{
				Stream stream = AssemblyGetManifestResourceStream.Call(current, resourceName);
				byte[] bytes = App.Xml.StreamReaderUtil.GetBytes(97, stream);
				return AssemblyLoadFromBytes.Invoke(bytes);
			}
			return null;
		}

		/// <summary>
		/// Keeps the full name up to its first comma, e.g. "App, Version=..." gives "App", then
		/// formats it with '&amp;'; a name without a comma is used whole.
		/// </summary>
		private static string GetResourceName(Assembly assembly)
		{
			string text = AssemblyFullName.Call(assembly);
			int commaIndex = StringIndexOf.Call(text, ',');
			if (commaIndex >= 0)
			{
				text = StringSubstringWithLength.Call(text, 0, commaIndex);
			}
			return StringFormatOneArgument.Invoke(text, '&');
		}

		/// <summary>
		/// Returns resourceAssembly only when one of its manifest resource names equals the
		/// requested name exactly.
		/// </summary>
		private static Assembly ResolveResource(object sender, ResolveEventArgs args)
		{
			if (resourceAssembly != null)
			{
				foreach (string manifestName in AssemblyGetManifestResourceNames.Call(resourceAssembly))
				{
					if (StringEquals.Invoke(manifestName, ResolveEventArgsName.Call(args)))
					{
						return resourceAssembly;
					}
				}
				return null;
			}
			// Reached only when resourceAssembly is null, so this returns null.
			return resourceAssembly;
		}
	}
}
