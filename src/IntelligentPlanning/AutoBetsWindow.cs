/*
 * Declares the betting window's controls and state, and builds the folders and files it keeps data
 * in, all under the directory returned by AppHelper.GetAppDirectory. Bet plan and scheme paths are
 * built from live AppState values: platform ID, lottery ID, lottery group and current account.
 * Those paths therefore follow the user's current selection, and they can only be read once those
 * values are set. Verification-code images go to one fixed file, and SaveErrorVerifyCode moves a
 * given image into a timestamped archive folder. The expect accessors read from AppState.MnyzState
 * when AppState.IsMnyzMode is set, and otherwise from the on-screen next-expect label, so callers
 * get one value in either mode.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Linq;
using System.IO;
using System.Threading;
using System.Net.Security;
using IntelligentPlanning.CustomControls;
using System.Media;
using System.Management;
using Microsoft.VisualBasic;
using System.Web.Security;
using System.Web;
namespace IntelligentPlanning
{
	public partial class AutoBetsWindow : Form
	{
		/// <summary>
		/// Public, unlike the other fields here, so code outside this form can reach the
		/// FrmRunProgress instance it holds.
		/// </summary>
		public static FrmRunProgress runProgress;
		/// <summary>
		/// components2 and the later components field are two separate IContainer references, so
		/// disposing one does not dispose anything registered only in the other.
		/// </summary>
		private IContainer components2;
		private Panel Pnl_Main;
		private Panel Pnl_OpenData;
		private Panel Pnl_DataMain;
		private Panel Pnl_UserLogin1;
		private Label Lbl_BetsExpectValue;
		private Label Lbl_BetsExpectKey;
		private Panel Pnl_DataTop;
		private Label Lbl_BankBalanceValue;
		private Label Lbl_BankBalanceKey;
		private Label Lbl_SelectBalanceType;
		private Label Lbl_IDValue;
		private Label Lbl_IDKey;
		private Label Lbl_KSStopBets;
		private Label Lbl_YLStopBets;
		private Label Lbl_StopBets;
		private Panel Pnl_DataBottom1;
		private Panel Pnl_UserLogin2;
		private Label PasswordLabel;
		private Label Lbl_ID;
		private Panel Pnl_Bets;
		private NumTextBox Txt_KSStopBets;
		private NumTextBox Txt_YLStopBets;
		/// <summary>
		/// Written with its full name because System.Threading is also imported and declares its
		/// own Timer type, which would make the bare name ambiguous.
		/// </summary>
		private System.Windows.Forms.Timer refreshTimer;
		private Panel Pnl_Bets1;
		private Panel betsRowPanel;
		private DragRowGrid Egv_PlanList;
		private Panel Pnl_PlanListTop;
		private Label Lbl_BetsGainPlanValue;
		private Label Lbl_BetsGainPlanKey;
		private Panel Pnl_BetsInfoTop2;
		private Button Btn_Bets;
		private Label Lbl_LoginHint;
		private Panel Pnl_Top;
		private ToolTip mainToolTip;
		private NotifyIcon TrayIcon;
		private ContextMenuStrip Cms_Menu;
		private ToolStripMenuItem Tsm_Vis;
		private ToolStripSeparator toolStripSeparator1;
		private ToolStripMenuItem Tsm_Colse;
		private Panel Pnl_BetsLeft;
		private Panel Pnl_BetsRight;
		private Panel Pnl_BetsInfoMain;
		private Label Lbl_LoginPT;
		private TabControl Tab_Main;
		private TabPage Tap_ZDBets;
		private DateTimePicker Dtp_BetsBeginTime;
		private CheckBox Ckb_BetsBeginTime;
		private DateTimePicker Dtp_BetsEndTime;
		private CheckBox Ckb_BetsEndTime;
		private Panel Pnl_BetsInfoTop1;
		private NumTextBox Txt_MN1;
		private CheckBox Ckb_MN1;
		private NumTextBox Txt_MN2;
		private CheckBox Ckb_MN2;
		private Panel Pnl_RrfreshPT;
		private DragRowGrid Egv_PTLineList;
		private Panel Pnl_PTRefresh;
		private CheckBox Ckb_PlaySound;
		private Label Lbl_BetsKey;
		private Label Lbl_BetsValue;
		private TabPage Tap_Scheme;
		private Panel Pnl_Scheme;
		private Panel Pnl_SchemeLeft;
		private Panel Pnl_SchemeMain;
		private DragRowGrid Egv_SchemeList;
		private Panel Pnl_SchemeTop2;
		private Panel Pnl_SchemeTop1;
		private Panel Pnl_SchemeInfo;
		private Label Lbl_FNName;
		private Label Lbl_FNCHType;
		private ComboBox Cbb_FNCHType;
		private TextBox Txt_FNName;
		private NumTextBox Txt_MN4;
		private CheckBox Ckb_MN4;
		private NumTextBox Txt_MN3;
		private CheckBox Ckb_MN3;
		private Panel Pnl_BetsInfoTop;
		private Panel Pnl_BetsInfoTopLeft;
		private Panel Pnl_BetsInfoTopMain;
		private Panel Pnl_BetsInfoTopRight;
		private Label Lbl_MNBetsGainPlanValue;
		private Label Lbl_MNBetsGainPlanKey;
		private Label Lbl_MNBets;
		private Label Lbl_MNBetsMoneyPlanValue;
		private Label Lbl_MNBetsMoneyPlanKey;
		private Label Lbl_BetsMoneyPlanValue;
		private Label Lbl_BetsMoneyPlanKey;
		private TabPage Tap_LSData;
		private Panel Pnl_LSData;
		private Panel Pnl_LSDataTop;
		private Label lsDataTitleLabel;
		private DateTimePicker Dtp_LSDataRange;
		private Label Lbl_LSLotteryKey;
		private ComboBox Cbb_LSFN;
		private Label Lbl_LSFN;
		private Button Btn_LSRefresh;
		private Panel Pnl_LSDataMain;
		private DragRowGrid Egv_LSDataList;
		private Panel Pnl_BetsInfoMN;
		private CheckBox Ckb_LSBJ;
		private ComboBox Cbb_LSBJType;
		private NumericUpDown Nm_LSBJExpect;
		private Label Lbl_LSBJExpect2;
		private ComboBox Cbb_BetsEndType;
		private RadioButton Rdb_LSBJExpect;
		private RadioButton Rdb_LSBJType;
		private Panel Pnl_BetsInfoTopRight1;
		private CheckBox Ckb_LSAutoRefresh;
		private TabPage Tap_BTCount;
		private TabPage tjBetsTab;
		private Panel Pnl_TJData;
		private Panel Pnl_TJDataMain;
		private DragRowGrid Egv_TJDataList1;
		private Panel Pnl_TJDataTop;
		private DateTimePicker Dtp_TJDataRange1;
		private Label Lbl_TJDataRange;
		private Label Lbl_TJData;
		private Label Lbl_TJFN;
		private ComboBox Cbb_TJFN;
		private Label Lbl_TJLotteryKey;
		private Label tjDataLabel;
		private NumTextBox Txt_TJPrize;
		private DateTimePicker Dtp_TJTimeRange2;
		private Label Lbl_TJTime;
		private DateTimePicker Dtp_TJTimeRange1;
		private CheckBox Ckb_TJTimeRange;
		private CheckBox Ckb_TJReset;
		private DateTimePicker Dtp_TJDataRange2;
		private Panel Pnl_TJRight1;
		private Button Btn_TJRefresh;
		private Panel Pnl_TJDataTop1;
		private Label Pnl_TJDataHint;
		private Panel Pnl_TJDataTop2;
		private Panel Pnl_TJDataFind;
		private DragRowGrid Egv_TJDataList2;
		private Label Lbl_TJFindXS;
		private Label Lbl_LSRefreshHint;
		private CheckBox Ckb_ViewTop;
		private Panel Pnl_TJRight3;
		private Label Lbl_TJRefreshHint;
		private Label Lbl_BetsCountValue;
		private Label Lbl_BetsCountKey;
		private TextBox Txt_ID;
		private TextBox Txt_PW;
		private CheckBox Ckb_TJTop;
		private Label Lbl_Lottery;
		private Panel Pnl_LTUserInfo;
		private CheckBox Ckb_RrfreshPT;
		private CheckBox Ckb_LeftInfo;
		private Panel Pnl_AppName;
		private TextBox Txt_AppName;
		private Label Lbl_AppName;
		private CheckBox Ckb_Data;
		private CheckBox Ckb_OpenHint;
		private FNDMLHLine FN_DMLH;
		private Label Lbl_BetsTime2;
		private Label Lbl_BetsTime1;
		private NumericUpDown Nm_BetsTime;
		private TabPage Tap_BTFN;
		private Panel Pnl_BTFN;
		private Panel Pnl_BTFNMain;
		private DragRowGrid Egv_BTFNTimesList;
		private Panel Pnl_TimesBottom;
		private Panel Pnl_BTFNList;
		private DragRowGrid Egv_BTFNMain;
		private Panel Pnl_FNBottom;
		private Label Lbl_ZQLValue;
		private Label Lbl_ZQLKey;
		private Label Lbl_LGMaxValue;
		private Label Lbl_LGMaxKey;
		private Label Lbl_LZMaxValue;
		private Label Lbl_LZMaxKey;
		private ComboBox Cbb_TJPrize;
		private Label Lbl_TJPlayValue;
		private NumericUpDown Nm_TJFindXS;
		private Label Lbl_LSLotteryValue;
		private Label Lbl_TJLotteryValue;
		private Label Lbl_TJPlayKey;
		private FNGJKMTMLine FN_GJKMTM;
		private StatusStrip Stp_Hint;
		private ToolStripStatusLabel Tsp_PeopleKey;
		private ToolStripStatusLabel Tsp_PeopleValue;
		private ToolStripStatusLabel Tsp_LoginKey;
		private ToolStripStatusLabel Tsp_LoginValue;
		private CheckBox Ckb_CloseMin;
		private ToolStripStatusLabel Tsp_QQKey;
		private ToolStripStatusLabel Tsp_QQValue;
		private Panel Pnl_LSDataTop1;
		private Panel Pnl_LSDataRight;
		private Panel Pnl_LSDataLeft;
		private Label Lbl_LSPlayKey;
		private Label Lbl_LSPlayValue;
		private FNLRWCHLine FN_LRWCH;
		private FNWJJHLine FN_WJJH;
		private CheckBox Ckb_BetsSort;
		private Panel Pnl_BetsInfoTop2Left;
		private CheckBox Ckb_BTFNEditSkip;
		private NumericUpDown Nm_BTFNEdit;
		private ComboBox Cbb_BTFNEdit;
		private Label Lbl_BTFNEdit;
		private Label Lbl_IDHint;
		private ToolStripStatusLabel Tsp_QQGroupKey;
		private ToolStripStatusLabel Tsp_QQGroupValue;
		private FNSJCHLine FN_SJCH;
		private Panel Pnl_DataBottom;
		private DragRowGrid Egv_DataList;
		private Panel Pnl_GG;
		private PictureSwitch Piw_Main;
		private CheckBox Ckb_FNLT;
		private ErrorProvider errorProvider;
		private FNGJDMLHLine FN_GJDMLH;
		private ToolStripStatusLabel Tsp_HintKey;
		private ToolStripStatusLabel LoginHintLabel;
		private FNYLCHLine FN_YLCH;
		private FNZJCHLine FN_ZJCH;
		private FNKMTMLine FN_KMTM;
		private Label Lbl_FNEncrypt;
		private CheckBox Ckb_PlanShowHide;
		private Panel Pnl_BetsInfoExpect;
		private CheckBox Ckb_MNBets;
		private CheckBox Ckb_DQStopBets;
		private CheckBox Ckb_SBStopBets;
		private Panel Pnl_LTUserInfoTop;
		private Panel Pnl_BetsInfoMNRight;
		private Panel Pnl_PlanListBottom;
		private CheckBox Ckb_DeleteExpect;
		private NumericUpDown Nm_DeleteExpect;
		private Panel Pnl_Info;
		private Panel Pnl_InfoRight;
		private Panel Pnl_Scroll;
		private ScrollingText Sct_Notice;
		private Panel Pnl_NoticeLeft;
		private PictureBox Pic_Notice;
		private BTCount BT_Main;
		private TabPage Tap_TBCount;
		private TBCount TB_Main;
		private Label Lbl_GJFNEncrypt;
		private FNGDQMLine FN_GDQM;
		private Label Lbl_BetsHint;
		private Panel Pnl_CurrentExpect;
		private Panel currentCodePanel;
		private Label Lbl_CurrentCode2;
		private Label Lbl_CurrentCode1;
		private Label Lbl_CurrentCode5;
		private Label Lbl_CurrentCode4;
		private Label Lbl_CurrentCode3;
		private Panel Pnl_CurrentCode2;
		private PK10CodeLineSmall PK_CodeSmall;
		private PK6CodeLineSmall PK6CodeSmall;
		private Label Lbl_NextExpect;
		private Label Lbl_NextTime;
		private Label Lbl_CurrentExpect;
		private CheckBox Ckb_DeleteLine;
		private CheckBox Ckb_AddLine;
		private CheckBox Ckb_RrfreshPTLine;
		private CheckBox Ckb_RefreshUser;
		private CheckBox Ckb_Login;
		private CheckBox Ckb_ClearBetsList;
		private CheckBox Ckb_AddScheme;
		private CheckBox Ckb_CopyScheme;
		private CheckBox Ckb_DeleteScheme;
		private CheckBox Ckb_EditScheme;
		private CheckBox Ckb_BatchEdit;
		private CheckBox Ckb_SaveScheme;
		private CheckBox Ckb_CancelScheme;
		private CheckBox Ckb_LSStop;
		private CheckBox Ckb_TJStop;
		private CheckBox Ckb_TJFindXS;
		private CheckBox Ckb_AutoSizeTJ;
		private CheckBox Ckb_DeleteBTFN;
		private CheckBox Ckb_AddBTFN;
		private CheckBox Ckb_BTFNEdit;
		private CheckBox Ckb_SaveTimes;
		private CheckBox Ckb_DeleteTimes;
		private CheckBox Ckb_AddTimes;
		private CheckBox Ckb_EditTimes;
		private CheckBox Ckb_ClearTimes;
		private CheckBox Ckb_TBCount;
		private CheckBox Ckb_AppName;
		private CheckBox Ckb_PWPaste;
		private CheckBox Ckb_PWClear;
		private Label Lbl_AppHint;
		private TabPage Tap_ZBJ;
		private CheckBox Ckb_ShowHideUser;
		private Panel Pnl_SchemeBottom;
		private CheckBox Ckb_ShareSchemeManage;
		private CheckBox Ckb_ShareScheme;
		private CheckBox Ckb_ExportScheme;
		private CheckBox Ckb_ImportScheme;
		private CheckBox Ckb_ClearScheme;
		private ToolTip schemeToolTip;
		private Panel Pnl_BetsType;
		private RadioButton Rdb_ShareBets;
		private RadioButton Rdb_CGBets;
		private CheckBox Ckb_ShareBetsManage;
		private Label Lbl_ShareBetsHint;
		private TabPage Tap_Setting;
		private Panel Pnl_Setting;
		private DragRowGrid Egv_ShowTapList;
		private TabPage Tap_HJFG;
		private HJFGCount HJFG_Main;
		private TabPage Tap_TrendView;
		private TrendView TV_Main;
		private TabPage Tap_ShrinkEX;
		private ShrinkEX SK_EX;
		private TabPage Tap_ShrinkSX;
		private ShrinkSX SK_SX;
		private Panel Pnl_SchemeShare;
		private FNLHKMTMLine FN_LHKMTM;
		private Panel Pnl_PlanListExTop;
		private NumericUpDown Nm_ZTTimes;
		private CheckBox Ckb_ZTTimes;
		private Label Lbl_ZTYLHTValue;
		private Label Lbl_ZTYLHTKey;
		private NumTextBox Txt_ZTYLHT;
		private CheckBox Ckb_ZTYLHT;
		private Label Lbl_ZTYLHTGainValue;
		private Label Lbl_ZTYLHTGainKey;
		private Label Lbl_ZTTimes;
		private ComboBox Cbb_ZTTimes;
		private CheckBox Ckb_DownMore;
		private CheckBox Ckb_TJPT;
		private ImageComboBox Cbb_LoginPT;
		private ImageComboBox Cbb_BalanceType;
		private Label Lbl_FNZJHTValue;
		private Label Lbl_FNZJHTKey;
		private CheckBox Ckb_FNZJHT;
		private NumTextBox Txt_SLTT;
		private CheckBox Ckb_SLTT;
		private NumTextBox balanceTextBox;
		private CheckBox Ckb_XYPT;
		private Panel Pnl_Expect;
		private CheckBox Ckb_HMBG;
		private ComboBox Cbb_MNBets;
		private FNCJKMTMLine FN_CJKMTM;
		private CheckBox pendingCheckBox;
		private Label Lbl_GBQKCKGainValue;
		private Label Lbl_GBQKCKGainKey;
		private Label Lbl_GBQKCKValue;
		private Label Lbl_GBQKCKKey;
		private NumTextBox Txt_GBQKCK;
		private CheckBox Ckb_GBQKCK;
		private CheckBox Ckb_GFCP;
		private FNZHFNCHLine FN_ZHFNCH;
		private NumTextBox expectTextBox;
		private Label Lbl_ZTCJHTValue;
		private Label Lbl_ZTCJHTKey;
		private CheckBox Ckb_ZTCJHT;
		private Label Lbl_MNYZExpect;
		private ImageComboBox Cbb_MNYZExpect1;
		private CheckBox Ckb_MNYZ;
		private Label Lbl_MNYZCountValue;
		private Label Lbl_MNYZCountKey;
		private ImageComboBox Cbb_MNYZExpect2;
		private Panel Pnl_MNYZ;
		private Panel Pnl_DeleteExpect;
		private FNZHFNLTLine FN_ZHFNLT;
		private CheckBox Ckb_CombinaBets;
		private NumericUpDown Nm_MTTZExpect;
		private CheckBox Ckb_MTTZExpect;
		private DateTimePicker Dtp_MTTZTime;
		private Label Lbl_MTTZExpect;
		private Panel Pnl_TJRight2;
		private CheckBox Ckb_ImportCXG;
		private CheckBox Ckb_SaveLog;
		private CheckBox Ckb_QSGain;
		private TabControl Tab_PlanListExTop;
		private TabPage Tap_ExHT;
		private TabPage Tap_ExTT;
		private TabPage Tap_ExMain;
		private CheckBox Ckb_LHBT;
		private Label Lbl_DQYLHTValue;
		private Label Lbl_DQYLHTKey;
		private CheckBox Ckb_DQYLHT;
		private NumTextBox Txt_DQYLHT;
		private Label Lbl_BDHTValue;
		private Label Lbl_BDHTKey;
		private CheckBox Ckb_BDHT;
		private Label Lbl_DFNYLHTValue;
		private Label Lbl_DFNYLHTKey;
		private CheckBox Ckb_DFNYLHT;
		private NumTextBox Txt_DFNYLHT;
		private CheckBox Ckb_BQKJ;
		private CheckBox Ckb_DownMore1;
		private CheckBox Ckb_BDQKCK;
		private CheckBox Ckb_MultiDevice;
		private ImageComboBox Cbb_Lottery;
		private bool IsReady;
		/// <summary>
		/// These typed control lists (checkBoxList, buttonList, checkBoxList2, radioButtonList,
		/// labelList, comboBoxList) have no initializers, so each stays null until assigned and
		/// must not be enumerated before then.
		/// </summary>
		private List<CheckBox> checkBoxList;
		private List<Button> buttonList;
		private List<CheckBox> checkBoxList2;
		private List<RadioButton> radioButtonList;
		private List<Label> labelList;
		private List<ComboBox> comboBoxList;
		private List<string> btfnSchemeNames;
		private bool isLoadingSettings;
		/// <summary>
		/// A plain int counter with no initializer, so it starts at 0.
		/// </summary>
		private int LoginRetryCount;
		private string[] StartupArgs;
		private List<string> lotteryNames;
		private List<Control> controlList1;
		private List<Control> controlList2;
		private TabPage Tap_ExecutionHistory;
		private IContainer components;
		private DragRowGrid egv_ExecutionHistory;
		private Panel Pnl_CurrentOpenCode;
		private Label lbl_currentOpenCode;
		private Panel Pnl_PK6OpenCode;
		private Label lbl_pk6OpenCode;
		private GroupBox gb_currency;
		private RadioButton rb_currency_usd;
		private RadioButton rb_currency_rmb;

		/// <summary>
		/// Ends with a backslash so callers can append a file name directly, as VerifyCodeFile
		/// does.
		/// </summary>
		public static string VerifyCodePath
		{
			// Rebuilt on every read, so it always reflects whatever AppHelper.GetAppDirectory
			// returns at that moment.
			get
			{
				return AppHelper.GetAppDirectory() + "\\VerifyCode\\";
			}
		}

		/// <summary>
		/// A single fixed file name, so each newly saved verification image replaces the previous
		/// one at this path unless it was moved away first.
		/// </summary>
		public static string VerifyCodeFile
		{
			get
			{
				return AutoBetsWindow.VerifyCodePath + "VerifyCode.png";
			}
		}

		/// <summary>
		/// Appends to VerifyCodePath, which already ends in a separator, so the text has two
		/// separators before ErrorList and one at the end, ready for a file name to be appended.
		/// </summary>
		public static string VerifyCodeErrorPath
		{
			get
			{
				return AutoBetsWindow.VerifyCodePath + "\\ErrorList\\";
			}
		}

		/// <summary>
		/// Gives the expect that bets should target: the simulation state's current expect in
		/// IsMnyzMode, otherwise a token parsed from the next-expect label.
		/// </summary>
		public string NextExpect
		{
			get
			{
				string result = "";
				// This branch reads MnyzState without a null check, so it relies on MnyzState
				// being set whenever IsMnyzMode is true; GetOpenDataFirstExpectIndex checks for
				// null instead.
				if (AppState.IsMnyzMode)
				{
					result = AppState.MnyzState.CurrentExpect;
				}
				else
				{
					// An empty label yields an empty string rather than an exception, so callers
					// can test the result against "" before a label has been filled.
					result = this.Lbl_NextExpect.Text;
					if (result != "")
					{
						// Takes the second space-separated token. For example, "Next 123 pending"
						// gives "123". A non-empty label with no space has only one token, and
						// indexing [1] then throws IndexOutOfRangeException.
						result = result.Split(new char[]{' '})[1];
					}
				}
				return result;
			}
		}

		/// <summary>
		/// A string form of GetOpenDataFirstExpect that maps a missing entry to an empty string, so
		/// callers never handle null.
		/// </summary>
		public string GetOpenDataFirstExpectString
		{
			get
			{
                // The property is read once into a local so the index lookup and list access
                // happen only once, and the null test and the .Expect read use the same object.
                ConfigurationStatus.OpenData getOpenDataFirstExpect = this.GetOpenDataFirstExpect;
                if (getOpenDataFirstExpect == null)
				{
					return "";
				}
				return getOpenDataFirstExpect.Expect;
			}
		}

        /// <summary>
        /// Returns the open-data entry at GetOpenDataFirstExpectIndex: index 0 normally, or the
        /// simulation position in IsMnyzMode.
        /// </summary>
        public ConfigurationStatus.OpenData GetOpenDataFirstExpect
		{
			get
			{
				int getOpenDataFirstExpectIndex = this.GetOpenDataFirstExpectIndex;
				// Returns null when the list is too short for the index, including an empty list
				// with index 0. For example, with 5 entries and a simulation index of 7, the
				// result is null, not an exception.
				if (AppState.OpenDataList.Count <= getOpenDataFirstExpectIndex)
				{
					return null;
				}
				return AppState.OpenDataList[getOpenDataFirstExpectIndex];
			}
		}

		/// <summary>
		/// Chooses which open-data entry counts as the first one; it defaults to 0 and changes only
		/// in IsMnyzMode.
		/// </summary>
		public int GetOpenDataFirstExpectIndex
		{
			get
			{
				int result = 0;
				// All three checks must pass. A null MnyzState or a CurrentIndex of -1 falls back
				// to 0, so a simulation with no position yet reads the same entry as live mode.
				// For example, CurrentIndex 3 in IsMnyzMode gives 3; CurrentIndex -1 gives 0.
				if (AppState.IsMnyzMode && AppState.MnyzState != null && AppState.MnyzState.CurrentIndex != -1)
				{
					result = AppState.MnyzState.CurrentIndex;
				}
				return result;
			}
		}

		/// <summary>
		/// Nests bet plan files by platform, then lottery, then account, so the same lottery on
		/// another platform or account keeps a separate folder. For example: app directory, then
		/// \BetsPlanList\, then the PTID, the lottery ID and the account ID, each followed by a
		/// backslash. It dereferences AppState.PrizeService, AppState.ConfigurationState.Lottery
		/// and AppState.CurrentAccount, so all three must be non-null when it is read.
		/// </summary>
		public string BetsPlanListPath
		{
			get
			{
				return AppHelper.GetAppDirectory() + "\\BetsPlanList\\" + AppState.PrizeService.PTID + "\\" + AppState.ConfigurationState.Lottery.ID + "\\" + AppState.CurrentAccount.ID + "\\";
			}
		}

		/// <summary>
		/// Static and independent of lottery, platform or account, so every selection shares one
		/// folder for these schemes.
		/// </summary>
		public static string BTFNPath
		{
			get
			{
				return AppHelper.GetAppDirectory() + "\\GJBTScheme\\";
			}
		}

		/// <summary>
		/// The Scheme folder itself, without the lottery-group level that SchemePath adds beneath
		/// it.
		/// </summary>
		public string SchemeOldPath
		{
			get
			{
				return AppHelper.GetAppDirectory() + "\\Scheme\\";
			}
		}

		/// <summary>
		/// A subfolder of SchemeOldPath named by Lottery.GroupString, so all lotteries with the
		/// same GroupString read and write one shared scheme folder. Reading it requires
		/// ConfigurationState.Lottery to be set.
		/// </summary>
		public string SchemePath
		{
			get
			{
				return AppHelper.GetAppDirectory() + "\\Scheme\\" + AppState.ConfigurationState.Lottery.GroupString + "\\";
			}
		}

		/// <summary>
		/// Moves, rather than copies, pFile into the error archive, so pFile no longer exists
		/// afterwards and its path is free for the next image.
		/// </summary>
		public void SaveErrorVerifyCode(string pFile)
		{
			string text = AutoBetsWindow.VerifyCodeErrorPath;
			// The name comes from DateTime.Now.ToOADate(), a double counting days, with the time
			// of day as its fraction. Two calls that get the same clock value produce the same
			// name, and the move then fails because the target file already exists.
			string text2 = text + string.Format("VerifyCode_{0}.png", DateTime.Now.ToOADate());
			// The folder is created first because File.Move does not create missing destination
			// directories and throws DirectoryNotFoundException without it.
			AppHelper.EnsureDirectory(text);
			// Throws if pFile does not exist or the target name is already taken. No exception is
			// caught here, so any failure reaches the caller, and the source file stays where it
			// was.
			File.Move(pFile, text2);
		}
	}
}
