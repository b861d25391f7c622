/*
 * Starts the converter executable in the run directory, and throws whenever InstallationDirectory
 * cannot be resolved from the registry.
 */
using System;
using Fenrorix.IO;
using System.Diagnostics;

namespace Fenrorix
{
    public class FenrorixCommonUtil
    {

        /// <summary>
        /// Launch Fenrorix Converter
        /// </summary>
        public static void Launch()
        {
            File launchFile = new File(FenrorixCommonSettings.RunDirectory, @"Fenrorix Converter.exe");
            Process.Start(launchFile.AbsolutePath);
        }


    }
}
