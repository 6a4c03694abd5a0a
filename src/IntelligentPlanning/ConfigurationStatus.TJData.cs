/*
 * The settings of one backtest (冰封统计) run: scheme, lottery, prize, date and time range, the
 * daily reset, and the streak settings the scheme's bets read. LSInfo and LSData are one value.
 */
using System;

namespace IntelligentPlanning
{
    public partial class ConfigurationStatus
    {
        public class TJData
        {
            public string LotteryName;
            public string LotteryID;
            public string FNName;
            public double Prize;
            public bool IsReset;
            public DateTime StartDate;
            public DateTime EndDate;
            public string StartTime;
            public string EndTime;
            public bool TimeSelect;
            public LSData LSData;

            public LSData LSInfo
            {
                get { return this.LSData; }
                set { this.LSData = value; }
            }
        }
    }
}
