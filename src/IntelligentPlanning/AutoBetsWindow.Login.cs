/*
 * Drives one partial piece of the betting window: a countdown timer keeps the next-draw time, and
 * while the platform is logged in it starts and stops automatic betting at the chosen clock times.
 * The login button does two jobs: it logs in from the form fields and starts the background
 * engine, or, when already logged in, it saves plans, stops everything and clears the views. The
 * results grid runs in virtual mode over the shared AppState.OpenDataList. The remaining handlers
 * import multiplier plans into schemes, manage the tray icon and exit, and turn AutoBets state
 * into status text and colours. IsReady must be true for the lottery selector to react, and
 * RefreshLoginView holds it false while it rewrites controls.
 */
namespace IntelligentPlanning
{
    using IntelligentPlanning.Properties;
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Threading;
    using System.Windows.Forms;

    public partial class AutoBetsWindow : Form
    {
        /// <summary>
        /// Works out the issue after currentExpect and stores it in Lottery.NextExpect, updating
        /// the two labels only when updateLabels is set. An empty currentExpect does nothing at
        /// all.
        /// </summary>
        private void SetNextExpect(string currentExpect, bool updateLabels)
        {
            if (!(currentExpect == ""))
            {
                // A non-empty issue from PrizeService.Expect wins over one computed by
                // AppHelper.GetNextExpect, so the platform's own value is used whenever it has
                // one.
                string str = string.IsNullOrEmpty(AppState.PrizeService.Expect) ? AppHelper.GetNextExpect(currentExpect, "") : AppState.PrizeService.Expect;
                currentExpect = str;
                AppState.ConfigurationState.Lottery.NextExpect = str;
                if (updateLabels)
                {
                    // currentExpect now holds the new issue, so the length check is made on the
                    // value being displayed. Longer issue strings get an 8pt font so they still
                    // fit the label.
                    if (currentExpect.Length > 10)
                    {
                        Lbl_NextExpect.Font = new Font(Lbl_NextExpect.Font.FontFamily, (float)8f);
                    }
                    Lbl_NextExpect.Text = "距第 " + str + " 期开奖：";
                    Lbl_BetsExpectValue.Text = str + "期";
                }
            }
        }

        /// <summary>
        /// Sets up two columns, draw issue and code, 100 and 140 pixels wide, with the second
        /// filling the remaining width. The grid keeps no data of its own: in virtual mode every
        /// cell is read through Egv_DataList_CellValueNeeded.
        /// </summary>
        private void InitDataGrid()
        {
            int[] numArray = new int[] { 1, 1 };
            List<int> list = new List<int>(numArray);
            string[] textArray1 = new string[] { "开奖期号", "号码" };
            List<string> collection = new List<string>(textArray1);
            int[] numArray2 = new int[] { 100, 140 };
            List<int> list2 = new List<int>(numArray2);
            bool[] flagArray = new bool[] { true, true };
            List<bool> list3 = new List<bool>(flagArray);
            bool[] flagArray2 = new bool[] { true, true };
            List<bool> list4 = new List<bool>(flagArray2);
            Egv_DataList.InitColumns(list, collection, list2, list3, list4, null);
            Egv_DataList.VirtualMode = true;
            Egv_DataList.MultiSelect = true;
            AppHelper.ApplyGridStyle(Egv_DataList, 9);
            Egv_DataList.CellValueNeeded += new DataGridViewCellValueEventHandler(this.Egv_DataList_CellValueNeeded);
            // A grid row index is used directly as a position in AppState.OpenDataList, so sorting
            // is turned off to keep rows and list entries lined up.
            for (int i = 0; i < Egv_DataList.ColumnCount; i++)
            {
                Egv_DataList.Columns[i].SortMode = DataGridViewColumnSortMode.NotSortable;
            }
            Egv_DataList.Columns[1].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
        }

        /// <summary>
        /// Supplies cell values straight from AppState.OpenDataList[e.RowIndex]. The grid's
        /// RowCount has to be kept no larger than that list, because only the empty cases are
        /// guarded here.
        /// </summary>
        private void Egv_DataList_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            if ((Egv_DataList.RowCount != 0) && (AppState.OpenDataList.Count != 0))
            {
                if (e.ColumnIndex == 0)
                {
                    e.Value = AppState.OpenDataList[e.RowIndex].Expect;
                }
                else if (e.ColumnIndex == 1)
                {
                    DataGridViewCell cell = Egv_DataList.Rows[e.RowIndex].Cells[1];
                    string str = AppState.OpenDataList[e.RowIndex].Code;
                    e.Value = str;
                    // Colours the code cell by its text: a "+" makes it green, otherwise a "-"
                    // makes it red, and anything else is black. A code containing both signs is
                    // shown green.
                    if (str.Contains("+"))
                    {
                        cell.Style.ForeColor = Color.Green;
                    }
                    else if (str.Contains("-"))
                    {
                        cell.Style.ForeColor = Color.Red;
                    }
                    else
                    {
                        cell.Style.ForeColor = Color.Black;
                    }
                }
            }
        }

