using System;
using System.Windows.Forms;

namespace Fenrorix
{
    public partial class Common
    {
        /// <summary>
        /// The business-service settings FenrorixServices reads. The addresses are the settings
        /// FenrorixSettings keeps (registry value or advanced_settings_override.txt entry).
        /// </summary>
        public static class OnceUpon
        {
            /// <summary>
            /// Network mode is the HTTPS transport; the address's scheme names the mode it needs.
            /// </summary>
            public static readonly string NETWORK = Uri.UriSchemeHttps;

            public static string ProgramName { get { return Application.ProductName; } }

            public static string TemplateServicesURL { get { return FenrorixSettings.ErrorReportingService; } }

            public static string StateName { get { return FenrorixSettings.DistributedService; } }

            public static string Mode { get { return new Uri(StateName).Scheme; } }
        }
    }
}
