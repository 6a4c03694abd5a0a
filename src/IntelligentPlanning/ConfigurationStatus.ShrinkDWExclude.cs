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
    public partial class ConfigurationStatus
    {
            public partial class ShrinkDWExclude { //@ConfigurationStatus.ShrinkDWExclude
                public List<int> RangeList1;
                public List<int> RangeList2;
                public List<int> RangeList3;
                public ShrinkDWExclude(List<int> r1, List<int> r2, List<int> r3) => throw null;
            }
    }
}
