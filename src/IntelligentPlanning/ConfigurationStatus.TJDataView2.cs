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
            public partial class TJDataView2 { //@ConfigurationStatus.TJDataView2
                public string Date;
                public string Time;
                public string Expect;
                public List<string> CodeList;
                public double Gain1;
                public double Gain2;
                public double Gain3;
                public Dictionary<string, SCPlan> ValueDic;
            }
    }
}
