/*
 * One automatic betting run (自动投注): its schemes, its plans, the settings ApplyBetsSettings copies
 * in on each pass and the state of the turn-back and stop rules. Several settings are read under a
 * second name, each pair one value: FNZJHTMoney is read as the list FNZJHTCounts, YLStopBets is
 * StopGainMoney, KSStopBets is StopLossMoney, MTTZExpect is DailyExpectLimit. The rule counters
 * shown in the status panel are the ones the rules count up (ZTYLHTCount, ZTCJHTCount, FNZJHTCount,
 * GBQKCKCount, DQYLHTCount, BDHTCount), and BetsTimes counts the bets. The totals are those the
 * latest plan carries (SCPlan.dictionary_0...); a 关闭清空重开 restart clears the plans and keeps the
 * gain it fired at in GBQKCKGainSave.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

namespace IntelligentPlanning
{
    public partial class ConfigurationStatus
    {
        public class AutoBets
        {
            public string Name = "";
            public string Expect = "";
            public string LotteryName = "";
            public string LotteryID = "";
            public string TZFNName = "";
            public string ErrorState = "";
            public string PTState = "";
            public bool PlanRun;
            public bool StartBets;
            public bool IsSleepTime;
            public bool IsBetsTime;
            public bool IsDQ;
            public bool IsStopAddFN;
            public bool FirstLoad = true;
            public bool IsCombinaBets;
            public bool IsSelectMN;
            public bool SBStopBets;
            public bool DQStopBets;
            public bool LHBT;
            public bool BDHT;
            public bool BDQKCK;
            public bool IsRestarting;
            public int BetsTime = -1;
            public int BetsNumber;
            public ShareBets ShareBetsInfo = new ShareBets();
            public List<SCPlan> PlanList = new List<SCPlan>();
            public List<SCPlan> PlanViewList = new List<SCPlan>();
            public Dictionary<string, Color> ExpectBackColorDic = new Dictionary<string, Color>();
            public Dictionary<string, BetsScheme> BetsSchemeDic = new Dictionary<string, BetsScheme>();
            public Dictionary<string, BetsScheme> BetsZHFNSchemeDic = new Dictionary<string, BetsScheme>();
            public Dictionary<string, FNPHRange> FNPHRangeDic = new Dictionary<string, FNPHRange>();
            public Dictionary<string, double> DFNYLHTGainSaveDic = new Dictionary<string, double>();
            public Dictionary<string, List<string>> MTTZExpectDic = new Dictionary<string, List<string>>();
            public List<double> SLTTMoneyList = new List<double>();
            public List<double> GBQKCKMoneyList = new List<double>();
            public List<double> DQYLHTMoneyList = new List<double>();
            public string EndTime = "";
            public StopBetsType EndType;
            public string ZSBetsMoney1 = "";
            public string ZSBetsMoney2 = "";
            public string MNBetsMoney1 = "";
            public string MNBetsMoney2 = "";
            public string ZTYLHTMoney = "";
            public string ZTCJHTMoney = "";
            public string FNZJHTMoney = "";
            public string DFNYLHTMoney = "";
            public string YLStopBets = "";
            public string KSStopBets = "";
            public string MTTZTimeString = "";
            public int MTTZExpect = -1;
            public BetsYKZS YKZS;
            public int ZTYLHTCount;
            public int ZTCJHTCount;
            public int FNZJHTCount;
            public int GBQKCKCount;
            public int DQYLHTCount;
            public int DFNYLHTCount;
            public int BDHTCount;
            public int BetsTimes;
            public int LastExpectFNZJCount;
            public int LZMax;
            public int LGMax;
            public double double_0;
            public double ZTYLHTGainSave;
            public double GBQKCKGainSave;
            // The smallest and largest plan count and money of a draw sent for the ranking.
            internal int MinFNCount = -1;
            internal int MaxFNCount;
            internal double MinBetsMoney = -1.0;
            internal double MaxBetsMoney;
            // Per scheme: the current hit and miss runs (kept with the plans), and the gain the
            // scheme's own profit and loss turn-back last fired at.
            internal Dictionary<string, int> winStreakDic = new Dictionary<string, int>();
            internal Dictionary<string, int> loseStreakDic = new Dictionary<string, int>();
            private Dictionary<string, double> ylhtGainSaveDic = new Dictionary<string, double>();

            public AutoBets()
            {
            }

            public AutoBets(string name)
            {
                this.Name = name;
            }

            public string StopGainMoney
            {
                get { return this.YLStopBets; }
                set { this.YLStopBets = value; }
            }

            public string StopLossMoney
            {
                get { return this.KSStopBets; }
                set { this.KSStopBets = value; }
            }

            public int DailyExpectLimit
            {
                get { return this.MTTZExpect; }
                set { this.MTTZExpect = value; }
            }

            /// <summary>
            /// The winning-scheme counts of 方案中奖回头, "2;3" or "2,3"; null (rule off) when empty or
            /// not all numbers.
            /// </summary>
            public List<int> FNZJHTCounts
            {
                get
                {
                    List<int> list = new List<int>();
                    foreach (string item in this.FNZJHTMoney.Split(new char[] { ';', ',' }, StringSplitOptions.RemoveEmptyEntries))
                    {
                        int count;
                        if (!int.TryParse(item.Trim(), out count))
                        {
                            return null;
                        }
                        list.Add(count);
                    }
                    return (list.Count == 0) ? null : list;
                }
            }

            private static double ToMoney(string text)
            {
                return BetCalculator.IsNumeric(text) ? Convert.ToDouble(text) : 0.0;
            }

            public double GetZTYLHTMoney
            {
                get { return ToMoney(this.ZTYLHTMoney); }
            }

            public double GetZTCJHTMoney
            {
                get { return ToMoney(this.ZTCJHTMoney); }
            }

            public double GetDFNYLHTMoney
            {
                get { return ToMoney(this.DFNYLHTMoney); }
            }

            /// <summary>
            /// The total gain at which 追投盈利回头 fires next: the gain it last fired at plus the set amount.
            /// </summary>
            public double NextZTYLHTGain
            {
                get { return this.ZTYLHTGainSave + this.GetZTYLHTMoney; }
            }

            public double NextDFNYLHTGain(string name)
            {
                return (this.DFNYLHTGainSaveDic.ContainsKey(name) ? this.DFNYLHTGainSaveDic[name] : 0.0) + this.GetDFNYLHTMoney;
            }

            public SCPlan GetLastPlan
            {
                get { return (this.PlanList.Count == 0) ? null : this.PlanList[this.PlanList.Count - 1]; }
            }

            public string GetKey
            {
                get { return this.Name + "-" + this.Expect; }
            }

            /// <summary>
            /// The bet loop ends when the platform stops taking bets.
            /// </summary>
            public bool IsOutLoop
            {
                get { return AppState.PrizeService != null && AppState.PrizeService.IsStopBets; }
            }

            /// <summary>
            /// A pass succeeded when no error was left and every scheme (or followed plan) to bet
            /// has been bet.
            /// </summary>
            public bool IsBetsYes
            {
                get
                {
                    if (this.ErrorState != "")
                    {
                        return false;
                    }
                    if (this.ShareBetsInfo.BetsTypeInfo == BetsType.FollowBets || this.ShareBetsInfo.BetsTypeInfo == BetsType.FollowFNPH || this.ShareBetsInfo.BetsTypeInfo == BetsType.FollowFND)
                    {
                        return this.ShareBetsInfo.FollowPlanList.All(plan => plan.SchemeInfo == null || !plan.SchemeInfo.IsRightBets || plan.SchemeInfo.IsBetsYes);
                    }
                    return this.BetsSchemeDic.Values.Where(scheme => scheme.IsRightBets).All(scheme => scheme.IsBetsYes);
                }
            }

            public double Gain(bool isMN)
            {
                SCPlan plan = this.GetLastPlan;
                return (plan == null) ? 0.0 : plan.GetTotalFNGain(isMN);
            }

            public double Money(bool isMN)
            {
                SCPlan plan = this.GetLastPlan;
                return (plan == null) ? 0.0 : plan.GetTotalFNMoney(isMN);
            }

            /// <summary>
            /// A plan's gain in the real or the virtual count; 0 in the other one.
            /// </summary>
            public double PlanGain(bool isMN, SCPlan plan)
            {
                return (plan.IsExcluded("", true) == isMN) ? plan.Gain : 0.0;
            }

            public double PlanMoney(bool isMN, SCPlan plan)
            {
                return (plan.IsExcluded("", true) == isMN) ? plan.TotalMoney : 0.0;
            }

            public int ExpectCount()
            {
                return this.PlanList.Select(plan => plan.CurrentExpect).Distinct().Count();
            }

            /// <summary>
            /// The share of settled plans that won, as "55.56%".
            /// </summary>
            public string ZQL
            {
                get
                {
                    List<SCPlan> settled = this.PlanList.Where(plan => !plan.CheckPlanIsWait() && !plan.IsCancel && !plan.IsNoOpen && !plan.IsTXFFCCH).ToList();
                    return (settled.Count == 0) ? "0.00%" : ((double)settled.Count(plan => plan.IsWin) / settled.Count).ToString("0.00%");
                }
            }

            /// <summary>
            /// Keeps the draws bet per day for 每天投注期数 (keyed like TryPlaceBet reads it).
            /// </summary>
            public void AddMTTZExpect(SCPlan plan)
            {
                string day = plan.UploadTime.ToString("yyyy-MM-dd");
                if (!this.MTTZExpectDic.ContainsKey(day))
                {
                    this.MTTZExpectDic[day] = new List<string>();
                }
                if (!this.MTTZExpectDic[day].Contains(plan.CurrentExpect))
                {
                    this.MTTZExpectDic[day].Add(plan.CurrentExpect);
                }
            }

            public void AnalysisFNPHFNCount(int fnCount)
            {
                this.MinFNCount = (this.MinFNCount < 0) ? fnCount : Math.Min(this.MinFNCount, fnCount);
                this.MaxFNCount = Math.Max(this.MaxFNCount, fnCount);
            }

            public void AnalysisFNPHBetsMoney(double betsMoney)
            {
                this.MinBetsMoney = (this.MinBetsMoney < 0.0) ? betsMoney : Math.Min(this.MinBetsMoney, betsMoney);
                this.MaxBetsMoney = Math.Max(this.MaxBetsMoney, betsMoney);
            }

            private IEnumerable<BetsScheme> AllSchemes()
            {
                return this.BetsSchemeDic.Values.Concat(this.BetsZHFNSchemeDic.Values);
            }

            private static void ResetScheme(BetsScheme scheme, bool clearCodes)
            {
                scheme.FNBTIndexDic.Clear();
                scheme.RunGainDic.Clear();
                scheme.IsBD = false;
                if (clearCodes)
                {
                    scheme.FNBetsCodeDic.Clear();
                    scheme.ZuKeyDic.Clear();
                }
            }

            /// <summary>
            /// Puts every scheme back to the first step of its multipliers; with clearCodes the carried
            /// codes and group states go too.
            /// </summary>
            public void DefaultTimes(bool clearCodes)
            {
                foreach (BetsScheme scheme in this.AllSchemes())
                {
                    ResetScheme(scheme, clearCodes);
                }
            }

            /// <summary>
            /// The account turn-back (回头): all schemes start again, and each scheme's own profit and
            /// loss turn-back counts from the gain it has now.
            /// </summary>
            public void TurnBack()
            {
                this.DefaultTimes(true);
                foreach (string name in this.BetsSchemeDic.Keys.Concat(this.BetsZHFNSchemeDic.Keys))
                {
                    this.ylhtGainSaveDic[name] = this.SchemeGain(name);
                }
            }

            /// <summary>
            /// The turn-back of one top scheme (大方案盈利回头), its children with it.
            /// </summary>
            public void TurnBackScheme(string name)
            {
                foreach (string key in this.BetsSchemeDic.Keys.Concat(this.BetsZHFNSchemeDic.Keys).ToList())
                {
                    BetsScheme scheme = this.BetsSchemeDic.ContainsKey(key) ? this.BetsSchemeDic[key] : this.BetsZHFNSchemeDic[key];
                    if (key == name || scheme.ParentFNName == name)
                    {
                        ResetScheme(scheme, true);
                    }
                }
                this.ylhtGainSaveDic[name] = this.SchemeGain(name);
            }

            /// <summary>
            /// A scheme's gain on the latest plan, its children's summed for a combination scheme,
            /// virtual or real as the scheme is bet.
            /// </summary>
            private double SchemeGain(string name)
            {
                SCPlan plan = this.GetLastPlan;
                if (plan == null)
                {
                    return 0.0;
                }
                bool isMN = this.BetsSchemeDic.ContainsKey(name) ? this.BetsSchemeDic[name].IsMNBets : this.IsSelectMN;
                Dictionary<string, double> gainDic = isMN ? plan.dictionary_1 : plan.dictionary_0;
                double gain = gainDic.ContainsKey(name) ? gainDic[name] : 0.0;
                foreach (string key in this.BetsSchemeDic.Keys)
                {
                    if (this.BetsSchemeDic[key].ParentFNName == name && gainDic.ContainsKey(key))
                    {
                        gain += gainDic[key];
                    }
                }
                return gain;
            }

            /// <summary>
            /// A scheme's own 盈利回头/亏损回头: once its gain since the last turn-back reaches the
            /// scheme's profit amount (or loss amount), its keys go to the set step (YLHTID/KSHTID of
            /// a 高级倍投 plan, the first step otherwise).
            /// </summary>
            public void YLHTMain(BetsScheme scheme, string name)
            {
                FNBase fnBase = scheme.SchemeInfo.FNBaseInfo;
                double gain = this.SchemeGain(name);
                double run = gain - (this.ylhtGainSaveDic.ContainsKey(name) ? this.ylhtGainSaveDic[name] : 0.0);
                int id = -1;
                if (BetCalculator.IsNumeric(fnBase.GetYLHTMoney) && run >= 0.0 && run >= Convert.ToDouble(fnBase.GetYLHTMoney))
                {
                    id = fnBase.YLHTID;
                }
                else if (BetCalculator.IsNumeric(fnBase.GetKSHTMoney) && run < 0.0 && Math.Abs(run) >= Math.Abs(Convert.ToDouble(fnBase.GetKSHTMoney)))
                {
                    id = fnBase.KSHTID;
                }
                if (id == -1)
                {
                    return;
                }
                int step = (scheme.Times.BTType == SCTimesType.FN) ? Math.Max(0, scheme.Times.TimesSchemeList.FindIndex(t => t.ID == id)) : 0;
                foreach (string key in scheme.FNBTIndexDic.Keys.ToList())
                {
                    scheme.FNBTIndexDic[key] = step;
                    scheme.RunGainDic[key] = 0.0;
                }
                this.ylhtGainSaveDic[name] = gain;
            }

            /// <summary>
            /// Counts a settled plan: the hit and miss runs of its scheme (shown on the plan, longest
            /// kept in LZMax/LGMax), and each key's step on. Children of a combination scheme step
            /// with their parent. A carried key (with its draw) that hit is done and dropped.
            /// </summary>
            public void CountAutoTimes(SCPlan plan)
            {
                string name = plan.FNName;
                if (!plan.IsCancel)
                {
                    int win = plan.IsWin ? (this.winStreakDic.ContainsKey(name) ? this.winStreakDic[name] : 0) + 1 : 0;
                    int lose = plan.IsWin ? 0 : (this.loseStreakDic.ContainsKey(name) ? this.loseStreakDic[name] : 0) + 1;
                    this.winStreakDic[name] = win;
                    this.loseStreakDic[name] = lose;
                    this.LZMax = Math.Max(this.LZMax, win);
                    this.LGMax = Math.Max(this.LGMax, lose);
                    plan.WinStreak = win.ToString();
                    plan.LossStreak = lose.ToString();
                }
                if (plan.IsCancel || !this.BetsSchemeDic.ContainsKey(name) || this.BetsSchemeDic[name].IsZHFNChildren)
                {
                    return;
                }
                BetsScheme scheme = this.BetsSchemeDic[name];
                // Only the profit and loss jumps of a 高级倍投 plan read the run gain.
                bool needGain = scheme.Times.TimesSchemeList.Exists(t => t.IsYLTZ || t.IsKSTZ);
                foreach (string key in plan.Dictionary_0.Values.SelectMany(keyDic => keyDic.Keys))
                {
                    bool isWin = !plan.FNAutoIsError(key);
                    double gain = 0.0;
                    if (needGain)
                    {
                        string[] fields = plan.Dictionary_0[plan.FNName][key][0].Split('|');
                        gain = (isWin ? Convert.ToDouble(fields[1]) * plan.AutoTimes(key, true) * Convert.ToInt32(fields[4]) : 0.0) - plan.AutoTotalMoney(key, true);
                    }
                    scheme.StepKey(key, isWin, gain);
                    scheme.SchemeInfo.FNBaseInfo.CountZuKeyList(key, scheme, isWin);
                    if (isWin && key.Contains("-"))
                    {
                        scheme.FNBetsCodeDic.Remove(key);
                    }
                }
            }

            /// <summary>
            /// With full, the run starts afresh: stopped, every rule setting cleared (an unticked rule
            /// is then off), schemes rebuilt, counters but the runs and the longest runs (kept with the
            /// plans) and saved gains zeroed. While IsRestarting is set (关闭
            /// 清空重开 and 不倒取消 restarting a running account) only the schemes start again; the
            /// settings and the saved gains stay. Each pass (full false) clears the pass's error and bet count.
            /// </summary>
            public void DefaultOption(bool full)
            {
                this.ErrorState = "";
                this.PTState = "";
                this.BetsNumber = 0;
                if (!full)
                {
                    return;
                }
                this.BetsSchemeDic.Clear();
                this.BetsZHFNSchemeDic.Clear();
                if (this.IsRestarting)
                {
                    return;
                }
                this.PlanRun = false;
                this.StartBets = false;
                this.FirstLoad = true;
                this.IsDQ = false;
                this.IsStopAddFN = false;
                this.TZFNName = "";
                this.EndTime = "";
                this.ZSBetsMoney1 = this.ZSBetsMoney2 = this.MNBetsMoney1 = this.MNBetsMoney2 = "";
                this.ZTYLHTMoney = this.ZTCJHTMoney = this.FNZJHTMoney = this.DFNYLHTMoney = "";
                this.YLStopBets = this.KSStopBets = this.MTTZTimeString = "";
                this.MTTZExpect = -1;
                this.SLTTMoneyList = new List<double>();
                this.GBQKCKMoneyList = new List<double>();
                this.DQYLHTMoneyList = new List<double>();
                this.ZTYLHTCount = this.ZTCJHTCount = this.FNZJHTCount = this.GBQKCKCount = this.DQYLHTCount = this.DFNYLHTCount = this.BDHTCount = 0;
                this.BetsTimes = 0;
                this.ZTYLHTGainSave = this.GBQKCKGainSave = 0.0;
                this.DFNYLHTGainSaveDic.Clear();
                this.MTTZExpectDic.Clear();
                this.FNPHRangeDic.Clear();
                this.ylhtGainSaveDic.Clear();
                this.MinFNCount = -1;
                this.MaxFNCount = 0;
                this.MinBetsMoney = -1.0;
                this.MaxBetsMoney = 0.0;
            }
        }
    }
}
