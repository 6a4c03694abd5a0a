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
            public partial class PlayBase { //@ConfigurationStatus.PlayBase
                public string PlayChar;
                public string Play;
                public List<int> IndexList;
                public List<string> GetRXFSCodeList(List<string> p1) => throw null;
                public List<List<string>> ConvertRXFSCodeList(List<string> p1) => throw null;
                public List<List<int>> ConvertRXDSWZList(List<int> p1) => throw null;
                public int CodeCount;
                public string PlayName;
                public List<List<int>> ConvertRXFSWZList(List<string> p1) => throw null;
                public string PlayType;
            }
    }
}
