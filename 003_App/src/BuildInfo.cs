/*
 * Holds build constants and one static flag. AssemblyVersion builds a new Version from four
 * ConstantTable entries on every read. IsUpdatedToRegular returns the result of
 * BuildInfoUpdatedBetaVersionToRegularVersion.Invoke().
 */
using System;
using System.Runtime.CompilerServices;
using System.CodeDom.Compiler;

namespace App
{
	internal class BuildInfo
	{
		public const int ValueTwo = 2;
		
		public const int ValueOne = 1;
		
		public const int ValueThirtyFour = 34;
		
		public const int ValueZero = 0;
		
		public const bool DisabledFlag = false;
		
		/// <summary>
		/// Static, so one value is shared process-wide; it stays false until set through the
		/// property.
		/// </summary>
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		private static bool updatedBetaVersionToRegularVersion;
		
		public BuildInfo()
		{
		}

		/// <summary>
		/// Entries 0, 4, 8 and 12 become major, minor, build and revision, in that order.
		/// </summary>
		public static Version AssemblyVersion { get { return NewVersion.Invoke(ConstantTable.GetConstant(0), ConstantTable.GetConstant(4), ConstantTable.GetConstant(8), ConstantTable.GetConstant(12)); } }

		public static bool UpdatedBetaVersionToRegularVersion { get => updatedBetaVersionToRegularVersion; set => updatedBetaVersionToRegularVersion = value; }

		public static bool IsUpdatedToRegular { get { return BuildInfoUpdatedBetaVersionToRegularVersion.Invoke(); } }
	}
}
