namespace Fenrorix
{
    public partial class RegistrySettings
    {
        /// <summary>The product's key under the current user (where the converter keeps its settings).</summary>
        public static RegistrySettings CreateWithFenrorixKey()
        {
            return CommonAppDataUserRegistrySettings;
        }

        public void SetStringValue(string name, bool value)
        {
            Set(name, value);
        }
    }
}
