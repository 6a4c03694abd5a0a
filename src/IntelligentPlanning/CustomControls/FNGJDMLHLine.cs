/*
 * Edits a 高级定码轮换 scheme (FNGJDMLH): a grid of numbered code groups (局数, 定码, the group after
 * a hit 中后 and after a miss 挂后), edited in place. As in the 组合方案轮投 editor the 局数 must run
 * 1..N with no gap and every jump must name a group in the list. The play, multiplier and other
 * shared settings are FNLineBase's.
 */
using System.Windows.Forms;

namespace IntelligentPlanning.CustomControls
{
    public class FNGJDMLHLine : FNLineBase
    {
        private Label Lbl_GJDMLHList;
        private DataGridView Egv_GJDMLHList;

        public FNGJDMLHLine()
        {
            InitializeComponent();
        }

        protected override ConfigurationStatus.FNBase NewValue()
        {
            return new ConfigurationStatus.FNGJDMLH();
        }

        /// <summary>
        /// Rebuilds the grid from the stored groups, one row each, in the column order 局数, 定码, 中后,
        /// 挂后. GetTypeValue reads cells 0 to 3 in that same order.
        /// </summary>
        protected override void SetTypeValue(ConfigurationStatus.FNBase pInfo)
        {
            ConfigurationStatus.FNGJDMLH info = (ConfigurationStatus.FNGJDMLH)pInfo;
            Egv_GJDMLHList.Rows.Clear();
            foreach (ConfigurationStatus.GJDMLH item in info.GJDMLHValueList)
            {
                Egv_GJDMLHList.Rows.Add(item.ID, item.Code, item.YesAfter, item.NoAfter);
            }
        }

        /// <summary>
        /// Rebuilds GJDMLHValueList from the grid every time. Groups removed from the grid are
        /// therefore dropped from the scheme even when a later check fails.
        /// </summary>
        protected override bool GetTypeValue(ConfigurationStatus.FNBase pInfo, ref string pError)
        {
            ConfigurationStatus.FNGJDMLH info = (ConfigurationStatus.FNGJDMLH)pInfo;
            info.GJDMLHValueList.Clear();
            foreach (DataGridViewRow row in Egv_GJDMLHList.Rows)
            {
                // Skips the blank row the grid offers for adding a new line.
                if (row.IsNewRow) continue;
                ConfigurationStatus.GJDMLH item = new ConfigurationStatus.GJDMLH(ToInt(row.Cells[0].Value));
                item.Code = System.Convert.ToString(row.Cells[1].Value);
                item.YesAfter = ToInt(row.Cells[2].Value);
                item.NoAfter = ToInt(row.Cells[3].Value);
                info.GJDMLHValueList.Add(item);
            }
            if (info.GJDMLHValueList.Count == 0)
            {
                pError = "至少要有一组定码！";
                return false;
            }
            // Rows may be entered in any order. After sorting by 局数, the i-th group must carry
            // number i+1, so a gap or a duplicate stops at the first mismatch. For example, IDs
            // 1,2,2 fail at index 2 and report 局数【3】 missing, while 1,3 report 【2】.
            info.GJDMLHValueList.Sort((a, b) => a.ID.CompareTo(b.ID));
            for (int i = 0; i < info.GJDMLHValueList.Count; i++)
            {
                if (info.GJDMLHValueList[i].ID != i + 1)
                {
                    pError = string.Format("定码列表不完整！缺少局数【{0}】", i + 1);
                    return false;
                }
            }
            // Every jump must name an existing 局 between 1 and the group count. An empty or
            // non-numeric jump cell reads as 0 through ToInt and is rejected here.
            foreach (ConfigurationStatus.GJDMLH item in info.GJDMLHValueList)
            {
                if (item.YesAfter < 1 || item.YesAfter > info.GJDMLHValueList.Count || item.NoAfter < 1 || item.NoAfter > info.GJDMLHValueList.Count)
                {
                    pError = string.Format("定码列表中第【{0}】局设置不正确！", item.ID);
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// A grid cell as a number; an empty or non-numeric cell gives 0, which no 局 has.
        /// </summary>
        private static int ToInt(object pValue)
        {
            int result;
            return int.TryParse(System.Convert.ToString(pValue), out result) ? result : 0;
        }

        private void InitializeComponent()
        {
            this.Lbl_GJDMLHList = new System.Windows.Forms.Label();
            this.Egv_GJDMLHList = new System.Windows.Forms.DataGridView();
            ((System.ComponentModel.ISupportInitialize)(this.Egv_GJDMLHList)).BeginInit();
            this.SuspendLayout();
            SetLabel(this.Lbl_GJDMLHList, "Lbl_GJDMLHList", "定码分局（中后、挂后填跳到的局数）：", 6, 30);
            this.Egv_GJDMLHList.AllowUserToResizeRows = false;
            this.Egv_GJDMLHList.BackgroundColor = System.Drawing.SystemColors.Control;
            this.Egv_GJDMLHList.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.Egv_GJDMLHList.Columns.Add("Col_ID", "局数");
            this.Egv_GJDMLHList.Columns.Add("Col_Code", "定码");
            this.Egv_GJDMLHList.Columns.Add("Col_YesAfter", "中后");
            this.Egv_GJDMLHList.Columns.Add("Col_NoAfter", "挂后");
            this.Egv_GJDMLHList.Columns[0].Width = this.Egv_GJDMLHList.Columns[2].Width = this.Egv_GJDMLHList.Columns[3].Width = 50;
            this.Egv_GJDMLHList.Columns[1].AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.Egv_GJDMLHList.Location = new System.Drawing.Point(6, 52);
            this.Egv_GJDMLHList.Name = "Egv_GJDMLHList";
            this.Egv_GJDMLHList.RowHeadersVisible = false;
            this.Egv_GJDMLHList.RowTemplate.Height = 23;
            this.Egv_GJDMLHList.Size = new System.Drawing.Size(320, 236);
            ((System.ComponentModel.ISupportInitialize)(this.Egv_GJDMLHList)).EndInit();
            this.Controls.AddRange(new Control[] { this.Lbl_GJDMLHList, this.Egv_GJDMLHList });
            this.Hint = "高级定码轮换";
            this.Name = "FNGJDMLHLine";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
