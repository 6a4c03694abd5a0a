/*
 * A play's name and prize as the GDYL platform lists them.
 */

namespace IntelligentPlanning
{
    public partial class ConfigurationStatus
    {
        public class NewGdAward
        {
            public string Name;
            public decimal Prize;
        }
    }
}
