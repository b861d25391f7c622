/*
 * Holds process-wide static state: a logger, a version, a root directory, and optional lookup
 * tables read from two CSV files that translate SSNs and claimant names to demo values and back.
 * LoadSsnMappings must run before the Map methods for any translation to happen. Until then, or
 * when a file is absent, each Map method returns its input unchanged. FindFenrorixProcess searches
 * running processes by two names and returns the id of the first one that is not the current
 * process. An exception type carrying only a message is also declared.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Collections.Generic;

using Fenrorix.IO;
using Fenrorix.SocialSecurity;

namespace Fenrorix
{
    public partial class Common
    {
        /// <summary>
        /// Never assigned here, so it stays null until some caller sets it.
        /// </summary>
        public static Fenrorix.IO.Logger Logger;
        public static Version FenrorixVersion = new Version("2.0.0.0");
        /// <summary>
        /// Evaluated on every access, so it always reflects the current
        /// FenrorixCommonSettings.RunDirectory.
        /// </summary>
        public static Fenrorix.IO.File ProgramRootDirectory { get { return FenrorixCommonSettings.RunDirectory; } }

        #region Demo SSN Mapping

        // maps real SSN to demo SSN
        private static Dictionary<Ssn, Ssn> ssnRealToDemoMap = null;
        /// <summary>
        /// Filled from different CSV columns than the real-to-demo map, so the two tables need not
        /// be inverses of each other.
        /// </summary>
        private static Dictionary<Ssn, Ssn> ssnDemoToRealMap = null;
        private static Dictionary<string, string> nameRealToDemoMap = null;

        public static void LoadSsnMappings()
        {
           
            Fenrorix.IO.File file = new Fenrorix.IO.File("SsnMap.csv");

            // When the file is missing, both SSN maps stay null and the SSN Map methods pass their
            // input through.
            if (file.Exists)
            {
                ssnRealToDemoMap = new Dictionary<Ssn, Ssn>();
                ssnDemoToRealMap = new Dictionary<Ssn, Ssn>();

                // A relative path for StreamReader resolves against the process working directory.
                using (StreamReader streamReader = new StreamReader("SsnMap.csv"))
                {
                    string strLine = null;

                    while ((strLine = streamReader.ReadLine()) != null)
                    {

                        string[] items = strLine.Split(',');

                        // Each line needs at least four comma-separated fields, with no trimming
                        // or quoting. Columns 0 and 1 feed the real-to-demo map, and columns 2 and
                        // 3 feed the demo-to-real map. A shorter line throws on the index, and a
                        // repeated key throws from Dictionary.Add.
                        ssnRealToDemoMap.Add(new Ssn(items[0]), new Ssn(items[1]));
                        ssnDemoToRealMap.Add(new Ssn(items[2]), new Ssn(items[3]));


                    }
                }
            }

            file = new Fenrorix.IO.File("NameMap.csv");

            if (file.Exists)
            {
                nameRealToDemoMap = new Dictionary<string, string>();


                using (StreamReader streamReader = new StreamReader("NameMap.csv"))
                {
                    string strLine = null;

                    while ((strLine = streamReader.ReadLine()) != null)
                    {

                        string[] items = strLine.Split(',');

                        // Only the first two fields are used, and a repeated real name makes Add
                        // throw.
                        nameRealToDemoMap.Add(items[0], items[1]);
                        


                    }
                }
            }

        }

        public static Ssn MapToDemoSsn(Ssn realSsn)
        {
            if (ssnRealToDemoMap != null)
            {
                if (ssnRealToDemoMap.ContainsKey(realSsn))
                {
                    return ssnRealToDemoMap[realSsn];
                }
            }

            return realSsn;
        }

        public static Ssn MapToRealSsn(Ssn demoSsn)
        {
            if (ssnDemoToRealMap != null)
            {
                if (ssnDemoToRealMap.ContainsKey(demoSsn))
                {
                    return ssnDemoToRealMap[demoSsn];
                }
            }

            return demoSsn;
        }

        public static string MapToDemoClaimantName(string realName)
        {
            // Null is rejected first because Dictionary.ContainsKey throws on a null key.
            if (realName != null)
            {
                if (nameRealToDemoMap != null)
                {
                    if (nameRealToDemoMap.ContainsKey(realName))
                    {
                        return nameRealToDemoMap[realName];
                    }
                }
            }

            return realName;
        }

        #endregion

        public static int FindFenrorixProcess()
        {
            // don't return myself, but either HUB or VA

            Process myProcess = Process.GetCurrentProcess();

            // GetProcessesByName matches the name without its ".exe" extension.
            Process[] hubProcesses = Process.GetProcessesByName("FenrorixHub");

            for (int i = 0; i < hubProcesses.Length; i++)
            {
                Process p = hubProcesses[i];
                // Skips the current process, so a caller running under this name does not find
                // itself.
                if (p.Id != myProcess.Id)
                {
                    return p.Id;
                }
            }

            // This list is consulted only when no other hub process was found.
            Process[] vaProcesses = Process.GetProcessesByName("datWin32Application");
            for (int i = 0; i < vaProcesses.Length; i++)
            {
                Process p = vaProcesses[i];
                if (p.Id != myProcess.Id)
                {
                    return p.Id;
                }
            }

            // didn't find hub or va
            return 0;
        }
    }

    public partial class FenrorixException : Exception
    {
        /// <summary>
        /// Only a message constructor exists, so no inner exception can be attached.
        /// </summary>
        public FenrorixException(string message) : base(message) { }
    }
}
