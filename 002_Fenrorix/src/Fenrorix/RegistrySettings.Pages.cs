namespace Fenrorix
{
    public partial class RegistrySettings
    {
        public void SetStringValue(string name, bool value)
        {
            Set(name, value);
        }
    }
}
