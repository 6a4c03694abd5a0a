using System;
using System.Collections.Generic;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using IntelligentPlanning;
using IntelligentPlanning.CustomControls;
using static IntelligentPlanning.ConfigurationStatus;

namespace IntelligentPlanning
{
    public partial class ConfigurationStatus
    {
            public partial class AccountConfiguration { //@ConfigurationStatus.AccountConfiguration
                public string method_0(string p1) => throw null;
                public string FNEncryptKey;
                public double TieMultiplier;
                public List<string> TJPTNameList;
                public List<string> EnabledLineNames;
                public bool IsSendUserID;
                public string FollowFNDSHint;
                public List<string> PTNameList;
                public List<string> SkipPTNameList;
                public bool QuickOpen;
                public string ScrollText;
                public bool DownMore;
                public bool NoWebLogin;
                public bool ViewAppName;
                public string QQ;
                public string QQHint;
                public string QQGroup;
                public string BetsHint;
                public string ZBJUrl;
                public List<MoreAppData> MoreAppList;
                public bool HideLSTJ;
                public bool FixAppText;
                public bool IsHideMNBets;
                public bool bool_2;
                public List<string> PTImageNameList;
                public List<string> CXGLMNameList;
                public string SwitchHint;
                public string SwitchUrl;
                public bool StopLogin;
                public Dictionary<string, string> ImageLinkDic;
                public List<System.Drawing.Image> ImageList;
                public Dictionary<string, string> FNPHImageLinkDic;
                public string StopLoginHint;
                public List<System.Drawing.Image> FNPHImageList;
                public string ImageLink;
                public bool OpenXYPT;
                public bool OpenHMBG;
                public string AppTag;
                public string UpdateHint;
                public bool MustUpdate;
                public string WebUrl;
                public List<string> LotteryList;
                public List<string> SkipLotteryNameList;
                public bool LotteryLoginCountSort;
                public bool IsSpeedLine;
                public List<string> XYPTNameList;
                public bool PTLoginCountSort;
                public int HidePTLoginCount;
                public string BetsBeginHint;
                public string BetsEndHint;
                public int FNUsed;
                public int MaxSharePlanCount;
                public bool CanJoinFNPH;
                public bool IsHideFNPHSearch;
                public Dictionary<string, string> LotteryPlatformMapping;
                public string EncryptKey;
                public string BasePrize;
                public Dictionary<string, string> MaxRebateDic;
                public string RefreshAccountsTime;
                public string OpenDataUrl;
                public Dictionary<string, string> LotteryMapping;
            }
    }
}
