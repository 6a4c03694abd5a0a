/*
 * The designer part of the betting window: InitializeComponent creates every control and component
 * declared in AutoBetsWindow.cs, gives each its Name (the registry value names are built from it),
 * places it in the panel or tab page its handlers work on and attaches the UI handlers of all the
 * partials. The timer, tray icon and its menu, tool tips and error provider live in components2,
 * the container Dispose releases. The form starts with Opacity 0; Load makes it visible at its end.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using IntelligentPlanning.CustomControls;

namespace IntelligentPlanning
{
    partial class AutoBetsWindow
    {
        private void InitializeComponent()
        {
            this.components2 = new System.ComponentModel.Container();
            this.Pnl_Main = new Panel();
            this.Pnl_OpenData = new Panel();
            this.Pnl_DataMain = new Panel();
            this.Pnl_UserLogin1 = new Panel();
            this.Lbl_BetsExpectValue = new Label();
            this.Lbl_BetsExpectKey = new Label();
            this.Pnl_DataTop = new Panel();
            this.Lbl_BankBalanceValue = new Label();
            this.Lbl_BankBalanceKey = new Label();
            this.Lbl_SelectBalanceType = new Label();
            this.Lbl_IDValue = new Label();
            this.Lbl_IDKey = new Label();
            this.Lbl_KSStopBets = new Label();
            this.Lbl_YLStopBets = new Label();
            this.Lbl_StopBets = new Label();
            this.Pnl_DataBottom1 = new Panel();
            this.Pnl_UserLogin2 = new Panel();
            this.PasswordLabel = new Label();
            this.Lbl_ID = new Label();
            this.Pnl_Bets = new Panel();
            this.Txt_KSStopBets = new NumTextBox();
            this.Txt_YLStopBets = new NumTextBox();
            this.refreshTimer = new System.Windows.Forms.Timer(this.components2);
            this.Pnl_Bets1 = new Panel();
            this.betsRowPanel = new Panel();
            this.Egv_PlanList = new DragRowGrid(this.components2);
            this.Pnl_PlanListTop = new Panel();
            this.Lbl_BetsGainPlanValue = new Label();
            this.Lbl_BetsGainPlanKey = new Label();
            this.Pnl_BetsInfoTop2 = new Panel();
            this.Btn_Bets = new Button();
            this.Lbl_LoginHint = new Label();
            this.Pnl_Top = new Panel();
            this.mainToolTip = new ToolTip(this.components2);
            this.TrayIcon = new NotifyIcon(this.components2);
            this.Cms_Menu = new ContextMenuStrip(this.components2);
            this.Tsm_Vis = new ToolStripMenuItem();
            this.toolStripSeparator1 = new ToolStripSeparator();
            this.Tsm_Colse = new ToolStripMenuItem();
            this.Pnl_BetsLeft = new Panel();
            this.Pnl_BetsRight = new Panel();
            this.Pnl_BetsInfoMain = new Panel();
            this.Lbl_LoginPT = new Label();
            this.Tab_Main = new TabControl();
            this.Tap_ZDBets = new TabPage();
            this.Dtp_BetsBeginTime = new DateTimePicker();
            this.Ckb_BetsBeginTime = new CheckBox();
            this.Dtp_BetsEndTime = new DateTimePicker();
            this.Ckb_BetsEndTime = new CheckBox();
            this.Pnl_BetsInfoTop1 = new Panel();
            this.Txt_MN1 = new NumTextBox();
            this.Ckb_MN1 = new CheckBox();
            this.Txt_MN2 = new NumTextBox();
            this.Ckb_MN2 = new CheckBox();
            this.Pnl_RrfreshPT = new Panel();
            this.Egv_PTLineList = new DragRowGrid(this.components2);
            this.Pnl_PTRefresh = new Panel();
            this.Ckb_PlaySound = new CheckBox();
            this.Lbl_BetsKey = new Label();
            this.Lbl_BetsValue = new Label();
            this.Tap_Scheme = new TabPage();
            this.Pnl_Scheme = new Panel();
            this.Pnl_SchemeLeft = new Panel();
            this.Pnl_SchemeMain = new Panel();
            this.Egv_SchemeList = new DragRowGrid(this.components2);
            this.Pnl_SchemeTop2 = new Panel();
            this.Pnl_SchemeTop1 = new Panel();
            this.Pnl_SchemeInfo = new Panel();
            this.Lbl_FNName = new Label();
            this.Lbl_FNCHType = new Label();
            this.Cbb_FNCHType = new ComboBox();
            this.Txt_FNName = new TextBox();
            this.Txt_MN4 = new NumTextBox();
            this.Ckb_MN4 = new CheckBox();
            this.Txt_MN3 = new NumTextBox();
            this.Ckb_MN3 = new CheckBox();
            this.Pnl_BetsInfoTop = new Panel();
            this.Pnl_BetsInfoTopLeft = new Panel();
            this.Pnl_BetsInfoTopMain = new Panel();
            this.Pnl_BetsInfoTopRight = new Panel();
            this.Lbl_MNBetsGainPlanValue = new Label();
            this.Lbl_MNBetsGainPlanKey = new Label();
            this.Lbl_MNBets = new Label();
            this.Lbl_MNBetsMoneyPlanValue = new Label();
            this.Lbl_MNBetsMoneyPlanKey = new Label();
            this.Lbl_BetsMoneyPlanValue = new Label();
            this.Lbl_BetsMoneyPlanKey = new Label();
            this.Tap_LSData = new TabPage();
            this.Pnl_LSData = new Panel();
            this.Pnl_LSDataTop = new Panel();
            this.lsDataTitleLabel = new Label();
            this.Dtp_LSDataRange = new DateTimePicker();
            this.Lbl_LSLotteryKey = new Label();
            this.Cbb_LSFN = new ComboBox();
            this.Lbl_LSFN = new Label();
            this.Btn_LSRefresh = new Button();
            this.Pnl_LSDataMain = new Panel();
            this.Egv_LSDataList = new DragRowGrid(this.components2);
            this.Pnl_BetsInfoMN = new Panel();
            this.Ckb_LSBJ = new CheckBox();
            this.Cbb_LSBJType = new ComboBox();
            this.Nm_LSBJExpect = new NumericUpDown();
            this.Lbl_LSBJExpect2 = new Label();
            this.Cbb_BetsEndType = new ComboBox();
            this.Rdb_LSBJExpect = new RadioButton();
            this.Rdb_LSBJType = new RadioButton();
            this.Pnl_BetsInfoTopRight1 = new Panel();
            this.Ckb_LSAutoRefresh = new CheckBox();
            this.Tap_BTCount = new TabPage();
            this.tjBetsTab = new TabPage();
            this.Pnl_TJData = new Panel();
            this.Pnl_TJDataMain = new Panel();
            this.Egv_TJDataList1 = new DragRowGrid(this.components2);
            this.Pnl_TJDataTop = new Panel();
            this.Dtp_TJDataRange1 = new DateTimePicker();
            this.Lbl_TJDataRange = new Label();
            this.Lbl_TJData = new Label();
            this.Lbl_TJFN = new Label();
            this.Cbb_TJFN = new ComboBox();
            this.Lbl_TJLotteryKey = new Label();
            this.tjDataLabel = new Label();
            this.Txt_TJPrize = new NumTextBox();
            this.Dtp_TJTimeRange2 = new DateTimePicker();
            this.Lbl_TJTime = new Label();
            this.Dtp_TJTimeRange1 = new DateTimePicker();
            this.Ckb_TJTimeRange = new CheckBox();
            this.Ckb_TJReset = new CheckBox();
            this.Dtp_TJDataRange2 = new DateTimePicker();
            this.Pnl_TJRight1 = new Panel();
            this.Btn_TJRefresh = new Button();
            this.Pnl_TJDataTop1 = new Panel();
            this.Pnl_TJDataHint = new Label();
            this.Pnl_TJDataTop2 = new Panel();
            this.Pnl_TJDataFind = new Panel();
            this.Egv_TJDataList2 = new DragRowGrid(this.components2);
            this.Lbl_TJFindXS = new Label();
            this.Lbl_LSRefreshHint = new Label();
            this.Ckb_ViewTop = new CheckBox();
            this.Pnl_TJRight3 = new Panel();
            this.Lbl_TJRefreshHint = new Label();
            this.Lbl_BetsCountValue = new Label();
            this.Lbl_BetsCountKey = new Label();
            this.Txt_ID = new TextBox();
            this.Txt_PW = new TextBox();
            this.Ckb_TJTop = new CheckBox();
            this.Lbl_Lottery = new Label();
            this.Pnl_LTUserInfo = new Panel();
            this.Ckb_RrfreshPT = new CheckBox();
            this.Ckb_LeftInfo = new CheckBox();
            this.Pnl_AppName = new Panel();
            this.Txt_AppName = new TextBox();
            this.Lbl_AppName = new Label();
            this.Ckb_Data = new CheckBox();
            this.Ckb_OpenHint = new CheckBox();
            this.FN_DMLH = new FNDMLHLine();
            this.Lbl_BetsTime2 = new Label();
            this.Lbl_BetsTime1 = new Label();
            this.Nm_BetsTime = new NumericUpDown();
            this.Tap_BTFN = new TabPage();
            this.Pnl_BTFN = new Panel();
            this.Pnl_BTFNMain = new Panel();
            this.Egv_BTFNTimesList = new DragRowGrid(this.components2);
            this.Pnl_TimesBottom = new Panel();
            this.Pnl_BTFNList = new Panel();
            this.Egv_BTFNMain = new DragRowGrid(this.components2);
            this.Pnl_FNBottom = new Panel();
            this.Lbl_ZQLValue = new Label();
            this.Lbl_ZQLKey = new Label();
            this.Lbl_LGMaxValue = new Label();
            this.Lbl_LGMaxKey = new Label();
            this.Lbl_LZMaxValue = new Label();
            this.Lbl_LZMaxKey = new Label();
            this.Cbb_TJPrize = new ComboBox();
            this.Lbl_TJPlayValue = new Label();
            this.Nm_TJFindXS = new NumericUpDown();
            this.Lbl_LSLotteryValue = new Label();
            this.Lbl_TJLotteryValue = new Label();
            this.Lbl_TJPlayKey = new Label();
            this.FN_GJKMTM = new FNGJKMTMLine();
            this.Stp_Hint = new StatusStrip();
            this.Tsp_PeopleKey = new ToolStripStatusLabel();
            this.Tsp_PeopleValue = new ToolStripStatusLabel();
            this.Tsp_LoginKey = new ToolStripStatusLabel();
            this.Tsp_LoginValue = new ToolStripStatusLabel();
            this.Ckb_CloseMin = new CheckBox();
            this.Tsp_QQKey = new ToolStripStatusLabel();
            this.Tsp_QQValue = new ToolStripStatusLabel();
            this.Pnl_LSDataTop1 = new Panel();
            this.Pnl_LSDataRight = new Panel();
            this.Pnl_LSDataLeft = new Panel();
            this.Lbl_LSPlayKey = new Label();
            this.Lbl_LSPlayValue = new Label();
            this.FN_LRWCH = new FNLRWCHLine();
            this.FN_WJJH = new FNWJJHLine();
            this.Ckb_BetsSort = new CheckBox();
            this.Pnl_BetsInfoTop2Left = new Panel();
            this.Ckb_BTFNEditSkip = new CheckBox();
            this.Nm_BTFNEdit = new NumericUpDown();
            this.Cbb_BTFNEdit = new ComboBox();
            this.Lbl_BTFNEdit = new Label();
            this.Lbl_IDHint = new Label();
            this.Tsp_QQGroupKey = new ToolStripStatusLabel();
            this.Tsp_QQGroupValue = new ToolStripStatusLabel();
            this.FN_SJCH = new FNSJCHLine();
            this.Pnl_DataBottom = new Panel();
            this.Egv_DataList = new DragRowGrid(this.components2);
            this.Pnl_GG = new Panel();
            this.Piw_Main = new PictureSwitch();
            this.Ckb_FNLT = new CheckBox();
            this.errorProvider = new ErrorProvider(this.components2);
            this.FN_GJDMLH = new FNGJDMLHLine();
            this.Tsp_HintKey = new ToolStripStatusLabel();
            this.LoginHintLabel = new ToolStripStatusLabel();
            this.FN_YLCH = new FNYLCHLine();
            this.FN_ZJCH = new FNZJCHLine();
            this.FN_KMTM = new FNKMTMLine();
            this.Lbl_FNEncrypt = new Label();
            this.Ckb_PlanShowHide = new CheckBox();
            this.Pnl_BetsInfoExpect = new Panel();
            this.Ckb_MNBets = new CheckBox();
            this.Ckb_DQStopBets = new CheckBox();
            this.Ckb_SBStopBets = new CheckBox();
            this.Pnl_LTUserInfoTop = new Panel();
            this.Pnl_BetsInfoMNRight = new Panel();
            this.Pnl_PlanListBottom = new Panel();
            this.Ckb_DeleteExpect = new CheckBox();
            this.Nm_DeleteExpect = new NumericUpDown();
            this.Pnl_Info = new Panel();
            this.Pnl_InfoRight = new Panel();
            this.Pnl_Scroll = new Panel();
            this.Sct_Notice = new ScrollingText();
            this.Pnl_NoticeLeft = new Panel();
            this.Pic_Notice = new PictureBox();
            this.BT_Main = new BTCount();
            this.Tap_TBCount = new TabPage();
            this.TB_Main = new TBCount();
            this.Lbl_GJFNEncrypt = new Label();
            this.FN_GDQM = new FNGDQMLine();
            this.Lbl_BetsHint = new Label();
            this.Pnl_CurrentExpect = new Panel();
            this.currentCodePanel = new Panel();
            this.Lbl_CurrentCode2 = new Label();
            this.Lbl_CurrentCode1 = new Label();
            this.Lbl_CurrentCode5 = new Label();
            this.Lbl_CurrentCode4 = new Label();
            this.Lbl_CurrentCode3 = new Label();
            this.Pnl_CurrentCode2 = new Panel();
            this.PK_CodeSmall = new PK10CodeLineSmall();
            this.PK6CodeSmall = new PK6CodeLineSmall();
            this.Lbl_NextExpect = new Label();
            this.Lbl_NextTime = new Label();
            this.Lbl_CurrentExpect = new Label();
            this.Ckb_DeleteLine = new CheckBox();
            this.Ckb_AddLine = new CheckBox();
            this.Ckb_RrfreshPTLine = new CheckBox();
            this.Ckb_RefreshUser = new CheckBox();
            this.Ckb_Login = new CheckBox();
            this.Ckb_ClearBetsList = new CheckBox();
            this.Ckb_AddScheme = new CheckBox();
            this.Ckb_CopyScheme = new CheckBox();
            this.Ckb_DeleteScheme = new CheckBox();
            this.Ckb_EditScheme = new CheckBox();
            this.Ckb_BatchEdit = new CheckBox();
            this.Ckb_SaveScheme = new CheckBox();
            this.Ckb_CancelScheme = new CheckBox();
            this.Ckb_LSStop = new CheckBox();
            this.Ckb_TJStop = new CheckBox();
            this.Ckb_TJFindXS = new CheckBox();
            this.Ckb_AutoSizeTJ = new CheckBox();
            this.Ckb_DeleteBTFN = new CheckBox();
            this.Ckb_AddBTFN = new CheckBox();
            this.Ckb_BTFNEdit = new CheckBox();
            this.Ckb_SaveTimes = new CheckBox();
            this.Ckb_DeleteTimes = new CheckBox();
            this.Ckb_AddTimes = new CheckBox();
            this.Ckb_EditTimes = new CheckBox();
            this.Ckb_ClearTimes = new CheckBox();
            this.Ckb_TBCount = new CheckBox();
            this.Ckb_AppName = new CheckBox();
            this.Ckb_PWPaste = new CheckBox();
            this.Ckb_PWClear = new CheckBox();
            this.Lbl_AppHint = new Label();
            this.Tap_ZBJ = new TabPage();
            this.Ckb_ShowHideUser = new CheckBox();
            this.Pnl_SchemeBottom = new Panel();
            this.Ckb_ShareSchemeManage = new CheckBox();
            this.Ckb_ShareScheme = new CheckBox();
            this.Ckb_ExportScheme = new CheckBox();
            this.Ckb_ImportScheme = new CheckBox();
            this.Ckb_ClearScheme = new CheckBox();
            this.schemeToolTip = new ToolTip(this.components2);
            this.Pnl_BetsType = new Panel();
            this.Rdb_ShareBets = new RadioButton();
            this.Rdb_CGBets = new RadioButton();
            this.Ckb_ShareBetsManage = new CheckBox();
            this.Lbl_ShareBetsHint = new Label();
            this.Tap_Setting = new TabPage();
            this.Pnl_Setting = new Panel();
            this.Egv_ShowTapList = new DragRowGrid(this.components2);
            this.Tap_HJFG = new TabPage();
            this.HJFG_Main = new HJFGCount();
            this.Tap_TrendView = new TabPage();
            this.TV_Main = new TrendView();
            this.Tap_ShrinkEX = new TabPage();
            this.SK_EX = new ShrinkEX();
            this.Tap_ShrinkSX = new TabPage();
            this.SK_SX = new ShrinkSX();
            this.Pnl_SchemeShare = new Panel();
            this.FN_LHKMTM = new FNLHKMTMLine();
            this.Pnl_PlanListExTop = new Panel();
            this.Nm_ZTTimes = new NumericUpDown();
            this.Ckb_ZTTimes = new CheckBox();
            this.Lbl_ZTYLHTValue = new Label();
            this.Lbl_ZTYLHTKey = new Label();
            this.Txt_ZTYLHT = new NumTextBox();
            this.Ckb_ZTYLHT = new CheckBox();
            this.Lbl_ZTYLHTGainValue = new Label();
            this.Lbl_ZTYLHTGainKey = new Label();
            this.Lbl_ZTTimes = new Label();
            this.Cbb_ZTTimes = new ComboBox();
            this.Ckb_DownMore = new CheckBox();
            this.Ckb_TJPT = new CheckBox();
            this.Cbb_LoginPT = new ImageComboBox();
            this.Cbb_BalanceType = new ImageComboBox();
            this.Lbl_FNZJHTValue = new Label();
            this.Lbl_FNZJHTKey = new Label();
            this.Ckb_FNZJHT = new CheckBox();
            this.Txt_SLTT = new NumTextBox();
            this.Ckb_SLTT = new CheckBox();
            this.balanceTextBox = new NumTextBox();
            this.Ckb_XYPT = new CheckBox();
            this.Pnl_Expect = new Panel();
            this.Ckb_HMBG = new CheckBox();
            this.Cbb_MNBets = new ComboBox();
            this.FN_CJKMTM = new FNCJKMTMLine();
            this.pendingCheckBox = new CheckBox();
            this.Lbl_GBQKCKGainValue = new Label();
            this.Lbl_GBQKCKGainKey = new Label();
            this.Lbl_GBQKCKValue = new Label();
            this.Lbl_GBQKCKKey = new Label();
            this.Txt_GBQKCK = new NumTextBox();
            this.Ckb_GBQKCK = new CheckBox();
            this.Ckb_GFCP = new CheckBox();
            this.FN_ZHFNCH = new FNZHFNCHLine();
            this.expectTextBox = new NumTextBox();
            this.Lbl_ZTCJHTValue = new Label();
            this.Lbl_ZTCJHTKey = new Label();
            this.Ckb_ZTCJHT = new CheckBox();
            this.Lbl_MNYZExpect = new Label();
            this.Cbb_MNYZExpect1 = new ImageComboBox();
            this.Ckb_MNYZ = new CheckBox();
            this.Lbl_MNYZCountValue = new Label();
            this.Lbl_MNYZCountKey = new Label();
            this.Cbb_MNYZExpect2 = new ImageComboBox();
            this.Pnl_MNYZ = new Panel();
            this.Pnl_DeleteExpect = new Panel();
            this.FN_ZHFNLT = new FNZHFNLTLine();
            this.Ckb_CombinaBets = new CheckBox();
            this.Nm_MTTZExpect = new NumericUpDown();
            this.Ckb_MTTZExpect = new CheckBox();
            this.Dtp_MTTZTime = new DateTimePicker();
            this.Lbl_MTTZExpect = new Label();
            this.Pnl_TJRight2 = new Panel();
            this.Ckb_ImportCXG = new CheckBox();
            this.Ckb_SaveLog = new CheckBox();
            this.Ckb_QSGain = new CheckBox();
            this.Tab_PlanListExTop = new TabControl();
            this.Tap_ExHT = new TabPage();
            this.Tap_ExTT = new TabPage();
            this.Tap_ExMain = new TabPage();
            this.Ckb_LHBT = new CheckBox();
            this.Lbl_DQYLHTValue = new Label();
            this.Lbl_DQYLHTKey = new Label();
            this.Ckb_DQYLHT = new CheckBox();
            this.Txt_DQYLHT = new NumTextBox();
            this.Lbl_BDHTValue = new Label();
            this.Lbl_BDHTKey = new Label();
            this.Ckb_BDHT = new CheckBox();
            this.Lbl_DFNYLHTValue = new Label();
            this.Lbl_DFNYLHTKey = new Label();
            this.Ckb_DFNYLHT = new CheckBox();
            this.Txt_DFNYLHT = new NumTextBox();
            this.Ckb_BQKJ = new CheckBox();
            this.Ckb_DownMore1 = new CheckBox();
            this.Ckb_BDQKCK = new CheckBox();
            this.Ckb_MultiDevice = new CheckBox();
            this.Cbb_Lottery = new ImageComboBox();
            this.Tap_ExecutionHistory = new TabPage();
            this.egv_ExecutionHistory = new DragRowGrid(this.components2);
            this.Pnl_CurrentOpenCode = new Panel();
            this.lbl_currentOpenCode = new Label();
            this.Pnl_PK6OpenCode = new Panel();
            this.lbl_pk6OpenCode = new Label();
            this.gb_currency = new GroupBox();
            this.rb_currency_usd = new RadioButton();
            this.rb_currency_rmb = new RadioButton();
            this.Nm_fixSec = new NumericUpDown();
            ((System.ComponentModel.ISupportInitialize)(this.Egv_PlanList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Egv_PTLineList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Egv_SchemeList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Egv_LSDataList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Nm_LSBJExpect)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Egv_TJDataList1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Egv_TJDataList2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Nm_BetsTime)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Egv_BTFNTimesList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Egv_BTFNMain)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Nm_TJFindXS)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Nm_BTFNEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Egv_DataList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Nm_DeleteExpect)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Egv_ShowTapList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Nm_ZTTimes)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Nm_MTTZExpect)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.egv_ExecutionHistory)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Nm_fixSec)).BeginInit();
            this.SuspendLayout();
            // 
            // Pnl_Main
            // 
            this.Pnl_Main.Controls.Add(this.Tab_Main);
            this.Pnl_Main.Controls.Add(this.Pnl_OpenData);
            this.Pnl_Main.Controls.Add(this.Pnl_Info);
            this.Pnl_Main.Dock = DockStyle.Fill;
            this.Pnl_Main.Name = "Pnl_Main";
            // 
            // Pnl_OpenData
            // 
            this.Pnl_OpenData.Controls.Add(this.Pnl_DataMain);
            this.Pnl_OpenData.Dock = DockStyle.Left;
            this.Pnl_OpenData.Name = "Pnl_OpenData";
            this.Pnl_OpenData.Size = new Size(310, 200);
            // 
            // Pnl_DataMain
            // 
            this.Pnl_DataMain.Controls.Add(this.Pnl_DataBottom);
            this.Pnl_DataMain.Controls.Add(this.Pnl_RrfreshPT);
            this.Pnl_DataMain.Controls.Add(this.Pnl_DataTop);
            this.Pnl_DataMain.Controls.Add(this.Pnl_DataBottom1);
            this.Pnl_DataMain.Dock = DockStyle.Fill;
            this.Pnl_DataMain.Name = "Pnl_DataMain";
            // 
            // Pnl_UserLogin1
            // 
            this.Pnl_UserLogin1.Controls.Add(this.Lbl_IDKey);
            this.Pnl_UserLogin1.Controls.Add(this.Lbl_IDValue);
            this.Pnl_UserLogin1.Controls.Add(this.Ckb_ShowHideUser);
            this.Pnl_UserLogin1.Controls.Add(this.Ckb_RefreshUser);
            this.Pnl_UserLogin1.Controls.Add(this.Lbl_BankBalanceKey);
            this.Pnl_UserLogin1.Controls.Add(this.Lbl_BankBalanceValue);
            this.Pnl_UserLogin1.Controls.Add(this.Lbl_SelectBalanceType);
            this.Pnl_UserLogin1.Controls.Add(this.Cbb_BalanceType);
            this.Pnl_UserLogin1.Dock = DockStyle.Bottom;
            this.Pnl_UserLogin1.Name = "Pnl_UserLogin1";
            this.Pnl_UserLogin1.Size = new Size(200, 62);
            this.Pnl_UserLogin1.Visible = false;
            // 
            // Lbl_BetsExpectValue
            // 
            this.Lbl_BetsExpectValue.Location = new Point(83, 5);
            this.Lbl_BetsExpectValue.AutoSize = true;
            this.Lbl_BetsExpectValue.Name = "Lbl_BetsExpectValue";
            this.Lbl_BetsExpectValue.Text = "-";
            // 
            // Lbl_BetsExpectKey
            // 
            this.Lbl_BetsExpectKey.Location = new Point(5, 5);
            this.Lbl_BetsExpectKey.AutoSize = true;
            this.Lbl_BetsExpectKey.Name = "Lbl_BetsExpectKey";
            this.Lbl_BetsExpectKey.Text = "投注期号：";
            // 
            // Pnl_DataTop
            // 
            this.Pnl_DataTop.Controls.Add(this.Pnl_UserLogin1);
            this.Pnl_DataTop.Controls.Add(this.Pnl_UserLogin2);
            this.Pnl_DataTop.Controls.Add(this.Lbl_Lottery);
            this.Pnl_DataTop.Controls.Add(this.Cbb_Lottery);
            this.Pnl_DataTop.Controls.Add(this.Ckb_GFCP);
            this.Pnl_DataTop.Controls.Add(this.Ckb_Login);
            this.Pnl_DataTop.Controls.Add(this.Lbl_LoginHint);
            this.Pnl_DataTop.Controls.Add(this.gb_currency);
            this.Pnl_DataTop.Controls.Add(this.Ckb_XYPT);
            this.Pnl_DataTop.Controls.Add(this.Ckb_HMBG);
            this.Pnl_DataTop.Dock = DockStyle.Top;
            this.Pnl_DataTop.Name = "Pnl_DataTop";
            this.Pnl_DataTop.Size = new Size(200, 296);
            // 
            // Lbl_BankBalanceValue
            // 
            this.Lbl_BankBalanceValue.Location = new Point(188, 33);
            this.Lbl_BankBalanceValue.AutoSize = true;
            this.Lbl_BankBalanceValue.Name = "Lbl_BankBalanceValue";
            this.Lbl_BankBalanceValue.Text = "0";
            // 
            // Lbl_BankBalanceKey
            // 
            this.Lbl_BankBalanceKey.Location = new Point(253, 5);
            this.Lbl_BankBalanceKey.AutoSize = true;
            this.Lbl_BankBalanceKey.Name = "Lbl_BankBalanceKey";
            this.Lbl_BankBalanceKey.Text = "余额：";
            // 
            // Lbl_SelectBalanceType
            // 
            this.Lbl_SelectBalanceType.Location = new Point(5, 33);
            this.Lbl_SelectBalanceType.AutoSize = true;
            this.Lbl_SelectBalanceType.Name = "Lbl_SelectBalanceType";
            this.Lbl_SelectBalanceType.Text = "余额类型：";
            // 
            // Lbl_IDValue
            // 
            this.Lbl_IDValue.Location = new Point(57, 5);
            this.Lbl_IDValue.AutoSize = true;
            this.Lbl_IDValue.Name = "Lbl_IDValue";
            this.Lbl_IDValue.Text = "0";
            // 
            // Lbl_IDKey
            // 
            this.Lbl_IDKey.Location = new Point(5, 5);
            this.Lbl_IDKey.AutoSize = true;
            this.Lbl_IDKey.Name = "Lbl_IDKey";
            this.Lbl_IDKey.Text = "账号：";
            // 
            // Lbl_KSStopBets
            // 
            this.Lbl_KSStopBets.Location = new Point(207, 5);
            this.Lbl_KSStopBets.AutoSize = true;
            this.Lbl_KSStopBets.Name = "Lbl_KSStopBets";
            this.Lbl_KSStopBets.Text = "亏损";
            // 
            // Lbl_YLStopBets
            // 
            this.Lbl_YLStopBets.Location = new Point(83, 5);
            this.Lbl_YLStopBets.AutoSize = true;
            this.Lbl_YLStopBets.Name = "Lbl_YLStopBets";
            this.Lbl_YLStopBets.Text = "盈利";
            // 
            // Lbl_StopBets
            // 
            this.Lbl_StopBets.Location = new Point(5, 5);
            this.Lbl_StopBets.AutoSize = true;
            this.Lbl_StopBets.Name = "Lbl_StopBets";
            this.Lbl_StopBets.Text = "止盈止损：";
            // 
            // Pnl_DataBottom1
            // 
            this.Pnl_DataBottom1.Controls.Add(this.Ckb_ViewTop);
            this.Pnl_DataBottom1.Dock = DockStyle.Bottom;
            this.Pnl_DataBottom1.Name = "Pnl_DataBottom1";
            this.Pnl_DataBottom1.Size = new Size(200, 33);
            // 
            // Pnl_UserLogin2
            // 
            this.Pnl_UserLogin2.Controls.Add(this.Lbl_LoginPT);
            this.Pnl_UserLogin2.Controls.Add(this.Cbb_LoginPT);
            this.Pnl_UserLogin2.Controls.Add(this.Ckb_TJPT);
            this.Pnl_UserLogin2.Controls.Add(this.Lbl_ID);
            this.Pnl_UserLogin2.Controls.Add(this.Txt_ID);
            this.Pnl_UserLogin2.Controls.Add(this.Lbl_IDHint);
            this.Pnl_UserLogin2.Controls.Add(this.PasswordLabel);
            this.Pnl_UserLogin2.Controls.Add(this.Txt_PW);
            this.Pnl_UserLogin2.Controls.Add(this.Ckb_PWPaste);
            this.Pnl_UserLogin2.Controls.Add(this.Ckb_PWClear);
            this.Pnl_UserLogin2.Dock = DockStyle.Bottom;
            this.Pnl_UserLogin2.Name = "Pnl_UserLogin2";
            this.Pnl_UserLogin2.Size = new Size(200, 90);
            // 
            // PasswordLabel
            // 
            this.PasswordLabel.Location = new Point(250, 34);
            this.PasswordLabel.AutoSize = true;
            this.PasswordLabel.Name = "PasswordLabel";
            this.PasswordLabel.Text = "密码：";
            // 
            // Lbl_ID
            // 
            this.Lbl_ID.Location = new Point(5, 34);
            this.Lbl_ID.AutoSize = true;
            this.Lbl_ID.Name = "Lbl_ID";
            this.Lbl_ID.Text = "账号：";
            // 
            // Pnl_Bets
            // 
            this.Pnl_Bets.Controls.Add(this.Pnl_BetsRight);
            this.Pnl_Bets.Controls.Add(this.Pnl_BetsLeft);
            this.Pnl_Bets.Dock = DockStyle.Fill;
            this.Pnl_Bets.Name = "Pnl_Bets";
            // 
            // Txt_KSStopBets
            // 
            this.Txt_KSStopBets.Location = new Point(246, 5);
            this.Txt_KSStopBets.Name = "Txt_KSStopBets";
            this.Txt_KSStopBets.Size = new Size(80, 23);
            // 
            // Txt_YLStopBets
            // 
            this.Txt_YLStopBets.Location = new Point(122, 5);
            this.Txt_YLStopBets.Name = "Txt_YLStopBets";
            this.Txt_YLStopBets.Size = new Size(80, 23);
            // 
            // Pnl_Bets1
            // 
            this.Pnl_Bets1.Controls.Add(this.betsRowPanel);
            this.Pnl_Bets1.Controls.Add(this.Pnl_PlanListExTop);
            this.Pnl_Bets1.Controls.Add(this.Pnl_PlanListTop);
            this.Pnl_Bets1.Controls.Add(this.Pnl_PlanListBottom);
            this.Pnl_Bets1.Dock = DockStyle.Fill;
            this.Pnl_Bets1.Name = "Pnl_Bets1";
            // 
            // betsRowPanel
            // 
            this.betsRowPanel.Controls.Add(this.Egv_PlanList);
            this.betsRowPanel.Dock = DockStyle.Fill;
            this.betsRowPanel.Name = "betsRowPanel";
            // 
            // Egv_PlanList
            // 
            this.Egv_PlanList.Dock = DockStyle.Fill;
            this.Egv_PlanList.Name = "Egv_PlanList";
            // 
            // Pnl_PlanListTop
            // 
            this.Pnl_PlanListTop.Controls.Add(this.Lbl_BetsGainPlanKey);
            this.Pnl_PlanListTop.Controls.Add(this.Lbl_BetsGainPlanValue);
            this.Pnl_PlanListTop.Controls.Add(this.Lbl_BetsMoneyPlanKey);
            this.Pnl_PlanListTop.Controls.Add(this.Lbl_BetsMoneyPlanValue);
            this.Pnl_PlanListTop.Controls.Add(this.Lbl_MNBetsGainPlanKey);
            this.Pnl_PlanListTop.Controls.Add(this.Lbl_MNBetsGainPlanValue);
            this.Pnl_PlanListTop.Controls.Add(this.Lbl_MNBetsMoneyPlanKey);
            this.Pnl_PlanListTop.Controls.Add(this.Lbl_MNBetsMoneyPlanValue);
            this.Pnl_PlanListTop.Controls.Add(this.Lbl_BetsCountKey);
            this.Pnl_PlanListTop.Controls.Add(this.Lbl_BetsCountValue);
            this.Pnl_PlanListTop.Controls.Add(this.Lbl_LZMaxKey);
            this.Pnl_PlanListTop.Controls.Add(this.Lbl_LZMaxValue);
            this.Pnl_PlanListTop.Controls.Add(this.Lbl_LGMaxKey);
            this.Pnl_PlanListTop.Controls.Add(this.Lbl_LGMaxValue);
            this.Pnl_PlanListTop.Controls.Add(this.Lbl_ZQLKey);
            this.Pnl_PlanListTop.Controls.Add(this.Lbl_ZQLValue);
            this.Pnl_PlanListTop.Dock = DockStyle.Top;
            this.Pnl_PlanListTop.Name = "Pnl_PlanListTop";
            this.Pnl_PlanListTop.Size = new Size(200, 61);
            // 
            // Lbl_BetsGainPlanValue
            // 
            this.Lbl_BetsGainPlanValue.Location = new Point(83, 5);
            this.Lbl_BetsGainPlanValue.AutoSize = true;
            this.Lbl_BetsGainPlanValue.Name = "Lbl_BetsGainPlanValue";
            this.Lbl_BetsGainPlanValue.Text = "0.000";
            // 
            // Lbl_BetsGainPlanKey
            // 
            this.Lbl_BetsGainPlanKey.Location = new Point(5, 5);
            this.Lbl_BetsGainPlanKey.AutoSize = true;
            this.Lbl_BetsGainPlanKey.Name = "Lbl_BetsGainPlanKey";
            this.Lbl_BetsGainPlanKey.Text = "投注盈亏：";
            // 
            // Pnl_BetsInfoTop2
            // 
            this.Pnl_BetsInfoTop2.Controls.Add(this.Pnl_BetsInfoTop2Left);
            this.Pnl_BetsInfoTop2.Controls.Add(this.Lbl_BetsKey);
            this.Pnl_BetsInfoTop2.Controls.Add(this.Lbl_BetsValue);
            this.Pnl_BetsInfoTop2.Dock = DockStyle.Top;
            this.Pnl_BetsInfoTop2.Name = "Pnl_BetsInfoTop2";
            this.Pnl_BetsInfoTop2.Size = new Size(200, 61);
            // 
            // Btn_Bets
            // 
            this.Btn_Bets.Location = new Point(5, 5);
            this.Btn_Bets.Name = "Btn_Bets";
            this.Btn_Bets.Size = new Size(90, 50);
            this.Btn_Bets.Text = "开启\r\n自动投注";
            this.Btn_Bets.UseVisualStyleBackColor = true;
            this.Btn_Bets.Click += new EventHandler(this.Btn_Bets_Click);
            // 
            // Lbl_LoginHint
            // 
            this.Lbl_LoginHint.Location = new Point(90, 34);
            this.Lbl_LoginHint.AutoSize = true;
            this.Lbl_LoginHint.Name = "Lbl_LoginHint";
            // 
            // Pnl_Top
            // 
            this.Pnl_Top.Controls.Add(this.Pnl_GG);
            this.Pnl_Top.Controls.Add(this.Pnl_Expect);
            this.Pnl_Top.Dock = DockStyle.Top;
            this.Pnl_Top.Name = "Pnl_Top";
            this.Pnl_Top.Size = new Size(200, 80);
            // 
            // Pnl_BetsLeft
            // 
            this.Pnl_BetsLeft.Controls.Add(this.Pnl_BetsInfoMain);
            this.Pnl_BetsLeft.Dock = DockStyle.Left;
            this.Pnl_BetsLeft.Name = "Pnl_BetsLeft";
            this.Pnl_BetsLeft.Size = new Size(330, 200);
            // 
            // Pnl_BetsRight
            // 
            this.Pnl_BetsRight.Controls.Add(this.Pnl_Bets1);
            this.Pnl_BetsRight.Dock = DockStyle.Fill;
            this.Pnl_BetsRight.Name = "Pnl_BetsRight";
            // 
            // Pnl_BetsInfoMain
            // 
            this.Pnl_BetsInfoMain.Controls.Add(this.Pnl_DeleteExpect);
            this.Pnl_BetsInfoMain.Controls.Add(this.Pnl_MNYZ);
            this.Pnl_BetsInfoMain.Controls.Add(this.Pnl_BetsType);
            this.Pnl_BetsInfoMain.Controls.Add(this.Pnl_BetsInfoExpect);
            this.Pnl_BetsInfoMain.Controls.Add(this.Pnl_BetsInfoMN);
            this.Pnl_BetsInfoMain.Controls.Add(this.Pnl_BetsInfoTop2);
            this.Pnl_BetsInfoMain.Controls.Add(this.Pnl_BetsInfoTop1);
            this.Pnl_BetsInfoMain.Controls.Add(this.Pnl_BetsInfoTop);
            this.Pnl_BetsInfoMain.Dock = DockStyle.Fill;
            this.Pnl_BetsInfoMain.Name = "Pnl_BetsInfoMain";
            // 
            // Lbl_LoginPT
            // 
            this.Lbl_LoginPT.Location = new Point(5, 5);
            this.Lbl_LoginPT.AutoSize = true;
            this.Lbl_LoginPT.Name = "Lbl_LoginPT";
            this.Lbl_LoginPT.Text = "登录平台：";
            // 
            // Tab_Main
            // 
            this.Tab_Main.Controls.Add(this.Tap_ZDBets);
            this.Tab_Main.Controls.Add(this.Tap_Scheme);
            this.Tab_Main.Controls.Add(this.Tap_LSData);
            this.Tab_Main.Controls.Add(this.tjBetsTab);
            this.Tab_Main.Controls.Add(this.Tap_ZBJ);
            this.Tab_Main.Controls.Add(this.Tap_BTCount);
            this.Tab_Main.Controls.Add(this.Tap_BTFN);
            this.Tab_Main.Controls.Add(this.Tap_TBCount);
            this.Tab_Main.Controls.Add(this.Tap_HJFG);
            this.Tab_Main.Controls.Add(this.Tap_TrendView);
            this.Tab_Main.Controls.Add(this.Tap_ShrinkEX);
            this.Tab_Main.Controls.Add(this.Tap_ShrinkSX);
            this.Tab_Main.Controls.Add(this.Tap_Setting);
            this.Tab_Main.Controls.Add(this.Tap_ExecutionHistory);
            this.Tab_Main.ItemSize = new Size(100, 30);
            this.Tab_Main.SizeMode = TabSizeMode.Fixed;
            this.Tab_Main.Dock = DockStyle.Fill;
            this.Tab_Main.Name = "Tab_Main";
            this.Tab_Main.SelectedIndexChanged += new EventHandler(this.Tab_Main_SelectedIndexChanged);
            // 
            // Tap_ZDBets
            // 
            this.Tap_ZDBets.Controls.Add(this.Pnl_Bets);
            this.Tap_ZDBets.Name = "Tap_ZDBets";
            this.Tap_ZDBets.Text = "自动投注";
            // 
            // Dtp_BetsBeginTime
            // 
            this.Dtp_BetsBeginTime.Location = new Point(90, 33);
            this.Dtp_BetsBeginTime.Name = "Dtp_BetsBeginTime";
            this.Dtp_BetsBeginTime.Size = new Size(90, 23);
            this.Dtp_BetsBeginTime.Format = DateTimePickerFormat.Time;
            this.Dtp_BetsBeginTime.ShowUpDown = true;
            // 
            // Ckb_BetsBeginTime
            // 
            this.Ckb_BetsBeginTime.Location = new Point(5, 33);
            this.Ckb_BetsBeginTime.Name = "Ckb_BetsBeginTime";
            this.Ckb_BetsBeginTime.Size = new Size(80, 24);
            this.Ckb_BetsBeginTime.Text = "开始时间";
            // 
            // Dtp_BetsEndTime
            // 
            this.Dtp_BetsEndTime.Location = new Point(90, 61);
            this.Dtp_BetsEndTime.Name = "Dtp_BetsEndTime";
            this.Dtp_BetsEndTime.Size = new Size(90, 23);
            this.Dtp_BetsEndTime.Format = DateTimePickerFormat.Time;
            this.Dtp_BetsEndTime.ShowUpDown = true;
            // 
            // Ckb_BetsEndTime
            // 
            this.Ckb_BetsEndTime.Location = new Point(5, 61);
            this.Ckb_BetsEndTime.Name = "Ckb_BetsEndTime";
            this.Ckb_BetsEndTime.Size = new Size(80, 24);
            this.Ckb_BetsEndTime.Text = "结束时间";
            // 
            // Pnl_BetsInfoTop1
            // 
            this.Pnl_BetsInfoTop1.Controls.Add(this.Lbl_StopBets);
            this.Pnl_BetsInfoTop1.Controls.Add(this.Lbl_YLStopBets);
            this.Pnl_BetsInfoTop1.Controls.Add(this.Txt_YLStopBets);
            this.Pnl_BetsInfoTop1.Controls.Add(this.Lbl_KSStopBets);
            this.Pnl_BetsInfoTop1.Controls.Add(this.Txt_KSStopBets);
            this.Pnl_BetsInfoTop1.Controls.Add(this.Ckb_DQStopBets);
            this.Pnl_BetsInfoTop1.Controls.Add(this.Ckb_SBStopBets);
            this.Pnl_BetsInfoTop1.Dock = DockStyle.Top;
            this.Pnl_BetsInfoTop1.Name = "Pnl_BetsInfoTop1";
            this.Pnl_BetsInfoTop1.Size = new Size(200, 61);
            // 
            // Txt_MN1
            // 
            this.Txt_MN1.Location = new Point(90, 5);
            this.Txt_MN1.Name = "Txt_MN1";
            this.Txt_MN1.Size = new Size(80, 23);
            // 
            // Ckb_MN1
            // 
            this.Ckb_MN1.Location = new Point(5, 5);
            this.Ckb_MN1.Name = "Ckb_MN1";
            this.Ckb_MN1.Size = new Size(80, 24);
            this.Ckb_MN1.Text = "虚拟1";
            this.Ckb_MN1.CheckedChanged += new EventHandler(this.Ckb_MN1_CheckedChanged);
            // 
            // Txt_MN2
            // 
            this.Txt_MN2.Location = new Point(5, 33);
            this.Txt_MN2.Name = "Txt_MN2";
            this.Txt_MN2.Size = new Size(80, 23);
            // 
            // Ckb_MN2
            // 
            this.Ckb_MN2.Location = new Point(175, 5);
            this.Ckb_MN2.Name = "Ckb_MN2";
            this.Ckb_MN2.Size = new Size(80, 24);
            this.Ckb_MN2.Text = "虚拟2";
            this.Ckb_MN2.CheckedChanged += new EventHandler(this.Ckb_MN2_CheckedChanged);
            // 
            // Pnl_RrfreshPT
            // 
            this.Pnl_RrfreshPT.Controls.Add(this.Egv_PTLineList);
            this.Pnl_RrfreshPT.Controls.Add(this.Pnl_PTRefresh);
            this.Pnl_RrfreshPT.Dock = DockStyle.Top;
            this.Pnl_RrfreshPT.Name = "Pnl_RrfreshPT";
            this.Pnl_RrfreshPT.Size = new Size(200, 150);
            // 
            // Egv_PTLineList
            // 
            this.Egv_PTLineList.Dock = DockStyle.Fill;
            this.Egv_PTLineList.Name = "Egv_PTLineList";
            // 
            // Pnl_PTRefresh
            // 
            this.Pnl_PTRefresh.Controls.Add(this.Ckb_RrfreshPTLine);
            this.Pnl_PTRefresh.Controls.Add(this.Ckb_AddLine);
            this.Pnl_PTRefresh.Controls.Add(this.Ckb_DeleteLine);
            this.Pnl_PTRefresh.Dock = DockStyle.Top;
            this.Pnl_PTRefresh.Name = "Pnl_PTRefresh";
            this.Pnl_PTRefresh.Size = new Size(200, 33);
            // 
            // Ckb_PlaySound
            // 
            this.Ckb_PlaySound.Location = new Point(260, 38);
            this.Ckb_PlaySound.Name = "Ckb_PlaySound";
            this.Ckb_PlaySound.Size = new Size(80, 24);
            this.Ckb_PlaySound.Text = "提示音";
            this.Ckb_PlaySound.CheckedChanged += new EventHandler(this.Ckb_PlaySound_CheckedChanged);
            // 
            // Lbl_BetsKey
            // 
            this.Lbl_BetsKey.Location = new Point(165, 5);
            this.Lbl_BetsKey.AutoSize = true;
            this.Lbl_BetsKey.Name = "Lbl_BetsKey";
            this.Lbl_BetsKey.Text = "投注状态：";
            // 
            // Lbl_BetsValue
            // 
            this.Lbl_BetsValue.Location = new Point(165, 33);
            this.Lbl_BetsValue.AutoSize = true;
            this.Lbl_BetsValue.Name = "Lbl_BetsValue";
            this.Lbl_BetsValue.Text = "无";
            // 
            // Tap_Scheme
            // 
            this.Tap_Scheme.Controls.Add(this.Pnl_Scheme);
            this.Tap_Scheme.Name = "Tap_Scheme";
            this.Tap_Scheme.Text = "方案设置";
            // 
            // Pnl_Scheme
            // 
            this.Pnl_Scheme.Controls.Add(this.Pnl_SchemeMain);
            this.Pnl_Scheme.Controls.Add(this.Pnl_SchemeLeft);
            this.Pnl_Scheme.Dock = DockStyle.Fill;
            this.Pnl_Scheme.Name = "Pnl_Scheme";
            // 
            // Pnl_SchemeLeft
            // 
            this.Pnl_SchemeLeft.Controls.Add(this.Egv_SchemeList);
            this.Pnl_SchemeLeft.Controls.Add(this.Pnl_SchemeTop1);
            this.Pnl_SchemeLeft.Controls.Add(this.Pnl_SchemeBottom);
            this.Pnl_SchemeLeft.Dock = DockStyle.Left;
            this.Pnl_SchemeLeft.Name = "Pnl_SchemeLeft";
            this.Pnl_SchemeLeft.Size = new Size(330, 200);
            // 
            // Pnl_SchemeMain
            // 
            this.Pnl_SchemeMain.Controls.Add(this.Pnl_SchemeInfo);
            this.Pnl_SchemeMain.Controls.Add(this.Pnl_SchemeTop2);
            this.Pnl_SchemeMain.Dock = DockStyle.Fill;
            this.Pnl_SchemeMain.Name = "Pnl_SchemeMain";
            // 
            // Egv_SchemeList
            // 
            this.Egv_SchemeList.Dock = DockStyle.Fill;
            this.Egv_SchemeList.Name = "Egv_SchemeList";
            this.Egv_SchemeList.CellClick += new DataGridViewCellEventHandler(this.Egv_SchemeList_CellClick);
            this.Egv_SchemeList.CellDoubleClick += new DataGridViewCellEventHandler(this.Egv_SchemeList_CellDoubleClick);
            // 
            // Pnl_SchemeTop2
            // 
            this.Pnl_SchemeTop2.Controls.Add(this.Lbl_FNName);
            this.Pnl_SchemeTop2.Controls.Add(this.Txt_FNName);
            this.Pnl_SchemeTop2.Controls.Add(this.Lbl_FNCHType);
            this.Pnl_SchemeTop2.Controls.Add(this.Cbb_FNCHType);
            this.Pnl_SchemeTop2.Controls.Add(this.Ckb_SaveScheme);
            this.Pnl_SchemeTop2.Controls.Add(this.Ckb_CancelScheme);
            this.Pnl_SchemeTop2.Dock = DockStyle.Top;
            this.Pnl_SchemeTop2.Name = "Pnl_SchemeTop2";
            this.Pnl_SchemeTop2.Size = new Size(200, 62);
            // 
            // Pnl_SchemeTop1
            // 
            this.Pnl_SchemeTop1.Controls.Add(this.Ckb_AddScheme);
            this.Pnl_SchemeTop1.Controls.Add(this.Ckb_CopyScheme);
            this.Pnl_SchemeTop1.Controls.Add(this.Ckb_EditScheme);
            this.Pnl_SchemeTop1.Controls.Add(this.Ckb_DeleteScheme);
            this.Pnl_SchemeTop1.Dock = DockStyle.Top;
            this.Pnl_SchemeTop1.Name = "Pnl_SchemeTop1";
            this.Pnl_SchemeTop1.Size = new Size(200, 61);
            // 
            // Pnl_SchemeInfo
            // 
            this.Pnl_SchemeInfo.Controls.Add(this.Lbl_FNEncrypt);
            this.Pnl_SchemeInfo.Controls.Add(this.FN_DMLH);
            this.Pnl_SchemeInfo.Controls.Add(this.FN_GJDMLH);
            this.Pnl_SchemeInfo.Controls.Add(this.FN_LRWCH);
            this.Pnl_SchemeInfo.Controls.Add(this.FN_WJJH);
            this.Pnl_SchemeInfo.Controls.Add(this.FN_GJKMTM);
            this.Pnl_SchemeInfo.Controls.Add(this.FN_LHKMTM);
            this.Pnl_SchemeInfo.Controls.Add(this.FN_SJCH);
            this.Pnl_SchemeInfo.Controls.Add(this.FN_GDQM);
            this.Pnl_SchemeInfo.Controls.Add(this.FN_YLCH);
            this.Pnl_SchemeInfo.Controls.Add(this.FN_ZJCH);
            this.Pnl_SchemeInfo.Controls.Add(this.FN_KMTM);
            this.Pnl_SchemeInfo.Controls.Add(this.FN_CJKMTM);
            this.Pnl_SchemeInfo.Controls.Add(this.FN_ZHFNCH);
            this.Pnl_SchemeInfo.Controls.Add(this.FN_ZHFNLT);
            this.Pnl_SchemeInfo.Dock = DockStyle.Fill;
            this.Pnl_SchemeInfo.Name = "Pnl_SchemeInfo";
            // 
            // Lbl_FNName
            // 
            this.Lbl_FNName.Location = new Point(5, 5);
            this.Lbl_FNName.AutoSize = true;
            this.Lbl_FNName.Name = "Lbl_FNName";
            this.Lbl_FNName.Text = "方案名称：";
            // 
            // Lbl_FNCHType
            // 
            this.Lbl_FNCHType.Location = new Point(198, 5);
            this.Lbl_FNCHType.AutoSize = true;
            this.Lbl_FNCHType.Name = "Lbl_FNCHType";
            this.Lbl_FNCHType.Text = "出号类型：";
            // 
            // Cbb_FNCHType
            // 
            this.Cbb_FNCHType.DropDownStyle = ComboBoxStyle.DropDownList;
            this.Cbb_FNCHType.Location = new Point(276, 5);
            this.Cbb_FNCHType.Name = "Cbb_FNCHType";
            this.Cbb_FNCHType.Size = new Size(110, 25);
            this.Cbb_FNCHType.SelectedIndexChanged += new EventHandler(this.Cbb_FNCHType_SelectedIndexChanged);
            // 
            // Txt_FNName
            // 
            this.Txt_FNName.Location = new Point(83, 5);
            this.Txt_FNName.Name = "Txt_FNName";
            this.Txt_FNName.Size = new Size(110, 23);
            // 
            // Txt_MN4
            // 
            this.Txt_MN4.Location = new Point(90, 61);
            this.Txt_MN4.Name = "Txt_MN4";
            this.Txt_MN4.Size = new Size(80, 23);
            // 
            // Ckb_MN4
            // 
            this.Ckb_MN4.Location = new Point(5, 61);
            this.Ckb_MN4.Name = "Ckb_MN4";
            this.Ckb_MN4.Size = new Size(80, 24);
            this.Ckb_MN4.Text = "虚拟4";
            this.Ckb_MN4.CheckedChanged += new EventHandler(this.Ckb_MN4_CheckedChanged);
            // 
            // Txt_MN3
            // 
            this.Txt_MN3.Location = new Point(175, 33);
            this.Txt_MN3.Name = "Txt_MN3";
            this.Txt_MN3.Size = new Size(80, 23);
            // 
            // Ckb_MN3
            // 
            this.Ckb_MN3.Location = new Point(90, 33);
            this.Ckb_MN3.Name = "Ckb_MN3";
            this.Ckb_MN3.Size = new Size(80, 24);
            this.Ckb_MN3.Text = "虚拟3";
            this.Ckb_MN3.CheckedChanged += new EventHandler(this.Ckb_MN3_CheckedChanged);
            // 
            // Pnl_BetsInfoTop
            // 
            this.Pnl_BetsInfoTop.Controls.Add(this.Pnl_BetsInfoTopMain);
            this.Pnl_BetsInfoTop.Controls.Add(this.Pnl_BetsInfoTopLeft);
            this.Pnl_BetsInfoTop.Controls.Add(this.Pnl_BetsInfoTopRight1);
            this.Pnl_BetsInfoTop.Controls.Add(this.Pnl_BetsInfoTopRight);
            this.Pnl_BetsInfoTop.Dock = DockStyle.Top;
            this.Pnl_BetsInfoTop.Name = "Pnl_BetsInfoTop";
            this.Pnl_BetsInfoTop.Size = new Size(200, 120);
            // 
            // Pnl_BetsInfoTopLeft
            // 
            this.Pnl_BetsInfoTopLeft.Controls.Add(this.Btn_Bets);
            this.Pnl_BetsInfoTopLeft.Controls.Add(this.Ckb_TBCount);
            this.Pnl_BetsInfoTopLeft.Dock = DockStyle.Left;
            this.Pnl_BetsInfoTopLeft.Name = "Pnl_BetsInfoTopLeft";
            this.Pnl_BetsInfoTopLeft.Size = new Size(100, 200);
            // 
            // Pnl_BetsInfoTopMain
            // 
            this.Pnl_BetsInfoTopMain.Controls.Add(this.Lbl_BetsTime1);
            this.Pnl_BetsInfoTopMain.Controls.Add(this.Nm_BetsTime);
            this.Pnl_BetsInfoTopMain.Controls.Add(this.Lbl_BetsTime2);
            this.Pnl_BetsInfoTopMain.Controls.Add(this.Ckb_BetsBeginTime);
            this.Pnl_BetsInfoTopMain.Controls.Add(this.Dtp_BetsBeginTime);
            this.Pnl_BetsInfoTopMain.Controls.Add(this.Ckb_BetsEndTime);
            this.Pnl_BetsInfoTopMain.Controls.Add(this.Dtp_BetsEndTime);
            this.Pnl_BetsInfoTopMain.Controls.Add(this.Cbb_BetsEndType);
            this.Pnl_BetsInfoTopMain.Dock = DockStyle.Fill;
            this.Pnl_BetsInfoTopMain.Name = "Pnl_BetsInfoTopMain";
            // 
            // Pnl_BetsInfoTopRight
            // 
            this.Pnl_BetsInfoTopRight.Dock = DockStyle.Right;
            this.Pnl_BetsInfoTopRight.Name = "Pnl_BetsInfoTopRight";
            this.Pnl_BetsInfoTopRight.Size = new Size(0, 200);
            // 
            // Lbl_MNBetsGainPlanValue
            // 
            this.Lbl_MNBetsGainPlanValue.Location = new Point(395, 5);
            this.Lbl_MNBetsGainPlanValue.AutoSize = true;
            this.Lbl_MNBetsGainPlanValue.Name = "Lbl_MNBetsGainPlanValue";
            this.Lbl_MNBetsGainPlanValue.Text = "0.000";
            // 
            // Lbl_MNBetsGainPlanKey
            // 
            this.Lbl_MNBetsGainPlanKey.Location = new Point(317, 5);
            this.Lbl_MNBetsGainPlanKey.AutoSize = true;
            this.Lbl_MNBetsGainPlanKey.Name = "Lbl_MNBetsGainPlanKey";
            this.Lbl_MNBetsGainPlanKey.Text = "虚拟盈亏：";
            // 
            // Lbl_MNBets
            // 
            this.Lbl_MNBets.Location = new Point(175, 61);
            this.Lbl_MNBets.AutoSize = true;
            this.Lbl_MNBets.Name = "Lbl_MNBets";
            this.Lbl_MNBets.Text = "起始：";
            // 
            // Lbl_MNBetsMoneyPlanValue
            // 
            this.Lbl_MNBetsMoneyPlanValue.Location = new Point(5, 33);
            this.Lbl_MNBetsMoneyPlanValue.AutoSize = true;
            this.Lbl_MNBetsMoneyPlanValue.Name = "Lbl_MNBetsMoneyPlanValue";
            this.Lbl_MNBetsMoneyPlanValue.Text = "0.000";
            // 
            // Lbl_MNBetsMoneyPlanKey
            // 
            this.Lbl_MNBetsMoneyPlanKey.Location = new Point(473, 5);
            this.Lbl_MNBetsMoneyPlanKey.AutoSize = true;
            this.Lbl_MNBetsMoneyPlanKey.Name = "Lbl_MNBetsMoneyPlanKey";
            this.Lbl_MNBetsMoneyPlanKey.Text = "虚拟金额：";
            // 
            // Lbl_BetsMoneyPlanValue
            // 
            this.Lbl_BetsMoneyPlanValue.Location = new Point(239, 5);
            this.Lbl_BetsMoneyPlanValue.AutoSize = true;
            this.Lbl_BetsMoneyPlanValue.Name = "Lbl_BetsMoneyPlanValue";
            this.Lbl_BetsMoneyPlanValue.Text = "0.000";
            // 
            // Lbl_BetsMoneyPlanKey
            // 
            this.Lbl_BetsMoneyPlanKey.Location = new Point(161, 5);
            this.Lbl_BetsMoneyPlanKey.AutoSize = true;
            this.Lbl_BetsMoneyPlanKey.Name = "Lbl_BetsMoneyPlanKey";
            this.Lbl_BetsMoneyPlanKey.Text = "投注金额：";
            // 
            // Tap_LSData
            // 
            this.Tap_LSData.Controls.Add(this.Pnl_LSData);
            this.Tap_LSData.Name = "Tap_LSData";
            this.Tap_LSData.Text = "两面追单";
            // 
            // Pnl_LSData
            // 
            this.Pnl_LSData.Controls.Add(this.Pnl_LSDataMain);
            this.Pnl_LSData.Controls.Add(this.Pnl_LSDataTop);
            this.Pnl_LSData.Dock = DockStyle.Fill;
            this.Pnl_LSData.Name = "Pnl_LSData";
            // 
            // Pnl_LSDataTop
            // 
            this.Pnl_LSDataTop.Controls.Add(this.Pnl_LSDataTop1);
            this.Pnl_LSDataTop.Controls.Add(this.Pnl_LSDataLeft);
            this.Pnl_LSDataTop.Controls.Add(this.Pnl_LSDataRight);
            this.Pnl_LSDataTop.Dock = DockStyle.Top;
            this.Pnl_LSDataTop.Name = "Pnl_LSDataTop";
            this.Pnl_LSDataTop.Size = new Size(200, 64);
            // 
            // lsDataTitleLabel
            // 
            this.lsDataTitleLabel.Location = new Point(5, 5);
            this.lsDataTitleLabel.AutoSize = true;
            this.lsDataTitleLabel.Name = "lsDataTitleLabel";
            this.lsDataTitleLabel.Text = "统计截止：";
            // 
            // Dtp_LSDataRange
            // 
            this.Dtp_LSDataRange.Location = new Point(83, 5);
            this.Dtp_LSDataRange.Name = "Dtp_LSDataRange";
            this.Dtp_LSDataRange.Size = new Size(90, 23);
            this.Dtp_LSDataRange.Format = DateTimePickerFormat.Short;
            // 
            // Lbl_LSLotteryKey
            // 
            this.Lbl_LSLotteryKey.Location = new Point(178, 5);
            this.Lbl_LSLotteryKey.AutoSize = true;
            this.Lbl_LSLotteryKey.Name = "Lbl_LSLotteryKey";
            this.Lbl_LSLotteryKey.Text = "彩种：";
            // 
            // Cbb_LSFN
            // 
            this.Cbb_LSFN.DropDownStyle = ComboBoxStyle.DropDownList;
            this.Cbb_LSFN.Location = new Point(5, 33);
            this.Cbb_LSFN.Name = "Cbb_LSFN";
            this.Cbb_LSFN.Size = new Size(110, 25);
            this.Cbb_LSFN.SelectedIndexChanged += new EventHandler(this.Cbb_LSFN_SelectedIndexChanged);
            // 
            // Lbl_LSFN
            // 
            this.Lbl_LSFN.Location = new Point(295, 5);
            this.Lbl_LSFN.AutoSize = true;
            this.Lbl_LSFN.Name = "Lbl_LSFN";
            this.Lbl_LSFN.Text = "方案：";
            // 
            // Btn_LSRefresh
            // 
            this.Btn_LSRefresh.Location = new Point(5, 90);
            this.Btn_LSRefresh.Name = "Btn_LSRefresh";
            this.Btn_LSRefresh.Size = new Size(90, 50);
            this.Btn_LSRefresh.Text = "开始统计";
            this.Btn_LSRefresh.UseVisualStyleBackColor = true;
            this.Btn_LSRefresh.Click += new EventHandler(this.Btn_LSRefresh_Click);
            // 
            // Pnl_LSDataMain
            // 
            this.Pnl_LSDataMain.Controls.Add(this.Egv_LSDataList);
            this.Pnl_LSDataMain.Dock = DockStyle.Fill;
            this.Pnl_LSDataMain.Name = "Pnl_LSDataMain";
            // 
            // Egv_LSDataList
            // 
            this.Egv_LSDataList.Dock = DockStyle.Fill;
            this.Egv_LSDataList.Name = "Egv_LSDataList";
            // 
            // Pnl_BetsInfoMN
            // 
            this.Pnl_BetsInfoMN.Controls.Add(this.Pnl_BetsInfoMNRight);
            this.Pnl_BetsInfoMN.Controls.Add(this.Ckb_MNBets);
            this.Pnl_BetsInfoMN.Dock = DockStyle.Top;
            this.Pnl_BetsInfoMN.Name = "Pnl_BetsInfoMN";
            this.Pnl_BetsInfoMN.Size = new Size(200, 151);
            // 
            // Ckb_LSBJ
            // 
            this.Ckb_LSBJ.Location = new Point(5, 5);
            this.Ckb_LSBJ.Name = "Ckb_LSBJ";
            this.Ckb_LSBJ.Size = new Size(80, 24);
            this.Ckb_LSBJ.Text = "标记";
            this.Ckb_LSBJ.CheckedChanged += new EventHandler(this.Ckb_LSBJ_CheckedChanged);
            // 
            // Cbb_LSBJType
            // 
            this.Cbb_LSBJType.Items.AddRange(new object[] {
            "今日最大遗漏",
            "昨日最大遗漏",
            "一周最大遗漏",
            "一月最大遗漏",
            "最大连挂",
            "最大连中"});
            this.Cbb_LSBJType.DropDownStyle = ComboBoxStyle.DropDownList;
            this.Cbb_LSBJType.Location = new Point(5, 33);
            this.Cbb_LSBJType.Name = "Cbb_LSBJType";
            this.Cbb_LSBJType.Size = new Size(110, 25);
            // 
            // Nm_LSBJExpect
            // 
            this.Nm_LSBJExpect.Location = new Point(5, 62);
            this.Nm_LSBJExpect.Name = "Nm_LSBJExpect";
            this.Nm_LSBJExpect.Size = new Size(60, 23);
            this.Nm_LSBJExpect.Maximum = new decimal(new int[] {99999, 0, 0, 0});
            // 
            // Lbl_LSBJExpect2
            // 
            this.Lbl_LSBJExpect2.Location = new Point(70, 62);
            this.Lbl_LSBJExpect2.AutoSize = true;
            this.Lbl_LSBJExpect2.Name = "Lbl_LSBJExpect2";
            this.Lbl_LSBJExpect2.Text = "期";
            // 
            // Cbb_BetsEndType
            // 
            this.Cbb_BetsEndType.Items.AddRange(new object[] {
            "停止投注",
            "停止新增方案"});
            this.Cbb_BetsEndType.DropDownStyle = ComboBoxStyle.DropDownList;
            this.Cbb_BetsEndType.Location = new Point(5, 89);
            this.Cbb_BetsEndType.Name = "Cbb_BetsEndType";
            this.Cbb_BetsEndType.Size = new Size(110, 25);
            // 
            // Rdb_LSBJExpect
            // 
            this.Rdb_LSBJExpect.Location = new Point(120, 33);
            this.Rdb_LSBJExpect.Name = "Rdb_LSBJExpect";
            this.Rdb_LSBJExpect.Size = new Size(80, 24);
            this.Rdb_LSBJExpect.Text = "遗漏≥";
            this.Rdb_LSBJExpect.CheckedChanged += new EventHandler(this.Rdb_LSBJType_CheckedChanged);
            // 
            // Rdb_LSBJType
            // 
            this.Rdb_LSBJType.Location = new Point(90, 5);
            this.Rdb_LSBJType.Name = "Rdb_LSBJType";
            this.Rdb_LSBJType.Size = new Size(80, 24);
            this.Rdb_LSBJType.Text = "按类型";
            this.Rdb_LSBJType.CheckedChanged += new EventHandler(this.Rdb_LSBJType_CheckedChanged);
            // 
            // Pnl_BetsInfoTopRight1
            // 
            this.Pnl_BetsInfoTopRight1.Controls.Add(this.Ckb_FNLT);
            this.Pnl_BetsInfoTopRight1.Controls.Add(this.Ckb_CombinaBets);
            this.Pnl_BetsInfoTopRight1.Dock = DockStyle.Bottom;
            this.Pnl_BetsInfoTopRight1.Name = "Pnl_BetsInfoTopRight1";
            this.Pnl_BetsInfoTopRight1.Size = new Size(200, 33);
            // 
            // Ckb_LSAutoRefresh
            // 
            this.Ckb_LSAutoRefresh.Location = new Point(96, 62);
            this.Ckb_LSAutoRefresh.Name = "Ckb_LSAutoRefresh";
            this.Ckb_LSAutoRefresh.Size = new Size(80, 24);
            this.Ckb_LSAutoRefresh.Text = "自动刷新";
            // 
            // Tap_BTCount
            // 
            this.Tap_BTCount.Controls.Add(this.BT_Main);
            this.Tap_BTCount.Name = "Tap_BTCount";
            this.Tap_BTCount.Text = "倍投计算";
            // 
            // tjBetsTab
            // 
            this.tjBetsTab.Controls.Add(this.Pnl_TJData);
            this.tjBetsTab.Name = "tjBetsTab";
            this.tjBetsTab.Text = "冰封统计";
            // 
            // Pnl_TJData
            // 
            this.Pnl_TJData.Controls.Add(this.Pnl_TJDataMain);
            this.Pnl_TJData.Controls.Add(this.Pnl_TJDataTop);
            this.Pnl_TJData.Dock = DockStyle.Fill;
            this.Pnl_TJData.Name = "Pnl_TJData";
            // 
            // Pnl_TJDataMain
            // 
            this.Pnl_TJDataMain.Controls.Add(this.Egv_TJDataList2);
            this.Pnl_TJDataMain.Controls.Add(this.Pnl_TJDataTop2);
            this.Pnl_TJDataMain.Controls.Add(this.Egv_TJDataList1);
            this.Pnl_TJDataMain.Controls.Add(this.Pnl_TJDataTop1);
            this.Pnl_TJDataMain.Dock = DockStyle.Fill;
            this.Pnl_TJDataMain.Name = "Pnl_TJDataMain";
            // 
            // Egv_TJDataList1
            // 
            this.Egv_TJDataList1.Dock = DockStyle.Top;
            this.Egv_TJDataList1.Name = "Egv_TJDataList1";
            this.Egv_TJDataList1.Size = new Size(200, 200);
            // 
            // Pnl_TJDataTop
            // 
            this.Pnl_TJDataTop.Controls.Add(this.Pnl_TJRight3);
            this.Pnl_TJDataTop.Controls.Add(this.Pnl_TJRight2);
            this.Pnl_TJDataTop.Controls.Add(this.Pnl_TJRight1);
            this.Pnl_TJDataTop.Controls.Add(this.Lbl_TJLotteryKey);
            this.Pnl_TJDataTop.Controls.Add(this.Lbl_TJLotteryValue);
            this.Pnl_TJDataTop.Controls.Add(this.Lbl_TJFN);
            this.Pnl_TJDataTop.Controls.Add(this.Cbb_TJFN);
            this.Pnl_TJDataTop.Controls.Add(this.Lbl_TJPlayKey);
            this.Pnl_TJDataTop.Controls.Add(this.Lbl_TJPlayValue);
            this.Pnl_TJDataTop.Controls.Add(this.tjDataLabel);
            this.Pnl_TJDataTop.Controls.Add(this.Cbb_TJPrize);
            this.Pnl_TJDataTop.Controls.Add(this.Txt_TJPrize);
            this.Pnl_TJDataTop.Controls.Add(this.Lbl_TJDataRange);
            this.Pnl_TJDataTop.Controls.Add(this.Dtp_TJDataRange1);
            this.Pnl_TJDataTop.Controls.Add(this.Lbl_TJData);
            this.Pnl_TJDataTop.Controls.Add(this.Dtp_TJDataRange2);
            this.Pnl_TJDataTop.Controls.Add(this.Ckb_TJTimeRange);
            this.Pnl_TJDataTop.Controls.Add(this.Dtp_TJTimeRange1);
            this.Pnl_TJDataTop.Controls.Add(this.Lbl_TJTime);
            this.Pnl_TJDataTop.Controls.Add(this.Dtp_TJTimeRange2);
            this.Pnl_TJDataTop.Controls.Add(this.Ckb_TJReset);
            this.Pnl_TJDataTop.Controls.Add(this.Ckb_DownMore);
            this.Pnl_TJDataTop.Dock = DockStyle.Top;
            this.Pnl_TJDataTop.Name = "Pnl_TJDataTop";
            this.Pnl_TJDataTop.Size = new Size(200, 91);
            // 
            // Dtp_TJDataRange1
            // 
            this.Dtp_TJDataRange1.Location = new Point(257, 34);
            this.Dtp_TJDataRange1.Name = "Dtp_TJDataRange1";
            this.Dtp_TJDataRange1.Size = new Size(90, 23);
            this.Dtp_TJDataRange1.Format = DateTimePickerFormat.Short;
            // 
            // Lbl_TJDataRange
            // 
            this.Lbl_TJDataRange.Location = new Point(205, 34);
            this.Lbl_TJDataRange.AutoSize = true;
            this.Lbl_TJDataRange.Name = "Lbl_TJDataRange";
            this.Lbl_TJDataRange.Text = "日期：";
            // 
            // Lbl_TJData
            // 
            this.Lbl_TJData.Location = new Point(352, 34);
            this.Lbl_TJData.AutoSize = true;
            this.Lbl_TJData.Name = "Lbl_TJData";
            this.Lbl_TJData.Text = "至";
            // 
            // Lbl_TJFN
            // 
            this.Lbl_TJFN.Location = new Point(122, 5);
            this.Lbl_TJFN.AutoSize = true;
            this.Lbl_TJFN.Name = "Lbl_TJFN";
            this.Lbl_TJFN.Text = "方案：";
            // 
            // Cbb_TJFN
            // 
            this.Cbb_TJFN.DropDownStyle = ComboBoxStyle.DropDownList;
            this.Cbb_TJFN.Location = new Point(174, 5);
            this.Cbb_TJFN.Name = "Cbb_TJFN";
            this.Cbb_TJFN.Size = new Size(110, 25);
            this.Cbb_TJFN.SelectedIndexChanged += new EventHandler(this.Cbb_TJFN_SelectedIndexChanged);
            // 
            // Lbl_TJLotteryKey
            // 
            this.Lbl_TJLotteryKey.Location = new Point(5, 5);
            this.Lbl_TJLotteryKey.AutoSize = true;
            this.Lbl_TJLotteryKey.Name = "Lbl_TJLotteryKey";
            this.Lbl_TJLotteryKey.Text = "彩种：";
            // 
            // tjDataLabel
            // 
            this.tjDataLabel.Location = new Point(406, 5);
            this.tjDataLabel.AutoSize = true;
            this.tjDataLabel.Name = "tjDataLabel";
            this.tjDataLabel.Text = "奖金：";
            // 
            // Txt_TJPrize
            // 
            this.Txt_TJPrize.Location = new Point(120, 34);
            this.Txt_TJPrize.Name = "Txt_TJPrize";
            this.Txt_TJPrize.Size = new Size(80, 23);
            // 
            // Dtp_TJTimeRange2
            // 
            this.Dtp_TJTimeRange2.Location = new Point(211, 63);
            this.Dtp_TJTimeRange2.Name = "Dtp_TJTimeRange2";
            this.Dtp_TJTimeRange2.Size = new Size(90, 23);
            this.Dtp_TJTimeRange2.Format = DateTimePickerFormat.Time;
            this.Dtp_TJTimeRange2.ShowUpDown = true;
            // 
            // Lbl_TJTime
            // 
            this.Lbl_TJTime.Location = new Point(185, 63);
            this.Lbl_TJTime.AutoSize = true;
            this.Lbl_TJTime.Name = "Lbl_TJTime";
            this.Lbl_TJTime.Text = "至";
            // 
            // Dtp_TJTimeRange1
            // 
            this.Dtp_TJTimeRange1.Location = new Point(90, 63);
            this.Dtp_TJTimeRange1.Name = "Dtp_TJTimeRange1";
            this.Dtp_TJTimeRange1.Size = new Size(90, 23);
            this.Dtp_TJTimeRange1.Format = DateTimePickerFormat.Time;
            this.Dtp_TJTimeRange1.ShowUpDown = true;
            // 
            // Ckb_TJTimeRange
            // 
            this.Ckb_TJTimeRange.Location = new Point(5, 63);
            this.Ckb_TJTimeRange.Name = "Ckb_TJTimeRange";
            this.Ckb_TJTimeRange.Size = new Size(80, 24);
            this.Ckb_TJTimeRange.Text = "时间段";
            // 
            // Ckb_TJReset
            // 
            this.Ckb_TJReset.Location = new Point(306, 63);
            this.Ckb_TJReset.Name = "Ckb_TJReset";
            this.Ckb_TJReset.Size = new Size(80, 24);
            this.Ckb_TJReset.Text = "每天重置";
            // 
            // Dtp_TJDataRange2
            // 
            this.Dtp_TJDataRange2.Location = new Point(378, 34);
            this.Dtp_TJDataRange2.Name = "Dtp_TJDataRange2";
            this.Dtp_TJDataRange2.Size = new Size(90, 23);
            this.Dtp_TJDataRange2.Format = DateTimePickerFormat.Short;
            // 
            // Pnl_TJRight1
            // 
            this.Pnl_TJRight1.Controls.Add(this.Btn_TJRefresh);
            this.Pnl_TJRight1.Dock = DockStyle.Right;
            this.Pnl_TJRight1.Name = "Pnl_TJRight1";
            this.Pnl_TJRight1.Size = new Size(100, 200);
            // 
            // Btn_TJRefresh
            // 
            this.Btn_TJRefresh.Location = new Point(5, 5);
            this.Btn_TJRefresh.Name = "Btn_TJRefresh";
            this.Btn_TJRefresh.Size = new Size(90, 50);
            this.Btn_TJRefresh.Text = "开始统计";
            this.Btn_TJRefresh.UseVisualStyleBackColor = true;
            this.Btn_TJRefresh.Click += new EventHandler(this.Btn_TJRefresh_Click);
            // 
            // Pnl_TJDataTop1
            // 
            this.Pnl_TJDataTop1.Controls.Add(this.Pnl_TJDataHint);
            this.Pnl_TJDataTop1.Controls.Add(this.Ckb_AutoSizeTJ);
            this.Pnl_TJDataTop1.Controls.Add(this.Ckb_TJTop);
            this.Pnl_TJDataTop1.Dock = DockStyle.Top;
            this.Pnl_TJDataTop1.Name = "Pnl_TJDataTop1";
            this.Pnl_TJDataTop1.Size = new Size(200, 33);
            // 
            // Pnl_TJDataHint
            // 
            this.Pnl_TJDataHint.Location = new Point(5, 5);
            this.Pnl_TJDataHint.AutoSize = true;
            this.Pnl_TJDataHint.Name = "Pnl_TJDataHint";
            this.Pnl_TJDataHint.Text = "每日统计";
            // 
            // Pnl_TJDataTop2
            // 
            this.Pnl_TJDataTop2.Controls.Add(this.Pnl_TJDataFind);
            this.Pnl_TJDataTop2.Dock = DockStyle.Top;
            this.Pnl_TJDataTop2.Name = "Pnl_TJDataTop2";
            this.Pnl_TJDataTop2.Size = new Size(200, 30);
            // 
            // Pnl_TJDataFind
            // 
            this.Pnl_TJDataFind.Controls.Add(this.Lbl_TJFindXS);
            this.Pnl_TJDataFind.Controls.Add(this.Nm_TJFindXS);
            this.Pnl_TJDataFind.Controls.Add(this.Ckb_TJFindXS);
            this.Pnl_TJDataFind.Dock = DockStyle.Right;
            this.Pnl_TJDataFind.Name = "Pnl_TJDataFind";
            this.Pnl_TJDataFind.Size = new Size(300, 200);
            // 
            // Egv_TJDataList2
            // 
            this.Egv_TJDataList2.Dock = DockStyle.Fill;
            this.Egv_TJDataList2.Name = "Egv_TJDataList2";
            // 
            // Lbl_TJFindXS
            // 
            this.Lbl_TJFindXS.Location = new Point(5, 5);
            this.Lbl_TJFindXS.AutoSize = true;
            this.Lbl_TJFindXS.Name = "Lbl_TJFindXS";
            this.Lbl_TJFindXS.Text = "查找第";
            // 
            // Lbl_LSRefreshHint
            // 
            this.Lbl_LSRefreshHint.Location = new Point(5, 5);
            this.Lbl_LSRefreshHint.AutoSize = true;
            this.Lbl_LSRefreshHint.Name = "Lbl_LSRefreshHint";
            this.Lbl_LSRefreshHint.Text = "正在统计中...";
            // 
            // Ckb_ViewTop
            // 
            this.Ckb_ViewTop.Location = new Point(5, 5);
            this.Ckb_ViewTop.Name = "Ckb_ViewTop";
            this.Ckb_ViewTop.Size = new Size(80, 24);
            this.Ckb_ViewTop.Text = "顶部";
            this.Ckb_ViewTop.Click += new EventHandler(this.Ckb_ViewTop_Click);
            // 
            // Pnl_TJRight3
            // 
            this.Pnl_TJRight3.Controls.Add(this.Lbl_TJRefreshHint);
            this.Pnl_TJRight3.Controls.Add(this.Ckb_TJStop);
            this.Pnl_TJRight3.Dock = DockStyle.Right;
            this.Pnl_TJRight3.Name = "Pnl_TJRight3";
            this.Pnl_TJRight3.Size = new Size(200, 200);
            this.Pnl_TJRight3.Visible = false;
            // 
            // Lbl_TJRefreshHint
            // 
            this.Lbl_TJRefreshHint.Location = new Point(5, 5);
            this.Lbl_TJRefreshHint.AutoSize = true;
            this.Lbl_TJRefreshHint.Name = "Lbl_TJRefreshHint";
            this.Lbl_TJRefreshHint.Text = "正在统计中...";
            // 
            // Lbl_BetsCountValue
            // 
            this.Lbl_BetsCountValue.Location = new Point(161, 33);
            this.Lbl_BetsCountValue.AutoSize = true;
            this.Lbl_BetsCountValue.Name = "Lbl_BetsCountValue";
            // 
            // Lbl_BetsCountKey
            // 
            this.Lbl_BetsCountKey.Location = new Point(83, 33);
            this.Lbl_BetsCountKey.AutoSize = true;
            this.Lbl_BetsCountKey.Name = "Lbl_BetsCountKey";
            this.Lbl_BetsCountKey.Text = "投注期数：";
            // 
            // Txt_ID
            // 
            this.Txt_ID.Location = new Point(57, 34);
            this.Txt_ID.Name = "Txt_ID";
            this.Txt_ID.Size = new Size(110, 23);
            // 
            // Txt_PW
            // 
            this.Txt_PW.Location = new Point(5, 62);
            this.Txt_PW.Name = "Txt_PW";
            this.Txt_PW.Size = new Size(110, 23);
            this.Txt_PW.PasswordChar = '*';
            // 
            // Ckb_TJTop
            // 
            this.Ckb_TJTop.Location = new Point(155, 5);
            this.Ckb_TJTop.Name = "Ckb_TJTop";
            this.Ckb_TJTop.Size = new Size(80, 24);
            this.Ckb_TJTop.Text = "隐藏";
            this.Ckb_TJTop.Click += new EventHandler(this.Ckb_TJTop_Click);
            // 
            // Lbl_Lottery
            // 
            this.Lbl_Lottery.Location = new Point(5, 5);
            this.Lbl_Lottery.AutoSize = true;
            this.Lbl_Lottery.Name = "Lbl_Lottery";
            this.Lbl_Lottery.Text = "彩种：";
            // 
            // Pnl_LTUserInfo
            // 
            this.Pnl_LTUserInfo.Controls.Add(this.Pnl_LTUserInfoTop);
            this.Pnl_LTUserInfo.Dock = DockStyle.Fill;
            this.Pnl_LTUserInfo.Name = "Pnl_LTUserInfo";
            // 
            // Ckb_RrfreshPT
            // 
            this.Ckb_RrfreshPT.Location = new Point(90, 38);
            this.Ckb_RrfreshPT.Name = "Ckb_RrfreshPT";
            this.Ckb_RrfreshPT.Size = new Size(80, 24);
            this.Ckb_RrfreshPT.Text = "平台线路";
            this.Ckb_RrfreshPT.Checked = true;
            this.Ckb_RrfreshPT.CheckedChanged += new EventHandler(this.Ckb_RrfreshPT_CheckedChanged);
            // 
            // Ckb_LeftInfo
            // 
            this.Ckb_LeftInfo.Location = new Point(5, 38);
            this.Ckb_LeftInfo.Name = "Ckb_LeftInfo";
            this.Ckb_LeftInfo.Size = new Size(80, 24);
            this.Ckb_LeftInfo.Text = "左侧信息";
            this.Ckb_LeftInfo.Checked = true;
            this.Ckb_LeftInfo.CheckedChanged += new EventHandler(this.Ckb_LeftInfo_CheckedChanged);
            // 
            // Pnl_AppName
            // 
            this.Pnl_AppName.Controls.Add(this.Lbl_AppName);
            this.Pnl_AppName.Controls.Add(this.Txt_AppName);
            this.Pnl_AppName.Controls.Add(this.Ckb_AppName);
            this.Pnl_AppName.Controls.Add(this.Lbl_AppHint);
            this.Pnl_AppName.Dock = DockStyle.Top;
            this.Pnl_AppName.Name = "Pnl_AppName";
            this.Pnl_AppName.Size = new Size(200, 33);
            // 
            // Txt_AppName
            // 
            this.Txt_AppName.Location = new Point(83, 5);
            this.Txt_AppName.Name = "Txt_AppName";
            this.Txt_AppName.Size = new Size(110, 23);
            // 
            // Lbl_AppName
            // 
            this.Lbl_AppName.Location = new Point(5, 5);
            this.Lbl_AppName.AutoSize = true;
            this.Lbl_AppName.Name = "Lbl_AppName";
            this.Lbl_AppName.Text = "软件标题：";
            // 
            // Ckb_Data
            // 
            this.Ckb_Data.Location = new Point(175, 38);
            this.Ckb_Data.Name = "Ckb_Data";
            this.Ckb_Data.Size = new Size(80, 24);
            this.Ckb_Data.Text = "开奖数据";
            this.Ckb_Data.Checked = true;
            this.Ckb_Data.CheckedChanged += new EventHandler(this.Ckb_Data_CheckedChanged);
            // 
            // Ckb_OpenHint
            // 
            this.Ckb_OpenHint.Location = new Point(345, 38);
            this.Ckb_OpenHint.Name = "Ckb_OpenHint";
            this.Ckb_OpenHint.Size = new Size(80, 24);
            this.Ckb_OpenHint.Text = "开奖提示";
            // 
            // FN_DMLH
            // 
            this.FN_DMLH.Dock = DockStyle.Fill;
            this.FN_DMLH.Name = "FN_DMLH";
            this.FN_DMLH.Visible = false;
            // 
            // Lbl_BetsTime2
            // 
            this.Lbl_BetsTime2.Location = new Point(122, 5);
            this.Lbl_BetsTime2.AutoSize = true;
            this.Lbl_BetsTime2.Name = "Lbl_BetsTime2";
            this.Lbl_BetsTime2.Text = "秒投注";
            // 
            // Lbl_BetsTime1
            // 
            this.Lbl_BetsTime1.Location = new Point(5, 5);
            this.Lbl_BetsTime1.AutoSize = true;
            this.Lbl_BetsTime1.Name = "Lbl_BetsTime1";
            this.Lbl_BetsTime1.Text = "开奖后";
            // 
            // Nm_BetsTime
            // 
            this.Nm_BetsTime.Location = new Point(57, 5);
            this.Nm_BetsTime.Name = "Nm_BetsTime";
            this.Nm_BetsTime.Size = new Size(60, 23);
            this.Nm_BetsTime.Maximum = new decimal(new int[] {99999, 0, 0, 0});
            // 
            // Tap_BTFN
            // 
            this.Tap_BTFN.Controls.Add(this.Pnl_BTFN);
            this.Tap_BTFN.Name = "Tap_BTFN";
            this.Tap_BTFN.Text = "高级倍投";
            // 
            // Pnl_BTFN
            // 
            this.Pnl_BTFN.Controls.Add(this.Pnl_BTFNMain);
            this.Pnl_BTFN.Controls.Add(this.Pnl_BTFNList);
            this.Pnl_BTFN.Dock = DockStyle.Fill;
            this.Pnl_BTFN.Name = "Pnl_BTFN";
            // 
            // Pnl_BTFNMain
            // 
            this.Pnl_BTFNMain.Controls.Add(this.Lbl_GJFNEncrypt);
            this.Pnl_BTFNMain.Controls.Add(this.Egv_BTFNTimesList);
            this.Pnl_BTFNMain.Controls.Add(this.Pnl_TimesBottom);
            this.Pnl_BTFNMain.Dock = DockStyle.Fill;
            this.Pnl_BTFNMain.Name = "Pnl_BTFNMain";
            // 
            // Egv_BTFNTimesList
            // 
            this.Egv_BTFNTimesList.Dock = DockStyle.Fill;
            this.Egv_BTFNTimesList.Name = "Egv_BTFNTimesList";
            this.Egv_BTFNTimesList.CellMouseDoubleClick += new DataGridViewCellMouseEventHandler(this.Egv_BTFNTimesList_CellMouseDoubleClick);
            // 
            // Pnl_TimesBottom
            // 
            this.Pnl_TimesBottom.Controls.Add(this.Ckb_AddTimes);
            this.Pnl_TimesBottom.Controls.Add(this.Ckb_EditTimes);
            this.Pnl_TimesBottom.Controls.Add(this.Ckb_DeleteTimes);
            this.Pnl_TimesBottom.Controls.Add(this.Ckb_ClearTimes);
            this.Pnl_TimesBottom.Controls.Add(this.Ckb_SaveTimes);
            this.Pnl_TimesBottom.Controls.Add(this.Lbl_BTFNEdit);
            this.Pnl_TimesBottom.Controls.Add(this.Cbb_BTFNEdit);
            this.Pnl_TimesBottom.Controls.Add(this.Nm_BTFNEdit);
            this.Pnl_TimesBottom.Controls.Add(this.Ckb_BTFNEditSkip);
            this.Pnl_TimesBottom.Controls.Add(this.Ckb_BTFNEdit);
            this.Pnl_TimesBottom.Dock = DockStyle.Bottom;
            this.Pnl_TimesBottom.Name = "Pnl_TimesBottom";
            this.Pnl_TimesBottom.Size = new Size(200, 62);
            // 
            // Pnl_BTFNList
            // 
            this.Pnl_BTFNList.Controls.Add(this.Egv_BTFNMain);
            this.Pnl_BTFNList.Controls.Add(this.Pnl_FNBottom);
            this.Pnl_BTFNList.Dock = DockStyle.Left;
            this.Pnl_BTFNList.Name = "Pnl_BTFNList";
            this.Pnl_BTFNList.Size = new Size(200, 200);
            // 
            // Egv_BTFNMain
            // 
            this.Egv_BTFNMain.Dock = DockStyle.Fill;
            this.Egv_BTFNMain.Name = "Egv_BTFNMain";
            this.Egv_BTFNMain.CellMouseClick += new DataGridViewCellMouseEventHandler(this.Egv_BTFNMain_CellMouseClick);
            // 
            // Pnl_FNBottom
            // 
            this.Pnl_FNBottom.Controls.Add(this.Ckb_AddBTFN);
            this.Pnl_FNBottom.Controls.Add(this.Ckb_DeleteBTFN);
            this.Pnl_FNBottom.Dock = DockStyle.Bottom;
            this.Pnl_FNBottom.Name = "Pnl_FNBottom";
            this.Pnl_FNBottom.Size = new Size(200, 33);
            // 
            // Lbl_ZQLValue
            // 
            this.Lbl_ZQLValue.Location = new Point(499, 33);
            this.Lbl_ZQLValue.AutoSize = true;
            this.Lbl_ZQLValue.Name = "Lbl_ZQLValue";
            this.Lbl_ZQLValue.Text = "0";
            // 
            // Lbl_ZQLKey
            // 
            this.Lbl_ZQLKey.Location = new Point(434, 33);
            this.Lbl_ZQLKey.AutoSize = true;
            this.Lbl_ZQLKey.Name = "Lbl_ZQLKey";
            this.Lbl_ZQLKey.Text = "准确率：";
            // 
            // Lbl_LGMaxValue
            // 
            this.Lbl_LGMaxValue.Location = new Point(408, 33);
            this.Lbl_LGMaxValue.AutoSize = true;
            this.Lbl_LGMaxValue.Name = "Lbl_LGMaxValue";
            this.Lbl_LGMaxValue.Text = "0";
            // 
            // Lbl_LGMaxKey
            // 
            this.Lbl_LGMaxKey.Location = new Point(330, 33);
            this.Lbl_LGMaxKey.AutoSize = true;
            this.Lbl_LGMaxKey.Name = "Lbl_LGMaxKey";
            this.Lbl_LGMaxKey.Text = "最大连挂：";
            // 
            // Lbl_LZMaxValue
            // 
            this.Lbl_LZMaxValue.Location = new Point(304, 33);
            this.Lbl_LZMaxValue.AutoSize = true;
            this.Lbl_LZMaxValue.Name = "Lbl_LZMaxValue";
            this.Lbl_LZMaxValue.Text = "0";
            // 
            // Lbl_LZMaxKey
            // 
            this.Lbl_LZMaxKey.Location = new Point(226, 33);
            this.Lbl_LZMaxKey.AutoSize = true;
            this.Lbl_LZMaxKey.Name = "Lbl_LZMaxKey";
            this.Lbl_LZMaxKey.Text = "最大连中：";
            // 
            // Cbb_TJPrize
            // 
            this.Cbb_TJPrize.Items.AddRange(new object[] {
            "自动",
            "手动"});
            this.Cbb_TJPrize.DropDownStyle = ComboBoxStyle.DropDownList;
            this.Cbb_TJPrize.Location = new Point(5, 34);
            this.Cbb_TJPrize.Name = "Cbb_TJPrize";
            this.Cbb_TJPrize.Size = new Size(110, 25);
            this.Cbb_TJPrize.SelectedIndexChanged += new EventHandler(this.Cbb_TJPrize_SelectedIndexChanged);
            // 
            // Lbl_TJPlayValue
            // 
            this.Lbl_TJPlayValue.Location = new Point(341, 5);
            this.Lbl_TJPlayValue.AutoSize = true;
            this.Lbl_TJPlayValue.Name = "Lbl_TJPlayValue";
            this.Lbl_TJPlayValue.Visible = false;
            // 
            // Nm_TJFindXS
            // 
            this.Nm_TJFindXS.Location = new Point(57, 5);
            this.Nm_TJFindXS.Name = "Nm_TJFindXS";
            this.Nm_TJFindXS.Size = new Size(60, 23);
            this.Nm_TJFindXS.Maximum = new decimal(new int[] {99999, 0, 0, 0});
            this.Nm_TJFindXS.ValueChanged += new EventHandler(this.Nm_TJFindXS_ValueChanged);
            // 
            // Lbl_LSLotteryValue
            // 
            this.Lbl_LSLotteryValue.Location = new Point(230, 5);
            this.Lbl_LSLotteryValue.AutoSize = true;
            this.Lbl_LSLotteryValue.Name = "Lbl_LSLotteryValue";
            // 
            // Lbl_TJLotteryValue
            // 
            this.Lbl_TJLotteryValue.Location = new Point(57, 5);
            this.Lbl_TJLotteryValue.AutoSize = true;
            this.Lbl_TJLotteryValue.Name = "Lbl_TJLotteryValue";
            // 
            // Lbl_TJPlayKey
            // 
            this.Lbl_TJPlayKey.Location = new Point(289, 5);
            this.Lbl_TJPlayKey.AutoSize = true;
            this.Lbl_TJPlayKey.Name = "Lbl_TJPlayKey";
            this.Lbl_TJPlayKey.Text = "玩法：";
            // 
            // FN_GJKMTM
            // 
            this.FN_GJKMTM.Dock = DockStyle.Fill;
            this.FN_GJKMTM.Name = "FN_GJKMTM";
            this.FN_GJKMTM.Visible = false;
            // 
            // Stp_Hint
            // 
            this.Stp_Hint.Dock = DockStyle.Bottom;
            this.Stp_Hint.Items.AddRange(new ToolStripItem[] {
            this.Tsp_PeopleKey,
            this.Tsp_PeopleValue,
            this.Tsp_LoginKey,
            this.Tsp_LoginValue,
            this.Tsp_QQKey,
            this.Tsp_QQValue,
            this.Tsp_QQGroupKey,
            this.Tsp_QQGroupValue,
            this.Tsp_HintKey,
            this.LoginHintLabel});
            this.Stp_Hint.Name = "Stp_Hint";
            // 
            // Ckb_CloseMin
            // 
            this.Ckb_CloseMin.Location = new Point(430, 38);
            this.Ckb_CloseMin.Name = "Ckb_CloseMin";
            this.Ckb_CloseMin.Size = new Size(80, 24);
            this.Ckb_CloseMin.Text = "关闭最小化";
            // 
            // Pnl_LSDataTop1
            // 
            this.Pnl_LSDataTop1.Controls.Add(this.Ckb_LSBJ);
            this.Pnl_LSDataTop1.Controls.Add(this.Rdb_LSBJType);
            this.Pnl_LSDataTop1.Controls.Add(this.Cbb_LSBJType);
            this.Pnl_LSDataTop1.Controls.Add(this.Rdb_LSBJExpect);
            this.Pnl_LSDataTop1.Controls.Add(this.Nm_LSBJExpect);
            this.Pnl_LSDataTop1.Controls.Add(this.Lbl_LSBJExpect2);
            this.Pnl_LSDataTop1.Controls.Add(this.Ckb_LSAutoRefresh);
            this.Pnl_LSDataTop1.Controls.Add(this.Btn_LSRefresh);
            this.Pnl_LSDataTop1.Dock = DockStyle.Fill;
            this.Pnl_LSDataTop1.Name = "Pnl_LSDataTop1";
            // 
            // Pnl_LSDataRight
            // 
            this.Pnl_LSDataRight.Controls.Add(this.Lbl_LSRefreshHint);
            this.Pnl_LSDataRight.Controls.Add(this.Ckb_LSStop);
            this.Pnl_LSDataRight.Dock = DockStyle.Right;
            this.Pnl_LSDataRight.Name = "Pnl_LSDataRight";
            this.Pnl_LSDataRight.Size = new Size(200, 200);
            this.Pnl_LSDataRight.Visible = false;
            // 
            // Pnl_LSDataLeft
            // 
            this.Pnl_LSDataLeft.Controls.Add(this.lsDataTitleLabel);
            this.Pnl_LSDataLeft.Controls.Add(this.Dtp_LSDataRange);
            this.Pnl_LSDataLeft.Controls.Add(this.Lbl_LSLotteryKey);
            this.Pnl_LSDataLeft.Controls.Add(this.Lbl_LSLotteryValue);
            this.Pnl_LSDataLeft.Controls.Add(this.Lbl_LSFN);
            this.Pnl_LSDataLeft.Controls.Add(this.Cbb_LSFN);
            this.Pnl_LSDataLeft.Controls.Add(this.Lbl_LSPlayKey);
            this.Pnl_LSDataLeft.Controls.Add(this.Lbl_LSPlayValue);
            this.Pnl_LSDataLeft.Dock = DockStyle.Left;
            this.Pnl_LSDataLeft.Name = "Pnl_LSDataLeft";
            this.Pnl_LSDataLeft.Size = new Size(420, 200);
            // 
            // Lbl_LSPlayKey
            // 
            this.Lbl_LSPlayKey.Location = new Point(120, 33);
            this.Lbl_LSPlayKey.AutoSize = true;
            this.Lbl_LSPlayKey.Name = "Lbl_LSPlayKey";
            this.Lbl_LSPlayKey.Text = "玩法：";
            // 
            // Lbl_LSPlayValue
            // 
            this.Lbl_LSPlayValue.Location = new Point(172, 33);
            this.Lbl_LSPlayValue.AutoSize = true;
            this.Lbl_LSPlayValue.Name = "Lbl_LSPlayValue";
            this.Lbl_LSPlayValue.Visible = false;
            // 
            // FN_LRWCH
            // 
            this.FN_LRWCH.Dock = DockStyle.Fill;
            this.FN_LRWCH.Name = "FN_LRWCH";
            this.FN_LRWCH.Visible = false;
            // 
            // FN_WJJH
            // 
            this.FN_WJJH.Dock = DockStyle.Fill;
            this.FN_WJJH.Name = "FN_WJJH";
            this.FN_WJJH.Visible = false;
            // 
            // Ckb_BetsSort
            // 
            this.Ckb_BetsSort.Location = new Point(90, 5);
            this.Ckb_BetsSort.Name = "Ckb_BetsSort";
            this.Ckb_BetsSort.Size = new Size(80, 24);
            this.Ckb_BetsSort.Text = "倒序";
            this.Ckb_BetsSort.CheckedChanged += new EventHandler(this.Ckb_BetsSort_CheckedChanged);
            // 
            // Pnl_BetsInfoTop2Left
            // 
            this.Pnl_BetsInfoTop2Left.Controls.Add(this.Ckb_ZTTimes);
            this.Pnl_BetsInfoTop2Left.Controls.Add(this.Nm_ZTTimes);
            this.Pnl_BetsInfoTop2Left.Controls.Add(this.Lbl_ZTTimes);
            this.Pnl_BetsInfoTop2Left.Controls.Add(this.Cbb_ZTTimes);
            this.Pnl_BetsInfoTop2Left.Dock = DockStyle.Left;
            this.Pnl_BetsInfoTop2Left.Name = "Pnl_BetsInfoTop2Left";
            this.Pnl_BetsInfoTop2Left.Size = new Size(160, 200);
            // 
            // Ckb_BTFNEditSkip
            // 
            this.Ckb_BTFNEditSkip.Location = new Point(5, 34);
            this.Ckb_BTFNEditSkip.Name = "Ckb_BTFNEditSkip";
            this.Ckb_BTFNEditSkip.Size = new Size(80, 24);
            this.Ckb_BTFNEditSkip.Text = "跳过0倍";
            // 
            // Nm_BTFNEdit
            // 
            this.Nm_BTFNEdit.Location = new Point(597, 5);
            this.Nm_BTFNEdit.Name = "Nm_BTFNEdit";
            this.Nm_BTFNEdit.Size = new Size(60, 23);
            this.Nm_BTFNEdit.Maximum = new decimal(new int[] {99999, 0, 0, 0});
            this.Nm_BTFNEdit.Minimum = new decimal(new int[] {1, 0, 0, 0});
            this.Nm_BTFNEdit.Value = new decimal(new int[] {1, 0, 0, 0});
            // 
            // Cbb_BTFNEdit
            // 
            this.Cbb_BTFNEdit.Items.AddRange(new object[] {
            "+",
            "-",
            "*",
            "/"});
            this.Cbb_BTFNEdit.DropDownStyle = ComboBoxStyle.DropDownList;
            this.Cbb_BTFNEdit.Location = new Point(482, 5);
            this.Cbb_BTFNEdit.Name = "Cbb_BTFNEdit";
            this.Cbb_BTFNEdit.Size = new Size(110, 25);
            // 
            // Lbl_BTFNEdit
            // 
            this.Lbl_BTFNEdit.Location = new Point(430, 5);
            this.Lbl_BTFNEdit.AutoSize = true;
            this.Lbl_BTFNEdit.Name = "Lbl_BTFNEdit";
            this.Lbl_BTFNEdit.Text = "批量：";
            // 
            // Lbl_IDHint
            // 
            this.Lbl_IDHint.Location = new Point(172, 34);
            this.Lbl_IDHint.AutoSize = true;
            this.Lbl_IDHint.Name = "Lbl_IDHint";
            this.Lbl_IDHint.Text = "账号已锁定";
            this.Lbl_IDHint.Visible = false;
            // 
            // FN_SJCH
            // 
            this.FN_SJCH.Dock = DockStyle.Fill;
            this.FN_SJCH.Name = "FN_SJCH";
            this.FN_SJCH.Visible = false;
            // 
            // Pnl_DataBottom
            // 
            this.Pnl_DataBottom.Controls.Add(this.Egv_DataList);
            this.Pnl_DataBottom.Dock = DockStyle.Fill;
            this.Pnl_DataBottom.Name = "Pnl_DataBottom";
            // 
            // Egv_DataList
            // 
            this.Egv_DataList.Dock = DockStyle.Fill;
            this.Egv_DataList.Name = "Egv_DataList";
            // 
            // Pnl_GG
            // 
            this.Pnl_GG.Controls.Add(this.Piw_Main);
            this.Pnl_GG.Dock = DockStyle.Fill;
            this.Pnl_GG.Name = "Pnl_GG";
            // 
            // Piw_Main
            // 
            this.Piw_Main.Dock = DockStyle.Fill;
            this.Piw_Main.Name = "Piw_Main";
            // 
            // Ckb_FNLT
            // 
            this.Ckb_FNLT.Location = new Point(5, 5);
            this.Ckb_FNLT.Name = "Ckb_FNLT";
            this.Ckb_FNLT.Size = new Size(80, 24);
            this.Ckb_FNLT.Text = "方案轮投";
            // 
            // FN_GJDMLH
            // 
            this.FN_GJDMLH.Dock = DockStyle.Fill;
            this.FN_GJDMLH.Name = "FN_GJDMLH";
            this.FN_GJDMLH.Visible = false;
            // 
            // FN_YLCH
            // 
            this.FN_YLCH.Dock = DockStyle.Fill;
            this.FN_YLCH.Name = "FN_YLCH";
            this.FN_YLCH.Visible = false;
            // 
            // FN_ZJCH
            // 
            this.FN_ZJCH.Dock = DockStyle.Fill;
            this.FN_ZJCH.Name = "FN_ZJCH";
            this.FN_ZJCH.Visible = false;
            // 
            // FN_KMTM
            // 
            this.FN_KMTM.Dock = DockStyle.Fill;
            this.FN_KMTM.Name = "FN_KMTM";
            this.FN_KMTM.Visible = false;
            // 
            // Lbl_FNEncrypt
            // 
            this.Lbl_FNEncrypt.Dock = DockStyle.Fill;
            this.Lbl_FNEncrypt.AutoSize = true;
            this.Lbl_FNEncrypt.Name = "Lbl_FNEncrypt";
            this.Lbl_FNEncrypt.Text = "方案已加密";
            this.Lbl_FNEncrypt.Visible = false;
            // 
            // Ckb_PlanShowHide
            // 
            this.Ckb_PlanShowHide.Location = new Point(5, 5);
            this.Ckb_PlanShowHide.Name = "Ckb_PlanShowHide";
            this.Ckb_PlanShowHide.Size = new Size(80, 24);
            this.Ckb_PlanShowHide.Text = "简洁显示";
            this.Ckb_PlanShowHide.CheckedChanged += new EventHandler(this.Ckb_PlanShowHide_CheckedChanged);
            // 
            // Pnl_BetsInfoExpect
            // 
            this.Pnl_BetsInfoExpect.Controls.Add(this.Lbl_BetsExpectKey);
            this.Pnl_BetsInfoExpect.Controls.Add(this.Lbl_BetsExpectValue);
            this.Pnl_BetsInfoExpect.Dock = DockStyle.Top;
            this.Pnl_BetsInfoExpect.Name = "Pnl_BetsInfoExpect";
            this.Pnl_BetsInfoExpect.Size = new Size(200, 33);
            // 
            // Ckb_MNBets
            // 
            this.Ckb_MNBets.Location = new Point(5, 5);
            this.Ckb_MNBets.Name = "Ckb_MNBets";
            this.Ckb_MNBets.Size = new Size(80, 24);
            this.Ckb_MNBets.Text = "虚拟模式";
            this.Ckb_MNBets.CheckedChanged += new EventHandler(this.Ckb_MNBets_CheckedChanged);
            // 
            // Ckb_DQStopBets
            // 
            this.Ckb_DQStopBets.Location = new Point(5, 33);
            this.Ckb_DQStopBets.Name = "Ckb_DQStopBets";
            this.Ckb_DQStopBets.Size = new Size(80, 24);
            this.Ckb_DQStopBets.Text = "断期停投";
            // 
            // Ckb_SBStopBets
            // 
            this.Ckb_SBStopBets.Location = new Point(90, 33);
            this.Ckb_SBStopBets.Name = "Ckb_SBStopBets";
            this.Ckb_SBStopBets.Size = new Size(80, 24);
            this.Ckb_SBStopBets.Text = "失败停投";
            // 
            // Pnl_LTUserInfoTop
            // 
            this.Pnl_LTUserInfoTop.Controls.Add(this.Pnl_AppName);
            this.Pnl_LTUserInfoTop.Controls.Add(this.Ckb_LeftInfo);
            this.Pnl_LTUserInfoTop.Controls.Add(this.Ckb_RrfreshPT);
            this.Pnl_LTUserInfoTop.Controls.Add(this.Ckb_Data);
            this.Pnl_LTUserInfoTop.Controls.Add(this.Ckb_PlaySound);
            this.Pnl_LTUserInfoTop.Controls.Add(this.Ckb_OpenHint);
            this.Pnl_LTUserInfoTop.Controls.Add(this.Ckb_CloseMin);
            this.Pnl_LTUserInfoTop.Controls.Add(this.Ckb_SaveLog);
            this.Pnl_LTUserInfoTop.Controls.Add(this.Ckb_BQKJ);
            this.Pnl_LTUserInfoTop.Controls.Add(this.Ckb_MultiDevice);
            this.Pnl_LTUserInfoTop.Controls.Add(this.Nm_fixSec);
            this.Pnl_LTUserInfoTop.Dock = DockStyle.Top;
            this.Pnl_LTUserInfoTop.Name = "Pnl_LTUserInfoTop";
            this.Pnl_LTUserInfoTop.Size = new Size(200, 66);
            // 
            // Pnl_BetsInfoMNRight
            // 
            this.Pnl_BetsInfoMNRight.Controls.Add(this.Ckb_MN1);
            this.Pnl_BetsInfoMNRight.Controls.Add(this.Txt_MN1);
            this.Pnl_BetsInfoMNRight.Controls.Add(this.Ckb_MN2);
            this.Pnl_BetsInfoMNRight.Controls.Add(this.Txt_MN2);
            this.Pnl_BetsInfoMNRight.Controls.Add(this.Ckb_MN3);
            this.Pnl_BetsInfoMNRight.Controls.Add(this.Txt_MN3);
            this.Pnl_BetsInfoMNRight.Controls.Add(this.Ckb_MN4);
            this.Pnl_BetsInfoMNRight.Controls.Add(this.Txt_MN4);
            this.Pnl_BetsInfoMNRight.Controls.Add(this.Lbl_MNBets);
            this.Pnl_BetsInfoMNRight.Controls.Add(this.Cbb_MNBets);
            this.Pnl_BetsInfoMNRight.Dock = DockStyle.Bottom;
            this.Pnl_BetsInfoMNRight.Name = "Pnl_BetsInfoMNRight";
            this.Pnl_BetsInfoMNRight.Size = new Size(200, 118);
            // 
            // Pnl_PlanListBottom
            // 
            this.Pnl_PlanListBottom.Controls.Add(this.Ckb_PlanShowHide);
            this.Pnl_PlanListBottom.Controls.Add(this.Ckb_BetsSort);
            this.Pnl_PlanListBottom.Controls.Add(this.Ckb_ClearBetsList);
            this.Pnl_PlanListBottom.Controls.Add(this.Ckb_QSGain);
            this.Pnl_PlanListBottom.Controls.Add(this.Lbl_BetsHint);
            this.Pnl_PlanListBottom.Dock = DockStyle.Bottom;
            this.Pnl_PlanListBottom.Name = "Pnl_PlanListBottom";
            this.Pnl_PlanListBottom.Size = new Size(200, 61);
            // 
            // Ckb_DeleteExpect
            // 
            this.Ckb_DeleteExpect.Location = new Point(5, 5);
            this.Ckb_DeleteExpect.Name = "Ckb_DeleteExpect";
            this.Ckb_DeleteExpect.Size = new Size(80, 24);
            this.Ckb_DeleteExpect.Text = "保留最近期数";
            // 
            // Nm_DeleteExpect
            // 
            this.Nm_DeleteExpect.Location = new Point(90, 5);
            this.Nm_DeleteExpect.Name = "Nm_DeleteExpect";
            this.Nm_DeleteExpect.Size = new Size(60, 23);
            this.Nm_DeleteExpect.Maximum = new decimal(new int[] {99999, 0, 0, 0});
            // 
            // Pnl_Info
            // 
            this.Pnl_Info.Controls.Add(this.Pnl_Scroll);
            this.Pnl_Info.Controls.Add(this.Pnl_NoticeLeft);
            this.Pnl_Info.Controls.Add(this.Pnl_InfoRight);
            this.Pnl_Info.Dock = DockStyle.Bottom;
            this.Pnl_Info.Name = "Pnl_Info";
            this.Pnl_Info.Size = new Size(200, 30);
            this.Pnl_Info.Visible = false;
            // 
            // Pnl_InfoRight
            // 
            this.Pnl_InfoRight.Dock = DockStyle.Right;
            this.Pnl_InfoRight.Name = "Pnl_InfoRight";
            this.Pnl_InfoRight.Size = new Size(660, 200);
            // 
            // Pnl_Scroll
            // 
            this.Pnl_Scroll.Controls.Add(this.Sct_Notice);
            this.Pnl_Scroll.Dock = DockStyle.Fill;
            this.Pnl_Scroll.Name = "Pnl_Scroll";
            // 
            // Sct_Notice
            // 
            this.Sct_Notice.Dock = DockStyle.Fill;
            this.Sct_Notice.Name = "Sct_Notice";
            // 
            // Pnl_NoticeLeft
            // 
            this.Pnl_NoticeLeft.Controls.Add(this.Pic_Notice);
            this.Pnl_NoticeLeft.Dock = DockStyle.Left;
            this.Pnl_NoticeLeft.Name = "Pnl_NoticeLeft";
            this.Pnl_NoticeLeft.Size = new Size(30, 200);
            // 
            // Pic_Notice
            // 
            this.Pic_Notice.Dock = DockStyle.Fill;
            this.Pic_Notice.Name = "Pic_Notice";
            // 
            // BT_Main
            // 
            this.BT_Main.Dock = DockStyle.Fill;
            this.BT_Main.Name = "BT_Main";
            // 
            // Tap_TBCount
            // 
            this.Tap_TBCount.Controls.Add(this.TB_Main);
            this.Tap_TBCount.Name = "Tap_TBCount";
            this.Tap_TBCount.Text = "利润计算";
            // 
            // TB_Main
            // 
            this.TB_Main.Dock = DockStyle.Fill;
            this.TB_Main.Name = "TB_Main";
            // 
            // Lbl_GJFNEncrypt
            // 
            this.Lbl_GJFNEncrypt.Dock = DockStyle.Fill;
            this.Lbl_GJFNEncrypt.AutoSize = true;
            this.Lbl_GJFNEncrypt.Name = "Lbl_GJFNEncrypt";
            this.Lbl_GJFNEncrypt.Text = "方案已加密";
            this.Lbl_GJFNEncrypt.Visible = false;
            // 
            // FN_GDQM
            // 
            this.FN_GDQM.Dock = DockStyle.Fill;
            this.FN_GDQM.Name = "FN_GDQM";
            this.FN_GDQM.Visible = false;
            // 
            // Lbl_BetsHint
            // 
            this.Lbl_BetsHint.Location = new Point(5, 33);
            this.Lbl_BetsHint.AutoSize = true;
            this.Lbl_BetsHint.Name = "Lbl_BetsHint";
            // 
            // Pnl_CurrentExpect
            // 
            this.Pnl_CurrentExpect.Controls.Add(this.Lbl_CurrentExpect);
            this.Pnl_CurrentExpect.Controls.Add(this.Lbl_NextExpect);
            this.Pnl_CurrentExpect.Controls.Add(this.Lbl_NextTime);
            this.Pnl_CurrentExpect.Dock = DockStyle.Top;
            this.Pnl_CurrentExpect.Name = "Pnl_CurrentExpect";
            this.Pnl_CurrentExpect.Size = new Size(200, 61);
            // 
            // currentCodePanel
            // 
            this.currentCodePanel.Controls.Add(this.Lbl_CurrentCode1);
            this.currentCodePanel.Controls.Add(this.Lbl_CurrentCode2);
            this.currentCodePanel.Controls.Add(this.Lbl_CurrentCode3);
            this.currentCodePanel.Controls.Add(this.Lbl_CurrentCode4);
            this.currentCodePanel.Controls.Add(this.Lbl_CurrentCode5);
            this.currentCodePanel.Dock = DockStyle.Fill;
            this.currentCodePanel.Name = "currentCodePanel";
            // 
            // Lbl_CurrentCode2
            // 
            this.Lbl_CurrentCode2.Location = new Point(70, 5);
            this.Lbl_CurrentCode2.AutoSize = true;
            this.Lbl_CurrentCode2.Name = "Lbl_CurrentCode2";
            // 
            // Lbl_CurrentCode1
            // 
            this.Lbl_CurrentCode1.Location = new Point(5, 5);
            this.Lbl_CurrentCode1.AutoSize = true;
            this.Lbl_CurrentCode1.Name = "Lbl_CurrentCode1";
            // 
            // Lbl_CurrentCode5
            // 
            this.Lbl_CurrentCode5.Location = new Point(265, 5);
            this.Lbl_CurrentCode5.AutoSize = true;
            this.Lbl_CurrentCode5.Name = "Lbl_CurrentCode5";
            // 
            // Lbl_CurrentCode4
            // 
            this.Lbl_CurrentCode4.Location = new Point(200, 5);
            this.Lbl_CurrentCode4.AutoSize = true;
            this.Lbl_CurrentCode4.Name = "Lbl_CurrentCode4";
            // 
            // Lbl_CurrentCode3
            // 
            this.Lbl_CurrentCode3.Location = new Point(135, 5);
            this.Lbl_CurrentCode3.AutoSize = true;
            this.Lbl_CurrentCode3.Name = "Lbl_CurrentCode3";
            // 
            // Pnl_CurrentCode2
            // 
            this.Pnl_CurrentCode2.Controls.Add(this.PK_CodeSmall);
            this.Pnl_CurrentCode2.Dock = DockStyle.Fill;
            this.Pnl_CurrentCode2.Name = "Pnl_CurrentCode2";
            this.Pnl_CurrentCode2.Visible = false;
            // 
            // PK_CodeSmall
            // 
            this.PK_CodeSmall.Dock = DockStyle.Fill;
            this.PK_CodeSmall.Name = "PK_CodeSmall";
            // 
            // PK6CodeSmall
            // 
            this.PK6CodeSmall.Dock = DockStyle.Fill;
            this.PK6CodeSmall.Name = "PK6CodeSmall";
            // 
            // Lbl_NextExpect
            // 
            this.Lbl_NextExpect.Location = new Point(290, 5);
            this.Lbl_NextExpect.AutoSize = true;
            this.Lbl_NextExpect.Name = "Lbl_NextExpect";
            // 
            // Lbl_NextTime
            // 
            this.Lbl_NextTime.Location = new Point(5, 33);
            this.Lbl_NextTime.AutoSize = true;
            this.Lbl_NextTime.Name = "Lbl_NextTime";
            this.Lbl_NextTime.Text = "00:00:00";
            // 
            // Lbl_CurrentExpect
            // 
            this.Lbl_CurrentExpect.Location = new Point(5, 5);
            this.Lbl_CurrentExpect.AutoSize = true;
            this.Lbl_CurrentExpect.Name = "Lbl_CurrentExpect";
            // 
            // Ckb_DeleteLine
            // 
            this.Ckb_DeleteLine.Location = new Point(175, 5);
            this.Ckb_DeleteLine.Name = "Ckb_DeleteLine";
            this.Ckb_DeleteLine.Size = new Size(80, 24);
            this.Ckb_DeleteLine.Text = "删除线路";
            this.Ckb_DeleteLine.Click += new EventHandler(this.Ckb_DeleteLine_Click);
            // 
            // Ckb_AddLine
            // 
            this.Ckb_AddLine.Location = new Point(90, 5);
            this.Ckb_AddLine.Name = "Ckb_AddLine";
            this.Ckb_AddLine.Size = new Size(80, 24);
            this.Ckb_AddLine.Text = "添加线路";
            this.Ckb_AddLine.Click += new EventHandler(this.Ckb_AddLine_Click);
            // 
            // Ckb_RrfreshPTLine
            // 
            this.Ckb_RrfreshPTLine.Location = new Point(5, 5);
            this.Ckb_RrfreshPTLine.Name = "Ckb_RrfreshPTLine";
            this.Ckb_RrfreshPTLine.Size = new Size(80, 24);
            this.Ckb_RrfreshPTLine.Text = "刷新线路";
            this.Ckb_RrfreshPTLine.Click += new EventHandler(this.Ckb_RrfreshPTLine_Click);
            // 
            // Ckb_RefreshUser
            // 
            this.Ckb_RefreshUser.Location = new Point(168, 5);
            this.Ckb_RefreshUser.Name = "Ckb_RefreshUser";
            this.Ckb_RefreshUser.Size = new Size(80, 24);
            this.Ckb_RefreshUser.Text = "刷新";
            this.Ckb_RefreshUser.Visible = false;
            this.Ckb_RefreshUser.Click += new EventHandler(this.Ckb_RefreshUser_Click);
            // 
            // Ckb_Login
            // 
            this.Ckb_Login.Location = new Point(5, 34);
            this.Ckb_Login.Name = "Ckb_Login";
            this.Ckb_Login.Size = new Size(80, 24);
            this.Ckb_Login.Text = "平台登录";
            this.Ckb_Login.Click += new EventHandler(this.Ckb_Login_Click);
            // 
            // Ckb_ClearBetsList
            // 
            this.Ckb_ClearBetsList.Location = new Point(175, 5);
            this.Ckb_ClearBetsList.Name = "Ckb_ClearBetsList";
            this.Ckb_ClearBetsList.Size = new Size(80, 24);
            this.Ckb_ClearBetsList.Text = "清空记录";
            this.Ckb_ClearBetsList.Click += new EventHandler(this.Ckb_ClearBetsList_Click);
            // 
            // Ckb_AddScheme
            // 
            this.Ckb_AddScheme.Location = new Point(5, 5);
            this.Ckb_AddScheme.Name = "Ckb_AddScheme";
            this.Ckb_AddScheme.Size = new Size(80, 24);
            this.Ckb_AddScheme.Text = "添加";
            this.Ckb_AddScheme.Click += new EventHandler(this.Ckb_AddScheme_Click);
            // 
            // Ckb_CopyScheme
            // 
            this.Ckb_CopyScheme.Location = new Point(90, 5);
            this.Ckb_CopyScheme.Name = "Ckb_CopyScheme";
            this.Ckb_CopyScheme.Size = new Size(80, 24);
            this.Ckb_CopyScheme.Text = "复制";
            this.Ckb_CopyScheme.Click += new EventHandler(this.Ckb_CopyScheme_Click);
            // 
            // Ckb_DeleteScheme
            // 
            this.Ckb_DeleteScheme.Location = new Point(5, 33);
            this.Ckb_DeleteScheme.Name = "Ckb_DeleteScheme";
            this.Ckb_DeleteScheme.Size = new Size(80, 24);
            this.Ckb_DeleteScheme.Text = "删除";
            this.Ckb_DeleteScheme.Click += new EventHandler(this.Ckb_DeleteScheme_Click);
            // 
            // Ckb_EditScheme
            // 
            this.Ckb_EditScheme.Location = new Point(175, 5);
            this.Ckb_EditScheme.Name = "Ckb_EditScheme";
            this.Ckb_EditScheme.Size = new Size(80, 24);
            this.Ckb_EditScheme.Text = "编辑";
            this.Ckb_EditScheme.Click += new EventHandler(this.Ckb_EditScheme_Click);
            // 
            // Ckb_BatchEdit
            // 
            this.Ckb_BatchEdit.Location = new Point(5, 33);
            this.Ckb_BatchEdit.Name = "Ckb_BatchEdit";
            this.Ckb_BatchEdit.Size = new Size(80, 24);
            this.Ckb_BatchEdit.Text = "批量修改";
            this.Ckb_BatchEdit.Click += new EventHandler(this.Ckb_BatchEdit_Click);
            // 
            // Ckb_SaveScheme
            // 
            this.Ckb_SaveScheme.Location = new Point(391, 5);
            this.Ckb_SaveScheme.Name = "Ckb_SaveScheme";
            this.Ckb_SaveScheme.Size = new Size(80, 24);
            this.Ckb_SaveScheme.Text = "保存";
            this.Ckb_SaveScheme.Click += new EventHandler(this.Ckb_SaveScheme_Click);
            // 
            // Ckb_CancelScheme
            // 
            this.Ckb_CancelScheme.Location = new Point(5, 34);
            this.Ckb_CancelScheme.Name = "Ckb_CancelScheme";
            this.Ckb_CancelScheme.Size = new Size(80, 24);
            this.Ckb_CancelScheme.Text = "取消";
            this.Ckb_CancelScheme.Click += new EventHandler(this.Ckb_CancelScheme_Click);
            // 
            // Ckb_LSStop
            // 
            this.Ckb_LSStop.Location = new Point(5, 33);
            this.Ckb_LSStop.Name = "Ckb_LSStop";
            this.Ckb_LSStop.Size = new Size(80, 24);
            this.Ckb_LSStop.Text = "停止";
            this.Ckb_LSStop.Click += new EventHandler(this.Ckb_LSStop_Click);
            // 
            // Ckb_TJStop
            // 
            this.Ckb_TJStop.Location = new Point(5, 33);
            this.Ckb_TJStop.Name = "Ckb_TJStop";
            this.Ckb_TJStop.Size = new Size(80, 24);
            this.Ckb_TJStop.Text = "停止";
            this.Ckb_TJStop.Click += new EventHandler(this.Ckb_TJStop_Click);
            // 
            // Ckb_TJFindXS
            // 
            this.Ckb_TJFindXS.Location = new Point(122, 5);
            this.Ckb_TJFindXS.Name = "Ckb_TJFindXS";
            this.Ckb_TJFindXS.Size = new Size(80, 24);
            this.Ckb_TJFindXS.Text = "查找凶手";
            this.Ckb_TJFindXS.Click += new EventHandler(this.Ckb_TJFindXS_Click);
            // 
            // Ckb_AutoSizeTJ
            // 
            this.Ckb_AutoSizeTJ.Location = new Point(70, 5);
            this.Ckb_AutoSizeTJ.Name = "Ckb_AutoSizeTJ";
            this.Ckb_AutoSizeTJ.Size = new Size(80, 24);
            this.Ckb_AutoSizeTJ.Text = "自动列宽";
            this.Ckb_AutoSizeTJ.Click += new EventHandler(this.Ckb_AutoSizeTJ_Click);
            // 
            // Ckb_DeleteBTFN
            // 
            this.Ckb_DeleteBTFN.Location = new Point(90, 5);
            this.Ckb_DeleteBTFN.Name = "Ckb_DeleteBTFN";
            this.Ckb_DeleteBTFN.Size = new Size(80, 24);
            this.Ckb_DeleteBTFN.Text = "删除";
            this.Ckb_DeleteBTFN.Click += new EventHandler(this.Ckb_DeleteBTFN_Click);
            // 
            // Ckb_AddBTFN
            // 
            this.Ckb_AddBTFN.Location = new Point(5, 5);
            this.Ckb_AddBTFN.Name = "Ckb_AddBTFN";
            this.Ckb_AddBTFN.Size = new Size(80, 24);
            this.Ckb_AddBTFN.Text = "添加";
            this.Ckb_AddBTFN.Click += new EventHandler(this.Ckb_AddBTFN_Click);
            // 
            // Ckb_BTFNEdit
            // 
            this.Ckb_BTFNEdit.Location = new Point(90, 34);
            this.Ckb_BTFNEdit.Name = "Ckb_BTFNEdit";
            this.Ckb_BTFNEdit.Size = new Size(80, 24);
            this.Ckb_BTFNEdit.Text = "执行";
            this.Ckb_BTFNEdit.Click += new EventHandler(this.Ckb_BTFNEdit_Click);
            // 
            // Ckb_SaveTimes
            // 
            this.Ckb_SaveTimes.Location = new Point(345, 5);
            this.Ckb_SaveTimes.Name = "Ckb_SaveTimes";
            this.Ckb_SaveTimes.Size = new Size(80, 24);
            this.Ckb_SaveTimes.Text = "保存";
            this.Ckb_SaveTimes.Click += new EventHandler(this.Ckb_SaveTimes_Click);
            // 
            // Ckb_DeleteTimes
            // 
            this.Ckb_DeleteTimes.Location = new Point(175, 5);
            this.Ckb_DeleteTimes.Name = "Ckb_DeleteTimes";
            this.Ckb_DeleteTimes.Size = new Size(80, 24);
            this.Ckb_DeleteTimes.Text = "删除";
            this.Ckb_DeleteTimes.Click += new EventHandler(this.Ckb_DeleteTimes_Click);
            // 
            // Ckb_AddTimes
            // 
            this.Ckb_AddTimes.Location = new Point(5, 5);
            this.Ckb_AddTimes.Name = "Ckb_AddTimes";
            this.Ckb_AddTimes.Size = new Size(80, 24);
            this.Ckb_AddTimes.Text = "添加";
            this.Ckb_AddTimes.Click += new EventHandler(this.Ckb_AddTimes_Click);
            // 
            // Ckb_EditTimes
            // 
            this.Ckb_EditTimes.Location = new Point(90, 5);
            this.Ckb_EditTimes.Name = "Ckb_EditTimes";
            this.Ckb_EditTimes.Size = new Size(80, 24);
            this.Ckb_EditTimes.Text = "编辑";
            this.Ckb_EditTimes.Click += new EventHandler(this.Ckb_EditTimes_Click);
            // 
            // Ckb_ClearTimes
            // 
            this.Ckb_ClearTimes.Location = new Point(260, 5);
            this.Ckb_ClearTimes.Name = "Ckb_ClearTimes";
            this.Ckb_ClearTimes.Size = new Size(80, 24);
            this.Ckb_ClearTimes.Text = "清空";
            this.Ckb_ClearTimes.Click += new EventHandler(this.Ckb_ClearTimes_Click);
            // 
            // Ckb_TBCount
            // 
            this.Ckb_TBCount.Location = new Point(5, 59);
            this.Ckb_TBCount.Name = "Ckb_TBCount";
            this.Ckb_TBCount.Size = new Size(80, 24);
            this.Ckb_TBCount.Text = "利润计算";
            this.Ckb_TBCount.Click += new EventHandler(this.Ckb_TBCount_Click);
            // 
            // Ckb_AppName
            // 
            this.Ckb_AppName.Location = new Point(198, 5);
            this.Ckb_AppName.Name = "Ckb_AppName";
            this.Ckb_AppName.Size = new Size(80, 24);
            this.Ckb_AppName.Text = "修改";
            this.Ckb_AppName.Click += new EventHandler(this.Ckb_AppName_Click);
            // 
            // Ckb_PWPaste
            // 
            this.Ckb_PWPaste.Location = new Point(120, 62);
            this.Ckb_PWPaste.Name = "Ckb_PWPaste";
            this.Ckb_PWPaste.Size = new Size(80, 24);
            this.Ckb_PWPaste.Text = "粘贴";
            this.Ckb_PWPaste.Visible = false;
            this.Ckb_PWPaste.Click += new EventHandler(this.Ckb_PWPaste_Click);
            // 
            // Ckb_PWClear
            // 
            this.Ckb_PWClear.Location = new Point(205, 62);
            this.Ckb_PWClear.Name = "Ckb_PWClear";
            this.Ckb_PWClear.Size = new Size(80, 24);
            this.Ckb_PWClear.Text = "清空";
            this.Ckb_PWClear.Visible = false;
            this.Ckb_PWClear.Click += new EventHandler(this.Ckb_PWClear_Click);
            // 
            // Lbl_AppHint
            // 
            this.Lbl_AppHint.Location = new Point(283, 5);
            this.Lbl_AppHint.AutoSize = true;
            this.Lbl_AppHint.Name = "Lbl_AppHint";
            // 
            // Tap_ZBJ
            // 
            this.Tap_ZBJ.Name = "Tap_ZBJ";
            this.Tap_ZBJ.Text = "直播间";
            // 
            // Ckb_ShowHideUser
            // 
            this.Ckb_ShowHideUser.Location = new Point(83, 5);
            this.Ckb_ShowHideUser.Name = "Ckb_ShowHideUser";
            this.Ckb_ShowHideUser.Size = new Size(80, 24);
            this.Ckb_ShowHideUser.Text = "隐藏";
            this.Ckb_ShowHideUser.Visible = false;
            this.Ckb_ShowHideUser.Click += new EventHandler(this.Ckb_ShowHideUser_Click);
            // 
            // Pnl_SchemeBottom
            // 
            this.Pnl_SchemeBottom.Controls.Add(this.Pnl_SchemeShare);
            this.Pnl_SchemeBottom.Controls.Add(this.Ckb_ImportScheme);
            this.Pnl_SchemeBottom.Controls.Add(this.Ckb_ExportScheme);
            this.Pnl_SchemeBottom.Controls.Add(this.Ckb_ClearScheme);
            this.Pnl_SchemeBottom.Controls.Add(this.Ckb_BatchEdit);
            this.Pnl_SchemeBottom.Dock = DockStyle.Bottom;
            this.Pnl_SchemeBottom.Name = "Pnl_SchemeBottom";
            this.Pnl_SchemeBottom.Size = new Size(200, 94);
            // 
            // Ckb_ShareSchemeManage
            // 
            this.Ckb_ShareSchemeManage.Location = new Point(90, 5);
            this.Ckb_ShareSchemeManage.Name = "Ckb_ShareSchemeManage";
            this.Ckb_ShareSchemeManage.Size = new Size(80, 24);
            this.Ckb_ShareSchemeManage.Text = "共享设置";
            this.Ckb_ShareSchemeManage.Click += new EventHandler(this.Ckb_ShareSchemeManage_Click);
            // 
            // Ckb_ShareScheme
            // 
            this.Ckb_ShareScheme.Location = new Point(5, 5);
            this.Ckb_ShareScheme.Name = "Ckb_ShareScheme";
            this.Ckb_ShareScheme.Size = new Size(80, 24);
            this.Ckb_ShareScheme.Text = "上传";
            this.Ckb_ShareScheme.Click += new EventHandler(this.SyncSharedSchemes);
            // 
            // Ckb_ExportScheme
            // 
            this.Ckb_ExportScheme.Location = new Point(90, 5);
            this.Ckb_ExportScheme.Name = "Ckb_ExportScheme";
            this.Ckb_ExportScheme.Size = new Size(80, 24);
            this.Ckb_ExportScheme.Text = "导出";
            this.Ckb_ExportScheme.Click += new EventHandler(this.Ckb_ExportScheme_Click);
            // 
            // Ckb_ImportScheme
            // 
            this.Ckb_ImportScheme.Location = new Point(5, 5);
            this.Ckb_ImportScheme.Name = "Ckb_ImportScheme";
            this.Ckb_ImportScheme.Size = new Size(80, 24);
            this.Ckb_ImportScheme.Text = "导入";
            this.Ckb_ImportScheme.Click += new EventHandler(this.Ckb_ImportScheme_Click);
            // 
            // Ckb_ClearScheme
            // 
            this.Ckb_ClearScheme.Location = new Point(175, 5);
            this.Ckb_ClearScheme.Name = "Ckb_ClearScheme";
            this.Ckb_ClearScheme.Size = new Size(80, 24);
            this.Ckb_ClearScheme.Text = "清空";
            this.Ckb_ClearScheme.Click += new EventHandler(this.Ckb_ClearScheme_Click);
            // 
            // Pnl_BetsType
            // 
            this.Pnl_BetsType.Controls.Add(this.Rdb_CGBets);
            this.Pnl_BetsType.Controls.Add(this.Rdb_ShareBets);
            this.Pnl_BetsType.Controls.Add(this.Ckb_ShareBetsManage);
            this.Pnl_BetsType.Controls.Add(this.Lbl_ShareBetsHint);
            this.Pnl_BetsType.Dock = DockStyle.Top;
            this.Pnl_BetsType.Name = "Pnl_BetsType";
            this.Pnl_BetsType.Size = new Size(200, 61);
            this.Pnl_BetsType.Visible = false;
            // 
            // Rdb_ShareBets
            // 
            this.Rdb_ShareBets.Location = new Point(90, 5);
            this.Rdb_ShareBets.Name = "Rdb_ShareBets";
            this.Rdb_ShareBets.Size = new Size(80, 24);
            this.Rdb_ShareBets.Text = "共享投注";
            this.Rdb_ShareBets.CheckedChanged += new EventHandler(this.Rdb_ShareBets_CheckedChanged);
            // 
            // Rdb_CGBets
            // 
            this.Rdb_CGBets.Location = new Point(5, 5);
            this.Rdb_CGBets.Name = "Rdb_CGBets";
            this.Rdb_CGBets.Size = new Size(80, 24);
            this.Rdb_CGBets.Text = "常规投注";
            // 
            // Ckb_ShareBetsManage
            // 
            this.Ckb_ShareBetsManage.Location = new Point(175, 5);
            this.Ckb_ShareBetsManage.Name = "Ckb_ShareBetsManage";
            this.Ckb_ShareBetsManage.Size = new Size(80, 24);
            this.Ckb_ShareBetsManage.Text = "管理";
            this.Ckb_ShareBetsManage.Click += new EventHandler(this.Ckb_ShareBetsManage_Click);
            // 
            // Lbl_ShareBetsHint
            // 
            this.Lbl_ShareBetsHint.Location = new Point(5, 33);
            this.Lbl_ShareBetsHint.AutoSize = true;
            this.Lbl_ShareBetsHint.Name = "Lbl_ShareBetsHint";
            // 
            // Tap_Setting
            // 
            this.Tap_Setting.Controls.Add(this.Pnl_Setting);
            this.Tap_Setting.Name = "Tap_Setting";
            this.Tap_Setting.Text = "软件设置";
            // 
            // Pnl_Setting
            // 
            this.Pnl_Setting.Controls.Add(this.Egv_ShowTapList);
            this.Pnl_Setting.Controls.Add(this.Pnl_LTUserInfo);
            this.Pnl_Setting.Dock = DockStyle.Fill;
            this.Pnl_Setting.Name = "Pnl_Setting";
            // 
            // Egv_ShowTapList
            // 
            this.Egv_ShowTapList.Dock = DockStyle.Fill;
            this.Egv_ShowTapList.Name = "Egv_ShowTapList";
            // 
            // Tap_HJFG
            // 
            this.Tap_HJFG.Controls.Add(this.HJFG_Main);
            this.Tap_HJFG.Name = "Tap_HJFG";
            this.Tap_HJFG.Text = "黄金分割";
            // 
            // HJFG_Main
            // 
            this.HJFG_Main.Dock = DockStyle.Fill;
            this.HJFG_Main.Name = "HJFG_Main";
            // 
            // Tap_TrendView
            // 
            this.Tap_TrendView.Controls.Add(this.TV_Main);
            this.Tap_TrendView.Name = "Tap_TrendView";
            this.Tap_TrendView.Text = "走势图";
            // 
            // TV_Main
            // 
            this.TV_Main.Dock = DockStyle.Fill;
            this.TV_Main.Name = "TV_Main";
            // 
            // Tap_ShrinkEX
            // 
            this.Tap_ShrinkEX.Controls.Add(this.SK_EX);
            this.Tap_ShrinkEX.Name = "Tap_ShrinkEX";
            this.Tap_ShrinkEX.Text = "缩水工具";
            // 
            // SK_EX
            // 
            this.SK_EX.Dock = DockStyle.Fill;
            this.SK_EX.Name = "SK_EX";
            // 
            // Tap_ShrinkSX
            // 
            this.Tap_ShrinkSX.Controls.Add(this.SK_SX);
            this.Tap_ShrinkSX.Name = "Tap_ShrinkSX";
            this.Tap_ShrinkSX.Text = "定位缩水";
            // 
            // SK_SX
            // 
            this.SK_SX.Dock = DockStyle.Fill;
            this.SK_SX.Name = "SK_SX";
            // 
            // Pnl_SchemeShare
            // 
            this.Pnl_SchemeShare.Controls.Add(this.Ckb_ShareScheme);
            this.Pnl_SchemeShare.Controls.Add(this.Ckb_ShareSchemeManage);
            this.Pnl_SchemeShare.Controls.Add(this.pendingCheckBox);
            this.Pnl_SchemeShare.Dock = DockStyle.Bottom;
            this.Pnl_SchemeShare.Name = "Pnl_SchemeShare";
            this.Pnl_SchemeShare.Size = new Size(200, 33);
            this.Pnl_SchemeShare.Visible = false;
            // 
            // FN_LHKMTM
            // 
            this.FN_LHKMTM.Dock = DockStyle.Fill;
            this.FN_LHKMTM.Name = "FN_LHKMTM";
            this.FN_LHKMTM.Visible = false;
            // 
            // Pnl_PlanListExTop
            // 
            this.Pnl_PlanListExTop.Controls.Add(this.Tab_PlanListExTop);
            this.Pnl_PlanListExTop.Dock = DockStyle.Top;
            this.Pnl_PlanListExTop.Name = "Pnl_PlanListExTop";
            this.Pnl_PlanListExTop.Size = new Size(200, 90);
            // 
            // Nm_ZTTimes
            // 
            this.Nm_ZTTimes.Location = new Point(90, 5);
            this.Nm_ZTTimes.Name = "Nm_ZTTimes";
            this.Nm_ZTTimes.Size = new Size(60, 23);
            this.Nm_ZTTimes.Maximum = new decimal(new int[] {99999, 0, 0, 0});
            this.Nm_ZTTimes.ValueChanged += new EventHandler(this.Nm_ZTTimes_ValueChanged);
            // 
            // Ckb_ZTTimes
            // 
            this.Ckb_ZTTimes.Location = new Point(5, 5);
            this.Ckb_ZTTimes.Name = "Ckb_ZTTimes";
            this.Ckb_ZTTimes.Size = new Size(80, 24);
            this.Ckb_ZTTimes.Text = "追投";
            this.Ckb_ZTTimes.CheckedChanged += new EventHandler(this.Ckb_ZTTimes_CheckedChanged);
            // 
            // Lbl_ZTYLHTValue
            // 
            this.Lbl_ZTYLHTValue.Location = new Point(227, 5);
            this.Lbl_ZTYLHTValue.AutoSize = true;
            this.Lbl_ZTYLHTValue.Name = "Lbl_ZTYLHTValue";
            this.Lbl_ZTYLHTValue.Text = "0";
            // 
            // Lbl_ZTYLHTKey
            // 
            this.Lbl_ZTYLHTKey.Location = new Point(175, 5);
            this.Lbl_ZTYLHTKey.AutoSize = true;
            this.Lbl_ZTYLHTKey.Name = "Lbl_ZTYLHTKey";
            this.Lbl_ZTYLHTKey.Text = "次数：";
            // 
            // Txt_ZTYLHT
            // 
            this.Txt_ZTYLHT.Location = new Point(90, 5);
            this.Txt_ZTYLHT.Name = "Txt_ZTYLHT";
            this.Txt_ZTYLHT.Size = new Size(80, 23);
            // 
            // Ckb_ZTYLHT
            // 
            this.Ckb_ZTYLHT.Location = new Point(5, 5);
            this.Ckb_ZTYLHT.Name = "Ckb_ZTYLHT";
            this.Ckb_ZTYLHT.Size = new Size(80, 24);
            this.Ckb_ZTYLHT.Text = "追投盈利回头";
            this.Ckb_ZTYLHT.CheckedChanged += new EventHandler(this.Ckb_ZTYLHT_CheckedChanged);
            // 
            // Lbl_ZTYLHTGainValue
            // 
            this.Lbl_ZTYLHTGainValue.Location = new Point(331, 5);
            this.Lbl_ZTYLHTGainValue.AutoSize = true;
            this.Lbl_ZTYLHTGainValue.Name = "Lbl_ZTYLHTGainValue";
            this.Lbl_ZTYLHTGainValue.Text = "0";
            // 
            // Lbl_ZTYLHTGainKey
            // 
            this.Lbl_ZTYLHTGainKey.Location = new Point(253, 5);
            this.Lbl_ZTYLHTGainKey.AutoSize = true;
            this.Lbl_ZTYLHTGainKey.Name = "Lbl_ZTYLHTGainKey";
            this.Lbl_ZTYLHTGainKey.Text = "下次回头：";
            // 
            // Lbl_ZTTimes
            // 
            this.Lbl_ZTTimes.Location = new Point(5, 33);
            this.Lbl_ZTTimes.AutoSize = true;
            this.Lbl_ZTTimes.Name = "Lbl_ZTTimes";
            this.Lbl_ZTTimes.Text = "次后";
            // 
            // Cbb_ZTTimes
            // 
            this.Cbb_ZTTimes.Items.AddRange(new object[] {
            "回头",
            "保持最后一轮"});
            this.Cbb_ZTTimes.DropDownStyle = ComboBoxStyle.DropDownList;
            this.Cbb_ZTTimes.Location = new Point(44, 33);
            this.Cbb_ZTTimes.Name = "Cbb_ZTTimes";
            this.Cbb_ZTTimes.Size = new Size(110, 25);
            this.Cbb_ZTTimes.SelectedIndexChanged += new EventHandler(this.Cbb_ZTTimes_SelectedIndexChanged);
            // 
            // Ckb_DownMore
            // 
            this.Ckb_DownMore.Location = new Point(391, 63);
            this.Ckb_DownMore.Name = "Ckb_DownMore";
            this.Ckb_DownMore.Size = new Size(80, 24);
            this.Ckb_DownMore.Text = "下载更多";
            this.Ckb_DownMore.Visible = false;
            this.Ckb_DownMore.Click += new EventHandler(this.Ckb_DownMore_Click);
            // 
            // Ckb_TJPT
            // 
            this.Ckb_TJPT.Location = new Point(218, 5);
            this.Ckb_TJPT.Name = "Ckb_TJPT";
            this.Ckb_TJPT.Size = new Size(80, 24);
            this.Ckb_TJPT.Text = "推荐平台";
            this.Ckb_TJPT.CheckedChanged += new EventHandler(this.Ckb_TJPT_CheckedChanged);
            // 
            // Cbb_LoginPT
            // 
            this.Cbb_LoginPT.Location = new Point(83, 5);
            this.Cbb_LoginPT.Name = "Cbb_LoginPT";
            this.Cbb_LoginPT.Size = new Size(130, 25);
            this.Cbb_LoginPT.SelectedIndexChanged += new EventHandler(this.Cbb_LoginPT_SelectedIndexChanged);
            // 
            // Cbb_BalanceType
            // 
            this.Cbb_BalanceType.Location = new Point(83, 33);
            this.Cbb_BalanceType.Name = "Cbb_BalanceType";
            this.Cbb_BalanceType.Size = new Size(100, 25);
            this.Cbb_BalanceType.SelectedIndexChanged += new EventHandler(this.Cbb_BalanceType_SelectedIndexChanged);
            // 
            // Lbl_FNZJHTValue
            // 
            this.Lbl_FNZJHTValue.Location = new Point(305, 33);
            this.Lbl_FNZJHTValue.AutoSize = true;
            this.Lbl_FNZJHTValue.Name = "Lbl_FNZJHTValue";
            this.Lbl_FNZJHTValue.Text = "0";
            // 
            // Lbl_FNZJHTKey
            // 
            this.Lbl_FNZJHTKey.Location = new Point(253, 33);
            this.Lbl_FNZJHTKey.AutoSize = true;
            this.Lbl_FNZJHTKey.Name = "Lbl_FNZJHTKey";
            this.Lbl_FNZJHTKey.Text = "次数：";
            // 
            // Ckb_FNZJHT
            // 
            this.Ckb_FNZJHT.Location = new Point(83, 33);
            this.Ckb_FNZJHT.Name = "Ckb_FNZJHT";
            this.Ckb_FNZJHT.Size = new Size(80, 24);
            this.Ckb_FNZJHT.Text = "方案中奖回头";
            this.Ckb_FNZJHT.CheckedChanged += new EventHandler(this.Ckb_FNZJHT_CheckedChanged);
            // 
            // Txt_SLTT
            // 
            this.Txt_SLTT.Location = new Point(5, 33);
            this.Txt_SLTT.Name = "Txt_SLTT";
            this.Txt_SLTT.Size = new Size(80, 23);
            // 
            // Ckb_SLTT
            // 
            this.Ckb_SLTT.Location = new Point(400, 5);
            this.Ckb_SLTT.Name = "Ckb_SLTT";
            this.Ckb_SLTT.Size = new Size(80, 24);
            this.Ckb_SLTT.Text = "刷量停投";
            // 
            // balanceTextBox
            // 
            this.balanceTextBox.Location = new Point(168, 33);
            this.balanceTextBox.Name = "balanceTextBox";
            this.balanceTextBox.Size = new Size(80, 23);
            // 
            // Ckb_XYPT
            // 
            this.Ckb_XYPT.Location = new Point(190, 62);
            this.Ckb_XYPT.Name = "Ckb_XYPT";
            this.Ckb_XYPT.Size = new Size(80, 24);
            this.Ckb_XYPT.Text = "信用平台";
            this.Ckb_XYPT.Click += new EventHandler(this.Ckb_XYPT_Click);
            // 
            // Pnl_Expect
            // 
            this.Pnl_Expect.Controls.Add(this.currentCodePanel);
            this.Pnl_Expect.Controls.Add(this.Pnl_CurrentCode2);
            this.Pnl_Expect.Controls.Add(this.Pnl_CurrentOpenCode);
            this.Pnl_Expect.Controls.Add(this.Pnl_PK6OpenCode);
            this.Pnl_Expect.Controls.Add(this.Pnl_CurrentExpect);
            this.Pnl_Expect.Dock = DockStyle.Left;
            this.Pnl_Expect.Name = "Pnl_Expect";
            this.Pnl_Expect.Size = new Size(560, 200);
            // 
            // Ckb_HMBG
            // 
            this.Ckb_HMBG.Location = new Point(5, 116);
            this.Ckb_HMBG.Name = "Ckb_HMBG";
            this.Ckb_HMBG.Size = new Size(80, 24);
            this.Ckb_HMBG.Text = "号码表格";
            this.Ckb_HMBG.Click += new EventHandler(this.Ckb_HMBG_Click);
            // 
            // Cbb_MNBets
            // 
            this.Cbb_MNBets.Items.AddRange(new object[] {
            "虚拟开始",
            "真实开始"});
            this.Cbb_MNBets.DropDownStyle = ComboBoxStyle.DropDownList;
            this.Cbb_MNBets.Location = new Point(5, 89);
            this.Cbb_MNBets.Name = "Cbb_MNBets";
            this.Cbb_MNBets.Size = new Size(110, 25);
            // 
            // FN_CJKMTM
            // 
            this.FN_CJKMTM.Dock = DockStyle.Fill;
            this.FN_CJKMTM.Name = "FN_CJKMTM";
            this.FN_CJKMTM.Visible = false;
            // 
            // pendingCheckBox
            // 
            this.pendingCheckBox.Location = new Point(175, 5);
            this.pendingCheckBox.Name = "pendingCheckBox";
            this.pendingCheckBox.Size = new Size(80, 24);
            this.pendingCheckBox.Text = "加密设置";
            this.pendingCheckBox.Visible = false;
            this.pendingCheckBox.Click += new EventHandler(this.pendingCheckBox_Click);
            // 
            // Lbl_GBQKCKGainValue
            // 
            this.Lbl_GBQKCKGainValue.Location = new Point(331, 5);
            this.Lbl_GBQKCKGainValue.AutoSize = true;
            this.Lbl_GBQKCKGainValue.Name = "Lbl_GBQKCKGainValue";
            this.Lbl_GBQKCKGainValue.Text = "0";
            // 
            // Lbl_GBQKCKGainKey
            // 
            this.Lbl_GBQKCKGainKey.Location = new Point(253, 5);
            this.Lbl_GBQKCKGainKey.AutoSize = true;
            this.Lbl_GBQKCKGainKey.Name = "Lbl_GBQKCKGainKey";
            this.Lbl_GBQKCKGainKey.Text = "下次重开：";
            // 
            // Lbl_GBQKCKValue
            // 
            this.Lbl_GBQKCKValue.Location = new Point(227, 5);
            this.Lbl_GBQKCKValue.AutoSize = true;
            this.Lbl_GBQKCKValue.Name = "Lbl_GBQKCKValue";
            this.Lbl_GBQKCKValue.Text = "0";
            // 
            // Lbl_GBQKCKKey
            // 
            this.Lbl_GBQKCKKey.Location = new Point(175, 5);
            this.Lbl_GBQKCKKey.AutoSize = true;
            this.Lbl_GBQKCKKey.Name = "Lbl_GBQKCKKey";
            this.Lbl_GBQKCKKey.Text = "次数：";
            // 
            // Txt_GBQKCK
            // 
            this.Txt_GBQKCK.Location = new Point(90, 5);
            this.Txt_GBQKCK.Name = "Txt_GBQKCK";
            this.Txt_GBQKCK.Size = new Size(80, 23);
            // 
            // Ckb_GBQKCK
            // 
            this.Ckb_GBQKCK.Location = new Point(5, 5);
            this.Ckb_GBQKCK.Name = "Ckb_GBQKCK";
            this.Ckb_GBQKCK.Size = new Size(80, 24);
            this.Ckb_GBQKCK.Text = "关闭清空重开";
            this.Ckb_GBQKCK.CheckedChanged += new EventHandler(this.Ckb_GBQKCK_CheckedChanged);
            // 
            // Ckb_GFCP
            // 
            this.Ckb_GFCP.Location = new Point(192, 5);
            this.Ckb_GFCP.Name = "Ckb_GFCP";
            this.Ckb_GFCP.Size = new Size(80, 24);
            this.Ckb_GFCP.Text = "官方彩";
            this.Ckb_GFCP.CheckedChanged += new EventHandler(this.Ckb_GFCP_CheckedChanged);
            // 
            // FN_ZHFNCH
            // 
            this.FN_ZHFNCH.Dock = DockStyle.Fill;
            this.FN_ZHFNCH.Name = "FN_ZHFNCH";
            this.FN_ZHFNCH.Visible = false;
            // 
            // expectTextBox
            // 
            this.expectTextBox.Location = new Point(442, 5);
            this.expectTextBox.Name = "expectTextBox";
            this.expectTextBox.Size = new Size(80, 23);
            // 
            // Lbl_ZTCJHTValue
            // 
            this.Lbl_ZTCJHTValue.Location = new Point(57, 33);
            this.Lbl_ZTCJHTValue.AutoSize = true;
            this.Lbl_ZTCJHTValue.Name = "Lbl_ZTCJHTValue";
            this.Lbl_ZTCJHTValue.Text = "0";
            // 
            // Lbl_ZTCJHTKey
            // 
            this.Lbl_ZTCJHTKey.Location = new Point(5, 33);
            this.Lbl_ZTCJHTKey.AutoSize = true;
            this.Lbl_ZTCJHTKey.Name = "Lbl_ZTCJHTKey";
            this.Lbl_ZTCJHTKey.Text = "次数：";
            // 
            // Ckb_ZTCJHT
            // 
            this.Ckb_ZTCJHT.Location = new Point(357, 5);
            this.Ckb_ZTCJHT.Name = "Ckb_ZTCJHT";
            this.Ckb_ZTCJHT.Size = new Size(80, 24);
            this.Ckb_ZTCJHT.Text = "追差回头";
            this.Ckb_ZTCJHT.CheckedChanged += new EventHandler(this.Ckb_ZTCJHT_CheckedChanged);
            // 
            // Lbl_MNYZExpect
            // 
            this.Lbl_MNYZExpect.Location = new Point(90, 5);
            this.Lbl_MNYZExpect.AutoSize = true;
            this.Lbl_MNYZExpect.Name = "Lbl_MNYZExpect";
            this.Lbl_MNYZExpect.Text = "至";
            // 
            // Cbb_MNYZExpect1
            // 
            this.Cbb_MNYZExpect1.Location = new Point(116, 5);
            this.Cbb_MNYZExpect1.Name = "Cbb_MNYZExpect1";
            this.Cbb_MNYZExpect1.Size = new Size(130, 25);
            this.Cbb_MNYZExpect1.TextChanged += new EventHandler(this.Cbb_MNYZExpect1_TextChanged);
            // 
            // Ckb_MNYZ
            // 
            this.Ckb_MNYZ.Location = new Point(5, 5);
            this.Ckb_MNYZ.Name = "Ckb_MNYZ";
            this.Ckb_MNYZ.Size = new Size(80, 24);
            this.Ckb_MNYZ.Text = "模拟验证";
            // 
            // Lbl_MNYZCountValue
            // 
            this.Lbl_MNYZCountValue.Location = new Point(192, 34);
            this.Lbl_MNYZCountValue.AutoSize = true;
            this.Lbl_MNYZCountValue.Name = "Lbl_MNYZCountValue";
            this.Lbl_MNYZCountValue.Text = "0期";
            // 
            // Lbl_MNYZCountKey
            // 
            this.Lbl_MNYZCountKey.Location = new Point(140, 34);
            this.Lbl_MNYZCountKey.AutoSize = true;
            this.Lbl_MNYZCountKey.Name = "Lbl_MNYZCountKey";
            this.Lbl_MNYZCountKey.Text = "期数：";
            // 
            // Cbb_MNYZExpect2
            // 
            this.Cbb_MNYZExpect2.Location = new Point(5, 34);
            this.Cbb_MNYZExpect2.Name = "Cbb_MNYZExpect2";
            this.Cbb_MNYZExpect2.Size = new Size(130, 25);
            this.Cbb_MNYZExpect2.TextChanged += new EventHandler(this.Cbb_MNYZExpect2_TextChanged);
            // 
            // Pnl_MNYZ
            // 
            this.Pnl_MNYZ.Controls.Add(this.Ckb_MNYZ);
            this.Pnl_MNYZ.Controls.Add(this.Lbl_MNYZExpect);
            this.Pnl_MNYZ.Controls.Add(this.Cbb_MNYZExpect1);
            this.Pnl_MNYZ.Controls.Add(this.Cbb_MNYZExpect2);
            this.Pnl_MNYZ.Controls.Add(this.Lbl_MNYZCountKey);
            this.Pnl_MNYZ.Controls.Add(this.Lbl_MNYZCountValue);
            this.Pnl_MNYZ.Controls.Add(this.Ckb_DownMore1);
            this.Pnl_MNYZ.Dock = DockStyle.Top;
            this.Pnl_MNYZ.Name = "Pnl_MNYZ";
            this.Pnl_MNYZ.Size = new Size(200, 63);
            // 
            // Pnl_DeleteExpect
            // 
            this.Pnl_DeleteExpect.Controls.Add(this.Ckb_DeleteExpect);
            this.Pnl_DeleteExpect.Controls.Add(this.Nm_DeleteExpect);
            this.Pnl_DeleteExpect.Dock = DockStyle.Top;
            this.Pnl_DeleteExpect.Name = "Pnl_DeleteExpect";
            this.Pnl_DeleteExpect.Size = new Size(200, 33);
            // 
            // FN_ZHFNLT
            // 
            this.FN_ZHFNLT.Dock = DockStyle.Fill;
            this.FN_ZHFNLT.Name = "FN_ZHFNLT";
            this.FN_ZHFNLT.Visible = false;
            // 
            // Ckb_CombinaBets
            // 
            this.Ckb_CombinaBets.Location = new Point(90, 5);
            this.Ckb_CombinaBets.Name = "Ckb_CombinaBets";
            this.Ckb_CombinaBets.Size = new Size(80, 24);
            this.Ckb_CombinaBets.Text = "合并投注";
            this.Ckb_CombinaBets.Visible = false;
            // 
            // Nm_MTTZExpect
            // 
            this.Nm_MTTZExpect.Location = new Point(175, 5);
            this.Nm_MTTZExpect.Name = "Nm_MTTZExpect";
            this.Nm_MTTZExpect.Size = new Size(60, 23);
            this.Nm_MTTZExpect.Maximum = new decimal(new int[] {99999, 0, 0, 0});
            // 
            // Ckb_MTTZExpect
            // 
            this.Ckb_MTTZExpect.Location = new Point(90, 5);
            this.Ckb_MTTZExpect.Name = "Ckb_MTTZExpect";
            this.Ckb_MTTZExpect.Size = new Size(80, 24);
            this.Ckb_MTTZExpect.Text = "每天投注";
            // 
            // Dtp_MTTZTime
            // 
            this.Dtp_MTTZTime.Location = new Point(305, 5);
            this.Dtp_MTTZTime.Name = "Dtp_MTTZTime";
            this.Dtp_MTTZTime.Size = new Size(90, 23);
            this.Dtp_MTTZTime.Format = DateTimePickerFormat.Time;
            this.Dtp_MTTZTime.ShowUpDown = true;
            // 
            // Lbl_MTTZExpect
            // 
            this.Lbl_MTTZExpect.Location = new Point(240, 5);
            this.Lbl_MTTZExpect.AutoSize = true;
            this.Lbl_MTTZExpect.Name = "Lbl_MTTZExpect";
            this.Lbl_MTTZExpect.Text = "期，起始";
            // 
            // Pnl_TJRight2
            // 
            this.Pnl_TJRight2.Controls.Add(this.Ckb_ImportCXG);
            this.Pnl_TJRight2.Dock = DockStyle.Right;
            this.Pnl_TJRight2.Name = "Pnl_TJRight2";
            this.Pnl_TJRight2.Size = new Size(100, 200);
            this.Pnl_TJRight2.Visible = false;
            // 
            // Ckb_ImportCXG
            // 
            this.Ckb_ImportCXG.Location = new Point(5, 5);
            this.Ckb_ImportCXG.Name = "Ckb_ImportCXG";
            this.Ckb_ImportCXG.Size = new Size(80, 24);
            this.Ckb_ImportCXG.Text = "导入数据";
            this.Ckb_ImportCXG.Click += new EventHandler(this.Ckb_ImportCXG_Click);
            // 
            // Ckb_SaveLog
            // 
            this.Ckb_SaveLog.Location = new Point(515, 38);
            this.Ckb_SaveLog.Name = "Ckb_SaveLog";
            this.Ckb_SaveLog.Size = new Size(80, 24);
            this.Ckb_SaveLog.Text = "保存日志";
            this.Ckb_SaveLog.CheckedChanged += new EventHandler(this.Ckb_SaveLog_CheckedChanged);
            // 
            // Ckb_QSGain
            // 
            this.Ckb_QSGain.Location = new Point(260, 5);
            this.Ckb_QSGain.Name = "Ckb_QSGain";
            this.Ckb_QSGain.Size = new Size(80, 24);
            this.Ckb_QSGain.Text = "期数盈亏";
            this.Ckb_QSGain.Visible = false;
            this.Ckb_QSGain.Click += new EventHandler(this.Ckb_QSGain_Click);
            // 
            // Tab_PlanListExTop
            // 
            this.Tab_PlanListExTop.Controls.Add(this.Tap_ExMain);
            this.Tab_PlanListExTop.Controls.Add(this.Tap_ExHT);
            this.Tab_PlanListExTop.Controls.Add(this.Tap_ExTT);
            this.Tab_PlanListExTop.Dock = DockStyle.Fill;
            this.Tab_PlanListExTop.Name = "Tab_PlanListExTop";
            // 
            // Tap_ExHT
            // 
            this.Tap_ExHT.Controls.Add(this.Ckb_ZTYLHT);
            this.Tap_ExHT.Controls.Add(this.Txt_ZTYLHT);
            this.Tap_ExHT.Controls.Add(this.Lbl_ZTYLHTKey);
            this.Tap_ExHT.Controls.Add(this.Lbl_ZTYLHTValue);
            this.Tap_ExHT.Controls.Add(this.Lbl_ZTYLHTGainKey);
            this.Tap_ExHT.Controls.Add(this.Lbl_ZTYLHTGainValue);
            this.Tap_ExHT.Controls.Add(this.Ckb_ZTCJHT);
            this.Tap_ExHT.Controls.Add(this.expectTextBox);
            this.Tap_ExHT.Controls.Add(this.Lbl_ZTCJHTKey);
            this.Tap_ExHT.Controls.Add(this.Lbl_ZTCJHTValue);
            this.Tap_ExHT.Controls.Add(this.Ckb_FNZJHT);
            this.Tap_ExHT.Controls.Add(this.balanceTextBox);
            this.Tap_ExHT.Controls.Add(this.Lbl_FNZJHTKey);
            this.Tap_ExHT.Controls.Add(this.Lbl_FNZJHTValue);
            this.Tap_ExHT.Controls.Add(this.Ckb_DQYLHT);
            this.Tap_ExHT.Controls.Add(this.Txt_DQYLHT);
            this.Tap_ExHT.Controls.Add(this.Lbl_DQYLHTKey);
            this.Tap_ExHT.Controls.Add(this.Lbl_DQYLHTValue);
            this.Tap_ExHT.Controls.Add(this.Ckb_DFNYLHT);
            this.Tap_ExHT.Controls.Add(this.Txt_DFNYLHT);
            this.Tap_ExHT.Controls.Add(this.Lbl_DFNYLHTKey);
            this.Tap_ExHT.Controls.Add(this.Lbl_DFNYLHTValue);
            this.Tap_ExHT.Controls.Add(this.Ckb_BDHT);
            this.Tap_ExHT.Controls.Add(this.Lbl_BDHTKey);
            this.Tap_ExHT.Controls.Add(this.Lbl_BDHTValue);
            this.Tap_ExHT.Name = "Tap_ExHT";
            this.Tap_ExHT.Text = "回头设置";
            // 
            // Tap_ExTT
            // 
            this.Tap_ExTT.Controls.Add(this.Ckb_GBQKCK);
            this.Tap_ExTT.Controls.Add(this.Txt_GBQKCK);
            this.Tap_ExTT.Controls.Add(this.Lbl_GBQKCKKey);
            this.Tap_ExTT.Controls.Add(this.Lbl_GBQKCKValue);
            this.Tap_ExTT.Controls.Add(this.Lbl_GBQKCKGainKey);
            this.Tap_ExTT.Controls.Add(this.Lbl_GBQKCKGainValue);
            this.Tap_ExTT.Controls.Add(this.Ckb_BDQKCK);
            this.Tap_ExTT.Name = "Tap_ExTT";
            this.Tap_ExTT.Text = "停投设置";
            // 
            // Tap_ExMain
            // 
            this.Tap_ExMain.Controls.Add(this.Ckb_LHBT);
            this.Tap_ExMain.Controls.Add(this.Ckb_MTTZExpect);
            this.Tap_ExMain.Controls.Add(this.Nm_MTTZExpect);
            this.Tap_ExMain.Controls.Add(this.Lbl_MTTZExpect);
            this.Tap_ExMain.Controls.Add(this.Dtp_MTTZTime);
            this.Tap_ExMain.Controls.Add(this.Ckb_SLTT);
            this.Tap_ExMain.Controls.Add(this.Txt_SLTT);
            this.Tap_ExMain.Name = "Tap_ExMain";
            this.Tap_ExMain.Text = "投注设置";
            // 
            // Ckb_LHBT
            // 
            this.Ckb_LHBT.Location = new Point(5, 5);
            this.Ckb_LHBT.Name = "Ckb_LHBT";
            this.Ckb_LHBT.Size = new Size(80, 24);
            this.Ckb_LHBT.Text = "连环倍投";
            // 
            // Lbl_DQYLHTValue
            // 
            this.Lbl_DQYLHTValue.Location = new Point(57, 61);
            this.Lbl_DQYLHTValue.AutoSize = true;
            this.Lbl_DQYLHTValue.Name = "Lbl_DQYLHTValue";
            this.Lbl_DQYLHTValue.Text = "0";
            // 
            // Lbl_DQYLHTKey
            // 
            this.Lbl_DQYLHTKey.Location = new Point(5, 61);
            this.Lbl_DQYLHTKey.AutoSize = true;
            this.Lbl_DQYLHTKey.Name = "Lbl_DQYLHTKey";
            this.Lbl_DQYLHTKey.Text = "次数：";
            // 
            // Ckb_DQYLHT
            // 
            this.Ckb_DQYLHT.Location = new Point(331, 33);
            this.Ckb_DQYLHT.Name = "Ckb_DQYLHT";
            this.Ckb_DQYLHT.Size = new Size(80, 24);
            this.Ckb_DQYLHT.Text = "当期盈利回头";
            this.Ckb_DQYLHT.CheckedChanged += new EventHandler(this.Ckb_DQYLHT_CheckedChanged);
            // 
            // Txt_DQYLHT
            // 
            this.Txt_DQYLHT.Location = new Point(416, 33);
            this.Txt_DQYLHT.Name = "Txt_DQYLHT";
            this.Txt_DQYLHT.Size = new Size(80, 23);
            // 
            // Lbl_BDHTValue
            // 
            this.Lbl_BDHTValue.Location = new Point(468, 61);
            this.Lbl_BDHTValue.AutoSize = true;
            this.Lbl_BDHTValue.Name = "Lbl_BDHTValue";
            this.Lbl_BDHTValue.Text = "0";
            // 
            // Lbl_BDHTKey
            // 
            this.Lbl_BDHTKey.Location = new Point(416, 61);
            this.Lbl_BDHTKey.AutoSize = true;
            this.Lbl_BDHTKey.Name = "Lbl_BDHTKey";
            this.Lbl_BDHTKey.Text = "次数：";
            // 
            // Ckb_BDHT
            // 
            this.Ckb_BDHT.Location = new Point(331, 61);
            this.Ckb_BDHT.Name = "Ckb_BDHT";
            this.Ckb_BDHT.Size = new Size(80, 24);
            this.Ckb_BDHT.Text = "不倒回头";
            this.Ckb_BDHT.CheckedChanged += new EventHandler(this.Ckb_BDHT_CheckedChanged);
            // 
            // Lbl_DFNYLHTValue
            // 
            this.Lbl_DFNYLHTValue.Location = new Point(305, 61);
            this.Lbl_DFNYLHTValue.AutoSize = true;
            this.Lbl_DFNYLHTValue.Name = "Lbl_DFNYLHTValue";
            this.Lbl_DFNYLHTValue.Text = "0";
            // 
            // Lbl_DFNYLHTKey
            // 
            this.Lbl_DFNYLHTKey.Location = new Point(253, 61);
            this.Lbl_DFNYLHTKey.AutoSize = true;
            this.Lbl_DFNYLHTKey.Name = "Lbl_DFNYLHTKey";
            this.Lbl_DFNYLHTKey.Text = "次数：";
            // 
            // Ckb_DFNYLHT
            // 
            this.Ckb_DFNYLHT.Location = new Point(83, 61);
            this.Ckb_DFNYLHT.Name = "Ckb_DFNYLHT";
            this.Ckb_DFNYLHT.Size = new Size(80, 24);
            this.Ckb_DFNYLHT.Text = "单方案盈利回头";
            this.Ckb_DFNYLHT.CheckedChanged += new EventHandler(this.Ckb_DFNYLHT_CheckedChanged);
            // 
            // Txt_DFNYLHT
            // 
            this.Txt_DFNYLHT.Location = new Point(168, 61);
            this.Txt_DFNYLHT.Name = "Txt_DFNYLHT";
            this.Txt_DFNYLHT.Size = new Size(80, 23);
            // 
            // Ckb_BQKJ
            // 
            this.Ckb_BQKJ.Location = new Point(600, 38);
            this.Ckb_BQKJ.Name = "Ckb_BQKJ";
            this.Ckb_BQKJ.Size = new Size(80, 24);
            this.Ckb_BQKJ.Text = "智能编辑";
            this.Ckb_BQKJ.CheckedChanged += new EventHandler(this.Ckb_BQKJ_CheckedChanged);
            // 
            // Ckb_DownMore1
            // 
            this.Ckb_DownMore1.Location = new Point(231, 34);
            this.Ckb_DownMore1.Name = "Ckb_DownMore1";
            this.Ckb_DownMore1.Size = new Size(80, 24);
            this.Ckb_DownMore1.Text = "下载";
            this.Ckb_DownMore1.Visible = false;
            this.Ckb_DownMore1.Click += new EventHandler(this.Ckb_DownMore_Click);
            // 
            // Ckb_BDQKCK
            // 
            this.Ckb_BDQKCK.Location = new Point(357, 5);
            this.Ckb_BDQKCK.Name = "Ckb_BDQKCK";
            this.Ckb_BDQKCK.Size = new Size(80, 24);
            this.Ckb_BDQKCK.Text = "不倒清空重开";
            // 
            // Ckb_MultiDevice
            // 
            this.Ckb_MultiDevice.Location = new Point(685, 38);
            this.Ckb_MultiDevice.Name = "Ckb_MultiDevice";
            this.Ckb_MultiDevice.Size = new Size(80, 24);
            this.Ckb_MultiDevice.Text = "多窗口投注";
            this.Ckb_MultiDevice.CheckedChanged += new EventHandler(this.Ckb_MultiDevice_CheckedChanged);
            // 
            // Cbb_Lottery
            // 
            this.Cbb_Lottery.Location = new Point(57, 5);
            this.Cbb_Lottery.Name = "Cbb_Lottery";
            this.Cbb_Lottery.Size = new Size(130, 25);
            this.Cbb_Lottery.SelectedIndexChanged += new EventHandler(this.Cbb_Lottery_SelectedIndexChanged);
            // 
            // Tap_ExecutionHistory
            // 
            this.Tap_ExecutionHistory.Controls.Add(this.egv_ExecutionHistory);
            this.Tap_ExecutionHistory.Name = "Tap_ExecutionHistory";
            this.Tap_ExecutionHistory.Text = "执行记录";
            // 
            // egv_ExecutionHistory
            // 
            this.egv_ExecutionHistory.Dock = DockStyle.Fill;
            this.egv_ExecutionHistory.Name = "egv_ExecutionHistory";
            // 
            // Pnl_CurrentOpenCode
            // 
            this.Pnl_CurrentOpenCode.Controls.Add(this.lbl_currentOpenCode);
            this.Pnl_CurrentOpenCode.Dock = DockStyle.Fill;
            this.Pnl_CurrentOpenCode.Name = "Pnl_CurrentOpenCode";
            this.Pnl_CurrentOpenCode.Visible = false;
            // 
            // lbl_currentOpenCode
            // 
            this.lbl_currentOpenCode.Dock = DockStyle.Fill;
            this.lbl_currentOpenCode.AutoSize = true;
            this.lbl_currentOpenCode.Name = "lbl_currentOpenCode";
            // 
            // Pnl_PK6OpenCode
            // 
            this.Pnl_PK6OpenCode.Controls.Add(this.PK6CodeSmall);
            this.Pnl_PK6OpenCode.Controls.Add(this.lbl_pk6OpenCode);
            this.Pnl_PK6OpenCode.Dock = DockStyle.Fill;
            this.Pnl_PK6OpenCode.Name = "Pnl_PK6OpenCode";
            this.Pnl_PK6OpenCode.Visible = false;
            // 
            // lbl_pk6OpenCode
            // 
            this.lbl_pk6OpenCode.Dock = DockStyle.Left;
            this.lbl_pk6OpenCode.AutoSize = true;
            this.lbl_pk6OpenCode.Name = "lbl_pk6OpenCode";
            this.lbl_pk6OpenCode.Size = new Size(120, 200);
            // 
            // gb_currency
            // 
            this.gb_currency.Controls.Add(this.rb_currency_rmb);
            this.gb_currency.Controls.Add(this.rb_currency_usd);
            this.gb_currency.Location = new Point(5, 62);
            this.gb_currency.Name = "gb_currency";
            this.gb_currency.Size = new Size(180, 50);
            this.gb_currency.Text = "结算币种";
            // 
            // rb_currency_usd
            // 
            this.rb_currency_usd.Location = new Point(90, 18);
            this.rb_currency_usd.Name = "rb_currency_usd";
            this.rb_currency_usd.Size = new Size(80, 24);
            this.rb_currency_usd.Text = "美元";
            this.rb_currency_usd.CheckedChanged += new EventHandler(this.Currency_CheckedChanged);
            // 
            // rb_currency_rmb
            // 
            this.rb_currency_rmb.Location = new Point(5, 18);
            this.rb_currency_rmb.Name = "rb_currency_rmb";
            this.rb_currency_rmb.Size = new Size(80, 24);
            this.rb_currency_rmb.Text = "人民币";
            this.rb_currency_rmb.CheckedChanged += new EventHandler(this.Currency_CheckedChanged);
            // 
            // Nm_fixSec
            // 
            this.Nm_fixSec.Location = new Point(770, 38);
            this.Nm_fixSec.Name = "Nm_fixSec";
            this.Nm_fixSec.Size = new Size(60, 23);
            this.Nm_fixSec.Minimum = new decimal(new int[] {60, 0, 0, -2147483648});
            this.mainToolTip.SetToolTip(this.Nm_fixSec, "开奖时间修正（秒）");
            // 
            // refreshTimer
            // 
            this.refreshTimer.Interval = 1000;
            // 
            // TrayIcon
            // 
            this.TrayIcon.ContextMenuStrip = this.Cms_Menu;
            this.TrayIcon.Icon = SystemIcons.Application;
            this.TrayIcon.Text = "自动投注";
            this.TrayIcon.MouseDoubleClick += new MouseEventHandler(this.TrayIcon_MouseDoubleClick);
            // 
            // Cms_Menu
            // 
            this.Cms_Menu.Items.AddRange(new ToolStripItem[] {
            this.Tsm_Vis,
            this.toolStripSeparator1,
            this.Tsm_Colse});
            this.Cms_Menu.Name = "Cms_Menu";
            this.Cms_Menu.Size = new Size(101, 54);
            // 
            // Tsm_Vis
            // 
            this.Tsm_Vis.Name = "Tsm_Vis";
            this.Tsm_Vis.Size = new Size(100, 22);
            this.Tsm_Vis.Text = "显示";
            this.Tsm_Vis.Click += new EventHandler(this.Tsm_Vis_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new Size(97, 6);
            // 
            // Tsm_Colse
            // 
            this.Tsm_Colse.Name = "Tsm_Colse";
            this.Tsm_Colse.Size = new Size(100, 22);
            this.Tsm_Colse.Text = "退出";
            this.Tsm_Colse.Click += new EventHandler(this.Tsm_Colse_Click);
            // 
            // errorProvider
            // 
            this.errorProvider.ContainerControl = this;
            // 
            // Tsp_PeopleKey
            // 
            this.Tsp_PeopleKey.Name = "Tsp_PeopleKey";
            this.Tsp_PeopleKey.Text = "在线人数：";
            // 
            // Tsp_PeopleValue
            // 
            this.Tsp_PeopleValue.Name = "Tsp_PeopleValue";
            this.Tsp_PeopleValue.Text = "0";
            // 
            // Tsp_LoginKey
            // 
            this.Tsp_LoginKey.Name = "Tsp_LoginKey";
            this.Tsp_LoginKey.Text = "软件登录：";
            // 
            // Tsp_LoginValue
            // 
            this.Tsp_LoginValue.Name = "Tsp_LoginValue";
            this.Tsp_LoginValue.Text = "未登录";
            // 
            // Tsp_QQKey
            // 
            this.Tsp_QQKey.Name = "Tsp_QQKey";
            this.Tsp_QQKey.Text = "客服QQ：";
            this.Tsp_QQKey.Visible = false;
            // 
            // Tsp_QQValue
            // 
            this.Tsp_QQValue.Name = "Tsp_QQValue";
            this.Tsp_QQValue.IsLink = true;
            this.Tsp_QQValue.Click += new EventHandler(this.Tsp_QQValue_Click);
            this.Tsp_QQValue.Visible = false;
            // 
            // Tsp_QQGroupKey
            // 
            this.Tsp_QQGroupKey.Name = "Tsp_QQGroupKey";
            this.Tsp_QQGroupKey.Text = "QQ群：";
            this.Tsp_QQGroupKey.Visible = false;
            // 
            // Tsp_QQGroupValue
            // 
            this.Tsp_QQGroupValue.Name = "Tsp_QQGroupValue";
            this.Tsp_QQGroupValue.IsLink = true;
            this.Tsp_QQGroupValue.Visible = false;
            // 
            // Tsp_HintKey
            // 
            this.Tsp_HintKey.Name = "Tsp_HintKey";
            this.Tsp_HintKey.Text = "提示：";
            this.Tsp_HintKey.Visible = false;
            // 
            // LoginHintLabel
            // 
            this.LoginHintLabel.Name = "LoginHintLabel";
            this.LoginHintLabel.Visible = false;
            // 
            // AutoBetsWindow
            // 
            this.AutoScaleDimensions = new SizeF(7F, 17F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(1200, 760);
            this.Controls.Add(this.Pnl_Main);
            this.Controls.Add(this.Pnl_Top);
            this.Controls.Add(this.Stp_Hint);
            this.Font = new Font("微软雅黑", 9F);
            this.Name = "AutoBetsWindow";
            this.Opacity = 0D;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "自动投注";
            this.FormClosing += new FormClosingEventHandler(this.AutoBetsWindow_FormClosing);
            this.Load += new EventHandler(this.AutoBetsWindow_Load);
            ((System.ComponentModel.ISupportInitialize)(this.Nm_fixSec)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.egv_ExecutionHistory)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Nm_MTTZExpect)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Nm_ZTTimes)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Egv_ShowTapList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Nm_DeleteExpect)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Egv_DataList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Nm_BTFNEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Nm_TJFindXS)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Egv_BTFNMain)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Egv_BTFNTimesList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Nm_BetsTime)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Egv_TJDataList2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Egv_TJDataList1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Nm_LSBJExpect)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Egv_LSDataList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Egv_SchemeList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Egv_PTLineList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Egv_PlanList)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
