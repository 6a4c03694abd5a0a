/*
 * Edits a 足迹出号 scheme (FNZJCH): how many latest draws' numbers at each bet position are bet
 * (足迹期数). The play, multiplier and other shared settings are FNLineBase's.
 */
using System.Windows.Forms;

namespace IntelligentPlanning.CustomControls
{
    /// <summary>
    /// Like FNSJCHLine it carries a single number, here the 足迹期数, in Nm_ZJQS.
    /// </summary>
    public class FNZJCHLine : FNLineBase
    {
        private Label Lbl_ZJQS;
        private NumericUpDown Nm_ZJQS;

        public FNZJCHLine()
        {
            InitializeComponent();
        }

        protected override ConfigurationStatus.FNBase NewValue()
        {
            return new ConfigurationStatus.FNZJCH();
        }

        /// <summary>
        /// The cast fails for any scheme but the FNZJCH from NewValue, and a saved count outside
        /// the spinner's limits makes NumericUpDown throw.
        /// </summary>
        protected override void SetTypeValue(ConfigurationStatus.FNBase pInfo)
        {
            ConfigurationStatus.FNZJCH info = (ConfigurationStatus.FNZJCH)pInfo;
            Nm_ZJQS.Value = info.ZJQS;
        }

        /// <summary>
        /// No check beyond the spinner's own limits, so this never reports an error and pError
        /// stays unchanged.
        /// </summary>
        protected override bool GetTypeValue(ConfigurationStatus.FNBase pInfo, ref string pError)
        {
            ConfigurationStatus.FNZJCH info = (ConfigurationStatus.FNZJCH)pInfo;
            info.ZJQS = System.Convert.ToInt32(Nm_ZJQS.Value);
            return true;
        }

        private void InitializeComponent()
        {
            this.Lbl_ZJQS = new System.Windows.Forms.Label();
            this.Nm_ZJQS = new System.Windows.Forms.NumericUpDown();
            ((System.ComponentModel.ISupportInitialize)(this.Nm_ZJQS)).BeginInit();
            this.SuspendLayout();
            SetLabel(this.Lbl_ZJQS, "Lbl_ZJQS", "足迹期数：", 6, 30);
            SetNumber(this.Nm_ZJQS, "Nm_ZJQS", 1, 100, 80, 27);
            this.Nm_ZJQS.Value = 3;
            ((System.ComponentModel.ISupportInitialize)(this.Nm_ZJQS)).EndInit();
            this.Controls.AddRange(new Control[] { this.Lbl_ZJQS, this.Nm_ZJQS });
            this.Hint = "足迹出号";
            this.Name = "FNZJCHLine";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
