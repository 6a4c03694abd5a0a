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
            public partial class ShareBets { //@ConfigurationStatus.ShareBets
                public static string GetEncodeShareCode(string p1) => throw null;
                public static string GetDecodeShareCode(string p1) => throw null;
                public List<SCPlan> SendPlanList;
                public List<ConfigurationStatus.SCPlan> FollowPlanList;
                public List<int> FollowErrorIndexList;
                public bool FollowYes;
                public double CurrentBetsMoney;
                public ConfigurationStatus.BetsType BetsTypeInfo;
                public Dictionary<string, int> SendPlanCountDic;
                public string SendErrorHint;
                public Dictionary<string, int> FollowPlanCountDic;
                public string FollowErrorHint;
                public bool JoinFNPH;
                public string ShareCode;
                public string ShareUser;
                public string FNPHKey;
                public string MaxBetsMoney;
                public string SuperiorUser;
                public bool IsAnyPlatform;
                public string PlatformName;
                public string FNPHLotteryID;
                public string FNDSKey;
                public string FNDSMaxBetsMoney;
            }
    }
}
