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
            public partial class BetsScheme { //@ConfigurationStatus.BetsScheme
                public Dictionary<string, BetsCode> dictionary_1;
                public ConfigurationStatus.Scheme SchemeInfo;
                public Dictionary<string, object> ZuKeyDic;
                public Dictionary<string, int> FNBTIndexDic;
                public ConfigurationStatus.FBType FBInfo;
                public string PlayName;
                public List<int> RXWZ;
                public string PlayType;
                public string Play;
                public List<string> ExpectList;
                public ConfigurationStatus.SCTimesCount Times;
                public bool IsQQG;
                public bool IsStopAddFN;
                public Dictionary<string, ConfigurationStatus.BetsCode> FNBetsCodeDic;
                public Dictionary<string, BetsCode> PTBetsCodeDic;
                public Dictionary<string, BetsCode> ConvertFNBetsCode(AutoBets autoBets, SCPlan plan, BetsScheme scheme, Dictionary<string, BetsCode> fnCodeDic) => throw null;
                public List<string> GetPTNumberList;
                public DateTime DSJEndBetsTime;
                public string ParentFNName;
                public string GetBTIndexString;
                public bool IsZHFNChildren;
                public List<string> TimesBTList;
                public string BTFNName;
                public ConfigurationStatus.LSData LSData;
                public bool IsBetsYes;
                public bool IsRightBets;
                public string String_0;
                public List<int> RXZJ;
                public bool IsMNBets;
                public double MNBetsGainSave;
                public double ZSBetsGainSave;
                public void CountAutoTimes(ConfigurationStatus.AutoBets p1, bool p2) => throw null;
                public bool IsBD;
                public Dictionary<string, int> dictionary_0;
                public Dictionary<string, bool> ExpectCountDic;
                public Dictionary<string, ConfigurationStatus.BetsCode> FNCodeDic;
                public Dictionary<string, BetsCode> PTCodeDic;
            }
    }
}
