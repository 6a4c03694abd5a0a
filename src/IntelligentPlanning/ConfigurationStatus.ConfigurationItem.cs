/*
 * ConfigurationItem is one member of a 组合方案出号 scheme: the member scheme's name.
 */
namespace IntelligentPlanning
{
    public partial class ConfigurationStatus
    {
        public partial class ConfigurationItem
        {
            public string FNName;

            public ConfigurationItem(string value)
            {
                FNName = value;
            }

            public ConfigurationItem(ConfigurationItem other)
            {
                FNName = other.FNName;
            }
        }
    }
}
