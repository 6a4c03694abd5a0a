/*
 * Counts how many bets a set of entered codes makes for the current lottery group and play name,
 * and supplies the helpers that count needs: substring tests on play names, code-combination
 * building, code splitting and joining, number and percent formatting, and next-draw arithmetic.
 * Nearly every method branches on AppState.ConfigurationState.Lottery.Group, so that
 * configuration must be loaded before any call. GetBetsCodeCount is the hub: it resolves the play
 * with FindPlayByKeyedName, classifies the name with the Is…Play predicates, then counts by
 * products, combinations, lookup tables or distinctness checks. Play names are matched by
 * substring, so one name can satisfy several predicates and the order of the tests decides the
 * branch.
 */
using IntelligentPlanning;
using Microsoft.VisualBasic.CompilerServices;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Management;
using System.Text.RegularExpressions;

internal partial class BetCalculator
{
    /// <summary>
    /// When set, GetNextExpect returns this value for any input other than the value itself, so it
    /// takes precedence over the computed next draw.
    /// </summary>
    public static string NextExpect { get; set; }

    /// <summary>
    /// Collapses the characters into dictionary keys, so the key count equals the length only when
    /// no character repeats; an empty string gives 0 == 0 and counts as all distinct.
    /// </summary>
    public static bool HasAllDistinctChars(string string_0)
    {
        Dictionary<string, string> dictionary = new Dictionary<string, string>();
        for (int i = 0; i < string_0.Length; i++)
        {
            dictionary[string_0[i].ToString()] = "";
        }
        return dictionary.Count == string_0.Length;
    }

    /// <summary>
    /// Same key-collapsing as HasAllDistinctChars, but true only when exactly one distinct
    /// character exists: "777" gives true, while an empty string gives false.
    /// </summary>
    public static bool HasSingleDistinctChar(string string_0)
    {
        Dictionary<string, string> dictionary = new Dictionary<string, string>();
        for (int i = 0; i < string_0.Length; i++)
        {
            dictionary[string_0[i].ToString()] = "";
        }
        return dictionary.Count == 1;
    }

    /// <summary>
    /// Order-independent key for a code: the one-character pieces from ToCharStringList are sorted
    /// as strings and joined, so "312" and "231" both become "123" and permutations share one key.
    /// </summary>
    public static string SortedDigitKey(string string_0)
    {
        List<string> list = ToCharStringList(string_0);
        list.Sort();
        return ConcatStrings(list);
    }

    /// <summary>
    /// Returns the codes for a combination type over int_0 positions with values int_1 to int_2;
    /// passing -1 for either bound takes the current lottery's Min or Max. Z3, Z6 and HHZX first
    /// build the full ZX set and then reduce it to sorted keys, so their cost follows the ZX set
    /// size, which is the range size raised to int_0. A type with no case returns an empty list.
    /// </summary>
    public static List<string> BuildCombinations(ConfigurationStatus.CombinaType combinaType_0, int int_0, int int_1 = -1, int int_2 = -1)
    {
        if (int_1 == -1)
        {
            int_1 = AppState.ConfigurationState.Lottery.Min;
        }
        if (int_2 == -1)
        {
            int_2 = AppState.ConfigurationState.Lottery.Max;
        }
        List<string> list = new List<string>();
        switch (combinaType_0)
        {
            case ConfigurationStatus.CombinaType.ZX:
                // Builds one identical value list per position and hands them to
                // BuildCartesianProduct; with int_0 = 2 and a 0–9 range there are two lists of ten
                // values each.
                List<List<string>> list2 = new List<List<string>>();
                for (int i = 0; i < int_0; i++)
                {
                    List<string> list3 = new List<string>();
                    for (int j = int_1; j <= int_2; j++)
                    {
                        list3.Add(j.ToString());
                    }
                    list2.Add(list3);
                }
                BuildCartesianProduct(ref list, list2);
                break;
            // Each ZX code is reduced to its sorted key, and a key is kept once and only when
            // HasExactlyTwoDistinctChars accepts it, so "001", "010" and "100" all collapse into
            // the single entry "001".
            case ConfigurationStatus.CombinaType.Z3:
                foreach (string text2 in BuildCombinations(ConfigurationStatus.CombinaType.ZX, int_0, int_1, int_2))
                {
                    string text3 = SortedDigitKey(text2);
                    if (!list.Contains(text3) && HasExactlyTwoDistinctChars(text3))
                    {
                        list.Add(text3);
                    }
                }
                break;
            // Keeps sorted keys whose characters are all different, so "123", "213" and "321"
            // collapse into one entry "123", and any code with a repeated character is dropped.
            case ConfigurationStatus.CombinaType.Z6:
                foreach (string text4 in BuildCombinations(ConfigurationStatus.CombinaType.ZX, int_0, int_1, int_2))
                {
                    string text5 = SortedDigitKey(text4);
                    if (!list.Contains(text5) && HasAllDistinctChars(text5))
                    {
                        list.Add(text5);
                    }
                }
                break;
            // Builds the plain value list once and lets GetCodeCombinations choose int_0 of its
            // values; for the 11X5 and PK10 groups the values pass through FormatCodeList first.
            case ConfigurationStatus.CombinaType.PX:
                {
                    List<string> list4 = new List<string>();
                    for (int k = int_1; k <= int_2; k++)
                    {
                        list4.Add(k.ToString());
                    }
                    if (AppState.ConfigurationState.Lottery.Group == ConfigurationStatus.LotteryGroup.GP11X5)
                    {
                        list4 = FormatCodeList(list4);
                    }
                    else if (AppState.ConfigurationState.Lottery.Group == ConfigurationStatus.LotteryGroup.GPPK10)
                    {
                        list4 = FormatCodeList(list4);
                    }
                    list = GetCodeCombinations(list4, int_0, "");
                    break;
                }
            // Drops codes made of one repeated character such as "555", then keeps each remaining
            // sorted key once, so keys with two distinct characters and keys with all-distinct
            // characters both remain.
            case ConfigurationStatus.CombinaType.HHZX:
                foreach (string text6 in BuildCombinations(ConfigurationStatus.CombinaType.ZX, int_0, int_1, int_2))
                {
                    if (!HasSingleDistinctChar(text6))
                    {
                        string text7 = SortedDigitKey(text6);
                        if (!list.Contains(text7))
                        {
                            list.Add(text7);
                        }
                    }
                }
                break;
            // Like ZX, but each value goes through ToTwoDigits and the per-position lists are
            // combined by BuildCartesianProductJoined with a space as separator.
            case ConfigurationStatus.CombinaType.ZXDS11X5:
                {
                    List<List<string>> list5 = new List<List<string>>();
                    for (int m = 0; m < int_0; m++)
                    {
                        List<string> list6 = new List<string>();
                        for (int n = int_1; n <= int_2; n++)
                        {
                            string item = ToTwoDigits((object)n);
                            list6.Add(item);
                        }
                        list5.Add(list6);
                    }
                    BuildCartesianProductJoined(ref list, list5, " ");
                    break;
                }
        }
        return list;
    }

