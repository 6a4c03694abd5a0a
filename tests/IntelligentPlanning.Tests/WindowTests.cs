/*
 * Opens the real main window through TestWindow, which also hands back an AppDomain, runs a job on
 * the window's UI thread and returns what the job saw as one delimited string for the test to
 * split and assert on. An optional setup goes to Open; in the licence test it changes the
 * configuration in time to stop the start. Run pairs Open with Close in try/finally, so the window
 * and its domain are closed even when the job throws. Private fields and handlers are reached by
 * name through TestWindow.Get and TestWindow.Call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace IntelligentPlanning.Tests
{
    /// <summary>
    /// The window's start and its window-level jobs: the start gates, the tray, the panels and
    /// the title.
    /// </summary>
    public class WindowTests : IClassFixture<StandIn>
    {
        /// <summary>
        /// xUnit creates one StandIn and shares it with every test in this class.
        /// </summary>
        private readonly StandIn standIn;

        public WindowTests(StandIn standIn)
        {
            this.standIn = standIn;
        }

        private static T Get<T>(TestWindow b, string name) => TestWindow.Get<T>(b.Window, name);

        /// <summary>
        /// setup may be null; the job's string is the return value.
        /// </summary>
        private string Run(Func<TestWindow, string, string> setup, Func<TestWindow, string, string> job)
        {
            TestWindow w = TestWindow.Open(standIn, out AppDomain domain, setup);
            try
            {
                return w.Ui(job);
            }
            finally
            {
                TestWindow.Close(w, domain);
            }
        }

        [Fact]
        public void StartPassesTheGatesAndFillsTheWindow()
        {
            string[] state = Run(null, (b, a) =>
            {
                TabControl tabs = Get<TabControl>(b, "Tab_Main");
                // Disposed, ready and logged-in flags, then the counts of platforms, lotteries and
                // TJFNList, none of which may be zero.
                List<string> result = new List<string> { b.Window.IsDisposed + "|" + Get<bool>(b, "IsReady") + "|" + AppState.AccountData.LoginStatus };
                result.Add(Get<ComboBox>(b, "Cbb_LoginPT").Items.Count + "|" + Get<ComboBox>(b, "Cbb_Lottery").Items.Count + "|" + AppState.TJFNList.Count);
                result.Add(string.Join(",", tabs.TabPages.Cast<TabPage>().Select(p => p.Name)));
                result.Add(string.Join(",", Get<List<TabPage>>(b, "AllTabPages").Select(p => p.Name)));
                // Selecting a page runs the tab handler, which records its title.
                tabs.SelectedTab = Get<TabPage>(b, "Tap_Scheme");
                // True when LastTitle matches the text of the tab just selected.
                result.Add((Get<string>(b, "LastTitle") == tabs.SelectedTab.Text).ToString());
                return string.Join("#", result);
            }).Split('#');
            Assert.Equal("False|True|True", state[0]);
            Assert.DoesNotContain("0", state[1].Split('|'));
            foreach (string page in new[] { "Tap_ZDBets", "Tap_Scheme", "Tap_LSData", "tjBetsTab", "Tap_TrendView", "Tap_Setting", "Tap_ExecutionHistory" })
                Assert.Contains(page, state[2].Split(','));
            Assert.Equal("Tap_TrendView,Tap_BTCount,Tap_BTFN,Tap_TBCount,Tap_HJFG,Tap_ShrinkEX,Tap_ShrinkSX,Tap_FNPH,Tap_Setting", state[3]);
            Assert.Equal("True", state[4]);
        }

        [Fact]
        public void StartStopsAtTheLicenceLoginWithoutNoWebLogin()
        {
            // With NoWebLogin false, the start ends with the window disposed, not ready and not
            // logged in.
            string state = Run((b, a) => { AppState.AccountData.Configuration.NoWebLogin = false; return ""; },
                (b, a) => b.Window.IsDisposed + "|" + Get<bool>(b, "IsReady") + "|" + AppState.AccountData.LoginStatus);
            Assert.Equal("True|False|False", state);
        }

        /// <summary>
        /// The line panel, the draw grid, the left panel and the top panel hide and show; the app
        /// tag becomes the title and an empty one gives the default title back; the QQ of the
        /// account configuration shows in the status bar.
        /// </summary>
        [Fact]
        public void PanelsHideAndTheAppTagTitlesTheWindow()
        {
            string state = Run((b, a) => { AppState.AccountData.Configuration.QQ = "10001"; return ""; }, (b, a) =>
            {
                // boxes[i] toggles panels[i]; each pair should read False after unchecking and
                // True after checking.
                string[] boxes = { "Ckb_RrfreshPT", "Ckb_Data", "Ckb_LeftInfo" }, panels = { "Pnl_RrfreshPT", "Egv_DataList", "Pnl_OpenData" };
                string result = "";
                for (int i = 0; i < 3; i++)
                {
                    Get<CheckBox>(b, boxes[i]).Checked = false;
                    result += Get<Control>(b, panels[i]).Visible + ",";
                    Get<CheckBox>(b, boxes[i]).Checked = true;
                    result += Get<Control>(b, panels[i]).Visible + ",";
                }
                TestWindow.Call(b.Window, "Ckb_ViewTop_Click", null, EventArgs.Empty);
                // After the top-panel click the panel is hidden and the button's tooltip reads 显示.
                result += Get<Panel>(b, "Pnl_Top").Visible + Get<ToolTip>(b, "mainToolTip").GetToolTip(Get<CheckBox>(b, "Ckb_ViewTop")) + "|";
                Get<TextBox>(b, "Txt_AppName").Text = "标签";
                TestWindow.Call(b.Window, "Ckb_AppName_Click", null, EventArgs.Empty);
                result += b.Window.Text + "|";
                Get<TextBox>(b, "Txt_AppName").Text = "";
                // An empty tag restores the title held in LastSite, as the later comparison
                // checks.
                TestWindow.Call(b.Window, "Ckb_AppName_Click", null, EventArgs.Empty);
                return result + (b.Window.Text == Get<string>(b, "LastSite")) + "|" + Get<ToolStripStatusLabel>(b, "Tsp_QQValue").Text + Get<ToolStripStatusLabel>(b, "Tsp_QQValue").Visible;
            });
            Assert.Equal("False,True,False,True,False,True,False显示|标签|True|10001True", state);
        }

        /// <summary>
        /// The header shows the newest draw in its lottery group's layout: the PK10 balls in their
        /// panel, the PK6 ones in theirs.
        /// </summary>
        [Fact]
        public void TheHeaderShowsADrawInItsGroupsLayout()
        {
            string state = Run(null, (b, a) =>
            {
                string result = "";
                // Each entry is a lottery key, then "|", then the draw line with a tab before its
                // codes.
                foreach (string draw in new[] { "PK10|261218-001\t01,02,03,04,05,06,07,08,09,10", "SUNDKT4|261218-002\t010203040506" })
                {
                    AppState.ConfigurationState.Lottery = AppState.ConfigurationState.LotteryDic[draw.Split('|')[0]];
                    b.Window.LoadDataList(new List<string> { draw.Split('|')[1] });
                    b.Window.RefreshNewData();
                    result += Get<Label>(b, "Lbl_CurrentExpect").Text + "|" + Get<Control>(b, "Pnl_CurrentCode2").Visible + "," + Get<Control>(b, "Pnl_PK6OpenCode").Visible + "|";
                }
                // The small ball controls' codeList shows the SUNDKT4 draw 010203040506 split into
                // six two-digit codes.
                return result + string.Join(",", TestWindow.Get<List<string>>(Get<Control>(b, "PK_CodeSmall"), "codeList")) + "|" + string.Join(",", TestWindow.Get<List<string>>(Get<Control>(b, "PK6CodeSmall"), "codeList"));
            });
            Assert.Equal("北京赛车PK10 第 261218-001 期开奖号码|True,False|快艇4分彩 第 261218-002 期开奖号码|False,True|01,02,03,04,05,06,07,08,09,10|01,02,03,04,05,06", state);
        }

        /// <summary>
        /// With 关闭最小化 ticked, closing hides the window to the tray; the tray icon's double-click
        /// and its menu's 显示 bring the same window back.
        /// </summary>
        [Fact]
        public void ClosingHidesToTheTrayAndTheTrayRestoresTheWindow()
        {
            TestWindow w = TestWindow.Open(standIn, out AppDomain domain);
            try
            {
                // Reports the window's and the tray icon's visibility after a close with
                // Ckb_CloseMin ticked.
                Func<TestWindow, string, string> hide = (b, a) =>
                {
                    Get<CheckBox>(b, "Ckb_CloseMin").Checked = true;
                    b.Window.Close();
                    return b.Window.Visible + "|" + Get<NotifyIcon>(b, "TrayIcon").Visible;
                };
                // Gives "" while the window is disposed or hidden, and the full state once it is
                // back; WaitFor is given this to poll.
                Func<TestWindow, string, string> shown = (b, a) => b.Window.IsDisposed || !b.Window.Visible ? "" : b.Window.IsDisposed + "|" + b.Window.Visible + "|" + b.Window.ShowInTaskbar + "|" + Get<NotifyIcon>(b, "TrayIcon").Visible;
                Assert.Equal("False|True", w.Ui(hide));
                w.Ui((b, a) => { TestWindow.Call(b.Window, "TrayIcon_MouseDoubleClick", null, new MouseEventArgs(MouseButtons.Left, 2, 0, 0, 0)); return ""; });
                // Restored means visible, shown in the taskbar, with the tray icon hidden again.
                Assert.Equal("False|True|True|False", w.WaitFor(shown, "", 10));
                Assert.Equal("False|True", w.Ui(hide));
                // The tray menu's Tsm_Vis item must restore the window the same way the
                // double-click does.
                w.Ui((b, a) => { Get<ToolStripMenuItem>(b, "Tsm_Vis").PerformClick(); return ""; });
                Assert.Equal("False|True|True|False", w.WaitFor(shown, "", 10));
            }
            finally
            {
                TestWindow.Close(w, domain);
            }
        }
    }
}
