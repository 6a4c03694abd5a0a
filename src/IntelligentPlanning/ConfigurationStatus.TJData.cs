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
            public partial class TJData { //@ConfigurationStatus.TJData
                public string LotteryName;
                public string LotteryID;
                public string FNName;
                public double Prize;
                public bool IsReset;
                public DateTime StartDate;
                public DateTime EndDate;
                public string StartTime;
                public string EndTime;
                public bool TimeSelect;
                public ConfigurationStatus.LSData LSInfo;
                public ConfigurationStatus.LSData LSData;
            }
    }
}
