/*
 * A scheme while it is bet: the Scheme it runs, its multipliers (Times) and, per code key, the step
 * of the multiplier list the key stands at (FNBTIndexDic; GetBTIndexString is the same value as
 * text, which the children of a combination scheme take from their parent). FNBetsCodeDic is the
 * codes of the draw being bet (also named FNCodeDic, and dictionary_1 where settlement marks each
 * key won), PTBetsCodeDic (PTCodeDic) the same codes as sent to the platform, and GetPTNumberList
 * the plan lines made from them. The play, 任选 positions, multiplier list, doubling type and
 * 高级倍投 name come from the scheme's FNBase.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace IntelligentPlanning
{
    public partial class ConfigurationStatus
    {
        public class BetsScheme
        {
            public Scheme SchemeInfo;
            public string ParentFNName = "";
            public SCTimesCount Times = new SCTimesCount();
            public Dictionary<string, BetsCode> FNBetsCodeDic = new Dictionary<string, BetsCode>();
            public Dictionary<string, BetsCode> PTBetsCodeDic = new Dictionary<string, BetsCode>();
            public Dictionary<string, int> FNBTIndexDic = new Dictionary<string, int>();
            public Dictionary<string, object> ZuKeyDic = new Dictionary<string, object>();
            public Dictionary<string, int> dictionary_0 = new Dictionary<string, int>();
            public Dictionary<string, bool> ExpectCountDic = new Dictionary<string, bool>();
            public List<string> ExpectList = new List<string>();
            public DateTime DSJEndBetsTime = DateTime.MinValue;
            public LSData LSData;
            public bool IsQQG;
            public bool IsStopAddFN;
            public bool IsBetsYes;
            public bool IsMNBets;
            public bool IsBD;
            public double MNBetsGainSave;
            public double ZSBetsGainSave;
            // The gain of each key since its progression left the first step, for 盈利跳转/亏损跳转.
            internal Dictionary<string, double> RunGainDic = new Dictionary<string, double>();
            // The prize per multiple of the plan the codes were last converted for.
            private double mode;

            public bool IsZHFNChildren
            {
                get { return !string.IsNullOrEmpty(this.ParentFNName); }
            }

            /// <summary>
            /// The scheme's key in AutoBets.BetsSchemeDic and the plans' FNName: the child's full name
            /// under a combination scheme, the scheme name otherwise.
            /// </summary>
            public string String_0
            {
                get { return this.IsZHFNChildren ? Scheme.GetZHFNCHFullFNName(this.SchemeInfo.Name, this.ParentFNName) : this.SchemeInfo.Name; }
            }

            public string PlayType
            {
                get { return this.SchemeInfo.FNBaseInfo.PlayType; }
            }

            public string PlayName
            {
                get { return this.SchemeInfo.FNBaseInfo.PlayName; }
            }

            public string Play
            {
                get { return this.PlayType + this.PlayName; }
            }

            public List<int> RXWZ
            {
                get { return this.SchemeInfo.FNBaseInfo.RXWZ; }
            }

            public List<int> RXZJ
            {
                get { return this.SchemeInfo.FNBaseInfo.RXZJList; }
            }

            public List<string> TimesBTList
            {
                get { return this.SchemeInfo.FNBaseInfo.BTPlanList; }
            }

            public FBType FBInfo
            {
                get { return this.SchemeInfo.FNBaseInfo.FBInfo; }
            }

            public string BTFNName
            {
                get { return this.SchemeInfo.FNBaseInfo.BTFNName; }
            }

            public Dictionary<string, BetsCode> FNCodeDic
            {
                get { return this.FNBetsCodeDic; }
                set { this.FNBetsCodeDic = value; }
            }

            public Dictionary<string, BetsCode> PTCodeDic
            {
                get { return this.PTBetsCodeDic; }
                set { this.PTBetsCodeDic = value; }
            }

            public Dictionary<string, BetsCode> dictionary_1
            {
                get { return this.FNBetsCodeDic; }
            }

            /// <summary>
            /// A scheme that may add no new codes (its end time passed with 停止追加) and whose keys all
            /// stand at the first step has nothing left to bet; a followed plan's scheme is set to bet.
            /// </summary>
            public bool IsRightBets
            {
                get { return this.isRightBets || !this.IsStopAddFN || this.FNBTIndexDic.Values.Any(step => step != 0); }
                set { this.isRightBets = value; }
            }
            private bool isRightBets;

            public string GetBTIndexString
            {
                get { return string.Join(",", this.FNBTIndexDic.Select(pair => pair.Key + ":" + pair.Value)); }
                set
                {
                    this.FNBTIndexDic.Clear();
                    foreach (string item in (value ?? "").Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
                    {
                        int index = item.LastIndexOf(':');
                        this.FNBTIndexDic[item.Substring(0, index)] = Convert.ToInt32(item.Substring(index + 1));
                    }
                }
            }

            /// <summary>
            /// The codes as the platform takes them: every key that has codes, with copies of its
            /// codes. The plan's prize is kept for the lines GetPTNumberList makes.
            /// </summary>
            public Dictionary<string, BetsCode> ConvertFNBetsCode(AutoBets autoBets, SCPlan plan, BetsScheme scheme, Dictionary<string, BetsCode> fnCodeDic)
            {
                scheme.mode = plan.Mode;
                Dictionary<string, BetsCode> ptCodeDic = new Dictionary<string, BetsCode>();
                foreach (string key in fnCodeDic.Keys)
                {
                    if (fnCodeDic[key].CodeList.Count > 0)
                    {
                        ptCodeDic[key] = new BetsCode { CodeList = new List<string>(fnCodeDic[key].CodeList) };
                    }
                }
                return ptCodeDic;
            }

            /// <summary>
            /// The plan lines "key|mode|step|number" of the platform codes, one per number.
            /// </summary>
            public List<string> GetPTNumberList
            {
                get
                {
                    List<string> lines = new List<string>();
                    string mode = BetCalculator.FormatNumber(this.mode, true);
                    foreach (string key in this.PTBetsCodeDic.Keys)
                    {
                        int step = this.FNBTIndexDic.ContainsKey(key) ? this.FNBTIndexDic[key] : 0;
                        foreach (string code in this.PTBetsCodeDic[key].CodeList)
                        {
                            lines.Add(key + "|" + mode + "|" + step + "|" + code);
                        }
                    }
                    return lines;
                }
            }

            /// <summary>
            /// Moves a key one settled draw on: the next step of the multipliers, the run gain the
            /// profit and loss jumps read, and 不倒 (IsBD) when the last step missed.
            /// </summary>
            internal void StepKey(string key, bool isWin, double gain)
            {
                int step = this.FNBTIndexDic.ContainsKey(key) ? this.FNBTIndexDic[key] : 0;
                double runGain = (this.RunGainDic.ContainsKey(key) ? this.RunGainDic[key] : 0.0) + gain;
                if (!isWin && this.Times.IsLastStep(step))
                {
                    this.IsBD = true;
                }
                int next = this.Times.NextStep(step, isWin, runGain);
                this.FNBTIndexDic[key] = next;
                this.RunGainDic[key] = (next == 0) ? 0.0 : runGain;
            }

            /// <summary>
            /// Settles a combination scheme's draw as a whole: its key "0" steps on the hit or miss,
            /// and a scheme that may add nothing more and is back at the first step is taken out of
            /// the account, with its children.
            /// </summary>
            public void CountAutoTimes(AutoBets autoBets, bool isWin)
            {
                this.StepKey("0", isWin, 0.0);
                this.SchemeInfo.FNBaseInfo.CountZuKeyList("0", this, isWin);
                if (this.IsStopAddFN && !this.IsRightBets)
                {
                    string name = this.SchemeInfo.Name;
                    autoBets.BetsZHFNSchemeDic.Remove(name);
                    foreach (string key in autoBets.BetsSchemeDic.Keys.ToList())
                    {
                        if (autoBets.BetsSchemeDic[key].ParentFNName == name)
                        {
                            autoBets.BetsSchemeDic.Remove(key);
                        }
                    }
                }
            }
        }
    }
}
