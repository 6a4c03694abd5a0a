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
            public partial class LSData { //@ConfigurationStatus.LSData
                public List<ConfigurationStatus.LSDataView> ViewList;
                public bool RefreshControl;
                public bool IsBJ;
                public ConfigurationStatus.Scheme SchemeInfo;
                public int LSBJTypeIndex;
                public bool BJExpectSelect;
                public int BJExpectValue;
                public string LotteryName;
                public string LotteryID;
                public DateTime Date;
            }
    }
}
