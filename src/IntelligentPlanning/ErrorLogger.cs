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
    public static partial class ErrorLogger { //@ErrorLogger
        public static void smethod_6(string p1, string p2) => throw null;
        public static void LogException(Exception ex, string message) => throw null;
        public static void smethod_1() => throw null;
        public static void LogBetsFailure(ConfigurationStatus.AutoBets p1) => throw null;
        public static void WriteLog(string p1, string p2) => throw null;
        public static void LogError(string p1, string p2) => throw null;
    }
}
