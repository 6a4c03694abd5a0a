/*
 * Edits one step of an advanced multiplier scheme (高级倍投): its multiple and the steps it jumps to
 * after a win (中后) and after a loss (挂后). The step number is fixed by the caller. 确定 writes
 * the values into the given step, puts it in OutValue and returns OK; 取消 leaves it unchanged.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace IntelligentPlanning
{
    public class FrmTimesInput : ExForm
    {
        public static ConfigurationStatus.TimesScheme OutValue;

        private ConfigurationStatus.TimesScheme timesScheme;

        private NumericUpDown Nm_Times;

        private NumericUpDown Nm_YesAfter;

        private NumericUpDown Nm_NoAfter;

        public FrmTimesInput(ConfigurationStatus.TimesScheme pTimesScheme, bool isAdd)
        {
            this.timesScheme = pTimesScheme;
            this.SuspendLayout();
            this.ClientSize = new Size(260, 160);
            this.AddLabel(this, string.Format("第{0}局", pTimesScheme.ID), 20, 14);
            this.Nm_Times = this.AddNumber("Nm_Times", "倍数：", 1, 40, pTimesScheme.Times);
            this.Nm_YesAfter = this.AddNumber("Nm_YesAfter", "中后跳转局数：", 2, 1, pTimesScheme.YesAfter);
            this.Nm_NoAfter = this.AddNumber("Nm_NoAfter", "挂后跳转局数：", 3, 1, pTimesScheme.NoAfter);
            this.Text = isAdd ? "添加倍投" : "修改倍投";
            this.AddBottom(new EventHandler(this.Ckb_Ok_Click), DialogResult.Cancel);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private NumericUpDown AddNumber(string name, string text, int row, int defaultValue, int value)
        {
            this.AddLabel(this, text, 20, 14 + row * 30);
            NumericUpDown nm = new NumericUpDown();
            nm.Location = new Point(120, 11 + row * 30);
            nm.Maximum = 100000;
            nm.Minimum = 1;
            nm.Name = name;
            nm.Size = new Size(120, 23);
            nm.Value = (value < 1) ? defaultValue : value;
            this.Controls.Add(nm);
            return nm;
        }

        private void Ckb_Ok_Click(object sender, EventArgs e)
        {
            this.timesScheme.Times = (int)this.Nm_Times.Value;
            this.timesScheme.YesAfter = (int)this.Nm_YesAfter.Value;
            this.timesScheme.NoAfter = (int)this.Nm_NoAfter.Value;
            FrmTimesInput.OutValue = this.timesScheme;
            this.DialogResult = DialogResult.OK;
        }
    }
}
