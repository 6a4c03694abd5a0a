/*
 * The push-wave calculator (推波计算). A plan runs in Cycle rounds of TBCycle draws: within a round
 * each win multiplies the multiple by the push rate (推波倍率) and goes on to the next draw, a win on
 * the last draw starts the round again; a loss moves to the first draw of the next round, and a
 * loss in the last round goes back to the first. Each round starts high enough that a win on its
 * first draw wins back the worst the rounds before could have lost, plus the first round's gain.
 * Multiples may have two decimals. 导入高级倍投 makes an advanced multiplier scheme of the table
 * through ImportCycleTimes, handled by the window.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace IntelligentPlanning.CustomControls
{
    public class TBCount : CountBase
    {
        public event Action<List<ConfigurationStatus.TimesData>, ConfigurationStatus.TimesCount> ImportCycleTimes;

        private NumTextBox Txt_Cycle;

        private NumTextBox Txt_TBCycle;

        private NumTextBox Txt_StartTimes;

        private NumTextBox Txt_TBRate;

        private List<ConfigurationStatus.TimesData> timesList = new List<ConfigurationStatus.TimesData>();

        private ConfigurationStatus.TimesCount timesCount;

        public TBCount()
        {
            this.InitializeBase("TBCount", new string[] { "轮次", "局数", "倍数", "当期投入", "中奖奖金", "中后", "挂后" });
            this.Txt_Cycle = this.AddInput("Txt_Cycle", "推波轮数：", "3", true);
            this.Txt_TBCycle = this.AddInput("Txt_TBCycle", "每轮期数：", "3", true);
            this.Txt_StartTimes = this.AddInput("Txt_StartTimes", "起始倍数：", "1", false);
            this.Txt_TBRate = this.AddInput("Txt_TBRate", "推波倍率：", "2", false);
            this.AddButton("Ckb_Count", "计算推波", IntelligentPlanning.Properties.Resources.MathCount, delegate { this.CountMoneyMain(); });
            this.AddButton("Ckb_ImportBTFN", "导入高级倍投", IntelligentPlanning.Properties.Resources.Add, new EventHandler(this.Ckb_ImportBTFN_Click));
        }

        public void CountMoneyMain()
        {
            this.timesList.Clear();
            string error = "";
            double cost = 0.0, prize = 0.0, cycle = 0.0, tbCycle = 0.0, startTimes = 0.0, rate = 0.0;
            this.ReadBetsValue(ref cost, ref prize, ref error);
            this.ReadValue(this.Txt_Cycle, "推波轮数", true, ref cycle, ref error);
            this.ReadValue(this.Txt_TBCycle, "每轮期数", true, ref tbCycle, ref error);
            this.ReadValue(this.Txt_StartTimes, "起始倍数", false, ref startTimes, ref error);
            this.ReadValue(this.Txt_TBRate, "推波倍率", false, ref rate, ref error);
            if (error != "")
            {
                this.ShowError(error);
                return;
            }
            this.timesCount = new ConfigurationStatus.TimesCount { Cycle = (int)cycle, TBCycle = (int)tbCycle };
            this.Egv_Result.Rows.Clear();
            double loss = 0.0;
            for (int i = 0; i < cycle; i++)
            {
                double times = Math.Max(startTimes, Math.Ceiling((loss / (prize - cost) + startTimes) * 100.0 - 1E-06) / 100.0);
                // won is the net after winning every draw before j; the worst net of the round is
                // the least of won minus the stake lost on draw j.
                double won = 0.0, worst = 0.0;
                for (int j = 1; j <= tbCycle; j++)
                {
                    int index = j + i * (int)tbCycle;
                    this.timesList.Add(new ConfigurationStatus.TimesData { Times = times });
                    this.Egv_Result.Rows.Add(i + 1, index, times, Math.Round(times * cost, 3), Math.Round(times * prize, 3), (j == tbCycle) ? 1 : (index + 1), (i == cycle - 1) ? 1 : ((i + 1) * (int)tbCycle + 1));
                    worst = Math.Min(worst, won - times * cost);
                    won += times * (prize - cost);
                    times = Math.Round(times * rate, 2);
                }
                loss -= worst;
            }
            this.Lbl_Hint.ForeColor = System.Drawing.Color.Black;
            this.Lbl_Hint.Text = string.Format("共 {0} 轮 {1} 局，最多亏损 {2} 元", cycle, this.timesList.Count, Math.Round(loss, 3));
        }

        private void Ckb_ImportBTFN_Click(object sender, EventArgs e)
        {
            if (this.timesList.Count == 0)
            {
                AppHelper.ShowMessage("请先计算推波！", true, MessageBoxIcon.Asterisk, "");
                return;
            }
            this.ImportCycleTimes?.Invoke(new List<ConfigurationStatus.TimesData>(this.timesList), this.timesCount);
        }
    }
}
