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
            public partial class LotteryConfig { //@ConfigurationStatus.LotteryConfig
                public string Expect;
                public ConfigurationStatus.LotteryType Type;
                public string Name;
                public string ID;
                public int SaveExpect;
                public int RefreshExpect;
                public LotteryGroup Group;
                public int Min;
                public int Max;
                public string GroupString;
                public bool IsLoadServerData;
                public string NextExpect;
                public double OpenInterval;
                public List<LotteryTimeRange> TimeList;
                public int GetInterval;
                public System.Xml.XmlNode XmlPlayNode;
            }
    }
}
