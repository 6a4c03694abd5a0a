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
    public partial class HJFGCount : UserControl { //@HJFGCount
        public void SaveControlInfoByReg() => throw null;
    }
}
