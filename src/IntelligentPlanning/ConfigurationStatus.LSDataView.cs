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
            public partial class LSDataView { //@ConfigurationStatus.LSDataView
                public string Value;
                public bool IsBJ;
                public string LZExpect;
                public string LastLZExpect;
                public string LGExpect;
                public string PerExpect;
                public string TodayExpect;
                public string YesterdayExpect;
                public string WeekExpect;
                public string ZuKey;
                public string LXExpect;
                public static int GetNum(string p1) => throw null;
            }
    }
}
