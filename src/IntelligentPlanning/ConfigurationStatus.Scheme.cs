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
            public partial class Scheme { //@ConfigurationStatus.Scheme
                public string GetFileValue(bool p1, bool p2) => throw null;
                public string CHType;
                public string Name;
                public bool Selected;
                public ConfigurationStatus.Scheme GetNewScheme(string p1, bool p2) => throw null;
                public ConfigurationStatus.SchemeCHType FNCHType;
                public string SchemeCreator;
                public bool IsViewFNEncrypt;
                public FNBase FNBase;
                public static ConfigurationStatus.Scheme GetSchemeByFileValue(string p1, string p2) => throw null;
                public ConfigurationStatus.FNBase FNInfo;
                public bool IsCombination;
                public bool IsZHFN;
                public ConfigurationStatus.FNBase FNBaseInfo;
                public static string GetZHFNCHFullFNName(string p1, string p2) => throw null;
                public string ExtraInfo;
                public ConfigurationStatus.FNBase fnbase_0;
                public string ViewName;
                public string String_0;
                public string ViewPlay;
                public bool IsInputPW;
                public Scheme(bool p1, string p2, string p3, string p4, bool p5, bool p6, bool p7, string p8, string p9, string p10) => throw null;
            }
    }
}
