/*
 * Edits a 冷热温出号 scheme (FNLRWCH): how many latest draws are counted (统计期数), how many of
 * the most opened numbers are 热 and of the least opened 冷 (the rest are 温), and which of the
 * three kinds are bet. The play, multiplier and other shared settings are FNLineBase's.
 */
using System.Windows.Forms;

namespace IntelligentPlanning.CustomControls
{
    /// <summary>
    /// Unlike the 开=投 editors it keeps no list; every setting is a number box or a check box.
    /// </summary>
    public class FNLRWCHLine : FNLineBase
    {
        private Label Lbl_LRWQS;
        private NumericUpDown Nm_LRWQS;
        private CheckBox Ckb_RSelect;
        private NumericUpDown Nm_RCount;
        private CheckBox Ckb_WSelect;
        private CheckBox Ckb_LSelect;
        private NumericUpDown Nm_LCount;

        public FNLRWCHLine()
        {
            InitializeComponent();
        }

        protected override ConfigurationStatus.FNBase NewValue()
        {
            return new ConfigurationStatus.FNLRWCH();
        }

        protected override void SetTypeValue(ConfigurationStatus.FNBase pInfo)
        {
            ConfigurationStatus.FNLRWCH info = (ConfigurationStatus.FNLRWCH)pInfo;
            // Nm_LRWQS holds 1..1000 and the two count boxes hold 0..20, so a saved value outside
            // those ranges throws ArgumentOutOfRangeException.
            Nm_LRWQS.Value = info.LRWQS;
            Ckb_RSelect.Checked = info.RSelect;
            Ckb_WSelect.Checked = info.WSelect;
            Ckb_LSelect.Checked = info.LSelect;
            Nm_RCount.Value = info.RCount;
            Nm_LCount.Value = info.LCount;
        }

        protected override bool GetTypeValue(ConfigurationStatus.FNBase pInfo, ref string pError)
        {
            ConfigurationStatus.FNLRWCH info = (ConfigurationStatus.FNLRWCH)pInfo;
            info.LRWQS = System.Convert.ToInt32(Nm_LRWQS.Value);
            info.RSelect = Ckb_RSelect.Checked;
            info.WSelect = Ckb_WSelect.Checked;
            info.LSelect = Ckb_LSelect.Checked;
            info.RCount = System.Convert.ToInt32(Nm_RCount.Value);
            info.LCount = System.Convert.ToInt32(Nm_LCount.Value);
            // Only requires one of the three kinds to be ticked. The counts are not checked, so 热
            // ticked with 热号个数 0 is accepted. All fields are written before this check, but a
            // false return makes GetControlValue drop the object.
            if (!info.RSelect && !info.WSelect && !info.LSelect)
            {
                pError = "至少要选择热号、温号或冷号中的一种！";
                return false;
            }
            return true;
        }

        /// <summary>
        /// Defaults are 10 draws counted, 3 热 and 3 冷 numbers, and only 热 ticked, so a fresh editor
        /// passes GetTypeValue.
        /// </summary>
        private void InitializeComponent()
        {
            this.Lbl_LRWQS = new System.Windows.Forms.Label();
            this.Nm_LRWQS = new System.Windows.Forms.NumericUpDown();
            this.Ckb_RSelect = new System.Windows.Forms.CheckBox();
            this.Nm_RCount = new System.Windows.Forms.NumericUpDown();
            this.Ckb_WSelect = new System.Windows.Forms.CheckBox();
            this.Ckb_LSelect = new System.Windows.Forms.CheckBox();
            this.Nm_LCount = new System.Windows.Forms.NumericUpDown();
            ((System.ComponentModel.ISupportInitialize)(this.Nm_LRWQS)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Nm_RCount)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Nm_LCount)).BeginInit();
            this.SuspendLayout();
            SetLabel(this.Lbl_LRWQS, "Lbl_LRWQS", "统计期数：", 6, 30);
            SetNumber(this.Nm_LRWQS, "Nm_LRWQS", 1, 1000, 80, 27);
            this.Nm_LRWQS.Value = 10;
            SetBox(this.Ckb_RSelect, "Ckb_RSelect", "热号个数", 6, 62, 75);
            this.Ckb_RSelect.Checked = true;
            SetNumber(this.Nm_RCount, "Nm_RCount", 0, 20, 90, 60);
            this.Nm_RCount.Value = 3;
            SetBox(this.Ckb_WSelect, "Ckb_WSelect", "温号（其余号码）", 6, 92, 130);
            SetBox(this.Ckb_LSelect, "Ckb_LSelect", "冷号个数", 6, 122, 75);
            SetNumber(this.Nm_LCount, "Nm_LCount", 0, 20, 90, 120);
            this.Nm_LCount.Value = 3;
            ((System.ComponentModel.ISupportInitialize)(this.Nm_LRWQS)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Nm_RCount)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Nm_LCount)).EndInit();
            this.Controls.AddRange(new Control[] { this.Lbl_LRWQS, this.Nm_LRWQS, this.Ckb_RSelect, this.Nm_RCount, this.Ckb_WSelect, this.Ckb_LSelect, this.Nm_LCount });
            this.Hint = "冷热温出号";
            this.Name = "FNLRWCHLine";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
