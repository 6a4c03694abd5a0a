/*
 * The progress box of a long upload or download (BetCalculator.ShowProgress, UpdateProgress,
 * CloseProgress). HandCount is the number of steps; each SetValue moves the bar one step, lets the
 * window handle its messages and returns true once 取消 has been pressed, which ends the caller's
 * loop. ParentWindow is the form disabled while the box shows.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace IntelligentPlanning
{
    public class FrmProgress : ExForm
    {
        public float HandCount;

        public Form ParentWindow;

        public bool NeedShowBar;

        private Label Lbl_Hint;

        private ProgressBar Pgb_Main;

        private int stepCount;

        private bool isCancel;

        public FrmProgress()
        {
            this.SuspendLayout();
            this.ClientSize = new Size(360, 100);
            this.ControlBox = false;
            this.Lbl_Hint = this.AddLabel(this, "", 12, 12);
            this.Lbl_Hint.Name = "Lbl_Hint";
            this.Pgb_Main = new ProgressBar();
            this.Pgb_Main.Location = new Point(12, 36);
            this.Pgb_Main.Name = "Pgb_Main";
            this.Pgb_Main.Size = new Size(336, 18);
            this.Controls.Add(this.Pgb_Main);
            this.Text = AppState.AppCnName;
            this.AddBottom(delegate { this.isCancel = true; }, DialogResult.None);
            this.Ckb_Ok.Text = "取消";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        public void SetHint(string hint)
        {
            this.Lbl_Hint.Text = hint;
        }

        public bool SetValue()
        {
            this.stepCount++;
            this.Pgb_Main.Value = (this.HandCount <= 0f) ? 100 : (int)Math.Min(100f, this.stepCount * 100f / this.HandCount);
            this.Lbl_Hint.Text = string.Format("{0}/{1}", this.stepCount, this.HandCount);
            Application.DoEvents();
            return this.isCancel;
        }
    }
}
