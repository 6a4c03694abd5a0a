/*
 * The number of shared plans and their money in one draw, summed for the ranking upload.
 */

namespace IntelligentPlanning
{
    public partial class ConfigurationStatus
    {
        public class FNPHRange
        {
            public int FNCount;
            public double BetsMoney;

            public FNPHRange(int fnCount, double betsMoney)
            {
                this.FNCount = fnCount;
                this.BetsMoney = betsMoney;
            }
        }
    }
}
