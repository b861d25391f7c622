using System;
using System.Windows.Forms;

namespace Fenrorix
{
    public partial class Common
    {
        /// <summary>
        /// The business-service settings FenrorixServices reads. The addresses are the values that
        /// FenrorixSettings keeps under CodeValidationService and ErrorReportingService: an
        /// advanced_settings_override.txt entry, else the user's registry value.
        /// </summary>
        public static class OnceUpon
        {
            /// <summary>
            /// Network mode is the HTTPS transport; the address's scheme names the mode it needs.
            /// </summary>
            public static readonly string NETWORK = Uri.UriSchemeHttps;

            public static string ProgramName { get { return Application.ProductName; } }

            public static string TemplateServicesURL { get { return Setting("ErrorReportingService"); } }

            public static string StateName { get { return Setting("CodeValidationService"); } }

            public static string Mode { get { return new Uri(StateName).Scheme; } }

            private static string Setting(string name)
            {
                RegistrySettings settings = FenrorixSettings.CurrentExplorerRegistryObject;
                try
                {
                    return FenrorixSettings.GetSettingsString(settings, name);
                }
                finally
                {
                    if (settings != null)
                        settings.Close();
                }
            }
        }
    }
}