    public static string FormatPercent(object object_0, object object_1, string string_0 = "%", int int_0 = 2)
    {
        if (Convert.ToDouble(object_1) == 0.0)
        {
            string text = "0";
            return text + string_0;
        }
        double num2 = Convert.ToDouble(object_0) / Convert.ToDouble(object_1);
        return Math.Round(num2 * 100.0, int_0) + string_0;
    }

    /// <summary>
    /// Reads the VolumeSerialNumber property of the C: logical disk through WMI; Get() loads the
    /// object before the property is read, and a missing drive or WMI error surfaces as an
    /// exception to the caller.
    /// </summary>
    public static string GetDiskSerialNumber()
    {
        ManagementObject managementObject = new ManagementObject("win32_logicaldisk.deviceid=\"c:\"");
        managementObject.Get();
        return ((ManagementBaseObject)managementObject)["VolumeSerialNumber"].ToString();
    }

    /// <summary>
    /// Round-trips through FormatNumber with three decimals, so 2.34567 becomes "2.346" and then
    /// 2.346; the string is parsed back with the current culture.
    /// </summary>
    public static double FormatNumberAsDouble(double double_0)
    {
        return Convert.ToDouble(FormatNumber(double_0, true));
    }

    /// <summary>
    /// With bool_0 false, or for zero, the value is rounded to a whole number with Math.Round's
    /// banker's rounding, so 2.5 gives "2"; otherwise it is fixed to three decimals, so 1.2 gives
    /// "1.200". If formatting throws, the plain ToString result is returned.
    /// </summary>
    public static string FormatNumber(double double_0, bool bool_0 = false)
    {
        string result = double_0.ToString();
        try
        {
            result = ((double_0 == 0.0 || !bool_0) ? Math.Round(double_0, 0).ToString() : double_0.ToString("0.000"));
        }
        catch
        {
        }
        return result;
    }

    /// <summary>
    /// Returns the text between the first string_1 found at or after int_0 and the next string_2
    /// after it; an empty string_2 takes everything to the end. Any exception, such as the negative
    /// length produced when string_2 is absent, is swallowed and an empty string is returned.
    /// </summary>
    public static string ExtractBetween(string string_0, string string_1, string string_2, int int_0 = 0)
    {
        string result = "";
        try
        {
            if (string_0 != "" && string_0.Contains(string_1))
            {
                int num = string_1.Replace("\"", "-").Replace("\\", "-").Length;
                int num2 = string_0.IndexOf(string_1, int_0) + num;
                int num3 = string_0.IndexOf(string_2, num2);
                if (string_2 == "")
                {
                    num3 = string_0.Length;
                }
                // Example: string_0 "a[xy]b", string_1 "[" and string_2 "]" give start 2, end 4
                // and the result "xy".
                result = string_0.Substring(num2, num3 - num2);
            }
        }
        catch
        {
        }
        return result;
    }

    /// <summary>
    /// True only in the GPPK10 group for names containing "和值"; every other group returns false.
    /// </summary>
    public static bool IsSumValuePlay(string string_0)
    {
        if (AppState.ConfigurationState.Lottery.Group == ConfigurationStatus.LotteryGroup.CQ)
        {
            return false;
        }
        if (AppState.ConfigurationState.Lottery.Group == ConfigurationStatus.LotteryGroup.GP11X5)
        {
            return false;
        }
        if (AppState.ConfigurationState.Lottery.Group == ConfigurationStatus.LotteryGroup.GPPK10)
        {
            if (string_0.Contains("和值"))
            {
                return true;
            }
            return false;
        }
        return false;
    }

    /// <summary>
    /// Decides whether a play takes one code group per position. In CQ, names that
    /// IsGroupFixedTotalPlay accepts are excluded first, so such a "复式" name still returns false;
    /// in 11X5, PK10 and PK6 a "复式" name or the exact position-fixed name is enough. Any other
    /// group returns false.
    /// </summary>
    public static bool IsMultiplePlay(string playName)
    {
        if (AppState.ConfigurationState.Lottery.Group == ConfigurationStatus.LotteryGroup.CQ)
        {
            if (IsGroupFixedTotalPlay(playName)) return false;
            if (playName.Contains("复式")) return true;
            if (IsPositionFixedPlay(playName)) return true;
            return false;
        }
        if (AppState.ConfigurationState.Lottery.Group == ConfigurationStatus.LotteryGroup.GP11X5)
        {
            if (playName.Contains("复式")) return true;
            if (IsPositionFixedPlay(playName)) return true;
            return false;
        }
        if (AppState.ConfigurationState.Lottery.Group == ConfigurationStatus.LotteryGroup.GPPK10)
        {
            if (playName.Contains("复式")) return true;
            if (IsPositionFixedPlay(playName)) return true;
            return false;
        }
        if (AppState.ConfigurationState.Lottery.Group == ConfigurationStatus.LotteryGroup.PK6)
        {
            if (playName.Contains("复式")) return true;
            if (IsPositionFixedPlay(playName)) return true;
            return false;
        }
        return false;
    }