        /// <summary>
        /// Does nothing while IsReady is false, so filling the combo box in code does not reset
        /// plans. When a user picks a lottery, both server-data flags are cleared so data for the
        /// new lottery is loaded again, running plans are stopped, and then lottery and schemes are
        /// rebuilt.
        /// </summary>
        private void Cbb_Lottery_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (IsReady)
            {
                if (AppState.ConfigurationState.Lottery != null)
                {
                    AppState.ConfigurationState.Lottery.IsLoadServerData = false;
                    AppState.ServerDataLoaded = false;
                }
                ResetPlanState();
                InitLotteryAndSchemes();
            }
        }

        /// <summary>
        /// The selected text is looked up in AppStatus.BalanceTypeDic, so an entry with no key
        /// there throws. Bet records are cleared only when the balance type really changes. After
        /// that the accounts are fetched again and BankRefreshHandler is invoked.
        /// </summary>
        private void Cbb_BalanceType_SelectedIndexChanged(object sender, EventArgs e)
        {
            var cbb = (ComboBox)sender;
            var s = cbb.SelectedItem.ToString();
            var type = AppStatus.BalanceTypeDic[s];
            if (AppStatus.BalanceType != type)
            {
                this.ClearBetRecords(true);
            }
            AppStatus.BalanceType = AppStatus.BalanceTypeDic[Cbb_BalanceType.Text];
            AppState.PrizeService.GetAccountsMem(AppState.ConfigurationState.Lottery.Type, AppState.AccountData);
            Invoke(AppState.BankRefreshHandler);
        }

        private void Cbb_MNYZExpect2_TextChanged(object sender, EventArgs e)
        {
            CountMNYZExpect();
        }

        /// <summary>
        /// Aborts the worker thread and waits for it to end before ThreadEnd runs, so ThreadEnd
        /// never overlaps work still going on in that thread.
        /// </summary>
        private void StopWorkerOnClose(object sender, EventArgs e)
        {
            AppState.BackgroundThreads.WorkerThread.Abort();
            AppState.BackgroundThreads.WorkerThread.Join();
            ThreadEnd();
        }
        /// <summary>
        /// The tray tooltip and balloon use only the text of the window title before its first
        /// space. The balloon timeout is 0x2710, which is 10000 ms.
        /// </summary>
        private void HideToTray()
        {
            TrayIcon.Visible = true;
            string str = Text.Split(new char[] { ' ' })[0];
            TrayIcon.Text = str;
            TrayIcon.ShowBalloonTip(0x2710, AppState.AppCnName + "后台", str, ToolTipIcon.Info);
            ShowInTaskbar = false;
            Visible = false;
            Visible = false;
        }
        /// <summary>
        /// Restores the window from the tray menu, doing the same steps as a left double-click on
        /// the tray icon.
        /// </summary>
        private void Tsm_Vis_Click(object sender, EventArgs e)
        {
            ShowInTaskbar = true;
            TrayIcon.Visible = false;
            Visible = true;
        }

        private void Tsm_Colse_Click(object sender, EventArgs e)
        {
            ExitApplication(true, true);
        }

        /// <summary>
        /// Returns without doing anything when confirm is set and the user declines. When saveState
        /// is set, registry settings, platform info and bet plans are saved before ResetPlanState
        /// stops the threads, so state is written while the plans still exist. Any exception raised
        /// during the whole exit is ignored.
        /// </summary>
        private void ExitApplication(bool confirm, bool saveState = true)
        {
            try
            {
                if ((confirm) && (!AppHelper.ShowConfirm("是否要退出软件？", false, System.Windows.Forms.MessageBoxIcon.Asterisk, "")))
                {
                    return;
                }
                if (saveState)
                {
                    SaveControlInfoByReg();
                    SavePTInfoByReg();
                    SaveBetsPlans(false);
                    ResetPlanState();
                }
                // The tray icon is taken down while the display is still up: a balloon left
                // showing is otherwise closed by the icon's finalizer after Mono's X11 driver has
                // shut down, which ends the process with an error.
                TrayIcon.Visible = false;
                Dispose(true);
                Application.ExitThread();
                Application.Exit();
                AppHelper.ForceGarbageCollection();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Only the left button restores the window; a double-click with any other button is
        /// ignored.
        /// </summary>
        private void TrayIcon_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                ShowInTaskbar = true;
                TrayIcon.Visible = false;
                Visible = true;
            }
        }

        /// <summary>
        /// Shows the latest draw for the current lottery as both the tray tooltip and a 10-second
        /// balloon, and makes the tray icon visible even while the window is showing.
        /// </summary>
        private void ShowOpenCodeBalloon(ConfigurationStatus.OpenData openData)
        {
            string str = AppState.ConfigurationState.Lottery.Name + " 第" + openData.Expect + "期开奖号码为：" + openData.Code;
            TrayIcon.Visible = true;
            TrayIcon.Text = str;
            TrayIcon.ShowBalloonTip(0x2710, AppState.AppCnName + "提示", str, ToolTipIcon.Info);
        }
        /// <summary>
        /// BackgroundThreads can still be null when this runs, hence the check. Threads are stopped
        /// first, then every auto-bet plan, and only after that are AutoBetsByName and the MNYZ
        /// controls cleared.
        /// </summary>
        private void ResetPlanState()
        {
            if (AppState.BackgroundThreads != null)
            {
                AppState.BackgroundThreads.StopAll();
            }
            StopAllAutoBets();
            AutoBetsByName.Clear();
            ClearMNYZControl();
        }

        private void Ckb_LeftInfo_CheckedChanged(object sender, EventArgs e)
        {
            Pnl_OpenData.Visible = Ckb_LeftInfo.Checked;       
        }

        private void Ckb_RrfreshPT_CheckedChanged(object sender, EventArgs e)
        {
            Pnl_RrfreshPT.Visible = Ckb_RrfreshPT.Checked;    
        }

        private void Ckb_Data_CheckedChanged(object sender, EventArgs e)
        {
            Egv_DataList.Visible = Ckb_Data.Checked;
        }

        /// <summary>
        /// Toggles the top panel, then sets the arrow image and the tooltip ("隐藏" hide, "显示" show)
        /// from the panel's new visibility.
        /// </summary>
        private void Ckb_ViewTop_Click(object sender, EventArgs e)
        {
            Pnl_Top.Visible = !Pnl_Top.Visible;
            Ckb_ViewTop.Image = Pnl_Top.Visible ? Resources.WindowUp : Resources.WindowDown;
            mainToolTip.SetToolTip(Ckb_ViewTop, Pnl_Top.Visible ? "隐藏" : "显示");
        }
        /// <summary>
        /// Saves the text as AppTag. When it is empty the window title goes back to LastSite;
        /// otherwise the title is the typed text.
        /// </summary>
        private void Ckb_AppName_Click(object sender, EventArgs e)
        {
            string s = Txt_AppName.Text;
            AppState.AccountData.Configuration.AppTag = s;
            if (s == "")
            {
                Text = LastSite;
            }
            else
            {
                Text = s;
            }
        }
        private void Lbl_Web_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            AppHelper.OpenTarget(AppState.AccountData.Configuration.WebUrl);
        }
        /// <summary>
        /// Outside settings loading, the multiplier list is written into the scheme, saved to its
        /// file and confirmed with a message. While settings are loading, the Scheme tab is
        /// selected instead and the list is passed to SetSchemeBTPlan as one comma-joined string.
        /// </summary>
        private void ImportFollowBets(string schemeName, List<string> timesList)
        {
            ConfigurationStatus.Scheme scheme = ResolveScheme(schemeName);
            if (!isLoadingSettings)
            {
                scheme.FNBase.PlanList = timesList;
                SaveSchemeFile(schemeName, "");
                UpdateSchemeButtons();
                AppHelper.ShowMessage("成功将倍投导入【" + schemeName + "】", true, System.Windows.Forms.MessageBoxIcon.Asterisk, "");
            }
            else
            {
                AppHelper.SelectTab(Tab_Main, Tap_Scheme.Text);
                SetSchemeBTPlan(scheme, AppHelper.JoinStrings(timesList, ","));
            }
        }
        /// <summary>
        /// Adds Cycle×TBCycle steps, numbered from 1, to a newly created BTFN scheme, so pTimesList
        /// needs at least that many entries. When CreateBTFNScheme returns an empty name nothing is
        /// imported.
        /// </summary>
        private void ImportCycleTimes(List<ConfigurationStatus.TimesData> pTimesList, ConfigurationStatus.TimesCount timesCount)
        {
            string str = CreateBTFNScheme();
            if (str == "") return;
            List<ConfigurationStatus.TimesScheme> timesSchemeList = AppState.BTFNSchemes[str].TimesSchemeList;
            for (int i = 0; i < timesCount.Cycle; i++)
            {
                for (int j = 1; j <= timesCount.TBCycle; j++)
                {
                    // Step numbers run block by block. With Cycle 2 and TBCycle 3, block 0 holds
                    // steps 1–3 and block 1 holds steps 4–6.
                    int index = j + (i * timesCount.TBCycle);
                    ConfigurationStatus.TimesScheme timesScheme = new ConfigurationStatus.TimesScheme(index);
                    // Times are scaled by 100 to whole numbers, so 1.5 becomes 150.
                    // ImportLinearTimes applies no such scaling.
                    timesScheme.Times = Convert.ToInt32((double)(pTimesList[index - 1].Times * 100.0));
                    // YesAfter moves on to the next step within a block and goes back to 1 after
                    // the last step of the block. In the 2×3 example, steps 1–3 get 2, 3, 1.
                    timesScheme.YesAfter = (j == timesCount.TBCycle) ? 1 : (index + 1);
                    // NoAfter jumps to the first step of the next block, and every step in the
                    // last block points back to 1. In the 2×3 example, steps 1–3 get 4 and steps
                    // 4–6 get 1.
                    timesScheme.NoAfter = (i == (timesCount.Cycle - 1)) ? 1 : (((i + 1) * timesCount.TBCycle) + 1);
                    timesSchemeList.Add(timesScheme);
                }
            }
            RefreshBTFNMainGrid(true, false);
            Egv_BTFNTimesList.Rows[Egv_BTFNTimesList.RowCount - 1].Selected = true;
            AppHelper.SelectTab(Tab_Main, Tap_BTFN.Text);
            AppHelper.ShowMessage("成功将推波导入【" + str + "】", true, System.Windows.Forms.MessageBoxIcon.Asterisk, "");
        }
        /// <summary>
        /// Adds one BTFN step per entry, numbered from 1, using Times without scaling. YesAfter
        /// always goes back to step 1. NoAfter moves to the next step and wraps to 1 after the
        /// last, so three entries get 2, 3, 1.
        /// </summary>
        private void ImportLinearTimes(List<ConfigurationStatus.TimesData> pTimesList)
        {
            string str = CreateBTFNScheme();
            if (!(str == ""))
            {
                List<ConfigurationStatus.TimesScheme> timesSchemeList = AppState.BTFNSchemes[str].TimesSchemeList;
                for (int i = 0; i < pTimesList.Count; i++)
                {
                    int index = i + 1;
                    ConfigurationStatus.TimesScheme timesScheme = new ConfigurationStatus.TimesScheme(index);
                    timesScheme.Times = Convert.ToInt32(pTimesList[index - 1].Times);
                    timesScheme.YesAfter = 1;
                    timesScheme.NoAfter = (i == (pTimesList.Count - 1)) ? 1 : (index + 1);
                    timesSchemeList.Add(timesScheme);
                }
                RefreshBTFNMainGrid(true, false);
                Egv_BTFNTimesList.Rows[Egv_BTFNTimesList.RowCount - 1].Selected = true;
                AppHelper.SelectTab(Tab_Main, Tap_BTFN.Text);
                AppHelper.ShowMessage("成功将直线倍投导入【" + str + "】", true, System.Windows.Forms.MessageBoxIcon.Asterisk, "");
            }
        }
        private void Ckb_TBCount_Click(object sender, EventArgs e)
        {
            SetTabSelected(Tap_TBCount.Tag.ToString(), true, true);
            AppHelper.SelectTab(Tab_Main, Tap_TBCount.Text);
        }

        private void Tsp_QQValue_Click(object sender, EventArgs e)
        {
            AppHelper.OpenQqChat(AppState.AccountData.Configuration.QQ);
        }

        /// <summary>
        /// Keeps AppState.NextOpenTime as a countdown inside a DateTime, one second per tick. When
        /// it reaches 00:00:00 it is first pushed forward by OpenInterval minutes: with 5, it
        /// becomes 00:05:00 and then shows 00:04:59. Any exception is ignored so the timer keeps
        /// running.
        /// </summary>
        private void countdownTimer_Tick(object sender, EventArgs e)
        {
            try
            {
                if ((AppState.NextOpenTime.Hour == 0) && (AppState.NextOpenTime.Minute == 0) && (AppState.NextOpenTime.Second == 0))
                {
                    double openInterval = AppState.ConfigurationState.Lottery.OpenInterval;
                    AppState.NextOpenTime = AppState.NextOpenTime.AddMinutes(openInterval);
                }
                AppState.NextOpenTime = AppState.NextOpenTime.AddSeconds(-1.0);
                UpdateCountdown();
                // Timed start and stop happen only while logged in. Betting starts when the begin
                // time is reached, the end time is not reached, and the plan is neither running
                // nor starting (StartBets is set until its first pass sets PlanRun). It stops once
                // the end time is reached while the plan is running. Neither asks for a confirmation
                // (a prompt would open again on every tick while it waits).
                if (AppState.PrizeService.PTLoginStatus)
                {
                    ConfigurationStatus.AutoBets autoBets = GetOrCreateAutoBets("");
                    DateTime.Parse(AppState.ConfigurationState.Lottery.TimeList[0].beginOpenTime);

                    if (this.IsBetsBeginReached() && !this.IsBetsEndReached() && !autoBets.PlanRun && !autoBets.StartBets)
                    {
                        ToggleAutoBets(false);
                    }
                    if (this.IsBetsEndReached() && autoBets.PlanRun)
                    {
                        ToggleAutoBets(false);
                    }
                }
            }
            catch
            {
            }
        }
        /// <summary>
        /// Parsing the picker's short time string gives that time of day on today's date, so the
        /// result becomes true from that clock time until midnight. It is always false while the
        /// begin checkbox is unchecked.
        /// </summary>
        private bool IsBetsBeginReached()
        {
            bool flag = false;
            if (Ckb_BetsBeginTime.Checked)
            {
                flag = DateTime.Now >= DateTime.Parse(Dtp_BetsBeginTime.Value.ToShortTimeString());
            }
            return flag;
        }

        /// <summary>
        /// Counts only when the end checkbox is checked and end type 0 is selected. Other end types
        /// are never handled here, so the timer never stops betting for them.
        /// </summary>
        private bool IsBetsEndReached()
        {
            bool flag = false;
            if ((Ckb_BetsEndTime.Checked) && (Cbb_BetsEndType.SelectedIndex == 0))
            {
                flag = DateTime.Now >= DateTime.Parse(Dtp_BetsEndTime.Value.ToShortTimeString());
            }
            return flag;
        }
        /// <summary>
        /// ResetTime runs when the time left in NextOpenTime is above GetInterval×60 seconds. The
        /// label drops the hour when it is 0, so 00:04:35 shows as "04:35" and 01:04:35 as
        /// "01:04:35".
        /// </summary>
        private void UpdateCountdown()
        {
            DateTime dateTime = AppState.NextOpenTime;
            int num = AppState.ConfigurationState.Lottery.GetInterval * 60;
            if (dateTime.TimeOfDay.TotalSeconds > num)
            {
                ResetTime();
            }
            string text = (AppState.NextOpenTime.Hour == 0) ? AppState.NextOpenTime.ToString("mm:ss") : AppState.NextOpenTime.ToString("HH:mm:ss");
            Lbl_NextTime.Text = text;
        }
        /// <summary>
        /// IsReady is held false while the controls are rewritten so their change handlers do not
        /// react, then set back to its earlier value. Because the catch swallows errors, that
        /// restore always happens.
        /// </summary>
        private void RefreshLoginView()
        {
            bool flag = IsReady;
            IsReady = false;
            try
            {
                if (AppState.PrizeService.PTLoginStatus)
                {
                    Pnl_UserLogin2.Visible = false;
                    Pnl_UserLogin1.Visible = true;
                    Ckb_Login.Text = "退出登录";
                    Ckb_RefreshUser.Text = "刷新";
                    Ckb_RefreshUser.Image = Resources.Refresh;
                    Ckb_RefreshUser.Visible = true;
                    Ckb_ShowHideUser.Text = "隐藏";
                    Ckb_ShowHideUser.Visible = true;
                    Pnl_RrfreshPT.Enabled = false;
                    Lbl_IDValue.Text = AppState.AccountData.PTID;
                }
                else
                {
                    // In the logged-out view, default account data is reloaded and every balance,
                    // count and statistic label goes back to zero.
                    AppState.AccountData.LoadDefultData(false);
                    Pnl_UserLogin2.Visible = true;
                    Pnl_UserLogin1.Visible = false;
                    Ckb_Login.Text = "平台登录";
                    Ckb_RefreshUser.Text = "取消";
                    Ckb_RefreshUser.Image = Resources.CancelRound;
                    Ckb_RefreshUser.Visible = false;
                    Ckb_ShowHideUser.Visible = false;
                    Pnl_RrfreshPT.Enabled = true;
                    Lbl_IDValue.Text = Lbl_BankBalanceValue.Text = ("0");
                    Lbl_BetsCountValue.Text = "";
                    Lbl_BetsGainPlanValue.Text = Lbl_MNBetsGainPlanValue.Text = ("0.000");
                    Lbl_BetsMoneyPlanValue.Text = Lbl_MNBetsMoneyPlanValue.Text = ("0.000");
                    Lbl_LZMaxValue.Text = Lbl_LGMaxValue.Text = Lbl_ZQLValue.Text = ("0");
                    Lbl_ZTYLHTValue.Text = Lbl_ZTYLHTGainValue.Text = Lbl_GBQKCKValue.Text = Lbl_GBQKCKGainValue.Text = Lbl_FNZJHTValue.Text = Lbl_ZTCJHTValue.Text = Lbl_DFNYLHTValue.Text = Lbl_DQYLHTValue.Text = Lbl_BDHTValue.Text = ("0");
                }
                UpdateBetsShareOptions();
                UpdateShareButtons();
                NotifyLoginHint();
                FNPH_Main.RefreshMainFNPH();
            }
            catch
            {
            }
            IsReady = flag;
        }

        /// <summary>
        /// Checks the service's login flag. CheckAccountId checks only whether PTID is non-empty,
        /// and LoginPlatform sets PTID before the login finishes, so the two checks can disagree
        /// while a login is in progress.
        /// </summary>
        private bool CheckPlatformLogin(bool showHint = false)
        {
            if (!AppState.PrizeService.PTLoginStatus)
            {
                if (showHint)
                {
                    AppHelper.ShowMessage("请先登录平台后再使用该功能！", true, System.Windows.Forms.MessageBoxIcon.Asterisk, "");
                }
                return false;
            }
            return true;
        }

        private bool CheckAccountId(bool showHint = false)
        {
            bool flag = AppState.AccountData.PTID != "";
            if (showHint && !flag)
            {
                AppHelper.ShowMessage("请先登录平台后再使用该功能！", true, System.Windows.Forms.MessageBoxIcon.Asterisk, "");
            }
            return flag;
        }

        private void ShowBankBalanceLoading()
        {
            Lbl_BankBalanceValue.Text = "加载中...";
        }

        private void Ckb_Login_Click(object sender, EventArgs e)
        {
            gb_currency.Enabled = true;
            this.LoginPlatform();
        }
        /// <summary>
        /// Does nothing while a login is running, since IsLoginRun is set by SetLoginBusy. When not
        /// logged in, it checks the fields, copies the credentials, prepares data and starts the
        /// engine. When logged in, it runs the logout branch instead.
        /// </summary>
        private void LoginPlatform()
        {
            if (AppState.PrizeService.IsLoginRun)
            {
                return;
            }
            if (!AppState.PrizeService.PTLoginStatus)
            {
                if (Txt_ID.Text == "")
                {
                    AppHelper.ShowMessage("输入账号不能为空！", true, System.Windows.Forms.MessageBoxIcon.Asterisk, "");
                    Txt_ID.Focus();
                    return;
                }
                if (Txt_PW.Text == "")
                {
                    AppHelper.ShowMessage("输入密码不能为空！", true, System.Windows.Forms.MessageBoxIcon.Asterisk, "");
                    Txt_PW.Focus();
                    return;
                }
                // The platform name is checked against ptLines only when platform lines exist;
                // otherwise any name is accepted.
                if ((AppState.HasPTLines()) && (!ptLines.ContainsKey(Cbb_LoginPT.Text)))
                {
                    AppHelper.ShowMessage("平台名称输入错误！", true, System.Windows.Forms.MessageBoxIcon.Asterisk, "");
                    Cbb_LoginPT.Focus();
                    return;
                }
                SetLoginBusy(true, "");

                AppState.AccountData.ID = Txt_ID.Text;
                AppState.AccountData.PTID = Txt_ID.Text;
                AppState.AccountData.PTPW = Txt_PW.Text;
                AppState.AccountData.PTName = Cbb_LoginPT.Text;
                // Bet plans are loaded once per session: IsLoadBets is cleared here and set again
                // on logout.
                if (AppState.PrizeService.IsLoadBets)
                {
                    LoadBetsPlans();
                    ProcessAutoBets();
                    AppState.PrizeService.IsLoadBets = false;
                }
                AppState.PrizeService.UserID = AppState.AccountData.PTID;
                if (AppState.PrizeService.LineIndex == -1) AppState.PrizeService.LineIndex = getLineSelectIndex() ?? 0;
                AppState.PrizeService.LoginUrl = AppState.PrizeService.GetLine();
                UpdateLineRowCount();
                // A share code stored in the registry is decoded and encrypted, and the result is
                // cached in CJEncryptFollowDic under the raw code text.
                string text = AppHelper.ReadRegistryString(ConfigPath, "ShareCode", "");
                if (!string.IsNullOrEmpty(text))
                {
                    var code = ConfigurationStatus.ShareBets.GetDecodeShareCode(text);
                    var encodeCjCode = RandomHelper.getCJEncrypt(code);
                    AppState.AccountData.CJEncryptFollowDic[text] = encodeCjCode;
                }

                LoadBTFNFiles(BTFNPath);
                ShowSelectedBTFN();
                // Invoke runs Engine.Begin on the UI thread and waits for it to finish before the
                // data refresh.
                Invoke(new ThreadStart(() =>
                {
                    AppState.BackgroundThreads.Engine.Begin();
                }));
                this.RefreshNewData();
                // The UpDown lottery group hides combination betting and unchecks it. Other groups
                // show it only when the service supports it, and otherwise leave it as it is.
                if (AppState.ConfigurationState.Lottery.Group == ConfigurationStatus.LotteryGroup.UpDown)
                {        
                    Ckb_CombinaBets.Visible = false;
                    Ckb_CombinaBets.Checked = false;

                }
                else if (AppState.PrizeService.IsCombinaBets)
                {
                    Ckb_CombinaBets.Visible = true;
                }
                // This method sends nothing itself. For services that log in through the main site
                // and not by web login, it only sets AnalysisVerifyCode and LoginMain; otherwise
                // it returns with those flags untouched.
                if (!AppState.PrizeService.IsHTLoginMain || AppState.PrizeService.IsLoadWebLogin)
                {
                    return;
                }
                AppState.PrizeService.AnalysisVerifyCode = true;
                AppState.PrizeService.LoginMain = true;
                return;
            }
            // Logout path: the balance types are cleared first. Errors from clearing the combo
            // box, including errors from handlers it triggers, are ignored.
            AppStatus.BalanceType = "";
            AppStatus.BalanceTypeDic = new Dictionary<string, string>();
            try
            {
                Cbb_BalanceType.Items.Clear();
            }
            catch
            {

            }

            AppState.ServerDataLoaded = false;
            // PTLoginStatus has to be false before RefreshLoginView so that the logged-out view is
            // shown. Plans are saved before they are stopped and cleared, so their last state is
            // kept.
            AppState.PrizeService.PTLoginStatus = false;
            AppState.PrizeService.IsLoadBets = true;
            RefreshLoginView();
            SaveBetsPlans(true);
            StopAllAutoBets();
            AutoBetsByName.Clear();
            Names.Clear();
            AppState.PrizeService.DefaultOption();
            AppState.BackgroundThreads.Engine.ResetState();
            RefreshPlanStatus(true);
            UpdateLineRowCount();
            Lbl_NextTime.Visible = false;
            Tab_Main.Enabled = false;
            AppHelper.NextExpect = string.Empty;
            AppState.BackgroundThreads.Engine.Platform.Expect = string.Empty;
            AppState.BackgroundThreads.Engine.Platform.ExpectID = string.Empty;
            Lbl_CurrentExpect.Text = (string.Empty);
            Lbl_CurrentCode1.Text =(string.Empty);
            Lbl_CurrentCode2.Text = (string.Empty);
            Lbl_CurrentCode3.Text = (string.Empty);
            Lbl_CurrentCode4.Text = (string.Empty);
            Lbl_CurrentCode5.Text = (string.Empty);
            Lbl_NextExpect.Text = (string.Empty);
            AppState.AccountData.CJEncryptFollowDic = new Dictionary<string, string>();
            currentCodePanel.Visible = false;
            Pnl_CurrentOpenCode.Visible = false;
            Pnl_CurrentCode2.Visible = false;
            LoadBTFNFiles(BTFNPath);
            ShowSelectedBTFN();
        }

        private void Ckb_TJPT_CheckedChanged(object sender, EventArgs e)
        {
            AppState.IsRecommendPT = Ckb_TJPT.Checked;
            ReloadPtAccounts("");    
        }

        private void Ckb_GFCP_CheckedChanged(object sender, EventArgs e)
        {
            this.FilterLotteryList();
        }
        /// <summary>
        /// With the checkbox ticked, only names found in OfficialLotteryNames are kept, in
        /// lotteryNames order; otherwise every name is bound.
        /// </summary>
        private void FilterLotteryList()
        {
            bool flag = Ckb_GFCP.Checked;
            List<string> items = new List<string>();
            foreach (string str in lotteryNames)
            {
                if ((!flag || AppState.OfficialLotteryNames.Contains(str)))
                {
                    items.Add(str);
                }
            }
            AppHelper.BindComboBox(Cbb_Lottery, items); 
        }
        private void Ckb_XYPT_Click(object sender, EventArgs e)
        {
        }
        private void Ckb_HMBG_Click(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// The button text sets its role: "刷新" reloads accounts and balance, "取消" sets
        /// LoginCancelled. These are the same texts that RefreshLoginView and SetLoginBusy assign.
        /// Any other text does nothing.
        /// </summary>
        private void Ckb_RefreshUser_Click(object sender, EventArgs e)
        {
            var text = Ckb_RefreshUser.Text;
            if (text == "刷新")
            {
                RefreshAccounts(true);
                return;
            }
            if (text == "取消")
            {
                AppState.LoginCancelled = true;
            }
        }
        /// <summary>
        /// Toggles whether the account ID is shown, using the button text "隐藏"/"显示" as the current
        /// state.
        /// </summary>
        private void Ckb_ShowHideUser_Click(object sender, EventArgs e)
        {
            var text = Ckb_ShowHideUser.Text;
            if (text == "隐藏")
            {
                Lbl_IDValue.Visible = false;
                Ckb_ShowHideUser.Text = "显示";
                return;
            }
            if (text == "显示")
            {
                Lbl_IDValue.Visible = true;
                Ckb_ShowHideUser.Text = "隐藏";
            }
        }
        private void RefreshAccounts(bool refreshBalance)
        {
            LoadTJPrize();
            if (refreshBalance)
            {
                RefreshBankBalance();
            }
        }
        private void RefreshBankBalance()
        {
            AppState.PrizeService.GetAccountsMem(AppState.ConfigurationState.Lottery.Type, AppState.AccountData);
            Invoke(AppState.BankRefreshHandler);
        }
        /// <summary>
        /// A balance of -1 means it is not known. On SundPlatform that shows a hint that the
        /// balance appears after betting; on other services the label is left as it was, for
        /// example "加载中..." from ShowBankBalanceLoading.
        /// </summary>
        private void UpdateBankBalanceLabel()
        {
            double bankBalance = AppState.AccountData.BankBalance;
            if (ReferenceEquals(AppState.PrizeService, AppState.SundPlatform) && (bankBalance == -1.0))
            {
                Lbl_BankBalanceValue.Text = "投注之后显示余额";
            }
            else if (bankBalance != -1.0)
            {
                Lbl_BankBalanceValue.Text = AppHelper.FormatMoney(AppState.AccountData.BankBalance, true);
            }
        }
        /// <summary>
        /// Sources are checked in order. An ErrorState other than "" or "无" comes first, then a
        /// platform state, then a running plan with zero bets; if none applies the text is "无" in
        /// the normal colour.
        /// </summary>
        private void UpdateBetsStatus(ConfigurationStatus.AutoBets autoBets)
        {
            var bets = this.Lbl_BetsValue;
            var ord = autoBets.ErrorState;
            if (ord != "" && ord != "无")
            {
                bets.Text = string.Format("{0}{1}", "投注失败-", ord);
                bets.ForeColor = AppState.GetErrorColor();
                return;
            }
            if (autoBets.PTState != "")
            {
                string text = AppState.PrizeService.GetStateMessage(autoBets.PTState);
                // A state with no known message is logged, added to the error history and set as
                // WarnMessage, then shown as "未知错误".
                if (string.IsNullOrEmpty(text))
                {
                    WebLog.WebLogAgent.Warn("发生未知错误, autoBets_0.PTState: " + autoBets.PTState);
                    var str3 = "投注失败-未知错误";
                    AppStatus.AddErrorMessage(new Models.ExecutionHistory()
                    {
                        Type = "投注失败",
                        Message = str3,
                        DateTime = DateTime.Now,
                    });
                    AppStatus.WarnMessage = str3;
                    text = "未知错误";
                }
                // Every message that does not contain "投注成功" gets the "投注失败-" prefix. The colour,
                // however, comes from CheckReturn on the raw state and not from the text.
                if (!text.Contains("投注成功"))
                {
                    text = "投注失败-" + text;
                }
                bets.Text = (text);
                bets.ForeColor = AppState.PrizeService.CheckReturn(autoBets.PTState, false) ? AppState.GetSuccessColor() : AppState.GetErrorColor();
                return;
            }
            if ((autoBets.PlanRun && (autoBets.BetsNumber == 0)))
            {
                bets.Text = autoBets.Expect + "期没有符合条件的投注";
                bets.ForeColor = AppState.GetErrorColor();
                return;
            }
            bets.Text = ("无");
            bets.ForeColor = AppState.NormalColor;
        }
        /// <summary>
        /// Shows nothing when there is no share info, when its type is None, or when the plan is
        /// not running. Otherwise the text depends on the current issue and on whether plans are
        /// being sent or followed.
        /// </summary>
        private void UpdateShareBetsHint(ConfigurationStatus.AutoBets autoBets)
        {
            var share = Lbl_ShareBetsHint;
            if (autoBets.ShareBetsInfo == null || autoBets.ShareBetsInfo.BetsTypeInfo == ConfigurationStatus.BetsType.None)
            {
                share.Text = "";
                return;
            }
            if (autoBets.PlanRun)
            {
                var expect = autoBets.Expect;
                var type = autoBets.ShareBetsInfo.BetsTypeInfo;
                var sendPlanList = autoBets.ShareBetsInfo.SendPlanCountDic;
                var sendErr = autoBets.ShareBetsInfo.SendErrorHint;
                if (type == ConfigurationStatus.BetsType.SendBets)
                {
                    // Until the current issue has an entry in SendPlanCountDic, the text reports
                    // no plans, the send error, or the upload in progress, in that order, and all
                    // of these use the error colour.
                    if (!sendPlanList.ContainsKey(expect))
                    {
                        if (autoBets.ShareBetsInfo.SendPlanList.Count == 0)
                        {
                            share.Text = autoBets.Expect + "期没有成功共享的投注计划";
                            share.ForeColor = AppState.GetErrorColor();
                        }
                        else
                        {
                            if (sendErr != "")
                            {
                                share.Text = sendErr;
                                share.ForeColor = AppState.GetErrorColor();
                            }
                            else
                            {
                                share.Text = string.Format("{0}期正在上传【{1}】条投注计划", autoBets.Expect, autoBets.ShareBetsInfo.SendPlanList.Count);
                                share.ForeColor = AppState.GetErrorColor();
                            }
                        }
                        return;
                    }
                    var count = sendPlanList[expect];
                    share.Text = string.Format("{0}期成功共享【{1}】条投注计划", autoBets.Expect, count);
                    share.ForeColor = AppState.GetSuccessColor();
                }
                else if ((type == ConfigurationStatus.BetsType.FollowBets || type == ConfigurationStatus.BetsType.RankingFollow) || type == ConfigurationStatus.BetsType.MasterFollow)
                {
                    var msg = "";
                    if (type == ConfigurationStatus.BetsType.RankingFollow)
                    {
                        msg = "【方案排行】";
                    }
                    else if (type == ConfigurationStatus.BetsType.MasterFollow)
                    {
                        msg = "【方案大师】";
                    }
                    if (!autoBets.ShareBetsInfo.FollowPlanCountDic.ContainsKey(expect))
                    {
                        if (autoBets.ShareBetsInfo.FollowPlanList.Count == 0)
                        {
                            share.Text = autoBets.ShareBetsInfo.FollowErrorHint;
                            share.ForeColor = AppState.GetErrorColor();
                        }
                        else
                        {
                            share.Text = string.Format("{0}期正在跟随{1}【{2}】条计划投注", autoBets.Expect, msg, autoBets.ShareBetsInfo.FollowPlanList.Count);
                            share.ForeColor = AppState.GetErrorColor();
                        }
                        return;
                    }
                    var num2 = autoBets.ShareBetsInfo.FollowPlanCountDic[expect];
                    share.Text = string.Format("{0}期成功跟随{1}【{2}】条投注计划", autoBets.Expect, msg, num2);
                    share.ForeColor = AppState.GetSuccessColor();
                }
            }
            else
            {
                share.Text = "";
            }
        }

        private void Ckb_PWPaste_Click(object sender, EventArgs e)
        {
            AppHelper.PasteIntoTextBox(Txt_PW);
        }

        private void Ckb_PWClear_Click(object sender, EventArgs e)
        {
            Txt_PW.Text = "";
            Txt_PW.Focus();
        }
        /// <summary>
        /// IsLoginRun follows isBusy, and this is what makes LoginPlatform refuse to start again.
        /// The hint is shown only when not busy.
        /// </summary>
        private void SetLoginBusy(bool isBusy, string hint = "")
        {

            AppState.PrizeService.IsLoginRun = AppState.LoginRunning = isBusy;
            Ckb_Login.Enabled = !isBusy;
            Lbl_LoginHint.Text = isBusy ? "正在登录中..." : hint;
            if (isBusy)
            {
                Pnl_RrfreshPT.Enabled = false;
                Ckb_RefreshUser.Text = "取消";
                Ckb_RefreshUser.Image = Resources.CancelRound;
                Ckb_RefreshUser.Visible = true;
            }
            else
            {
                // After a successful login the panel and buttons are left as they are, because
                // RefreshLoginView sets them for the logged-in view.
                if (!AppState.PrizeService.PTLoginStatus)
                {
                    Pnl_RrfreshPT.Enabled = true;
                    Ckb_RefreshUser.Visible = false;
                }
            }
        }

        /// <summary>
        /// Run by the runner's verify-code thread, which calls it again a second later while it
        /// returns false. A login asked for by LoginPlatform (IsLoginRun without PTLoginStatus) is
        /// made here with the stored account, off the UI thread, unless 取消 was pressed first;
        /// the result is shown through EndLogin. With no login asked for, there is nothing to do.
        /// The request is read on the UI thread, so a login is taken up only once LoginPlatform
        /// has handed the platform its account and line.
        /// </summary>
        private bool AnalysisVerifyCode(string name, ref int num)
        {
            PTBase platform = AppState.PrizeService;
            if (!(bool)Invoke(new Func<bool>(() => platform.IsLoginRun && !platform.PTLoginStatus)))
            {
                return true;
            }
            bool loggedIn = false;
            string hint = "登录已取消";
            if (!AppState.LoginCancelled)
            {
                hint = "";
                try
                {
                    loggedIn = platform.WebLoginMain(AppState.AccountData.PTID, AppState.AccountData.PTPW, ref hint);
                }
                catch (Exception ex)
                {
                    hint = ex.Message;
                }
            }
            Invoke(new Action(() => EndLogin(loggedIn, hint == "" ? "登录失败" : hint)));
            return true;
        }

        /// <summary>
        /// Ends a login on the UI thread: frees the login button, and when it failed shows the
        /// platform's hint and puts the platform back as before the login (so the next one takes
        /// the line then selected); otherwise the logged-in view with the account, its balance
        /// types and balance, and a first draw round on the logged-in platform.
        /// </summary>
        private void EndLogin(bool loggedIn, string hint)
        {
            AppState.LoginCancelled = false;
            if (!loggedIn)
            {
                AppState.PrizeService.DefaultOption();
            }
            AppState.PrizeService.PTLoginStatus = loggedIn;
            SetLoginBusy(false, loggedIn ? "" : hint);
            RefreshLoginView();
            UpdateLineRowCount();
            if (loggedIn)
            {
                Tab_Main.Enabled = true;
                Lbl_NextTime.Visible = true;
                ShowBankBalanceLoading();
                InitCbbBalanceType();
                RefreshAccounts(true);
                AppState.BackgroundThreads.Engine.Begin();
            }
        }
    }
}
