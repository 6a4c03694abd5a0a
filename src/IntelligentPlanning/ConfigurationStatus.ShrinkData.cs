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
            public partial class ShrinkData { //@ConfigurationStatus.ShrinkData
                public ConfigurationStatus.ShrinkDM DM;
                public ConfigurationStatus.ShrinkIntExclude AndExclude;
                public ConfigurationStatus.ShrinkStringExclude L012Exclude;
                public ConfigurationStatus.ShrinkStringExclude DXExclude;
                public ConfigurationStatus.ShrinkStringExclude JOExclude;
                public ConfigurationStatus.ShrinkStringExclude ZHExclude;
                public ConfigurationStatus.ShrinkIntExclude OutExclude;
                public ConfigurationStatus.ShrinkIntExclude AndEndExclude;
                public ConfigurationStatus.ShrinkDWExclude DWExclude;
            }
    }
}
