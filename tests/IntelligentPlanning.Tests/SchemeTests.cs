/*
 * Tests the number-picking rules of betting schemes against six fixed 时时彩 draws kept in static
 * AppState. The constructor rebuilds that shared state before each test. Saved builds a scheme of
 * one rule type, runs a setup on its FNBase, then writes it to text and reads it back, so every
 * test works on the loaded copy. Codes asks that rule for its codes at a draw index. The rotation
 * and combination tests also call CountZuKeyList with a true or false flag between calls and check
 * the codes that follow.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization;
using Xunit;
using static IntelligentPlanning.ConfigurationStatus;

namespace IntelligentPlanning.Tests
{
    /// <summary>
    /// xUnit never runs tests of the same collection in parallel, which matters because every test
    /// here replaces static AppState members.
    /// </summary>
    [Collection("AppState")]
    public class SchemeTests
    {
        // 时时彩 draws, newest first; the play is 定位胆 on the first two positions (万, 千)
        private static readonly string[] Draws = { "12345", "62805", "17394", "00000", "99999", "35353" };

        /// <summary>
        /// xUnit makes a new instance for each test, so the state is reset every time. This undoes
        /// changes such as the PK10 group and codes set by TwoDigitGroupsWriteNumbersApart.
        /// </summary>
        public SchemeTests()
        {
            // GetUninitializedObject skips the class's constructor, so every field keeps its
            // default except the lottery set next: a CQ group with codes 0 to 9.
            ConfigurationStatus status = (ConfigurationStatus)FormatterServices.GetUninitializedObject(typeof(ConfigurationStatus));
            status.Lottery = new LotteryConfig { Group = LotteryGroup.CQ, Min = 0, Max = 9 };
            AppState.ConfigurationState = AppState.ConfigurationState = status;
            // There is one play: 定位胆 on positions 1 and 2, one code each. That is why the expected
            // strings below have two parts joined by a slash.
            AppState.PlayDic = new Dictionary<string, List<PlayBase>>
            {
                { "定位胆", new List<PlayBase> { new PlayBase { PlayType = "定位胆", PlayName = "定位胆", IndexList = new List<int> { 1, 2 }, CodeCount = 1 } } }
            };
            AppState.OpenDataList = new List<OpenData>();
            for (int i = 0; i < Draws.Length; i++)
            {
                List<string> codes = new List<string>();
                foreach (char c in Draws[i]) codes.Add(c.ToString());
                // The list is newest first, so draw i gets an expect ending in 6 - i. For example,
                // 12345 is 20240101006 and 35353 is 20240101001.
                AppState.OpenDataList.Add(new OpenData { Expect = "2024010100" + (6 - i), CodeList = codes, Code = string.Join(",", codes) });
            }
            // The scheme dictionary starts empty; the combination tests fill it with the members
            // they name.
            AppState.AccountData = AppState.AccountData = new SCAccountData { SchemeDic = new Dictionary<string, Scheme>() };
        }

        /// <summary>
        /// ZuKeyDic is set only when the new BetsScheme leaves it null, so a dictionary the type
        /// makes itself is kept.
        /// </summary>
        private static BetsScheme NewBetsScheme(Scheme scheme)
        {
            BetsScheme betsScheme = new BetsScheme { SchemeInfo = scheme };
            if (betsScheme.ZuKeyDic == null) betsScheme.ZuKeyDic = new Dictionary<string, object>();
            return betsScheme;
        }

        // A scheme of the type, set up, saved and loaded again as the window does it
        private static Scheme Saved(string chType, Action<FNBase> setup, string name = "方案1")
        {
            // The asserts below require both the file text and the rule type to survive the write
            // and read. A setting the file format drops therefore fails here, before any code is
            // compared.
            Scheme scheme = new Scheme(true, name, chType, "", false, false, false, "", "", "");
            scheme.FNBaseInfo.PlayType = scheme.FNBaseInfo.PlayName = "定位胆";
            setup(scheme.FNBaseInfo);
            string text = scheme.GetFileValue(false, false);
            Scheme loaded = Scheme.GetSchemeByFileValue(text, name);
            Assert.Equal(text, loaded.GetFileValue(false, false));
            Assert.Equal(scheme.FNCHType, loaded.FNCHType);
            return loaded;
        }

        private static string Codes(Scheme scheme, int index = 0, BetsScheme betsScheme = null)
        {
            // Key "0" holds a single scheme's codes. Combination schemes key their codes by member
            // name instead, as CombinationsRunTheirMembersByName reads them.
            Dictionary<string, BetsCode> dic = scheme.FNBase.CountNumber(betsScheme ?? NewBetsScheme(scheme), AppState.OpenDataList, index);
            return string.Join("/", dic["0"].CodeList);
        }

        public static IEnumerable<object[]> Rules()
        {
            // Each case gives the rule type, a setup on the rule, the draw index passed to
            // CountNumber and the expected codes. 龙虎开某投某 appears twice so that indexes 0 and 1 are
            // shown to give different codes.
            yield return Case("开某投某", f => { ((FNKMTM)f).KMWZ = 1; ((FNKMTM)f).KMTMList = new List<string> { "1=579", "6=0" }; }, 1, "0/0");
            yield return Case("高级开某投某", f => { var g = (FNGJKMTM)f; g.KMWZList = new List<int> { 1, 2 }; g.KMQS = 2; g.KMTMList = new List<string> { "12=3", "67=4", "19=5" }; }, 0, "3/3");
            yield return Case("龙虎开某投某", f => ((FNLHKMTM)f).KMTMList = new List<string> { "龙=01", "虎=23", "和=4" }, 0, "23/23");
            yield return Case("龙虎开某投某", f => ((FNLHKMTM)f).KMTMList = new List<string> { "龙=01", "虎=23", "和=4" }, 1, "01/01");
            yield return Case("超级开某投某", f => ((FNCJKMTM)f).KMTMList = new List<string> { "1=0", "2=9", "6=5" }, 0, "0/9");
            yield return Case("冷热温出号", f => { var l = (FNLRWCH)f; l.LRWQS = 3; l.RCount = 1; l.LCount = 8; l.WSelect = true; }, 0, "16/27");
            yield return Case("遗漏出号", f => { ((FNYLCH)f).YLMin = 2; ((FNYLCH)f).YLMax = 3; }, 0, "0/07");
            yield return Case("足迹出号", f => ((FNZJCH)f).ZJQS = 2, 0, "16/2");
            yield return Case("固定取码", f => ((FNGDQM)f).QMWZList = new List<int> { 3, 5 }, 0, "35/35");
        }

        private static object[] Case(string chType, Action<FNBase> setup, int index, string codes)
        {
            return new object[] { chType, setup, index, codes };
        }

        [Theory]
        [MemberData(nameof(Rules))]
        public void EachRuleGivesItsCodesAfterASaveAndLoad(string chType, Action<FNBase> setup, int index, string codes)
        {
            Assert.Equal(codes, Codes(Saved(chType, setup), index));
        }

        [Fact]
        public void RotationsMoveOnAfterTheSettledDraw()
        {
            // The asserts pin the rotation: a true flag keeps 135, false moves to 246, and a
            // second false wraps back to 135.
            Scheme dm = Saved("定码轮换", f => ((FNDMLH)f).DMList = new List<string> { "135", "246" });
            BetsScheme bets = NewBetsScheme(dm);
            Assert.Equal("135/135", Codes(dm, 0, bets));
            dm.FNBase.CountZuKeyList("0", bets, true);
            Assert.Equal("135/135", Codes(dm, 0, bets));
            dm.FNBase.CountZuKeyList("0", bets, false);
            Assert.Equal("246/246", Codes(dm, 0, bets));
            dm.FNBase.CountZuKeyList("0", bets, false);
            Assert.Equal("135/135", Codes(dm, 0, bets));

            // With two groups, a false flag moves from 01 to 89 and a following true brings back
            // 01.
            Scheme gj = Saved("高级定码轮换", f => ((FNGJDMLH)f).GJDMLHValueList = new List<GJDMLH>
            {
                new GJDMLH(1) { Code = "01", YesAfter = 1, NoAfter = 2 },
                new GJDMLH(2) { Code = "89", YesAfter = 1, NoAfter = 2 }
            });
            bets = NewBetsScheme(gj);
            Assert.Equal("01/01", Codes(gj, 0, bets));
            gj.FNBase.CountZuKeyList("0", bets, false);
            Assert.Equal("89/89", Codes(gj, 0, bets));
            gj.FNBase.CountZuKeyList("0", bets, true);
            Assert.Equal("01/01", Codes(gj, 0, bets));
        }

        [Fact]
        public void OutsidePlanBetsTheLineAfterTheLatestDrawOrNothing()
        {
            string path = Path.GetTempFileName();
            try
            {
                // The latest draw is 20240101006, so only the 20240101007 line is expected to
                // count, its parts 9 and 8 giving the two codes. With no line after the latest
                // draw, the codes must be empty.
                File.WriteAllText(path, "20240101005 135|24\n20240101007 9|8\n");
                Scheme wj = Saved("外接计划", f => ((FNWJJH)f).WJPath = path);
                Assert.Equal("9/8", Codes(wj));
                File.WriteAllText(path, "20240101005 135\n");
                Assert.Equal("", Codes(wj));
            }
            finally
            {
                File.Delete(path);
            }
        }

        [Fact]
        public void RandomCodesAreDistinctAndTheSameForTheSameDraw()
        {
            // Each code must have three different digits, and a second call for the same draw must
            // give the same codes.
            Scheme sj = Saved("随机出号", f => ((FNSJCH)f).SJCount = 3);
            string codes = Codes(sj);
            foreach (string code in codes.Split('/'))
            {
                Assert.Equal(3, new HashSet<char>(code).Count);
            }
            Assert.Equal(codes, Codes(sj));
        }

        [Fact]
        public void CombinationsRunTheirMembersByName()
        {
            // Members are looked up by name in AppState.AccountData.SchemeDic, so they are stored
            // under the names the combination lists.
            AppState.AccountData.SchemeDic["A"] = Saved("定码轮换", f => ((FNDMLH)f).DMList = new List<string> { "135" }, "A");
            AppState.AccountData.SchemeDic["B"] = Saved("开某投某", f => ((FNKMTM)f).KMTMList = new List<string> { "1=79" }, "B");
            Scheme ch = Saved("组合方案出号", f => ((FNZHFNCH)f).ZHFNCHValueList = new List<ConfigurationItem> { new ConfigurationItem("A"), new ConfigurationItem("B") });
            BetsScheme bets = NewBetsScheme(ch);
            Dictionary<string, BetsCode> dic = ch.FNBase.CountNumber(bets, AppState.OpenDataList, 0);
            Assert.Equal("135/135", string.Join("/", dic["A"].CodeList));
            Assert.Equal("79/79", string.Join("/", dic["B"].CodeList));
            // With ZHFNCHZJ unset the list is {2}; setting it to the range 1-2 gives {1, 2}.
            Assert.Equal(new List<int> { 2 }, ch.FNBase.GetZHFNZJList(bets));
            ((FNZHFNCH)ch.FNBase).ZHFNCHZJ = "1-2";
            Assert.Equal(new List<int> { 1, 2 }, ch.FNBase.GetZHFNZJList(bets));

            Scheme lt = Saved("组合方案轮投", f => ((FNZHFNLT)f).ZHFNLTValueList = new List<ZHFNLT>
            {
                new ZHFNLT(1) { FNList = new List<string> { "A", "B" }, ZJ = "1", YesAfter = 1, NoAfter = 2 },
                new ZHFNLT(2) { FNList = new List<string> { "B" }, YesAfter = 1, NoAfter = 2 }
            });
            bets = NewBetsScheme(lt);
            // The first group names A and B with ZJ 1. A false flag moves to group 2, after which
            // CountNumber keys its codes by B alone.
            Assert.Equal(new List<string> { "A", "B" }, lt.FNBase.GetZHFNNameList(bets));
            Assert.Equal(new List<int> { 1 }, lt.FNBase.GetZHFNZJList(bets));
            lt.FNBase.CountZuKeyList("0", bets, false);
            Assert.Equal(new List<string> { "B" }, lt.FNBase.GetZHFNNameList(bets));
            Assert.Equal(new[] { "B" }, new List<string>(lt.FNBase.CountNumber(bets, AppState.OpenDataList, 0).Keys));
            // The default 轮投 scheme, with no group yet, has nothing to bet.
            Scheme none = Saved("组合方案轮投", f => { });
            Assert.Empty(none.FNBase.GetZHFNNameList(NewBetsScheme(none)));
        }

        [Fact]
        public void TwoDigitGroupsWriteNumbersApart()
        {
            // PK10 codes run 1 to 10, so each number is written two digits wide and a space
            // separates the numbers within a code.
            AppState.ConfigurationState.Lottery = new LotteryConfig { Group = LotteryGroup.GPPK10, Min = 1, Max = 10 };
            AppState.OpenDataList[0].CodeList = new List<string> { "03", "10" };
            AppState.OpenDataList[1].CodeList = new List<string> { "10", "01" };
            Assert.Equal("03 10/10 01", Codes(Saved("足迹出号", f => ((FNZJCH)f).ZJQS = 2)));
            Assert.Equal("01 03/01 03", Codes(Saved("定码轮换", f => ((FNDMLH)f).DMList = new List<string> { "01,03" })));
        }

        [Fact]
        public void CheckCountNamesWhatIsMissing()
        {
            string error = "";
            Scheme dm = Saved("定码轮换", f => { });
            // Each failed check writes a message naming the scheme into error. The same variable
            // is reused, so each assert reads only the latest message.
            Assert.False(dm.FNBase.CheckCount(NewBetsScheme(dm), ref error));
            Assert.Equal("【方案1】至少要输入一组定码！", error);
            dm.FNBase.PlayName = "组六";
            Assert.False(dm.FNBase.CheckCount(NewBetsScheme(dm), ref error));
            Assert.Equal("【方案1】的玩法【定位胆组六】不存在，请重新设置！", error);
            Scheme ch = Saved("组合方案出号", f => ((FNZHFNCH)f).ZHFNCHValueList = new List<ConfigurationItem> { new ConfigurationItem("X") });
            Assert.False(ch.FNBase.CheckCount(NewBetsScheme(ch), ref error));
            Assert.Equal("【方案1】方案列表中的【X】不存在，请重新设置！", error);
            // A rule type the file text does not know gives null rather than a scheme.
            Assert.Null(Scheme.GetSchemeByFileValue("CHType=不存在\r\n", "方案1"));
        }
    }
}
