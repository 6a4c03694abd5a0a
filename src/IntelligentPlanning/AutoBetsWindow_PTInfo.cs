/*
 * Handles the platform side of the auto-betting window. It saves login-count keys to the registry
 * and works out the stake for one currency unit. Each planned bet passes a chain of limit checks
 * before it goes to the prize service, and draw results can be looked up by expect. It also sums
 * gain per expect into a shared dictionary shown in a separate form, builds unique default scheme
 * names, and asks for a password on encrypted schemes. Nearly all state lives in AppState, so each
 * login-count list must be loaded with its Set...Info method before Set...Data adds keys and
 * Save... writes them back.
 */
using static IntelligentPlanning.ConfigurationStatus;
using Models;
using IntelligentPlanning.Models;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using WebLog;


namespace IntelligentPlanning
{
    public partial class AutoBetsWindow : Form
    {
        /// <summary>
        /// 切换下一条线路
        /// </summary>
        /// <param name="pSwitch">true:线路切换,false:重新登录</param>
        public void SwitchNextLine(bool pSwitch, string pName = "")
        {
            // While a login is already running, this returns at once, so neither a line switch nor
            // a second login starts.
            if (AppState.PrizeService.IsLoginRun) return;
            // With pSwitch false the prize service keeps its current line and only the login is
            // repeated.
            if (pSwitch) AppState.PrizeService.SwitchNextLine();
            LoginPlatform();
        }
        /// <summary>
        /// The registry key is cleared first, so afterwards it holds exactly the entries in the
        /// list. Each entry is written as both value name and data, so equal entries collapse into
        /// one.
        /// </summary>
        public void SavePTLoginCountInfo()
        {
            string path = ConfigPath + @"\PTLoginCount";
            AppHelper.ClearRegistryKey(path);
            foreach (string item in AppState.PTLoginCountList)
            {
                AppHelper.WriteRegistryValue(path, item, item);
            }
        }
        public void SetPTLoginCountInfo()
        {
            string path = ConfigPath + @"\PTLoginCount";
            // Clearing before reading makes this a replace, not an append, so calling it twice
            // does not double the entries.
            AppState.PTLoginCountList.Clear();
            AppHelper.ReadRegistryValues(path, ref AppState.PTLoginCountList);
        }
        public void SetPTLoginCountData()
        {
            // For app "A", platform "P" and PTID "7" the key is "A-P-7". The Contains check keeps
            // each account listed only once.
            string key = AppState.AccountData.AppName + "-" + AppState.PrizeService.PTName + "-" + AppState.AccountData.PTID;
            if (!AppState.PTLoginCountList.Contains(key)) AppState.PTLoginCountList.Add(key);
            RandomHelper.RecordUserID(AppState.PrizeService.UserID);
            SetLotteryLoginCountData();
        }

