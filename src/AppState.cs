/*
 * The program's shared state: the current configuration, account and app type, the draw lists,
 * the scheme and progression-scheme tables, the delegates the window hands to its worker threads,
 * the timeouts, switches, colours and paths. Where the code reads one value under several names,
 * one field holds it and the other names are properties pointing at that field, so a value set
 * under one name is read under every other. Collections that callers fill without creating them
 * start empty here. The platform slots are in AppState.Platforms.cs.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Threading;
using IntelligentPlanning;
using static IntelligentPlanning.ConfigurationStatus;

public static partial class AppState
{
    public static ConfigurationStatus ConfigurationState;
    public static ConfigurationStatus Configuration { get => ConfigurationState; set => ConfigurationState = value; }
    public static ConfigurationStatus CurrentConfig { get => ConfigurationState; set => ConfigurationState = value; }
    public static ConfigurationStatus ConfigStatus { get => ConfigurationState; set => ConfigurationState = value; }
    public static SCAccountData AccountData = new SCAccountData();
    public static SCAccountData CurrentAccount { get => AccountData; set => AccountData = value; }
    public static AppType CurrentAppType;
    public static Dictionary<string, Thread> SpeedThreads = new Dictionary<string, Thread>();
    public static List<OpenData> OpenDataList = new List<OpenData>();
    public static List<OpenData> FilteredOpenDataList = new List<OpenData>();
    public static Dictionary<string, OpenData> OpenDataMap = new Dictionary<string, OpenData>();
    public static Dictionary<string, int> ExpectIndexMap = new Dictionary<string, int>();
    public static List<string> TJFNList = new List<string>();
    // The names of the progression schemes (高级倍投), beside their table BTFNDic.
    public static List<string> BTFNList = new List<string>();
    public static List<string> BTFNNames { get => BTFNList; set => BTFNList = value; }
    public static List<string> BTFNNameList { get => BTFNList; set => BTFNList = value; }
    // Separators that ReplaceSeparators turns into the play's own separator.
    public static List<string> Separators = new List<string> { " ", ",", "-", "|", ";", "，", "\t" };
    public static Dictionary<string, GJBTScheme> BTFNDic = new Dictionary<string, GJBTScheme>();
    public static Dictionary<string, GJBTScheme> BTFNSchemes { get => BTFNDic; set => BTFNDic = value; }
    public static Dictionary<string, GJBTScheme> BTFNSchemeDic { get => BTFNDic; set => BTFNDic = value; }
    public static Dictionary<string, GJBTScheme> TimesPlanDic { get => BTFNDic; set => BTFNDic = value; }
    public static List<FNPH> ShowFNPHList = new List<FNPH>();
    public static List<FNPH> AllFNPHList = new List<FNPH>();
    public static Dictionary<string, int> PtLoginCounts = new Dictionary<string, int>();
    public static Dictionary<string, int> LotteryLoginCounts = new Dictionary<string, int>();
    public static List<string> PTLoginCountList = new List<string>();
    public static List<string> LotteryLoginCountList = new List<string>();
    public static Dictionary<string, QSGain> QSGainDic = new Dictionary<string, QSGain>();
    public static Dictionary<string, string> LotteryIdByName = new Dictionary<string, string>();
    public static Dictionary<string, string> PK10IssueDates = new Dictionary<string, string>();
    public static List<string> PendingOpenCodes = new List<string>();
    // The position a 定位胆 play names (its fourth character), 0 for 万 to 4 for 个.
    public static Dictionary<string, int> PositionIndexMap = new Dictionary<string, int> { { "万", 0 }, { "千", 1 }, { "百", 2 }, { "十", 3 }, { "个", 4 } };
    public static Dictionary<string, int> DragonTigerIndexMap = new Dictionary<string, int> { { "龙", 1 }, { "虎", 2 }, { "和", 3 } };
    public static Dictionary<string, int> dictionary_11 = new Dictionary<string, int>();
    public static Dictionary<string, List<PlayBase>> PlayDic = new Dictionary<string, List<PlayBase>>();
    public static Dictionary<string, int> VerifyCodeRunnerCounts = new Dictionary<string, int>();
    public static Dictionary<string, List<string>> dictionary_7 = new Dictionary<string, List<string>>();
    public static Dictionary<string, string> PlatformLotteryCodes = new Dictionary<string, string>();
    public static List<string> SelectedPlatformNames = new List<string>();
    public static List<string> OfficialLotteryNames = new List<string>();
    public static MNYZ MnyzState;
    public static MNYZ SimulationInfo { get => MnyzState; set => MnyzState = value; }
    public static MNYZ Simulation { get => MnyzState; set => MnyzState = value; }
    public static bool IsMnyzMode;
    public static bool IsSimulating { get => IsMnyzMode; set => IsMnyzMode = value; }
    public static bool IsSimulationMode { get => IsMnyzMode; set => IsMnyzMode = value; }
    public static FrmProgress ProgressForm;
    public static FrmQSGain QSGainForm;
    public static Action<object> RefreshLSDataDelegate;
    public static Action<object> RefreshTJDataDelegate;
    public static Action LoadConfigurationDelegate;
    public static Delegate LoadConfigurationLaterDelegate;
    public static Delegate RefreshLSDataLaterDelegate, RefreshTJDataLaterDelegate, SpeedLineLater, BankRefreshHandler;
    public static Delegate BetsRefreshHandler;
    public static Delegate BetsMainDelegate;
    public static Delegate AutoBetsMainDelegate;
    public static Delegate RefreshListCallback;
    public static Delegate ThreadStartDelegate, ThreadEndDelegate;
    public static RefreshFNPHLaterDelegate RefreshFNPHLater;
    public static AnalysisVerifyCodeDelegate analysisVerifyCodeDelegate_0;
    public static Action RefreshUserStateDelegate, WebDataDelegate;
    public static string AppCnName = "智能计划";
    public static string AppVer { get => AppInfo.AppVer; set => AppInfo.AppVer = value; }
    public static string FNEncryptSuffix = "CXG";
    public static DateTime NextOpenTime;
    public static int MaxLineDelay = 9999;
    // Timeouts in milliseconds: BetTimeout for placing bets, IoTimeout for reads.
    public static int BetTimeout = 30000;
    public static int BetsTimeout { get => BetTimeout; set => BetTimeout = value; }
    public static int IoTimeout = 15000;
    public static int DownloadTimeout = 60000;
    public static int ZTTimes = -1, ZTTimesType;
    public static bool ConfigLoaded, StartupCheck, ExtendedMode, LoadingSilently, LoginRunning, LoginCancelled, ServerDataLoaded, IsShareEnabled, IsRecommendPT, NoDefaultSchemes, IgnoreExpectTimeout, CheckTXFFCRepeat,
    FullDownloadDone, FullDownloadRequested, OpenCodesImported, OpenDataRejected, IsPlaySound, IsSaveLog, IsBQKJ, IsMultiDevice, bool_9, bool_12, bool_20;
    // The window asks for the history download, the draw fetcher does it and clears the request.
    public static bool DownloadMore { get => FullDownloadRequested; set => FullDownloadRequested = value; }
    // Imported draws go to the fetcher's queue; the window reports the import and the download
    // once the fetcher has marked them done.
    public static List<string> ImportedCXGData { get => PendingOpenCodes; set => PendingOpenCodes = value; }
    public static bool ImportingData { get => OpenCodesImported; set => OpenCodesImported = value; }
    public static bool DownloadingHistory { get => FullDownloadDone; set => FullDownloadDone = value; }
    public static bool ShareBetsEnabled { get => IsShareEnabled; set => IsShareEnabled = value; }
    // The 虚拟模式 switch (Ckb_MNBets): SelectMN, read as IsMNDai too.
    public static bool SelectMN;
    public static bool IsMNDai { get => SelectMN; set => SelectMN = value; }
    public static bool UseRecommendedPlatforms { get => IsRecommendPT; set => IsRecommendPT = value; }
    // The licence (tool account) login switch: while it is true, start-up goes through WebLoginMain.
    public static bool bool_8 = true;

    #region 颜色
    public static Color ActiveButtonBackColor = Color.FromArgb(255, 128, 0), AlertColor = Color.FromArgb(255, 192, 192), ButtonForeColor = Color.White;
    public static Color FirstPlaceColor = Color.FromArgb(255, 215, 0), SecondPlaceColor = Color.FromArgb(192, 192, 192), ThirdPlaceColor = Color.FromArgb(205, 127, 50);
    public static Color GridBackColor = Color.White, NormalColor = Color.Black, NormalForeColor = Color.Black, PlanBackColor = Color.White, PlanForeColor = Color.Black;
    public static Color RowBackColor = Color.White, RowForeColor = Color.Black, SlowLineColor = Color.Gray;
    public static Color color_1 = Color.Black, color_2 = Color.White, color_7 = Color.Red, color_10 = Color.Red;
    public static Color WinColor = Color.Red, LossColor = Color.Green, PanelBackColor = Color.FromArgb(240, 240, 240);

    public static Color GetWinColor() => WinColor;
    public static Color GetLossColor() => LossColor;
    public static Color GetErrorColor() => WinColor;
    public static Color GetSuccessColor() => LossColor;
    public static Color GetNormalColor() => NormalColor;
    public static Color GetNoticeColor() => color_7;
    public static Color GetDefaultBackColor() => PanelBackColor;
    // The default text colour, also used for fonts and check boxes.
    public static Color GetFontColor() => color_1;
    public static Color GetCheckBoxFontColor() => GetFontColor();
    #endregion

    #region 路径
    // The program keeps its platform-line data (the line list and newlines.txt) in PTLine beside it.
    public static string GetAppDirectory() => GetPtLineFolder();

    public static string GetPtLineFolder()
    {
        string path = BetCalculator.GetAppDirectory() + "\\PTLine";
        Directory.CreateDirectory(path);
        return path;
    }

    public static string GetPtLineFilePath() => GetPtLineFolder() + "\\PTLine.txt";
    public static string GetPtLineUrl(string s) => AppInfo.PtLineUrl + s;
    public static bool HasPTLines() => File.Exists(GetPtLineFilePath());
    #endregion

    #region 版式
    // A single-platform build names its one platform in AutoBetsWindow.LotteryPT.
    public static bool IsSinglePlatform() => !string.IsNullOrEmpty(AutoBetsWindow.LotteryPT);
    // The CXG layout, with its own images.
    public static bool IsCXGGJ() => CurrentAppType == AppType.CXGGJ;
    // The compact layout: the draw panel moves into the draw list and the top panel hides.
    public static bool IsCompactLayout() => CurrentAppType == AppType.SKYGJ || CurrentAppType == AppType.TYUEGJ;
    // The platform combo searches when there are several platforms to choose from.
    public static bool HasPlatformChoice() => !IsSinglePlatform();

    /// <summary>
    /// The round background behind each drawn number.
    /// </summary>
    public static Image GetCodeBackImage()
    {
        Bitmap bitmap = new Bitmap(24, 24);
        using (Graphics graphics = Graphics.FromImage(bitmap))
        {
            graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
            using (SolidBrush brush = new SolidBrush(GetWinColor()))
            {
                graphics.FillEllipse(brush, 1, 1, 22, 22);
            }
        }
        return bitmap;
    }
    #endregion
}

public delegate bool AnalysisVerifyCodeDelegate(string name, ref int num);
