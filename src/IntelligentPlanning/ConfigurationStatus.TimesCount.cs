/*
 * The block shape of a cycled multiplier list: Cycle blocks of TBCycle steps. ImportCycleTimes
 * numbers the steps block by block from it.
 */

namespace IntelligentPlanning
{
    public partial class ConfigurationStatus
    {
        public class TimesCount
        {
            public int Cycle;
            public int TBCycle;
        }
    }
}
