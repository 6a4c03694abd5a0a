/*
 * Builds the betting window: the constructor creates the controls through InitializeComponent,
 * keeps the start arguments (the first one names a platform to preselect, consumed by
 * ReloadPtAccounts through PendingUrl) and points the AppState callbacks the engine threads and
 * the tab workers call back through at this window's methods. It starts no thread, touches no
 * network and shows nothing, because Program builds the window before its single-instance check.
 * Also here: the state the partials share that none of them declares, and the handlers the
 * designer attaches that no other partial holds (closing, platform choice, simulation range).
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace IntelligentPlanning
{
    public partial class AutoBetsWindow : Form
    {
        /// <summary>
        /// Registry key (HKCU) of this window's settings; SetControlInfoByReg builds it from the
        /// window title.
        /// </summary>
        public string ConfigPath = "";
        /// <summary>
        /// Name of the platform currently chosen in Cbb_LoginPT, also the prefix of its registry
        /// values.
        /// </summary>
        public string LastError = "";
        /// <summary>
        /// Default window title, used when no app tag is typed.
        /// </summary>
        public string LastSite = "";
        /// <summary>
        /// Text of the tab last selected in Tab_Main.
        /// </summary>
        public string LastTitle = "";
        /// <summary>
        /// Platform name to select on the next platform-list reload, then cleared.
        /// </summary>
        public string PendingUrl = "";
        /// <summary>
        /// The one platform of a single-platform build.
        /// </summary>
        public static string LotteryPT = "";
        public Dictionary<string, ConfigurationStatus.PTLine> ptLines = new Dictionary<string, ConfigurationStatus.PTLine>();
        private Dictionary<string, ConfigurationStatus.AutoBets> AutoBetsByName = new Dictionary<string, ConfigurationStatus.AutoBets>();
        /// <summary>
        /// Keys of failed bet attempts, so a failure sounds once until that bet goes through.
        /// </summary>
        private List<string> Names = new List<string>();
        /// <summary>
        /// Newest draws the plan grid rows were rebuilt for.
        /// </summary>
        private Dictionary<string, string> SchemeValues = new Dictionary<string, string>();
        private Dictionary<string, int> SchemeCounts = new Dictionary<string, int>();
        private List<TabPage> OpenedTabs = new List<TabPage>();
        private List<TabPage> AllTabPages = new List<TabPage>();
        private List<ConfigurationStatus.ShowTap> ShowTaps = new List<ConfigurationStatus.ShowTap>();
        public List<ConfigurationStatus.LSDataView> lsDataViews = new List<ConfigurationStatus.LSDataView>();
        private List<ConfigurationStatus.TJDataView1> TjDataViews1 = new List<ConfigurationStatus.TJDataView1>();
        private List<ConfigurationStatus.TJDataView2> TjDataViews2 = new List<ConfigurationStatus.TJDataView2>();
        /// <summary>
        /// Seconds added to the next draw time (ResetTime).
        /// </summary>
        private NumericUpDown Nm_fixSec;

        public AutoBetsWindow(string[] args)
        {
            InitializeComponent();
            StartupArgs = args;
            PendingUrl = args.Length > 0 ? args[0] : "";
            btfnSchemeNames = new List<string>();
            lotteryNames = new List<string>();
            AppState.RefreshListCallback = new Action<List<string>, ConfigurationStatus.LotteryType, int>(RefreshData);
            AppState.LoadConfigurationDelegate = new Action(LoadImagesAndConfig);
            AppState.LoadConfigurationLaterDelegate = new Action(ApplyLoadedImages);
            AppState.BankRefreshHandler = new Action(UpdateBankBalanceLabel);
            AppState.SpeedLineLater = new Action(RefreshLineCount);
            AppState.BetsMainDelegate = new Func<ConfigurationStatus.AutoBets, bool>(ApplyBetsSettings);
            AppState.AutoBetsMainDelegate = new Action<bool>(ToggleAutoBets);
            AppState.BetsRefreshHandler = new Action<bool>(RefreshPlanStatus);
            AppState.RefreshLSDataDelegate = new Action<object>(RunLSCalculation);
            AppState.RefreshLSDataLaterDelegate = new Action(ResetLSRefresh);
            AppState.RefreshTJDataDelegate = new Action<object>(RunAutoBetSimulation);
            AppState.RefreshTJDataLaterDelegate = new Action(RefreshTJGrids);
            // The runner's first refresh shows the loading window and closes it when done.
            AppState.ThreadStartDelegate = new Action(ThreadStart);
            AppState.ThreadEndDelegate = new Action(ThreadEnd);
            AppState.RefreshUserStateDelegate = new Action(RefreshUserState);
            // The handle is made here, on the window's thread, as Windows has it before Load: Mono
            // raises the first Show's Load before it knows the handle's thread, and the runner that
            // Load starts would then run its Invoke (the 加载中... box, the draws) on its own thread.
            CreateHandle();
        }

        /// <summary>
        /// Run by the runner's user-state thread: while a platform is logged in, the balance is
        /// fetched again. The thread has no catch of its own, so a failure is only logged here.
        /// </summary>
        private void RefreshUserState()
        {
            try
            {
                if (AppState.PrizeService != null && AppState.PrizeService.PTLoginStatus)
                    RefreshBankBalance();
            }
            catch (Exception ex)
            {
                ErrorLogger.LogException(ex, "");
            }
        }

        /// <summary>
        /// The status-bar hint follows the platform login: the platform in use, or a reminder to
        /// log in.
        /// </summary>
        public void NotifyLoginHint()
        {
            LoginHintLabel.Text = AppState.PrizeService.PTLoginStatus ? "已登录平台【" + LastError + "】" : "请先登录平台";
        }

        /// <summary>
        /// The plan grid shows one view row per plan: in the order they were placed, or newest
        /// first when 倒序 (Ckb_BetsSort) is ticked.
        /// </summary>
        public void RefreshPlanView(ConfigurationStatus.AutoBets autoBets)
        {
            autoBets.PlanViewList = new List<ConfigurationStatus.SCPlan>(autoBets.PlanList);
            if (Ckb_BetsSort.Checked)
                autoBets.PlanViewList.Reverse();
        }

        /// <summary>
        /// The plans a settled plan stands for, whose gains and money are summed; a plan settles
        /// as itself. ProcessAutoBets calls it CollectSubPlans when it settles a plan.
        /// </summary>
        private void CollectSubPlans(ConfigurationStatus.SCPlan plan, List<ConfigurationStatus.SCPlan> plans, object parent)
        {
            plans.Add(plan);
        }

        /// <summary>
        /// Closing hides the window to the tray when Ckb_CloseMin is set; otherwise it asks and
        /// exits through ExitApplication, which saves the settings first.
        /// </summary>
        private void AutoBetsWindow_FormClosing(object sender, FormClosingEventArgs e)
        {
            e.Cancel = true;
            if (Ckb_CloseMin.Checked)
                HideToTray();
            else
                ExitApplication(true);
        }

        /// <summary>
        /// Choosing another platform restores its account and lines; ignored while Load or a view
        /// refresh fills the list.
        /// </summary>
        private void Cbb_LoginPT_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (IsReady)
                ReloadPtAccounts(Cbb_LoginPT.Text);
        }

        private void Cbb_MNYZExpect1_TextChanged(object sender, EventArgs e)
        {
            CountMNYZExpect();
        }
    }
}
