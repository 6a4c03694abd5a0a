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
    public partial class Shrink1 : UserControl { //@Shrink1
        public void SaveControlInfoByReg() => throw null;
        public List<int> GetSelectRange() => throw null;
        public void ResetDefult() => throw null;
    }
}
