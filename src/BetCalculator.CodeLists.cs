/*
 * The text and list helpers that counting, scoring and draw reading lean on: splitting and joining
 * codes, k-combinations and cartesian products of code lists, digit lists and their trend values,
 * number ranges, and the lottery group and combination type a play or a lottery falls in. Below
 * them are the small state holders that GetBetsCodeCount and VerificationCode hand to ForEach,
 * Exists and Where: each carries the shared hit or bet count and the values one rule compares.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using IntelligentPlanning;
using static IntelligentPlanning.ConfigurationStatus;

internal partial class BetCalculator
{
    /// <summary>
    /// Splits on the whole separator and keeps empty items, so a blank row between two CRLFs stays
    /// a "" entry; a count above the item count pads the list with "" up to that count.
    /// </summary>
    public static List<string> SplitWithPadding(string text, string separator, int count = -1)
    {
        // An empty text holds no item, so callers' "at least one" checks see an empty list.
        List<string> list = text == "" ? new List<string>() : text.Split(new string[] { separator }, StringSplitOptions.None).ToList();
        while (list.Count < count)
        {
            list.Add("");
        }
        return list;
    }

    public static void DeleteFile(string path)
    {
        try
        {
            File.Delete(path);
        }
        catch
        {
        }
    }

    /// <summary>
    /// A suffix no other temporary file name holds, for downloads that must not collide.
    /// </summary>
    public static string smethod_374()
    {
        return Guid.NewGuid().ToString("N");
    }

    public static void BuildCartesianProduct(ref List<string> result, List<List<string>> lists)
    {
        BuildCartesianProductJoined(ref result, lists, "");
    }

    /// <summary>
    /// Appends to result one string per way of taking one item from each list, in list order and
    /// joined by separator: ["1","2"] and ["3"] give "1 3" and "2 3" for a space. No lists add
    /// nothing, and an empty list anywhere makes no product.
    /// </summary>
    public static void BuildCartesianProductJoined(ref List<string> result, List<List<string>> lists, string separator)
    {
        List<string> products = new List<string> { null };
        foreach (List<string> list in lists)
        {
            List<string> next = new List<string>();
            foreach (string product in products)
            {
                foreach (string item in list)
                {
                    next.Add(product == null ? item : product + separator + item);
                }
            }
            products = next;
        }
        if (lists.Count > 0)
        {
            result.AddRange(products);
        }
    }

    public static List<string> ToCharStringList(string text)
    {
        return text.Select((char c) => c.ToString()).ToList();
    }

    /// <summary>
    /// Every choice of count items, keeping their order in items and joining each choice with
    /// separator: "1","2","3" with count 2 give "12", "13" and "23". A count above the item count
    /// gives no choice.
    /// </summary>
    public static List<string> GetCodeCombinations(List<string> items, int count, string separator)
    {
        List<string> list = new List<string>();
        if (count <= 0 || count > items.Count)
        {
            return list;
        }
        int[] index = Enumerable.Range(0, count).ToArray();
        while (true)
        {
            list.Add(string.Join(separator, index.Select((int i) => items[i]).ToArray()));
            // Moves the rightmost index that can still move, and packs the ones after it behind it.
            int position = count - 1;
            while (position >= 0 && index[position] == items.Count - count + position)
            {
                position--;
            }
            if (position < 0)
            {
                return list;
            }
            index[position]++;
            for (int j = position + 1; j < count; j++)
            {
                index[j] = index[j - 1] + 1;
            }
        }
    }

    public static string JoinStrings(List<string> list, string separator)
    {
        return string.Join(separator, list.ToArray());
    }

    public static string JoinInts(List<int> list, string separator)
    {
        return string.Join(separator, list.ToArray());
    }

    public static string ConcatStrings(List<string> list)
    {
        return string.Concat(list.ToArray());
    }

    public static string JoinCodes(List<string> list) => ConcatStrings(list);


    public static string ConcatItems<T>(List<char> list)
    {
        return new string(list.ToArray());
    }

    /// <summary>
    /// Cuts text into pieces of width characters joined by separator. A width of -1 takes the
    /// current group's code width: two characters for 11X5, PK10 and PK6 codes, one otherwise, so
    /// "0105" gives "01 05" there and "135" gives "1 3 5" in a digit game.
    /// </summary>
    public static string InsertSeparatorEvery(string text, string separator, int width = -1)
    {
        if (width == -1)
        {
            LotteryGroup group = AppState.ConfigurationState.Lottery.Group;
            width = (group == LotteryGroup.GP11X5 || group == LotteryGroup.GPPK10 || group == LotteryGroup.PK6) ? 2 : 1;
        }
        List<string> list = new List<string>();
        for (int i = 0; i < text.Length; i += width)
        {
            list.Add(text.Substring(i, Math.Min(width, text.Length - i)));
        }
        return JoinStrings(list, separator);
    }

    /// <summary>
    /// Keeps the digits only, so "250315-012" gives "250315012".
    /// </summary>
    public static string StripNonNumeric(string text)
    {
        return Regex.Replace(text, "[^0-9]", "");
    }

    /// <summary>
    /// The V6 hash and TRX lotteries number their draws with a plain counter (the periods their
    /// socket sends, such as "1001"), so their issues carry no "20" year to cut or restore.
    /// </summary>
    public static bool IsExtraSpecialLotteryCode(string lotteryId)
    {
        return lotteryId.StartsWith("V6HASH") || lotteryId.StartsWith("V6TRX");
    }

    /// <summary>
    /// Writes each "a-b" item between separators out as every whole number from a to b, so
    /// "1,3-5" gives "1,3,4,5". Items that are not such a range, "-1" among them, stay as written.
    /// </summary>
    public static string ExpandNumberRanges(string text, char separator)
    {
        List<string> list = new List<string>();
        foreach (string item in text.Split(separator))
        {
            string[] range = item.Split('-');
            if (range.Length == 2 && int.TryParse(range[0], out int first) && int.TryParse(range[1], out int last))
            {
                for (int i = first; i <= last; i++)
                {
                    list.Add(i.ToString());
                }
            }
            else
            {
                list.Add(item);
            }
        }
        return string.Join(separator.ToString(), list.ToArray());
    }

    /// <summary>
    /// Empty items are skipped; any other item that is not an integer throws.
    /// </summary>
    public static List<int> SplitToIntList(string text, string separator)
    {
        List<int> list = new List<int>();
        foreach (string item in SplitWithPadding(text, separator, -1))
        {
            if (item != "")
            {
                list.Add(Convert.ToInt32(item));
            }
        }
        return list;
    }

    /// <summary>
    /// The code set a play's codes are drawn from, for BuildCombinations: two-digit codes in the
    /// 11X5, PK10 and PK6 groups (the 11X5 直选单式 as space-joined tickets), and for digit games
    /// the group-three, group-six and mixed-group sets, or every straight code.
    /// </summary>
    public static CombinaType GetCombinaType(string play)
    {
        LotteryGroup group = AppState.ConfigurationState.Lottery.Group;
        if (group == LotteryGroup.GP11X5 && IsSingleEntryPlay(play) && play.Contains("直选"))
        {
            return CombinaType.ZXDS11X5;
        }
        if (group == LotteryGroup.GP11X5 || group == LotteryGroup.GPPK10 || group == LotteryGroup.PK6)
        {
            return CombinaType.PX;
        }
        if (IsMixedGroupPlay(play))
        {
            return CombinaType.HHZX;
        }
        if (IsGroupThreePlay(play))
        {
            return CombinaType.Z3;
        }
        if (IsGroupSixPlay(play) || IsGroupPlainPlay(play))
        {
            return CombinaType.Z6;
        }
        return CombinaType.ZX;
    }

    /// <summary>
    /// The group of a lottery in the loaded list, else read from its name as the draw readers do.
    /// </summary>
    public static LotteryGroup GetLotteryGroup(string lotteryName, string lotteryCode)
    {
        if (AppState.ConfigStatus.LotteryDic.ContainsKey(lotteryCode))
        {
            return AppState.ConfigStatus.LotteryDic[lotteryCode].Group;
        }
        if (lotteryName.Contains("11选5"))
        {
            return LotteryGroup.GP11X5;
        }
        if (lotteryName.Contains("PK10") || lotteryName.Contains("飞艇"))
        {
            return LotteryGroup.GPPK10;
        }
        if (lotteryName.Contains("快三"))
        {
            return LotteryGroup.GP3D;
        }
        return LotteryGroup.GPSSC;
    }

    /// <summary>
    /// Each stored "issue\tcode" line as a key, so a fetched line is known to be stored already.
    /// </summary>
    public static Dictionary<string, string> ToCodeDictionary(List<string> lines)
    {
        Dictionary<string, string> dictionary = new Dictionary<string, string>();
        foreach (string line in lines)
        {
            dictionary[line] = "";
        }
        return dictionary;
    }

    public static List<int> ToDigitList(string code)
    {
        return code.Select((char c) => Convert.ToInt32(c.ToString())).ToList();
    }

    /// <summary>
    /// Each digit's remainder by 3, so 3, 4 and 8 give "012".
    /// </summary>
    public static string GetRoad012Sequence(List<int> pList)
    {
        string text = "";
        foreach (int num in pList)
        {
            text += num % 3;
        }
        return text;
    }

    public static int GetSumTail(List<int> pList)
    {
        return SumInts(pList) % 10;
    }

    public delegate bool ChildWindowCallback(IntPtr hwnd, int lParam);

    /// <summary>
    /// The hit count one draw builds up over all index groups, and the picks it is scored against.
    /// </summary>
    internal sealed class PrizeContext
    {
        public List<string> pNumberList;
        public int num;
        public Action<string> CodeAction;
        public Action<string> SingleCodeAction;
        public Func<string, bool> CountFilter;

        /// <summary>
        /// One hit for a drawn code that is among the picks.
        /// </summary>
        public void ApplyCode(string code)
        {
            if (pNumberList.Contains(code))
            {
                num++;
            }
        }

        /// <summary>
        /// Like ApplyCode, with each pick read up to its first '|'.
        /// </summary>
        public void ApplySingleCode(string code)
        {
            if (pNumberList.Exists((string t) => t.Split('|')[0] == code))
            {
                num++;
            }
        }

        public bool IsInNumbers(string code)
        {
            return pNumberList.Contains(code);
        }
    }

    internal sealed class BetContext
    {
        public PrizeContext Prize;
        public string text;

        public bool MatchesText(string s)
        {
            return s == text;
        }
    }

    internal sealed class MixPrizeHelper
    {
        public string text3;

        public bool MatchesKeyWord(string s)
        {
            return s == text3;
        }
    }

    internal sealed class DistinctCodeRunner
    {
        public BetContext Bet;
        public IEnumerable<string> distinctCodeList;

        /// <summary>
        /// One hit for each pick that was drawn, however often it was drawn.
        /// </summary>
        public void CountNumber(string s)
        {
            if (distinctCodeList.Contains(s))
            {
                Bet.Prize.num++;
            }
        }
    }

    internal sealed class DoubleMatchCounter
    {
        public Dictionary<string, int> dictionary;

        public void CountCode(string s)
        {
            dictionary[s] = dictionary.ContainsKey(s) ? dictionary[s] + 1 : 1;
        }
    }

    internal sealed class BigSmallOddEvenChecker
    {
        public BetContext Bet;
        public Dictionary<int, string> codeDic;

        /// <summary>
        /// A pick "大小-单" holds the choices for the first position before '-' and for the second
        /// after it; the hits are the choices found in the first drawn label times those found in
        /// the second, so "大小-单" against "大单" and "小双" gives 1 × 0 = 0.
        /// </summary>
        public void CheckNumber(string s)
        {
            string[] parts = s.Split('-');
            List<string> labels = codeDic.Values.ToList();
            if (parts.Length != 2 || labels.Count != 2)
            {
                return;
            }
            Bet.Prize.num += parts[0].Count((char c) => labels[0].Contains(c)) * parts[1].Count((char c) => labels[1].Contains(c));
        }
    }

    internal sealed class ThreeDiceSumChecker
    {
        public Dictionary<string, int> dic;
        public int sum;

        /// <summary>
        /// Counts how often each die value shows and adds it to the sum.
        /// </summary>
        public void AddCode(string s)
        {
            dic[s] = dic.ContainsKey(s) ? dic[s] + 1 : 1;
            sum += Convert.ToInt32(s);
        }

        public bool MatchesSum(string p)
        {
            return p.Split('|')[0] == sum.ToString();
        }

        /// <summary>
        /// A pick names the die value of the triple, which is then the only value drawn.
        /// </summary>
        public bool MatchesTriple(string p)
        {
            return dic.ContainsKey(p);
        }
    }

    internal sealed class ThreeDifferentDragChecker
    {
        public List<List<string>> bet;
        public IEnumerable<string> front;

        /// <summary>
        /// Adds the ticket made of the fixed codes and one drag code.
        /// </summary>
        public void AddPair(string s)
        {
            List<string> list = front.ToList();
            list.Add(s);
            bet.Add(list);
        }
    }

    internal sealed class SumValueHolder
    {
        public string text2;

        public bool MatchesSum(string s)
        {
            return s == text2;
        }
    }

    internal sealed class BetCounter
    {
        public int num;

        /// <summary>
        /// A code "大小-单" makes one bet per choice before '-' times each choice after it, here 2.
        /// </summary>
        public void AddBigSmallOddEvenCount(string s)
        {
            string[] parts = s.Split('-');
            num += parts[0].Length * parts[parts.Length - 1].Length;
        }
    }

    internal sealed class PlanCounter
    {
        public BetCounter Owner;
        public Dictionary<string, int> betCountMap;

        /// <summary>
        /// Adds the bets a sum makes; a sum the table lacks adds none.
        /// </summary>
        public void AddSumValueCount(string s)
        {
            if (betCountMap.ContainsKey(s))
            {
                Owner.num += betCountMap[s];
            }
        }
    }
}
