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
    public static partial class ControlLayout { //@ControlLayout
        public static void ApplyImageStyle(List<System.Windows.Forms.Control> controls) => throw null;
    }
}
