/*
 * The gain and money of one draw's plans, and the account totals after it, shown by the
 * gain-per-draw window (FrmQSGain).
 */

namespace IntelligentPlanning
{
    public partial class ConfigurationStatus
    {
        public class QSGain
        {
            public double TotalGain;
            public double TotalMoney;
            public double Gain;
            public double Money;
            public int FNCount;
        }
    }
}
