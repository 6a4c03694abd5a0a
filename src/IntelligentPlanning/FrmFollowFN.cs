/*
 * Scheme sharing for a downline (下载方案): the share code the upline sent. 确定 refuses a code that
 * does not decode, otherwise keeps it under ShareCode in the window's registry key, where the
 * scheme download reads it, and returns OK.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace IntelligentPlanning
{
    public class FrmFollowFN : ExForm
    {
        private string configPath;

        private TextBox Txt_ShareCode;

        public FrmFollowFN(string pConfigPath)
        {
            this.configPath = pConfigPath;
            this.SuspendLayout();
            this.ClientSize = new Size(360, 90);
            this.AddLabel(this, "上级共享码：", 12, 17);
            this.Txt_ShareCode = this.AddTextBox(this, "Txt_ShareCode", AppHelper.ReadRegistryString(pConfigPath, "ShareCode", ""), 100, 14, 248);
            this.Text = "方案共享设置";
            this.AddBottom(new EventHandler(this.Ckb_Ok_Click), DialogResult.Cancel);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private void Ckb_Ok_Click(object sender, EventArgs e)
        {
            string code = this.Txt_ShareCode.Text.Trim();
            if (ConfigurationStatus.ShareBets.GetDecodeShareCode(code) == "")
            {
                AppHelper.ShowMessage("您输入的共享码错误，请重新输入！", true, MessageBoxIcon.Asterisk, "");
                return;
            }
            AppHelper.WriteRegistryValue(this.configPath, "ShareCode", code);
            this.DialogResult = DialogResult.OK;
        }
    }
}
