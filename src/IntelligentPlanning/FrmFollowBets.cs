/*
 * Follow-bets settings (跟单投注) of a downline, kept in the window's registry key where the betting
 * start reads them (ApplyBetsSettings): follow an upline by share code (FollowSelect, ShareCode),
 * follow a source of the plan ranking (FNPHSelect, FollowFNPHKey) or follow a scheme master
 * (FollowFNDSKey), the last two with an optional cap on the stake (MaxBetsMoney*, FNDSMaxBetsMoney*).
 * A key handed over by the plan ranking (设置跟单) preselects the ranking mode. 确定 checks the
 * chosen mode, saves and returns OK.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace IntelligentPlanning
{
    /// <summary>
    /// Each input is filled from the registry key under configPath through Read or
    /// AppHelper.ReadRegistryBool, then one of the three radios is chosen. The mode is stored as
    /// two flags, FollowSelect and FNPHSelect, with scheme-master following implied when both are
    /// False. Ckb_Ok_Click checks only the key of the chosen mode plus any ticked stake cap, then
    /// writes all nine values back whichever mode is chosen, so the text of the unchosen modes is
    /// kept for next time.
    /// </summary>
    public class FrmFollowBets : ExForm
    {
        /// <summary>
        /// Registry location every read and write of this dialog uses.
        /// </summary>
        private string configPath;

        private RadioButton Rdb_Follow;

        private RadioButton Rdb_FNPH;

        private RadioButton Rdb_FNDS;

        private TextBox Txt_ShareCode;

        private TextBox Txt_FNPHKey;

        private TextBox Txt_FNDSKey;

        private CheckBox Ckb_MaxBetsMoney;

        private TextBox Txt_MaxBetsMoney;

        private CheckBox Ckb_FNDSMaxBetsMoney;

        private TextBox Txt_FNDSMaxBetsMoney;

        public FrmFollowBets(string pConfigPath, string pFNPHKey)
        {
            this.configPath = pConfigPath;
            this.SuspendLayout();
            this.ClientSize = new Size(400, 220);
            this.Rdb_Follow = this.AddRadio("Rdb_Follow", "共享码跟单", 12);
            this.Txt_ShareCode = this.AddTextBox(this, "Txt_ShareCode", this.Read("ShareCode", ""), 130, 10, 258);
            this.Rdb_FNPH = this.AddRadio("Rdb_FNPH", "方案排行跟单", 44);
            // A key handed over by the ranking replaces the stored one in the box only; it reaches
            // the registry once 确定 succeeds.
            this.Txt_FNPHKey = this.AddTextBox(this, "Txt_FNPHKey", (pFNPHKey != "") ? pFNPHKey : this.Read("FollowFNPHKey", ""), 130, 42, 258);
            this.Ckb_MaxBetsMoney = this.AddCheck("Ckb_MaxBetsMoney", "投注金额上限", 30, 74, AppHelper.ReadRegistryBool(pConfigPath, "MaxBetsMoneySelect", "False"));
            this.Txt_MaxBetsMoney = this.AddTextBox(this, "Txt_MaxBetsMoney", this.Read("MaxBetsMoneyValue", ""), 130, 72, 120);
            this.Rdb_FNDS = this.AddRadio("Rdb_FNDS", "方案大师跟单", 108);
            this.Txt_FNDSKey = this.AddTextBox(this, "Txt_FNDSKey", this.Read("FollowFNDSKey", ""), 130, 106, 258);
            this.Ckb_FNDSMaxBetsMoney = this.AddCheck("Ckb_FNDSMaxBetsMoney", "投注金额上限", 30, 138, AppHelper.ReadRegistryBool(pConfigPath, "FNDSMaxBetsMoneySelect", "False"));
            this.Txt_FNDSMaxBetsMoney = this.AddTextBox(this, "Txt_FNDSMaxBetsMoney", this.Read("FNDSMaxBetsMoneyValue", ""), 130, 136, 120);
            // Priority: a handed-over key or a stored FNPHSelect picks the ranking; otherwise
            // FollowSelect, which defaults to "True", picks share code or, when False, the scheme
            // master, so a fresh registry starts in share-code mode.
            if (pFNPHKey != "" || AppHelper.ReadRegistryBool(pConfigPath, "FNPHSelect", "False"))
            {
                this.Rdb_FNPH.Checked = true;
            }
            else
            {
                this.Rdb_Follow.Checked = AppHelper.ReadRegistryBool(pConfigPath, "FollowSelect", "True");
                this.Rdb_FNDS.Checked = !this.Rdb_Follow.Checked;
            }
            this.Text = "跟单设置";
            this.AddBottom(new EventHandler(this.Ckb_Ok_Click), DialogResult.Cancel);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Shorthand for a string read from this dialog's registry key, returning defaultValue when
        /// the value is absent.
        /// </summary>
        private string Read(string name, string defaultValue)
        {
            return AppHelper.ReadRegistryString(this.configPath, name, defaultValue);
        }

        private void Ckb_Ok_Click(object sender, EventArgs e)
        {
            string error = "";
            // A share code counts as valid only when GetDecodeShareCode returns a non-empty result
            // for the trimmed text.
            if (this.Rdb_Follow.Checked && ConfigurationStatus.ShareBets.GetDecodeShareCode(this.Txt_ShareCode.Text.Trim()) == "")
            {
                error = "输入的共享码错误，请重新输入！";
            }
            else if (this.Rdb_FNPH.Checked && this.Txt_FNPHKey.Text.Trim() == "")
            {
                error = "请在【方案排行】设置跟单的上级！";
            }
            else if (this.Rdb_FNDS.Checked && this.Txt_FNDSKey.Text.Trim() == "")
            {
                error = "没有发现跟单的用户，请重新设置！";
            }
            else if ((this.Ckb_MaxBetsMoney.Checked && !AppHelper.IsNumeric(this.Txt_MaxBetsMoney.Text)) || (this.Ckb_FNDSMaxBetsMoney.Checked && !AppHelper.IsNumeric(this.Txt_FNDSMaxBetsMoney.Text)))
            {
                error = "输入的投注金额上限错误，请重新输入！";
            }
            if (error != "")
            {
                AppHelper.ShowMessage(error, true, MessageBoxIcon.Asterisk, "");
                return;
            }
            // Only two mode flags are stored, so a scheme-master choice is saved as FollowSelect
            // and FNPHSelect both False; the cap values are stored without trimming.
            AppHelper.WriteRegistryValue(this.configPath, "FollowSelect", this.Rdb_Follow.Checked.ToString());
            AppHelper.WriteRegistryValue(this.configPath, "FNPHSelect", this.Rdb_FNPH.Checked.ToString());
            AppHelper.WriteRegistryValue(this.configPath, "ShareCode", this.Txt_ShareCode.Text.Trim());
            AppHelper.WriteRegistryValue(this.configPath, "FollowFNPHKey", this.Txt_FNPHKey.Text.Trim());
            AppHelper.WriteRegistryValue(this.configPath, "MaxBetsMoneySelect", this.Ckb_MaxBetsMoney.Checked.ToString());
            AppHelper.WriteRegistryValue(this.configPath, "MaxBetsMoneyValue", this.Txt_MaxBetsMoney.Text);
            AppHelper.WriteRegistryValue(this.configPath, "FollowFNDSKey", this.Txt_FNDSKey.Text.Trim());
            AppHelper.WriteRegistryValue(this.configPath, "FNDSMaxBetsMoneySelect", this.Ckb_FNDSMaxBetsMoney.Checked.ToString());
            AppHelper.WriteRegistryValue(this.configPath, "FNDSMaxBetsMoneyValue", this.Txt_FNDSMaxBetsMoney.Text);
            this.DialogResult = DialogResult.OK;
        }
    }
}
