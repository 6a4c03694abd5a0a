/*
 * Applies per-app-type startup flags, saves and restores the form's settings and platform
 * credentials in the registry, and turns downloaded draw strings into the shared open-data list
 * behind the result display, the expect-range selectors and each betting pass. SetControlInfoByReg
 * must run before any save or credential call, because it builds ConfigPath and the two control
 * lists those calls read. RefreshData hands the raw strings to LoadDataList, which parses them
 * into AppState.OpenDataList. When the platform is logged in, LoadDataList then runs
 * FilterOpenData, RefreshNewData and RefreshMNYZControl in that order. RefreshData then runs
 * auto-betting, resets per-plan bet state and refreshes plan status. Most state passes between
 * these methods through static AppState and AppStatus rather than through parameters or return
 * values.
 */
using IntelligentPlanning.Models;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.Logging;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Drawing;
using System.Linq;
using System.Management;
using System.Net.NetworkInformation;
using System.Runtime.Serialization.Json;
using System.Security.Cryptography;
using System.Windows.Forms;

namespace IntelligentPlanning
{
    public partial class AutoBetsWindow : Form
    {
        /// <summary>
        /// Sets process-wide flags from the account configuration and the current app type. It
        /// writes only to AppState and the account configuration and touches no controls. NRLM,
        /// YDGJ, BNGJ, BMGJ, YFENG and DPCGJ appear in both lists below, so those types get both
        /// effects.
        /// </summary>
        public void AppConfig()
        {
            // QuickOpen, or any listed app type, clears StartupCheck. For every other type
            // StartupCheck keeps whatever value it already had, because nothing in this method
            // sets it to true.
            if (AppState.AccountData.Configuration.QuickOpen
                || AppState.CurrentAppType == ConfigurationStatus.AppType.CXGGJ
                || AppState.CurrentAppType == ConfigurationStatus.AppType.YFENG
                || AppState.CurrentAppType == ConfigurationStatus.AppType.DPCGJ
                || AppState.CurrentAppType == ConfigurationStatus.AppType.BNGJ
                || AppState.CurrentAppType == ConfigurationStatus.AppType.BMGJ
                || AppState.CurrentAppType == ConfigurationStatus.AppType.QQTGJ
                || AppState.CurrentAppType == ConfigurationStatus.AppType.NBGJ
                || AppState.CurrentAppType == ConfigurationStatus.AppType.YSENGJ
                || AppState.CurrentAppType == ConfigurationStatus.AppType.NRLM
                || AppState.CurrentAppType == ConfigurationStatus.AppType.YRYLGJ
                || AppState.CurrentAppType == ConfigurationStatus.AppType.TAGJ
                || AppState.CurrentAppType == ConfigurationStatus.AppType.YDGJ
                || AppState.CurrentAppType == ConfigurationStatus.AppType.BKCGJ
                || AppState.CurrentAppType == ConfigurationStatus.AppType.HZGJ
                || AppState.CurrentAppType == ConfigurationStatus.AppType.ZXGJ
                || AppState.CurrentAppType == ConfigurationStatus.AppType.UT8GJ
                || AppState.CurrentAppType == ConfigurationStatus.AppType.MZCGJ
                || AppState.CurrentAppType == ConfigurationStatus.AppType.DQGJ
                || AppState.CurrentAppType == ConfigurationStatus.AppType.FEICGJ
                || AppState.CurrentAppType == ConfigurationStatus.AppType.OEGJ
                || AppState.CurrentAppType == ConfigurationStatus.AppType.LMHGJ
                || AppState.CurrentAppType == ConfigurationStatus.AppType.HANYGJ
                || AppState.CurrentAppType == ConfigurationStatus.AppType.HUIY2GJ
                || AppState.CurrentAppType == ConfigurationStatus.AppType.CAIHGJ
                || AppState.CurrentAppType == ConfigurationStatus.AppType.SLTHGJ
                || AppState.CurrentAppType == ConfigurationStatus.AppType.LYSGJ
                || AppState.CurrentAppType == ConfigurationStatus.AppType.HENRGJ
                || AppState.CurrentAppType == ConfigurationStatus.AppType.RDYLGJ
                || AppState.CurrentAppType == ConfigurationStatus.AppType.FLCGJ
                || AppState.CurrentAppType == ConfigurationStatus.AppType.CAITTGJ
                || AppState.CurrentAppType == ConfigurationStatus.AppType.QJCGJ
                || AppState.CurrentAppType == ConfigurationStatus.AppType.BWTGJ
                || AppState.CurrentAppType == ConfigurationStatus.AppType.WHCGJ
                || AppState.CurrentAppType == ConfigurationStatus.AppType.ZYLGJ
                || AppState.CurrentAppType == ConfigurationStatus.AppType.CBLGJ
                || AppState.CurrentAppType == ConfigurationStatus.AppType.CLYLGJ
                || AppState.CurrentAppType == ConfigurationStatus.AppType.LDYLGJ
                || AppState.CurrentAppType == ConfigurationStatus.AppType.HKCGJ
                || AppState.CurrentAppType == ConfigurationStatus.AppType.SYYLGJ
                || AppState.CurrentAppType == ConfigurationStatus.AppType.MTYLGJ
                || AppState.CurrentAppType == ConfigurationStatus.AppType.DAZGJ
                || AppState.CurrentAppType == ConfigurationStatus.AppType.HDYLGJ
                || AppState.CurrentAppType == ConfigurationStatus.AppType.ALGJGJ
                || AppState.CurrentAppType == ConfigurationStatus.AppType.KYYLGJ
                || AppState.CurrentAppType == ConfigurationStatus.AppType.GJYLGJ
                || AppState.CurrentAppType == ConfigurationStatus.AppType.CTXGJ
                || AppState.CurrentAppType == ConfigurationStatus.AppType.KXYLGJ
                || AppState.CurrentAppType == ConfigurationStatus.AppType.JCXGJ
                || AppState.CurrentAppType == ConfigurationStatus.AppType.ZLJGJ
                || AppState.CurrentAppType == ConfigurationStatus.AppType.HCYLGJ
                || AppState.CurrentAppType == ConfigurationStatus.AppType.SSHCGJ
                || AppState.CurrentAppType == ConfigurationStatus.AppType.HCZXGJ
                || AppState.CurrentAppType == ConfigurationStatus.AppType.BHGJ
                || AppState.CurrentAppType == ConfigurationStatus.AppType.XDBGJ
                || AppState.CurrentAppType == ConfigurationStatus.AppType.DYGJ
                || AppState.CurrentAppType == ConfigurationStatus.AppType.HONDGJ
                || AppState.CurrentAppType == ConfigurationStatus.AppType.QFGJ
                || AppState.CurrentAppType == ConfigurationStatus.AppType.XINCGJ
                || AppState.CurrentAppType == ConfigurationStatus.AppType.CYYLGJ
                || AppState.CurrentAppType == ConfigurationStatus.AppType.BLGJ
                || AppState.CurrentAppType == ConfigurationStatus.AppType.WCGJ
                || AppState.CurrentAppType == ConfigurationStatus.AppType.XHHCGJ
                || AppState.CurrentAppType == ConfigurationStatus.AppType.MCGJ
                || AppState.CurrentAppType == ConfigurationStatus.AppType.YHSGGJ
                || AppState.CurrentAppType == ConfigurationStatus.AppType.QQGJ
                || AppState.CurrentAppType == ConfigurationStatus.AppType.XGLLGJ
                || AppState.CurrentAppType == ConfigurationStatus.AppType.HENDGJ
                || AppState.CurrentAppType == ConfigurationStatus.AppType.XTYLGJ
                || AppState.CurrentAppType == ConfigurationStatus.AppType.TYGJ
                || AppState.CurrentAppType == ConfigurationStatus.AppType.XWYLGJ
                || AppState.CurrentAppType == ConfigurationStatus.AppType.TIYUGJ
                || AppState.CurrentAppType == ConfigurationStatus.AppType.ZBYLGJ
                || AppState.CurrentAppType == ConfigurationStatus.AppType.FNYXGJ
                || AppState.CurrentAppType == ConfigurationStatus.AppType.QFZXGJ
                || AppState.CurrentAppType == ConfigurationStatus.AppType.ZBEIGJ
                || AppState.CurrentAppType == ConfigurationStatus.AppType.JXINGJ
                || AppState.CurrentAppType == ConfigurationStatus.AppType.XQYLGJ
                || AppState.CurrentAppType == ConfigurationStatus.AppType.JLGJ
                || AppState.CurrentAppType == ConfigurationStatus.AppType.VBYLGJ
                || AppState.CurrentAppType == ConfigurationStatus.AppType.DF2GJ
                || AppState.CurrentAppType == ConfigurationStatus.AppType.HTXGJ
                || AppState.CurrentAppType == ConfigurationStatus.AppType.FXYLGJ
                || AppState.CurrentAppType == ConfigurationStatus.AppType.NHMEIGJ
                || AppState.CurrentAppType == ConfigurationStatus.AppType.MSYLGJ
                || AppState.CurrentAppType == ConfigurationStatus.AppType.FCGJ
                || AppState.CurrentAppType == ConfigurationStatus.AppType.TTYGJ
                || AppState.CurrentAppType == ConfigurationStatus.AppType.GNYLGJ
                || AppState.CurrentAppType == ConfigurationStatus.AppType.BHYLGJ
                || AppState.CurrentAppType == ConfigurationStatus.AppType.JDYLGJ
                || AppState.CurrentAppType == ConfigurationStatus.AppType.CHYLGJ
                || AppState.CurrentAppType == ConfigurationStatus.AppType.BYYLGJ
                || AppState.CurrentAppType == ConfigurationStatus.AppType.HHYLGJ
                || AppState.CurrentAppType == ConfigurationStatus.AppType.JCZXGJ
                || AppState.CurrentAppType == ConfigurationStatus.AppType.GJUEGJ
                || AppState.CurrentAppType == ConfigurationStatus.AppType.ZDZXGJ
                || AppState.CurrentAppType == ConfigurationStatus.AppType.HYUNGJ
                || AppState.CurrentAppType == ConfigurationStatus.AppType.HMEIGJ
                || AppState.CurrentAppType == ConfigurationStatus.AppType.TAIYGJ
                || AppState.CurrentAppType == ConfigurationStatus.AppType.CXCPGJ
                || AppState.CurrentAppType == ConfigurationStatus.AppType.LYYLGJ
                || AppState.CurrentAppType == ConfigurationStatus.AppType.LINDGJ
                || AppState.CurrentAppType == ConfigurationStatus.AppType.XGANGJ
                || AppState.CurrentAppType == ConfigurationStatus.AppType.JBPGJ
                || AppState.CurrentAppType == ConfigurationStatus.AppType.JINDGJ
                || AppState.CurrentAppType == ConfigurationStatus.AppType.HCAIGJ
                || AppState.CurrentAppType == ConfigurationStatus.AppType.BLMGJ
                || AppState.CurrentAppType == ConfigurationStatus.AppType.YGYLGJ
                || AppState.CurrentAppType == ConfigurationStatus.AppType.EHZGJ
                || AppState.CurrentAppType == ConfigurationStatus.AppType.BMYXGJ
                || AppState.CurrentAppType == ConfigurationStatus.AppType.FHYLGJ
                || AppState.CurrentAppType == ConfigurationStatus.AppType.HMIGJ
                || AppState.CurrentAppType == ConfigurationStatus.AppType.MJYLGJ
                || AppState.CurrentAppType == ConfigurationStatus.AppType.WFYLGJ
                || AppState.CurrentAppType == ConfigurationStatus.AppType.SYAOGJ)
                AppState.StartupCheck = false;
            // ConfigLoaded is set unconditionally and before the early return below, so it is true
            // even for multi-platform builds and IsDL accounts.
            AppState.ConfigLoaded = true;
            // ExtendedMode is only ever turned on here, never back off. A type outside this list
            // keeps the flag's earlier value.
            if (AppState.CurrentAppType == ConfigurationStatus.AppType.CSCGJ
                || AppState.CurrentAppType == ConfigurationStatus.AppType.ZZJT
                || AppState.CurrentAppType == ConfigurationStatus.AppType.LHLM
                || AppState.CurrentAppType == ConfigurationStatus.AppType.NRLM
                || AppState.CurrentAppType == ConfigurationStatus.AppType.HRCP
                || AppState.CurrentAppType == ConfigurationStatus.AppType.MDLM
                || AppState.CurrentAppType == ConfigurationStatus.AppType.JDGJ
                || AppState.CurrentAppType == ConfigurationStatus.AppType.SIJIGJ
                || AppState.CurrentAppType == ConfigurationStatus.AppType.JCLM3
                || AppState.CurrentAppType == ConfigurationStatus.AppType.YDGJ
                || AppState.CurrentAppType == ConfigurationStatus.AppType.BNGJ
                || AppState.CurrentAppType == ConfigurationStatus.AppType.BMGJ
                || AppState.CurrentAppType == ConfigurationStatus.AppType.YFENG
                || AppState.CurrentAppType == ConfigurationStatus.AppType.DPCGJ)
                AppState.ExtendedMode = true;
            // The platform list is narrowed only for a single-platform build with a non-IsDL
            // account. In every other case PTNameList stays as configured.
            if (!AppState.IsSinglePlatform()
                || AppState.AccountData.IsDL)
                return;
            // Replaces the whole list with just LotteryPT, which discards any platform names
            // configured before.
            AppState.AccountData.Configuration.PTNameList = new List<string>()
                  {
                    AutoBetsWindow.LotteryPT
                  };
            // Each skip entry is removed by value. List.Remove drops only the first match and
            // ignores names that aren't present, so skipping LotteryPT itself leaves PTNameList
            // empty.
            if (AppState.AccountData.Configuration.SkipPTNameList.Count > 0)
            {
                foreach (string str in AppState.AccountData.Configuration.SkipPTNameList)
                    AppState.AccountData.Configuration.PTNameList.Remove(str);
            }
        }

