/*
 * Edits a 遗漏出号 scheme (FNYLCH): the 遗漏 range (draws since a number last opened at a bet
 * position) whose numbers are bet. The play, multiplier and other shared settings are
 * FNLineBase's.
 */
using System.Windows.Forms;

namespace IntelligentPlanning.CustomControls
{
    /// <summary>
    /// Holds a pair of bounds in two spinners, Nm_YLMin and Nm_YLMax, which GetTypeValue checks
    /// against each other.
    /// </summary>
    public class FNYLCHLine : FNLineBase
    {
        private Label Lbl_YLRange;
        private NumericUpDown Nm_YLMin;
        private Label Lbl_YLTo;
        private NumericUpDown Nm_YLMax;

        public FNYLCHLine()
        {
            InitializeComponent();
        }

        protected override ConfigurationStatus.FNBase NewValue()
        {
            return new ConfigurationStatus.FNYLCH();
        }

        /// <summary>
        /// Either bound outside its spinner's limits makes NumericUpDown throw, and a saved pair
        /// with min above max is shown unchanged, to be rejected on the next GetTypeValue.
        /// </summary>
        protected override void SetTypeValue(ConfigurationStatus.FNBase pInfo)
        {
            ConfigurationStatus.FNYLCH info = (ConfigurationStatus.FNYLCH)pInfo;
            Nm_YLMin.Value = info.YLMin;
            Nm_YLMax.Value = info.YLMax;
        }

        /// <summary>
        /// Both bounds reach info before the check, so a rejected pair such as 20 to 5 is still
        /// stored; equal bounds such as 7 to 7 pass, since only min greater than max fails.
        /// </summary>
        protected override bool GetTypeValue(ConfigurationStatus.FNBase pInfo, ref string pError)
        {
            ConfigurationStatus.FNYLCH info = (ConfigurationStatus.FNYLCH)pInfo;
            info.YLMin = System.Convert.ToInt32(Nm_YLMin.Value);
            info.YLMax = System.Convert.ToInt32(Nm_YLMax.Value);
            if (info.YLMin > info.YLMax)
            {
                pError = "遗漏范围设置不正确！";
                Nm_YLMax.Focus();
                return false;
            }
            return true;
        }

        private void InitializeComponent()
        {
            this.Lbl_YLRange = new System.Windows.Forms.Label();
            this.Nm_YLMin = new System.Windows.Forms.NumericUpDown();
            this.Lbl_YLTo = new System.Windows.Forms.Label();
            this.Nm_YLMax = new System.Windows.Forms.NumericUpDown();
            ((System.ComponentModel.ISupportInitialize)(this.Nm_YLMin)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Nm_YLMax)).BeginInit();
            this.SuspendLayout();
            SetLabel(this.Lbl_YLRange, "Lbl_YLRange", "遗漏范围：", 6, 30);
            SetNumber(this.Nm_YLMin, "Nm_YLMin", 0, 999, 80, 27);
            this.Nm_YLMin.Value = 5;
            SetLabel(this.Lbl_YLTo, "Lbl_YLTo", "至", 145, 30);
            SetNumber(this.Nm_YLMax, "Nm_YLMax", 0, 999, 165, 27);
            this.Nm_YLMax.Value = 20;
            ((System.ComponentModel.ISupportInitialize)(this.Nm_YLMin)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Nm_YLMax)).EndInit();
            this.Controls.AddRange(new Control[] { this.Lbl_YLRange, this.Nm_YLMin, this.Lbl_YLTo, this.Nm_YLMax });
            this.Hint = "遗漏出号";
            this.Name = "FNYLCHLine";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
