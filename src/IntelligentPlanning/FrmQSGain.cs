/*
 * The gain-per-draw window (期数盈亏): one row per draw in AppState.QSGainDic, newest first, with the
 * number of schemes that bet it, that draw's gain and stake, and the running totals. The window
 * refreshes itself after each draw (RefreshAllData) and clears AppState.QSGainForm when closed, so
 * the next 期数盈亏 click opens a new one.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace IntelligentPlanning
{
    public class FrmQSGain : ExForm
    {
        private DataGridView Egv_QSGain;

        public FrmQSGain()
        {
            this.SuspendLayout();
            this.ClientSize = new Size(560, 400);
            this.FormBorderStyle = FormBorderStyle.Sizable;
            this.Egv_QSGain = new DataGridView();
            this.Egv_QSGain.AllowUserToAddRows = false;
            this.Egv_QSGain.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            this.Egv_QSGain.Dock = DockStyle.Fill;
            this.Egv_QSGain.Name = "Egv_QSGain";
            this.Egv_QSGain.ReadOnly = true;
            this.Egv_QSGain.RowHeadersVisible = false;
            foreach (string text in new string[] { "期号", "方案数", "当期盈亏", "当期投注", "累计盈亏", "累计投注" })
            {
                this.Egv_QSGain.Columns.Add(text, text);
            }
            this.Controls.Add(this.Egv_QSGain);
            this.Text = "期数盈亏";
            this.FormClosed += delegate { AppState.QSGainForm = null; };
            this.Load += delegate { this.RefreshAllData(false); };
            this.ResumeLayout(false);
        }

        public void RefreshAllData(bool autoRefresh)
        {
            List<string> expects = new List<string>(AppState.QSGainDic.Keys);
            expects.Sort();
            expects.Reverse();
            int selected = (this.Egv_QSGain.CurrentRow == null) ? 0 : this.Egv_QSGain.CurrentRow.Index;
            this.Egv_QSGain.Rows.Clear();
            foreach (string expect in expects)
            {
                ConfigurationStatus.QSGain gain = AppState.QSGainDic[expect];
                this.Egv_QSGain.Rows.Add(expect, gain.FNCount, gain.Gain.ToString("0.###"), gain.Money.ToString("0.###"), gain.TotalGain.ToString("0.###"), gain.TotalMoney.ToString("0.###"));
            }
            // An automatic refresh keeps the row the user was looking at; a manual one goes back to
            // the newest draw.
            if (autoRefresh && selected < this.Egv_QSGain.RowCount)
            {
                this.Egv_QSGain.CurrentCell = this.Egv_QSGain.Rows[selected].Cells[0];
            }
        }
    }
}
