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
            public partial class ShrinkStringExclude { //@ConfigurationStatus.ShrinkStringExclude
                public List<string> RangeList;
                public ShrinkStringExclude(List<string> p1) => throw null;
            }
    }
}
