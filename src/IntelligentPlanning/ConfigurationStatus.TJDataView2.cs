/*
 * One draw of the backtest: its date, time, issue and codes, the draw's gain (Gain1), the day's
 * running gain (Gain2, Gain3) and the settled sub-plans by group key.
 */
using System.Collections.Generic;

namespace IntelligentPlanning
{
    public partial class ConfigurationStatus
    {
        public class TJDataView2
        {
            public string Date;
            public string Time;
            public string Expect;
            public List<string> CodeList = new List<string>();
            public double Gain1;
            public double Gain2;
            public double Gain3;
            public Dictionary<string, SCPlan> ValueDic = new Dictionary<string, SCPlan>();
        }
    }
}
