/*
 * Exercises BetCalculator, which is also reached under the alias AppHelper, with xUnit tests. It
 * covers DES round trips, issue-number conversion, saving WinForms control states to the registry,
 * the drag-row grid, bet counting, draw scoring, plan settlement, next-issue stepping and platform
 * line parsing. Several tests first call Select, which swaps AppState.ConfigurationState for a
 * one-lottery configuration and loads its plays. Each calculator call after it reads that shared
 * static state. The registry test works under the current user's hive and deletes its key both
 * before and after.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using System.Windows.Forms;
using Microsoft.Win32;
using Xunit;
using AppHelper = BetCalculator;

namespace IntelligentPlanning.Tests
{
    public class CalculatorTests
    {
        [Fact]
        public void DesEncryptThenDecryptGivesTheText()
        {
            // The key "abcdefgh" is eight characters, the 8-byte key length DES takes, and the
            // text mixes CJK and ASCII so that a wrong text encoding would also break the round
            // trip.
            string secret = BetCalculator.EncryptDes("方案 12345", "abcdefgh");
            Assert.NotEqual("方案 12345", secret);
            Assert.Equal("方案 12345", BetCalculator.DecryptDes(secret, "abcdefgh"));
            // The second Encrypt/Decrypt pair is checked only as a round trip, never against
            // EncryptDes output.
            Assert.Equal("方案 12345", BetCalculator.Decrypt(BetCalculator.Encrypt("方案 12345", "abcdefgh"), "abcdefgh"));
        }

        /// <summary>
        /// Worked cases: CQSSC "20240101-001" drops the century and dash to "240101001", TXFFC
        /// keeps the dash and four-digit issue, GD11X5 trims "005" to "05", and the V6 hash lottery
        /// keeps a plain number unchanged.
        /// </summary>
        [Theory]
        [InlineData("20240101-001", "重庆时时彩", "CQSSC", "240101001")]
        [InlineData("20240101-1234", "腾讯分分彩", "TXFFC", "240101-1234")]
        [InlineData("20240101-005", "广东11选5", "GD11X5", "24010105")]
        [InlineData("1001", "V6哈希分分彩", "V6HASHFFC", "1001")]
        public void IssueNumbersConvertBothWays(string full, string name, string id, string shortForm)
        {
            Assert.Equal(shortForm, BetCalculator.FormatLotteryCode(full, name, id));
            // The way back gets only the short form and the lottery ID, so the short form plus ID
            // must carry enough to rebuild the full issue; the name is used only going forward.
            Assert.Equal(full, BetCalculator.FormatTicketCode(shortForm, id));
        }

        [Fact]
        public void ControlStatesSurviveTheRegistry()
        {
            string key = "software\\GARVERIA\\CXGGJ\\DlgConfig\\CalculatorTests";
            // Passing false makes DeleteSubKeyTree not throw when the key is absent, so leftovers
            // from an earlier aborted run are cleared.
            Registry.CurrentUser.DeleteSubKeyTree(key, false);
            // Each control starts away from the value it is reset to below, so a restore that did
            // nothing fails the asserts.
            NumericUpDown times = new NumericUpDown { Name = "Nm_Times", Maximum = 100, Value = 7 };
            CheckBox sound = new CheckBox { Name = "Ckb_Sound", Checked = true };
            TextBox money = new TextBox { Name = "Txt_Money", Text = "100;200" };
            ComboBox lines = new ComboBox { Name = "Cbb_Lines", DropDownStyle = ComboBoxStyle.DropDownList };
            // Eleven and more items, so the value names run past 9 (0, 1, …, 10, 11).
            lines.Items.AddRange("一 二 三 四 五 六 七 八 九 十 十一 十二".Split(' '));
            // Index 11 selects "十二", the last item, which the second save then removes.
            lines.SelectedIndex = 11;
            List<Control> controls = new List<Control> { times, sound, money, lines };
            BetCalculator.SaveControlStates(controls, key);
            // A shorter list saved later replaces the longer one, as the selection does.
            lines.Items.RemoveAt(11);
            lines.SelectedIndex = 4;
            // Both names hit the same class; this second save writes 11 items and the selection
            // "五" over the first save's 12, and the assert on Items expects no twelfth item left
            // behind.
            AppHelper.SaveRegistryValues(controls, key);
            AppHelper.SaveExtraRegistryValues(controls, key);

            times.Value = 1;
            sound.Checked = false;
            money.Text = "";
            // Clearing the items forces the restore to rebuild the list, not just reselect within
            // it.
            lines.Items.Clear();
            BetCalculator.RestoreControlStates(controls, key);
            // Both loaders run, mirroring the two save calls above.
            AppHelper.LoadExtraRegistryValues(controls, key);

            Assert.Equal(7, times.Value);
            Assert.True(sound.Checked);
            Assert.Equal("100;200", money.Text);
            Assert.Equal("一 二 三 四 五 六 七 八 九 十 十一".Split(' '), lines.Items.Cast<object>());
            // Text "五" shows the restored selection points into the rebuilt 11-item list.
            Assert.Equal("五", lines.Text);
            // Cleanup runs only if every assert above passed.
            Registry.CurrentUser.DeleteSubKeyTree(key, false);
        }

        [Fact]
        public void GridBuildsItsColumnsAndMovesTheSelectedRow()
        {
            DragRowGrid grid = new DragRowGrid(new System.ComponentModel.Container());
            // Trace from the asserts: type 0 gives a CheckBoxColumn and 3 a combo box column, the
            // three headers go to the columns after the check box column, the first bool list sets
            // ReadOnly and the second Visible, and column 3 takes width 100.
            grid.BuildColumns(new List<int> { 0, 1, 3, 1 }, new List<string> { "期号", "状态", "号码" }, new List<int> { 30, 60, 80, 100 },
                new List<bool> { false, true, false, true }, new List<bool> { true, true, false, true }, null);
            Assert.Equal(new[] { "Column0", "Column1", "Column2", "Column3" }, grid.Columns.Cast<DataGridViewColumn>().Select(c => c.Name));
            Assert.IsType<CheckBoxColumn>(grid.Columns[0]);
            Assert.IsType<DataGridViewComboBoxColumn>(grid.Columns[2]);
            Assert.Equal(new[] { "", "期号", "状态", "号码" }, grid.Columns.Cast<DataGridViewColumn>().Select(c => c.HeaderText));
            Assert.Equal(100, grid.Columns[3].Width);
            Assert.True(grid.Columns[1].ReadOnly);
            Assert.False(grid.Columns[2].Visible);

            foreach (string issue in new[] { "001", "002", "003" })
            {
                // Four cells per row, one per column; the combo box cell gets null.
                grid.AddRow(new object[] { true, issue, null, "12345" });
            }
            // Each AddRow leaves the new last row selected, so after three rows the selection is
            // at index 2.
            Assert.Equal(2, grid.SelectedRows[0].Index);
            Assert.True(grid.MoveSelectedRowUp());
            // After these two calls "003" is at the top and the second call reports false, the
            // test's mark for "could not move further".
            Assert.False(grid.MoveSelectedRowUp());
            Assert.Equal(new[] { "003", "001", "002" }, grid.Rows.Cast<DataGridViewRow>().Select(r => (string)r.Cells[1].Value));
            // The selection follows the moved row, so moving down takes "003" from index 0 to 1.
            Assert.True(grid.MoveSelectedRowDown());
            Assert.Equal("003", grid.Rows[1].Cells[1].Value);
        }

        /// <summary>
        /// Makes lotteryId the current lottery and loads its plays as the window does on a choice.
        /// </summary>
        private static void Select(string lotteryId)
        {
            // Replaces the shared configuration with one holding only this lottery, so later calls
            // see it as the current one.
            AppState.ConfigurationState = new ConfigurationStatus(new List<string> { lotteryId });
            // GetUninitializedObject skips every constructor, so no form or controls are made and
            // only LoadPlayConfig's effect on shared state is used.
            typeof(AutoBetsWindow).GetMethod("LoadPlayConfig", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(FormatterServices.GetUninitializedObject(typeof(AutoBetsWindow)), null);
        }

        /// <summary>
        /// Worked counts: "12|345|6" gives 2×3×1 = 6; four digits for 组六 give C(4,3) = 4; 定位胆
        /// counts each digit, 2+1 = 3; three numbers for 任选二中二 give C(3,2) = 3; "01 02|02 03" gives
        /// the pairs 01-02, 01-03 and 02-03, leaving out 02-02, so 3; one 胆 with four 拖 gives
        /// C(4,2) = 6.
        /// </summary>
        [Theory]
        [InlineData("CQSSC", "前三直选复式", "12|345|6", 6)]
        [InlineData("CQSSC", "前三组六复式", "1|2|3|4", 4)]
        [InlineData("CQSSC", "定位胆定位胆", "13|*|5|*|*", 3)]
        [InlineData("GD11X5", "任选复式二中二", "01|02|03", 3)]
        [InlineData("PK10", "猜前二复式", "01 02|02 03", 3)]
        [InlineData("SUNDKT4", "猜冠亚复式", "1 2|2 3", 3)]
        [InlineData("VR1F3D", "三不同号胆拖", "1-2345", 6)]
        [InlineData("BNBTCUPDOWN", "涨跌涨跌", "涨|跌", 2)]
        [InlineData("CQSSC", "前三直选复式", "", 0)]
        public void EnteredCodesMakeTheirBets(string lotteryId, string play, string codes, int bets)
        {
            Select(lotteryId);
            // An empty string becomes an empty list, because Split would give one empty element.
            List<string> codeList = codes == "" ? new List<string>() : codes.Split('|').ToList();
            Assert.Equal(bets, AppHelper.GetBetsCodeCount(codeList, play, null));
        }

        /// <summary>
        /// "1,3,6,0,0" hits 12|345|6 on the first three places and "1,3,7" misses; draws such as
        /// "10" in a digit place, an empty field or "平" for a 涨跌 pick are expected to give 0 hits
        /// and the cancel mark "撤".
        /// </summary>
        [Theory]
        [InlineData("CQSSC", "前三直选复式", "12|345|6", "1,3,6,0,0", 1, "")]
        [InlineData("CQSSC", "前三直选复式", "12|345|6", "1,3,7,0,0", 0, "")]
        [InlineData("CQSSC", "前三直选复式", "12|345|6", "1,3,10,0,0", 0, "撤")]
        [InlineData("CQSSC", "前三直选复式", "12|345|6", "1,,6,0,0", 0, "撤")]
        [InlineData("GD11X5", "前二直选单式", "02 03", "02,03,05,07,09", 1, "")]
        [InlineData("GD11X5", "前二直选单式", "02 03", "02,12,05,07,09", 0, "撤")]
        [InlineData("VR1F3D", "三不同号胆拖", "1-2345", "3,1,5", 1, "")]
        [InlineData("VR1F3D", "三不同号胆拖", "1-2345", "3,1,7", 0, "撤")]
        [InlineData("SUNDKT4", "猜冠亚复式", "1 2|2 3", "2,3,1,4,5,6", 1, "")]
        [InlineData("BNBTCUPDOWN", "涨跌涨跌", "涨", "平", 0, "撤")]
        public void ADrawScoresThePicks(string lotteryId, string play, string picks, string draw, int hits, string ext)
        {
            Select(lotteryId);
            // The keyed name is play type and play name joined, as PlayBase.Play joins them in
            // CoreTests.
            ConfigurationStatus.PlayBase playBase = BetCalculator.FindPlayByKeyedName(play);
            List<string> pickList = picks.Split('|').ToList();
            // The picks are turned into index lists first, and the scorer takes both forms.
            List<List<int>> indexLists = AppHelper.GetCodeGroups(playBase.PlayType, playBase.PlayName, null, pickList);
            // The mode goes by ref so the scorer may change it; the test does not check it
            // afterwards.
            string mode = "2";
            Assert.Equal(hits, AppHelper.VerificationCode(play, indexLists, draw.Split(',').ToList(), pickList, ref mode, out string cancel));
            Assert.Equal(ext, cancel);
        }

        /// <summary>
        /// Each number line ends in the picks for one position; a settled line gains "|1" on a win
        /// or "|0" on a loss, and a cancelled draw leaves it unchanged.
        /// </summary>
        [Theory]
        [InlineData("1,3,6,0,0", true, "已开奖", "0|1.9|0|12|1")]
        [InlineData("1,3,7,0,0", false, "已开奖", "0|1.9|0|12|0")]
        [InlineData("1,3,10,0,0", false, "撤", "0|1.9|0|12")]
        public void APlanSettlesAgainstTheDraw(string draw, bool won, string state, string firstLine)
        {
            Select("CQSSC");
            ConfigurationStatus.SCPlan plan = new ConfigurationStatus.SCPlan { FNName = "方案1", PlayType = "前三", PlayName = "直选复式", Money = 2 };
            plan.NumberList = new List<string> { "0|1.9|0|12", "0|1.9|0|345", "0|1.9|0|6" };
            ConfigurationStatus.BetsScheme scheme = new ConfigurationStatus.BetsScheme();
            // Preset to true so the assert below proves settlement overwrites it, including with
            // false on a loss or cancel.
            scheme.dictionary_1["0"] = new ConfigurationStatus.BetsCode { IsWin = true };
            Assert.Equal(won, BetCalculator.SettlePlanAgainstCodes(scheme, plan, draw.Split(',').ToList()));
            Assert.Equal(won, plan.IsWin);
            Assert.Equal(won, scheme.dictionary_1["0"].IsWin);
            Assert.Equal(state, plan.State);
            Assert.Equal(state == "撤", plan.IsCancel);
            Assert.Equal(firstLine, plan.NumberList[0]);
        }

        /// <summary>
        /// 三中三 and 猜前二 are plays of other lottery groups, so CQSSC's plays hold neither.
        /// </summary>
        [Fact]
        public void APlayNoGroupHoldsIsNotFound()
        {
            Select("CQSSC");
            Assert.Null(BetCalculator.FindPlayByKeyedName("前三三中三"));
            Assert.Null(BetCalculator.FindPlayByName("猜前二", "复式"));
            // Settling a plan of such a play fails quietly and leaves the plan unsettled.
            ConfigurationStatus.SCPlan plan = new ConfigurationStatus.SCPlan { FNName = "方案1", PlayType = "猜前二", PlayName = "复式" };
            plan.NumberList = new List<string> { "0|1.9|0|01" };
            // Even with a null scheme the call returns false and leaves State and the number line
            // as they were.
            Assert.False(BetCalculator.SettlePlanAgainstCodes(null, plan, new List<string> { "1", "2", "3", "4", "5" }));
            Assert.Equal("", plan.State);
            Assert.Equal("0|1.9|0|01", plan.NumberList[0]);
        }

        /// <summary>
        /// CQSSC's issue count of 59 (asserted in CoreTests) is why 059 rolls to the next day's
        /// 001, while "A-059", which has no date, just steps to "A-060"; a set NextExpect is
        /// returned as it is.
        /// </summary>
        [Theory]
        [InlineData("20240101041", null, "20240101042")]
        [InlineData("20240101059", null, "20240102001")]
        [InlineData("A-059", null, "A-060")]
        [InlineData("12345", null, "12346")]
        [InlineData("12345", "20240101050", "20240101050")]
        public void TheNextIssueFollows(string issue, string nextExpect, string next)
        {
            Select("CQSSC");
            BetCalculator.NextExpect = nextExpect;
            Assert.Equal(next, AppHelper.GetNextExpect(issue, ""));
            // Reset so tests later in the run see no preset next issue.
            BetCalculator.NextExpect = null;
        }

        [Fact]
        public void APlatformLineListParses()
        {
            AppState.AccountData = new ConfigurationStatus.SCAccountData();
            AppState.SelectedPlatformNames.Clear();
            Dictionary<string, ConfigurationStatus.PTLine> lines = new Dictionary<string, ConfigurationStatus.PTLine>();
            // Blocks are split by a blank line; the first line of each holds the ID and name, and
            // the lines after it are the block's URLs.
            List<string> names = AppHelper.ParsePtLines(ref lines, "GDYL 高德娱乐\r\nhttp://a1\r\nhttp://a2\r\n\r\nDZYL 大众娱乐\r\nhttp://b1");
            Assert.Equal(new[] { "高德娱乐", "大众娱乐" }, names);
            Assert.Equal("GDYL", lines["高德娱乐"].ID);
            Assert.Equal(new[] { "http://a1", "http://a2" }, lines["高德娱乐"].LineList);
            Assert.Equal(new[] { "http://b1" }, lines["大众娱乐"].LineList);
            AppState.SelectedPlatformNames.Add("大众娱乐");
            // The same dictionary is passed again; with blocks that have no URLs and only 大众娱乐
            // selected, the list returned holds only that name.
            Assert.Equal(new[] { "大众娱乐" }, AppHelper.ParsePtLines(ref lines, "GDYL 高德娱乐\r\n\r\nDZYL 大众娱乐\r\n"));
            AppState.SelectedPlatformNames.Clear();
        }
    }
}
