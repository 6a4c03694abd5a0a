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
            public partial class TJDataView1 { //@ConfigurationStatus.TJDataView1
                public string Date;
                public int BetsCount;
                public int YesCount;
                public int NoCount;
                public double MaxYL;
                public double MaxKS;
                public double XZMoney;
                public double Gain;
                public int MaxLC;
                public int ZRCount;
                public string ZRValue;
                public Dictionary<string, string> ZRDic;
                public TJDataView1(string p1) => throw null;
            }
    }
}
