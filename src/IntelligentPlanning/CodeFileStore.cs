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
    public static partial class CodeFileStore { //@CodeFileStore
        public static int GetCodeCount(string p1) => throw null;
        public static void SaveCodes(List<string> p1, string p2) => throw null;
        public static void ClearCodes(string p1) => throw null;
        public static List<string> LoadLatestCodes(string p1, int p2) => throw null;
    }
}