        /// <summary>
        /// Restores the form from the registry and builds the state that SaveControlInfoByReg,
        /// SetPTInfoByReg and SavePTInfoByReg later depend on. The order matters: account and tab
        /// lists load first, then the saved control states and selections are applied, then
        /// defaults fill any gaps, and finally a few values are forced regardless of what was
        /// saved.
        /// </summary>
        public void SetControlInfoByReg()
        {
            // The path ends with the default window title up to its first capital V. For example, a
            // title "Tool V2.1" gives the segment "Tool ". The app tag, which replaces the title,
            // does not move where the settings are stored.
            this.ConfigPath = "software\\GARVERIA\\CXGGJ\\DlgConfig\\" + AppState.AppCnName + "\\" + this.LastSite.Split('V')[0];
            // These controls have their own value or check state saved and restored as a group
            // under ConfigPath. The form itself is included, and adding a control to this list is
            // enough to persist it.
            this.controlList1 = new List<Control>()
                  {
                    (Control) this,
                    (Control) this.Txt_KSStopBets,
                    (Control) this.Txt_YLStopBets,
                    (Control) this.Dtp_BetsBeginTime,
                    (Control) this.Dtp_BetsEndTime,
                    (Control) this.Ckb_MN1,
                    (Control) this.Ckb_MN2,
                    (Control) this.Ckb_MN3,
                    (Control) this.Ckb_MN4,
                    (Control) this.Txt_MN1,
                    (Control) this.Txt_MN2,
                    (Control) this.Txt_MN3,
                    (Control) this.Txt_MN4,
                    (Control) this.Ckb_PlaySound,
                    (Control) this.Ckb_LSBJ,
                    (Control) this.Rdb_LSBJType,
                    (Control) this.Rdb_LSBJExpect,
                    (Control) this.Nm_LSBJExpect,
                    (Control) this.Ckb_LSAutoRefresh,
                    (Control) this.Nm_BetsTime,
                    (Control) this.Txt_TJPrize,
                    (Control) this.Ckb_TJReset,
                    (Control) this.Ckb_TJTimeRange,
                    (Control) this.Dtp_TJTimeRange1,
                    (Control) this.Dtp_TJTimeRange2,
                    (Control) this.Nm_TJFindXS,
                    (Control) this.Ckb_PlanShowHide,
                    (Control) this.Ckb_BetsSort,
                    (Control) this.Ckb_RrfreshPT,
                    (Control) this.Ckb_Data,
                    (Control) this.Ckb_OpenHint,
                    (Control) this.Ckb_CloseMin,
                    (Control) this.Nm_BTFNEdit,
                    (Control) this.Ckb_BTFNEditSkip,
                    (Control) this.Ckb_FNLT,
                    (Control) this.Ckb_DQStopBets,
                    (Control) this.Ckb_SBStopBets,
                    (Control) this.Ckb_DeleteExpect,
                    (Control) this.Nm_DeleteExpect,
                    (Control) this.Rdb_ShareBets,
                    (Control) this.Rdb_CGBets,
                    (Control) this.Ckb_ZTTimes,
                    (Control) this.Nm_ZTTimes,
                    (Control) this.Ckb_ZTYLHT,
                    (Control) this.Txt_ZTYLHT,
                    (Control) this.Ckb_SLTT,
                    (Control) this.Txt_SLTT,
                    (Control) this.Ckb_FNZJHT,
                    (Control) this.balanceTextBox,
                    (Control) this.Ckb_GBQKCK,
                    (Control) this.Txt_GBQKCK,
                    (Control) this.Ckb_ZTCJHT,
                    (Control) this.expectTextBox,
                    (Control) this.Ckb_CombinaBets,
                    (Control) this.Nm_MTTZExpect,
                    (Control) this.Ckb_MTTZExpect,
                    (Control) this.Dtp_MTTZTime,
                    (Control) this.Ckb_SaveLog,
                    (Control) this.Tab_PlanListExTop,
                    (Control) this.Ckb_LHBT,
                    (Control) this.Ckb_DFNYLHT,
                    (Control) this.Ckb_DQYLHT,
                    (Control) this.Ckb_BDHT,
                    (Control) this.Txt_DFNYLHT,
                    (Control) this.Txt_DQYLHT,
                    (Control) this.Ckb_BQKJ,
                    (Control) this.Ckb_BDQKCK,
                    (Control) this.Ckb_MultiDevice,
                    (Control) this.rb_currency_rmb,
                    (Control) this.rb_currency_usd
                  };
            // These combo boxes persist their selected item through SaveSelectionState and
            // RestoreSelectionState. Their selection is applied by a separate call after the
            // controlList1 states.
            this.controlList2 = new List<Control>()
                  {
                    (Control) this.Cbb_Lottery,
                    (Control) this.Cbb_LSBJType,
                    (Control) this.Cbb_BetsEndType,
                    (Control) this.Cbb_TJPrize,
                    (Control) this.Cbb_BTFNEdit,
                    (Control) this.Cbb_ZTTimes,
                    (Control) this.Cbb_MNBets
                  };
            AppHelper.DisableFipsPolicy();
            // Platform accounts and the visible tab list are loaded before any saved state is
            // applied.
            this.ReloadPtAccounts("");
            this.LoadShowTapList();
            AppHelper.RestoreControlStates(this.controlList1, this.ConfigPath);
            // A fresh or cleared registry leaves both radios of a pair unchecked. The defaults
            // then become ordinary betting (Rdb_CGBets) and USD, so each pair always ends with one
            // option on.
            if (!this.Rdb_CGBets.Checked
                && !this.Rdb_ShareBets.Checked)
                this.Rdb_CGBets.Checked = true;
            if (!this.rb_currency_rmb.Checked
                && !this.rb_currency_usd.Checked)
                this.rb_currency_usd.Checked = true;
            AppHelper.RestoreSelectionState(this.controlList2, this.ConfigPath);
            this.SetPTLoginCountInfo();
            this.SetLotteryLoginCountInfo();
            // SelectedIndex -1 means no saved selection was restored. The first entry is used
            // instead, so code that reads Cbb_Lottery.Text, such as GetSelectLotteryID, gets a
            // listed name.
            if (this.Cbb_Lottery.SelectedIndex == -1)
                this.Cbb_Lottery.SelectedIndex = 0;
            if (this.Cbb_ZTTimes.SelectedIndex == -1)
                this.Cbb_ZTTimes.SelectedIndex = 0;
            // For YHGJ and YBGJ, restored values are overridden on every start: bet time becomes 2
            // and DQStopBets is turned off. YBGJ also forces the TXFFC lottery. User changes to
            // these settings are therefore not kept across restarts for these two types.
            if (AppState.CurrentAppType == ConfigurationStatus.AppType.YHGJ
                || AppState.CurrentAppType == ConfigurationStatus.AppType.YBGJ)
            {
                this.Nm_BetsTime.Value = new Decimal(2);
                this.Ckb_DQStopBets.Checked = false;
                if (AppState.CurrentAppType == ConfigurationStatus.AppType.YBGJ)
                    AppHelper.SelectComboBoxItem(this.Cbb_Lottery, AppState.ConfigurationState.LotteryDic["TXFFC"].Name);
            }
            // LSBJType is forced to index 4 after the restore. Although Cbb_LSBJType is in
            // controlList2, its saved selection never survives a restart. The history and
            // statistics date pickers are likewise reset to today.
            this.Cbb_LSBJType.SelectedIndex = 4;
            this.Dtp_LSDataRange.Value = DateTime.Now;
            // DateTime.Now is read once, so both ends of the statistics range get the identical
            // timestamp.
            DateTime now = DateTime.Now;
            this.Dtp_TJDataRange2.Value = now;
            this.Dtp_TJDataRange1.Value = now;
        }

