/*
 * Sharing settings of an upline: its share code, to copy and send to the downlines, and the users
 * who follow it. For shared bets (共享投注) an account allowed to may also join the plan ranking
 * (JoinFNPH in the window's registry key, read when betting starts). In the CJEncrypt mode the
 * super-encryption followers are managed through FrmCJEncrypt. 确定 saves and returns OK.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace IntelligentPlanning
{
    public class FrmSendBets : ExForm
    {
        private string configPath;

        private TextBox Txt_ShareCode;

        private TextBox Txt_FollowUser;

        private CheckBox Ckb_JoinFNPH;

        public FrmSendBets(bool betsMode, string pConfigPath, ClientManageMode mode)
        {
            this.configPath = pConfigPath;
            this.SuspendLayout();
            this.ClientSize = new Size(400, 280);
            this.AddLabel(this, "我的共享码：", 12, 15);
            this.Txt_ShareCode = this.AddTextBox(this, "Txt_ShareCode", ConfigurationStatus.ShareBets.GetEncodeShareCode(AppState.AccountData.SendUserID), 100, 12, 200);
            this.Txt_ShareCode.ReadOnly = true;
            this.AddButton(this, "Ckb_Copy", "复制", IntelligentPlanning.Properties.Resources.Copy, 308, 11, delegate
            {
                BetCalculator.CopyToClipboard(this.Txt_ShareCode.Text);
                AppHelper.ShowMessage("复制共享码成功！", true, MessageBoxIcon.Asterisk, "");
            });
            this.AddLabel(this, "跟单用户：", 12, 48);
            this.Txt_FollowUser = this.AddTextBox(this, "Txt_FollowUser", RandomHelper.GetFollowUserList(AppState.AccountData.SendUserID).Replace(",", "\r\n"), 12, 70, 376);
            this.Txt_FollowUser.Multiline = true;
            this.Txt_FollowUser.ReadOnly = true;
            this.Txt_FollowUser.ScrollBars = ScrollBars.Vertical;
            this.Txt_FollowUser.Height = 130;
            if (betsMode && AppState.AccountData.Configuration.CanJoinFNPH)
            {
                this.Ckb_JoinFNPH = this.AddCheck("Ckb_JoinFNPH", "加入方案排行", 12, 210, AppHelper.ReadRegistryBool(pConfigPath, "JoinFNPH", "False"));
            }
            if (mode == ClientManageMode.CJEncrypt)
            {
                this.AddButton(this, "Ckb_CJEncrypt", "超级加密", IntelligentPlanning.Properties.Resources.Setting, 308, 206, delegate
                {
                    new FrmCJEncrypt(this.configPath).ShowDialog();
                });
            }
            this.Text = betsMode ? "共享投注设置" : "共享方案设置";
            this.AddBottom(new EventHandler(this.Ckb_Ok_Click), DialogResult.Cancel);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private void Ckb_Ok_Click(object sender, EventArgs e)
        {
            if (this.Ckb_JoinFNPH != null)
            {
                AppHelper.WriteRegistryValue(this.configPath, "JoinFNPH", this.Ckb_JoinFNPH.Checked.ToString());
            }
            this.DialogResult = DialogResult.OK;
        }
    }
}
