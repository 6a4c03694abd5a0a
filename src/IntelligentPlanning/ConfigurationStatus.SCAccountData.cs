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
            public partial class SCAccountData { //@ConfigurationStatus.SCAccountData
                public AccountConfiguration Configuration;
                public Dictionary<string, string> CJEncryptFollowDic;
                public string SendUserID;
                public string string_1;
                public Dictionary<string, string> CJEncryptFollowPWDic;
                public string AppName;
                public Dictionary<string, Scheme> SchemeDic;
                public string ID;
                public bool IsDL;
                public bool LoginStatus;
                public string AppPerName;
                public string ActiveTimeString;
                public System.Drawing.Image GGImage;
                public string RandomNum;
                public string PTID;
                public void LoadDefultData(bool p1) => throw null;
                public string PTPW;
                public string PTName;
                public double BankBalance;
                public Dictionary<string, string> PtUserIds;
            }
    }
}
