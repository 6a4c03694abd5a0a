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
            public partial class GJBTScheme { //@ConfigurationStatus.GJBTScheme
                public string GetFileValue() => throw null;
                public static ConfigurationStatus.GJBTScheme GetBTFNByFileValue(string p1) => throw null;
                public List<ConfigurationStatus.TimesScheme> TimesSchemeList;
                public bool IsViewFNEncrypt;
                public GJBTScheme(object p1, bool p2, bool p3, string p4, string p5) => throw null;
            }
    }
}
