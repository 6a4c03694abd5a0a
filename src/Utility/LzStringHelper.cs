using System;
using System.Collections.Generic;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using IntelligentPlanning;
using IntelligentPlanning.CustomControls;
using static IntelligentPlanning.ConfigurationStatus;

namespace Utility
{
    public static partial class LzStringHelper { //@LzStringHelper
        public static string CompressToBase64(string input) => throw null;
    }
}
