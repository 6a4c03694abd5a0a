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
    public static partial class AppInfo { //@AppInfo
        public static string Biaoshi;
        public static bool IsSelectBalanceType;
        public static string PtKey;
        public static int BetInterval;
        public static List<string> GetMixPrizeMethodList(LotteryGroup group) => throw null;
        public static List<string> SscNoTenThousandList;
        public static string FirstPriorityLineKeyword;
        public static int OpenCodeInterval;
        public static int UserStateInterval;
        public static string OpenCodeUrl;
        public static string AppVer;
    }
}
