/*
 * Batch edit of the schemes' multipliers (批量修改): the schemes ticked in the list all get the
 * chosen multiplier setting, either a straight plan (直线倍投, e.g. "1,2,4") or an advanced scheme
 * (高级倍投). The setting starts from the scheme the caller hands over; an encrypted scheme comes as
 * null and shows nothing. 确定 checks the choice, writes it into AppState.AccountData.SchemeDic in
 * place and returns OK, after which the window saves every scheme.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace IntelligentPlanning
{
    /// <summary>
    /// The constructor lists every key of AppState.AccountData.SchemeDic in a checked list and
    /// presets the two multiplier inputs from pScheme's FNBase when one is given. Ckb_Ok_Click
    /// validates the ticked names, the chosen mode and the comma-separated plan, then overwrites
    /// BTType, PlanList and BTFNName on the FNBase of each ticked scheme. Nothing is saved here;
    /// the caller acts on the OK result.
    /// </summary>
    public class FrmBatchEdit : ExForm
    {
        private CheckedListBox Ckl_Scheme;

        private RadioButton Rdb_BTPlan;

        private RadioButton Rdb_BTFN;

        private TextBox Txt_BTPlan;

        private ComboBox Cbb_BTFN;

        public FrmBatchEdit(ConfigurationStatus.Scheme pScheme)
        {
            this.SuspendLayout();
            this.ClientSize = new Size(360, 330);
            this.AddLabel(this, "修改的方案：", 12, 12);
            this.Ckl_Scheme = new CheckedListBox();
            this.Ckl_Scheme.CheckOnClick = true;
            this.Ckl_Scheme.Location = new Point(12, 34);
            this.Ckl_Scheme.Name = "Ckl_Scheme";
            this.Ckl_Scheme.Size = new Size(336, 180);
            foreach (string name in AppState.AccountData.SchemeDic.Keys)
            {
                // Every scheme is ticked except the one the settings came from; with keys A, B, C
                // and pScheme B, only A and C start ticked, and with a null pScheme all three do.
                this.Ckl_Scheme.Items.Add(name, pScheme == null || name != pScheme.Name);
            }
            this.Controls.Add(this.Ckl_Scheme);
            this.Rdb_BTPlan = this.AddRadio("Rdb_BTPlan", "直线倍投", 226);
            this.Rdb_BTFN = this.AddRadio("Rdb_BTFN", "高级倍投", 258);
            this.Txt_BTPlan = this.AddTextBox(this, "Txt_BTPlan", "1", 100, 224, 248);
            this.Cbb_BTFN = new ComboBox();
            this.Cbb_BTFN.DropDownStyle = ComboBoxStyle.DropDownList;
            this.Cbb_BTFN.Items.AddRange(AppState.BTFNNameList.ToArray());
            this.Cbb_BTFN.Location = new Point(100, 256);
            this.Cbb_BTFN.Name = "Cbb_BTFN";
            this.Cbb_BTFN.Size = new Size(248, 25);
            this.Controls.Add(this.Cbb_BTFN);
            // Straight plan is the default; because both radios share one parent, checking
            // Rdb_BTFN below unchecks this one, while setting it false leaves the plan mode on.
            this.Rdb_BTPlan.Checked = true;
            if (pScheme != null)
            {
                ConfigurationStatus.FNBase fnBase = pScheme.FNBase;
                this.Txt_BTPlan.Text = BetCalculator.JoinStrings(fnBase.PlanList, ",");
                this.Cbb_BTFN.SelectedItem = fnBase.BTFNName;
                this.Rdb_BTFN.Checked = fnBase.BTType == ConfigurationStatus.SCTimesType.FN;
            }
            this.Text = "批量修改方案";
            this.AddBottom(new EventHandler(this.Ckb_Ok_Click), DialogResult.Cancel);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private void Ckb_Ok_Click(object sender, EventArgs e)
        {
            string error = "";
            // Empty pieces are dropped, so "1,,2," yields "1" and "2"; pieces are not trimmed, so
            // " 2" is validated as it stands.
            List<string> planList = new List<string>(this.Txt_BTPlan.Text.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries));
            if (this.Ckl_Scheme.CheckedItems.Count == 0)
            {
                error = "请选择要修改的方案！";
            }
            else if (this.Rdb_BTFN.Checked && this.Cbb_BTFN.Text == "")
            {
                error = "请选择高级倍投！";
            }
            else if (this.Rdb_BTPlan.Checked && planList.Count == 0)
            {
                error = "请输入直线倍投！";
            }
            // Plan entries are validated even when the advanced mode is chosen; once an error is
            // set no later entry is checked, so "1,x,y" reports only the message for "x", prefixed
            // with 直线倍投.
            foreach (string times in planList)
            {
                if (error == "" && !AppHelper.ValidateIntegerAmount(times, ref error))
                {
                    error = "直线倍投" + error;
                }
            }
            if (error != "")
            {
                AppHelper.ShowMessage(error, true, MessageBoxIcon.Asterisk, "");
                return;
            }
            foreach (string name in this.Ckl_Scheme.CheckedItems)
            {
                ConfigurationStatus.FNBase fnBase = AppState.AccountData.SchemeDic[name].FNBase;
                // PlanList and BTFNName are both written whatever mode is chosen, so the inactive
                // setting is overwritten too; each scheme gets its own copy of the list rather
                // than a shared one.
                fnBase.BTType = this.Rdb_BTFN.Checked ? ConfigurationStatus.SCTimesType.FN : ConfigurationStatus.SCTimesType.Plan;
                fnBase.PlanList = new List<string>(planList);
                fnBase.BTFNName = this.Cbb_BTFN.Text;
            }
            this.DialogResult = DialogResult.OK;
        }
    }
}