        /// <summary>
        /// Writes every setting back under ConfigPath. It relies on SetControlInfoByReg having
        /// built ConfigPath and both control lists. Each child panel then saves its own state, and
        /// the method also writes the line settings, all schemes, the tab list and the login
        /// counts.
        /// </summary>
        public void SaveControlInfoByReg()
        {
            AppHelper.SaveControlStates(this.controlList1, this.ConfigPath);
            AppHelper.SaveSelectionState(this.controlList2, this.ConfigPath);
            // The login platform is saved by its text under the fixed value name PTNameValue, not
            // through controlList2, so it is stored as text rather than as an index.
            AppHelper.WriteRegistryValue(this.ConfigPath, "PTNameValue", this.Cbb_LoginPT.Text);
            this.BT_Main.SaveControlInfoByReg();
            this.TB_Main.SaveControlInfoByReg();
            this.HJFG_Main.SaveControlInfoByReg();
            this.TV_Main.SaveControlInfoByReg();
            this.SK_EX.SaveControlInfoByReg();
            this.SK_SX.SaveControlInfoByReg();
            this.FNPH_Main.SaveControlInfoByReg();
            this.SavePtLines();
            this.ExportAllSchemes("");
            this.SaveShowTapList();
            this.SavePTLoginCountInfo();
            this.SaveLotteryLoginCountInfo();
        }

