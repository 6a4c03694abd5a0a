/*
 * One multiplier entered in the calculator's result list. The import of multiplier
 * plans (ImportCycleTimes, ImportLinearTimes) turns each entry into a step of a 高级倍投 plan.
 */

namespace IntelligentPlanning
{
    public partial class ConfigurationStatus
    {
        public class TimesData
        {
            public double Times;
        }
    }
}
