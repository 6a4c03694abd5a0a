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
    public partial class BTCount : UserControl { //@BTCount
        public void RefreshBTList() => throw null;
        public void SaveControlInfoByReg() => throw null;
        public void SetSelectBTFN(string p1, string p2) => throw null;
        public void CountMoneyMain() => throw null;
    }
}
