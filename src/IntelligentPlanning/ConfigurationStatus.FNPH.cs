/*
 * One entry of the scheme ranking (方案排行): whose run it is, its lottery and latest draw, the
 * ranges of plans and money per draw, its real and virtual gain and money, bets, accuracy and longest
 * runs. FNPH(AutoBets) takes them from a running account for the upload; the ranking list fills the
 * rest from the server. FNPHKey names the source (see ShareBets).
 */
using System;
using System.Drawing;

namespace IntelligentPlanning
{
    public partial class ConfigurationStatus
    {
        public class FNPH
        {
            public string AppName = "";
            public string PTName = "";
            public string UserID = "";
            public string PTID = "";
            public string LotteryName = "";
            public string LotteryID = "";
            public string LastExpect = "";
            public string FNCountRange = "";
            public string BetsMoneyRange = "";
            public string BetsGain = "";
            public string BetsMoney = "";
            public string MNBetsGain = "";
            public string MNBetsMoney = "";
            public string MaxLZ = "";
            public string MaxLG = "";
            public string BetsCount = "";
            public string ZQL = "";
            public string PMNum = "";
            public bool IsFavorite;
            public Color BackColor;
            public double SortBetsGain;
            public double SortMNBetsGain;
            public double SortZQL;

            public FNPH()
            {
            }

            public FNPH(AutoBets autoBets)
            {
                this.AppName = AppState.AccountData.AppName;
                this.PTName = AppState.PrizeService.PTName;
                this.UserID = AppState.PrizeService.UserID;
                this.PTID = AppState.AccountData.PTID;
                this.LotteryName = autoBets.LotteryName;
                this.LotteryID = autoBets.LotteryID;
                this.LastExpect = autoBets.Expect;
                this.FNCountRange = Math.Max(autoBets.MinFNCount, 0) + "-" + autoBets.MaxFNCount;
                this.BetsMoneyRange = BetCalculator.FormatNumber(Math.Max(autoBets.MinBetsMoney, 0.0), true) + "-" + BetCalculator.FormatNumber(autoBets.MaxBetsMoney, true);
                this.BetsGain = BetCalculator.FormatNumber(autoBets.Gain(false), true);
                this.BetsMoney = BetCalculator.FormatNumber(autoBets.Money(false), true);
                this.MNBetsGain = BetCalculator.FormatNumber(autoBets.Gain(true), true);
                this.MNBetsMoney = BetCalculator.FormatNumber(autoBets.Money(true), true);
                this.MaxLZ = autoBets.LZMax.ToString();
                this.MaxLG = autoBets.LGMax.ToString();
                this.BetsCount = autoBets.PlanList.Count.ToString();
                this.ZQL = autoBets.ZQL;
            }

            public string FNPHKey
            {
                get { return string.Join("|", this.AppName, this.PTID, this.UserID, this.LotteryID); }
            }

            /// <summary>
            /// The user id as the list shows it: the first two and the last characters kept.
            /// </summary>
            public string ViewUserID
            {
                get { return (this.UserID.Length <= 3) ? this.UserID : (this.UserID.Substring(0, 2) + "***" + this.UserID.Substring(this.UserID.Length - 1)); }
            }

            public string SearchKey
            {
                get { return this.AppName + this.PTName + this.ViewUserID + this.LotteryName; }
            }
        }
    }
}
