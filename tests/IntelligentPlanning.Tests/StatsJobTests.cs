using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Microsoft.Win32;
using Xunit;

namespace IntelligentPlanning.Tests
{
    /// <summary>
    /// The 两面追单, 冰封统计, 辅助功能 and history pages and the exit, through the window.
    /// </summary>
    public class StatsJobTests : IClassFixture<StandIn>
    {
        private readonly StandIn server;

        public StatsJobTests(StandIn server)
        {
            this.server = server;
        }

        private static readonly DateTime Day2 = DateTime.Today, Day1 = Day2.AddDays(-1);

        private static T Get<T>(TestWindow b, string name) => TestWindow.Get<T>(b.Window, name);

        /// <summary>
        /// Ten draws of 腾讯奇趣分分彩, five yesterday and five today, whose last digits (oldest
        /// first) are 4 | 1 7 8 9 | 2 3 9 0 1: the first one only gives the others a draw before
        /// them. The scheme LSDM bets 01234 on 个位, so a draw hits when its last digit is below 5;
        /// LSZH is a combination scheme. The job runs once the window holds the draws.
        /// </summary>
        private string WithDraws(Func<TestWindow, string> job)
        {
            string bin = Path.GetDirectoryName(new Uri(typeof(StatsJobTests).Assembly.CodeBase).LocalPath);
            List<string> lines = new List<string>();
            string digits = "4178923901";
            for (int i = 0; i < 10; i++)
                lines.Add((i < 5 ? Day1 : Day2).ToString("yyMMdd") + "-" + (i % 5 + 1).ToString("0000") + "\t1234" + digits[i]);
            string codes = Path.Combine(bin, "OpenCode", "LSWJSOTXFFC.txt");
            Directory.CreateDirectory(Path.GetDirectoryName(codes));
            File.WriteAllLines(codes, lines);
            TestWindow w = TestWindow.Open(server, out AppDomain domain);
            try
            {
                w.Ui((b, a) =>
                {
                    string schemes = Get<string>(b, "SchemePath");
                    File.WriteAllText(Path.Combine(schemes, "LSDM-定码轮换.txt"), "CHType=定码轮换\r\nFN.PlayType=定位胆\r\nFN.PlayName=个位\r\nFN.DMList=01234\r\nFN.PlanList=1\r\n", System.Text.Encoding.GetEncoding("GB2312"));
                    File.WriteAllText(Path.Combine(schemes, "LSZH-组合方案出号.txt"), "CHType=组合方案出号\r\n", System.Text.Encoding.GetEncoding("GB2312"));
                    TestWindow.Call(b.Window, "LoadSchemesFromFolder", schemes, false);
                    return "";
                });
                w.WaitFor((b, a) => AppState.OpenDataList.Count == 10 ? "ok" : "");
                return job(w);
            }
            finally
            {
                TestWindow.Close(w, domain);
                File.Delete(codes);
            }
        }

        private static string Row(DataGridView grid, int row)
        {
            return string.Join(",", grid.Columns.Cast<DataGridViewColumn>().Select(c => grid.Rows[row].Cells[c.Index].Value));
        }

        private static string Pick(TestWindow b, string combo, string item)
        {
            ComboBox box = Get<ComboBox>(b, combo);
            box.SelectedIndex = box.Items.IndexOf(item);
            return "";
        }

        /// <summary>
        /// Clicks the button on its page and waits for the worker thread to hand the page back.
        /// </summary>
        private static void Run(TestWindow w, string button)
        {
            w.Ui((b, a) =>
            {
                Control page = Get<Button>(b, a);
                while (!(page is TabPage))
                    page = page.Parent;
                ((TabControl)page.Parent).SelectedTab = (TabPage)page;
                Get<Button>(b, a).PerformClick();
                return "";
            }, button);
            w.WaitFor((b, a) => Get<Button>(b, a).Enabled ? "ok" : "", button);
        }

