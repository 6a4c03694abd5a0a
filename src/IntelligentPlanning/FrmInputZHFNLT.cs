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
    public partial class FrmInputZHFNLT : Form { //@FrmInputZHFNLT
        public static ConfigurationStatus.ZHFNLT OutValue;
        public FrmInputZHFNLT(ConfigurationStatus.ZHFNLT p1, bool p2, List<string> p3, List<int> p4) => throw null;
    }
}
