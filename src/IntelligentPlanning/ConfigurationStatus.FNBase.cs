/*
 * FNBase is the rule part of a betting scheme (方案). It holds what every scheme type shares: the
 * play and bet positions, the multiplier settings (直线倍投 list or 高级倍投 name, 挂/中翻倍), the
 * profit and loss jumps, the profit and loss stops, the 虚拟/真实 switch amounts and the bet-time
 * window. The editors read the multiplier list as PlanList or BTPlanList, one storage. The Get*
 * members give a setting only while its switch is on, and "" otherwise.
 * CountNumber turns the draws at and after `index` (AppState.OpenDataList is newest first) into the
 * codes to bet on the next draw, under key "0": each type works out which numbers it takes for each
 * bet position and GetCodeDic shapes them into the play's code list. The combination types run
 * their member schemes by name instead.
 */
using System;
using System.Collections.Generic;

namespace IntelligentPlanning
{
    public partial class ConfigurationStatus
    {
        public abstract partial class FNBase
        {
            // 玩法 (PlayType + PlayName names the play) and the positions of a 任选 play (1-based)
            public string PlayType = "";
            public string PlayName = "";
            public List<int> RXWZ = new List<int>();
            // 任选: the hit counts that count as a win
            public List<int> RXZJList = new List<int>();
            // true bets the codes the rule gives, false bets the codes it leaves out (杀号)
            public bool IsBetsZJ = true;
            public SCUnitType Unit = SCUnitType.Yuan;

            // 倍投
            public FBType FBInfo = FBType.BZFB;
            public SCTimesType BTType = SCTimesType.Plan;
            public List<string> PlanList = new List<string>() { "1" };
            public string BTFNName = "";
            public bool VisibleMore;

            // 虚拟/真实 switches: ZS turns a virtual scheme real, MN turns a real one virtual
            public bool ZSBetsSelect1;
            public bool ZSBetsSelect2;
            public bool MNBetsSelect1;
            public bool MNBetsSelect2;
            public string ZSBetsMoney1 = "";
            public string ZSBetsMoney2 = "";
            public string MNBetsMoney1 = "";
            public string MNBetsMoney2 = "";

            // 盈亏跳转 (jump to a 高级倍投 round)
            public bool YLHTSelect;
            public bool KSHTSelect;
            public string YLHTMoney = "";
            public string KSHTMoney = "";
            public int YLHTID = 1;
            public int KSHTID = 1;

            // 止损
            public bool YLStopSelect;
            public bool KSStopSelect;
            public string YLStopMoney = "";
            public string KSStopMoney = "";

            // 投注时间: 范围 (TJSJ, begin/end clock times) or 倒计时 (DJS, "HH:mm" from the first bet)
            public bool BetsTimeSelect;
            public TimeType BetsTimeType = TimeType.TJSJ;
            public string FWBeginTime = "";
            public string FWEndTime = "";
            public string DJSEndTime = "";
            public StopBetsType EndType = StopBetsType.AddFN;

            public List<string> BTPlanList { get { return PlanList; } set { PlanList = value; } }

            public string GetZSBetsMoney1 { get { return ZSBetsSelect1 ? ZSBetsMoney1 : ""; } }
            public string GetZSBetsMoney2 { get { return ZSBetsSelect2 ? ZSBetsMoney2 : ""; } }
            public string GetMNBetsMoney1 { get { return MNBetsSelect1 ? MNBetsMoney1 : ""; } }
            public string GetMNBetsMoney2 { get { return MNBetsSelect2 ? MNBetsMoney2 : ""; } }
            public string GetYLHTMoney { get { return YLHTSelect ? YLHTMoney : ""; } }
            public string GetKSHTMoney { get { return KSHTSelect ? KSHTMoney : ""; } }
            public string GetYLStopMoney { get { return YLStopSelect ? YLStopMoney : ""; } }
            public string GetKSStopMoney { get { return KSStopSelect ? KSStopMoney : ""; } }
            public string GetFWBeginTime { get { return (BetsTimeSelect && BetsTimeType == TimeType.TJSJ) ? FWBeginTime : ""; } }
            public string GetFWEndTime { get { return (BetsTimeSelect && BetsTimeType == TimeType.TJSJ) ? FWEndTime : ""; } }
            public string GetDJSEndTime { get { return (BetsTimeSelect && BetsTimeType == TimeType.DJS) ? DJSEndTime : ""; } }
            public StopBetsType GetEndType { get { return EndType; } }

