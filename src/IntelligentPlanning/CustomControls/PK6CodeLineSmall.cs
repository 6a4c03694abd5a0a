using System;
using System.Collections.Generic;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using IntelligentPlanning;
using IntelligentPlanning.CustomControls;
using static IntelligentPlanning.ConfigurationStatus;

namespace IntelligentPlanning.CustomControls
{
    public partial class PK6CodeLineSmall : UserControl { //@PK6CodeLineSmall
        public void LoadOpenData(List<string> p1) => throw null;
    }
}
