/*
 * The program's input box (BetCalculator.ShowInputBox): a prompt, a text box holding the given
 * value (masked when it asks for a password), an optional picture such as a captcha sent as
 * base64, and an optional combo choosing how a remote login is verified. 确定 stores the text in
 * OutValue and the combo's index in ComboIndex and returns Yes; 取消 returns No.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace IntelligentPlanning
{
    public class FrmInputBox : ExForm
    {
        public static string OutValue = "";

        public static int ComboIndex = -1;

        private Label Lbl_Hint;

        private TextBox Txt_Value;

        private PictureBox Pic_Image;

        private ComboBox Cbb_Verify;

        public FrmInputBox(string text, string value, string title, bool isPassword, string image, bool withCombo)
        {
            this.SuspendLayout();
            this.ClientSize = new Size(360, 100);
            this.Lbl_Hint = this.AddLabel(this, text, 12, 12);
            this.Lbl_Hint.MaximumSize = new Size(336, 0);
            int y = this.Lbl_Hint.GetPreferredSize(new Size(336, 0)).Height + 20;
            if (withCombo)
            {
                this.Cbb_Verify = new ComboBox();
                this.Cbb_Verify.DropDownStyle = ComboBoxStyle.DropDownList;
                this.Cbb_Verify.Items.AddRange(new object[] { "谷歌验证码", "银行卡开户人姓名" });
                this.Cbb_Verify.Location = new Point(12, y);
                this.Cbb_Verify.Name = "Cbb_Verify";
                this.Cbb_Verify.SelectedIndex = 0;
                this.Cbb_Verify.Size = new Size(336, 25);
                this.Controls.Add(this.Cbb_Verify);
                y += 30;
            }
            this.Txt_Value = this.AddTextBox(this, "Txt_Value", value, 12, y, 336);
            this.Txt_Value.UseSystemPasswordChar = isPassword;
            y += 30;
            if (image != "")
            {
                this.Pic_Image = new PictureBox();
                this.Pic_Image.Location = new Point(12, y);
                this.Pic_Image.Name = "Pic_Image";
                this.Pic_Image.Size = new Size(336, 60);
                this.Pic_Image.SizeMode = PictureBoxSizeMode.Zoom;
                // A data URL ("data:image/png;base64,....") carries the picture after its comma.
                byte[] bytes = Convert.FromBase64String(image.Substring(image.IndexOf(',') + 1));
                this.Pic_Image.Image = Image.FromStream(new MemoryStream(bytes));
                this.Controls.Add(this.Pic_Image);
                y += 66;
            }
            this.ClientSize = new Size(360, y + 40);
            this.Text = title;
            this.AddBottom(new EventHandler(this.Ckb_Ok_Click), DialogResult.No);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private void Ckb_Ok_Click(object sender, EventArgs e)
        {
            FrmInputBox.OutValue = this.Txt_Value.Text;
            FrmInputBox.ComboIndex = (this.Cbb_Verify == null) ? -1 : this.Cbb_Verify.SelectedIndex;
            this.DialogResult = DialogResult.Yes;
        }
    }
}
