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
            public partial class FNPHRange { //@ConfigurationStatus.FNPHRange
                public int FNCount;
                public double BetsMoney;
                public FNPHRange(int p1, double p2) => throw null;
            }
    }
}
