/*
 * Joins the tool pages to the window: the multiplier calculators (BT_Main, TB_Main) hand their
 * results back through events, which go to the window's import handlers (ImportFollowBets,
 * ImportLinearTimes, ImportCycleTimes) that write them into the scheme or the 高级倍投 plan.
 */
using System.Windows.Forms;

namespace IntelligentPlanning
{
    public partial class AutoBetsWindow : Form
    {
        /// <summary>
        /// Called once from InitPanels, after the designer has created the tool controls.
        /// </summary>
        private void InitToolPages()
        {
            BT_Main.ImportFollowBets += ImportFollowBets;
            BT_Main.ImportLinearTimes += ImportLinearTimes;
            TB_Main.ImportCycleTimes += ImportCycleTimes;
        }
    }
}
