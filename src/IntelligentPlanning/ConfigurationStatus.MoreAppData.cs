/*
 * An entry of the more-apps list: the name it is shown under.
 */

namespace IntelligentPlanning
{
    public partial class ConfigurationStatus
    {
        public class MoreAppData
        {
            public string ViewName;
        }
    }
}
