/*
 * Provides a static debug log that writes text to one fixed file path. Initialize must run before
 * anything is written: it opens the writer once and sets the flag that every write method checks.
 * Each write flushes at once. Calls to the methods marked Conditional("DEBUG") are dropped unless
 * the calling code defines DEBUG.
 */
using System;
using System.Diagnostics;
using System.IO;

namespace App.Xml
{
	internal static class Logger2
	{
		private static bool enabled = false;
		private static StreamWriter file;

		static Logger2()
		{
		}

		public static void Initialize()
		{
			// Makes repeated calls harmless, so the same path is never opened by a second writer.
			if (enabled)
			{
				return;
			}
			file = new StreamWriter(@"C:\Temp\FenrorixCommon_Log.txt");
			enabled = true;
		}

		/// <summary>
		/// Conditional removes calls from callers built without DEBUG; Initialize has no such
		/// attribute, so it opens the file in any build.
		/// </summary>
		[Conditional("DEBUG")]
		public static void Shutdown()
		{
		}

		[Conditional("DEBUG")]
		public static void Flush()
		{
		}

		[Conditional("DEBUG")]
		public static void Write()
		{
			if (enabled)
			{
				file.WriteLine();
				file.Flush();
			}
		}

		[Conditional("DEBUG")]
		public static void Write(string text)
		{
			if (enabled)
			{
				file.Write(text);
				file.Flush();
			}
		}

		[Conditional("DEBUG")]
		public static void Write(string text, params object[] args)
		{
			if (enabled)
			{
				file.Write(text, args);
				file.Flush();
			}
		}

		[Conditional("DEBUG")]
		public static void WriteLine(string text)
		{
			if (enabled)
			{
				file.WriteLine(text);
				file.Flush();
			}
		}

		[Conditional("DEBUG")]
		public static void WriteLine(string text, params object[] args)
		{
			if (enabled)
			{
				file.WriteLine(text, args);
				file.Flush();
			}
		}

		[Conditional("DEBUG")]
		public static void LogException(Exception exception)
		{
			if (enabled)
			{
				// Writes a dashed header with the exception's full type name and message, then its
				// stack trace followed by a blank line.
				string s1 = "----------" + Environment.NewLine
					+ "{0}: {1}" + Environment.NewLine
					+ "------------------------------------------------" + Environment.NewLine;
				object[] o1 = new object[] {
					exception.GetType().FullName,
					exception.Message
				};
				Write(s1, o1);

				string s = "{0}" + Environment.NewLine
					+ "------------------------------------------------" + Environment.NewLine + Environment.NewLine;
				object[] oo = new object[] {
					exception.StackTrace
				};
				Write(s, oo);
				
				Flush();
				// Flush above has an empty body, so this stream flush is the one that pushes the
				// entry to disk.
				file.Flush();
			}
		}
	}
}
