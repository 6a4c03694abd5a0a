/*
 * Gates startup on a chain of checks: install location, smethod_415, a switch hint, a stop-login
 * flag and, outside TEST builds, an update check and an optional web login. The first check that
 * fails exits the application. Once past the gates, it builds the grids, registers control lists
 * with AppHelper, shapes the layout from configuration flags and the app type, selects the lottery
 * and its schemes, and only then sets IsReady. StartConfigLoadThread runs
 * LoadConfigurationDelegate on a background thread. LoadImagesAndConfig fills the image lists
 * without touching controls and then hands off to LoadConfigurationLaterDelegate through Invoke,
 * while ApplyLoadedImages writes to controls directly. Shared state lives in AppState, above all
 * AccountData.Configuration, AppState.ConfigurationState.Lottery and
 * AppState.BackgroundThreads.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using System.Threading;

namespace IntelligentPlanning
{
    public partial class AutoBetsWindow : Form
    {
        /// <summary>
        /// Every gate below shows its message, calls ExitApplication and returns, so the rest of
        /// the setup never runs after a stop. Because those returns leave the method, the tail
        /// after the catch (Opacity, bool_12, focus, Activate) runs only when the try finishes
        /// normally or throws, not after a gate exit.
        /// </summary>
        private void AutoBetsWindow_Load(object sender, EventArgs e)
        {
            // Mono raises Load again when a handle is made anew (ShowInTaskbar on the way back
            // from the tray), where the licence login would log out and close the window.
            if (AppState.bool_12)
                return;
            try
            {
                // ValidateInstallLocation fills info through ref, and that text is what the user
                // sees when validation fails.
                string info = "";
                if (!AppHelper.ValidateInstallLocation(ref info))
                {
                    AppHelper.ShowMessage(info, MessageBoxIcon.Information, "");
                    this.ExitApplication(false, false);
                    return;
                }

                // A false result here ends startup without any message from this method.
                if (!AppHelper.smethod_415())
                {
                    this.ExitApplication(false, false);
                    return;
                }

                // A non-empty SwitchHint wins over StopLogin: the hint is shown, SwitchUrl is
                // opened only when it is set, and the app exits whatever StopLogin holds.
                if (AppState.AccountData.Configuration.SwitchHint != "")
                {
                    AppHelper.ShowMessage(AppState.AccountData.Configuration.SwitchHint, true, MessageBoxIcon.Information, "");
                    if (AppState.AccountData.Configuration.SwitchUrl != "")
                        AppHelper.OpenTarget(AppState.AccountData.Configuration.SwitchUrl);
                    this.ExitApplication(false, false);
                    return;
                }
                else if (AppState.AccountData.Configuration.StopLogin)
                {
                    string msg = AppState.AccountData.Configuration.StopLoginHint;
                    // An empty StopLoginHint falls back to the built-in maintenance text.
                    if (msg == "")
                        msg = "系统维护中，请稍后在使用！";
                    AppHelper.ShowMessage(msg, true, MessageBoxIcon.Information, "");
                    this.ExitApplication(false, false);
                    return;
                }
                this.Txt_AppName.Text = AppState.AccountData.Configuration.AppTag;
                // AppConfig runs for every app type, including TEST builds, which skip the whole
                // update and login block that follows.
                AppConfig();

                // TEST builds skip the update check, the login and the LastSite footer text, and
                // go straight to panel setup.
                if (AppState.CurrentAppType != ConfigurationStatus.AppType.TEST)
                {
                    if (AppHelper.IsUpdateAvailable())
                    {
                        string msg = "检测到有新版本，请下载使用！";
                        // The built-in text is shown with auto-close, while a custom UpdateHint
                        // sets isAutoClose to false.
                        bool isAutoClose = true;
                        if (AppState.AccountData.Configuration.UpdateHint != "")
                        {
                            msg = AppState.AccountData.Configuration.UpdateHint;
                            isAutoClose = false;
                        }
                        bool isOpen = true;
                        // With MustUpdate the message is informational only and isOpen stays true,
                        // so the updater always starts. Otherwise a declined confirm leaves isOpen
                        // false and startup continues on the current build.
                        if (AppState.AccountData.Configuration.MustUpdate)
                            AppHelper.ShowMessage(msg, isAutoClose, MessageBoxIcon.Information, "");
                        else if (!AppHelper.ShowConfirm(msg, isAutoClose, MessageBoxIcon.Information, ""))
                            isOpen = false;
                        if (isOpen)
                        {
                            AppHelper.RestartAutoUpdater(AppState.AccountData.AppPerName);
                            this.ExitApplication(false, false);
                            return;
                        }
                    }

                    // When bool_8 is false, WebLoginMain is never called and LoginStatus is forced
                    // to true with the login fields hidden. When it is true, a failed WebLoginMain
                    // exits the app.
                    if (AppState.bool_8 == false)
                    {
                        this.Tsp_LoginKey.Visible = this.Tsp_LoginValue.Visible = false;
                        AppState.AccountData.LoginStatus = true;
                    }
                    else
                        if (WebLoginMain() == false)
                        {
                            this.ExitApplication(false, false);
                            return;
                        }

                    // With ViewAppName false, appName is empty, so LastSite starts directly with
                    // "V" followed by AppVer and the notice text.
                    string appName = AppState.AccountData.Configuration.ViewAppName ? AppState.AppCnName : "";
                    LastSite = appName + "V" + AppState.AppVer + " 本软件仅供研究学习代码交流使用，请勿用于非法用途。";
                    // The authorisation suffix is appended only when both ID and ActiveTimeString
                    // are non-empty.
                    if (AppState.AccountData.ID != "" && AppState.AccountData.ActiveTimeString != "")
                        LastSite += "     授权至：" + AppState.AccountData.ID + "  " + AppState.AccountData.ActiveTimeString;
                    // The handler is invoked with null sender and args, so it must not depend on
                    // either.
                    Ckb_AppName_Click(null, null);
                }

                // Order matters here. InitLotteryAndSchemes replaces AppState.BackgroundThreads
                // with a new AutoBetRunner, and StartConfigLoadThread then stores ThreadSpare5 on
                // that object. Swapping the two calls would attach the thread to the previous
                // runner, or to null.
                InitPanels();
                InitControlLists();
                SetControlInfoByReg();
                ErrorLogger.RemoveOldLogs();
                // The runner's verify-code thread makes the platform logins LoginPlatform asks for.
                AppState.analysisVerifyCodeDelegate_0 = new AnalysisVerifyCodeDelegate(AnalysisVerifyCode);
                InitLotteryAndSchemes();
                StartConfigLoadThread();
                // IsReady is still false here, and the tab handler restores that false value. The
                // flag becomes true only on the next line, after the initial tab refresh.
                SelectTabByText(Tap_ZDBets.Text);
                IsReady = true;
            }
            catch (Exception ex)
            {
                // An exception stops the rest of the setup but is only logged, so the form is
                // still shown by the lines below.
                ErrorLogger.LogException(ex, "");
            }
            this.Opacity = 1;
            AppState.bool_12 = true;
            Ckb_Login.Focus();
            this.Activate();
        }

        /// <summary>
        /// Inverts the balance-type dictionary from GetBalanceTypeDic (id to name) into cbbDic,
        /// keyed by name, and stores it. The combo box lists the names, which the change handler
        /// looks up in cbbDic. For example, {"0":"USDT","3":"CNY"} gives cbbDic
        /// {"USDT":"0","CNY":"3"}, BalanceType "0" and items "USDT","CNY". Duplicate values make
        /// Dictionary.Add throw. An empty result leaves BalanceType null. "First" means Dictionary
        /// enumeration order. Control changes go through Invoke, which runs on the UI thread and
        /// waits for it to finish. EndLogin runs it once a platform login succeeds.
        /// </summary>
        private void InitCbbBalanceType()
        {
            if (AppInfo.IsSelectBalanceType)
            {
                Cbb_BalanceType.Enabled = true;
                Dictionary<string, string> result = AppState.PrizeService.GetBalanceTypeDic();

                var cbbDic = new Dictionary<string, string>();
                foreach (KeyValuePair<string, string> item in result)
                {
                    cbbDic.Add(item.Value, item.Key);
                }
                AppStatus.BalanceTypeDic = cbbDic;
                AppStatus.BalanceType = cbbDic.FirstOrDefault().Value;
                this.Invoke(new System.Threading.ThreadStart(() =>
                {
                    Cbb_BalanceType.Items.Clear();
                    foreach (var item in result)
                    {
                        Cbb_BalanceType.Items.Add(item.Value);
                    }
                }));

                // For Biaoshi "VELTERIX" the currency group is hidden even though balance-type
                // selection stays enabled.
                if (AppInfo.Biaoshi.Equals("VELTERIX"))
                {
                    this.Invoke(new System.Threading.ThreadStart(() =>
                    {
                        gb_currency.Visible = false;
                    }));
                }
            }
            else
            {
                // Without balance-type selection, the combo box is disabled and the currency group
                // is hidden.
                this.Invoke(new System.Threading.ThreadStart(() =>
                {
                    Cbb_BalanceType.Enabled = false;
                    gb_currency.Visible = false;
                }));
            }
        }

        /// <summary>
        /// Both radio buttons share this handler, and it also fires on uncheck. Because it reads
        /// the Checked states rather than the sender, the result matches the button that is now
        /// checked. If neither is checked, SettleCurrencyType keeps its previous value.
        /// </summary>
        private void Currency_CheckedChanged(object sender, EventArgs e)
        {
            if (rb_currency_rmb.Checked)
            {
                AppStatus.SettleCurrencyType = "15";
            }
            else if (rb_currency_usd.Checked)
            {
                AppStatus.SettleCurrencyType = "1";
            }
        }

        /// <summary>
        /// Hands each control list to its AppHelper smethod, even the empty ones. It then applies
        /// theme colours, rearranges panels and tabs from configuration flags and CurrentAppType, and
        /// finally records the surviving tabs in OpenedTabs.
        /// </summary>
        private void InitControlLists()
        {
            #region Check
            //列表中的CheckBox
            checkBoxList = new List<CheckBox>() {Ckb_PlanShowHide, Ckb_BetsSort, Ckb_RrfreshPTLine, Ckb_AddLine, 
                Ckb_DeleteLine, Ckb_RefreshUser, Ckb_Login, Ckb_ClearBetsList, Ckb_AddScheme,
                Ckb_CopyScheme, Ckb_DeleteScheme, Ckb_BatchEdit, Ckb_EditScheme, Ckb_SaveScheme, Ckb_CancelScheme, 
                Ckb_LSStop,Ckb_TJStop,Ckb_AutoSizeTJ,Ckb_TJFindXS,Ckb_AddBTFN,
                Ckb_DeleteBTFN,Ckb_BTFNEdit,
                Ckb_SaveTimes,Ckb_TBCount,Ckb_AddTimes,Ckb_EditTimes,Ckb_DeleteTimes,Ckb_ClearTimes,Ckb_AppName,Ckb_PWPaste,
                Ckb_PWClear,Ckb_ShowHideUser,Ckb_ImportScheme,Ckb_ExportScheme,Ckb_ClearScheme,Ckb_ShareSchemeManage,
                Ckb_ShareScheme,Ckb_ShareBetsManage,Ckb_DownMore,Ckb_TJPT, pendingCheckBox, Ckb_GFCP,Ckb_ImportCXG,
                Ckb_QSGain,Ckb_TJTop,Ckb_ViewTop,Ckb_DownMore1};
            AppHelper.ApplyCheckBoxStyle(checkBoxList);
            //列表中的Button
            buttonList = new List<Button>() { };
            AppHelper.ApplyButtonStyle(buttonList);
            //其他CheckBox
            checkBoxList2 = new List<CheckBox>() { };
            AppHelper.ApplyCheckBoxStyle(checkBoxList2);
            #endregion

            #region RadioButton
            //其他RadioButton
            radioButtonList = new List<RadioButton>() { };
            AppHelper.ApplyRadioButtonStyle(radioButtonList);
            #endregion

            #region Label
            //列表中的Label
            labelList = new List<Label>() {Lbl_BetsExpectValue, Lbl_IDValue, Lbl_BankBalanceValue,
                Lbl_BetsGainPlanValue,Lbl_MNBetsGainPlanValue,Lbl_BetsMoneyPlanValue, Lbl_MNBetsMoneyPlanValue, 
                Lbl_LSRefreshHint,Lbl_TJRefreshHint,Lbl_BetsCountValue,Lbl_LZMaxValue,Lbl_LGMaxValue,Lbl_ZQLValue,
                Lbl_TJPlayValue,Lbl_LSLotteryValue,Lbl_TJLotteryValue,Lbl_LSPlayValue,Lbl_IDHint,Lbl_CurrentExpect,
                Lbl_ZTYLHTValue,Lbl_ZTYLHTGainValue,Lbl_FNZJHTValue,Lbl_GBQKCKValue,Lbl_GBQKCKGainValue,
                Lbl_ZTCJHTValue,Lbl_MNYZCountValue,Lbl_DFNYLHTValue,Lbl_DQYLHTValue,Lbl_BDHTValue
            };
            AppHelper.ApplyLabelStyle(labelList);
            #endregion

            #region ComboBox
            //列表中的ComboBox
            comboBoxList = new List<ComboBox>() {Cbb_BalanceType,Cbb_LoginPT,Cbb_Lottery,Cbb_LSFN,Cbb_LSBJType,
                Cbb_BetsEndType,Cbb_TJFN,Cbb_TJPrize,
                Cbb_BTFNEdit,
                Cbb_ZTTimes,Cbb_MNBets,             
            };
            AppHelper.ApplyComboBoxStyle(comboBoxList, 8);
            #endregion
           
            // These default colours are set first so that the IsCXGGJ branch below can override
            // some of them.
            Tsp_LoginValue.ForeColor = Tsp_PeopleValue.ForeColor = AppState.GetFontColor();
            Tsp_QQValue.ForeColor = Tsp_QQGroupValue.ForeColor = LoginHintLabel.ForeColor = Lbl_LoginHint.ForeColor = AppState.GetWinColor();
            this.Pnl_CurrentExpect.BackColor = AppState.PanelBackColor;
            this.Lbl_CurrentExpect.ForeColor = this.Lbl_NextExpect.ForeColor = AppState.color_1;
            this.Lbl_NextTime.ForeColor = AppState.color_10;
            this.Lbl_AppHint.ForeColor = AppState.GetWinColor();

            Cbb_MNYZExpect1.SetSearchMode();
            Cbb_MNYZExpect2.SetSearchMode();
            Cbb_Lottery.SetSearchMode();
            
            // IsCompactLayout is only consulted when IsCXGGJ returns false, so the two layouts
            // never combine.
            if (AppState.IsCXGGJ())
            {
                Cbb_LoginPT.SetSearchMode();
                Lbl_LoginPT.Text = "搜索平台：";

                this.Ckb_GFCP.Visible = false;
                Lbl_CurrentExpect.ForeColor = Lbl_NextExpect.ForeColor = AppState.color_2;
                Lbl_NextTime.ForeColor = AppState.GetWinColor();
                Pnl_Expect.BackgroundImage = IntelligentPlanning.Properties.Resources.CurrentExpectCXG;
                this.Pnl_CurrentExpect.BackColor = Color.Transparent;
                Ckb_QSGain.Visible = true;
                Ckb_XYPT.ForeColor = Ckb_HMBG.ForeColor = AppState.color_1;
                //登录图片
                List<Control> myControlList = new List<Control>() { Ckb_XYPT, Ckb_HMBG };
                ControlImageStyler.ApplyImageStyle(myControlList);
                Pic_Notice.Image = IntelligentPlanning.Properties.Resources.Bitmap_12;
                Ckb_Login.Image = global::IntelligentPlanning.Properties.Resources.UserCXG;
            }
            else
                if (AppState.IsCompactLayout())
                {
                    if (AppState.HasPlatformChoice())
                    {
                        Cbb_LoginPT.SetSearchMode();
                        Lbl_LoginPT.Text = "搜索平台：";
                    }
                    // Adding Pnl_Expect to Pnl_OpenData.Controls moves it out of its previous
                    // parent, since a WinForms control has only one parent.
                    Pnl_Expect.Dock = System.Windows.Forms.DockStyle.Top;
                    this.Pnl_OpenData.Controls.Add(Pnl_Expect);
                    Ckb_ViewTop.Visible = false;
                    Pnl_Top.Visible = false;
                }

            if (AppState.AccountData.Configuration.QQ != "")
            {
                this.Tsp_QQValue.Text = AppState.AccountData.Configuration.QQ;
                this.Tsp_QQKey.Visible = this.Tsp_QQValue.Visible = true;
                if (AppState.AccountData.Configuration.QQHint != "")
                    this.Tsp_QQKey.Text = AppState.AccountData.Configuration.QQHint + "：";
            }
            if (AppState.AccountData.Configuration.QQGroup != "")
            {
                this.Tsp_QQGroupValue.Text = AppState.AccountData.Configuration.QQGroup;
                this.Tsp_QQGroupKey.Visible = this.Tsp_QQGroupValue.Visible = true;
            }
            if (AppState.AccountData.Configuration.BetsHint != "")
            {
                Lbl_BetsHint.ForeColor = AppState.GetWinColor();
                Lbl_BetsHint.Text = AppState.AccountData.Configuration.BetsHint;
            }

            // IsDL accounts have ScrollText cleared before it is tested. They therefore always get
            // the info-panel layout and never the scrolling notice.
            if (AppState.AccountData.IsDL)
                AppState.AccountData.Configuration.ScrollText = "";
            //添加信息区域
            if (AppState.AccountData.Configuration.ScrollText == "")
            {
                // Index 0 puts Egv_ShowTapList at the front of Pnl_LTUserInfo's z-order.
                this.Pnl_LTUserInfo.Controls.Add(this.Egv_ShowTapList);
                this.Pnl_LTUserInfo.Controls.SetChildIndex(this.Egv_ShowTapList, 0);
                this.Pnl_Setting.Controls.Add(this.Pnl_LTUserInfo);
            }

            // Only the listed app types may keep the ZBJ tab, and only when ZBJUrl is set. Setting
            // Parent to null removes a page from Tab_Main.
            if (AppState.CurrentAppType == ConfigurationStatus.AppType.JHC2GJ || AppState.CurrentAppType == ConfigurationStatus.AppType.HUIZGJ || AppState.CurrentAppType == ConfigurationStatus.AppType.HDYLGJ
                || AppState.CurrentAppType == ConfigurationStatus.AppType.HDGJ || AppState.CurrentAppType == ConfigurationStatus.AppType.HONDGJ || AppState.CurrentAppType == ConfigurationStatus.AppType.QFZXGJ
                || AppState.CurrentAppType == ConfigurationStatus.AppType.LDZXGJ || AppState.CurrentAppType == ConfigurationStatus.AppType.ASHCGJ || AppState.CurrentAppType == ConfigurationStatus.AppType.CXGGJ || AppState.CurrentAppType == ConfigurationStatus.AppType.ZCMGJ)
            {
                if (AppState.AccountData.Configuration.ZBJUrl == "")
                    this.Tap_ZBJ.Parent = null;
            }
            else
                this.Tap_ZBJ.Parent = null;

            // New tabs go right after tjBetsTab, or after the ZBJ tab when it was kept. If
            // tjBetsTab is not in the collection, IndexOf returns -1 and index becomes 0.
            int index = Tab_Main.TabPages.IndexOf(tjBetsTab) + 1;

            if (Tap_ZBJ.Parent != null)
                index++;
            if (AppState.AccountData.Configuration.MoreAppList.Count > 0)
            {
                foreach (ConfigurationStatus.MoreAppData moreData in AppState.AccountData.Configuration.MoreAppList)
                {
                    TabPage tap = new TabPage();
                    tap.Text = moreData.ViewName;                    
                    IntelligentPlanning.CustomControls.MoreAppLine moreLine = new IntelligentPlanning.CustomControls.MoreAppLine();
                    moreLine.Dock = DockStyle.Top;
                    moreLine.LoadData(moreData);
                    tap.Controls.Add(moreLine);

                    // Every page is inserted at the same index, so MoreAppList order is reversed.
                    // For example, [A, B] ends up as B then A.
                    this.Tab_Main.TabPages.Insert(index, tap);
                }
            }


            if (AppState.AccountData.Configuration.HideLSTJ)
            {
                // This removal happens after index was computed and the extra tabs were placed, so
                // they stay where they were inserted.
                tjBetsTab.Parent = Tap_LSData.Parent = null;
            }

            //滚动公告
            if (AppState.AccountData.Configuration.ScrollText != "")
            {
                this.Pnl_Info.Visible = true;
                this.Pnl_LTUserInfo.Visible = false;
                this.Sct_Notice.ScrollText = AppState.AccountData.Configuration.ScrollText;
                this.Sct_Notice.ForeColor = AppState.GetFontColor();
                this.Pnl_InfoRight.Controls.Add(this.Ckb_BQKJ);
                this.Pnl_InfoRight.Controls.Add(this.Ckb_SaveLog);
                this.Pnl_InfoRight.Controls.Add(this.Ckb_CloseMin);
                this.Pnl_InfoRight.Controls.Add(this.Ckb_OpenHint);
                this.Pnl_InfoRight.Controls.Add(this.Ckb_PlaySound);
                this.Pnl_InfoRight.Controls.Add(this.Ckb_Data);
                this.Pnl_InfoRight.Controls.Add(this.Ckb_RrfreshPT);
                this.Pnl_InfoRight.Controls.Add(this.Ckb_LeftInfo);

                // Eight check boxes are laid out in one row 81 pixels apart, from x=5 to x=572, in
                // the order shown.
                this.Ckb_LeftInfo.Location = new System.Drawing.Point(5, 5);
                this.Ckb_RrfreshPT.Location = new System.Drawing.Point(86, 5);
                this.Ckb_Data.Location = new System.Drawing.Point(167, 5);
                this.Ckb_PlaySound.Location = new System.Drawing.Point(248, 5);
                this.Ckb_OpenHint.Location = new System.Drawing.Point(329, 5);
                this.Ckb_CloseMin.Location = new System.Drawing.Point(410, 5);
                this.Ckb_SaveLog.Location = new System.Drawing.Point(491, 5);
                this.Ckb_BQKJ.Location = new System.Drawing.Point(572, 5);
            }
            if (AppState.AccountData.Configuration.FixAppText)
                this.Pnl_AppName.Visible = false;
            //不显示模拟统计
            if (AppState.AccountData.Configuration.IsHideMNBets)
            {
                this.Pnl_BetsInfoMN.Visible = false;
                this.Lbl_MNBetsGainPlanKey.Visible = this.Lbl_MNBetsGainPlanValue.Visible =
                    this.Lbl_MNBetsMoneyPlanKey.Visible = this.Lbl_MNBetsMoneyPlanValue.Visible = false;
            }

            // When bool_2 is false, the add and delete line buttons are hidden.
            if (!AppState.AccountData.Configuration.bool_2)
            {
                this.Ckb_AddLine.Visible =
                this.Ckb_DeleteLine.Visible = false;
            }

            ApplyCurrentCodeImages();

            AppHelper.EnsureDirectory(VerifyCodePath);

            if (!AppState.bool_9)
            {
                this.Tsp_PeopleKey.Visible = this.Tsp_PeopleValue.Visible = false;
            }

            if (AppState.AccountData.Configuration.DownMore)
                AppHelper.ShowFieldError(errorProvider, Lbl_MNYZCountValue, "如果需要更多的验证期数请点击【下载】按钮。");
            // HENDGJ hides the platform picker. SYAOGJ hides the second stats grid and lets the
            // first one fill its panel.
            if (AppState.CurrentAppType == ConfigurationStatus.AppType.HENDGJ)
            {
                Lbl_LoginPT.Visible = Cbb_LoginPT.Visible = false;
            }
            else
                if (AppState.CurrentAppType == ConfigurationStatus.AppType.SYAOGJ)
                {
                    Pnl_TJDataTop2.Visible = Egv_TJDataList2.Visible = false;
                    Egv_TJDataList1.Dock = DockStyle.Fill;
                }
            //方案底部控件
            this.Pnl_SchemeBottom.Visible = true;
            //全局停投回头
            this.Pnl_PlanListExTop.Visible = true;
            this.Ckb_SLTT.Visible =
            this.Txt_SLTT.Visible = true;
            // These hints are attached to the check boxes through errorProvider and are shown for
            // every app type.
            AppHelper.ShowFieldError(errorProvider, Ckb_ZTYLHT, "当全部方案盈利或亏损达到指定数值则全部方案跳转到倍投起点，输入500表示盈利500跳转，输入-500表示亏损500跳转。");
            AppHelper.ShowFieldError(errorProvider, Ckb_FNZJHT, "单期投注方案中奖的个数达到指定数值则全部方案跳转到倍投起点，输入1-10表示投注方案中奖的个数为1到10之间时跳转。");
            AppHelper.ShowFieldError(errorProvider, Ckb_SLTT, "输入500表示投注量达到500并且盈利时停投，输入-500表示投注量达到500并且亏损时停投，支持盈利和亏损一起输入，例如500;-500。");
            AppHelper.ShowFieldError(errorProvider, Ckb_GBQKCK, "输入500表示盈利500则清空记录重新开始，输入-500表示亏损500则清空记录重新开始，支持盈利和亏损一起输入，例如500;-500。");
            AppHelper.ShowFieldError(errorProvider, Ckb_BDQKCK, "单个方案投注到最后一轮还没有中奖则则清空记录重新开始。");
            AppHelper.ShowFieldError(errorProvider, Ckb_ZTCJHT, "下次回头的盈亏值减去当前盈亏即为【差】，输入500表示【差】大于或者等于500时全部方案回头，清空下次回头的盈亏值。");
            AppHelper.ShowFieldError(errorProvider, Ckb_MNYZ, "设置好验证期数，点击【开启自动投注】按钮即可开始模拟验证。");
            AppHelper.ShowFieldError(errorProvider, Ckb_LHBT, "所有方案无论中挂一直倍投，直到符合任一回头条件返回倍投起点。");
            AppHelper.ShowFieldError(errorProvider, Ckb_DFNYLHT, "单个方案盈利或亏损达到指定数值则单个方案跳转到倍投起点，输入500表示盈利500跳转，输入-500表示亏损500跳转。");
            AppHelper.ShowFieldError(errorProvider, Ckb_DQYLHT, "单期盈利或亏损达到指定数值则全部方案跳转到倍投起点，支持盈利和亏损一起输入，例如500;-500。");
            AppHelper.ShowFieldError(errorProvider, Ckb_BDHT, "单个方案投注到最后一轮还没有中奖则全部方案跳转到倍投起点。");
            this.Cbb_LoginPT.SetImageList(global::IntelligentPlanning.Properties.Resources.Finger1, AppState.AccountData.Configuration.PTImageNameList,
            AppState.AccountData.Configuration.CXGLMNameList);

            #region 页面标签
            // Only tabs still in Tab_Main after the removals and insertions above reach
            // OpenedTabs. Tag stores the display text, which for four app types replaces the
            // settings tab's text without changing its Text property. AllTabPages gets its fixed
            // list regardless of which pages were removed.
            foreach (TabPage tap_0 in Tab_Main.TabPages)
            {
                string tabText = tap_0.Text;
                if (tap_0 == Tap_Setting)
                    if (AppState.CurrentAppType == ConfigurationStatus.AppType.SKYGJ || AppState.CurrentAppType == ConfigurationStatus.AppType.JFYLGJ || AppState.CurrentAppType == ConfigurationStatus.AppType.TCYLGJ || AppState.CurrentAppType == ConfigurationStatus.AppType.TYUEGJ)
                        tabText = "辅助功能";
                tap_0.Tag = tabText;
                OpenedTabs.Add(tap_0);
            }
            AllTabPages.AddRange(new List<TabPage>() { 
                Tap_TrendView,Tap_BTCount,Tap_BTFN,Tap_TBCount,Tap_HJFG,Tap_ShrinkEX,Tap_ShrinkSX,Tap_FNPH,Tap_Setting});
            #endregion
        }

        /// <summary>
        /// For TCYLGJ, JFYLGJ, CXGGJ or when IsCompactLayout is true, all five labels get the image
        /// from GetCodeBackImage, called once per label. For every other case the labels are left as
        /// they are.
        /// </summary>
        private void ApplyCurrentCodeImages()
        {
            List<Label> imageList = new List<Label>() { Lbl_CurrentCode1,
                Lbl_CurrentCode2,Lbl_CurrentCode3,
                Lbl_CurrentCode4,Lbl_CurrentCode5 };
            if (AppState.CurrentAppType == ConfigurationStatus.AppType.TCYLGJ || AppState.CurrentAppType == ConfigurationStatus.AppType.JFYLGJ || AppState.CurrentAppType == ConfigurationStatus.AppType.CXGGJ || AppState.IsCompactLayout())
            {
                foreach (Label lbl in imageList)
                {
                    lbl.Image = AppState.GetCodeBackImage();
                }
            }
        }

        /// <summary>
        /// Sets the first data-grid column width by group: 70 for GPPK10, 95 for PK6 and UpDown
        /// (UpDown also gets a 6pt font) and 100 otherwise. It then builds the scheme-type list for
        /// Cbb_FNCHType.
        /// </summary>
        private void LoadLotteryOptions()
        {
            ConfigurationStatus.LotteryGroup group = AppState.ConfigurationState.Lottery.Group;
            Lbl_LSLotteryValue.Text = Lbl_TJLotteryValue.Text = AppState.ConfigurationState.Lottery.Name;

            DataGridViewColumn firstColumn = Egv_DataList.Columns[0];
            switch (group)
            {
                case ConfigurationStatus.LotteryGroup.GPPK10:
                    firstColumn.Width = 70;
                    break;
                case ConfigurationStatus.LotteryGroup.PK6:
                    firstColumn.Width = 95;
                    break;
                case ConfigurationStatus.LotteryGroup.UpDown:
                    firstColumn.Width = 95;
                    Egv_DataList.DefaultCellStyle.Font = new Font("微软雅黑", 6f);
                    break;
                default:
                    firstColumn.Width = 100;
                    break;
            }

            // This switch has no default, so any other group keeps btfnSchemeNames as it was
            // before this call.
            switch (group)
            {
                case ConfigurationStatus.LotteryGroup.GPSSC:
                    btfnSchemeNames = new List<string>() { "定码轮换", "高级定码轮换", "冷热温出号", "外接计划", "高级开某投某", "龙虎开某投某", "随机出号" };
                    btfnSchemeNames.AddRange(new List<string>() { "固定取码", "遗漏出号", "足迹出号", "开某投某", "超级开某投某" });
                    break;
                case ConfigurationStatus.LotteryGroup.GP11X5:
                    btfnSchemeNames = new List<string>() { "定码轮换", "高级定码轮换", "外接计划", "随机出号", "超级开某投某" };
                    break;
                case ConfigurationStatus.LotteryGroup.GPPK10:
                case ConfigurationStatus.LotteryGroup.PK6:
                    btfnSchemeNames = new List<string>() { "定码轮换", "高级定码轮换", "外接计划", "高级开某投某", "随机出号", "超级开某投某", "足迹出号" };
                    break;
                case ConfigurationStatus.LotteryGroup.UpDown:
                case ConfigurationStatus.LotteryGroup.GP3D:
                    btfnSchemeNames = new List<string>() { "定码轮换", "随机出号" };
                    break;
            }

            // The combined entries are inserted at the front. For example, GP11X5 gets 2 + 5 = 7
            // items, starting with the two combined names. UpDown gets 1 + 1 = 2 items, because it
            // has only one combined entry and "定码轮换" and "随机出号" follow.
            List<string> combineNames = group == ConfigurationStatus.LotteryGroup.UpDown
                ? new List<string>() { "组合方案出号" }
                : new List<string>() { "组合方案出号", "组合方案轮投" };
            btfnSchemeNames.InsertRange(0, combineNames);
            AppHelper.BindComboBox(Cbb_FNCHType, btfnSchemeNames);

            // Pnl_TJRight2 is shown only when the selected lottery ID is one of these three and is
            // hidden for all others.
            List<string> rightPanelLotteryIDs = new List<string>() { "TJ360FFC", "JNYLHL30M", "TJ360FFFT" };
            Pnl_TJRight2.Visible = rightPanelLotteryIDs.Contains(AppState.ConfigurationState.Lottery.ID);
        }

        /// <summary>
        /// The thread is attached to whatever AutoBetRunner AppState.BackgroundThreads holds now.
        /// IsBackground means it does not keep the process alive on exit. Passing the delegate's
        /// Invoke binds the delegate instance that exists at this moment.
        /// </summary>
        private void StartConfigLoadThread()
        {
            //启动
            AppState.BackgroundThreads.ThreadSpare5 = new Thread(new ThreadStart(AppState.LoadConfigurationDelegate.Invoke));
            AppState.BackgroundThreads.ThreadSpare5.IsBackground = true;
            AppState.BackgroundThreads.ThreadSpare5.Start();
        }

        /// <summary>
        /// Loads each linked image through LoadCachedImage into the shared lists: main images with
        /// true, FNPH images with false. GGImage, when present, is appended last and its link is
        /// written through the indexer, so an existing "ImageLink" key is overwritten rather than
        /// causing a throw. Invoke runs LoadConfigurationLaterDelegate on the UI thread and
        /// blocks this method until it returns.
        /// </summary>
        private void LoadImagesAndConfig()
        {
            string tempPath = AppHelper.GetOpenCodeDirectory();
            string srcPath = AppInfo.ImageUrl;
            foreach (string key in AppState.AccountData.Configuration.ImageLinkDic.Keys)
            {
                AppHelper.LoadCachedImage(ref AppState.AccountData.Configuration.ImageList, srcPath, tempPath, key, true);
            }
            foreach (string key in AppState.AccountData.Configuration.FNPHImageLinkDic.Keys)
            {
                AppHelper.LoadCachedImage(ref AppState.AccountData.Configuration.FNPHImageList, srcPath, tempPath, key, false);
            }
            if (AppState.AccountData.GGImage != null)
            {
                AppState.AccountData.Configuration.ImageList.Add(AppState.AccountData.GGImage);
                AppState.AccountData.Configuration.ImageLinkDic["ImageLink"] = AppState.AccountData.Configuration.ImageLink;
            }
            AppState.AccountData.RandomNum = RandomHelper.smethod_24();
            //加载图片
            this.Invoke(AppState.LoadConfigurationLaterDelegate);
        }

        /// <summary>
        /// The picture viewer is loaded only when ImageList is non-empty, so an empty list leaves
        /// it unchanged. Tsp_PeopleValue shows the RandomNum generated in LoadImagesAndConfig. The
        /// XYPT and HMBG panels are opened by simulated clicks only for accounts that are not IsDL
        /// and have the matching flag set.
        /// </summary>
        private void ApplyLoadedImages()
        {
            //加载图片
            if (AppState.AccountData.Configuration.ImageList.Count > 0)
                Piw_Main.LoadImageList(AppState.AccountData.Configuration.ImageList, AppState.AccountData.Configuration.ImageLinkDic);

            Tsp_PeopleValue.Text = AppState.AccountData.RandomNum;

            if (AppState.AccountData.IsDL == false)
            {
                if (AppState.AccountData.Configuration.OpenXYPT)
                    Ckb_XYPT_Click(null, null);
                if (AppState.AccountData.Configuration.OpenHMBG)
                    Ckb_HMBG_Click(null, null);
            }
        }

        /// <summary>
        /// 加载主界面上的信息
        /// </summary>
        private void InitPanels()
        {
            // Each grid is created before RefreshBTFNMainGrid fills it, so that refresh has to
            // stay after InitBTFNMainGrid and InitBTFNTimesGrid.
            InitShowTapGrid();
            InitDataGrid();
            InitPlanGrid();
            InitPtLineGrid();
            InitSchemeGrid();
            InitLSDataGrid();
            InitTJDataList1();
            InitTJDataList2();
            InitBTFNMainGrid();
            InitBTFNTimesGrid();
            RefreshBTFNMainGrid(false, false);
            executionHistory_init();
            InitToolPages();
        }

        /// <summary>
        /// SelectLottery must run first, because LoadLotteryOptions and the AutoBetRunner
        /// constructor both read AppState.ConfigurationState.Lottery. The runner is created last
        /// with the selected lottery ID and PrizeService.
        /// </summary>
        private void InitLotteryAndSchemes()
        {
            SelectLottery();
            LoadPlayConfig();
            LoadLotteryOptions();
            LoadSchemesFromFolder(SchemePath, true);
            ReloadSchemeViews();
            LoadTime();
            AppState.BackgroundThreads = new AutoBetRunner(AppState.ConfigurationState.Lottery.ID, AppState.PrizeService);
        }

        /// <summary>
        /// The LotteryDic indexer throws KeyNotFoundException when the ID is not present.
        /// CountMoneyMain on BT_Main and TB_Main runs only after the new lottery is stored.
        /// </summary>
        private void SelectLottery()
        {
            string lotteryID = GetSelectLotteryID();
            AppState.ConfigurationState.Lottery = AppState.ConfigurationState.LotteryDic[lotteryID];
            this.BT_Main.CountMoneyMain();
            this.TB_Main.CountMoneyMain();
        }

        /// <summary>
        /// Saves IsReady, forces it to false during the refresh and restores it afterwards. The
        /// catch logs every exception, so the restore always happens. Tabs are matched by
        /// Text, so pages with identical text would all hit the first matching branch. The scheme
        /// refresh is skipped while isLoadingSettings is true. A null SelectedTab throws before
        /// LastTitle is assigned, so LastTitle keeps its old value.
        /// </summary>
        private void Tab_Main_SelectedIndexChanged(object sender, EventArgs e)
        {
            bool reqBool = IsReady;
            IsReady = false;
            try
            {
                string text = LastTitle = Tab_Main.SelectedTab.Text;
                if (text == Tap_Scheme.Text)
                {
                    if (isLoadingSettings == false)
                    {
                        Egv_SchemeList.UpdateHeaderCheckBox();
                        UpdateSchemeButtons();
                    }
                }
                else if (text == Tap_ZDBets.Text)
                {
                    RefreshPlanStatus(true);
                }
                else if (text == Tap_BTFN.Text)
                {
                    RefreshBTFNMainGrid(true, false);
                }
                else if (text == Tap_ExecutionHistory.Text)
                {
                    AppHelper.SetGridRowCount(egv_ExecutionHistory, AppStatus.ErrorMessage.Count);
                }
            }
            catch (Exception ex)
            {
                ErrorLogger.LogException(ex, "");
            }
            IsReady = reqBool;
        }
        /// <summary>
        /// The handler is called explicitly after SelectTabByText, so the selected tab's refresh runs
        /// even when the selection did not change.
        /// </summary>
        private void SelectTabByText(string tabText)
        {
            AppHelper.SelectTabByText(this.Tab_Main, tabText);
            Tab_Main_SelectedIndexChanged(null, null);
        }
    }
}
