/*
 * The trend tab (走势): the latest draws (AppState.OpenDataList) in a tree grid, one node per day
 * with that day's draws beneath it, newest first. Each draw shows its number, sum, span and its
 * big/small, odd/even and 012 patterns. Only the newest day starts expanded; clicking a day opens
 * or closes it. The window calls Tgv_TrendList_CellMouseClick(null, null) after each draw, which
 * rebuilds the grid. How many draws it shows (Nm_TrendCount) is kept in the registry.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using IntelligentPlanning.ExDataGridView;

namespace IntelligentPlanning.CustomControls
{
    public class TrendView : UserControl
    {
        private Panel Pnl_Top;

        private Label Lbl_TrendCount;

        /// <summary>
        /// Allows 1 to 1000 draws, 100 by default; any change rebuilds the grid at once through the
        /// null-argument call.
        /// </summary>
        private NumericUpDown Nm_TrendCount;

        private TreeGridView Tgv_TrendList;

        private string registryPath = "";

        /// <summary>
        /// Holds only the draw count; the grid itself is rebuilt from the draws each time.
        /// </summary>
        private List<Control> controlList;

        private void InitializeComponent()
        {
            this.Pnl_Top = new Panel();
            this.Lbl_TrendCount = new Label();
            this.Nm_TrendCount = new NumericUpDown();
            this.Tgv_TrendList = new TreeGridView();
            this.Pnl_Top.SuspendLayout();
            this.SuspendLayout();
            this.Pnl_Top.Controls.Add(this.Lbl_TrendCount);
            this.Pnl_Top.Controls.Add(this.Nm_TrendCount);
            this.Pnl_Top.Dock = DockStyle.Top;
            this.Pnl_Top.Name = "Pnl_Top";
            this.Pnl_Top.Size = new Size(1000, 35);
            this.Lbl_TrendCount.AutoSize = true;
            this.Lbl_TrendCount.Location = new Point(8, 9);
            this.Lbl_TrendCount.Name = "Lbl_TrendCount";
            this.Lbl_TrendCount.Text = "显示期数：";
            this.Nm_TrendCount.Location = new Point(80, 6);
            this.Nm_TrendCount.Maximum = 1000;
            this.Nm_TrendCount.Minimum = 1;
            this.Nm_TrendCount.Name = "Nm_TrendCount";
            this.Nm_TrendCount.Size = new Size(80, 23);
            this.Nm_TrendCount.Value = 100;
            this.Nm_TrendCount.ValueChanged += delegate { this.Tgv_TrendList_CellMouseClick(null, null); };
            this.Tgv_TrendList.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            this.Tgv_TrendList.Dock = DockStyle.Fill;
            this.Tgv_TrendList.Name = "Tgv_TrendList";
            foreach (string text in new string[] { "期号", "开奖号码", "和值", "跨度", "大小", "单双", "012路" })
            {
                this.Tgv_TrendList.Columns.Add(text, text);
            }
            this.Tgv_TrendList.CellMouseClick += new DataGridViewCellMouseEventHandler(this.Tgv_TrendList_CellMouseClick);
            this.AutoScaleDimensions = new SizeF(96f, 96f);
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.Controls.Add(this.Tgv_TrendList);
            this.Controls.Add(this.Pnl_Top);
            this.Font = new Font("微软雅黑", 9f);
            this.Name = "TrendView";
            this.Size = new Size(1000, 536);
            this.Load += new EventHandler(this.TrendView_Load);
            this.Pnl_Top.ResumeLayout(false);
            this.Pnl_Top.PerformLayout();
            this.ResumeLayout(false);
        }

        public TrendView()
        {
            this.InitializeComponent();
        }

        private void TrendView_Load(object sender, EventArgs e)
        {
            this.SetControlInfoByReg();
            // The grid is built after the stored count is loaded, so the first build uses that
            // count.
            this.Tgv_TrendList_CellMouseClick(null, null);
        }

        public void SetControlInfoByReg()
        {
            this.registryPath = "software\\GARVERIA\\CXGGJ\\DlgConfig\\" + AppState.AppCnName + "\\" + base.Name;
            this.controlList = new List<Control> { this.Nm_TrendCount };
            AppHelper.LoadRegistryValues(this.controlList, this.registryPath);
        }

        public void SaveControlInfoByReg()
        {
            // Uses the path and list set in SetControlInfoByReg, so it depends on the control
            // having loaded first.
            AppHelper.SaveRegistryValues(this.controlList, this.registryPath);
        }

        /// <summary>
        /// A click on a day is handled by the grid itself, which opens or closes it; called with no
        /// event (after a draw, or when the count changes) it rebuilds the grid from the draws.
        /// </summary>
        public void Tgv_TrendList_CellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e != null)
            {
                return;
            }
            this.Tgv_TrendList.ClearNodes();
            List<ConfigurationStatus.OpenData> dataList = AppState.OpenDataList ?? new List<ConfigurationStatus.OpenData>();
            ConfigurationStatus.LotteryConfig lottery = (AppState.ConfigurationState == null) ? null : AppState.ConfigurationState.Lottery;
            // The split passed to GetBigSmallSequence is the integer midpoint of the lottery's
            // digit range. Min 0 and Max 9 give 4, the same as the fallback when no lottery is
            // configured, and Min 1 with Max 11 gives 6.
            int threshold = (lottery == null) ? 4 : ((lottery.Min + lottery.Max) / 2);
            TreeGridNode dayNode = null;
            // i counts every draw read, skipped ones included, so fewer rows than Nm_TrendCount
            // can show.
            for (int i = 0; i < dataList.Count && i < this.Nm_TrendCount.Value; i++)
            {
                ConfigurationStatus.OpenData openData = dataList[i];
                List<int> codes = new List<int>();
                foreach (string code in openData.CodeList)
                {
                    if (AppHelper.IsNumeric(code))
                    {
                        codes.Add(Convert.ToInt32(code));
                    }
                }
                // A draw is skipped whole if any code is not numeric: five codes with one such
                // code yield four numbers, not five.
                if (codes.Count == 0 || codes.Count != openData.CodeList.Count)
                {
                    continue;
                }
                string day = openData.Time.ToString("yyyy-MM-dd");
                // A new day node starts when the date differs from the previous kept draw's date,
                // so one day's draws must sit together or that day gets a second node.
                if (dayNode == null || dayNode.Text != day)
                {
                    dayNode = this.Tgv_TrendList.AddNode(null, day, "", "", "", "", "", "");
                }
                this.Tgv_TrendList.AddNode(dayNode, openData.Expect, string.Join(",", openData.CodeList), BetCalculator.SumInts(codes), BetCalculator.GetSpan(codes), BetCalculator.GetBigSmallSequence(codes, threshold), BetCalculator.GetOddEvenSequence(codes), BetCalculator.GetRoad012Sequence(codes));
            }
            // Every node starts expanded, so collapsing all but Nodes[0] leaves only the first day
            // added open, which is the newest when the list runs newest first.
            for (int i = 1; i < this.Tgv_TrendList.Nodes.Count; i++)
            {
                this.Tgv_TrendList.Collapse(this.Tgv_TrendList.Nodes[i]);
            }
        }
    }
}
