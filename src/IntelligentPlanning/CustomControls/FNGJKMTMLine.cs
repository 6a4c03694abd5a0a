using System;
using System.Collections.Generic;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using IntelligentPlanning;
using IntelligentPlanning.CustomControls;
using static IntelligentPlanning.ConfigurationStatus;

namespace IntelligentPlanning.CustomControls
{
    public partial class FNGJKMTMLine : UserControl { //@FNGJKMTMLine
        public void SetBTPlanValue(string p1) => throw null;
        public void SetControlValue(ConfigurationStatus.FNBase p1) => throw null;
        public ConfigurationStatus.FNBase GetControlValue(ref string p1) => throw null;
    }
}
