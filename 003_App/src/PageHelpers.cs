// Helpers and types that the wizard pages call.
using System.Windows.Forms;
using Wizard.UI;

namespace App
{
    /// <summary>Page settings shared by the activation wizard's pages; 1 switches a setting on.</summary>
    internal static class GlobalStaticMembers
    {
        public static int ShowLogoOnEnterTempPasscodePage;
        public static int WizardPageShowLogoLogoPageButtonSetting;
        public static int StaffExpressFrontPage;

        /// <summary>Enables the given buttons on the sheet that hosts the page.</summary>
        public static void EnableControlsForWizardPage(WizardPage page, WizardButtons buttons)
        {
            page.Wizard.SetWizardButtons(buttons);
        }
    }



    public partial class SidebarWizardPage
    {
        public string LastPanelMessage { get; set; }

        public bool HideLastPanelButtons { get; set; }

        public string ManualPath { get; set; }

        public string Version { get; set; }

        private void SetWizardButtons(WizardPage page, WizardButtons buttons)
        {
            page.Wizard.SetWizardButtons(buttons);
        }
    }
}

namespace App
{
    /// <summary>Build switches of the converter; DogFood is 1 in the vendor's own test builds.</summary>
    internal static class Config
    {
        public static int DogFood;
    }
}

namespace App
{
    internal static class FormatUtil
    {
        /// <summary>A byte count as text ("1.5 MB"); binary uses 1024 steps, longUnits writes "megabytes".</summary>
        public static string FormatSize(long size, bool binary, bool longUnits)
        {
            string[] shortNames = { "bytes", "KB", "MB", "GB", "TB" };
            string[] longNames = { "bytes", "kilobytes", "megabytes", "gigabytes", "terabytes" };
            double step = binary ? 1024 : 1000;
            double value = size;
            int unit = 0;
            while (value >= step && unit < shortNames.Length - 1)
            {
                value /= step;
                unit++;
            }
            return string.Format(unit == 0 ? "{0:0} {1}" : "{0:0.#} {1}", value, (longUnits ? longNames : shortNames)[unit]);
        }
    }

    internal class ConverterFunctions
    {
        public static readonly ConverterFunctions Instance = new ConverterFunctions();

        /// <summary>
        /// The file name part of path, or of the configured SSN submission report file when path is
        /// null; null when there is none.
        /// </summary>
        public string FindFilePath(string path)
        {
            if (path == null)
                path = Fenrorix.FenrorixSettings.AdvancedSsnSubmissionSettings.SsnSubmissionReportTextFile;
            return path == null ? null : System.IO.Path.GetFileName(System.Environment.ExpandEnvironmentVariables(path));
        }
    }
}

namespace App
{
    /// <summary>The case file's summary has no schema the converter knows.</summary>
    internal class SchemaNotFoundException : System.Exception
    {
    }
}

namespace App
{
    internal static class ServiceErrors
    {
        /// <summary>A service fault as an error whose message is the server's own text.</summary>
        public static System.Exception Translate(System.ServiceModel.FaultException<System.ServiceModel.ExceptionDetail> fault)
        {
            return new System.Exception(fault.Detail != null ? fault.Detail.Message : fault.Message, fault);
        }
    }
}

namespace App
{
    internal static class FormUtility
    {
        public static void DisableControls(System.Windows.Forms.Control[] controls)
        {
            foreach (System.Windows.Forms.Control control in controls)
                control.Enabled = false;
        }

        public static void EnableControls(System.Windows.Forms.Control[] controls)
        {
            foreach (System.Windows.Forms.Control control in controls)
                control.Enabled = true;
        }
    }
}
