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
            public partial class MNYZ { //@ConfigurationStatus.MNYZ
                public int CurrentIndex;
                public int Count;
                public string CurrentExpect;
                public string EndExpect;
                public void CountNextExpect() => throw null;
                public MNYZ(string p1, string p2, int p3) => throw null;
            }
    }
}
