/*
 * Edits a 随机出号 scheme (FNSJCH): how many different numbers are drawn at random for each bet
 * position. The play, multiplier and other shared settings are FNLineBase's.
 */
using System.Windows.Forms;

namespace IntelligentPlanning.CustomControls
{
    /// <summary>
    /// Carries one setting beyond the base's shared ones: the per-position random count, held in
    /// Nm_SJCount.
    /// </summary>
    public class FNSJCHLine : FNLineBase
    {
        private Label Lbl_SJCount;
        private NumericUpDown Nm_SJCount;

        public FNSJCHLine()
        {
            InitializeComponent();
        }

        protected override ConfigurationStatus.FNBase NewValue()
        {
            return new ConfigurationStatus.FNSJCH();
        }

        /// <summary>
        /// The cast assumes pInfo is the FNSJCH that NewValue creates, and a saved count outside
        /// the spinner's Minimum and Maximum makes NumericUpDown throw.
        /// </summary>
        protected override void SetTypeValue(ConfigurationStatus.FNBase pInfo)
        {
            ConfigurationStatus.FNSJCH info = (ConfigurationStatus.FNSJCH)pInfo;
            Nm_SJCount.Value = info.SJCount;
        }

        /// <summary>
        /// The spinner's own limits are the only check, so this always succeeds and leaves pError
        /// untouched.
        /// </summary>
        protected override bool GetTypeValue(ConfigurationStatus.FNBase pInfo, ref string pError)
        {
            ConfigurationStatus.FNSJCH info = (ConfigurationStatus.FNSJCH)pInfo;
            info.SJCount = System.Convert.ToInt32(Nm_SJCount.Value);
            return true;
        }

        private void InitializeComponent()
        {
            this.Lbl_SJCount = new System.Windows.Forms.Label();
            this.Nm_SJCount = new System.Windows.Forms.NumericUpDown();
            ((System.ComponentModel.ISupportInitialize)(this.Nm_SJCount)).BeginInit();
            this.SuspendLayout();
            SetLabel(this.Lbl_SJCount, "Lbl_SJCount", "每位随机个数：", 6, 30);
            SetNumber(this.Nm_SJCount, "Nm_SJCount", 1, 20, 100, 27);
            this.Nm_SJCount.Value = 5;
            ((System.ComponentModel.ISupportInitialize)(this.Nm_SJCount)).EndInit();
            this.Controls.AddRange(new Control[] { this.Lbl_SJCount, this.Nm_SJCount });
            this.Hint = "随机出号";
            this.Name = "FNSJCHLine";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