        [Fact]
        public void StreaksOfASchemeOverWrittenDraws()
        {
            string[] result = WithDraws(w =>
            {
                Func<TestWindow, string, string> row = (b, a) => Get<DataGridView>(b, "Egv_LSDataList").RowCount + ":" + Row(Get<DataGridView>(b, "Egv_LSDataList"), 0);
                // No scheme to choose, and none chosen on the scheme page: nothing to show.
                w.Ui((b, a) => { Get<DataGridView>(b, "Egv_SchemeList").ClearSelection(); Get<ComboBox>(b, "Cbb_LSFN").SelectedIndex = -1; return ""; });
                w.Ui((b, a) => Pick(b, "Cbb_LSFN", "LSDM") + (Get<DateTimePicker>(b, "Dtp_LSDataRange").Value = Day1));
                Run(w, "Btn_LSRefresh");
                string yesterday = w.Ui(row);
                w.Ui((b, a) => "" + (Get<DateTimePicker>(b, "Dtp_LSDataRange").Value = Day2));
                Run(w, "Btn_LSRefresh");
                string today = w.Ui(row);
                // Today opening with a miss, after yesterday's closing miss run, leaves that run yesterday's.
                w.Ui((b, a) => AppState.OpenDataList.Where(o => o.Time.Date == Day2).OrderBy(o => o.Expect).First().CodeList[4] = "9");
                Run(w, "Btn_LSRefresh");
                today += "," + w.Ui(row);
                // A combination scheme is refused with a message and no thread.
                w.Ui((b, a) => Pick(b, "Cbb_LSFN", "LSZH"));
                Run(w, "Btn_LSRefresh");
                return yesterday + "|" + today + "|" + w.Ui((b, a) => string.Join(";", b.Messages));
            }).Split('|');
            // Up to yesterday: 1 7 8 9 -> a miss run of 3 after one hit; that hit is the oldest
            // entry, so 上次开出 stays blank.
            Assert.Equal(new[] { "1:LSDM", "", "1", "3", "", "3", "", "" }, result[0].Split(',').Where((f, i) => i != 1));
            // Up to today: 2 3 9 0 1 -> 2 hits now, 2 hits before the last miss, 上次开出 1, longest
            // miss 1 today, 3 yesterday and over the week.
            string[] today = result[1].Split(',');
            Assert.Equal(new[] { "2", "2", "", "1", "1", "3", "3" }, today.Skip(2).Take(7));
            Assert.Equal(new[] { "3", "3" }, today.Skip(16));
            Assert.Contains("0", today[1]);
            Assert.Contains("属于组合方案类型，无法计算", string.Join("|", result.Skip(2)));
        }

        [Fact]
        public void BacktestDailyTotals()
        {
            string[] result = WithDraws(w =>
            {
                // With no scheme to choose, and none chosen on the scheme page, the run is refused.
                w.Ui((b, a) => { Get<DataGridView>(b, "Egv_SchemeList").ClearSelection(); Get<ComboBox>(b, "Cbb_TJFN").SelectedIndex = -1; return ""; });
                Run(w, "Btn_TJRefresh");
                w.Ui((b, a) =>
                {
                    Pick(b, "Cbb_TJFN", "LSDM");
                    Get<TextBox>(b, "Txt_TJPrize").Text = "19.5";
                    Get<CheckBox>(b, "Ckb_TJReset").Checked = true;
                    Get<DateTimePicker>(b, "Dtp_TJDataRange1").Value = Day1;
                    Get<DateTimePicker>(b, "Dtp_TJDataRange2").Value = Day2;
                    return "";
                });
                Run(w, "Btn_TJRefresh");
                string totals = w.Ui((b, a) =>
                {
                    DataGridView days = Get<DataGridView>(b, "Egv_TJDataList1"), draws = Get<DataGridView>(b, "Egv_TJDataList2");
                    List<string> rows = Enumerable.Range(0, days.RowCount).Select(i => Row(days, i)).ToList();
                    rows.Add(draws.RowCount + ":" + Row(draws, 0));
                    // The 2nd 炸 of yesterday is the 3rd draw from the bottom.
                    days.Rows[0].Selected = true;
                    Get<NumericUpDown>(b, "Nm_TJFindXS").Value = 2;
                    rows.Add(string.Join(",", draws.SelectedCells.Cast<DataGridViewCell>().Select(c => c.RowIndex).Distinct()));
                    // A range that ends before it starts holds no draw.
                    Get<DateTimePicker>(b, "Dtp_TJDataRange1").Value = Day2;
                    Get<DateTimePicker>(b, "Dtp_TJDataRange2").Value = Day1;
                    return string.Join("#", rows);
                });
                Run(w, "Btn_TJRefresh");
                totals += "#" + w.Ui((b, a) => Get<DataGridView>(b, "Egv_TJDataList1").RowCount + ":" + Row(Get<DataGridView>(b, "Egv_TJDataList1"), 0));
                // Draws imported as Ckb_ImportCXG reads them replace the history in the draw
                // fetcher, and the window reports them and frees the button.
                w.Ui((b, a) =>
                {
                    Get<CheckBox>(b, "Ckb_ImportCXG").Enabled = false;
                    AppState.ImportedCXGData = AppState.OpenDataList.Take(5).Select(o => o.Expect + "\t" + o.Code).ToList();
                    return "";
                });
                w.WaitFor((b, a) => Get<CheckBox>(b, "Ckb_ImportCXG").Enabled ? "ok" : "");
                return totals + "#" + w.Ui((b, a) => string.Join(";", b.Messages));
            }).Split('#');
            // 4 draws yesterday (1 hit, 3 misses), 5 today (4 hits): 5 notes of 2 元 a draw, a hit pays
            // 19.5. Each miss is a 炸, as the progression has one step.
            Assert.StartsWith(Day1.ToString("yyyy-MM-dd") + ",4,1,3,9.500,-20.500,40.000,-20.500,3,3,0|", result[0]);
            Assert.StartsWith(Day2.ToString("yyyy-MM-dd") + ",5,4,1,28.000,0,50.000,28.000,1,1,", result[1]);
            Assert.StartsWith("合计,5,4,3,28.000,-20.500,90.000,7.500,3,3,", result[2]);
            Assert.StartsWith("9:" + Day2.ToString("yyyy-MM-dd") + ",00:00,", result[3]);
            Assert.EndsWith(",中,0,9.500,28.000,28.000", result[3]);
            Assert.Equal("6", result[4]);
            Assert.Equal("1:合计,0,0,0,0,0,0,0,0,0,", result[5]);
            Assert.Contains("请选择一个方案进行统计！", result[6]);
            Assert.Contains("成功导入开奖数据【5】条！", result[6]);
        }

