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
    public static partial class RandomHelper { //@RandomHelper
        public static bool DeleteUploadedSchemes() => throw null;
        public static bool UploadScheme(string p1, string p2, string p3, string p4, string p5) => throw null;
        public static bool FinishUpload(int p1, int p2) => throw null;
        public static string GetFollowUserList(string p1) => throw null;
        public static bool GetSharedSchemeCount(string p1, string p2, ref string p3, ref int p4, ref int p5) => throw null;
        public static bool DownloadScheme(string p1, string p2, int p3, ref string p4, ref string p5) => throw null;
        public static string smethod_24() => throw null;
        public static string getCJEncrypt(string p1) => throw null;
        public static Dictionary<string, int> GetLotteryLoginCounts(string p1) => throw null;
        public static Dictionary<string, int> GetPtLoginCounts() => throw null;
        public static bool SendSharePlans(AutoBets autoBets, List<SCPlan> plans, ref string errorHint) => throw null;
        public static void UpdateShareCount(ConfigurationStatus.AutoBets p1, int p2, bool p3) => throw null;
        public static void UploadFNPH(ConfigurationStatus.FNPH p1) => throw null;
        public static void RecordUserID(string p1) => throw null;
        public static bool updateCJEncrypt(string p1) => throw null;
    }
}
