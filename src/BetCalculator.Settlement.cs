/*
 * Settles automatic betting plans against a drawn code list and supplies the lookups that
 * settlement needs. Play definitions come from AppState.PlayDic, keyed by lottery type, and
 * lottery and group settings come from AppState.ConfigurationState. SettlePlanAgainstCodes
 * walks every bet line of a plan and gets index lists from GetPlayIndexLists. It counts hits
 * through VerificationCode, rewrites each line with its mode and hit count, and then marks the
 * plan won, lost or cancelled. The other helpers shift issue numbers back by months, pick a
 * lottery type code and choose the separator used between bet numbers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.CodeDom.Compiler;
using Microsoft.VisualBasic.FileIO;
using Microsoft.CSharp;
using DE = System.DateTime;
using IP = System.IntPtr;
using CM = System.ConsoleModifiers;
using IO = System.IO;
internal partial class BetCalculator
{
    /// <summary>
    /// Reads the first six characters of the StripNonNumeric result as yy, MM and dd, moves that
    /// date back int_0 months and restarts the sequence part at 1, zero-padded to its old width.
    /// For example, a cleaned value of "250315012" from "250315-012" with int_0 = 1 gives
    /// "250215-001". Special lottery codes return an empty string. If parsing fails, the value text
    /// held at that point is returned.
    /// </summary>
    public static string ShiftIssueByMonths(string string_0, int int_0)
    {
        string text = "";
        try
        {
            string i = AppState.ConfigurationState.Lottery.ID;
            if (!IsSpecialLotteryCode(i))
            {
                string s = string_0.Contains("-") ? "-" : "";
                text = StripNonNumeric(string_0);
                DateTime t = new DateTime(Convert.ToInt32("20" + text.Substring(0, 2)), Convert.ToInt32(text.Substring(2, 2)), Convert.ToInt32(text.Substring(4, 2)));
                // The digits after the date set the width of the new sequence number; when the
                // width is 0 or 1, PadLeft still yields "1".
                int l = text.Length-6;
                text = t.AddMonths(int_0 * -1).ToString("yyMMdd") + s + "1".PadLeft(l, '0');
            }
        }
        catch
        {
        }
        return text;
    }

    /// <summary>
    /// Rules are tried in order and the first match wins, with 4 as the default. For example, code
    /// "MR11X5" gives 4 even when the name contains "11选5", because the code check comes first.
    /// </summary>
    public static int GetLotteryTypeCode(string string_0, string string_1)
    {
        int result = 4;
        if (string_0.Contains("360五分彩") || string_0.Contains("哈希3分彩") || string_0.Contains("哈希5分彩"))   result = 3;
        else if (string_0.Contains("分分") || string_0.Contains("一分") || string_0.Contains("博猫五分") || string_0.Contains("60") || string_0.Contains("30") || string_0.Contains("1分")) result = 4;
        else if (string_1 == "MR11X5" || string_1 == "BD11X5" || string_1 == "HENYJND11X5") result = 4;
        else if (string_0.Contains("11选5") && !string_0.Contains("博猫") && !string_0.Contains("乐利")) result = 2;
        else if (string_0.Contains("快三") && string_1 != "HJHJSK3" && string_1 != "HJHXGK3") result = 2;
        else if (string_1 == "XJSSC") result = 2;
        else if (string_1 == "XXLSSC") result = 4;
        return result;
    }
    /// <summary>
    /// Unlike FindPlayByName, this does not check for the key before indexing PlayDic.
    /// </summary>
    public static List<string> GetPlayNames(string string_0)
    {
        List<string> list = new List<string>();
        List<IntelligentPlanning.ConfigurationStatus.PlayBase> list_ = AppState.PlayDic[string_0];
        foreach (IntelligentPlanning.ConfigurationStatus.PlayBase playBase in list_)
        {
            list.Add(playBase.PlayName);
        }
        return list;
    }
    /// <summary>
    /// Returns the first play of type string_0 whose PlayName equals string_1, or null when the
    /// type or name is not found.
    /// </summary>
    public static IntelligentPlanning.ConfigurationStatus.PlayBase FindPlayByName(string string_0, string string_1)
    {
        IntelligentPlanning.ConfigurationStatus.PlayBase playBase = null;
        if (!AppState.PlayDic.ContainsKey(string_0))
        {
            return playBase;
        }
        List<IntelligentPlanning.ConfigurationStatus.PlayBase> list_ = AppState.PlayDic[string_0];
        foreach (IntelligentPlanning.ConfigurationStatus.PlayBase playBase2 in list_)
        {
            if (playBase2.PlayName == string_1)
            {
                playBase = playBase2;
                break;
            }
        }
        return playBase;
    }
    /// <summary>
    /// Matches the dictionary key concatenated with PlayName against string_0. The break leaves
    /// only the inner loop, so a match under a later key replaces an earlier one, and null means no
    /// match.
    /// </summary>
    public static IntelligentPlanning.ConfigurationStatus.PlayBase FindPlayByKeyedName(string string_0)
    {
        IntelligentPlanning.ConfigurationStatus.PlayBase playBase = null;
        foreach (string text in AppState.PlayDic.Keys)
        {
            List<IntelligentPlanning.ConfigurationStatus.PlayBase> list = AppState.PlayDic[text];
            foreach (IntelligentPlanning.ConfigurationStatus.PlayBase playBase2 in list)
            {
                if (text + playBase2.PlayName == string_0)
                {
                    playBase = playBase2;
                    break;
                }
            }
        }
        return playBase;
    }
    /// <summary>
    /// Defaults to a space. Groups other than the four checked below always keep the space.
    /// </summary>
    public static string GetNumberSeparator(string string_0)
    {
        string result = " ";
        if (AppState.ConfigurationState.Lottery.Group == IntelligentPlanning.ConfigurationStatus.LotteryGroup.GPSSC)
        {
            if (IsMultiplePlay(string_0))
            {
                result = "-";
            }
        }
        else if (AppState.ConfigurationState.Lottery.Group == IntelligentPlanning.ConfigurationStatus.LotteryGroup.GP11X5)
        {
            if (IsSingleEntryPlay(string_0))
            {
                result = ",";
            }
            else if (IsMultiplePlay(string_0))
            {
                result = "-";
            }
        }
        else if (AppState.ConfigurationState.Lottery.Group == IntelligentPlanning.ConfigurationStatus.LotteryGroup.GPPK10)
        {
            // Single-entry plays are tested before sum-value and multiple plays, so a play that
            // fits several checks takes the earlier separator.
            if (IsSingleEntryPlay(string_0))
            {
                result = ",";
            }
            else if (IsSumValuePlay(string_0))
            {
                result = " ";
            }
            else if (IsMultiplePlay(string_0))
            {
                result = "-";
            }
        }
        else if (AppState.ConfigurationState.Lottery.Group == IntelligentPlanning.ConfigurationStatus.LotteryGroup.PK6)
        {
            if (IsSingleEntryPlay(string_0))
            {
                result = ",";
            }
            else if (IsSumValuePlay(string_0))
            {
                result = " ";
            }
            else if (IsMultiplePlay(string_0))
            {
                result = "-";
            }
        }
        return result;
    }
    /// <summary>
    /// Gives one index list per position set. RenXuan single plays convert RXWZ, RenXuan multiple
    /// plays convert the bet numbers, and other plays use their fixed IndexList. An unknown play
    /// name leaves playBase null, so reading .Play throws.
    /// </summary>
    public static List<List<int>> GetPlayIndexLists(string string_0, string string_1, List<int> RXWZ, List<string> pBetsNumberList)
    {
        IntelligentPlanning.ConfigurationStatus.PlayBase playBase = FindPlayByName(string_0, string_1);
        string playName = playBase.Play;
        List<List<int>> list = new List<List<int>>();
        if (IsRenXuanSinglePlay(playName))
        {
            // An empty or null RXWZ returns an empty list, so no positions are checked.
            if (RXWZ != null && RXWZ.Count > 0)
            {
                list = playBase.ConvertRXDSWZList(RXWZ);
            }
        }
        else if (IsRenXuanMultiplePlay(playName))
        {
            if (pBetsNumberList != null)
            {
                list = playBase.ConvertRXFSWZList(pBetsNumberList);
            }
        }
        else
        {
            list.Add(playBase.IndexList);
        }
        return list;
    }
    /// <summary>
    /// Indexes are 1-based: index 1 picks pCodeList[0]. An index of 0 or one beyond the count
    /// throws.
    /// </summary>
    public static List<string> SelectCodesByIndex(List<string> pCodeList, List<int> pIndexList, string playName)
    {
        List<string> list = Enumerable.ToList<string>(pCodeList);
        List<string> list2 = new List<string>();
        foreach (int current in pIndexList)
        {
            list2.Add(list[current - 1]);
        }
        return list2;
    }
    /// <summary>
    /// Returns true when the plan's total hit count counts as a win under IsSelected. Each scheme
    /// entry's IsWin is reset first, so only entries matching a winning line are set true again.
    /// </summary>
    public static bool SettlePlanAgainstCodes(IntelligentPlanning.ConfigurationStatus.BetsScheme betsScheme_0, IntelligentPlanning.ConfigurationStatus.SCPlan scplan_0, List<string> pCodeList)
    {
        bool flag = false;
        bool result;
        try
        {
            if (betsScheme_0 != null)
            {
                foreach (string expectNo in betsScheme_0.dictionary_1.Keys)
                {
                    betsScheme_0.dictionary_1[expectNo].IsWin = false;
                }
            }
            int num = 0;
            double num2 = 0.0;
            string text = string.Empty;
            Dictionary<string, Dictionary<string, List<string>>> dictionary_ = scplan_0.Dictionary_0;
            List<string> list = new List<string>();
            foreach (string current in dictionary_.Keys)
            {
                Dictionary<string, List<string>> dictionary = dictionary_[current];
                foreach (string current2 in dictionary.Keys)
                {
                    List<string> list2 = dictionary[current2];
                    // Field 1 of the first line in each group holds the mode amount that the
                    // totals and VerificationCode use.
                    List<string> list3 = SplitWithPadding(list2[0], "|", -1);
                    List<string> pNumberList = scplan_0.GetPTNumberList(list2);
                    List<List<int>> indexList = BetCalculator.GetPlayIndexLists(scplan_0.PlayType, scplan_0.PlayName, scplan_0.RXWZ, pNumberList);
                    string pMode = list3[1];
                    // VerificationCode may change pMode, and it overwrites text on every call, so
                    // only the last line's ext decides the cancellation check below.
                    int num3 = BetCalculator.VerificationCode(scplan_0.Play, indexList, pCodeList, pNumberList, ref pMode, out text);
                    if (AppState.PrizeService.CSNum != 0.0)
                    {
                        // A nonzero CSNum scales the written mode by (1 - CSNum). For example,
                        // with CSNum 0.1, a mode of 2 is written as FormatNumber(1.8).
                        pMode = FormatNumber(Convert.ToDouble(pMode) * (1.0 - AppState.PrizeService.CSNum), true);
                    }
                    if (num3 > 0)
                    {
                        num += num3;
                        // The total uses the unscaled mode from list3[1] multiplied by the issue's
                        // AutoTimes, not the adjusted pMode.
                        num2 += Convert.ToDouble(list3[1]) * scplan_0.AutoTimes(current2, true);
                        if (betsScheme_0 != null && betsScheme_0.dictionary_1.ContainsKey(current2))
                        {
                            betsScheme_0.dictionary_1[current2].IsWin = IsSelected(num3, scplan_0.Play, scplan_0.RXZJList);
                        }
                    }
                    foreach (string current3 in list2)
                    {
                        List<string> list5 = SplitWithPadding(current3, "|", -1);
                        list5[1] = pMode;
                        // Every line of the group gets the same mode and hit count appended as a
                        // new last field.
                        list5.Add(num3.ToString());
                        list.Add(JoinStrings(list5, "|"));
                    }
                }
            }
            // On the "撤" marker the plan is cleared to zero amounts and flagged IsCancel,
            // NumberList is left unchanged, and false is returned.
            if ("撤".Equals(text))
            {
                scplan_0.IsCancel = true;
                scplan_0.AutoTotalMode = 0.0;
                scplan_0.Money = 0.0;
                scplan_0.State = text;
                scplan_0.Gain = 0.0;
                scplan_0.State = text;
                result = false;
            }
            else
            {
                scplan_0.NumberList = list;
                scplan_0.AutoWinCount = num;
                scplan_0.AutoTotalMode = num2;
                flag = IsSelected(num, scplan_0.Play, scplan_0.RXZJList);
                scplan_0.IsWin = flag;
                scplan_0.State = scplan_0.AlreadLottery;
                result = flag;
            }
        }
        catch
        {
            // Any exception returns flag, which is still false unless the failure came after
            // IsSelected was evaluated.
            result = flag;
        }
        return result;
    }
    /// <summary>
    /// Calls the full overload and discards the state and per-item counts it produces.
    /// </summary>
    public static int VerificationCode(string playName, List<List<int>> indexList, List<string> pCodeList, List<string> pNumberList, ref string pMode, out string ext)
    {
        string state;
        Dictionary<string, int> counts;
        return VerificationCode(playName, indexList, pCodeList, pNumberList, ref pMode, out state, out ext, out counts);
    }
}
