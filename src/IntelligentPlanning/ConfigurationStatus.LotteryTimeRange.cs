/*
 * A lottery's draw time range: beginOpenTime is the time of its first draw of the day, HH:mm:ss.
 */
namespace IntelligentPlanning
{
    public partial class ConfigurationStatus
    {
        public class LotteryTimeRange
        {
            public string beginOpenTime;
        }
    }
}
