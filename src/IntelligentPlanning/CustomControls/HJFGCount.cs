/*
 * The golden-section calculator (黄金分割). From the first multiple, each draw's multiple is the sum
 * of the two before it (1, 1, 2, 3, 5, 8 …), so successive multiples grow by the golden ratio 1.618;
 * the table shows per draw the stake, the stake so far and the gain if the plan wins there.
 */
using System.Collections.Generic;

namespace IntelligentPlanning.CustomControls
{
    public class HJFGCount : CountBase
    {
        private NumTextBox Txt_Expect;

        private NumTextBox Txt_StartTimes;

        public HJFGCount()
        {
            this.InitializeBase("HJFGCount", new string[] { "期数", "倍数", "当期投入", "累计投入", "中奖奖金", "中奖盈利", "收益率" });
            this.Txt_Expect = this.AddInput("Txt_Expect", "计划期数：", "10", true);
            this.Txt_StartTimes = this.AddInput("Txt_StartTimes", "起始倍数：", "1", true);
            this.AddButton("Ckb_Count", "计算倍投", IntelligentPlanning.Properties.Resources.MathCount, delegate { this.CountMoney(); });
        }

        private void CountMoney()
        {
            string error = "";
            double cost = 0.0, prize = 0.0, expect = 0.0, startTimes = 0.0;
            this.ReadBetsValue(ref cost, ref prize, ref error);
            this.ReadValue(this.Txt_Expect, "计划期数", true, ref expect, ref error);
            this.ReadValue(this.Txt_StartTimes, "起始倍数", true, ref startTimes, ref error);
            if (error != "" || expect > 40)
            {
                this.ShowError((error != "") ? error : "计划期数不能超过40期！");
                return;
            }
            List<int> timesList = new List<int>();
            for (int i = 0; i < expect; i++)
            {
                timesList.Add((i < 2) ? (int)startTimes : (timesList[i - 1] + timesList[i - 2]));
            }
            this.ShowPlan(timesList, cost, prize);
        }
    }
}
