/*
 * Builds the planning tool controls directly, ticks their check boxes and raises their click
 * events through reflection, then asserts on the text, grid cells and events they produce. Each
 * test that needs shared AppState data sets it before it builds its control: the lottery
 * configuration, the draw list or a scheme entry. Modal dialogs are answered by a WinForms timer
 * that looks for the open dialog while that dialog's own message loop is running.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using IntelligentPlanning.CustomControls;
using Xunit;

namespace IntelligentPlanning.Tests
{
    public class ToolTests
    {
        /// <summary>
        /// Searches the whole child tree and takes the first match; a missing name throws on index
        /// 0, and a control of another type fails the cast.
        /// </summary>
        private static T Find<T>(Control root, string name) where T : Control
        {
            return (T)root.Controls.Find(name, true)[0];
        }

        /// <summary>
        /// OnClick is protected on Control, so it is invoked by reflection; this raises Click on
        /// any control without a visible window or a mouse.
        /// </summary>
        private static void Click(Control root, string name)
        {
            typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(Find<Control>(root, name), new object[] { EventArgs.Empty });
        }

        /// <summary>
        /// Only boxes whose Text is listed get checked; the others are left as they were, not
        /// cleared.
        /// </summary>
        private static void Tick(List<CheckBox> boxes, params string[] texts)
        {
            boxes.Where(box => texts.Contains(box.Text)).ToList().ForEach(box => box.Checked = true);
        }

        /// <summary>
        /// Runs show, which opens a modal dialog, and hands the dialog to answer once it is up.
        /// </summary>
        private static void Answer(Action show, Action<Form> answer)
        {
            // A WinForms timer ticks through the message loop, so its Tick runs inside the modal
            // loop that show starts; that is how answer reaches the dialog before show returns.
            Timer timer = new Timer { Interval = 50 };
            timer.Tick += delegate
            {
                // Checks every 50 ms for the first modal form that is visible; until one is up,
                // nothing happens.
                Form dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(form => form.Modal && form.Visible);
                if (dialog != null)
                {
                    // Stopping first keeps later ticks from calling answer again while the dialog
                    // is closing.
                    timer.Stop();
                    answer(dialog);
                }
            };
            timer.Start();
            show();
            // Reached only after show returns, which happens once the dialog has been closed.
            timer.Dispose();
        }

        private static void UseLottery()
        {
            // Replaces the shared configuration with one built from the single name CQSSC.
            AppState.ConfigurationState = new ConfigurationStatus(new List<string> { "CQSSC" });
        }

        [Fact]
        public void ShrinkSXKeepsTheCodesThatPassEveryFilter()
        {
            UseLottery();
            ShrinkSX sx = new ShrinkSX();
            Tick(Find<Shrink1>(sx, "Sk_DM").RangeList, "5");
            List<CheckBox> positions = Find<Shrink16>(sx, "Sk_DWExclude").RangeList;
            // Each block of ten boxes is one position; ticking every digit but 5, then all but 0
            // and 1, then all but 2 and 3, leaves 5, 0 or 1, and 2 or 3 in the three places.
            Tick(positions.GetRange(0, 10), "0", "1", "2", "3", "4", "6", "7", "8", "9");
            Tick(positions.GetRange(10, 10), "2", "3", "4", "5", "6", "7", "8", "9");
            Tick(positions.GetRange(20, 10), "0", "1", "4", "5", "6", "7", "8", "9");
            // Left: 502, 503, 512, 513; 502 has sum 7 and 513 is 奇奇奇.
            Tick(Find<Shrink10>(sx, "Sk_AndExclude").RangeList, "7");
            Tick(Find<Shrink13>(sx, "Sk_JOExclude").RangeList, "奇奇奇");
            Click(sx, "Ckb_Shrink");
            // The kept codes are joined by spaces, and the group title counts them: 2.
            Assert.Equal("503 512", Find<RichTextBox>(sx, "Txt_Number").Text);
            Assert.Equal("我的号码：2 注", Find<GroupBox>(sx, "Grp_NumList").Text);

            // After the reset, shrinking again opens a modal message; its label text is captured
            // before Ok closes it.
            Click(sx, "Ckb_Reset");
            string message = "";
            Answer(() => Click(sx, "Ckb_Shrink"), dialog =>
            {
                message = Find<Label>(dialog, "Lbl_Message").Text;
                Click(dialog, "Ckb_Ok");
            });
            Assert.Equal("至少要选择一个胆码！", message);
        }

        [Fact]
        public void ShrinkEXKeepsTheTwoDigitCodesThatPassEveryFilter()
        {
            ShrinkEX ex = new ShrinkEX();
            Tick(Find<Shrink1>(ex, "Sk_EXDM").RangeList, "1");
            Tick(Find<Shrink3>(ex, "Sk_EXL012Exclude").RangeList, "01", "12");
            Tick(Find<Shrink11>(ex, "Sk_EXTypeExclude").RangeList, "豹子");
            Click(ex, "Ckb_Shrink");
            // Of the 19 codes holding a 1, 01 31 61 91 are 01, 12 15 18 are 12 and 11 is 豹子.
            Assert.Equal("10 13 14 16 17 19 21 41 51 71 81", Find<RichTextBox>(ex, "Txt_Number").Text);
            // The group title counts the eleven codes listed above.
            Assert.Equal("我的号码：11 注", Find<GroupBox>(ex, "Grp_NumList").Text);
        }

        [Fact]
        public void BTCountGivesEachDrawTheLeastMultipleThatWinsTheRate()
        {
            // The scheme name must exist in the shared dictionary; the entry is removed at the end
            // of the test.
            AppState.AccountData.SchemeDic["方案1"] = null;
            BTCount bt = new BTCount();
            string importedScheme = null;
            List<string> importedTimes = null;
            bt.ImportFollowBets += (scheme, times) => { importedScheme = scheme; importedTimes = times; };
            Find<NumTextBox>(bt, "Txt_BetsCount").Text = "5";
            Find<NumTextBox>(bt, "Txt_Prize").Text = "19.5";
            Find<NumTextBox>(bt, "Txt_Expect").Text = "4";
            Find<NumTextBox>(bt, "Txt_Gain").Text = "10";
            bt.SetSelectBTFN("方案1", "1,2,3");
            // Stake 10 and prize 19.5 a multiple: draw 2 needs m(19.5 - 11) >= 11, draw 3 >= 33,
            // draw 4 >= 77.
            DataGridView grid = Find<DataGridView>(bt, "Egv_Result");
            Assert.Equal(new[] { "1", "2", "4", "10" }, grid.Rows.Cast<DataGridViewRow>().Select(row => row.Cells[1].Value.ToString()));
            // The fourth row reads draw 4, multiple 10, stake 100, running stake 10+20+40+100 =
            // 170, prize 19.5 × 10 = 195 and profit 195 − 170 = 25.
            Assert.Equal(new object[] { 4, 10, 100.0, 170.0, 195.0, 25.0 }, grid.Rows[3].Cells.Cast<DataGridViewCell>().Take(6).Select(cell => cell.Value));
            Click(bt, "Ckb_ImportFN");
            Assert.Equal("方案1", importedScheme);
            Assert.Equal(new List<string> { "1", "2", "4", "10" }, importedTimes);

            // Passing 0 as the value empties the grid and puts the start-multiple message in the
            // hint.
            bt.SetSelectBTFN("方案1", "0");
            Assert.Equal(0, grid.RowCount);
            Assert.Equal("起始倍数必须是大于0的整数！", Find<Label>(bt, "Lbl_Hint").Text);
            Find<NumTextBox>(bt, "Txt_StartTimes").Text = "1";
            Find<NumTextBox>(bt, "Txt_Gain").Text = "100";
            // At 100%, draw 2 needs 19.5m − 10 − 10m ≥ 10 + 10m, that is −0.5m ≥ 20, which no
            // multiple meets.
            bt.CountMoneyMain();
            Assert.Equal("最低收益率过高，无法计算倍投！", Find<Label>(bt, "Lbl_Hint").Text);
            AppState.AccountData.SchemeDic.Remove("方案1");
        }

        [Fact]
        public void TrendViewShowsTheDrawsByDayNewestOpen()
        {
            UseLottery();
            AppState.OpenDataList = new List<ConfigurationStatus.OpenData>
            {
                new ConfigurationStatus.OpenData { Expect = "20261218-002", Time = new DateTime(2026, 12, 18, 10, 0, 0), CodeList = new List<string> { "1", "2", "3" } },
                new ConfigurationStatus.OpenData { Expect = "20261218-001", Time = new DateTime(2026, 12, 18, 9, 0, 0), CodeList = new List<string> { "9", "9", "0" } },
                new ConfigurationStatus.OpenData { Expect = "20261217-120", Time = new DateTime(2026, 12, 17, 23, 50, 0), CodeList = new List<string> { "5", "5", "5" } }
            };
            TrendView trend = new TrendView();
            trend.Tgv_TrendList_CellMouseClick(null, null);
            DataGridView grid = Find<DataGridView>(trend, "Tgv_TrendList");
            // Joins a row's cell values with "|"; day header rows have empty cells after the
            // first.
            Func<int, string> row = i => string.Join("|", grid.Rows[i].Cells.Cast<DataGridViewCell>().Select(cell => cell.Value));
            Assert.Equal("- 2026-12-18||||||", row(0));
            // From 1,2,3: sum 6, highest minus lowest 3 − 1 = 2, and remainders mod 3 of 1, 2, 0;
            // 9,9,0 gives 18, 9 and 000.
            Assert.Equal("20261218-002|1,2,3|6|2|小小小|奇偶奇|120", row(1));
            Assert.Equal("20261218-001|9,9,0|18|9|大大小|奇奇偶|000", row(2));
            Assert.Equal("+ 2026-12-17||||||", row(3));
            Assert.False(grid.Rows[4].Visible);
            // Clicking column 0 of the collapsed day header at row 3 expands it; the handler is
            // protected, so reflection raises it.
            typeof(DataGridView).GetMethod("OnCellMouseClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(grid, new object[] { new DataGridViewCellMouseEventArgs(0, 3, 0, 0, new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0)) });
            Assert.True(grid.Rows[4].Visible);
            // 5+5+5 = 15, a spread of 0, and each 5 leaves remainder 2 mod 3.
            Assert.Equal("20261217-120|5,5,5|15|0|大大大|奇奇奇|222", row(4));
        }

        [Fact]
        public void InputBoxHandsBackItsTextOnlyWhenConfirmed()
        {
            // The typed text comes back after Ok and is also left in the static
            // FrmInputBox.OutValue.
            string result = null;
            Answer(() => result = BetCalculator.ShowInputBox("请输入方案的名称", "方案1"), dialog =>
            {
                Find<TextBox>(dialog, "Txt_Value").Text = "方案2";
                Click(dialog, "Ckb_Ok");
            });
            Assert.Equal("方案2", result);
            Assert.Equal("方案2", FrmInputBox.OutValue);
            Answer(() => result = BetCalculator.ShowInputBox("请输入方案的名称", "方案1"), dialog => Click(dialog, "Ckb_Cancel"));
            // Cancel gives "", not the default text passed in.
            Assert.Equal("", result);
            bool confirmed = true;
            // confirmed starts true, so a false result shows that Cancel set it.
            Answer(() => confirmed = BetCalculator.ShowConfirm("是否要退出软件？", false), dialog => Click(dialog, "Ckb_Cancel"));
            Assert.False(confirmed);
        }
    }
}
