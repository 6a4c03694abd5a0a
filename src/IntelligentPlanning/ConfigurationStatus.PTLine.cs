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
            public partial class PTLine { //@ConfigurationStatus.PTLine
                public List<string> LineList;
                public string Name;
                public string ID;
                public PTLine(string p1) => throw null;
            }
    }
}
