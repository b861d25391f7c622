/*
 * Removes a user's saved data for one converter application: it deletes a roaming application-data
 * folder, deletes settings subkeys under the vendor's registry key, and then calls into the
 * settings class to turn off Explorer integration. Failures are written to a log file instead of
 * being shown, so the program itself always finishes quietly. Each step's failure is caught on its
 * own so that later steps still run.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Diagnostics;

namespace DorleDex
{
    class Program
    {        
        static void Main(string[] args)
        {
            // Delete the %APPDATA%\Fenrorix, LLC\Fenrorix Converter folder to remove
            // saved data and the log file.

            Console.Error.WriteLine("Cleaning up.");

            try
            {
                string localAppData = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);

                // Vista and above: C:\Users\<user name>\AppData\Roaming\
                // XP: C:\Documents and Settings\<user name>\Application Data\\
                
                string programDataPath;

                // Each entry is a path relative to the roaming folder; a backslash inside an entry
                // names a nested directory.
                string[] companies = { 
                                         "Fenrorix, LLC\\Fenrorix Converter"
                                     };

                foreach (string company in companies)
                {
                    programDataPath = System.IO.Path.Combine(localAppData, company);

                    try
                    {
                        // The existence check avoids an exception, and so a log entry, when the
                        // folder is already gone; the recursive delete also removes files inside
                        // it.
                        if (System.IO.Directory.Exists(programDataPath))
                            System.IO.Directory.Delete(programDataPath, true);
                    }
                    catch (Exception ex) 
                    {
                        // Inner catch to process each operation atomically,
                        // which is more thorough when part of the cleanup fails.
                        LogException(ex);
                    }
                }

                // Clean up anything that Fenrorix, LLC may have hanging around.
                {
                    // CreateSubKey opens the key, or creates it if it is missing, with write
                    // access; this means the loop below simply finds no subkeys on a clean
                    // machine.
                    Microsoft.Win32.RegistryKey fenrorixKey = Microsoft.Win32.Registry.CurrentUser.CreateSubKey("Software");
                    fenrorixKey = fenrorixKey.CreateSubKey("Fenrorix, LLC");

                    foreach (string subkeyName in fenrorixKey.GetSubKeyNames())
                    {
                        Microsoft.Win32.RegistryKey appKey = fenrorixKey.CreateSubKey(subkeyName);

                        // User Settings
                        try
                        {
                            // If Settings is absent this call throws, so Configuration is not
                            // attempted for that app key.
                            appKey.DeleteSubKeyTree("Settings");
                            appKey.DeleteSubKeyTree("Configuration");
                        }
                        catch (Exception ex)
                        {
                            // Inner catch to process each operation atomically,
                            // which is more thorough when part of the cleanup fails.
                            LogException(ex);
                        }

                        appKey.Close();
                    }
                    
                    // Disable Windows Explorer integration.
                    Fenrorix.FenrorixSettings.ChangeExplorerIntegration(false);
                }
            }
            catch (Exception ex)
            {
                // Catches failures outside the per-step handlers, such as the registry access or
                // the Explorer integration change.
                LogException(ex);
            }
        }

        private static void LogException(Exception ex)
        {
            try
            {
                string fenrorixPath;
                fenrorixPath = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Fenrorix, LLC\\Fenrorix Converter");

                // Recreates the folder that cleanup may just have deleted, so the log has a place
                // to go.
                System.IO.Directory.CreateDirectory(fenrorixPath);

                string path = System.IO.Path.Combine(fenrorixPath, "AWCleanup.log");

                using (StreamWriter file = new StreamWriter(path, true))
                {
                    file.WriteLine("**********");
                    // Walks the inner-exception chain, outermost first, writing one block per
                    // exception.
                    for (Exception logMe = ex; logMe != null; logMe = logMe.InnerException)
                    {
                        if (logMe != ex)
                            file.WriteLine("Caused by:");

                        file.WriteLine("Error ({0})", DateTime.Now);
                        file.WriteLine("{0} - {1}", logMe.GetType().FullName, logMe.Message);
                        file.WriteLine("Stack trace:");
                        file.WriteLine(logMe.StackTrace);
                    }
                }
            }
            catch
            {
            }
        }
    }
}