    /// <summary>
    /// Matches "单式" anywhere in the name, in every lottery group.
    /// </summary>
    public static bool IsSingleEntryPlay(string string_0)
    {
        return string_0.Contains("单式");
    }

    /// <summary>
    /// Only CQ plays can match; the test is any occurrence of "任" in the name.
    /// </summary>
    public static bool IsAnyPositionPlay(string string_0)
    {
        if (AppState.ConfigurationState.Lottery.Group != ConfigurationStatus.LotteryGroup.CQ)
        {
            return false;
        }
        return string_0.Contains("任");
    }

    /// <summary>
    /// Splits CQ "任" plays into two disjoint sets: single entry here when IsMultiplePlay is false,
    /// and multiple in IsRenXuanMultiplePlay when it is true.
    /// </summary>
    public static bool IsRenXuanSinglePlay(string string_0)
    {
        if (AppState.ConfigurationState.Lottery.Group != ConfigurationStatus.LotteryGroup.CQ)
        {
            return false;
        }
        if (string_0.Contains("任"))
        {
            return !IsMultiplePlay(string_0);
        }
        return false;
    }

    public static bool IsRenXuanMultiplePlay(string string_0)
    {
        if (AppState.ConfigurationState.Lottery.Group != ConfigurationStatus.LotteryGroup.CQ)
        {
            return false;
        }
        if (string_0.Contains("任"))
        {
            return IsMultiplePlay(string_0);
        }
        return false;
    }

    /// <summary>
    /// A group play counts here when its name contains "复式" or one of the codes HasFactorialCode
    /// searches for.
    /// </summary>
    public static bool IsGroupFixedTotalPlay(string string_0)
    {
        if (IsGroupPlay(string_0))
        {
            if (!string_0.Contains("复式"))
            {
                return HasFactorialCode(string_0);
            }
            return true;
        }
        return false;
    }

    public static bool IsGroupSingleEntryPlay(string string_0)
    {
        if (IsGroupPlay(string_0))
        {
            return string_0.Contains("单式");
        }
        return false;
    }

    /// <summary>
    /// Exact match on the whole name, unlike the substring tests around it.
    /// </summary>
    public static bool IsPositionFixedPlay(string string_0)
    {
        return (string_0 == "定位胆定位胆");
    }

    public static bool IsDragonTigerPlay(string string_0)
    {
        if (AppState.ConfigurationState.Lottery.Group != ConfigurationStatus.LotteryGroup.CQ)
        {
            return false;
        }
        return string_0.Contains("龙虎");
    }

    public static bool IsUnorderedPlay(string string_0)
    {
        if (AppState.ConfigurationState.Lottery.Group != ConfigurationStatus.LotteryGroup.CQ)
        {
            return false;
        }
        return string_0.Contains("不定位");
    }

    /// <summary>
    /// Defaults to 1 when neither "二码" nor "三码" appears; "二码" wins if both appear.
    /// </summary>
    public static int GetCodeCountFromPlay(string string_0)
    {
        int result = 1;
        if (string_0.Contains("二码"))
        {
            result = 2;
        }
        else if (string_0.Contains("三码"))
        {
            result = 3;
        }
        return result;
    }

    public static bool IsGroupThreePlay(string string_0)
    {
        return string_0.Contains("组三");
    }

    public static bool IsGroupSixPlay(string string_0)
    {
        return string_0.Contains("组六");
    }

    /// <summary>
    /// Accepts "组选" names except those that also contain "包胆" or "组选和值".
    /// </summary>
    public static bool IsGroupPlainPlay(string string_0)
    {
        if (string_0.Contains("组选") && !string_0.Contains("包胆"))
        {
            return !string_0.Contains("组选和值");
        }
        return false;
    }

    /// <summary>
    /// Plain substring search, so any name containing "120" or "24" anywhere matches, including
    /// longer numbers that contain either.
    /// </summary>
    public static bool HasFactorialCode(string string_0)
    {
        List<string> list = new List<string> { "120", "24" };
        foreach (string item in list)
        {
            if (string_0.Contains(item))
            {
                return true;
            }
        }
        return false;
    }

    public static bool IsGroupPlay(string string_0)
    {
        if (!IsGroupThreePlay(string_0) && !IsGroupSixPlay(string_0))
        {
            return IsGroupPlainPlay(string_0);
        }
        return true;
    }

    public static bool IsMixedGroupPlay(string string_0)
    {
        if (AppState.ConfigurationState.Lottery.Group != ConfigurationStatus.LotteryGroup.CQ)
        {
            return false;
        }
        return string_0.Contains("混合组选");
    }

