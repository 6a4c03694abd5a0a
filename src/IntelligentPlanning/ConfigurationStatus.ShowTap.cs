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
            public partial class ShowTap { //@ConfigurationStatus.ShowTap
                public bool Selected;
                public string Name;
                public int Index;
                public string GetValue() => throw null;
                public ShowTap(string name) => throw null;
                public ShowTap(string name, bool isDefault, int index) => throw null;
            }
    }
}
