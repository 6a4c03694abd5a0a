/*
 * A member scheme of a combined scheme (组合方案), by name.
 */
namespace IntelligentPlanning
{
    public partial class ConfigurationStatus
    {
        public class ConfigurationItem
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
