/*
 * Runs the automatic betting form. RefreshPlanStatus copies an AutoBets state into the form's
 * buttons and labels. ApplyBetsSettings reads check boxes, text boxes and stored registry values
 * into that state, and it stops at the first bad setting with a message in ErrorState. RunBetsLoop
 * is the background loop: each pass it places the current round's bets, handles success or
 * failure, and sends pending shared plans. All three work on the same AutoBets object, which the
 * loop thread and UI-thread code both read and write; the loop reaches UI-thread code through
 * Invoke with the delegates held in AppState.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Windows.Forms;

namespace IntelligentPlanning
{
    public partial class AutoBetsWindow : Form
    {
        /// <summary>
        /// Does nothing unless refresh is true. PlanRun decides which controls are locked and which
        /// button caption is shown. Any exception is logged and not rethrown, so a failure partway
        /// through leaves the later labels showing old values.
        /// </summary>
        private void RefreshPlanStatus(bool refresh)
        {
            try
            {
                if (refresh)
                {
                    ConfigurationStatus.AutoBets autoBets = GetOrCreateAutoBets("");
                    Btn_Bets.Enabled = true;
                    bool planRun = autoBets.PlanRun;
                    // While a plan runs, the panel and the share and copy radio buttons are
                    // disabled, so the betting mode cannot be changed under the running loop.
                    this.Pnl_MNYZ.Enabled = !planRun;
                    this.Btn_Bets.ForeColor = planRun ? AppState.ButtonForeColor : AppState.ButtonForeColor;
                    this.Btn_Bets.BackColor = planRun ? AppState.ActiveButtonBackColor : AppState.GetDefaultBackColor();
                    this.Btn_Bets.Text = planRun ? "关闭\r\n自动投注" : "开启\r\n自动投注";
                    // Clearing the list is offered only when stopped and there is at least one
                    // plan to clear.
                    this.Ckb_ClearBetsList.Enabled = !planRun && autoBets.PlanList.Count > 0;
                    this.Rdb_ShareBets.Enabled = !planRun;
                    this.Rdb_CGBets.Enabled = !planRun;
                    UpdateBetsStatus(autoBets);
                    UpdateShareBetsHint(autoBets);
                    SortPlans();
                    // Each total is shown twice: with argument false for the plain label and with
                    // true for the MN label.
                    this.Lbl_BetsGainPlanValue.Text = AppHelper.FormatMoney(autoBets.Gain(false), true);
                    this.Lbl_MNBetsGainPlanValue.Text = AppHelper.FormatMoney(autoBets.Gain(true), true);
                    this.Lbl_BetsMoneyPlanValue.Text = AppHelper.FormatMoney(autoBets.Money(false), true);
                    this.Lbl_MNBetsMoneyPlanValue.Text = AppHelper.FormatMoney(autoBets.Money(true), true);
                    this.Lbl_ZTYLHTValue.Text = autoBets.ZTYLHTCount.ToString();
                    this.Lbl_ZTYLHTGainValue.Text = AppHelper.FormatMoney(autoBets.NextZTYLHTGain, true);
                    this.Lbl_ZTCJHTValue.Text = autoBets.ZTCJHTCount.ToString();
                    this.Lbl_GBQKCKValue.Text = autoBets.GBQKCKCount.ToString();
                    this.Lbl_GBQKCKGainValue.Text = AppHelper.FormatMoney(autoBets.GBQKCKGainSave, true);
                    this.Lbl_FNZJHTValue.Text = autoBets.FNZJHTCount.ToString();
                    this.Lbl_DFNYLHTValue.Text = autoBets.DFNYLHTCount.ToString();
                    this.Lbl_DQYLHTValue.Text = autoBets.DQYLHTCount.ToString();
                    this.Lbl_BDHTValue.Text = autoBets.BDHTCount.ToString();
                    this.Lbl_LZMaxValue.Text = autoBets.LZMax.ToString();
                    this.Lbl_LGMaxValue.Text = autoBets.LGMax.ToString();
                    this.Lbl_ZQLValue.Text = autoBets.ZQL;
                    // With 12 plans and ExpectCount() returning 5 the label reads "12/5期"; an
                    // empty list shows just "0" with no suffix.
                    string countText = autoBets.PlanList.Count.ToString();
                    if (autoBets.PlanList.Count != 0)
                    {
                        countText += string.Format("/{0}期", autoBets.ExpectCount());
                    }
                    this.Lbl_BetsCountValue.Text = countText;
                }
            }
            catch (System.Exception ex)
            {
                ErrorLogger.LogException(ex, "");
            }
        }

        /// <summary>
        /// Thread entry point; state must be the AutoBets to drive. The loop never ends on its own:
        /// it leaves only through the IsOutLoop break or an exception, which is logged. Each pass
        /// bets the round if StartBets is set, then sends shared plans, then waits BetInterval
        /// outside simulation.
        /// </summary>
        private void RunBetsLoop(object state)
        {
            try
            {
                // If state is not an AutoBets the cast yields null, the first member access
                // throws, and the catch ends the thread.
                ConfigurationStatus.AutoBets autoBets = state as ConfigurationStatus.AutoBets;
                while (true)
                {
                    if (autoBets.StartBets)
                    {
                        AppState.PrizeService.DoRefreshToken();
                        // The delay is re-read from the numeric box on every pass, so a change
                        // applies to the next round; -1 turns the delay off.
                        autoBets.BetsTime = System.Convert.ToInt32(this.Nm_BetsTime.Value);
                        // The delay runs once per IsSleepTime flag and clears it, so later retries
                        // of the same round do not wait again; BetsTime 5 sleeps 5000 ms.
                        // Simulation never waits.
                        if (!AppState.IsSimulationMode && autoBets.IsSleepTime && autoBets.BetsTime != -1)
                        {
                            Thread.Sleep(1000 * autoBets.BetsTime);
                            autoBets.IsSleepTime = false;
                        }
                        // The form's NextExpect is the default round; outside simulation a
                        // non-empty AppHelper.NextExpect takes precedence.
                        autoBets.Expect = this.NextExpect;
                        if (!AppState.IsSimulationMode && !string.IsNullOrEmpty(AppHelper.NextExpect))
                        {
                            autoBets.Expect = AppHelper.NextExpect;
                        }
                        string betsExpect = autoBets.Expect;
                        // string.Compare orders round numbers as text, which matches numeric order
                        // only while both have the same length ("105" before "106"). A round
                        // earlier than the service's current round has passed, so betting stops
                        // instead of retrying it.
                        if (!AppState.IsSimulationMode && AppState.PrizeService.Expect != "" && string.Compare(betsExpect, AppState.PrizeService.Expect) < 0)
                        {
                            autoBets.ErrorState = betsExpect + "期投注时间已过";
                            autoBets.StartBets = false;
                        }
                        else
                        {
                            autoBets.DefaultOption(false);
                            // Invoke blocks until the delegate has run on the UI thread with
                            // autoBets; its result, converted to bool, decides whether
                            // PlaceAutoBets runs this pass.
                            if (System.Convert.ToBoolean(base.Invoke(AppState.BetsMainDelegate, new object[]
                            {
                                autoBets
                            })))
                            {
                                PlaceAutoBets(autoBets);
                            }
                        }
                        // Checked after the attempt, so leaving skips the result handling, the
                        // share sending and the interval wait for this pass.
                        if (autoBets.IsOutLoop)
                        {
                            break;
                        }
                        if (!autoBets.IsBetsYes)
                        {
                            ErrorLogger.LogBetsFailure(autoBets);
                            autoBets.PlanRun = true;
                            RefreshBetsView(autoBets);
                            // Names holds keys of failed attempts, so the failure sound plays once
                            // per key until a success removes it.
                            string failKey = autoBets.GetKey;
                            if (!this.Names.Contains(failKey))
                            {
                                this.Names.Add(failKey);
                                // The sound also needs IsBetsTime and an ErrorState other than the
                                // "无" value.
                                if (autoBets.IsBetsTime && autoBets.ErrorState != "无")
                                {
                                    AppHelper.PlaySound("投注失败");
                                }
                            }
                            // Without SBStopBets, StartBets stays set and the next pass retries.
                            // Outside simulation a retry then waits two intervals: here and again
                            // at the end of the pass.
                            if (autoBets.SBStopBets)
                            {
                                autoBets.StartBets = false;
                            }
                            if (!AppState.IsSimulationMode)
                            {
                                Thread.Sleep(AppInfo.BetInterval);
                            }
                        }
                        else
                        {
                            // A success clears StartBets, so the round is not bet again until
                            // something sets the flag again.
                            autoBets.PlanRun = true;
                            RefreshBetsView(autoBets);
                            autoBets.StartBets = false;
                            if (!AppState.IsSimulationMode)
                            {
                                RefreshBankBalance();
                            }
                            string successKey = autoBets.GetKey;
                            // Removing the key means a later failure under the same key plays its
                            // sound again.
                            this.Names.Remove(successKey);
                            if (autoBets.BetsNumber > 0)
                            {
                                AppHelper.PlaySound("投注成功");
                            }
                        }
                        // In simulation each pass steps to the next simulated round. At EndExpect
                        // it hands AutoBetsMainDelegate with false to the UI thread instead of
                        // stepping and ends the loop, so the stop that aborts this thread does not
                        // wait for it. The 20 ms pause replaces BetInterval.
                        if (AppState.IsSimulationMode)
                        {
                            ProcessAutoBets();
                            this.LoadBetsTime();
                            if (AppState.Simulation.CurrentExpect == AppState.Simulation.EndExpect)
                            {
                                this.BeginInvoke(AppState.AutoBetsMainDelegate, new object[]
                                {
                                    false
                                });
                                return;
                            }
                            else
                            {
                                AppState.Simulation.CountNextExpect();
                            }
                            Thread.Sleep(20);
                        }
                    }
                    // Sending runs on every pass, whether or not StartBets is set, as long as the
                    // mode is SendBets and plans are waiting.
                    if (autoBets.ShareBetsInfo.BetsTypeInfo == ConfigurationStatus.BetsType.SendBets && autoBets.ShareBetsInfo.SendPlanList.Count > 0)
                    {
                        int sendCount = 0;
                        double sendMoney = 0.0;
                        // The hint is cleared first and passed by ref, so it holds only this
                        // attempt's message.
                        autoBets.ShareBetsInfo.SendErrorHint = "";
                        if (RandomHelper.SendSharePlans(autoBets, autoBets.ShareBetsInfo.SendPlanList, ref autoBets.ShareBetsInfo.SendErrorHint))
                        {
                            // Walking backwards lets RemoveAt(i) drop an entry without shifting
                            // the ones not yet visited. The Count checks skip removal if the list
                            // has shrunk meanwhile. Plans without addShare stay in the list for a
                            // later pass.
                            for (int i = autoBets.ShareBetsInfo.SendPlanList.Count - 1; i >= 0; i--)
                            {
                                if (autoBets.ShareBetsInfo.SendPlanList.Count == 0)
                                {
                                    break;
                                }
                                ConfigurationStatus.SCPlan plan = autoBets.ShareBetsInfo.SendPlanList[i];
                                if (plan.addShare)
                                {
                                    string planExpect = plan.CurrentExpect;
                                    // Counts sent plans per round: the first plan for "106" stores
                                    // 1, a second one makes it 2.
                                    if (!autoBets.ShareBetsInfo.SendPlanCountDic.ContainsKey(planExpect))
                                    {
                                        autoBets.ShareBetsInfo.SendPlanCountDic[planExpect] = 1;
                                    }
                                    else
                                    {
                                        autoBets.ShareBetsInfo.SendPlanCountDic[planExpect]++;
                                    }
                                    if (autoBets.ShareBetsInfo.SendPlanList.Count > i)
                                    {
                                        autoBets.ShareBetsInfo.SendPlanList.RemoveAt(i);
                                    }
                                    sendCount++;
                                    sendMoney += System.Convert.ToDouble(plan.AutoTotalMoney("0", true));
                                }
                            }
                        }
                        // Only a pass that sent something updates share counts and the per-round
                        // totals.
                        if (sendCount > 0)
                        {
                            RandomHelper.UpdateShareCount(autoBets, sendCount, autoBets.IsBetsYes);
                            string expect = autoBets.Expect;
                            // The new range holds this pass's count and money. When the round
                            // already has an entry, the saved values are added in: a saved 3 plans
                            // / 30 plus 2 / 20 now are analysed as 5 and 50.
                            ConfigurationStatus.FNPHRange range = new ConfigurationStatus.FNPHRange(sendCount, sendMoney);
                            if (!autoBets.FNPHRangeDic.ContainsKey(expect))
                            {
                                autoBets.FNPHRangeDic[expect] = range;
                            }
                            else
                            {
                                ConfigurationStatus.FNPHRange savedRange = autoBets.FNPHRangeDic[expect];
                                range.FNCount += savedRange.FNCount;
                                range.BetsMoney += savedRange.BetsMoney;
                                autoBets.FNPHRangeDic[expect] = range;
                            }
                            autoBets.AnalysisFNPHFNCount(range.FNCount);
                            autoBets.AnalysisFNPHBetsMoney(range.BetsMoney);
                            // Upload happens only when JoinFNPH was set by ApplyBetsSettings.
                            if (autoBets.ShareBetsInfo.JoinFNPH)
                            {
                                ConfigurationStatus.FNPH fnph = new ConfigurationStatus.FNPH(autoBets);
                                RandomHelper.UploadFNPH(fnph);
                            }
                        }
                        RefreshBetsView(autoBets);
                    }
                    if (!AppState.IsSimulationMode)
                    {
                        Thread.Sleep(AppInfo.BetInterval);
                    }
                }
            }
            catch (System.Exception ex)
            {
                ErrorLogger.LogException(ex, "");
            }
        }

        /// <summary>
        /// Copies the form and registry settings into autoBets. It returns false with ErrorState
        /// set at the first invalid setting; otherwise it returns true. The order is: betting mode,
        /// schemes for non-follow modes, gap check, end time, MN amounts, the stop and restart
        /// rules, then the end-time check.
        /// </summary>
        private bool ApplyBetsSettings(ConfigurationStatus.AutoBets autoBets)
        {
            autoBets.SBStopBets = this.Ckb_SBStopBets.Checked;
            autoBets.DQStopBets = this.Ckb_DQStopBets.Checked;
            autoBets.IsCombinaBets = (AppState.PrizeService.IsCombinaBets && this.Ckb_CombinaBets.Checked);
            // FNBets is used when sharing is off or the CG button is chosen. Otherwise the share
            // button's caption picks SendBets, and the registry flags FollowSelect (default true)
            // and FNPHSelect (default false) pick among the three follow modes.
            if (!AppState.ShareBetsEnabled || this.Rdb_CGBets.Checked)
            {
                autoBets.ShareBetsInfo.BetsTypeInfo = ConfigurationStatus.BetsType.FNBets;
            }
            else
            {
                if (this.Rdb_ShareBets.Text == "共享投注")
                {
                    autoBets.ShareBetsInfo.BetsTypeInfo = ConfigurationStatus.BetsType.SendBets;
                    if (AppState.AccountData.Configuration.CanJoinFNPH)
                    {
                        // JoinFNPH is read only for accounts that allow it; otherwise it keeps its
                        // previous value.
                        autoBets.ShareBetsInfo.JoinFNPH = AppHelper.ReadRegistryBool(this.ConfigPath, "JoinFNPH", "False");
                    }
                }
                else
                {
                    if (AppHelper.ReadRegistryBool(this.ConfigPath, "FollowSelect", "True"))
                    {
                        autoBets.ShareBetsInfo.BetsTypeInfo = ConfigurationStatus.BetsType.FollowBets;
                        autoBets.ShareBetsInfo.ShareCode = AppHelper.ReadRegistryString(this.ConfigPath, "ShareCode", "");
                        // An empty share code and an empty ShareUser give different messages.
                        if (autoBets.ShareBetsInfo.ShareCode == "")
                        {
                            autoBets.ErrorState = "请输入上级发给你的共享码！";
                            return false;
                        }
                        if (autoBets.ShareBetsInfo.ShareUser == "")
                        {
                            autoBets.ErrorState = "输入的共享码错误，请重新输入！";
                            return false;
                        }
                    }
                    else if (AppHelper.ReadRegistryBool(this.ConfigPath, "FNPHSelect", "False"))
                    {
                        autoBets.ShareBetsInfo.BetsTypeInfo = ConfigurationStatus.BetsType.FollowFNPH;
                        autoBets.ShareBetsInfo.FNPHKey = AppHelper.ReadRegistryString(this.ConfigPath, "FollowFNPHKey", "");
                        if (AppHelper.ReadRegistryBool(this.ConfigPath, "MaxBetsMoneySelect", "False"))
                        {
                            autoBets.ShareBetsInfo.MaxBetsMoney = AppHelper.ReadRegistryString(this.ConfigPath, "MaxBetsMoneyValue", "");
                        }
                        else
                        {
                            autoBets.ShareBetsInfo.MaxBetsMoney = "";
                        }
                        string errorText = "";
                        // Later checks overwrite errorText, so when both platform and lottery
                        // mismatch, the lottery message is the one shown.
                        if (autoBets.ShareBetsInfo.SuperiorUser == "")
                        {
                            errorText = "上级为空，请在【方案排行】设置跟单的上级！";
                        }
                        else
                        {
                            if (!autoBets.ShareBetsInfo.IsAnyPlatform && autoBets.ShareBetsInfo.PlatformName != AppState.AccountData.AppName)
                            {
                                errorText = "平台不匹配，请在【方案排行】设置跟单的上级！";
                            }
                            if (autoBets.ShareBetsInfo.FNPHLotteryID != autoBets.LotteryID)
                            {
                                errorText = "彩种不匹配，请在【方案排行】设置跟单的上级！";
                            }
                        }
                        if (errorText != "")
                        {
                            autoBets.ErrorState = errorText;
                            return false;
                        }
                        // An empty cap passes; a non-empty one must be numeric.
                        if (autoBets.ShareBetsInfo.MaxBetsMoney != "" && !AppHelper.IsNumeric(autoBets.ShareBetsInfo.MaxBetsMoney))
                        {
                            autoBets.ErrorState = "输入的投注金额上限错误，请重新输入！";
                            return false;
                        }
                    }
                    else
                    {
                        autoBets.ShareBetsInfo.BetsTypeInfo = ConfigurationStatus.BetsType.FollowFND;
                        autoBets.ShareBetsInfo.FNDSKey = AppHelper.ReadRegistryString(this.ConfigPath, "FollowFNDSKey", "");
                        if (AppHelper.ReadRegistryBool(this.ConfigPath, "FNDSMaxBetsMoneySelect", "False"))
                        {
                            autoBets.ShareBetsInfo.FNDSMaxBetsMoney = AppHelper.ReadRegistryString(this.ConfigPath, "FNDSMaxBetsMoneyValue", "");
                        }
                        else
                        {
                            autoBets.ShareBetsInfo.FNDSMaxBetsMoney = "";
                        }
                        string fndsErrorText = "";
                        if (autoBets.ShareBetsInfo.SuperiorUser == "")
                        {
                            fndsErrorText = "没有发现跟单的用户，请重新设置！";
                        }
                        else if (autoBets.ShareBetsInfo.FNPHLotteryID != autoBets.LotteryID)
                        {
                            fndsErrorText = "彩种不匹配，请重新设置！";
                        }
                        if (fndsErrorText != "")
                        {
                            autoBets.ErrorState = fndsErrorText;
                            return false;
                        }
                        if (autoBets.ShareBetsInfo.FNDSMaxBetsMoney != "" && !AppHelper.IsNumeric(autoBets.ShareBetsInfo.FNDSMaxBetsMoney))
                        {
                            autoBets.ErrorState = "输入的投注金额上限错误，请重新输入！";
                            return false;
                        }
                    }
                }
            }
            // Only non-follow modes rebuild schemes. Each scheme gets a fresh LSData from
            // BuildLSData with its SchemeInfo and RefreshControl false.
            if (autoBets.ShareBetsInfo.BetsTypeInfo != ConfigurationStatus.BetsType.FollowBets && autoBets.ShareBetsInfo.BetsTypeInfo != ConfigurationStatus.BetsType.FollowFNPH && autoBets.ShareBetsInfo.BetsTypeInfo != ConfigurationStatus.BetsType.FollowFND)
            {
                if (!this.RefreshBetsSchemes(autoBets))
                {
                    return false;
                }
                foreach (string schemeKey in autoBets.BetsSchemeDic.Keys)
                {
                    ConfigurationStatus.BetsScheme betsScheme = autoBets.BetsSchemeDic[schemeKey];
                    ConfigurationStatus.LSData lSData = this.BuildLSData();
                    lSData.SchemeInfo = betsScheme.SchemeInfo;
                    lSData.RefreshControl = false;
                    betsScheme.LSData = lSData;
                }
            }
            // A gap is found when the last plan's round differs from the newest open round, or
            // when the round after that open round is not autoBets.Expect. With open round "105"
            // the next is "106", so Expect "107" counts as a gap. IsDQ is never cleared here, so
            // later calls keep failing.
            if (autoBets.DQStopBets)
            {
                if (!autoBets.IsDQ && autoBets.GetLastPlan != null)
                {
                    bool isDQ = autoBets.GetLastPlan.CurrentExpect != this.GetOpenDataFirstExpectString;
                    bool flag2 = AppHelper.GetNextExpect(this.GetOpenDataFirstExpectString, "") != autoBets.Expect;
                    if (isDQ || flag2)
                    {
                        autoBets.IsDQ = true;
                    }
                }
                if (autoBets.IsDQ)
                {
                    autoBets.ErrorState = this.GetOpenDataFirstExpectString + "期出现断期";
                    return false;
                }
            }
            // When unchecked, EndTime and EndType keep whatever they held before.
            if (Ckb_BetsEndTime.Checked)
            {
                autoBets.EndTime = Dtp_BetsEndTime.Value.ToShortTimeString();
                autoBets.EndType = (ConfigurationStatus.StopBetsType)Cbb_BetsEndType.SelectedIndex;
            }
            autoBets.IsSelectMN = AppState.SelectMN;
            // Each amount is copied only while its box is checked; an unchecked box leaves the old
            // value.
            if (!autoBets.IsSelectMN)
            {
                if (Ckb_MN1.Checked)
                {
                    autoBets.ZSBetsMoney1 = Txt_MN1.Text;
                }
                if (Ckb_MN2.Checked)
                {
                    autoBets.MNBetsMoney1 = Txt_MN2.Text;
                }
                if (Ckb_MN3.Checked)
                {
                    autoBets.ZSBetsMoney2 = Txt_MN3.Text;
                }
                if (Ckb_MN4.Checked)
                {
                    autoBets.MNBetsMoney2 = Txt_MN4.Text;
                }
                // Done only on FirstLoad. If boxes from both groups (1/3 and 2/4) are checked,
                // combo index 0 decides; if only 1 or 3 is checked the flag is true; otherwise it
                // is false.
                if (autoBets.FirstLoad)
                {
                    bool flag = false;
                    if ((this.Ckb_MN1.Checked || this.Ckb_MN3.Checked) && (this.Ckb_MN2.Checked || this.Ckb_MN4.Checked))
                    {
                        flag = (this.Cbb_MNBets.SelectedIndex == 0);
                    }
                    else if (this.Ckb_MN1.Checked || this.Ckb_MN3.Checked)
                    {
                        flag = true;
                    }
                    foreach (string current in autoBets.BetsSchemeDic.Keys)
                    {
                        autoBets.BetsSchemeDic[current].IsMNBets = flag;
                    }
                }
            }
            if (this.Ckb_ZTYLHT.Checked)
            {
                autoBets.ZTYLHTMoney = this.Txt_ZTYLHT.Text;
            }
            if (this.Ckb_ZTCJHT.Checked)
            {
                // ZTCJHTMoney comes from expectTextBox and FNZJHTMoney from balanceTextBox.
                autoBets.ZTCJHTMoney = this.expectTextBox.Text;
            }
            if (this.Ckb_FNZJHT.Checked)
            {
                autoBets.FNZJHTMoney = this.balanceTextBox.Text;
            }
            if (this.Ckb_SLTT.Checked)
            {
                // SplitToDoubleList turns text such as "100;200" into a list. Text it cannot parse
                // throws, which becomes a setting error.
                try
                {
                    autoBets.SLTTMoneyList = AppHelper.SplitToDoubleList(this.Txt_SLTT.Text, ";");
                }
                catch
                {
                    autoBets.ErrorState = "刷量停投设置错误！";
                    return false;
                }
            }
            if (this.Ckb_MTTZExpect.Checked)
            {
                autoBets.MTTZTimeString = this.Dtp_MTTZTime.Value.ToShortTimeString();
                autoBets.MTTZExpect = System.Convert.ToInt32(this.Nm_MTTZExpect.Value);
            }
            if (this.Ckb_GBQKCK.Checked)
            {
                try
                {
                    autoBets.GBQKCKMoneyList = AppHelper.SplitToDoubleList(this.Txt_GBQKCK.Text, ";");
                }
                catch
                {
                    autoBets.ErrorState = "关闭清空重开设置错误！";
                    return false;
                }
            }
            autoBets.LHBT = this.Ckb_LHBT.Checked;
            if (Ckb_DFNYLHT.Checked)
            {
                autoBets.DFNYLHTMoney = Txt_DFNYLHT.Text;
            }
            if (Ckb_DQYLHT.Checked)
            {
                try
                {
                    autoBets.DQYLHTMoneyList = AppHelper.SplitToDoubleList(this.Txt_DQYLHT.Text, ";");
                }
                catch
                {
                    autoBets.ErrorState = "单期盈亏回头设置错误！";
                    return false;
                }
            }
            autoBets.BDHT = this.Ckb_BDHT.Checked;
            autoBets.BDQKCK = this.Ckb_BDQKCK.Checked;
            autoBets.YLStopBets = this.Txt_YLStopBets.Text;
            autoBets.KSStopBets = this.Txt_KSStopBets.Text;
            autoBets.YKZS = ConfigurationStatus.BetsYKZS.AppGain;
            // result is always true at this point, so IsBetsTime is set to true whenever this
            // method gets this far.
            bool result = true;
            DateTime now = DateTime.Now;
            // EndTime holds a time of day, which parses as that time today. Once now has passed it
            // and EndType is AddFN, IsStopAddFN is set, but the method still succeeds.
            if (autoBets.EndTime != "")
            {
                DateTime dateTime = System.DateTime.Parse(autoBets.EndTime);
                if (now >= dateTime && autoBets.EndType == ConfigurationStatus.StopBetsType.AddFN)
                {
                    autoBets.IsStopAddFN = true;
                }
            }
            autoBets.IsBetsTime = result;
            // FirstLoad is cleared only on success, so every earlier return leaves it set and the
            // IsMNBets step runs again next time.
            autoBets.FirstLoad = false;
            return result;
        }
    }
}
