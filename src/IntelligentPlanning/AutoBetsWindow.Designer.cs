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
    public partial class AutoBetsWindow { //@AutoBetsWindow
        public string ConfigPath;
        public List<ConfigurationStatus.LSDataView> lsDataViews;
        private List<ConfigurationStatus.TJDataView1> TjDataViews1;
        private List<ConfigurationStatus.TJDataView2> TjDataViews2;
        private List<TabPage> AllTabPages;
        private List<ConfigurationStatus.ShowTap> ShowTaps;
        public static string LotteryPT;
        public string LastError;
        private System.Windows.Forms.NumericUpDown Nm_fixSec;
        private Dictionary<string, ConfigurationStatus.AutoBets> AutoBetsByName;
        public string LastSite;
        private List<TabPage> OpenedTabs;
        public string LastTitle;
        public void NotifyLoginHint() => throw null;
        public Dictionary<string, ConfigurationStatus.PTLine> ptLines;
        private List<string> Names;
        public void RefreshPlanView(ConfigurationStatus.AutoBets p1) => throw null;
        private Dictionary<string, string> SchemeValues;
        public string PendingUrl;
        private void method_74(ConfigurationStatus.SCPlan plan, List<ConfigurationStatus.SCPlan> plans, object p3) => throw null;
        private Dictionary<string, int> SchemeCounts;
        private void CollectSubPlans(ConfigurationStatus.SCPlan plan, List<ConfigurationStatus.SCPlan> plans, object p3) => throw null;
        private void refreshTimer_Tick(object sender, EventArgs e) => throw null;
        public AutoBetsWindow(string[] p1) => throw null;
    }
}
