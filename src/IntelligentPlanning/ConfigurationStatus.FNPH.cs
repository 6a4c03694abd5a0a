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
            public partial class FNPH { //@ConfigurationStatus.FNPH
                public string FNPHKey;
                public bool IsFavorite;
                public string SearchKey;
                public double SortBetsGain;
                public double SortZQL;
                public double SortMNBetsGain;
                public string LastExpect;
                public string PMNum;
                public System.Drawing.Color BackColor;
                public string ViewUserID;
                public string LotteryName;
                public string BetsMoneyRange;
                public string FNCountRange;
                public string BetsGain;
                public string BetsMoney;
                public string MNBetsGain;
                public string MNBetsMoney;
                public string BetsCount;
                public string ZQL;
                public string AppName;
                public string PTName;
                public string UserID;
                public string PTID;
                public string LotteryID;
                public string MaxLZ;
                public string MaxLG;
                public FNPH(ConfigurationStatus.AutoBets p1) => throw null;
                public FNPH() => throw null;
            }
    }
}