        private static string Pages(TestWindow b)
        {
            return string.Join(",", Get<TabControl>(b, "Tab_Main").TabPages.Cast<TabPage>().Select(p => p.Name + ":" + p.Text));
        }

        /// <summary>
        /// Clicks the check box of a row of the 辅助功能 list once the list is laid out, and waits
        /// for the pages to change.
        /// </summary>
        private static string Tick(TestWindow w, int row)
        {
            string before = w.Ui((b, a) => Pages(b));
            w.WaitFor((b, a) =>
            {
                DataGridView grid = Get<DataGridView>(b, "Egv_ShowTapList");
                System.Drawing.Rectangle cell = grid.GetCellDisplayRectangle(0, int.Parse(a), false);
                if (!grid.Visible || cell.Height == 0)
                    return "";
                // Painted first, as a user sees it, so the cell knows where its check box is.
                grid.Refresh();
                MouseEventArgs click = new MouseEventArgs(MouseButtons.Left, 1, cell.X + cell.Width / 2, cell.Y + cell.Height / 2, 0);
                foreach (string name in new[] { "OnMouseDown", "OnMouseUp", "OnMouseClick" })
                    typeof(DataGridView).GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(grid, new object[] { click });
                return "ok";
            }, row.ToString());
            return w.WaitFor((b, a) => Pages(b) != a ? Pages(b) : "", before, 10);
        }

        [Fact]
        public void SettingsHistoryAndCredentialsKeptAcrossExitAndRestart()
        {
            string key = @"software\GARVERIA\CXGGJ\DlgConfig\" + AppState.AppCnName;
            Registry.CurrentUser.DeleteSubKeyTree(key, false);
            TestWindow w = TestWindow.Open(server, out AppDomain domain);
            try
            {
                // Two history entries: the page shows the newer one first.
                string history = w.Ui((b, a) =>
                {
                    AppStatus.AddErrorMessage(new Models.ExecutionHistory { Type = "投注失败", Message = "旧", DateTime = DateTime.Now.AddMinutes(-1) });
                    AppStatus.AddErrorMessage(new Models.ExecutionHistory { Type = "投注失败", Message = "投注失败-余额不足", DateTime = DateTime.Now });
                    Get<TabControl>(b, "Tab_Main").SelectedTab = Get<TabPage>(b, "Tap_ExecutionHistory");
                    DataGridView grid = Get<DataGridView>(b, "egv_ExecutionHistory");
                    return grid.RowCount + ":" + Row(grid, 0);
                });
                Assert.StartsWith("2:投注失败,投注失败-余额不足,", history);
                // 辅助功能: unticking the trend view and ticking the plan ranking detach and attach
                // their pages at once, and the pages after them are renumbered.
                w.Ui((b, a) => { Get<TabControl>(b, "Tab_Main").SelectedTab = Get<TabPage>(b, "Tap_Setting"); return ""; });
                Assert.DoesNotContain("Tap_TrendView", Tick(w, 0));
                Assert.Contains("Tap_FNPH:5-方案排行,Tap_Setting:6-软件设置", Tick(w, 7));
                // 黄金分割 and the trend view ticked again: each goes in at its place in the list.
                Tick(w, 4);
                string shown = Tick(w, 0);
                Assert.Contains("Tap_TrendView:5-走势图,Tap_HJFG:6-黄金分割,Tap_FNPH:7-方案排行", shown);
                string[] path = w.Ui((b, a) =>
                {
                    Get<TextBox>(b, "Txt_TJPrize").Text = "19.5";
                    Get<TextBox>(b, "Txt_ID").Text = "test";
                    Get<TextBox>(b, "Txt_PW").Text = "123456";
                    return b.Window.ConfigPath + "|" + b.Window.LastError;
                }).Split('|');
                // Exit from the tray menu, confirmed.
                Assert.Equal("True", w.Ui((b, a) => { Get<ToolStripMenuItem>(b, "Tsm_Colse").PerformClick(); return b.Window.IsDisposed.ToString(); }));
                Assert.Contains("是否要退出软件？", w.Ui((b, a) => string.Join(";", b.Messages)));
                // The password is kept encrypted.
                string stored = (string)Registry.CurrentUser.OpenSubKey(path[0]).GetValue(path[1] + "Txt_PW");
                Assert.False(string.IsNullOrEmpty(stored));
                Assert.NotEqual("123456", stored);
                TestWindow.Close(w, domain);
                // The next start, under another app tag, finds them all again.
                w = TestWindow.Open(server, out domain, (b, a) => { Get<TextBox>(b, "Txt_AppName").Text = "新标签"; return ""; });
                string[] restored = w.Ui((b, a) => string.Join("#", b.Window.Text, Pages(b), Get<TextBox>(b, "Txt_TJPrize").Text, Get<TextBox>(b, "Txt_ID").Text, Get<TextBox>(b, "Txt_PW").Text)).Split('#');
                Assert.Equal("新标签", restored[0]);
                Assert.Equal(shown, restored[1]);
                Assert.Equal(new[] { "19.5", "test", "123456" }, restored.Skip(2));
            }
            finally
            {
                TestWindow.Close(w, domain);
                Registry.CurrentUser.DeleteSubKeyTree(key, false);
            }
        }

