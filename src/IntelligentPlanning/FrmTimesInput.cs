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
    public partial class FrmTimesInput : Form { //@FrmTimesInput
        public static ConfigurationStatus.TimesScheme OutValue;
        public FrmTimesInput(ConfigurationStatus.TimesScheme p1, bool p2) => throw null;
    }
}
