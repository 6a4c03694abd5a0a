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
            public partial class FNBase { //@ConfigurationStatus.FNBase
                public static void AddFNBTIndex(Dictionary<string, ConfigurationStatus.BetsCode> p1, Dictionary<string, int> p2) => throw null;
                public string PlayType;
                public string PlayName;
                public static string GetExpectZuKey(string p1) => throw null;
                public string GetZSBetsMoney1;
                public string GetZSBetsMoney2;
                public string GetMNBetsMoney2;
                public string GetMNBetsMoney1;
                public FBType FBInfo;
                public ConfigurationStatus.SCTimesType BTType;
                public List<string> list_0;
                public string BTFNName;
                public bool VisibleMore;
                public bool ZSBetsSelect1;
                public bool ZSBetsSelect2;
                public bool MNBetsSelect1;
                public bool MNBetsSelect2;
                public string ZSBetsMoney1;
                public string ZSBetsMoney2;
                public string MNBetsMoney1;
                public string MNBetsMoney2;
                public bool bool_0;
                public bool bool_1;
                public string string_4;
                public string string_5;
                public int YLHTID;
                public int KSHTID;
                public bool YLStopSelect;
                public bool KSStopSelect;
                public string string_6;
                public string string_7;
                public List<string> BTPlanList;
                public bool YLHTSelect;
                public bool KSHTSelect;
                public string YLHTMoney;
                public string KSHTMoney;
                public string YLStopMoney;
                public string KSStopMoney;
                public List<int> GetZHFNZJList(ConfigurationStatus.BetsScheme p1) => throw null;
                public bool CheckCount(ConfigurationStatus.BetsScheme p1, ref string p2) => throw null;
                public string DataString;
                public Dictionary<string, ConfigurationStatus.BetsCode> CountNumber(ConfigurationStatus.BetsScheme p1, List<ConfigurationStatus.OpenData> p2, int p3) => throw null;
                public bool IsBetsZJ;
                public List<int> RXZJList;
                public void CountZuKeyList(string zuKey, BetsScheme scheme, bool isWin) => throw null;
                public string Play;
                public string ViewPlay;
                public string GetYLHTMoney;
                public string GetKSHTMoney;
                public string GetDJSEndTime;
                public string GetYLStopMoney;
                public string GetKSStopMoney;
                public ConfigurationStatus.TimeType BetsTimeType;
                public string GetFWBeginTime;
                public string GetFWEndTime;
                public ConfigurationStatus.StopBetsType GetEndType;
                public List<string> GetZHFNNameList(ConfigurationStatus.BetsScheme p1) => throw null;
                public ConfigurationStatus.SCUnitType Unit;
                public string[] DataKeys;
                public List<string> PlanList;
            }
    }
}
