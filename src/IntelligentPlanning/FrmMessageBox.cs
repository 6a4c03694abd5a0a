/*
 * The program's message and confirm box (BetCalculator.ShowMessageBox and ShowConfirm). A message
 * shows 确定 alone and returns OK; a confirm shows 确定 and 取消 and returns Yes or No, and only Yes
 * counts as confirmed. defaultOk makes 确定 the button Enter presses; the confirms pass false, so
 * Enter on a confirm answers 取消.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace IntelligentPlanning
{
    public class FrmMessageBox : ExForm
    {
        private Label Lbl_Message;

        private bool isConfirm;

        public FrmMessageBox(string message, string caption, bool isConfirm, bool defaultOk)
        {
            this.isConfirm = isConfirm;
            this.SuspendLayout();
            this.Lbl_Message = new Label();
            this.Lbl_Message.Location = new Point(20, 20);
            this.Lbl_Message.MaximumSize = new Size(360, 0);
            this.Lbl_Message.AutoSize = true;
            this.Lbl_Message.Name = "Lbl_Message";
            this.Lbl_Message.Text = message;
            this.Controls.Add(this.Lbl_Message);
            this.ClientSize = new Size(400, Math.Max(80, this.Lbl_Message.GetPreferredSize(new Size(360, 0)).Height + 40) + 35);
            this.Text = caption;
            this.AddBottom(new EventHandler(this.Ckb_Ok_Click), isConfirm ? DialogResult.No : DialogResult.None);
            this.KeyPreview = true;
            this.KeyDown += delegate (object sender, KeyEventArgs e)
            {
                if (e.KeyCode == Keys.Enter)
                {
                    this.DialogResult = (defaultOk || !isConfirm) ? this.OkResult : DialogResult.No;
                }
                else if (e.KeyCode == Keys.Escape)
                {
                    this.DialogResult = isConfirm ? DialogResult.No : DialogResult.OK;
                }
            };
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private DialogResult OkResult
        {
            get
            {
                return this.isConfirm ? DialogResult.Yes : DialogResult.OK;
            }
        }

        private void Ckb_Ok_Click(object sender, EventArgs e)
        {
            this.DialogResult = this.OkResult;
        }
    }
}
