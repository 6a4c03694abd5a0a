/*
 * One bet of one scheme on one draw. NumberList holds the bet: one line per platform number, in
 * the form "key|mode|step|number", where key is the scheme's code key (the group key, with "-" and
 * the draw for carried codes), mode the prize a hit pays per multiple, and step the index in the
 * multiplier list the key was at when the bet was made. Settlement (SettlePlanAgainstCodes) writes
 * the mode back and appends the key's hit count as a fifth field. Dictionary_0, BetNumbers,
 * NumberDictionary and Dictionary are one value: NumberList grouped by scheme name, then by key,
 * as the platforms walk it. The per-scheme totals of the account (real and virtual gain and money)
 * travel from plan to plan as FNGainString, FNMNGainString, FNMoneyString and FNMNMoneyString,
 * which are dictionary_0, dictionary_1, dictionary_2 and FNMNMoneyDic written as text.
 * LoadPlanListData is the plan as the bets file stores it (JSON).
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Newtonsoft.Json;

namespace IntelligentPlanning
{
    public partial class ConfigurationStatus
    {
        [JsonObject(MemberSerialization.OptIn)]
        public class SCPlan
        {
            public BetsScheme SchemeInfo;
            [JsonProperty] public string FNName = "";
            [JsonProperty] public string ParentFNName = "";
            [JsonProperty] public string FNCHType = "";
            [JsonProperty] public string LotteryName;
            [JsonProperty] public string LotteryID = "";
            [JsonProperty] public string BeginExpect = "";
            [JsonProperty] public string EndExpect = "";
            [JsonProperty] public string CurrentExpectId = "";
            [JsonProperty] public string PlayType = "";
            [JsonProperty] public string PlayName = "";
            [JsonProperty] public List<int> RXWZ;
            [JsonProperty] public List<int> RXZJ;
            [JsonProperty] public string BTFNName = "";
            [JsonProperty] public string State = "";
            [JsonProperty] public string Code = "";
            [JsonProperty] public string mixPrize = "";
            [JsonProperty] public string ZuKey = "0";
            [JsonProperty] public string WinStreak = "";
            [JsonProperty] public string LossStreak = "";
            [JsonProperty] public DateTime UploadTime;
            [JsonProperty] public bool IsViewFNEncrypt;
            [JsonProperty] public bool IsMNBets;
            [JsonProperty] public bool IsCancel;
            [JsonProperty] public bool IsWin;
            [JsonProperty] public bool IsTXFFCCH;
            [JsonProperty] public bool IsNoOpen;
            [JsonProperty] public bool IsNull;
            public bool addShare;
            [JsonProperty] public double Gain;
            [JsonProperty] public double Rebate;
            [JsonProperty] public double Money;
            [JsonProperty] public double Mode;
            [JsonProperty] public double TotalMoney;
            [JsonProperty] public double AutoTotalMode;
            [JsonProperty] public int Unit = 1;
            [JsonProperty] public int Cycle = 1;
            [JsonProperty] public int CurrentCycle = 1;
            [JsonProperty] public int Number;
            [JsonProperty] public int AutoWinCount;
            [JsonProperty] public SCUnitType UnitType;
            [JsonProperty] public SCTimesType TimesType;
            [JsonProperty] public Dictionary<string, List<double>> TimesDic = new Dictionary<string, List<double>>();
            [JsonProperty] public Dictionary<string, FBType> FBDic = new Dictionary<string, FBType>();
            [JsonProperty] public List<string> NumberList = new List<string>();
            [JsonProperty] public List<string> expectRecordList = new List<string>();
            [JsonProperty] public Dictionary<string, double> dictionary_0 = new Dictionary<string, double>();
            [JsonProperty] public Dictionary<string, double> dictionary_1 = new Dictionary<string, double>();
            [JsonProperty] public Dictionary<string, double> dictionary_2 = new Dictionary<string, double>();
            [JsonProperty] public Dictionary<string, double> FNMNMoneyDic = new Dictionary<string, double>();
            public Dictionary<string, int> TJBZCountDic = new Dictionary<string, int>();

            public string WaitLottery
            {
                get { return "等待开奖"; }
            }

            public string AlreadLottery
            {
                get { return "已开奖"; }
            }

            public string Play
            {
                get { return this.PlayType + this.PlayName; }
            }

            /// <summary>
            /// The play as the grids show it, with the 任选 positions when there are any.
            /// </summary>
            public string ViewPlay
            {
                get { return this.PlayType + "-" + this.PlayName + ((this.RXWZ == null || this.RXWZ.Count == 0) ? "" : ("(" + string.Join(",", this.RXWZ) + ")")); }
            }

            public string PlayInfo
            {
                get { return this.ViewPlay; }
            }

            public List<int> RXZJList
            {
                get { return this.RXZJ; }
            }

            public string CurrentExpect
            {
                get { return this.BeginExpect; }
            }

            public string LastExpect
            {
                get { return this.EndExpect; }
            }

            public string BetsKey
            {
                get { return this.FNName + "_" + this.BeginExpect; }
            }

            public bool IsZHFNChildren
            {
                get { return !string.IsNullOrEmpty(this.ParentFNName); }
            }

            public bool IsWait
            {
                get { return this.CheckPlanIsWait(); }
            }

            public string UnitFirstString
            {
                get { return this.UnitType.ToString(); }
            }

            /// <summary>
            /// The lottery of the plan, found by its ID among the configured lotteries; the current
            /// lottery when the ID is not listed.
            /// </summary>
            public LotteryType Type
            {
                get
                {
                    if (AppState.ConfigurationState.LotteryDic != null)
                    {
                        foreach (LotteryConfig config in AppState.ConfigurationState.LotteryDic.Values)
                        {
                            if (config.ID == this.LotteryID)
                            {
                                return config.Type;
                            }
                        }
                    }
                    return AppState.ConfigurationState.Lottery.Type;
                }
            }

            public Dictionary<string, Dictionary<string, List<string>>> Dictionary_0
            {
                get
                {
                    Dictionary<string, List<string>> keyDic = new Dictionary<string, List<string>>();
                    foreach (string line in this.NumberList)
                    {
                        string key = GetField(line, 0);
                        if (!keyDic.ContainsKey(key))
                        {
                            keyDic[key] = new List<string>();
                        }
                        keyDic[key].Add(line);
                    }
                    Dictionary<string, Dictionary<string, List<string>>> dictionary = new Dictionary<string, Dictionary<string, List<string>>>();
                    if (keyDic.Count > 0)
                    {
                        dictionary[this.FNName] = keyDic;
                    }
                    return dictionary;
                }
            }

            public Dictionary<string, Dictionary<string, List<string>>> BetNumbers
            {
                get { return this.Dictionary_0; }
            }

            public Dictionary<string, Dictionary<string, List<string>>> NumberDictionary
            {
                get { return this.Dictionary_0; }
            }

            public Dictionary<string, Dictionary<string, List<string>>> Dictionary
            {
                get { return this.Dictionary_0; }
            }

            private static string GetField(string line, int index)
            {
                string[] fields = line.Split('|');
                return (index < fields.Length) ? fields[index] : "";
            }

            private List<string> GetKeyLines(string key)
            {
                return this.NumberList.Where(line => GetField(line, 0) == key).ToList();
            }

            private List<string> GetKeys()
            {
                return this.NumberList.Select(line => GetField(line, 0)).Distinct().ToList();
            }

            /// <summary>
            /// The keys the plan bets, each with its lines, as the backtest walks them.
            /// </summary>
            public Dictionary<string, object> ZuKeyDic
            {
                get { return this.GetKeys().ToDictionary(key => key, key => (object)this.GetKeyLines(key)); }
            }

            /// <summary>
            /// The platform numbers of the given lines, or of the whole plan when lines is null.
            /// </summary>
            public List<string> GetPTNumberList(List<string> lines = null)
            {
                return (lines ?? this.NumberList).Select(line => GetField(line, 3)).ToList();
            }

            /// <summary>
            /// The multiplier list a key steps through: its own list when the plan has one, else the
            /// scheme's list "0".
            /// </summary>
            public List<double> GetTimes(string key)
            {
                if (this.TimesDic.ContainsKey(key))
                {
                    return this.TimesDic[key];
                }
                return this.TimesDic.ContainsKey("0") ? this.TimesDic["0"] : new List<double>();
            }

            /// <summary>
            /// The multiple bet on a key: the step the key was at in its multiplier list, or the
            /// first step when isStep is false. A key the plan does not bet gives 0; a plan without
            /// a list bets 1.
            /// </summary>
            public double AutoTimes(string key, bool isStep)
            {
                List<string> lines = this.GetKeyLines(key);
                if (lines.Count == 0)
                {
                    return 0.0;
                }
                List<double> times = this.GetTimes(key);
                if (times.Count == 0)
                {
                    return 1.0;
                }
                int step = 0;
                if (isStep)
                {
                    int.TryParse(GetField(lines[0], 2), out step);
                }
                return times[step % times.Count];
            }

            /// <summary>
            /// The money bet on a key: bets × stake × multiple. Key "0" of a plan without a group "0"
            /// stands for the whole plan.
            /// </summary>
            public double AutoTotalMoney(string key, bool isStep)
            {
                List<string> lines = this.GetKeyLines(key);
                if (lines.Count == 0)
                {
                    return (key == "0") ? this.FNAutoTotalMoney : 0.0;
                }
                int count = BetCalculator.GetBetsCodeCount(this.GetPTNumberList(lines), this.Play, this.RXWZ);
                return BetCalculator.FormatNumberAsDouble(count * this.Money * this.AutoTimes(key, isStep));
            }

            public double FNAutoTotalMoney
            {
                get { return this.GetKeys().Sum(key => this.AutoTotalMoney(key, true)); }
            }

            /// <summary>
            /// True when the key is not sent to the platform: the plan is virtual, or (with
            /// checkTimes) the key's multiple is 0 (跳过不投). An empty key asks for the plan only.
            /// </summary>
            public bool IsExcluded(string key, bool checkTimes)
            {
                if (this.IsMNBets)
                {
                    return true;
                }
                return key != "" && checkTimes && this.AutoTimes(key, true) == 0.0;
            }

            public bool IsPlayGroupSkipped(string key, bool checkTimes)
            {
                return this.IsExcluded(key, checkTimes);
            }

            public bool IsAllEmptyPlan(string key, bool checkTimes)
            {
                return this.IsExcluded(key, checkTimes);
            }

            /// <summary>
            /// Sets Number to the bets of one key, for a platform that posts each key on its own.
            /// </summary>
            public void FNNumber(string key)
            {
                this.Number = BetCalculator.GetBetsCodeCount(this.GetPTNumberList(this.GetKeyLines(key)), this.Play, this.RXWZ);
            }

            /// <summary>
            /// True when a settled key missed: its hit count (fifth field) is 0.
            /// </summary>
            public bool FNAutoIsError(string key)
            {
                List<string> lines = this.GetKeyLines(key);
                return !this.IsCancel && lines.Count > 0 && GetField(lines[0], 4) == "0";
            }

            /// <summary>
            /// A followed plan takes this account's prize for the mode field of every line.
            /// </summary>
            public void ReplaceNumberListMode()
            {
                string mode = BetCalculator.FormatNumber(this.Mode, true);
                for (int i = 0; i < this.NumberList.Count; i++)
                {
                    string[] fields = this.NumberList[i].Split('|');
                    if (fields.Length > 1)
                    {
                        fields[1] = mode;
                        this.NumberList[i] = string.Join("|", fields);
                    }
                }
            }

            /// <summary>
            /// A followed plan takes the 追投次数 setting: with AppState.ZTTimes set, each multiplier
            /// list keeps its first ZTTimes steps. ZTTimesType 0 starts again from the first step
            /// after them, any other type stays on the last kept step.
            /// </summary>
            public void ReplaceTimesDic()
            {
                if (AppState.ZTTimes <= 0)
                {
                    return;
                }
                foreach (string key in this.TimesDic.Keys.ToList())
                {
                    List<double> times = this.TimesDic[key];
                    if (times.Count > AppState.ZTTimes)
                    {
                        this.TimesDic[key] = times.Take(AppState.ZTTimes).ToList();
                    }
                }
                if (AppState.ZTTimesType != 0)
                {
                    for (int i = 0; i < this.NumberList.Count; i++)
                    {
                        string[] fields = this.NumberList[i].Split('|');
                        int step;
                        if (fields.Length > 2 && int.TryParse(fields[2], out step))
                        {
                            fields[2] = Math.Min(step, AppState.ZTTimes - 1).ToString();
                            this.NumberList[i] = string.Join("|", fields);
                        }
                    }
                }
            }

            public bool CheckPlanIsWait()
            {
                return this.State == this.WaitLottery;
            }

            public bool CheckPlanStringIsNoOpen()
            {
                return this.IsNoOpen;
            }

            public bool CheckPlanStringIsTXFFCCH()
            {
                return this.IsTXFFCCH;
            }

            public double GetTotalFNGain(bool isMN)
            {
                return (isMN ? this.dictionary_1 : this.dictionary_0).Values.Sum();
            }

            public double GetTotalFNMoney(bool isMN)
            {
                return (isMN ? this.FNMNMoneyDic : this.dictionary_2).Values.Sum();
            }

            /// <summary>
            /// The gain of this plan's scheme so far, virtual or real as the plan is bet.
            /// </summary>
            public decimal GetSingleFNGain
            {
                get
                {
                    Dictionary<string, double> gainDic = this.IsMNBets ? this.dictionary_1 : this.dictionary_0;
                    return gainDic.ContainsKey(this.FNName) ? (decimal)gainDic[this.FNName] : 0.0m;
                }
            }

            public string FNGainString
            {
                get { return JsonConvert.SerializeObject(this.dictionary_0); }
                set { this.dictionary_0 = JsonConvert.DeserializeObject<Dictionary<string, double>>(value); }
            }

            public string FNMNGainString
            {
                get { return JsonConvert.SerializeObject(this.dictionary_1); }
                set { this.dictionary_1 = JsonConvert.DeserializeObject<Dictionary<string, double>>(value); }
            }

            public string FNMoneyString
            {
                get { return JsonConvert.SerializeObject(this.dictionary_2); }
                set { this.dictionary_2 = JsonConvert.DeserializeObject<Dictionary<string, double>>(value); }
            }

            public string FNMNMoneyString
            {
                get { return JsonConvert.SerializeObject(this.FNMNMoneyDic); }
                set { this.FNMNMoneyDic = JsonConvert.DeserializeObject<Dictionary<string, double>>(value); }
            }

            public int WinCount
            {
                get { return this.GetKeys().Count(key => GetField(this.GetKeyLines(key)[0], 4) != "" && !this.FNAutoIsError(key)); }
            }

            public int LoseCount
            {
                get { return this.GetKeys().Count(key => this.FNAutoIsError(key)); }
            }

            /// <summary>
            /// Per key, joined as "key:value" when the plan bets more than one key.
            /// </summary>
            private string JoinByKey(Func<string, string> value)
            {
                List<string> keys = this.GetKeys();
                if (keys.Count == 1)
                {
                    return value(keys[0]);
                }
                return string.Join(",", keys.Select(key => key + ":" + value(key)));
            }

            public string ViewFNAutoNumbe
            {
                get { return this.JoinByKey(key => BetCalculator.GetBetsCodeCount(this.GetPTNumberList(this.GetKeyLines(key)), this.Play, this.RXWZ).ToString()); }
            }

            public string ViewFNAutoTimes
            {
                get { return this.JoinByKey(key => BetCalculator.FormatNumber(this.AutoTimes(key, true), false)); }
            }

            public string ViewFNBTIndex
            {
                get { return this.JoinByKey(key => (Convert.ToInt32("0" + GetField(this.GetKeyLines(key)[0], 2)) + 1).ToString()); }
            }

            public string ViewFNNumberString
            {
                get { return this.JoinByKey(key => string.Join(",", this.GetPTNumberList(this.GetKeyLines(key)))); }
            }

            public string BetAmount
            {
                get { return BetCalculator.FormatNumber(this.FNAutoTotalMoney, true); }
            }

            public string BetGain
            {
                get { return this.CheckPlanIsWait() ? "" : BetCalculator.FormatNumber(this.Gain, true); }
            }

            public Color FNAutoGainForeColor
            {
                get { return (this.Gain > 0.0) ? AppState.GetWinColor() : AppState.GetLossColor(); }
            }

            public string WinState
            {
                get
                {
                    if (this.CheckPlanIsWait())
                    {
                        return "";
                    }
                    return this.IsCancel ? "撤" : (this.IsWin ? "中" : "挂");
                }
            }

            public string TJBZCountString
            {
                get { return this.TJBZCountDic.ContainsKey(this.ZuKey) ? this.TJBZCountDic[this.ZuKey].ToString() : ""; }
            }

            public string BetsState
            {
                get { return this.IsMNBets ? "虚拟投注" : "真实投注"; }
            }

            /// <summary>
            /// The plan as one line of the bets file. A plan read back gets an empty BetsScheme, which
            /// the follow bets and settlement read.
            /// </summary>
            public string LoadPlanListData
            {
                get { return JsonConvert.SerializeObject(this); }
                set
                {
                    JsonConvert.PopulateObject(value, this, new JsonSerializerSettings { ObjectCreationHandling = ObjectCreationHandling.Replace });
                    if (this.SchemeInfo == null)
                    {
                        this.SchemeInfo = new BetsScheme();
                    }
                }
            }
        }
    }
}
