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
    public partial class FrmProgress : Form { //@FrmProgress
        public float HandCount;
        public Form ParentWindow;
        public bool NeedShowBar;
        public void SetHint(string hint) => throw null;
        public bool SetValue() => throw null;
    }
}
