/*
 * Round-trips scheme settings through the FN*Line editor controls. The constructor replaces
 * AppState with a minimal lottery of digits 0 to 9, two plays and one 倍投 plan name. Each test
 * builds a Scheme from "FN.key=value" text, shows it in an editor with SetControlValue and reads
 * it back with GetControlValue. It then either compares the GetFileValue text of the two schemes
 * or expects null and one exact error message for a bad setting.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using IntelligentPlanning.CustomControls;
using Xunit;
using static IntelligentPlanning.ConfigurationStatus;

namespace IntelligentPlanning.Tests
{
    /// <summary>
    /// xUnit runs tests of the same named collection one at a time, so other classes in "AppState"
    /// cannot change the shared state this class sets up mid-test.
    /// </summary>
    [Collection("AppState")]
    public class EditorTests
    {
        // Shared settings away from their defaults: multiplier, jump, stop, 循环 and bet time; a single
        // scheme's editor also sets the play and 杀号
        private const string Play = "FN.PlayType=定位胆\nFN.PlayName=定位胆\nFN.IsBetsZJ=False\n";
        /// <summary>
        /// FN.BTFNName=高级一 matches the one plan name the constructor puts in AppState.BTFNNameList.
        /// </summary>
        private const string Common = "FN.FBInfo=ZFB\nFN.PlanList=1,2,4\nFN.BTFNName=高级一\nFN.YLHTSelect=True\nFN.YLHTMoney=300\nFN.KSHTID=3\nFN.KSStopSelect=True\nFN.KSStopMoney=900\nFN.MNBetsSelect2=True\nFN.MNBetsMoney2=70\nFN.VisibleMore=True\nFN.BetsTimeSelect=True\nFN.BetsTimeType=DJS\nFN.FWBeginTime=08:30\nFN.FWEndTime=22:00\nFN.DJSEndTime=01:30\n";

        public EditorTests()
        {
            // Made without its constructor, so none of the lottery-list building seen in CoreTests
            // runs, and only Lottery is filled in.
            ConfigurationStatus status = (ConfigurationStatus)FormatterServices.GetUninitializedObject(typeof(ConfigurationStatus));
            status.Lottery = new LotteryConfig { Group = LotteryGroup.CQ, Min = 0, Max = 9 };
            AppState.ConfigurationState = AppState.ConfigurationState = status;
            // Keyed by play type, matching the FN.PlayType values 定位胆 and 任二 in the test data.
            AppState.PlayDic = new Dictionary<string, List<PlayBase>>
            {
                { "定位胆", new List<PlayBase> { new PlayBase { PlayType = "定位胆", PlayName = "定位胆", IndexList = new List<int> { 1, 2 }, CodeCount = 1 } } },
                { "任二", new List<PlayBase> { new PlayBase { PlayType = "任二", PlayName = "直选复式", CodeCount = 2 } } }
            };
            AppState.BTFNNameList = new List<string> { "高级一" };
        }

        private static Scheme NewScheme(string chType, string fnValue)
        {
            // The test strings use "\n", which is widened to the "\r\n" line breaks the scheme
            // text is written with.
            return new Scheme(false, "方案1", chType, fnValue.Replace("\n", "\r\n"), false, false, false, "", "", "");
        }

        private static FNBase RoundTrip(Type editorType, Scheme scheme, ref string error)
        {
            // Shown a blank scheme of the type first, as the window reuses one editor for every scheme
            FNLineBase editor = (FNLineBase)Activator.CreateInstance(editorType);
            // A field that SetControlValue does not overwrite would keep the blank scheme's value
            // and show up in the comparison.
            editor.SetControlValue(NewScheme(scheme.CHType, "").FNBaseInfo);
            editor.SetControlValue(scheme.FNBaseInfo);
            // On a bad setting this returns null and puts the message in error.
            return editor.GetControlValue(ref error);
        }

        [Theory]
        [InlineData(typeof(FNDMLHLine), "定码轮换", "FN.DMList=13579,02468\nFN.IsZJChange=True\n")]
        [InlineData(typeof(FNGJDMLHLine), "高级定码轮换", "FN.GJDMLHValueList=1;135;2;1|2;246;1;2\n")]
        [InlineData(typeof(FNKMTMLine), "开某投某", "FN.KMWZ=3\nFN.KMTMList=1=579,6=0\n")]
        [InlineData(typeof(FNGJKMTMLine), "高级开某投某", "FN.KMWZList=1,2\nFN.KMQS=2\nFN.KMTMList=12=3\n")]
        [InlineData(typeof(FNLHKMTMLine), "龙虎开某投某", "FN.LHWZ1=2\nFN.LHWZ2=4\nFN.KMTMList=龙=01,虎=23\n")]
        [InlineData(typeof(FNCJKMTMLine), "超级开某投某", "FN.KMTMList=1=0,2=9\n")]
        [InlineData(typeof(FNLRWCHLine), "冷热温出号", "FN.LRWQS=30\nFN.RCount=2\nFN.LCount=4\nFN.RSelect=False\nFN.WSelect=True\nFN.LSelect=True\n")]
        [InlineData(typeof(FNWJJHLine), "外接计划", "FN.WJPath=http://127.0.0.1/plan.txt\n")]
        [InlineData(typeof(FNSJCHLine), "随机出号", "FN.SJCount=7\nFN.PlayType=任二\nFN.PlayName=直选复式\nFN.RXWZ=1,3,5\nFN.RXZJList=2,3\n")]
        [InlineData(typeof(FNYLCHLine), "遗漏出号", "FN.YLMin=2\nFN.YLMax=9\n")]
        [InlineData(typeof(FNZJCHLine), "足迹出号", "FN.ZJQS=6\n")]
        [InlineData(typeof(FNGDQMLine), "固定取码", "FN.QMWZList=3,5\nFN.QMQS=2\n")]
        public void EditorGivesBackTheSchemeItWasShown(Type editorType, string chType, string fnValue)
        {
            Scheme scheme = NewScheme(chType, Play + Common + fnValue);
            string error = "";
            FNBase result = RoundTrip(editorType, scheme, ref error);
            Assert.Equal("", error);
            // The editor returns a new settings object, not the one it was shown.
            Assert.NotSame(scheme.FNBaseInfo, result);
            Scheme back = NewScheme(chType, "");
            back.FNBaseInfo = result;
            // The written file text is compared, so every saved field, not only the edited ones,
            // must survive the round trip.
            Assert.Equal(scheme.GetFileValue(false, false), back.GetFileValue(false, false));
        }

        [Theory]
        [InlineData(typeof(FNDMLHLine), "定码轮换", "FN.PlanList=\n", "至少要输入一个直线倍投！")]
        [InlineData(typeof(FNDMLHLine), "定码轮换", "FN.PlanList=1,2x\n", "输入的金额必须是整数！")]
        [InlineData(typeof(FNSJCHLine), "随机出号", "FN.PlayType=任二\nFN.PlayName=直选复式\n", "请设置任选的位置和中几=中！")]
        [InlineData(typeof(FNDMLHLine), "定码轮换", "FN.DMList=\n", "至少要输入一组定码！")]
        [InlineData(typeof(FNGJDMLHLine), "高级定码轮换", "FN.GJDMLHValueList=1;135;1;1|3;246;1;1\n", "定码列表不完整！缺少局数【2】")]
        [InlineData(typeof(FNGJDMLHLine), "高级定码轮换", "FN.GJDMLHValueList=1;135;1;2\n", "定码列表中第【1】局设置不正确！")]
        [InlineData(typeof(FNKMTMLine), "开某投某", "FN.KMTMList=1579\n", "至少要输入一组开某投某！")]
        [InlineData(typeof(FNLHKMTMLine), "龙虎开某投某", "FN.LHWZ1=2\nFN.LHWZ2=2\nFN.KMTMList=龙=01\n", "龙虎的两个位置不能相同！")]
        [InlineData(typeof(FNLRWCHLine), "冷热温出号", "FN.RSelect=False\n", "至少要选择热号、温号或冷号中的一种！")]
        [InlineData(typeof(FNWJJHLine), "外接计划", "FN.WJPath= \n", "请输入外接计划的文件或网址！")]
        [InlineData(typeof(FNYLCHLine), "遗漏出号", "FN.YLMin=9\nFN.YLMax=2\n", "遗漏范围设置不正确！")]
        [InlineData(typeof(FNGDQMLine), "固定取码", "FN.QMWZList=\n", "至少要选择一个取码位置！")]
        public void EditorRefusesABadSettingWithItsMessage(Type editorType, string chType, string fnValue, string message)
        {
            // These base values are valid, so only fnValue's setting is wrong; the "FN.PlanList="
            // and "FN.DMList=" cases need the later, repeated key to take effect over them.
            string value = "FN.DMList=13579\nFN.PlanList=1,2\n" + fnValue;
            Scheme scheme = NewScheme(chType, "FN.PlayType=定位胆\nFN.PlayName=定位胆\n" + value);
            string error = "";
            Assert.Null(RoundTrip(editorType, scheme, ref error));
            Assert.Equal(message, error);
        }

        [Fact]
        public void CombinationEditorsGiveBackTheirMembers()
        {
            // The combination editors read the account's scheme table and configuration, so both
            // are given fresh, empty values here.
            AppState.AccountData = AppState.AccountData = new SCAccountData { SchemeDic = new Dictionary<string, Scheme>(), Configuration = new AccountConfiguration() };
            Scheme zhfnch = NewScheme("组合方案出号", Common + "FN.ZHFNCHZJ=1-2\nFN.ZHFNCHValueList=方案A|方案B\n");
            Scheme zhfnlt = NewScheme("组合方案轮投", Common);
            ((FNZHFNLT)zhfnlt.FNBaseInfo).ZHFNLTValueList = new List<ZHFNLT>
            {
                new ZHFNLT(1) { YesAfter = 2, FNList = new List<string> { "方案A", "方案B" }, ZJ = "2" },
                new ZHFNLT(2) { NoAfter = 1, FNList = new List<string> { "方案C" } }
            };
            FNZHFNCHLine chEditor = new FNZHFNCHLine();
            FNZHFNLTLine ltEditor = new FNZHFNLTLine();
            // CreateControl builds the control and its children before values are set; only the 轮投
            // editor is given this here.
            ltEditor.CreateControl();
            chEditor.SetControlValue(zhfnch.FNBaseInfo);
            ltEditor.SetControlValue(zhfnlt.FNBaseInfo);
            string error = "";
            Scheme back = NewScheme("组合方案出号", "");
            back.FNBaseInfo = chEditor.GetControlValue(ref error);
            // The 出号 scheme's 中 range "1-2" and member list "方案A|方案B" must come back unchanged.
            Assert.Equal(zhfnch.GetFileValue(false, false), back.GetFileValue(false, false));
            back = NewScheme("组合方案轮投", "");
            back.FNBaseInfo = ltEditor.GetControlValue(ref error);
            Assert.Equal(zhfnlt.GetFileValue(false, false), back.GetFileValue(false, false));
            // error goes by ref to both reads and would keep a message from either, so one check
            // covers both.
            Assert.Equal("", error);
        }
    }
}
