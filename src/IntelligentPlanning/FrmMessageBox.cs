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
    public partial class FrmMessageBox : Form { //@FrmMessageBox
        public FrmMessageBox(string p1, string p2, bool p3, bool p4) => throw null;
    }
}