    /// <summary>
    /// Turns raw code text into the bet string for a play. PK10 multiple plays pass through
    /// unchanged. Otherwise the text is trimmed, ReplaceNonDigits swaps non-digits for spaces
    /// (string_2 is passed along), and when no space remains the text is expanded: a multiple play
    /// repeats it once per position in playBase.IndexList, any other play is split by
    /// InsertSeparatorEvery. The pieces are rejoined with the play's separator. VB CompareString
    /// treats null as empty, so null and "" both return "".
    /// </summary>
    public static string FormatBetContent(string string_0, string string_1, string string_2 = "")
    {
        string text = "";
        if (AppState.ConfigurationState.Lottery.Group == ConfigurationStatus.LotteryGroup.GPPK10 && IsMultiplePlay(string_1))
        {
            text = string_0;
        }
        else if (Operators.CompareString(string_0, null, false) != 0 && Operators.CompareString(string_0.ToString(), "", false) != 0)
        {
            string text2 = string_0.Trim();
            text2 = ReplaceNonDigits(text2, " ", string_2).Trim();
            // The multiple-play branch reads playBase.IndexList, so it requires
            // FindPlayByKeyedName to find the play.
            ConfigurationStatus.PlayBase playBase = FindPlayByKeyedName(string_1);
            string playChar = playBase?.PlayChar;
            if (!text2.Contains(" "))
            {
                if (IsMultiplePlay(string_1))
                {
                    // Example: "135" for a play with three positions becomes "135 135 135", one
                    // copy per position.
                    List<string> list = new List<string>();
                    for (int i = 0; i < playBase.IndexList.Count; i++)
                    {
                        list.Add(text2);
                    }
                    text2 = JoinStrings(list, " ");
                }
                else
                {
                    text2 = InsertSeparatorEvery(text2, " ", -1);
                }
            }
            List<string> pNumberList = SplitWithPadding(text2, " ", -1);
            text = JoinBetCodes(pNumberList, string_1);
        }
        return text;
    }

    /// <summary>
    /// Joins with the separator GetNumberSeparator picks for the play; SplitBetCodes splits with
    /// the same separator.
    /// </summary>
    public static string JoinBetCodes(List<string> pNumberList, string string_0)
    {
        string splitChar = GetNumberSeparator(string_0);
        return JoinStrings(pNumberList, splitChar);
    }

    public static List<string> SplitBetCodes(string string_0, string string_1)
    {
        string text = GetNumberSeparator(string_1);
        return SplitWithPadding(string_0, text, -1);
    }