        public void SaveLotteryLoginCountInfo()
        {
            string path = ConfigPath + @"\LotteryLoginCount";
            AppHelper.ClearRegistryKey(path);
            foreach (string item in AppState.LotteryLoginCountList)
            {
                AppHelper.WriteRegistryValue(path, item, item);
            }
        }
        public void SetLotteryLoginCountInfo()
        {
            string path = ConfigPath + @"\LotteryLoginCount";
            AppState.LotteryLoginCountList.Clear();
            AppHelper.ReadRegistryValues(path, ref AppState.LotteryLoginCountList);
        }
        public void SetLotteryLoginCountData()
        {
            string lotteryName = AppState.ConfigurationState.Lottery.Name;
            // Adding the lottery name means the same account is counted separately for each
            // lottery.
            string key = AppState.AccountData.AppName + "-" + AppState.PrizeService.PTName + "-" + lotteryName + "-" + AppState.AccountData.PTID;
            if (!AppState.LotteryLoginCountList.Contains(key)) AppState.LotteryLoginCountList.Add(key);
        }
        /// <summary>
        /// The base stake is 2 for Yuan and drops by a factor of ten per smaller unit: Jiao 0.2,
        /// Fen 0.02, Li 0.002, Hao 0.0002. Any other unit gives 0.
        /// </summary>
        public decimal GetBetMoney(SCUnitType pUnitType)
        {
            decimal result = 0.0m;

            switch (pUnitType)
            {
                case SCUnitType.Yuan:
                    result = 2.0m;
                    break;
                case SCUnitType.Jiao:
                    result = 0.2m;
                    break;
                case SCUnitType.Fen:
                    result = 0.02m;
                    break;
                case SCUnitType.Li:
                    result = 0.002m;
                    break;
                case SCUnitType.Hao:
                    result = 0.0002m;
                    break;
                default:
                    break;
            }

            // If the prize service reports IsBetsMoney1 for this unit, the stake is halved, so
            // Jiao becomes 0.1.
            if (AppState.PrizeService.IsBetsMoney1(pUnitType)) result = result / 2.0m;

            // The stake is multiplied by the settle currency's exchange rate. For example, rate
            // 0.5 turns a Yuan stake of 2 into 1.
            return result * GetSettleCurrencyRate();
        }
        /// <summary>
        /// The settle currency's exchange rate, by which a stake and the prize it wins are
        /// multiplied when Biaoshi differs from the listed identifier and balance-type selection
        /// is on; else 1.
        /// </summary>
        public decimal GetSettleCurrencyRate()
        {
            if (!AppInfo.Biaoshi.Equals("VELTERIX"))
            {
                if (AppInfo.IsSelectBalanceType)
                {
                    decimal _SettleCurrencyRate0 = AppStatus.CurrencyExchangeRate[AppStatus.SettleCurrencyType];
                    return _SettleCurrencyRate0;
                }
            }

            return 1.0m;
        }
        /// <summary>
        /// Runs three validations in order and stops at the first failure. Each one writes its
        /// reason into pBets.ErrorState by ref, so a caller that gets false can read the message
        /// there.
        /// </summary>
        public bool SetBetsSchemeInfo(ConfigurationStatus.AutoBets pBets,BetsScheme pBetsInfo)
        {
            if (!BuildTimesScheme(pBetsInfo, ref pBets.ErrorState)) return false;

            if (!ValidateTimesJumps(pBetsInfo, ref pBets.ErrorState)) return false;

            if (!pBetsInfo.SchemeInfo.FNBaseInfo.CheckCount(pBetsInfo, ref pBets.ErrorState)) return false;

            return true;
        }

