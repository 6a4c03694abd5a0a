/*
 * The multiplier calculator (倍投计算). From the bets per draw, the prize, the unit, the number of
 * draws, the first multiple and the least gain (a rate of the stake so far or an amount), it gives
 * each draw the smallest multiple whose win covers everything staked so far plus that gain.
 * CountMoneyMain recomputes the table (the window calls it when the lottery changes). The editors'
 * 计算倍投 hands over a scheme and its plan (SetSelectBTFN); 导入方案 sends the multiples back into
 * that scheme through ImportFollowBets and 导入高级倍投 makes an advanced multiplier scheme of them
 * through ImportLinearTimes, both handled by the window.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace IntelligentPlanning.CustomControls
{
    public class BTCount : CountBase
    {
        public event Action<string, List<string>> ImportFollowBets;

        public event Action<List<ConfigurationStatus.TimesData>> ImportLinearTimes;

        private ComboBox Cbb_FNName;

        private NumTextBox Txt_Expect;

        private NumTextBox Txt_StartTimes;

        private ComboBox Cbb_GainType;

        private NumTextBox Txt_Gain;

        /// <summary>
        /// The multiples of the last successful calculation; empty after an error.
        /// </summary>
        private List<int> timesList = new List<int>();

        public BTCount()
        {
            this.InitializeBase("BTCount", new string[] { "期数", "倍数", "当期投入", "累计投入", "中奖奖金", "中奖盈利", "收益率" });
            this.Txt_Expect = this.AddInput("Txt_Expect", "计划期数：", "10", true);
            this.Txt_StartTimes = this.AddInput("Txt_StartTimes", "起始倍数：", "1", true);
            this.Cbb_GainType = this.AddCombo("Cbb_GainType", "盈利方式：", new object[] { "最低收益率(%)", "最低盈利(元)" });
            this.Txt_Gain = this.AddInput("Txt_Gain", "最低盈利：", "10", false);
            this.Cbb_FNName = this.AddCombo("Cbb_FNName", "导入方案：", new object[0]);
            this.AddButton("Ckb_Count", "计算倍投", IntelligentPlanning.Properties.Resources.MathCount, delegate { this.CountMoneyMain(); });
            this.AddButton("Ckb_ImportFN", "导入方案", IntelligentPlanning.Properties.Resources.PlanEdit, new EventHandler(this.Ckb_ImportFN_Click));
            this.AddButton("Ckb_ImportBTFN", "导入高级倍投", IntelligentPlanning.Properties.Resources.Add, new EventHandler(this.Ckb_ImportBTFN_Click));
        }

        /// <summary>
        /// Reloads the scheme names after schemes were added, renamed or removed, keeping the
        /// chosen one when it still exists.
        /// </summary>
        public void RefreshBTList()
        {
            string text = this.Cbb_FNName.Text;
            this.Cbb_FNName.Items.Clear();
            foreach (string name in AppState.AccountData.SchemeDic.Keys)
            {
                this.Cbb_FNName.Items.Add(name);
            }
            this.Cbb_FNName.SelectedItem = text;
        }

        /// <summary>
        /// Chooses the scheme the result is for and starts from the first multiple of its plan
        /// ("3,6,12" starts at 3), then recomputes.
        /// </summary>
        public void SetSelectBTFN(string schemeName, string plan)
        {
            this.RefreshBTList();
            this.Cbb_FNName.SelectedItem = schemeName;
            string first = plan.Split(',')[0].Trim();
            if (AppHelper.IsNumeric(first))
            {
                this.Txt_StartTimes.Text = first;
            }
            this.CountMoneyMain();
        }

        /// <summary>
        /// With a stake c and a prize p per multiple, S staked before draw i and a least rate r,
        /// the multiple m must satisfy m·p − (S + m·c) ≥ r·(S + m·c), so m ≥ S(1 + r) / (p − c(1 + r));
        /// with a least amount g, m ≥ (S + g) / (p − c). It is never below the first multiple.
        /// </summary>
        public void CountMoneyMain()
        {
            this.timesList.Clear();
            string error = "";
            double cost = 0.0, prize = 0.0, expect = 0.0, startTimes = 0.0, gain = 0.0;
            this.ReadBetsValue(ref cost, ref prize, ref error);
            this.ReadValue(this.Txt_Expect, "计划期数", true, ref expect, ref error);
            this.ReadValue(this.Txt_StartTimes, "起始倍数", true, ref startTimes, ref error);
            this.ReadValue(this.Txt_Gain, "最低盈利", false, ref gain, ref error);
            bool isRate = this.Cbb_GainType.SelectedIndex == 0;
            double rate = isRate ? (gain / 100.0) : 0.0;
            if (error == "" && prize - cost * (1.0 + rate) <= 0.0)
            {
                error = "最低收益率过高，无法计算倍投！";
            }
            double total = 0.0;
            for (int i = 0; error == "" && i < expect; i++)
            {
                double least = isRate ? (total * (1.0 + rate) / (prize - cost * (1.0 + rate))) : ((total + gain) / (prize - cost));
                double times = Math.Max(startTimes, Math.Ceiling(least - 1E-09));
                if (times > 1000000.0)
                {
                    error = string.Format("第{0}期倍数超过1000000，请减少计划期数！", i + 1);
                }
                this.timesList.Add((int)times);
                total += times * cost;
            }
            if (error != "")
            {
                this.timesList.Clear();
                this.ShowError(error);
                return;
            }
            this.ShowPlan(this.timesList, cost, prize);
        }

        private void Ckb_ImportFN_Click(object sender, EventArgs e)
        {
            if (this.timesList.Count == 0 || this.Cbb_FNName.Text == "")
            {
                AppHelper.ShowMessage((this.timesList.Count == 0) ? "请先计算倍投！" : "请选择导入的方案！", true, MessageBoxIcon.Asterisk, "");
                return;
            }
            this.ImportFollowBets?.Invoke(this.Cbb_FNName.Text, this.timesList.ConvertAll((int times) => times.ToString()));
        }

        private void Ckb_ImportBTFN_Click(object sender, EventArgs e)
        {
            if (this.timesList.Count == 0)
            {
                AppHelper.ShowMessage("请先计算倍投！", true, MessageBoxIcon.Asterisk, "");
                return;
            }
            this.ImportLinearTimes?.Invoke(this.timesList.ConvertAll((int times) => new ConfigurationStatus.TimesData { Times = times }));
        }
    }
}
