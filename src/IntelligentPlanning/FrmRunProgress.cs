/*
 * The modeless "加载中..." box the window shows while a worker thread runs (ThreadStart). Its 停止
 * button raises ButtonClick, on which the window stops the worker; ThreadEnd closes the box.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace IntelligentPlanning
{
    public class FrmRunProgress : ExForm
    {
        public event EventHandler<EventArgs> ButtonClick;

        private Label Lbl_Hint;

        private ProgressBar Pgb_Main;

        public FrmRunProgress(string hint)
        {
            this.SuspendLayout();
            this.ClientSize = new Size(300, 100);
            this.ControlBox = false;
            this.Lbl_Hint = this.AddLabel(this, hint, 12, 12);
            this.Lbl_Hint.Name = "Lbl_Hint";
            this.Pgb_Main = new ProgressBar();
            this.Pgb_Main.Location = new Point(12, 36);
            this.Pgb_Main.Name = "Pgb_Main";
            this.Pgb_Main.Size = new Size(276, 18);
            this.Pgb_Main.Style = ProgressBarStyle.Marquee;
            this.Controls.Add(this.Pgb_Main);
            this.Text = hint;
            this.AddBottom(new EventHandler(this.Ckb_Stop_Click), DialogResult.None);
            this.Ckb_Ok.Text = "停止";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private void Ckb_Stop_Click(object sender, EventArgs e)
        {
            if (this.ButtonClick != null)
            {
                this.ButtonClick(this, e);
            }
        }
    }
}