            /// <summary>
            /// The play's keyed name, as PlayBase.Play and the play dictionaries spell it.
            /// </summary>
            public string Play { get { return PlayType + PlayName; } }

            /// <summary>
            /// The play as the scheme grid shows it, with the 任选 positions when there are any.
            /// </summary>
            public virtual string ViewPlay
            {
                get
                {
                    if (RXWZ.Count == 0)
                    {
                        return PlayType + "-" + PlayName;
                    }
                    return PlayType + "-" + PlayName + "(" + string.Join(",", RXWZ) + ")";
                }
            }

            /// <summary>
            /// One key per earlier draw the rule reads; the LS and TJ replays keep that many draws
            /// behind the first draw they replay.
            /// </summary>
            public string[] DataKeys
            {
                get
                {
                    string[] keys = new string[GetDataCount()];
                    for (int i = 0; i < keys.Length; i++)
                    {
                        keys[i] = (i + 1).ToString();
                    }
                    return keys;
                }
            }

            /// <summary>
            /// The same count as DataKeys, one character per earlier draw.
            /// </summary>
            public string DataString { get { return new string('0', GetDataCount()); } }

            /// <summary>
            /// How many draws before the one bet on the rule reads.
            /// </summary>
            protected virtual int GetDataCount()
            {
                return 1;
            }

            /// <summary>
            /// The bet codes for the draw after dataList[index] (the draws at index and after are
            /// the history), under key "0".
            /// </summary>
            public abstract Dictionary<string, BetsCode> CountNumber(BetsScheme betsScheme, List<OpenData> dataList, int index);

            /// <summary>
            /// Checks the type's own settings; a message names what is wrong, "" means they are
            /// complete.
            /// </summary>
            protected abstract string CheckValue();

            /// <summary>
            /// Key "0" with the play's codes for the numbers given per bet position (one list per
            /// position, or one list for them all). No number at all gives an empty code list.
            /// </summary>
            protected Dictionary<string, BetsCode> GetCodeDic(List<List<string>> numberList)
            {
                Dictionary<string, BetsCode> dictionary = new Dictionary<string, BetsCode>();
                bool isEmpty = true;
                foreach (List<string> numbers in numberList)
                {
                    isEmpty = isEmpty && (numbers.Count == 0);
                }
                dictionary["0"] = new BetsCode() { CodeList = isEmpty ? new List<string>() : GetCodeList(numberList) };
                return dictionary;
            }

            /// <summary>
            /// Before betting: the play must exist and the type's settings must be complete.
            /// </summary>
            public virtual bool CheckCount(BetsScheme betsScheme, ref string error)
            {
                string name = betsScheme.SchemeInfo.Name;
                if (BetCalculator.FindPlayByName(PlayType, PlayName) == null)
                {
                    error = "【" + name + "】的玩法【" + Play + "】不存在，请重新设置！";
                    return false;
                }
                return CheckOwnValue(betsScheme, ref error);
            }

            /// <summary>
            /// The type's settings: false with CheckValue's message, after the scheme's name, in error.
            /// </summary>
            protected bool CheckOwnValue(BetsScheme betsScheme, ref string error)
            {
                string message = CheckValue();
                if (message != "")
                {
                    error = "【" + betsScheme.SchemeInfo.Name + "】" + message;
                    return false;
                }
                return true;
            }

            /// <summary>
            /// The member schemes a combination scheme bets; a single scheme has none.
            /// </summary>
            public virtual List<string> GetZHFNNameList(BetsScheme betsScheme)
            {
                return new List<string>();
            }

            /// <summary>
            /// How many member schemes must hit for a combination scheme to count as a hit.
            /// </summary>
            public virtual List<int> GetZHFNZJList(BetsScheme betsScheme)
            {
                return ParseZJList("", GetZHFNNameList(betsScheme).Count);
            }

            /// <summary>
            /// After a draw is settled: moves the key's state in scheme.ZuKeyDic on. The state is the
            /// key's run (hits counted up from 1, misses down from -1) unless the type keeps another.
            /// </summary>
            public void CountZuKeyList(string zuKey, BetsScheme scheme, bool isWin)
            {
                object state = scheme.ZuKeyDic.ContainsKey(zuKey) ? scheme.ZuKeyDic[zuKey] : null;
                scheme.ZuKeyDic[zuKey] = GetNextZuKeyState(state, isWin);
            }

