/*
 * One day of the backtest: bets, hits, misses, highest gain and loss, money, gain, longest miss
 * run and the 炸 (wipe-out) blocks, each block kept in ZRDic under its number. ZRValue lists them.
 */
using System.Collections.Generic;

namespace IntelligentPlanning
{
    public partial class ConfigurationStatus
    {
        public class TJDataView1
        {
            public string Date;
            public int BetsCount;
            public int YesCount;
            public int NoCount;
            public double MaxYL;
            public double MaxKS;
            public double XZMoney;
            public double Gain;
            public int MaxLC;
            public int ZRCount;
            public Dictionary<string, string> ZRDic = new Dictionary<string, string>();

            public TJDataView1(string date)
            {
                this.Date = date;
            }

            public string ZRValue
            {
                get { return string.Join(";", this.ZRDic.Values); }
            }
        }
    }
}
