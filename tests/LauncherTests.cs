using System;
using System.Diagnostics;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using Fenrorix;
using Fenrorix.Launcher;
using ICSharpCode.SharpZipLib.Zip;
using Xunit;
using FFile = Fenrorix.IO.File;

namespace Tests
{
    public class LauncherTests
    {
        const string Launcher = "Fenrorix Launcher.exe";
        const string Manifest = "<FenrorixConverter version=\"{0}\"><file>Fenrorix Converter.exe</file></FenrorixConverter>";

        /// <summary>
        /// An installation whose run directory holds DorleDex, built, as "Fenrorix Converter.exe":
        /// once started it deletes the product's data folder, which tells that it ran.
        /// </summary>
        static string Install(Sandbox box, string installedVersion, bool complete)
        {
            string inst = Path.Combine(box.Home, "inst");
            string run = Path.Combine(inst, "Application");
            Directory.CreateDirectory(run);
            Directory.CreateDirectory(Path.Combine(inst, "Update"));
            box.SetRegistry(@"Software\Fenrorix, LLC\Fenrorix Converter\Settings", "InstallationDirectory", inst);
            box.SetRegistry(@"Software\Fenrorix, LLC\Fenrorix Converter\Settings", "InstalledVersion", installedVersion);
            File.WriteAllText(Path.Combine(run, "Fenrorix Converter.pkg"), string.Format(Manifest, installedVersion));
            if (complete)
                CopyConverter(run);
            Directory.CreateDirectory(box.AppData(@"Fenrorix, LLC/Fenrorix Converter"));
            File.WriteAllText(box.AppData(@"Fenrorix, LLC/Fenrorix Converter/marker"), "");
            return inst;
        }

        static void CopyConverter(string run)
        {
            foreach (string dll in Directory.GetFiles(AppDomain.CurrentDomain.BaseDirectory, "*.dll"))
                File.Copy(dll, Path.Combine(run, Path.GetFileName(dll)), true);
            File.Copy(Sandbox.Built("DorleDex.exe"), Path.Combine(run, "Fenrorix Converter.exe"), true);
        }

        static bool ConverterRan(Sandbox box)
        {
            for (int i = 0; i < 60 && File.Exists(box.AppData(@"Fenrorix, LLC/Fenrorix Converter/marker")); i++)
                System.Threading.Thread.Sleep(500);
            return !File.Exists(box.AppData(@"Fenrorix, LLC/Fenrorix Converter/marker"));
        }

        static byte[] UpdateZip(string version)
        {
            MemoryStream memory = new MemoryStream();
            using (ZipOutputStream zip = new ZipOutputStream(memory))
            {
                Add(zip, "Fenrorix Converter.pkg", Encoding.UTF8.GetBytes(string.Format(Manifest, version)));
                Add(zip, "Fenrorix Converter.exe", File.ReadAllBytes(Sandbox.Built("DorleDex.exe")));
                Add(zip, "Fenrorix.dll", File.ReadAllBytes(Sandbox.Built("Fenrorix.dll")));
                Add(zip, "../outside.txt", Encoding.UTF8.GetBytes("escaped"));
            }
            return memory.ToArray();
        }

        static void Add(ZipOutputStream zip, string name, byte[] data)
        {
            zip.PutNextEntry(new ZipEntry(name));
            zip.Write(data, 0, data.Length);
        }

        /// <summary>Encrypts data into file and gives the -key argument, KEYHEX:IVHEX.</summary>
        static string Encrypt(byte[] data, string file)
        {
            using (RijndaelManaged aes = new RijndaelManaged())
            {
                using (ICryptoTransform encryptor = aes.CreateEncryptor())
                    File.WriteAllBytes(file, encryptor.TransformFinalBlock(data, 0, data.Length));
                return FenrorixUtil.ByteArrayToString(aes.Key) + ":" + FenrorixUtil.ByteArrayToString(aes.IV);
            }
        }

        [Fact]
        public void NormalStartLaunchesTheConverter()
        {
            using (Sandbox box = new Sandbox())
            {
                Install(box, "1.0.0.0", true);
                Assert.Equal(0, box.Run(Launcher, ""));
                Assert.True(ConverterRan(box));
            }
        }

        [Fact]
        public void MissingFileWithoutUpdateShowsCorruptInstallation()
        {
            using (Sandbox box = new Sandbox())
            {
                Install(box, "1.0.0.0", false);
                using (Process p = box.Start(Launcher, ""))
                {
                    Assert.True(Sandbox.WaitForWindow("Fenrorix Converter", "OK"));
                    Assert.False(p.HasExited);
                    p.Kill();
                }
            }
        }
    

        [Fact]
        public void AdminUpdateDecryptsChecksAndExtractsThePackage()
        {
            using (Sandbox box = new Sandbox())
            {
                string inst = Install(box, "1.0.0.0", true);
                string run = Path.Combine(inst, "Application");
                File.WriteAllText(Path.Combine(run, "stale.txt"), "old");
                string encrypted = Path.Combine(box.Home, "update.bin");
                string key = Encrypt(UpdateZip("2.0.0.0"), encrypted);

                Assert.Equal(0, box.Run(Launcher, "-adminUpdate -encryptedFile \"" + encrypted + "\" -key " + key));

                Assert.Equal(UpdateZip("2.0.0.0").Length, new FileInfo(Path.Combine(inst, "Update", "fenrorix.zip")).Length);
                Assert.False(File.Exists(Path.Combine(run, "stale.txt")));
                Assert.Contains("2.0.0.0", File.ReadAllText(Path.Combine(run, "Fenrorix Converter.pkg")));
                Assert.False(File.Exists(Path.Combine(inst, "outside.txt")));
            }
        }

