/*
 * Supplies one shared settings object: Default returns an instance built once when the class is
 * first used, by passing a new object from App.NewSettings.Call through
 * App.SettingsBaseSynchronized.Call and casting the result back to Settings.
 */
using System.Resources;
using System.Configuration;

namespace Fenrorix.Properties
{
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "10.0.0.0")]
    internal sealed class Settings : global::System.Configuration.ApplicationSettingsBase
    {

        public Settings()
        {
        }
        private static Settings defaultInstance = ((Settings)(global::App.SettingsBaseSynchronized.Call(global::App.NewSettings.Call())));
        public static Settings Default
        {
            get
            {
                return defaultInstance;
            }
        }
    }
}
