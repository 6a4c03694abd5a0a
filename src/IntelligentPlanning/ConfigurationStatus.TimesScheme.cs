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
            public partial class TimesScheme { //@ConfigurationStatus.TimesScheme
                public int Times;
                public int YesAfter;
                public int NoAfter;
                public int ID;
                public bool IsYLTZ;
                public List<int> GetYLAfterList;
                public bool IsKSTZ;
                public List<int> GetKSAfterList;
                public string AppYesAfter;
                public string AppNoAfter;
                public TimesScheme(int p1) => throw null;
            }
    }
}
