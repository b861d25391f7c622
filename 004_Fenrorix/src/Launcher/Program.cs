/*
 * Decides at startup whether to run the installed converter, perform an update, or retry a failed
 * one. With -update on OS major version 6 or later, it waits for the caller, relaunches this
 * executable elevated with -adminUpdate, and then starts the converter if the run folder checks
 * out. The elevated pass, and the plain update on older systems, optionally decrypts a downloaded
 * archive into the update package path, then validates it, empties the run folder and extracts
 * into it. Without switches, it launches a valid installation or offers to retry a newer pending
 * update. Unhandled exceptions from either source are shown in error dialogs.
 */
using System;
using System.Windows.Forms;
using Fenrorix.Util;
using Fenrorix;
using Fenrorix.IO;
using Fenrorix.Ui;
using System.Diagnostics;
using ICSharpCode.SharpZipLib.Core;
using ICSharpCode.SharpZipLib.Zip;
using System.Threading;
using Fenrorix.Launcher.Properties;
using System.Security.Cryptography;

namespace Fenrorix.Launcher
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            // The handlers are registered before the arguments are parsed, so a bad switch value,
            // such as a non-numeric -callerPid, still reaches CurrentDomain_UnhandledException.
            Application.ThreadException += new ThreadExceptionEventHandler(Application_ThreadException);
            AppDomain.CurrentDomain.UnhandledException += new UnhandledExceptionEventHandler(CurrentDomain_UnhandledException);

            bool isUpdate = false;
            bool isAdminIsUpdate = false;
            string updateKey = null;
            // File.Null marks that no encrypted download was passed, and the branches below test
            // IsNull rather than null.
            File encryptedUpdatePackage = File.Null;
            
            // -1 means there is no calling process to wait for.
            int callerPid = -1;

            // Unrecognised arguments are ignored. A switch that takes a value consumes the next
            // argument by advancing i, so "-callerPid 42" sets callerPid to 42 and skips "42".
            for (int i = 0; i < args.Length; i++)
            {
                switch (args[i])
                {
                    case "-update":
                        isUpdate = true;
                        break;
                    case "-adminUpdate":
                        isAdminIsUpdate = true;
                        break;
                    case "-key":
                        updateKey = args[++i];
                        break;
                    case "-encryptedFile":
                        encryptedUpdatePackage = new File(args[++i]);
                        break;
                    case "-callerPid":
                        callerPid = Int32.Parse(args[++i]);
                        break;
                }
            }

            // Major version 6 or higher sends -update through the elevation flow, while older
            // systems perform the update in this process.
            bool isVistaOrGreater = Environment.OSVersion.Version.Major >= 6;
            // Non-administrative user update process
            if (isUpdate && isVistaOrGreater)
            {
                // Wait for the calling process to close
                if (callerPid >= 0)
                {
                    try
                    {
                        // Waiting lets the caller exit before its files are replaced.
                        // GetProcessById throws ArgumentException when that process has already
                        // exited, which counts as done waiting.
                        using (Process callerProcess = Process.GetProcessById(callerPid))
                        {
                            callerProcess.WaitForExit();
                        }
                    }
                    catch (ArgumentException)
                    { }
                }

                // Start update for adminstrators
                ProcessStartInfo start = new ProcessStartInfo();
                // The runas verb requests elevation, and declining the prompt raises the
                // Win32Exception handled below.
                start.Verb = "runas";
                start.FileName = Application.ExecutablePath;
                // The encrypted file path is quoted because it may contain spaces, while the key
                // is passed as a single unquoted token.
                start.Arguments = encryptedUpdatePackage.IsNull
                    ? "-adminUpdate"
                    : $"-adminUpdate -encryptedFile \"{encryptedUpdatePackage.AbsolutePath}\" -key {updateKey}";
                
                try
                {
                    using (Process p = Process.Start(start))
                    {
                        // This process blocks until the elevated pass finishes, so the run folder
                        // check below sees its result.
                        p.WaitForExit();
                    }
                }
                catch (System.ComponentModel.Win32Exception)
                {
                    MessageBox.Show("The Fenrorix Updater was not able to obtain administrator privileges.",
                        "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    Application.Exit();
                    return;
                }


                // Success is judged by the run folder's manifest, not by the child's exit code,
                // and an invalid folder leads to a silent exit.
                FenrorixDirectoryPackage updatePackage = new FenrorixDirectoryPackage(FenrorixCommonSettings.RunDirectory);
                if (updatePackage.IsValid) // update succeeded
                {
                    FenrorixCommonUtil.Launch();
                }

            }
            // Administrative user update process
            else if (isAdminIsUpdate || (isUpdate && !isVistaOrGreater))
            {
                // Check passed if update was encrypted
                if (!encryptedUpdatePackage.IsNull)
                {
                    // Decrypt file specified
                    DecryptUpdatePackage(updateKey, encryptedUpdatePackage);
                }

                // Load the update package from the Fenrorix update directory
                FenrorixZipPackage updatePackage = new FenrorixZipPackage(FenrorixCommonSettings.UpdatePackageFile);
                // The run folder is emptied only after the package validates, so an invalid
                // archive leaves the current installation untouched and only a message is shown.
                if (updatePackage.IsValid)
                {
                    // Delete run directory
                    FenrorixCommonSettings.RunDirectory.DeleteContents(true);

                    // Extract update package into the fenrorix directory
                    updatePackage.Extract(FenrorixCommonSettings.RunDirectory);

                    // Launch Fenrorix Converter if it wasn't updated from an administrative account
                    if (!isVistaOrGreater)
                    {
                        // Relaunch Fenrorix Converter
                        FenrorixDirectoryPackage updatedPackage = new FenrorixDirectoryPackage(FenrorixCommonSettings.RunDirectory);
                        // On older systems this process performed the update itself, so it
                        // relaunches the converter here. On newer ones, the non-elevated parent
                        // does that after WaitForExit returns.
                        if (updatedPackage.IsValid) // update succeeded
                            FenrorixCommonUtil.Launch();
                        else
                        {
                            MessageBox.Show("Unable to launch Fenrorix Converter.",
                                "Fenrorix Converter", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                    }
                }
                // Report a failed encrypted file update
                else if (!encryptedUpdatePackage.IsNull)
                {
                    MessageBox.Show("The update has failed because the downloaded file is not a valid update package.",
                             "Fenrorix Converter", MessageBoxButtons.OK, MessageBoxIcon.Error);
                } 
                // Update has failed, there is an error in package
                else
                {
                    MessageBox.Show("The update package is corrupt.  Please reinstall Fenrorix Converter.",
                        "Fenrorix Converter", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            else
            {
                // Check the integrity of the Fenrorix directory
                FenrorixDirectoryPackage directoryPackage = new FenrorixDirectoryPackage(FenrorixCommonSettings.RunDirectory);
                // With no switches, a valid run folder is the normal case and the converter starts
                // at once.
                if (directoryPackage.IsValid)
                {
                    FenrorixCommonUtil.Launch();
                }
                // Check for a failed update
                else
                {
                    // Check the integrity of the update package
                    FenrorixZipPackage updatePackage = new FenrorixZipPackage(FenrorixCommonSettings.UpdatePackageFile);
                    // A retry is offered only when the archive is newer than the recorded
                    // installed version: package 2.1 against installed 2.0 qualifies, while 2.0
                    // against 2.0 gets the reinstall message. Because of the &&, the registry
                    // version is read only for a valid archive.
                    if (updatePackage.IsValid &&
                        updatePackage.Version > new Version(FenrorixCommonSettings.MachineRegistryVersion))
                    {
                        DialogResult retryUpdateResult = MessageBox.Show(@"A previous attempt to update Fenrorix Converter failed, preventing the application from running.  Would you like to attempt this update again (Administrator privilege will be required)?  If you select 'No', you will need to reinstall Fenrorix Converter to continue using the application.",
                            "Fenrorix Converter", MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
                        if (retryUpdateResult == DialogResult.Yes)
                        {
                            // No encrypted file or key is passed, so the elevated pass uses the
                            // archive already at the update package path.
                            ProcessStartInfo start = new ProcessStartInfo()
                            {
                                Verb = "runas",
                                FileName = Application.ExecutablePath,
                                Arguments = "-adminUpdate"
                            };
                            try
                            {
                                using (Process p = Process.Start(start))
                                {
                                    p.WaitForExit();
                                }

                                // Try opening Fenrorix Converter
                                directoryPackage = new FenrorixDirectoryPackage(FenrorixCommonSettings.RunDirectory);
                                // As in the update path, the run folder manifest decides success
                                // once the elevated process has exited.
                                if (directoryPackage.IsValid) // update succeeded
                                    FenrorixCommonUtil.Launch();
                                else
                                {
                                    MessageBox.Show("The Fenrorix installation .",
                                        "Fenrorix Converter", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                }
                            }
                            catch(System.ComponentModel.Win32Exception)
                            {
                                MessageBox.Show("The Fenrorix Updater was not able to obtain administrator privileges.",
                                    "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            }
                        }
                    }
                    else
                    {
                        MessageBox.Show("Your Fenrorix Converter installation is corrupt.  Please reinstall the application.",
                            "Fenrorix Converter", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
            }

            Application.Exit();
        }

        private static void DecryptUpdatePackage(string updateKey, File encryptedFile)
        {
            // updateKey must hold two colon-separated parts: the first becomes the key bytes and
            // the second the IV, both through FenrorixUtil.StringToByteArray, and any further
            // parts are ignored.
            string[] split = updateKey.Split(':');
            byte[] key = FenrorixUtil.StringToByteArray(split[0]);
            byte[] iv = FenrorixUtil.StringToByteArray(split[1]);

            // No mode or padding is set, so the RijndaelManaged defaults of CBC mode and PKCS7
            // padding apply, and the key and IV lengths must suit them.
            using (RijndaelManaged cryto = new RijndaelManaged())
            {
                // The plaintext output overwrites the update package file, which
                // FenrorixZipPackage then reads.
                using (ICryptoTransform decryptor = cryto.CreateDecryptor(key, iv))
                using (System.IO.FileStream inStream = System.IO.File.OpenRead(encryptedFile.AbsolutePath))
                using (System.IO.FileStream outStream = System.IO.File.Open(FenrorixCommonSettings.UpdatePackageFile.AbsolutePath, System.IO.FileMode.Create))
                using (CryptoStream cstream = new CryptoStream(outStream, decryptor, CryptoStreamMode.Write))
                {
                    byte[] buffer = new byte[1024];
                    int read;
                    // Ciphertext is read in 1024-byte chunks and pushed through the CryptoStream,
                    // which writes the plaintext to the package file.
                    while ((read = inStream.Read(buffer, 0, buffer.Length)) > 0)
                    {
                        cstream.Write(buffer, 0, read);
                    }
                    // FlushFinalBlock processes the last block and removes its padding before the
                    // streams are disposed.
                    cstream.FlushFinalBlock();
                }
            }
        }

        private static void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            // ExceptionObject can be a thrown value that is not an Exception, and such a value
            // gets a plain message box instead of the detailed dialog.
            if (e.ExceptionObject is Exception)
            {
                ErrorDialog errorDialog = new ErrorDialog((Version)null, "An unhandled error occurred.  The application will shutdown.", "Unhandled Error",
                    (Exception)e.ExceptionObject, "");
                errorDialog.ShowDialog();
            }
            else
            {
                MessageBox.Show("An unhandled error occurred.  The application will shut down.",
                    "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private static void Application_ThreadException(object sender, ThreadExceptionEventArgs e)
        {
            // Receives exceptions raised on the Windows Forms UI thread and passes a null Version,
            // as CurrentDomain_UnhandledException does.
            ErrorDialog errorDialog = new ErrorDialog((Version)null, "An unhandled error occurred.  The application will shutdown.", "Unhandled Error",
                e.Exception, "");
            errorDialog.ShowDialog();
        }

        // Extracts the zip archivefile to the specified output folder
        // Files are extracted and the directory structure of the archive is
        // maintained.
        public static void ExtractZipFile(File archiveFile, File outputFolder)
        {
            // Follows the same steps as FenrorixZipPackage.Extract: it writes file entries only,
            // creates folders on demand, skips entries that resolve outside the output folder, and
            // closes the archive's stream through IsStreamOwner.
            ZipFile zf = null;
            try
            {
                System.IO.FileStream fs = System.IO.File.OpenRead(archiveFile.AbsolutePath);
                zf = new ZipFile(fs);
                foreach (ZipEntry zipEntry in zf)
                {
                    if (!zipEntry.IsFile)
                    {
                        // Ignore directories
                        continue;
                    }
                    String entryFileName = zipEntry.Name;

                    byte[] buffer = new byte[4096];
                    System.IO.Stream zipStream = zf.GetInputStream(zipEntry);

                    File outputFile = new File(outputFolder, entryFileName);
                    if (!IsWithinDirectory(outputFolder, outputFile))
                    {
                        // Ignore entries that resolve outside the output folder
                        continue;
                    }
                    outputFile.ParentFile.MkDirs();

                    using (System.IO.FileStream streamWriter = System.IO.File.Create(outputFile.AbsolutePath))
                    {
                        StreamUtils.Copy(zipStream, streamWriter, buffer);
                    }
                }
            }
            finally
            {
                if (zf != null)
                {
                    zf.IsStreamOwner = true; // Makes close also shut the underlying stream
                    zf.Close(); // Ensure we release resources
                }
            }
        }

        private static bool IsWithinDirectory(File directory, File file)
        {
            // Performs the same containment check as in FenrorixZipPackage: both paths are
            // normalised with GetFullPath and compared case-insensitively against the base path
            // plus a trailing separator.
            string basePath = System.IO.Path.GetFullPath(directory.AbsolutePath);
            if (!basePath.EndsWith(System.IO.Path.DirectorySeparatorChar.ToString()))
                basePath += System.IO.Path.DirectorySeparatorChar;
            string targetPath = System.IO.Path.GetFullPath(file.AbsolutePath);
            return targetPath.StartsWith(basePath, StringComparison.OrdinalIgnoreCase);
        }

    }
}
