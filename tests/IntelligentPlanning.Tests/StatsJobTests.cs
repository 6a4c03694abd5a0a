using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Win32;
using Xunit;

namespace IntelligentPlanning.Tests
{
    /// <summary>
    /// Starts the window as Program.Main does, in a domain of its own (fresh statics, based in the
    /// bin folder), passes the licence login by NoWebLogin, then runs one job of StatsJobTests on
    /// the UI thread once Load has ended. Message boxes are answered Yes/OK and their texts kept.
    /// </summary>
    public class StatsRunner : MarshalByRefObject
    {
        public static List<string> Messages = new List<string>();

        public static T Get<T>(AutoBetsWindow w, string name)
        {
            return (T)typeof(AutoBetsWindow).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(w);
        }

        public static void Call(AutoBetsWindow w, string name, params object[] args)
        {
            typeof(AutoBetsWindow).GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).Invoke(w, args);
        }

        /// <summary>
        /// Pumps messages until the condition holds (at most 60 s).
        /// </summary>
        public static void WaitFor(Func<bool> done)
        {
            for (int i = 0; i < 6000 && !done(); i++)
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }
        }

        public string Run(string job, string appTag)
        {
            string result = null, error = null;
            Thread thread = new Thread(() =>
            {
                try
                {
                    System.Windows.Forms.Timer answer = new System.Windows.Forms.Timer { Interval = 50 };
                    answer.Tick += (s, e) =>
                    {
                        foreach (FrmMessageBox box in Application.OpenForms.OfType<FrmMessageBox>().ToList())
                        {
                            Messages.Add(string.Join(" ", box.Controls.OfType<Label>().Select(l => l.Text)));
                            box.DialogResult = DialogResult.Yes;
                        }
                    };
                    answer.Start();
                    AutoBetsWindow window = new AutoBetsWindow(new string[0]);
                    TextBox appName = Get<TextBox>(window, "Txt_AppName");
                    appName.Text = "-";
                    appName.TextChanged += (s, e) =>
                    {
                        AppState.AccountData.Configuration.NoWebLogin = true;
                        if (appTag != null)
                            appName.Text = appTag;
                    };
                    Program.MainForm = window;
                    window.Load += (s, e) => window.BeginInvoke(new Action(() =>
                    {
                        try
                        {
                            result = (string)typeof(StatsJobTests).GetMethod(job).Invoke(null, new object[] { window });
                        }
                        catch (Exception ex)
                        {
                            error = ex.ToString();
                        }
                        AppState.BackgroundThreads?.StopAll();
                        if (!window.IsDisposed)
                            window.Dispose();
                        Application.ExitThread();
                    }));
                    Application.Run(window);
                }
                catch (Exception ex)
                {
                    error = error ?? ex.ToString();
                }
            });
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            if (!thread.Join(180000))
                throw new Exception("the window did not finish");
            if (error != null)
                throw new Exception(error);
            return result;
        }
    }

    public class StatsJobTests : IClassFixture<StandIn>
    {
        private readonly StandIn server;

        public StatsJobTests(StandIn server)
        {
            this.server = server;
        }

        private string Start(string job, string appTag = null)
        {
            string bin = Path.GetDirectoryName(new Uri(typeof(StatsJobTests).Assembly.CodeBase).LocalPath);
            AppDomain domain = AppDomain.CreateDomain("stats", null, new AppDomainSetup { ApplicationBase = bin, ConfigurationFile = server.ConfigFile });
            try
            {
                StatsRunner runner = (StatsRunner)domain.CreateInstanceAndUnwrap(typeof(StatsRunner).Assembly.FullName, typeof(StatsRunner).FullName);
                return runner.Run(job, appTag);
            }
            finally
            {
                AppDomain.Unload(domain);
            }
        }

        private static readonly DateTime Day2 = DateTime.Today, Day1 = Day2.AddDays(-1);

        /// <summary>
        /// Ten draws of 腾讯奇趣分分彩, five yesterday and five today, whose last digits (oldest
        /// first) are 4 | 1 7 8 9 | 2 3 9 0 1: the first one only gives the others a draw before
        /// them. The scheme LSDM bets 01234 on 个位, so a draw hits when its last digit is below 5; LSZH is
        /// a combination scheme.
        /// </summary>
        private string StartWithDraws(string job)
        {
            string bin = Path.GetDirectoryName(new Uri(typeof(StatsJobTests).Assembly.CodeBase).LocalPath);
            List<string> lines = new List<string>();
            string digits = "4178923901";
            for (int i = 0; i < 10; i++)
                lines.Add((i < 5 ? Day1 : Day2).ToString("yyMMdd") + "-" + (i % 5 + 1).ToString("0000") + "\t1234" + digits[i]);
            Directory.CreateDirectory(Path.Combine(bin, "OpenCode"));
            Directory.CreateDirectory(Path.Combine(bin, "Scheme", "时时彩"));
            string codes = Path.Combine(bin, "OpenCode", "LSWJSOTXFFC.txt"), scheme = Path.Combine(bin, "Scheme", "时时彩", "LSDM-定码轮换.txt");
            string combination = Path.Combine(bin, "Scheme", "时时彩", "LSZH-组合方案出号.txt");
            File.WriteAllLines(codes, lines);
            File.WriteAllText(scheme, "CHType=定码轮换\r\nFN.PlayType=定位胆\r\nFN.PlayName=个位\r\nFN.DMList=01234\r\nFN.PlanList=1\r\n", System.Text.Encoding.GetEncoding("GB2312"));
            File.WriteAllText(combination, "CHType=组合方案出号\r\n", System.Text.Encoding.GetEncoding("GB2312"));
            try
            {
                return Start(job);
            }
            finally
            {
                File.Delete(codes);
                File.Delete(scheme);
                File.Delete(combination);
            }
        }

        private static string Row(DataGridView grid, int row)
        {
            return string.Join(",", grid.Columns.Cast<DataGridViewColumn>().Select(c => grid.Rows[row].Cells[c.Index].Value));
        }

        private static void Pick(AutoBetsWindow w, string combo, string item)
        {
            ComboBox box = StatsRunner.Get<ComboBox>(w, combo);
            box.SelectedIndex = box.Items.IndexOf(item);
        }

        /// <summary>
        /// Clicks the button and waits for the worker thread to hand the tab back.
        /// </summary>
        private static void Run(AutoBetsWindow w, string button)
        {
            Button b = StatsRunner.Get<Button>(w, button);
            Control page = b;
            while (!(page is TabPage))
                page = page.Parent;
            ((TabControl)page.Parent).SelectedTab = (TabPage)page;
            b.PerformClick();
            StatsRunner.WaitFor(() => b.Enabled);
        }

        public static string Streaks(AutoBetsWindow w)
        {
            StatsRunner.WaitFor(() => AppState.OpenDataList.Count == 10);
            DataGridView grid = StatsRunner.Get<DataGridView>(w, "Egv_LSDataList");
            Pick(w, "Cbb_LSFN", "LSDM");
            DateTimePicker date = StatsRunner.Get<DateTimePicker>(w, "Dtp_LSDataRange");
            date.Value = Day1;
            Run(w, "Btn_LSRefresh");
            string yesterday = grid.RowCount + ":" + Row(grid, 0);
            date.Value = Day2;
            Run(w, "Btn_LSRefresh");
            string today = grid.RowCount + ":" + Row(grid, 0);
            // A combination scheme is refused with a message and no thread.
            Pick(w, "Cbb_LSFN", "LSZH");
            Run(w, "Btn_LSRefresh");
            return yesterday + "|" + today + "|" + string.Join(";", StatsRunner.Messages);
        }

        [Fact]
        public void StreaksOfASchemeOverWrittenDraws()
        {
            string[] result = StartWithDraws("Streaks").Split('|');
            // Up to yesterday: 1 7 8 9 -> a miss run of 3 after one hit; that hit is the oldest
            // entry, so 上次开出 stays blank.
            Assert.Equal(new[] { "1:LSDM", "", "1", "3", "", "3", "", "" }, result[0].Split(',').Where((f, i) => i != 1));
            // Up to today: 2 3 9 0 1 -> 2 hits now, 2 hits before the last miss, 上次开出 1, longest
            // miss 1 today, 3 yesterday and over the week.
            string[] today = result[1].Split(',');
            Assert.Equal(new[] { "2", "2", "", "1", "1", "3", "3" }, today.Skip(2));
            Assert.Contains("0", today[1]);
            Assert.Contains("属于组合方案类型，无法计算", result[2]);
        }

        public static string Backtest(AutoBetsWindow w)
        {
            StatsRunner.WaitFor(() => AppState.OpenDataList.Count == 10);
            DataGridView days = StatsRunner.Get<DataGridView>(w, "Egv_TJDataList1"), draws = StatsRunner.Get<DataGridView>(w, "Egv_TJDataList2");
            DateTimePicker from = StatsRunner.Get<DateTimePicker>(w, "Dtp_TJDataRange1"), to = StatsRunner.Get<DateTimePicker>(w, "Dtp_TJDataRange2");
            // With no scheme to choose the run is refused.
            StatsRunner.Get<ComboBox>(w, "Cbb_TJFN").Items.Clear();
            Run(w, "Btn_TJRefresh");
            StatsRunner.Call(w, "LoadTJFNList");
            Pick(w, "Cbb_TJFN", "LSDM");
            StatsRunner.Get<TextBox>(w, "Txt_TJPrize").Text = "19.5";
            StatsRunner.Get<CheckBox>(w, "Ckb_TJReset").Checked = true;
            from.Value = Day1;
            to.Value = Day2;
            Run(w, "Btn_TJRefresh");
            List<string> result = Enumerable.Range(0, days.RowCount).Select(i => Row(days, i)).ToList();
            result.Add(draws.RowCount + ":" + Row(draws, 0));
            // The 2nd 炸 of yesterday is the 3rd draw from the bottom.
            days.Rows[0].Selected = true;
            StatsRunner.Get<NumericUpDown>(w, "Nm_TJFindXS").Value = 2;
            result.Add(string.Join(",", draws.SelectedCells.Cast<DataGridViewCell>().Select(c => c.RowIndex).Distinct()));
            // A range that ends before it starts holds no draw.
            from.Value = Day2;
            to.Value = Day1;
            Run(w, "Btn_TJRefresh");
            result.Add(days.RowCount + ":" + Row(days, 0));
            // Draws imported as Ckb_ImportCXG reads them replace the history in the draw fetcher,
            // and the window reports them and frees the button.
            CheckBox import = StatsRunner.Get<CheckBox>(w, "Ckb_ImportCXG");
            import.Enabled = false;
            AppState.ImportedCXGData = AppState.OpenDataList.Take(5).Select(o => o.Expect + "\t" + o.Code).ToList();
            StatsRunner.WaitFor(() => import.Enabled);
            result.Add(string.Join(";", StatsRunner.Messages));
            return string.Join("#", result);
        }

        [Fact]
        public void BacktestDailyTotals()
        {
            string[] result = StartWithDraws("Backtest").Split('#');
            // 4 draws yesterday (1 hit, 3 misses), 5 today (4 hits): 5 notes of 2 元 a draw, a hit pays
            // 19.5. Each miss is a 炸, as the progression has one step.
            Assert.StartsWith(Day1.ToString("yyyy-MM-dd") + ",4,1,3,9.500,-20.500,40.000,-20.500,3,3,0|", result[0]);
            Assert.StartsWith(Day2.ToString("yyyy-MM-dd") + ",5,4,1,28.000,0,50.000,28.000,1,1,", result[1]);
            Assert.StartsWith("合计,5,4,3,28.000,-20.500,90.000,7.500,3,3,", result[2]);
            Assert.StartsWith("9:" + Day2.ToString("yyyy-MM-dd") + ",00:00,", result[3]);
            Assert.EndsWith(",中,0,9.500,28.000,28.000", result[3]);
            Assert.Equal("6", result[4]);
            Assert.Equal("1:合计,0,0,0,0,0,0,0,0,0,", result[5]);
            Assert.StartsWith("请选择一个方案进行统计！;成功导入开奖数据【5】条！", result[6]);
        }

        private static string Pages(AutoBetsWindow w)
        {
            return string.Join(",", StatsRunner.Get<TabControl>(w, "Tab_Main").TabPages.Cast<TabPage>().Select(p => p.Name + ":" + p.Text));
        }

        /// <summary>
        /// Clicks the check box of a row.
        /// </summary>
        private static void Tick(DataGridView grid, int row)
        {
            System.Drawing.Rectangle cell = grid.GetCellDisplayRectangle(0, row, false);
            MouseEventArgs click = new MouseEventArgs(MouseButtons.Left, 1, cell.X + cell.Width / 2, cell.Y + cell.Height / 2, 0);
            foreach (string name in new[] { "OnMouseDown", "OnMouseUp", "OnMouseClick" })
                typeof(DataGridView).GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(grid, new object[] { click });
        }

        public static string SaveAndExit(AutoBetsWindow w)
        {
            List<string> result = new List<string>();
            // Two history entries: the page shows the newer one first.
            AppStatus.AddErrorMessage(new Models.ExecutionHistory { Type = "投注失败", Message = "旧", DateTime = DateTime.Now.AddMinutes(-1) });
            AppStatus.AddErrorMessage(new Models.ExecutionHistory { Type = "投注失败", Message = "投注失败-余额不足", DateTime = DateTime.Now });
            TabControl tabs = StatsRunner.Get<TabControl>(w, "Tab_Main");
            tabs.SelectedTab = StatsRunner.Get<TabPage>(w, "Tap_ExecutionHistory");
            DataGridView history = StatsRunner.Get<DataGridView>(w, "egv_ExecutionHistory");
            result.Add(history.RowCount + ":" + Row(history, 0));
            // 辅助功能: unticking the trend view and ticking the plan ranking detach and attach their
            // pages at once.
            tabs.SelectedTab = StatsRunner.Get<TabPage>(w, "Tap_Setting");
            DataGridView shown = StatsRunner.Get<DataGridView>(w, "Egv_ShowTapList");
            Tick(shown, 0);
            string hidden = Pages(w);
            Tick(shown, 7);
            result.Add(hidden + "|" + Pages(w));
            StatsRunner.Get<TextBox>(w, "Txt_TJPrize").Text = "19.5";
            StatsRunner.Get<TextBox>(w, "Txt_ID").Text = "test";
            StatsRunner.Get<TextBox>(w, "Txt_PW").Text = "123456";
            result.Add(w.ConfigPath + "|" + w.LastError);
            // Exit from the tray menu, confirmed.
            StatsRunner.Get<ToolStripMenuItem>(w, "Tsm_Colse").PerformClick();
            result.Add(w.IsDisposed + ":" + string.Join(";", StatsRunner.Messages));
            return string.Join("#", result);
        }

        public static string Restored(AutoBetsWindow w)
        {
            return string.Join("#", w.Text, Pages(w), StatsRunner.Get<TextBox>(w, "Txt_TJPrize").Text, StatsRunner.Get<TextBox>(w, "Txt_ID").Text, StatsRunner.Get<TextBox>(w, "Txt_PW").Text);
        }

        [Fact]
        public void SettingsHistoryAndCredentialsKeptAcrossExitAndRestart()
        {
            string key = @"software\GARVERIA\CXGGJ\DlgConfig\" + AppState.AppCnName;
            Registry.CurrentUser.DeleteSubKeyTree(key, false);
            try
            {
                string[] saved = Start("SaveAndExit").Split('#');
                Assert.StartsWith("2:投注失败,投注失败-余额不足,", saved[0]);
                Assert.DoesNotContain("Tap_TrendView", saved[1].Split('|')[0]);
                // Both at once, and the pages after them renumbered.
                Assert.Contains("Tap_FNPH:5-方案排行,Tap_Setting:6-软件设置", saved[1]);
                Assert.Contains("是否要退出软件？", saved[3]);
                Assert.StartsWith("True:", saved[3]);
                string[] path = saved[2].Split('|');
                // The password is kept encrypted.
                string stored = (string)Registry.CurrentUser.OpenSubKey(path[0]).GetValue(path[1] + "Txt_PW");
                Assert.False(string.IsNullOrEmpty(stored));
                Assert.NotEqual("123456", stored);
                // The next start, under another app tag, finds them all again.
                string[] restored = Start("Restored", "新标签").Split('#');
                Assert.Equal("新标签", restored[0]);
                Assert.DoesNotContain("Tap_TrendView", restored[1]);
                Assert.Contains("Tap_FNPH", restored[1]);
                Assert.Equal(new[] { "19.5", "test", "123456" }, restored.Skip(2));
            }
            finally
            {
                Registry.CurrentUser.DeleteSubKeyTree(key, false);
            }
        }
    }
}
