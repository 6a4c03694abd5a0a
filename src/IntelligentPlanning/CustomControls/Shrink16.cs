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
    public partial class Shrink16 : UserControl { //@Shrink16
        public void SaveControlInfoByReg() => throw null;
        public List<int> GetSelectRange3() => throw null;
        public List<int> GetSelectRange1() => throw null;
        public List<int> GetSelectRange2() => throw null;
        public void ResetDefult() => throw null;
    }
}