        /// <summary>
        /// Logged in on wtyl (the fbao family) with 腾讯分分彩 known to the shared results service,
        /// 下载历史 confirmed: the draw engine pages the older draws in, each issue drawn as the site
        /// drew it, and the window reports them and frees both buttons.
        /// </summary>
        [Fact]
        public void DownloadMoreFillsTheHistoryFromTheResultsService()
        {
            File.Delete(Path.Combine(Path.GetDirectoryName(new Uri(typeof(StatsJobTests).Assembly.CodeBase).LocalPath), "OpenCode", "TXFFC.txt"));
            TestWindow w = TestWindow.Open(server, out AppDomain domain, (b, a) =>
            {
                AppState.AccountData.Configuration.DownMore = true;
                AppState.AccountData.Configuration.LotteryMapping["TXFFC"] = "1";
                return "";
            });
            try
            {
                w.Ui((b, a) =>
                {
                    Get<ComboBox>(b, "Cbb_Lottery").SelectedItem = "腾讯分分彩";
                    ComboBox pt = Get<ComboBox>(b, "Cbb_LoginPT");
                    pt.SelectedItem = pt.Items.Cast<object>().First(x => x.ToString().Contains("WTYL"));
                    Get<TextBox>(b, "Txt_ID").Text = "test";
                    Get<TextBox>(b, "Txt_PW").Text = "123456";
                    TestWindow.Call(b.Window, "Ckb_Login_Click", null, EventArgs.Empty);
                    return "";
                });
                int before = int.Parse(w.WaitFor((b, a) => AppState.OpenDataList.Count > 0 ? AppState.OpenDataList.Count.ToString() : ""));
                Func<string[]> draws = () => w.Ui((b, a) => string.Join(";", AppState.OpenDataList.Select(d => d.Expect + "=" + d.Code))).Split(';');
                string[] site = draws();
                w.Ui((b, a) => { TestWindow.Call(b.Window, "Ckb_DownMore_Click", null, EventArgs.Empty); return ""; });
                Assert.Equal("False", w.Ui((b, a) => Get<CheckBox>(b, "Ckb_DownMore1").Enabled.ToString()));
                w.WaitFor((b, a) => Get<CheckBox>(b, "Ckb_DownMore").Enabled && Get<CheckBox>(b, "Ckb_DownMore1").Enabled ? "ok" : "");
                // The engine's first round holds the 21 latest draws; the five pages of the stand-in hold 500.
                Assert.InRange(before, 1, 99);
                Assert.True(int.Parse(w.Ui((b, a) => AppState.OpenDataList.Count.ToString())) >= 500);
                // The service draws each issue as the site did.
                Assert.Empty(site.Except(draws()));
                Assert.Contains("下载历史开奖号码成功！", w.Ui((b, a) => string.Join(";", b.Messages)));
            }
            finally
            {
                TestWindow.Close(w, domain);
            }
        }
    }
}