        /// <summary>
        /// Gates one plan through a series of checks: the stop flag, a pending same-key plan, the
        /// daily expect limit, stop-gain, stop-loss, volume stops, the cumulative stake cap and the
        /// expect timeout. Only after that does it place the bet. Simulated and combined bets
        /// return true without calling BetsMain.
        /// </summary>
        public bool TryPlaceBet(ConfigurationStatus.AutoBets pBets, ConfigurationStatus.SCPlan plan, ConfigurationStatus.BetsScheme pScheme)
        {            
            if (AppState.PrizeService.IsStopBets) return false;
            bool _CurrencyRate0;
            string _Message0;
            // In Normal mode, a waiting plan with numbers and the same BetsKey means the bet is
            // already in place. The scheme is marked IsBetsYes and true is returned without
            // betting again.
            if (pBets.ShareBetsInfo.BetsTypeInfo == ConfigurationStatus.BetsType.Normal)
            {
                for (int i = pBets.PlanList.Count - 1; i >= 0; i--)
                {
                    ConfigurationStatus.SCPlan plan0 = pBets.PlanList[i];
                    if (!plan0.CheckPlanIsWait()) continue;
                    if (plan0.NumberList.Count <= 0) continue;
                    if (plan0.BetsKey != plan.BetsKey) continue;
                    pScheme.IsBetsYes = true;
                    return true;                    
                }

            }
            // A limit of -1 turns this off. With a limit of 3 and three expects already stored for
            // the upload date, a new expect is refused. An expect already in that day's list still
            // passes.
            if (pBets.DailyExpectLimit != -1)
            {
                string _UploadDate0 = plan.UploadTime.ToString("yyyy-MM-dd");
                if (pBets.MTTZExpectDic.ContainsKey(_UploadDate0))
                {
                    List<string> _ExpectList0 = pBets.MTTZExpectDic[_UploadDate0];
                    if (_ExpectList0.Count >= pBets.DailyExpectLimit && !_ExpectList0.Contains(plan.CurrentExpect))
                    {
                        pBets.ErrorState = String.Format("今天的投注期数已达到【{0}】期", pBets.DailyExpectLimit);
                        return false;
                    }
                }
            }
            // The plan's IsMNBets flag is passed to each Gain call below.
            _CurrencyRate0 = plan.IsMNBets;
            // An empty StopGainMoney turns this check off. Because gain must also be non-negative,
            // a gain of 120 against a limit of 100 stops betting, and a limit of 0 stops at any
            // non-negative gain.
            if (pBets.StopGainMoney != "")
            {
                double _WinMoney0 = pBets.Gain(_CurrencyRate0);
                double _ZYZDMoney0 = Convert.ToDouble(pBets.StopGainMoney);
                if (_WinMoney0 >= 0 && _WinMoney0 >= _ZYZDMoney0)
                {
                    pBets.ErrorState = "目前总盈利不在设定的投注范围内";
                    return false;
                }
            }
            
            // A gain of -80 against a loss limit of 50 stops betting, because 80 >= 50. A positive
            // gain never triggers this check.
            if (pBets.StopLossMoney != "")
            {
                double _LoseMoney0 = pBets.Gain(_CurrencyRate0);
                double _ZYSDMoney0 = Convert.ToDouble(pBets.StopLossMoney);
                if (_LoseMoney0 < 0 && Math.Abs(_LoseMoney0) >= _ZYSDMoney0)
                {
                    pBets.ErrorState = "目前总亏损不在设定的投注范围内";
                    return false;
                }
            }



            // The sign of each entry picks the condition. A positive m stops betting once gain is
            // positive and BetsTimes reaches m. A negative m does the same when gain is negative.
            // For example, m = -20 with gain -5 and BetsTimes 20 stops. Entries of zero are
            // ignored.
            if (pBets.SLTTMoneyList.Count > 0)
            {
                double _DSMoney0 = pBets.Gain(_CurrencyRate0);
                foreach (double mv1 in pBets.SLTTMoneyList)
                {
                    double m = mv1;
                    if (m > 0)
                    {
                        if (_DSMoney0 > 0 && pBets.BetsTimes >= Math.Abs(m))
                        {
                            pBets.ErrorState = "已达盈利刷量停投条件";
                            return false;
                        }
                    }
                    else if (m < 0)
                    {
                        if (_DSMoney0 < 0 && pBets.BetsTimes >= Math.Abs(m))
                        {
                            pBets.ErrorState = "已达亏损刷量停投条件";
                            return false;
                        }
                    }
                }
            }
            // LimitTotal uses MaxBetsMoney and LimitScheme uses FNDSMaxBetsMoney. With 900 already
            // staked, a plan of 100 and a cap of 1000, the sum 1000 >= 1000 is refused, so the cap
            // itself is never reached. An empty cap turns the check off.
            if (pBets.ShareBetsInfo.BetsTypeInfo == ConfigurationStatus.BetsType.LimitTotal || pBets.ShareBetsInfo.BetsTypeInfo == ConfigurationStatus.BetsType.LimitScheme)
            {
                double _Money0 = Convert.ToDouble(plan.AutoTotalMoney("0", true));
                string _Money1 = pBets.ShareBetsInfo.BetsTypeInfo == ConfigurationStatus.BetsType.LimitTotal ? pBets.ShareBetsInfo.MaxBetsMoney : pBets.ShareBetsInfo.FNDSMaxBetsMoney;
                if (_Money1 != "")
                {
                    double _MaxMoney0 = Convert.ToDouble(_Money1);
                    double _TotalMoney0 = pBets.ShareBetsInfo.CurrentBetsMoney + _Money0;
                    if (_TotalMoney0 >= _MaxMoney0)
                    {
                        pBets.ErrorState = String.Format("目前累计投注金额即将大于上限【{0}】", _MaxMoney0);
                        return false;
                    }
                }
            }
            _Message0 = plan.CurrentExpect;
            if (!AppState.IgnoreExpectTimeout && !AppState.IsSimulationMode)
            {
                // Expects are compared as strings, which matches draw order only for equal-length
                // values such as "0981" before "0982". The check is skipped when the service's
                // expect is empty, IgnoreExpectTimeout is set or a simulation replays old draws.
                if (AppState.PrizeService.Expect != "" && string.Compare(_Message0, AppState.PrizeService.Expect) < 0)
                {
                    pBets.ErrorState = _Message0 + "期投注时间已过";
                    return false;
                }
            }
            // A simulated bet ends here with a success state and never reaches the platform.
            if (plan.IsMNBets)
            {
                pBets.PTState = "投注成功";
                return true;
            }

            // A combined bet reports success at this point without calling BetsMain.
            if (pBets.IsCombinaBets) return true;

            // Returns false while another waiting plan with the same key is on a different expect
            // that is not in its expect record list. ErrorState is left unchanged in that case.
            if (pBets.PlanList.Exists((ConfigurationStatus.SCPlan tp) => !tp.LastExpect.Equals(plan.CurrentExpect) && !tp.expectRecordList.Contains(plan.CurrentExpect) && tp.BetsKey == plan.BetsKey && tp.CheckPlanIsWait())) return false;

            // BetsMain fills pBets.PTState by ref with the platform response, and the failure
            // message is built from that text.
            if (!AppState.PrizeService.BetsMain(plan, ref pBets.PTState))
            {                
                _Message0 = "方案【" + plan.FNName + "】第" + plan.CurrentExpect + "期投注失败 (" + AppState.PrizeService.PassResponseText(pBets.PTState) + ")";
                // The error is added only if the same message is not already listed, so repeated
                // failures for one plan and expect are logged once.
                if(AppStatus.ErrorMessage.Select(t => t.Message).Contains(_Message0) == false)
                {
                    AppStatus.AddErrorMessage(new ExecutionHistory { Type = "自动投注", Message = _Message0 });
                    this.Invoke(new EventHandler((a, s) =>
                    {
                        AppHelper.SetGridRowCount(egv_ExecutionHistory, AppStatus.ErrorMessage.Count());
                    }));
                }

                return false;
            }
            else
            {
                // On success a comma-separated summary is logged. Money is plan.Money times
                // Number, so 2 × 5 gives 10.
                string _FN = "FnName:" + plan.FNName + ",LotteryName:" + plan.LotteryName + ",PlayName:" + plan.ViewPlay;
                //保存投注记录
                System.Text.StringBuilder _SaveInfoStr = new System.Text.StringBuilder(_FN).Append(",Expect:" + plan.CurrentExpect + ",BetTime:" + plan.UploadTime.ToString("HH:mm:ss") + ",Cycle:" + plan.Cycle + ",Money:" + plan.Money * plan.Number + ",WinCount:" + plan.WinCount + ",LoseCount:" + plan.LoseCount);
                WebLogAgent.Info(_SaveInfoStr.ToString());                
                return true;
            }
        }
        /// <summary>
        /// Scans from the start and returns the first record with a matching expect, or null if
        /// none matches. The list defaults to AppState.OpenDataList.
        /// </summary>
        public OpenData GetOpenDataByExpect(string pExpect, List<OpenData> pDataList = null)
        {
            OpenData _OpenData0 = null;
            if (pDataList == null) pDataList = AppState.OpenDataList;
            for (int i = 0; i < pDataList.Count; i++)
            {
                OpenData _OpenData1 = pDataList[i];
                if (_OpenData1.Expect == pExpect)
                {
                    _OpenData0 = _OpenData1;
                    break;
                }
            }
            return _OpenData0;
        }
        /// <summary>
        /// Returns true when the record for pExpect has the same Code as the record right after it.
        /// The loop stops before the last record, so a match only on the last element yields false.
        /// Any exception also yields false, as does the feature being off.
        /// </summary>
        public bool CheckTXFFCIsCH(string pExpect, List<OpenData> pDataList = null)
        {
            if (!CheckNeedTXFFCIsCH()) return false;
            bool k = false;
            try
            {
                if (pDataList == null) pDataList = AppState.OpenDataList;
                for (int i = 0; i < pDataList.Count - 1; i++)
                {
                    OpenData _OpenData0 = pDataList[i];
                    if (_OpenData0.Expect == pExpect)
                    {
                        OpenData _OpenData1 = pDataList[i + 1];
                        k = _OpenData0.Code == _OpenData1.Code;
                        break;
                    }
                }
            }
            catch
            {
            }
            return k;
        }
        public bool CheckNeedTXFFCIsCH()
        {
            try
            {
                // Only the two listed lottery types with CheckTXFFCRepeat set return true. An
                // exception while reading the configuration counts as false.
                if (AppState.ConfigurationState.Lottery.Type == LotteryType.TXFFC || AppState.ConfigurationState.Lottery.Type == LotteryType.LSWJSOTXFFC)
                {
                    if (AppState.CheckTXFFCRepeat) return true;
                }
            }
            catch { }
            return false;
        }
        /// <summary>
        /// Returns the first matching index, or -1 when no record has the expect.
        /// </summary>
        public int GetOpenDataIndexByExpect(string pExpect, List<OpenData> pDataList = null)
        {
            int _Index0 = -1;
            if (pDataList == null) pDataList = AppState.OpenDataList;
            for (int i = 0; i < pDataList.Count; i++)
            {
                if (pDataList[i].Expect == pExpect)
                {
                    _Index0 = i;
                    break;
                }
            }
            return _Index0;
        }
        /// <summary>
        /// An automatic refresh is skipped while the form is closed, but a manual one opens it. The
        /// dictionary is rebuilt from scratch, skipping null and waiting plans. The first plan for
        /// an expect sets TotalGain and TotalMoney; later ones only add Gain, Money and one to
        /// FNCount. Two plans on expect "101" with gains 5 and -3 give Gain 2 and FNCount 2.
        /// </summary>
        public void RefreshQSGain(bool pAutoRefresh)
        {
            bool v = pAutoRefresh && AppState.QSGainForm == null;
            if (v) return;
            ConfigurationStatus.AutoBets _Bets0 = GetOrCreateAutoBets("");
            List<ConfigurationStatus.SCPlan> _PlanList0 = _Bets0.PlanViewList;
            AppState.QSGainDic.Clear();
            bool _IsMNDai0 = AppState.IsMNDai;
            for (int i = 0; i < _PlanList0.Count; i++)
            {
                ConfigurationStatus.SCPlan _Plan0 = _PlanList0[i];
                if (_Plan0.IsNull) continue;
                if (_Plan0.CheckPlanIsWait()) continue;
                string _Expect0 = _Plan0.CurrentExpect;
                double _Gain0 = _Bets0.PlanGain(_IsMNDai0, _Plan0);
                double _Money0 = _Bets0.PlanMoney(_IsMNDai0, _Plan0);
                if (!AppState.QSGainDic.ContainsKey(_Expect0))
                {
                    ConfigurationStatus.QSGain _QSGain0 = new ConfigurationStatus.QSGain();
                    AppState.QSGainDic[_Expect0] = _QSGain0;
                    _QSGain0.TotalGain = _Plan0.GetTotalFNGain(_IsMNDai0);
                    _QSGain0.TotalMoney = _Plan0.GetTotalFNMoney(_IsMNDai0);
                    _QSGain0.Gain = _Gain0;
                    _QSGain0.Money = _Money0;
                    _QSGain0.FNCount = 1;
                }
                else
                {
                    ConfigurationStatus.QSGain _QSGain0 = AppState.QSGainDic[_Expect0];
                    _QSGain0.Gain += _Gain0;
                    _QSGain0.Money += _Money0;
                    _QSGain0.FNCount += 1;
                }
            }
            // The first call creates and shows the form. Later calls refresh it, and a manual
            // refresh also brings it to the front.
            if (AppState.QSGainForm == null)
            {
                AppState.QSGainForm = new FrmQSGain();
                AppState.QSGainForm.Show();
            }
            else
            {
                AppState.QSGainForm.RefreshAllData(pAutoRefresh);
                if (!pAutoRefresh) AppState.QSGainForm.Activate();
            }
        }
        public void GetZTTimesInfo()
        {
            // -1 is stored when the checkbox is off.
            AppState.ZTTimes = Ckb_ZTTimes.Checked ? Convert.ToInt32(Nm_ZTTimes.Value) : -1;
            AppState.ZTTimesType = Cbb_ZTTimes.SelectedIndex;
        }
        /// <summary>
        /// Tries "方案1", "方案2" and so on, returning the first name not in TJFNList. A list holding
        /// 方案1 and 方案3 gives 方案2.
        /// </summary>
        public string GetDefultSchemeName()
        {
            string fn = "";
            int num = 1;
            while (true)
            {
                fn = string.Format("方案{0}", num);
                if (!AppState.TJFNList.Contains(fn))
                {
                    break;
                }
                num++;
            }
            return fn;
        }
        public string GetSelectLSFN()
        {
            return Cbb_LSFN.Text;
        }
        public string GetSelectTJFN()
        {
            return Cbb_TJFN.Text;
        }
        /// <summary>
        /// Uses the same numbering as GetDefultSchemeName but checks against BTFNList.
        /// </summary>
        public string GetDefultBTFNName()
        {
            string fn = "";
            int num = 1;
            while (true)
            {
                fn = string.Format("方案{0}", num);
                if (!AppState.BTFNList.Contains(fn))
                {
                    break;
                }
                num++;
            }
            return fn;
        }
        /// <summary>
        /// Keeps asking until the name is unused, and returns "" if the input is empty. A new name
        /// is added to BTFNList with an empty GJBTScheme, and the grid is refreshed.
        /// </summary>
        public string CreateBTFNScheme()
        {
            string _FNName0 = "";
            while (true)
            {
                _FNName0 = AppHelper.ShowInputBox("请输入方案的名称", GetDefultBTFNName(), "", false, "");
                if (_FNName0 == "")
                {
                    return "";
                }
                if (!AppState.BTFNList.Contains(_FNName0))
                {
                    break;
                }
                AppHelper.ShowMessage("方案名【" + _FNName0 + "】已存在，请重新输入？", true, MessageBoxIcon.Asterisk, "");
            }
            AppState.BTFNList.Add(_FNName0);
            AppState.BTFNSchemeDic[_FNName0] = new ConfigurationStatus.GJBTScheme(null, false, false, "", "");
            RefreshBTFNMainGrid(true, true);
            return _FNName0;
        }
        /// <summary>
        /// Returns the smallest positive id not in the list, so {1, 2, 4} gives 3.
        /// </summary>
        public int GetDefultTimesID(List<int> pIDList)
        {
            int id = 1;
            for (; pIDList.Contains(id); id++)
            {
            }
            return id;
        }
        /// <summary>
        /// Switches to the tab, selects the grid row whose first column equals pValue, then calls
        /// the click handler with null arguments so that row's details load.
        /// </summary>
        public void QHBTFN(string pValue)
        {
            this.SetTabSelected(Tap_BTFN.Tag.ToString(), true, true);
            AppHelper.SelectTabPageByText(Tab_Main, Tap_BTFN.Text);
            AppHelper.SelectGridRowByValue(Egv_BTFNMain, pValue, 0);
            this.Egv_BTFNMain_CellMouseClick(null, null);
        }
        /// <summary>
        /// Returns true when access must be blocked. An unencrypted scheme returns false at once.
        /// The expected password is FNEncryptKey with each fixed marker replaced by FNEncryptSuffix
        /// stripped of that marker. A wrong entry blocks with a message, an empty entry blocks
        /// silently, and a correct one sets IsInputPW and returns false.
        /// </summary>
        public bool CheckFNEncrypt(ConfigurationStatus.Scheme pInfo)
        {
            if (pInfo.IsViewFNEncrypt)
            {
                string _Message0 = "方案已经加密，请输入密码";
                string _PassWord0 = AppHelper.ShowInputBox(_Message0, "", "", true, "");
                if (_PassWord0 != AppState.AccountData.Configuration.FNEncryptKey.Replace("CXG", AppState.FNEncryptSuffix.Replace("CXG", "")))
                {
                    if (_PassWord0 != "")
                        AppHelper.ShowMessage("密码不正确！", true, MessageBoxIcon.Asterisk, "");
                    return true;
                }
                pInfo.IsInputPW = true;
            }
            return false;
        }

        /// <summary>
        /// When disposing, components2 is disposed before the base form cleans up.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components2 != null)
            {
                this.components2.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