        /// <summary>
        /// Loads the ID and password from value names formed by LastError plus the control name. A
        /// different LastError prefix therefore reads a different stored pair under the same
        /// ConfigPath. The password goes through UnprotectRegistryText before it reaches the text
        /// box.
        /// </summary>
        public void SetPTInfoByReg()
        {
            this.Txt_ID.Text = AppHelper.ReadRegistryString(this.ConfigPath, this.LastError + this.Txt_ID.Name, "");
            this.Txt_PW.Text = UnprotectRegistryText(AppHelper.ReadRegistryString(this.ConfigPath, this.LastError + this.Txt_PW.Name, ""));
        }

        /// <summary>
        /// Counterpart of SetPTInfoByReg, using the same value names. The ID is written as plain
        /// text and only the password is encrypted.
        /// </summary>
        public void SavePTInfoByReg()
        {
            AppHelper.WriteRegistryValue(this.ConfigPath, this.LastError + this.Txt_ID.Name, this.Txt_ID.Text);
            AppHelper.WriteRegistryValue(this.ConfigPath, this.LastError + this.Txt_PW.Name, ProtectRegistryText(this.Txt_PW.Text));
        }

        /// <summary>
        /// Encrypts with Windows DPAPI in CurrentUser scope and Base64-encodes the bytes so the
        /// result fits in a registry string. Only the same Windows user can decrypt it. Null or
        /// empty input is returned unchanged, so an empty password is stored as empty.
        /// </summary>
        private static string ProtectRegistryText(string value)
        {
            if (string.IsNullOrEmpty(value))
                return value;
            byte[] data = ProtectedData.Protect(System.Text.Encoding.UTF8.GetBytes(value), null, DataProtectionScope.CurrentUser);
            return Convert.ToBase64String(data);
        }

