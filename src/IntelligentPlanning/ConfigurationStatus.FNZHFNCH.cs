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
            public partial class FNZHFNCH : FNBase { //@ConfigurationStatus.FNZHFNCH
                public string ZHFNCHZJ;
                public List<ConfigurationItem> ZHFNCHValueList;
                public ConfigurationStatus.FBType FBInfo;
                public ConfigurationStatus.SCTimesType BTType;
                public List<string> list_0;
                public string BTFNName;
                public bool VisibleMore;
                public bool ZSBetsSelect1;
                public bool ZSBetsSelect2;
                public bool MNBetsSelect1;
                public bool MNBetsSelect2;
                public string ZSBetsMoney1;
                public string ZSBetsMoney2;
                public string MNBetsMoney1;
                public string MNBetsMoney2;
                public bool YLStopSelect;
                public bool KSStopSelect;
                public string string_6;
                public string string_7;
            }
    }
}
