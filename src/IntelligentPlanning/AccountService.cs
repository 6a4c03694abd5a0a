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
    public static partial class AccountService { //@AccountService
        public static string getCJEncrypt(string p1) => throw null;
        public static void smethod_35(ConfigurationStatus.AutoBets p1, List<int> p2, ref List<ConfigurationStatus.SCPlan> p3) => throw null;
        public static bool smethod_33(AutoBets autoBets, ref int count, ref string errorHint) => throw null;
        public static bool GetFNPHList(ref string p1, ref string p2, string p3) => throw null;
    }
}