        /// <summary>
        /// Reverses ProtectRegistryText. If the stored text isn't valid Base64, or DPAPI can't
        /// decrypt it (for example, a value written in plain text or by another user), the stored
        /// text is returned as it is. A plain-text value therefore still loads, and SavePTInfoByReg
        /// encrypts it on the next save.
        /// </summary>
        private static string UnprotectRegistryText(string value)
        {
            if (string.IsNullOrEmpty(value))
                return value;
            try
            {
                byte[] data = ProtectedData.Unprotect(Convert.FromBase64String(value), null, DataProtectionScope.CurrentUser);
                return System.Text.Encoding.UTF8.GetString(data);
            }
            catch (FormatException)
            {
                return value;
            }
            catch (CryptographicException)
            {
                return value;
            }
        }

        /// <summary>
        /// Shows the current draw, taken from OpenDataList[0], in the header. It picks a panel
        /// layout by lottery group, then recomputes the next expect and the NextOpenTime countdown,
        /// marks the lottery as having server data, and updates the scrolling notice and the
        /// history grid size.
        /// </summary>
        public void RefreshNewData()
        {
            List<ConfigurationStatus.OpenData> pList = AppState.OpenDataList;
            // An empty list returns before any control is touched, so the header keeps showing the
            // previous draw.
            if (pList != null && pList.Count() == 0)
                return;
            // The PK6 panel is hidden up front and shown again only in the PK6 branch, so
            // switching to another lottery group doesn't leave it visible.
            this.Pnl_PK6OpenCode.Visible = false;
            ConfigurationStatus.OpenData openData = AppState.OpenDataList[0];
           Console.WriteLine("RefreshNewData "+JsonConvert.SerializeObject( AppState.OpenDataList));
            // An expect longer than 10 characters switches the label to an 8pt font of the same
            // family, so the long text fits.
            if (openData.Expect.Length > 10)
                this.Lbl_CurrentExpect.Font = new System.Drawing.Font(this.Lbl_CurrentExpect.Font.FontFamily, 8f);
            this.Lbl_CurrentExpect.Text = AppState.ConfigurationState.Lottery.Name + " 第 " + openData.Expect + " 期开奖号码";
            List<string> CodeList = openData.CodeList;
            // PK10 draws go to the small PK code control, which takes the whole CodeList instead
            // of filling five fixed labels.
            if (AppState.ConfigurationState.Lottery.Group == ConfigurationStatus.LotteryGroup.GPPK10)
            {
                this.currentCodePanel.Visible = false;
                this.Pnl_CurrentOpenCode.Visible = false;
                this.Pnl_CurrentCode2.Visible = true;
                this.PK_CodeSmall.LoadOpenData(CodeList);
            }
            else if (AppState.ConfigurationState.Lottery.Group == ConfigurationStatus.LotteryGroup.PK6)
            {
                this.currentCodePanel.Visible = false;
                this.Pnl_CurrentOpenCode.Visible = false;
                this.Pnl_CurrentCode2.Visible = false;
                this.Pnl_PK6OpenCode.Visible = true;
                this.PK6CodeSmall.LoadOpenData(CodeList);
            }
            else if (AppState.ConfigurationState.Lottery.Group == ConfigurationStatus.LotteryGroup.UpDown)
            {
                this.currentCodePanel.Visible = false;
                this.Pnl_CurrentCode2.Visible = false;
                this.Pnl_CurrentOpenCode.Visible = true;
                // An UpDown code is classified by the sign it contains. A code with '+' is
                // prefixed 上 and shown in green, one with '-' gets 下 in red, and anything else
                // gets 持 in black. For example, "+12" shows as "上+12".
                if (openData.Code.Contains("+"))
                {
                    this.lbl_currentOpenCode.Text = "上" + openData.Code;
                    this.lbl_currentOpenCode.ForeColor = Color.Green;
                }
                else if (openData.Code.Contains("-"))
                {
                    this.lbl_currentOpenCode.Text = "下" + openData.Code;
                    this.lbl_currentOpenCode.ForeColor = Color.Red;
                }
                else
                {
                    this.lbl_currentOpenCode.Text = "持" + openData.Code;
                    this.lbl_currentOpenCode.ForeColor = Color.Black;
                }
            }
            else if (AppState.ConfigurationState.Lottery.Group == ConfigurationStatus.LotteryGroup.GP3D)
            {
                // A 3D draw fills only labels 1 to 3 and hides labels 4 and 5, so CodeList must
                // hold at least three entries.
                this.currentCodePanel.Visible = true;
                this.Pnl_CurrentOpenCode.Visible = false;
                this.Pnl_CurrentCode2.Visible = false;
                this.Lbl_CurrentCode1.Text = CodeList[0];
                this.Lbl_CurrentCode2.Text = CodeList[1];
                this.Lbl_CurrentCode3.Text = CodeList[2];
                this.Lbl_CurrentCode4.Visible = false;
                this.Lbl_CurrentCode5.Visible = false;
            }
            else
            {
                // The default layout shows labels 4 and 5 again, in case the 3D branch hid them.
                // It reads five entries, so CodeList needs at least five.
                this.Lbl_CurrentCode4.Visible = true;
                this.Lbl_CurrentCode5.Visible = true;
                this.currentCodePanel.Visible = true;
                this.Pnl_CurrentOpenCode.Visible = false;
                this.Pnl_CurrentCode2.Visible = false;
                this.Lbl_CurrentCode1.Text = CodeList[0];
                this.Lbl_CurrentCode2.Text = CodeList[1];
                this.Lbl_CurrentCode3.Text = CodeList[2];
                this.Lbl_CurrentCode4.Text = CodeList[3];
                this.Lbl_CurrentCode5.Text = CodeList[4];
            }
            this.SetNextExpect(openData.Expect, true);
            this.ResetTime();
            AppState.ConfigurationState.Lottery.IsLoadServerData = true;
            // A non-empty warning message takes priority over the configured scroll text and is
            // shown in red. Otherwise the configured text uses the notice colour from AppState.
            if (!string.IsNullOrEmpty(AppStatus.WarnMessage))
            {
                this.Sct_Notice.ScrollText = AppStatus.WarnMessage;
                this.Sct_Notice.ForeColor = Color.Red;
            }
            else
            {
                this.Sct_Notice.ScrollText = AppState.AccountData.Configuration.ScrollText;
                this.Sct_Notice.ForeColor = AppState.GetNoticeColor();
            }
            // Sizes the execution-history grid to the number of entries in AppStatus.ErrorMessage,
            // so the grid follows that collection on every refresh.
            AppHelper.SetGridRowCount(egv_ExecutionHistory, AppStatus.ErrorMessage.Count());
        }