            protected virtual object GetNextZuKeyState(object state, bool isWin)
            {
                int run = (state is int) ? (int)state : 0;
                if (isWin)
                {
                    return (run > 0) ? (run + 1) : 1;
                }
                return (run < 0) ? (run - 1) : -1;
            }

            /// <summary>
            /// A newly bet key starts at multiplier round 0; keys already counted keep their round.
            /// </summary>
            public static void AddFNBTIndex(Dictionary<string, BetsCode> codeDic, Dictionary<string, int> btIndexDic)
            {
                foreach (string key in codeDic.Keys)
                {
                    if (!btIndexDic.ContainsKey(key))
                    {
                        btIndexDic[key] = 0;
                    }
                }
            }

            /// <summary>
            /// The draw part of a "key-expect" code key ("0-20240512001" gives "20240512001"), or ""
            /// for a key without one.
            /// </summary>
            public static string GetExpectZuKey(string key)
            {
                int index = key.LastIndexOf('-');
                return (index < 0) ? "" : key.Substring(index + 1);
            }

            /// <summary>
            /// "2" gives {2}, "1-3" gives {1,2,3}, "1,3" gives {1,3}; "" (or nothing readable) gives
            /// {all}.
            /// </summary>
            protected static List<int> ParseZJList(string value, int all)
            {
                List<int> list = new List<int>();
                foreach (string item in value.Replace("，", ",").Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
                {
                    string[] range = item.Split('-');
                    int begin;
                    int end;
                    if (!int.TryParse(range[0].Trim(), out begin) || !int.TryParse(range[range.Length - 1].Trim(), out end))
                    {
                        continue;
                    }
                    for (int i = begin; i <= end; i++)
                    {
                        if (!list.Contains(i))
                        {
                            list.Add(i);
                        }
                    }
                }
                if (list.Count == 0)
                {
                    list.Add(all);
                }
                return list;
            }

            /// <summary>
            /// The draw positions (1-based) the play bets on: the 任选 positions, else the play's own.
            /// </summary>
            protected List<int> GetPositions()
            {
                if (RXWZ.Count > 0)
                {
                    return RXWZ;
                }
                PlayBase play = BetCalculator.FindPlayByName(PlayType, PlayName);
                if ((play != null) && (play.IndexList != null) && (play.IndexList.Count > 0))
                {
                    return play.IndexList;
                }
                return new List<int>() { 1 };
            }

            /// <summary>
            /// True for the groups whose numbers are written with two digits and bet apart ("01 03"),
            /// as FilterCodeLists joins them.
            /// </summary>
            protected static bool IsTwoDigitGroup()
            {
                LotteryGroup group = AppState.ConfigurationState.Lottery.Group;
                return (group == LotteryGroup.GPPK10) || (group == LotteryGroup.PK6) || (group == LotteryGroup.GP11X5);
            }

            /// <summary>
            /// Every number the current lottery draws, written as its draws write them.
            /// </summary>
            protected static List<string> GetAllNumbers()
            {
                LotteryConfig lottery = AppState.ConfigurationState.Lottery;
                List<string> list = new List<string>();
                for (int i = lottery.Min; i <= lottery.Max; i++)
                {
                    list.Add(IsTwoDigitGroup() ? i.ToString("00") : i.ToString());
                }
                return list;
            }

            /// <summary>
            /// Numbers as the editors take them: "0,3,5", "03 05" or "035".
            /// </summary>
            protected static List<string> SplitNumbers(string value)
            {
                List<string> list = new List<string>();
                string text = value.Replace("，", ",").Replace(",", " ").Trim();
                if (text.Contains(" "))
                {
                    list.AddRange(text.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries));
                }
                else
                {
                    foreach (char c in text)
                    {
                        list.Add(c.ToString());
                    }
                }
                return list;
            }

            /// <summary>
            /// The number drawn at a 1-based position, or "" when the draw has no such position.
            /// </summary>
            protected static string GetCode(OpenData data, int position)
            {
                if ((position < 1) || (position > data.CodeList.Count))
                {
                    return "";
                }
                return data.CodeList[position - 1];
            }

