using System;
using System.Diagnostics;
using System.IO;
using System.Security;
using System.Threading;

// The tests share static settings (FenrorixSettings, the current directory), so they run one at a time.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    /// <summary>
    /// Runs a built program under Mono with its own home folder, so its registry (which Mono keeps
    /// in files under ~/.mono/registry) and application data stay apart from the test run's.
    /// </summary>
    class Sandbox : IDisposable
    {
        public readonly string Home = Path.Combine(Path.GetTempPath(), "fenrorix-" + Guid.NewGuid().ToString("N"));

        public Sandbox()
        {
            Directory.CreateDirectory(Home);
        }

        public static string Built(string file)
        {
            return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, file);
        }

        public string AppData(string relative)
        {
            return Path.Combine(Home, ".config", relative);
        }

        /// <summary>Writes a string value under HKEY_CURRENT_USER, as Mono stores it.</summary>
        public void SetRegistry(string key, string name, string value)
        {
            string dir = Path.Combine(Home, ".mono", "registry", "CurrentUser", key.ToLowerInvariant().Replace('\\', '/'));
            Directory.CreateDirectory(dir);
            string file = Path.Combine(dir, "values.xml");
            string values = File.Exists(file) ? File.ReadAllText(file).Replace("</values>", "") : "<values>";
            File.WriteAllText(file, values + "<value name=\"" + SecurityElement.Escape(name) + "\" type=\"string\">" + SecurityElement.Escape(value) + "</value></values>");
        }

        public bool RegistryKeyExists(string key)
        {
            return Directory.Exists(Path.Combine(Home, ".mono", "registry", "CurrentUser", key.ToLowerInvariant().Replace('\\', '/')));
        }

        public Process Start(string exe, string arguments)
        {
            ProcessStartInfo start = new ProcessStartInfo("mono", "\"" + Built(exe) + "\" " + arguments)
            {
                UseShellExecute = false,
                WorkingDirectory = Home
            };
            start.EnvironmentVariables["HOME"] = Home;
            start.EnvironmentVariables["MONO_IOMAP"] = "all";
            return Process.Start(start);
        }

        public int Run(string exe, string arguments)
        {
            using (Process p = Start(exe, arguments))
            {
                if (!p.WaitForExit(60000))
                    p.Kill();
                return p.ExitCode;
            }
        }

        /// <summary>The names of the windows on the display, found with xwininfo.</summary>
        public static string Windows()
        {
            ProcessStartInfo start = new ProcessStartInfo("xwininfo", "-root -tree") { UseShellExecute = false, RedirectStandardOutput = true };
            using (Process p = Process.Start(start))
            {
                string tree = p.StandardOutput.ReadToEnd();
                p.WaitForExit();
                return tree;
            }
        }

        /// <summary>Waits until a window whose tree holds every given name is shown.</summary>
        public static bool WaitForWindow(params string[] names)
        {
            for (int i = 0; i < 60; i++)
            {
                string tree = Windows();
                if (Array.TrueForAll(names, n => tree.Contains("\"" + n + "\"")))
                    return true;
                Thread.Sleep(500);
            }
            return false;
        }

        public void Dispose()
        {
            if (Environment.GetEnvironmentVariable("KEEP_SANDBOX") == null) try { Directory.Delete(Home, true); } catch (IOException) { }
        }
    }
}