        /// <summary>
        /// Maps the lottery combo's display text to an ID through LotteryIdByName. The indexer
        /// throws KeyNotFoundException when the text isn't a known name.
        /// </summary>
        public string GetSelectLotteryID()
        {
            string key = this.Cbb_Lottery.Text;
            return AppState.LotteryIdByName[key];
        }

        /// <summary>
        /// Copies at most the first 120 draws into FilteredOpenDataList and sizes the data grid to
        /// match. For example, 300 draws give 120 rows and 45 draws give 45. The list is cleared
        /// and refilled in place, so anything holding a reference to it sees the new contents.
        /// </summary>
        public void FilterOpenData()
        {
            AppState.FilteredOpenDataList.Clear();
            int num = 120;
            if (120 > AppState.OpenDataList.Count)
                num = AppState.OpenDataList.Count;
            for (int index = 0; index < num; ++index)
                AppState.FilteredOpenDataList.Add(AppState.OpenDataList[index]);
            int count = AppState.FilteredOpenDataList.Count;
            AppHelper.SetGridRowCount(this.Egv_DataList, count);
        }


        /// <summary>
        /// Entry point for a new batch of draw strings. A silent load stops after parsing.
        /// Otherwise, with at least one draw, it can show a result balloon and then runs
        /// auto-betting and the refreshes below. Any exception is logged and not rethrown, so the
        /// caller continues.
        /// </summary>
        public void RefreshData(
          List<string> pList,
          ConfigurationStatus.LotteryType pLottery,
          int pDataCount)
        {
            try
            {
                this.LoadDataList(pList);
                if (!AppState.LoadingSilently && AppState.OpenDataList.Count > 0)
                {
                    if (this.Ckb_OpenHint.Checked)
                        this.ShowOpenCodeBalloon(this.GetOpenDataFirstExpect);
                    // ProcessAutoBets runs before LoadBetsTime. Betting on this draw therefore
                    // sees the per-plan share and follow state before LoadBetsTime clears it and
                    // re-arms running plans for the next round.
                    this.ProcessAutoBets();
                    this.LoadBetsTime();
                    // Calls the trend view's click handler with null arguments to reuse its
                    // refresh logic.
                    this.TV_Main.Tgv_TrendList_CellMouseClick(null, null);
                    this.RefreshPlanStatus(true);
                    this.RefreshQSGain(true);
                }
            }
            catch (Exception ex)
            {
                ErrorLogger.LogException(ex, "");
            }
        }

        /// <summary>
        /// Parses each non-empty string with ParseOpenData and drops any entry for which it returns
        /// null. OpenDataMap is cleared first and passed by ref, so after parsing it reflects only
        /// the new batch. The new list then replaces OpenDataList as a whole.
        /// </summary>
        public void LoadDataList(List<string> pList)
        {
            List<ConfigurationStatus.OpenData> ReturnList = new List<ConfigurationStatus.OpenData>();
            int count = pList.Count;
            AppState.OpenDataMap.Clear();
            for (int index = 0; index < count; ++index)
            {
                if (!(pList[index] == ""))
                {
                    string pValue = pList[index];
                    ConfigurationStatus.OpenData config = AppHelper.ParseOpenData(pValue, AppState.ConfigurationState.Lottery.ID, ref AppState.OpenDataMap);
                    if (config != null)
                        ReturnList.Add(config);
                }
            }
            AppState.OpenDataList = ReturnList;
            // The grid, header and expect selectors are refreshed only when there is data and the
            // platform login is active. Otherwise OpenDataList is updated but those controls keep
            // their previous contents.
            if (AppState.OpenDataList.Count > 0 && AppState.PrizeService.PTLoginStatus)
            {
                this.FilterOpenData();
                this.RefreshNewData();
                this.RefreshMNYZControl();
            }
            // The login checkbox is re-enabled only while no login is in progress.
            if (!AppState.LoginRunning)
                this.Ckb_Login.Enabled = true;
            this.Ckb_DownMore.Visible = this.Ckb_DownMore1.Visible =  AppState.AccountData.Configuration.DownMore;
            // DownloadingHistory and ImportingData are one-shot flags. Each reports its result
            // once, re-enables its button and clears itself. The reported last expect comes from
            // the final list entry, or is blank when nothing was parsed.
            if (AppState.DownloadingHistory)
            {
                this.Ckb_DownMore.Enabled = this.Ckb_DownMore1.Enabled = true;
                string pValue = AppState.OpenDataList.Count > 0 ? AppState.OpenDataList[AppState.OpenDataList.Count - 1].Expect : "";
                AppHelper.ShowMessage("下载历史开奖号码成功！\r\n最后一期的期号为【" + pValue + "】。", true, MessageBoxIcon.Asterisk, "");
                AppState.DownloadingHistory = false;
            }
            if (AppState.ImportingData)
            {
                this.Ckb_ImportCXG.Enabled = true;
                string pValue = AppState.OpenDataList.Count > 0 ? AppState.OpenDataList[AppState.OpenDataList.Count - 1].Expect : "";
                AppHelper.ShowMessage(string.Format("成功导入开奖数据【{0}】条！\r\n最后一期的期号为【{1}】。", AppState.OpenDataList.Count, pValue), true, MessageBoxIcon.Asterisk, "");
                AppState.ImportingData = false;
            }
        }