        [Fact]
        public void BrokenRunDirectoryAsksToRetryOnlyANewerPackage()
        {
            using (Sandbox box = new Sandbox())
            {
                string inst = Install(box, "1.10.0.0", false);
                File.WriteAllBytes(Path.Combine(inst, "Update", "fenrorix.zip"), UpdateZip("1.9.0.0"));
                using (Process p = box.Start(Launcher, ""))
                {
                    Assert.True(Sandbox.WaitForWindow("Fenrorix Converter", "OK"));
                    Assert.DoesNotContain("\"Yes\"", Sandbox.Windows());
                    p.Kill();
                }
                File.WriteAllBytes(Path.Combine(inst, "Update", "fenrorix.zip"), UpdateZip("1.10.0.1"));
                using (Process p = box.Start(Launcher, ""))
                {
                    Assert.True(Sandbox.WaitForWindow("Fenrorix Converter", "Yes", "No"));
                    p.Kill();
                }
            }
        }

        /// <summary>
        /// Mono ignores the runas verb, so the rerun goes ahead unelevated and the whole update runs.
        /// Mono's WaitForExit returns at once for a process that is not its child, so the wait for
        /// the caller is not observed here.
        /// </summary>
        [Fact]
        public void UpdateWaitsForTheCallerThenRerunsItselfToUpdate()
        {
            using (Sandbox box = new Sandbox())
            using (Process caller = Process.Start(new ProcessStartInfo("sleep", "3") { UseShellExecute = false }))
            {
                string inst = Install(box, "1.0.0.0", false);
                string encrypted = Path.Combine(box.Home, "update.bin");
                string key = Encrypt(UpdateZip("2.0.0.0"), encrypted);

                Assert.Equal(0, box.Run(Launcher, "-update -callerPid " + caller.Id + " -encryptedFile \"" + encrypted + "\" -key " + key));

                Assert.True(File.Exists(Path.Combine(inst, "Application", "Fenrorix Converter.exe")));
                Assert.True(ConverterRan(box));
            }
        }

        /// <summary>Without an encrypted file the rerun updates from the package already in Update.</summary>
        [Fact]
        public void PlainUpdateRerunsItselfWithThePackageInPlace()
        {
            using (Sandbox box = new Sandbox())
            {
                string inst = Install(box, "1.0.0.0", false);
                File.WriteAllBytes(Path.Combine(inst, "Update", "fenrorix.zip"), UpdateZip("2.0.0.0"));

                Assert.Equal(0, box.Run(Launcher, "-update"));

                Assert.True(ConverterRan(box));
            }
        }

        [Fact]
        public void PackageRules()
        {
            using (Sandbox box = new Sandbox())
            {
                string dir = Path.Combine(box.Home, "run");
                Directory.CreateDirectory(dir);
                File.WriteAllText(Path.Combine(dir, "Fenrorix Converter.pkg"), string.Format(Manifest, "1.2.0.0"));
                Assert.False(new FenrorixDirectoryPackage(new FFile(dir)).IsValid);
                File.WriteAllText(Path.Combine(dir, "Fenrorix Converter.exe"), "");
                FenrorixDirectoryPackage package = new FenrorixDirectoryPackage(new FFile(dir));
                Assert.True(package.IsValid);
                Assert.Equal(new Version("1.2.0.0"), package.Version);

                string zip = Path.Combine(box.Home, "update.zip");
                File.WriteAllBytes(zip, UpdateZip("3.0"));
                FenrorixZipPackage update = new FenrorixZipPackage(new FFile(zip));
                Assert.True(update.IsValid);
                update.Extract(new FFile(dir));
                Assert.False(File.Exists(Path.Combine(box.Home, "outside.txt")));
                Assert.False(new FenrorixZipPackage(new FFile(Path.Combine(box.Home, "none.zip"))).IsValid);
            }
        }

        [Fact]
        public void DorleDexCleansDataRegistryAndLogsFailures()
        {
            using (Sandbox box = new Sandbox())
            {
                string data = box.AppData(@"Fenrorix, LLC/Fenrorix Converter");
                Directory.CreateDirectory(Path.Combine(data, "cache"));
                File.WriteAllText(Path.Combine(data, "cache", "saved.xml"), "x");
                box.SetRegistry(@"Software\Fenrorix, LLC\Fenrorix Converter\Settings", "a", "1");
                box.SetRegistry(@"Software\Fenrorix, LLC\Fenrorix Converter\Configuration", "b", "2");
                box.SetRegistry(@"Software\Fenrorix, LLC\Other\Configuration", "c", "3");

                Assert.Equal(0, box.Run("DorleDex.exe", ""));

                Assert.False(File.Exists(Path.Combine(data, "cache", "saved.xml")));
                Assert.False(box.RegistryKeyExists(@"Software\Fenrorix, LLC\Fenrorix Converter\Settings"));
                Assert.False(box.RegistryKeyExists(@"Software\Fenrorix, LLC\Fenrorix Converter\Configuration"));
                Assert.Contains("subkey does not exist", File.ReadAllText(Path.Combine(data, "AWCleanup.log")));
            }
        }
    }
}
