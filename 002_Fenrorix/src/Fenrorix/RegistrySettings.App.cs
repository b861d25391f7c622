namespace Fenrorix
{
    /// <summary>
    /// The reads and writes the converter program calls.
    /// </summary>
    public partial class RegistrySettings
    {
        /// <summary>
        /// The product's key under the current user.
        /// </summary>
        public static RegistrySettings CreateWithFenrorixKey()
        {
            return CommonAppDataUserRegistrySettings;
        }

        public string GetStringValue(string name)
        {
            return Get(name);
        }

        public void SetStringValue(string name, string value)
        {
            Set(name, value);
        }
    }
}
