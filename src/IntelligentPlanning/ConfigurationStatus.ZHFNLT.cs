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
            public partial class ZHFNLT { //@ConfigurationStatus.ZHFNLT
                public int ID;
                public int YesAfter;
                public int NoAfter;
                public string FNName;
                public List<string> FNList;
                public string ZJ;
                public ZHFNLT(int id) => throw null;
                public ZHFNLT(ZHFNLT other) => throw null;
            }
    }
}
