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
    public partial class FrmInputBox : Form { //@FrmInputBox
        public static string OutValue;
        public static int ComboIndex;
        public FrmInputBox(string p1, string p2, string p3, bool p4, string p5, bool p6) => throw null;
    }
}
