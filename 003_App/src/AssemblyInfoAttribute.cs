/*
 * Attribute taking one string argument, which its constructor accepts and ignores.
 */
using System;
using System.Runtime.CompilerServices;

namespace App
{
	internal class AssemblyInfoAttribute : Attribute
	{		
		public AssemblyInfoAttribute(String str)
		{
			
		}
	}
}
