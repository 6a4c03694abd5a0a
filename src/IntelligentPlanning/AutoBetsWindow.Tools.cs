/*
 * Joins the tool pages to the window: the multiplier calculators (BT_Main, TB_Main) hand their
 * results back through events, which go to the window's import handlers (ImportFollowBets,
 * ImportLinearTimes, ImportCycleTimes) that write them into the scheme or the 高级倍投 plan. The
 * plan ranking (FNPHLine) gets a page of its own, one of the optional pages (辅助功能) before the
 * settings page; it follows the platform login through RefreshLoginView.
 */
using System.Windows.Forms;
using IntelligentPlanning.CustomControls;

namespace IntelligentPlanning
{
    public partial class AutoBetsWindow : Form
    {
        private TabPage Tap_FNPH;
        private FNPHLine FNPH_Main;

        /// <summary>
        /// Called once from InitPanels, after the designer has created the tool controls.
        /// </summary>
        private void InitToolPages()
        {
            BT_Main.ImportFollowBets += ImportFollowBets;
            BT_Main.ImportLinearTimes += ImportLinearTimes;
            TB_Main.ImportCycleTimes += ImportCycleTimes;
            FNPH_Main = new FNPHLine() { Name = "FNPH_Main", Dock = DockStyle.Fill };
            Tap_FNPH = new TabPage("方案排行") { Name = "Tap_FNPH" };
            Tap_FNPH.Controls.Add(FNPH_Main);
            Tab_Main.TabPages.Insert(Tab_Main.TabPages.IndexOf(Tap_Setting), Tap_FNPH);
        }
    }
}