    /// <summary>
    /// Returns the number of bets pCodeList makes for playName under the current group; an empty
    /// list returns 0 and several invalid shapes return 0 or -1. num is the play's position count
    /// from playBase.IndexList. The CQ branch also applies 任 and 包胆 adjustments after its main
    /// count.
    /// </summary>
    public static int GetBetsCodeCount(List<string> pCodeList, string playName, List<int> numberOfDigits)
    {
        BetCounter counter = new BetCounter();
        if (Enumerable.Count<string>((IEnumerable<string>)pCodeList) == 0)
        {
            return 0;
        }
        // playBase is dereferenced below without a null check, so playName must resolve to a known
        // play.
        ConfigurationStatus.PlayBase playBase = FindPlayByKeyedName(playName);
        // Starting at -1 means any branch that sets nothing returns -1.
        counter.num = -1;
        int num = playBase.IndexList.Count;
        // num2 is the number of positions a 任 multiple play must supply: 5, or 4 when
        // AppState.PrizeService.IsSupportTenThousand rejects this lottery type and play.
        int num2 = 5;
        if (!AppState.PrizeService.IsSupportTenThousand(AppState.ConfigurationState.Lottery.Type, playName) && playName.Contains("任"))
        {
            num2 = 4;
        }
        if (AppState.ConfigurationState.Lottery.Group == ConfigurationStatus.LotteryGroup.CQ)
        {
            // CQ multiple plays: each list entry is one position and its length is taken as the
            // number of digits chosen there.
            if (!(!IsMultiplePlay(playName)))
            {
                if (pCodeList.Count == 0)
                {
                    counter.num = 0;
                }
                else if (IsPositionFixedPlay(playName))
                {
                    // Position-fixed: every chosen digit is one bet and "*" marks an empty
                    // position, so "13", "*", "5" give 2 + 0 + 1 = 3.
                    counter.num = 0;
                    foreach (string pCode in pCodeList)
                    {
                        if (pCode != "*")
                        {
                            counter.num += pCode.Length;
                        }
                    }
                }
                else
                {
                    List<List<string>> list = new List<List<string>>();
                    // A 任 multiple play must supply exactly num2 positions or it returns 0; the
                    // list is then reshaped by playBase.GetRXFSCodeList and ConvertRXFSCodeList
                    // into several position groups that are counted separately.
                    if (IsRenXuanMultiplePlay(playName))
                    {
                        if (pCodeList.Count != num2)
                        {
                            return 0;
                        }
                        pCodeList = playBase.GetRXFSCodeList(pCodeList);
                        list = playBase.ConvertRXFSCodeList(pCodeList);
                    }
                    else
                    {
                        list.Add(pCodeList);
                    }
                    // Fewer positions than the play needs gives 0 bets.
                    if (pCodeList.Count < num)
                    {
                        return 0;
                    }
                    counter.num = 0;
                    // Bets per group are the product of the digit counts across its positions,
                    // summed over groups; "12", "345", "6" give 2 × 3 × 1 = 6.
                    foreach (List<string> item in list)
                    {
                        int num3 = 1;
                        foreach (string item2 in item)
                        {
                            num3 *= item2.Length;
                        }
                        counter.num += num3;
                    }
                }
            }
            else if (!(!IsGroupFixedTotalPlay(playName)))
            {
                // Group-three: n chosen codes give n × (n − 1) bets, allowed for num − 1 up to 10
                // codes, so 4 codes give 12; outside that range the count stays -1.
                if (IsGroupThreePlay(playName))
                {
                    if (pCodeList.Count >= num - 1 && pCodeList.Count <= 10)
                    {
                        counter.num = pCodeList.Count * (pCodeList.Count - 1);
                    }
                }
                else if ((IsGroupSixPlay(playName) || IsGroupPlainPlay(playName)) && pCodeList.Count >= num && pCodeList.Count <= 10)
                {
                    // Group-six and plain group: the count is the number of num-sized combinations
                    // GetCodeCombinations returns, allowed for num up to 10 codes.
                    counter.num = GetCodeCombinations(pCodeList, num, "").Count;
                }
            }
            else if (playName.Contains("二") && playName.Contains("大小单双"))
            {
                // Restarts from 0 and hands each code to counter.AddBigSmallOddEvenCount; the
                // total is read back from counter.num.
                counter.num = 0;
                pCodeList.ForEach(counter.AddBigSmallOddEvenCount);
            }
            else if (IsUnorderedPlay(playName))
            {
                // Unordered plays: with one code per bet each code is a bet, otherwise bets are
                // the combinations of num4 codes; fewer codes than num4 leaves -1.
                int num4 = GetCodeCountFromPlay(playName);
                if (pCodeList.Count >= num4)
                {
                    if (num4 == 1)
                    {
                        counter.num = pCodeList.Count;
                    }
                    else
                    {
                        counter.num = GetCodeCombinations(pCodeList, num4, "").Count;
                    }
                }
            }
            else
            {
                // Any other CQ play gives one bet per code.
                counter.num = pCodeList.Count;
            }
            // For 任 single-entry plays with chosen positions, the count is multiplied by the
            // number of position sets ConvertRXDSWZList returns; a null result gives 0.
            if (IsRenXuanSinglePlay(playName) && numberOfDigits != null && numberOfDigits.Count > 0)
            {
                List<List<int>> list2 = playBase.ConvertRXDSWZList(numberOfDigits);
                counter.num = ((list2 != null) ? (counter.num * list2.Count) : 0);
            }
            else if (playName.Contains("组选包胆"))
            {
                // 包胆 group plays replace the count with a constant for the 二 and 三 forms.
                if (playName.Contains("二"))
                {
                    counter.num = 9;
                }
                else if (playName.Contains("三"))
                {
                    counter.num = 54;
                }
            }
            // 任 sum plays: numberOfDigits holds the chosen positions and needs at least 2 (任二) or
            // 3 (任三), else -1. num5 becomes C(positions, size), so 4 positions under 任三 give 4.
            // Each code is parsed as an integer index into the matching table and the entry times
            // num5 is added; an unparsable code, or an index outside the table that
            // ElementAtOrDefault reads as 0, adds nothing.
            if (playName.Contains("任") && playName.Contains("和值"))
            {
                int num5 = (numberOfDigits == null) ? 0 : numberOfDigits.Count();
                int num6 = 2;
                if (playName.Contains("任三"))
                {
                    num6 = 3;
                }
                if (num5 < num6)
                {
                    return -1;
                }
                num5 = Combination(numberOfDigits.Count(), num6);
                if (pCodeList.Count > 0)
                {
                    counter.num = 0;
                }
                List<int> list3 = new List<int>();
                if (playName.Contains("任二直选"))
                {
                    list3 = new List<int>
                    {
                        1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 9, 8, 7, 6, 5, 4,
                        3, 2, 1
                    };
                }
                else if (playName.Contains("任三直选"))
                {
                    list3 = new List<int>
                    {
                        1, 3, 6, 10, 15, 21, 28, 36, 45, 55, 63, 69, 73, 75, 75, 73,
                        69, 63, 55, 45, 36, 28, 21, 15, 10, 6, 3, 1
                    };
                }
                else if (playName.Contains("任二组选"))
                {
                    list3 = new List<int>
                    {
                        0, 1, 1, 2, 2, 3, 3, 4, 4, 5, 4, 4, 3, 3, 2, 2,
                        1, 1
                    };
                }
                else if (playName.Contains("任三组选"))
                {
                    list3 = new List<int>
                    {
                        0, 1, 2, 2, 4, 5, 6, 8, 10, 11, 13, 14, 14, 15, 15, 14,
                        14, 13, 11, 10, 8, 6, 5, 4, 2, 2, 1
                    };
                }
                // Example: under 任二直选 with three positions, num5 = C(3, 2) = 3 and code "4" reads
                // entry 5, adding 15.
                foreach (string item3 in pCodeList)
                {
                    if (int.TryParse(item3, out int num7))
                    {
                        int num8 = list3.ElementAtOrDefault(num7);
                        if (num8 > 0)
                        {
                            counter.num += num8 * num5;
                        }
                    }
                }
            }
        }
        else if (AppState.ConfigurationState.Lottery.Group == ConfigurationStatus.LotteryGroup.GP11X5)
        {
            // 11X5 position-fixed: codes within a position are space-separated, so each position
            // adds its number of split pieces ("01 05" adds 2) and "*" positions add nothing; both
            // inner branches count the same way.
            if (playName.Contains("定位胆"))
            {
                if (playName.Contains("第一位") || playName.Contains("第二位") || playName.Contains("第三位") || playName.Contains("第四位") || playName.Contains("第五位"))
                {
                    counter.num = 0;
                    foreach (string pCode2 in pCodeList)
                    {
                        if (pCode2 != "*")
                        {
                            counter.num += pCode2.Trim().Split(' ').Length;
                        }
                    }
                }
                else
                {
                    counter.num = 0;
                    foreach (string pCode3 in pCodeList)
                    {
                        if (pCode3 != "*")
                        {
                            counter.num += pCode3.Trim().Split(' ').Length;
                        }
                    }
                }
            }
            else if (IsSingleEntryPlay(playName))
            {
                counter.num = pCodeList.Count;
            }
            else if (IsMultiplePlay(playName))
            {
                // 11X5 multiple: the number of playBase.CodeCount-sized combinations from the
                // codes, or 0 when fewer codes than CodeCount are given.
                counter.num = ((playBase.CodeCount <= pCodeList.Count) ? GetCodeCombinations(pCodeList, playBase.CodeCount, "").Count : 0);
            }
        }
        else if (AppState.ConfigurationState.Lottery.Group == ConfigurationStatus.LotteryGroup.GPPK10)
        {
            // Applies only when AppInfo.Biaoshi is "FENRIFEN": counter becomes the plan counter's
            // Owner with num reset to 0, each code goes to planCounter.AddSumValueCount with
            // betCountMap set, and the result is read from counter.num.
            if (playName.Contains("猜前二和值") && AppInfo.Biaoshi.Equals("FENRIFEN"))
            {
                PlanCounter planCounter = new PlanCounter();
                planCounter.Owner = counter;
                planCounter.Owner.num = 0;
                planCounter.betCountMap = new Dictionary<string, int>
                {
                    { "3", 1 },
                    { "4", 1 },
                    { "5", 2 },
                    { "6", 2 },
                    { "7", 3 },
                    { "8", 3 },
                    { "9", 4 },
                    { "10", 4 },
                    { "11", 5 },
                    { "12", 4 },
                    { "13", 4 },
                    { "14", 3 },
                    { "15", 3 },
                    { "16", 2 },
                    { "17", 2 },
                    { "18", 1 },
                    { "19", 1 }
                };
                pCodeList.ForEach(planCounter.AddSumValueCount);
            }
            else if (IsSingleEntryPlay(playName))
            {
                counter.num = pCodeList.Count;
            }
            else if (!IsMultiplePlay(playName))
            {
                // Non-multiple PK10 plays give one bet per code whether or not IsSumValuePlay
                // matches.
                counter.num = (IsSumValuePlay(playName) ? pCodeList.Count : pCodeList.Count);
            }
            else if (pCodeList.Count == 0)
            {
                counter.num = 0;
            }
            else if (IsPositionFixedPlay(playName))
            {
                counter.num = 0;
                foreach (string pCode4 in pCodeList)
                {
                    if (pCode4 != "*")
                    {
                        counter.num += pCode4.Trim().Split(' ').Length;
                    }
                }
            }
            else if (pCodeList.Count >= num)
            {
                // PK10 multiple: each position's space-separated codes are combined by
                // BuildCartesianProduct, and each product string is read in two-character slices;
                // it counts as a bet only when no slice repeats. With at least num positions the
                // count starts from 0; fewer leaves -1.
                List<List<string>> list4 = new List<List<string>>();
                foreach (string pCode5 in pCodeList)
                {
                    list4.Add(SplitWithPadding(pCode5, " ", -1));
                }
                List<string> list5 = new List<string>();
                BuildCartesianProduct(ref list5, list4);
                counter.num = 0;
                foreach (string item4 in list5)
                {
                    Dictionary<string, string> dictionary = new Dictionary<string, string>();
                    bool hasDuplicate = false;
                    for (int i = 0; i < item4.Length; i += 2)
                    {
                        // A trailing single character is taken as a short slice rather than
                        // reading past the end.
                        string text = ((i + 2 <= item4.Length) ? item4.Substring(i, 2) : item4.Substring(i));
                        if (dictionary.ContainsKey(text))
                        {
                            hasDuplicate = true;
                            break;
                        }
                        dictionary[text] = "";
                    }
                    if (!hasDuplicate)
                    {
                        int num9 = counter.num;
                        counter.num = num9 + 1;
                    }
                }
            }
        }
        else if (AppState.ConfigurationState.Lottery.Group == ConfigurationStatus.LotteryGroup.PK6)
        {
            // PK6: each code string is split on spaces into one list of choices per position.
            counter.num = 0;
            List<List<string>> d = pCodeList.Select((string t) => t.Split(' ').ToList()).ToList();
            // 复式 plays first require 2, 3, 4 or 5 positions for 猜冠亚, 猜前三, 猜前四 or 猜前五, returning -1
            // on a mismatch; GetCombinations then keeps only picks without a repeated value. An
            // exception there is written to the console and the picks collected so far are
            // counted.
            if (playName.Contains("复式"))
            {
                if (playName.Contains("猜冠亚"))
                {
                    if (d.Count() != 2)
                    {
                        return -1;
                    }
                }
                else if (playName.Contains("猜前三"))
                {
                    if (d.Count() != 3)
                    {
                        return -1;
                    }
                }
                else if (playName.Contains("猜前四"))
                {
                    if (d.Count() != 4)
                    {
                        return -1;
                    }
                }
                else if (playName.Contains("猜前五") && d.Count() != 5)
                {
                    return -1;
                }
                List<string> list6 = new List<string>();
                try
                {
                    GetCombinations(d, 0, "", list6);
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex.StackTrace);
                }
                counter.num = list6.Count();
            }
            // These checks run after the 复式 block too: a name with "单式" counts one bet per
            // position list, and "定位胆" counts the non-empty space-separated entries over all
            // positions.
            if (playName.Contains("单式"))
            {
                counter.num = d.Count();
            }
            else if (playName.Contains("定位胆"))
            {
                counter.num = pCodeList.Sum((string t) => t.Split(' ').Where((string x) => !string.IsNullOrEmpty(x)).Count());
            }
            else if (pCodeList.Count == 0)
            {
                counter.num = 0;
            }
        }
        else if (AppState.ConfigurationState.Lottery.Group == ConfigurationStatus.LotteryGroup.UpDown)
        {
            // UpDown: one bet per entry.
            counter.num = pCodeList.Count();
        }
        else if (AppState.ConfigurationState.Lottery.Group == ConfigurationStatus.LotteryGroup.GP3D)
        {
            // GP3D plays count by a '-' split for 胆拖 forms, fixed tables for 标准 forms, and
            // character tests for the rest.
            if (playName.Contains("三不同号"))
            {
                // The first code must split on '-' into exactly two parts; the second part needs
                // at least 2 characters, the parts together at most 6 and no shared character,
                // else 0. The count is the second part's length, replaced by the table entry when
                // the first part has one character; the 6-character limit keeps that length
                // between 2 and 5. Example: "1-2345" reads 6.
                if (playName.Contains("胆拖"))
                {
                    string[] array = pCodeList.FirstOrDefault().Split('-');
                    if (array.Count() != 2)
                    {
                        return 0;
                    }
                    int num11 = array[0].Length;
                    int num12 = array[1].Length;
                    if (num12 < 2 || num11 + num12 > 6 || array[0].ToArray().Intersect(array[1].ToArray()).Any())
                    {
                        return 0;
                    }
                    counter.num = num12;
                    if (num11 == 1)
                    {
                        Dictionary<int, int> dictionary2 = new Dictionary<int, int>
                        {
                            { 2, 1 },
                            { 3, 3 },
                            { 4, 6 },
                            { 5, 10 }
                        };
                        counter.num = dictionary2[num12];
                    }
                }
                else if (playName.Contains("标准"))
                {
                    // Returns straight from the table for 3 to 6 codes; fewer than 3 gives 0.
                    int num13 = pCodeList.Count();
                    if (num13 < 3)
                    {
                        return 0;
                    }
                    Dictionary<int, int> dictionary3 = new Dictionary<int, int>
                    {
                        { 3, 1 },
                        { 4, 4 },
                        { 5, 10 },
                        { 6, 20 }
                    };
                    return dictionary3[num13];
                }
            }
            else if (playName.Contains("二不同号"))
            {
                if (playName.Contains("胆拖"))
                {
                    // Same '-' split and checks as the three-number form, but the second part
                    // needs only 1 character; the count is that part's length.
                    string[] array2 = pCodeList.FirstOrDefault().Split('-');
                    if (array2.Count() != 2)
                    {
                        return 0;
                    }
                    int num14 = array2[0].Length;
                    int num15 = array2[1].Length;
                    if (num15 < 1 || num14 + num15 > 6 || array2[0].ToArray().Intersect(array2[1].ToArray()).Any())
                    {
                        return 0;
                    }
                    counter.num = num15;
                }
                else if (playName.Contains("标准"))
                {
                    // Returns straight from the table for 2 to 6 codes; fewer than 2 gives 0.
                    int num16 = pCodeList.Count();
                    if (num16 < 2)
                    {
                        return 0;
                    }
                    Dictionary<int, int> dictionary4 = new Dictionary<int, int>
                    {
                        { 2, 1 },
                        { 3, 3 },
                        { 4, 6 },
                        { 5, 10 },
                        { 6, 15 }
                    };
                    return dictionary4[num16];
                }
            }
            else if (playName.Contains("二同号单选复式"))
            {
                // Splits the first code on '-'; bets are the product of the two part lengths minus
                // the distinct characters they share, so "12-23" gives 2 × 2 − 1 = 3.
                string[] array3 = pCodeList.FirstOrDefault().Split('-');
                if (array3.Count() != 2)
                {
                    return 0;
                }
                IEnumerable<char> source = array3[0].Intersect(array3[1]);
                counter.num = array3[0].Length * array3[1].Length - source.Count();
            }
            else if (playName.Contains("和值和值"))
            {
                counter.num = 0;
                counter.num = pCodeList.Count();
            }
            else if (playName.Contains("同号通选") || playName.Contains("连号通选"))
            {
                // These pass plays are one bet regardless of the codes given.
                counter.num = 1;
            }
            else
            {
                // Fallback: every code must parse as an integer from 1 to 6, giving one bet per
                // code; any other code makes the count 0.
                if (!pCodeList.Any((string t) => !int.TryParse(t, out int result8) || result8 > 6 || result8 < 1))
                {
                    counter.num = pCodeList.Count();
                }
                else
                {
                    counter.num = 0;
                }
            }
        }
        return counter.num;
    }

    /// <summary>
    /// Depth-first walk: at each index it appends each choice from input[index] plus a space to
    /// current, and at the end keeps the pick only when its entries are all different. Example:
    /// [["1","2"],["2"]] accepts "1 2 " and rejects "2 2 ", whose set holds one entry for two
    /// positions.
    /// </summary>
    private static void GetCombinations(List<List<string>> input, int index, string current, List<string> results)
    {
        if (index == input.Count)
        {
            string[] array = current.Trim().Split(' ');
            HashSet<string> hashSet = new HashSet<string>();
            string[] array2 = array;
            foreach (string item in array2)
            {
                hashSet.Add(item);
            }
            if (hashSet.Count != input.Count)
            {
                return;
            }
            results.Add(current);
        }
        else if (index <= input.Count - 1)
        {
            foreach (string item2 in input[index])
            {
                GetCombinations(input, index + 1, current + item2 + " ", results);
            }
        }
    }

    /// <summary>
    /// Iterative int product 2 × … × number; 0, 1 and negatives return 1.
    /// </summary>
    public static int Factorial(int number)
    {
        int num = 1;
        for (int i = 2; i <= number; i++)
        {
            num *= i;
        }
        return num;
    }

    /// <summary>
    /// n! / (k! × (n − k)!) with int factorials; C(5, 2) = 120 / (2 × 6) = 10.
    /// </summary>
    public static int Combination(int allNumbers, int perGroup)
    {
        return Factorial(allNumbers) / (Factorial(perGroup) * Factorial(allNumbers - perGroup));
    }

    /// <summary>
    /// Empty input passes; otherwise it must be numeric and contain no '.', else string_1 receives
    /// the message and false is returned. string_1 is left unchanged on success.
    /// </summary>
    public static bool ValidateIntegerAmount(string string_0, ref string string_1)
    {
        if (string_0 == "")
        {
            return true;
        }
        if (!IsNumeric(string_0) || string_0.Contains("."))
        {
            string_1 = "输入的金额必须是整数！";
            return false;
        }
        return true;
    }

    public static double ParseDoubleOrDash(string string_0)
    {
        if (string_0 == "x" || string_0 == "X")
        {
            return -1.0;
        }
        return Convert.ToDouble(string_0);
    }

    /// <summary>
    /// Splits one entered code into its pieces by group: CQ and GP3D per character, 11X5 on commas,
    /// PK10 on commas and then through FormatCodeList. Groups with no branch return an empty list.
    /// </summary>
    public static List<string> SplitBetInput(string string_0)
    {
        List<string> list = new List<string>();
        if (AppState.ConfigurationState.Lottery.Group == ConfigurationStatus.LotteryGroup.CQ)
        {
            list = ToCharStringList(string_0);
        }
        else if (AppState.ConfigurationState.Lottery.Group == ConfigurationStatus.LotteryGroup.GP11X5)
        {
            list = SplitWithPadding(string_0, ",", -1);
        }
        else if (AppState.ConfigurationState.Lottery.Group == ConfigurationStatus.LotteryGroup.GPPK10)
        {
            list = FormatCodeList(SplitWithPadding(string_0, ",", -1));
        }
        else if (AppState.ConfigurationState.Lottery.Group == ConfigurationStatus.LotteryGroup.PK6)
        {
            // PK6 without commas is cut into two-character pieces, so "010203" gives "01", "02",
            // "03" and an odd trailing character is dropped.
            if (!string_0.Contains(","))
            {
                for (int i = 0; i < string_0.Length; i += 2)
                {
                    if (i + 2 <= string_0.Length)
                    {
                        list.Add(string_0.Substring(i, 2));
                    }
                }
            }
            else
            {
                list = FormatCodeList(SplitWithPadding(string_0, ",", -1));
            }
        }
        else if (AppState.ConfigurationState.Lottery.Group == ConfigurationStatus.LotteryGroup.GP3D)
        {
            list = ToCharStringList(string_0);
        }
        else if (AppState.ConfigurationState.Lottery.Group == ConfigurationStatus.LotteryGroup.UpDown)
        {
            // UpDown maps to one marker by the first matching test: '+' is checked before '-', and
            // neither gives the third marker.
            if (string_0.Contains("+"))
            {
                list.Add("涨");
            }
            else if (string_0.Contains("-"))
            {
                list.Add("跌");
            }
            else
            {
                list.Add("平");
            }
        }
        return list;
    }

    /// <summary>
    /// Computes the draw number after string_0. A set NextExpect that differs from string_0 is
    /// returned unchanged. Otherwise three formats apply: prefix-dash-counter increments the
    /// counter; values of 8 characters or fewer are incremented as integers; longer values split
    /// into a prefix and a counter. Empty input returns empty.
    /// </summary>
    public static string GetNextExpect(string string_0, string string_1 = "")
    {
        if (!string.IsNullOrEmpty(NextExpect))
        {
            if (!string_0.Equals(NextExpect))
                return NextExpect;
        }

        if (!(string_0 == ""))
        {
            if (string_1 == "")
            {
                string_1 = AppState.ConfigurationState.Lottery.ID;
            }
            string empty = string.Empty;
            string empty2 = string.Empty;
            if (string_0.Contains("-"))
            {
                string[] array = string_0.Split('-');
                empty = array[0];
                empty2 = array[1];
                // The counter keeps its width through PadLeft, which only pads: "A-059" gives
                // "A-060", while "X-999" gives "X-1000".
                return empty + "-" + Conversions.ToString(int.Parse(empty2) + 1).PadLeft(empty2.Length, '0');
            }
            // Leading zeros are lost here: "12345" gives "12346" and "0099" gives "100".
            if (string_0.Length <= 8)
            {
                return Conversions.ToString(int.Parse(string_0) + 1);
            }
            // Values starting with "20" take an 8-character prefix; others take a 6-character
            // prefix and the rest is the counter.
            empty = string_0.Substring(0, 8);
            empty2 = string_0.Substring(8);
            if (!string_0.StartsWith("20"))
            {
                empty = string_0.Substring(0, 6);
                empty2 = string_0.Substring(6);
            }
            // The last draw of the day is recognised when the value's tail, as long as the
            // configured Expect, contains Expect and the prefix parses as a date by general parse
            // or exact yyyyMMdd. The date then moves one day on and the counter restarts at 1,
            // padded to the old width.
            ConfigurationStatus.LotteryConfig lotteryConfig = AppState.ConfigurationState.LotteryDic[AppState.ConfigurationState.Lottery.ID];
            int length = lotteryConfig.Expect.ToString().Length;
            int num = int.Parse(empty2) + 1;
            if (string_0.Substring(string_0.Length - length).Contains(lotteryConfig.Expect.ToString())
                && (DateTime.TryParse(empty, out DateTime dateTime)
                    || DateTime.TryParseExact(empty, "yyyyMMdd", CultureInfo.InvariantCulture, DateTimeStyles.None, out dateTime)))
            {
                dateTime = dateTime.AddDays(1.0);
                empty = dateTime.ToString("yyyyMMdd");
                // For TWSSC the rolled date is moved back 1911 years and written with the
                // three-digit yyy year pattern.
                if (string_1.Equals("TWSSC"))
                {
                    empty = dateTime.AddYears(-1911).ToString("yyyMMdd");
                }
                num = 1;
            }
            // Without a rollover the prefix is kept and the counter incremented: "ABCDEF041" has a
            // prefix that parses as no date, so it becomes "ABCDEF042".
            return empty + Conversions.ToString(num).PadLeft(empty2.Length, '0');
        }
        return "";
    }
}