            /// <summary>
            /// "开=投" pairs as the KMTM editors keep them ("3=1357"): opened value to numbers bet.
            /// </summary>
            protected static Dictionary<string, string> GetPairDic(List<string> pairList)
            {
                Dictionary<string, string> dictionary = new Dictionary<string, string>();
                foreach (string pair in pairList)
                {
                    int index = pair.IndexOf('=');
                    if (index > 0)
                    {
                        dictionary[pair.Substring(0, index).Trim()] = pair.Substring(index + 1);
                    }
                }
                return dictionary;
            }

            /// <summary>
            /// A combination scheme's codes: each member scheme, found by name, counts its own codes,
            /// kept under the member's name.
            /// </summary>
            protected static Dictionary<string, BetsCode> CountMemberNumber(List<string> nameList, BetsScheme betsScheme, List<OpenData> dataList, int index)
            {
                Dictionary<string, BetsCode> dictionary = new Dictionary<string, BetsCode>();
                foreach (string name in nameList)
                {
                    if (AppState.AccountData.SchemeDic.ContainsKey(name))
                    {
                        Scheme scheme = AppState.AccountData.SchemeDic[name];
                        foreach (KeyValuePair<string, BetsCode> pair in scheme.FNBaseInfo.CountNumber(betsScheme, dataList, index))
                        {
                            dictionary[(pair.Key == "0") ? name : (name + "_" + pair.Key)] = pair.Value;
                        }
                    }
                }
                return dictionary;
            }

            /// <summary>
            /// Members must exist and must not be combinations themselves.
            /// </summary>
            protected static bool CheckMember(List<string> nameList, BetsScheme betsScheme, ref string error)
            {
                string name = betsScheme.SchemeInfo.Name;
                foreach (string childName in nameList)
                {
                    if (!AppState.AccountData.SchemeDic.ContainsKey(childName))
                    {
                        error = "【" + name + "】方案列表中的【" + childName + "】不存在，请重新设置！";
                        return false;
                    }
                    if (AppState.AccountData.SchemeDic[childName].IsZHFN)
                    {
                        error = "【" + name + "】方案列表中的【" + childName + "】不能为组合方案类型！";
                        return false;
                    }
                }
                return true;
            }

            /// <summary>
            /// Shapes per-position numbers into the play's code list: a 复式/定位 play takes one code
            /// text per position ("135", or "01 03 05" in the two-digit groups, "*"
            /// for a position with none); a 龙虎/大小单双 play takes the symbols, a 和值 play its sums
            /// ("10 11") and a 组选复式 (组三, 组六, 组选120/24) play its numbers, each once; any other play takes
            /// each of its combinations made only of the numbers given for its positions.
            /// </summary>
            protected List<string> GetCodeList(List<List<string>> numberList)
            {
                List<string> list = new List<string>();
                string play = Play;
                int count = GetPositions().Count;
                if (BetCalculator.IsMultiplePlay(play))
                {
                    string separator = IsTwoDigitGroup() ? " " : "";
                    for (int i = 0; i < count; i++)
                    {
                        List<string> numbers = numberList[i % numberList.Count];
                        list.Add((numbers.Count == 0) ? "*" : string.Join(separator, numbers));
                    }
                    return list;
                }
                if (BetCalculator.IsDragonTigerPlay(play) || BetCalculator.IsGroupFixedTotalPlay(play) || play.Contains("大小单双") || play.Contains("涨跌") || play.Contains("和值"))
                {
                    foreach (List<string> numbers in numberList)
                    {
                        foreach (string number in numbers)
                        {
                            if (!list.Contains(number))
                            {
                                list.Add(number);
                            }
                        }
                    }
                    return list;
                }
                // A 直选 code is read position by position; a 组选 code, sorted, against all numbers.
                PlayBase playBase = BetCalculator.FindPlayByName(PlayType, PlayName);
                CombinaType type = BetCalculator.GetCombinaType(play);
                List<string> allList = new List<string>();
                foreach (List<string> numbers in numberList)
                {
                    allList.AddRange(numbers);
                }
                foreach (string code in BetCalculator.BuildCombinations(type, playBase.CodeCount, -1, -1))
                {
                    List<string> parts = SplitNumbers(code);
                    bool flag = true;
                    for (int i = 0; i < parts.Count; i++)
                    {
                        List<string> numbers = (type == CombinaType.ZX) ? numberList[i % numberList.Count] : allList;
                        if (!numbers.Contains(parts[i]))
                        {
                            flag = false;
                            break;
                        }
                    }
                    if (flag)
                    {
                        list.Add(code);
                    }
                }
                return list;
            }
        }
    }
}
