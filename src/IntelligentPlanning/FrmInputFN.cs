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
    public partial class FrmInputFN : Form { //@FrmInputFN
        public static string OutValue;
        public FrmInputFN(List<string> p1, bool p2) => throw null;
    }
}