        /// <summary>
        /// Rebuilds ExpectIndexMap, which maps each expect to its list index, from the whole list.
        /// It also collects the first 9 expects for the end selector and the last 10 for the start
        /// selector. For example, 100 draws put indexes 0 to 8 into list 2 and indexes 90 to 99
        /// into list 1.
        /// </summary>
        public void RefreshMNYZControl()
        {
            List<string> stringList1 = new List<string>();
            List<string> stringList2 = new List<string>();
            AppState.ExpectIndexMap.Clear();
            for (int index = 0; index < AppState.OpenDataList.Count; ++index)
            {
                ConfigurationStatus.OpenData openData = AppState.OpenDataList[index];
                string expect = openData.Expect;
                if (index < 9)
                    stringList2.Add(expect);
                if (index >= AppState.OpenDataList.Count - 10)
                    stringList1.Add(expect);
                AppState.ExpectIndexMap[expect] = index;
            }
            // A silent load stops once the map is rebuilt and leaves both combo boxes as they
            // were.
            if (AppState.LoadingSilently)
                return;
            bool pTRefresh = false;
            // After the reverse below, the start selector's first item is the last list entry. If
            // that item differs from the current last entry, the data has changed and both
            // selectors are rebound.
            if (this.Cbb_MNYZExpect1.Items.Count != 0 && this.Cbb_MNYZExpect1.Items[0].ToString() != AppState.OpenDataList[AppState.OpenDataList.Count - 1].Expect)
                pTRefresh = true;
            if (pTRefresh || this.Cbb_MNYZExpect1.Items.Count == 0 || this.Cbb_MNYZExpect2.Items.Count == 0)
            {
                stringList1.Reverse();
                // 最新一期 is prepended as a marker that CountMNYZExpect replaces with the first
                // expect.
                stringList2.Insert(0, "最新一期");
                AppHelper.BindComboBox(this.Cbb_MNYZExpect1, stringList1);
                AppHelper.BindComboBox(this.Cbb_MNYZExpect2, stringList2);
                // The default start is the first expect passed through ShiftIssueByMonths with 0.
                // It is selected only if it exists in ExpectIndexMap; otherwise the selection
                // stays as BindComboBox left it.
                string key = AppHelper.ShiftIssueByMonths(this.GetOpenDataFirstExpectString, 0);
                if (AppState.ExpectIndexMap.ContainsKey(key))
                    this.Cbb_MNYZExpect1.Text = key;
            }
            this.CountMNYZExpect();
        }

        /// <summary>
        /// Counts the draws between the two selected expects by list index. With key1 at index 12
        /// and key2 at index 3, num = 12 - 3 + 1 = 10 and the label reads 10期. If either expect is
        /// missing from ExpectIndexMap, the method returns null and leaves the label unchanged. If
        /// key1's index is lower than key2's, num comes out as zero or negative.
        /// </summary>
        public ConfigurationStatus.MNYZ CountMNYZExpect()
        {
            ConfigurationStatus.MNYZ mnyz = (ConfigurationStatus.MNYZ)null;
            string key1 = this.Cbb_MNYZExpect1.Text;
            string key2 = this.Cbb_MNYZExpect2.Text;
            if (key2 == "最新一期")
                key2 = this.GetOpenDataFirstExpectString;
            if (AppState.ExpectIndexMap.ContainsKey(key1) && AppState.ExpectIndexMap.ContainsKey(key2))
            {
                int keyValue1 = AppState.ExpectIndexMap[key1];
                int keyValue2 = AppState.ExpectIndexMap[key2];
                int num = keyValue1 - keyValue2 + 1;
                this.Lbl_MNYZCountValue.Text = string.Format("{0}期", (object)num);
                mnyz = new ConfigurationStatus.MNYZ(key1, key2, num);
            }
            return mnyz;
        }

        /// <summary>
        /// Empties the map and both selectors. On the next RefreshMNYZControl the empty combos
        /// cause both to be rebound.
        /// </summary>
        public void ClearMNYZControl()
        {
            AppState.ExpectIndexMap.Clear();
            this.Cbb_MNYZExpect1.Items.Clear();
            this.Cbb_MNYZExpect2.Items.Clear();
        }

        /// <summary>
        /// Shows a modeless progress window owned by this form's handle. Any previous window in the
        /// static runProgress is closed first, so only one exists at a time. The window's button is
        /// wired to StopWorkerOnClose.
        /// </summary>
        public void ThreadStart()
        {
            if (AutoBetsWindow.runProgress != null)
                AutoBetsWindow.runProgress.Close();
            AutoBetsWindow.runProgress = new FrmRunProgress("加载中...");
            AutoBetsWindow.runProgress.ButtonClick += new EventHandler<EventArgs>(this.StopWorkerOnClose);
            AutoBetsWindow.runProgress.Show((IWin32Window)new WindowWrap(this.Handle));
        }

