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
            public partial class ConfigurationItem { //@ConfigurationStatus.ConfigurationItem
                public string FNName;
                public ConfigurationItem(string value) => throw null;
                public ConfigurationItem(ConfigurationItem other) => throw null;
            }
    }
}
