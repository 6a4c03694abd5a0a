using System;
using System.Collections.Generic;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using IntelligentPlanning;
using IntelligentPlanning.CustomControls;
using static IntelligentPlanning.ConfigurationStatus;

internal partial class BetCalculator { //@BetCalculator
    public static List<string> SplitWithPadding(string p1, string p2, int p3) => throw null;
    public static void DeleteFile(string p1) => throw null;
    public static string smethod_374() => throw null;
    public static void BuildCartesianProduct(ref List<string> p1, List<List<string>> p2) => throw null;
    public static List<string> ToCharStringList(string p1) => throw null;
    public static List<string> GetCodeCombinations(List<string> p1, int p2, string p3) => throw null;
    public static void BuildCartesianProductJoined(ref List<string> p1, List<List<string>> p2, string p3) => throw null;
    public static string JoinStrings(List<string> p1, string p2) => throw null;
    public static string InsertSeparatorEvery(string p1, string p2, int p3) => throw null;
    public static string ConcatStrings(List<string> p1) => throw null;
    public static string StripNonNumeric(string p1) => throw null;
    public static string JoinCodes(List<string> p1) => throw null;
    public static bool IsExtraSpecialLotteryCode(string p1) => throw null;
    public static string ExpandNumberRanges(string p1, char p2) => throw null;
    public static ConfigurationStatus.CombinaType GetCombinaType(string p1) => throw null;
    public static void RefreshGridRows(DragRowGrid grid, int count) => throw null;
    public static void EnsureDirectory(string p1) => throw null;
    public static void ApplyGridStyle(DragRowGrid p1, int p2) => throw null;
    public static void ApplyCheckBoxStyle(List<System.Windows.Forms.CheckBox> p1) => throw null;
    public static void ApplyLabelStyle(List<System.Windows.Forms.Label> p1) => throw null;
    public static void ApplyComboBoxStyle(List<System.Windows.Forms.ComboBox> p1, int p2) => throw null;
    public static void SetGridRowCount(DragRowGrid p1, int p2) => throw null;
    public static string ConcatItems<T>(List<char> p1) => throw null;
    public static List<int> ToDigitList(string p1) => throw null;
    public static string GetRoad012Sequence(List<int> p1) => throw null;
    public static int GetSumTail(List<int> p1) => throw null;
    public static string JoinInts(List<int> p1, string p2) => throw null;
    public static string rbriGeXpnX(List<string> p1) => throw null;
    public static Dictionary<string, string> ToCodeDictionary(List<string> p1) => throw null;
    public static ConfigurationStatus.LotteryGroup GetLotteryGroup(string lotteryName, string lotteryCode) => throw null;
    public static List<int> SplitToIntList(string text, string separator) => throw null;
    private static List<string> GetCombinations(List<string> numbers, int count, string current) => throw null;
    public delegate bool ChildWindowCallback(IntPtr hwnd, int lParam);
    internal sealed partial class PrizeContext { //@BetCalculator.PrizeContext
        public List<string> pNumberList;
        public int num;
        public Action<string> CodeAction;
        public void ApplyCode(string code) => throw null;
        public Action<string> SingleCodeAction;
        public void ApplySingleCode(string code) => throw null;
        public bool IsInNumbers(string code) => throw null;
        public Func<string, bool> CountFilter;
    }
    internal sealed partial class BetContext { //@BetCalculator.BetContext
        public BetCalculator.PrizeContext Prize;
        public string text;
        public bool MatchesText(string s) => throw null;
    }
    internal sealed partial class MixPrizeHelper { //@BetCalculator.MixPrizeHelper
        public string text3;
        public bool MatchesKeyWord(string s) => throw null;
    }
    internal sealed partial class DistinctCodeRunner { //@BetCalculator.DistinctCodeRunner
        public BetCalculator.BetContext Bet;
        public IEnumerable<string> distinctCodeList;
        public void CountNumber(string s) => throw null;
    }
    internal sealed partial class DoubleMatchCounter { //@BetCalculator.DoubleMatchCounter
        public Dictionary<string, int> dictionary;
        public void CountCode(string s) => throw null;
    }
    internal sealed partial class BigSmallOddEvenChecker { //@BetCalculator.BigSmallOddEvenChecker
        public BetCalculator.BetContext Bet;
        public Dictionary<int, string> codeDic;
        public void CheckNumber(string s) => throw null;
    }
    internal sealed partial class ThreeDiceSumChecker { //@BetCalculator.ThreeDiceSumChecker
        public Dictionary<string, int> dic;
        public int sum;
        public void AddCode(string s) => throw null;
        public System.Func<string, bool> MatchesSum;
        public System.Predicate<string> MatchesTriple;
    }
    internal sealed partial class ThreeDifferentDragChecker { //@BetCalculator.ThreeDifferentDragChecker
        public List<List<string>> bet;
        public IEnumerable<string> front;
        public void AddPair(string s) => throw null;
    }
    internal sealed partial class SumValueHolder { //@BetCalculator.SumValueHolder
        public string text2;
        public bool MatchesSum(string s) => throw null;
    }
    internal sealed partial class BetCounter { //@BetCalculator.BetCounter
        public int num;
        public Action<string> AddBigSmallOddEvenCount;
    }
    internal sealed partial class PlanCounter { //@BetCalculator.PlanCounter
        public BetCalculator.BetCounter Owner;
        public Dictionary<string, int> betCountMap;
        public Action<string> AddSumValueCount;
    }
}