        /// <summary>
        /// Must follow ThreadStart, because it closes runProgress directly. It then forces a
        /// garbage collection and brings this form to the front.
        /// </summary>
        public void ThreadEnd()
        {
            AutoBetsWindow.runProgress.Close();
            AppHelper.ForceGarbageCollection();
            try
            {
                AppHelper.SetForegroundWindow(this.Handle);
            }
            catch (EntryPointNotFoundException)
            {
                // Mono has no user32 entry for it; the form is brought to the front its own way.
                this.Activate();
            }
        }

        /// <summary>
        /// Resolves a scheme using an empty argument. If none resolves, nothing happens. Otherwise
        /// it selects and shows the BT count tab and passes the scheme's name and pValue to
        /// BT_Main.
        /// </summary>
        public void SelectBTScheme(string pValue)
        {
            ConfigurationStatus.Scheme scheme = this.ResolveScheme("");
            if (scheme != null)
            {
                string name = scheme.Name;
                this.SetTabSelected(this.Tap_BTCount.Tag.ToString(), true, true);
                AppHelper.SelectTabByText(this.Tab_Main, this.Tap_BTCount.Text);
                this.BT_Main.SetSelectBTFN(name, pValue);
            }
        }

        /// <summary>
        /// Refuses while the plan is running. Otherwise it switches to the auto-bets tab. Only when
        /// the share radio's text is 跟单投注 does it select that radio and open the follow-bets dialog
        /// modally with ConfigPath and pValue.
        /// </summary>
        public void SetFNPHUserID(string pValue)
        {
            ConfigurationStatus.AutoBets autoBets = GetOrCreateAutoBets("");
            if (autoBets.PlanRun)
            {
                AppHelper.ShowMessage("投注正在进行中，无法设置！", true, MessageBoxIcon.Asterisk, "");
                return;
            }
            SetTabSelected(Tap_ZDBets.Tag.ToString(), true, true);
            AppHelper.SelectTabByText(Tab_Main, Tap_ZDBets.Text);
            if (Rdb_ShareBets.Text == "跟单投注")
            {
                Rdb_ShareBets.Checked = true;
                new FrmFollowBets(ConfigPath, pValue).ShowDialog();
            }
        }

        /// <summary>
        /// Sets NextOpenTime from the "HH:mm:ss" string returned by CheckTimeInOpenTime, with
        /// Nm_fixSec passed as seconds (0 if it isn't numeric). The time is placed on today's date,
        /// so "21:30:05" becomes today at 21:30:05. Any parse or format failure is swallowed and
        /// the previous NextOpenTime stays.
        /// </summary>
        public void ResetTime()
        {
            try
            {
                int iRelativeDay = 0;
                int pXSec = 0;
                int.TryParse(this.Nm_fixSec.Text, out pXSec);
                string[] strArray = AppState.ConfigurationState.CheckTimeInOpenTime(ref iRelativeDay, pXSec).Split(':');
                int hour = Convert.ToInt32(strArray[0]);
                int minute = Convert.ToInt32(strArray[1]);
                int second = Convert.ToInt32(strArray[2]);
                AppState.NextOpenTime = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, hour, minute, second);
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// Recomputes the open time and countdown, then starts refreshTimer if it isn't already
        /// running. The Tick handler is attached only on that start, so calls made while the timer
        /// runs don't add duplicate handlers.
        /// </summary>
        public void LoadTime()
        {
            this.ResetTime();
            this.UpdateCountdown();
            if (this.refreshTimer.Enabled)
                return;
            this.refreshTimer.Start();
            this.refreshTimer.Tick += new EventHandler(this.countdownTimer_Tick);
        }

        /// <summary>
        /// Runs after each draw. Every running plan is flagged to bet again and marked as in sleep
        /// time. Its share-bets state (the sent, followed and error lists, the follow flag and the
        /// current bet money) is reset for the new round. Stopped plans are not touched.
        /// </summary>
        public void LoadBetsTime()
        {
            foreach (string key in this.AutoBetsByName.Keys)
            {
                ConfigurationStatus.AutoBets autoBets = this.AutoBetsByName[key];
                if (autoBets.PlanRun)
                {
                    autoBets.StartBets = true;
                    autoBets.IsSleepTime = true;
                    autoBets.ShareBetsInfo.SendPlanList.Clear();
                    autoBets.ShareBetsInfo.FollowPlanList.Clear();
                    autoBets.ShareBetsInfo.FollowErrorIndexList.Clear();
                    autoBets.ShareBetsInfo.FollowYes = false;
                    autoBets.ShareBetsInfo.CurrentBetsMoney = 0.0;
                }
            }
        }

        /// <summary>
        /// Toggles the account login. When logged in, it logs out, stops every auto-bet and
        /// refreshes plan status. When NoWebLogin is configured, it marks the account logged in
        /// without contacting a server and swaps the status bar from the login key and value labels
        /// to the hint labels. Otherwise nothing changes. Returns the resulting LoginStatus.
        /// </summary>
        public bool WebLoginMain()
        {
            if (AppState.AccountData.LoginStatus)
            {
                AppState.AccountData.LoginStatus = false;
                this.StopAllAutoBets();
                this.RefreshPlanStatus(true);
            }
            else if (AppState.AccountData.Configuration.NoWebLogin)
            {
                AppState.AccountData.LoginStatus = true;
                ToolStripStatusLabel tspLoginKey = this.Tsp_LoginKey;
                this.Tsp_LoginValue.Visible = false;
                // num1 and num2 only supply false and true for the two Visible assignments.
                int num1 = 0;
                tspLoginKey.Visible = num1 != 0;
                ToolStripStatusLabel tspHintKey = this.Tsp_HintKey;
                this.LoginHintLabel.Visible = true;
                int num2 = 1;
                tspHintKey.Visible = num2 != 0;
            }
            return AppState.AccountData.LoginStatus;
        }
    }
}
