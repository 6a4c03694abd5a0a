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
            public partial class SCTimesCount { //@ConfigurationStatus.SCTimesCount
                public List<ConfigurationStatus.TimesScheme> TimesSchemeList;
                public Dictionary<string, List<double>> TimesList;
                public List<double> GetFNTimesList;
                public int Cycle;
                public ConfigurationStatus.SCUnitType Unit;
                public int UnitIndex;
                public ConfigurationStatus.SCTimesType BTType;
                public Dictionary<string, ConfigurationStatus.FBType> FBList;
                public string FNName;
                public Dictionary<string, List<double>> GetBetsTimesList;
            }
    }
}
