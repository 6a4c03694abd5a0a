/*
 * Edits a 龙虎开某投某 scheme (FNLHKMTM): the two positions compared (龙 when the first is larger,
 * 虎 when smaller, 和 when equal) and the list "龙=…", "虎=…", "和=…", one a line, naming what to bet
 * after each result. The play, multiplier and other shared settings are FNLineBase's.
 */
using System.Windows.Forms;

namespace IntelligentPlanning.CustomControls
{
    /// <summary>
    /// Differs from FNKMTMLine only in holding two positions and checking that they differ before
    /// the list is read.
    /// </summary>
    public class FNLHKMTMLine : FNLineBase
    {
        private Label Lbl_LHWZ;
        private NumericUpDown Nm_LHWZ1;
        private Label Lbl_LHVS;
        private NumericUpDown Nm_LHWZ2;
        private Label Lbl_KMTMList;
        private TextBox Txt_KMTMList;

        public FNLHKMTMLine()
        {
            InitializeComponent();
        }

        protected override ConfigurationStatus.FNBase NewValue()
        {
            return new ConfigurationStatus.FNLHKMTM();
        }

        protected override void SetTypeValue(ConfigurationStatus.FNBase pInfo)
        {
            ConfigurationStatus.FNLHKMTM info = (ConfigurationStatus.FNLHKMTM)pInfo;
            // Both boxes hold 1..10, so a saved position outside that range throws
            // ArgumentOutOfRangeException.
            Nm_LHWZ1.Value = info.LHWZ1;
            Nm_LHWZ2.Value = info.LHWZ2;
            SetLines(Txt_KMTMList, info.KMTMList);
        }

        protected override bool GetTypeValue(ConfigurationStatus.FNBase pInfo, ref string pError)
        {
            ConfigurationStatus.FNLHKMTM info = (ConfigurationStatus.FNLHKMTM)pInfo;
            info.LHWZ1 = System.Convert.ToInt32(Nm_LHWZ1.Value);
            info.LHWZ2 = System.Convert.ToInt32(Nm_LHWZ2.Value);
            // Equal positions are rejected before the list is checked, so with positions 3 and 3
            // and an empty list only the position message is shown, with focus on the second box.
            if (info.LHWZ1 == info.LHWZ2)
            {
                pError = "龙虎的两个位置不能相同！";
                Nm_LHWZ2.Focus();
                return false;
            }
            // Same pair rule as FNKMTMLine: at least one line must have text before '=', as in
            // "龙=13579".
            info.KMTMList = GetPairLines(Txt_KMTMList, "至少要输入一组龙虎开某投某！", ref pError);
            return info.KMTMList != null;
        }

        /// <summary>
        /// The second box is set to 5 so that a fresh editor does not start with both positions
        /// equal, which GetTypeValue would reject.
        /// </summary>
        private void InitializeComponent()
        {
            this.Lbl_LHWZ = new System.Windows.Forms.Label();
            this.Nm_LHWZ1 = new System.Windows.Forms.NumericUpDown();
            this.Lbl_LHVS = new System.Windows.Forms.Label();
            this.Nm_LHWZ2 = new System.Windows.Forms.NumericUpDown();
            this.Lbl_KMTMList = new System.Windows.Forms.Label();
            this.Txt_KMTMList = new System.Windows.Forms.TextBox();
            ((System.ComponentModel.ISupportInitialize)(this.Nm_LHWZ1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Nm_LHWZ2)).BeginInit();
            this.SuspendLayout();
            SetLabel(this.Lbl_LHWZ, "Lbl_LHWZ", "龙虎位置：", 6, 30);
            SetNumber(this.Nm_LHWZ1, "Nm_LHWZ1", 1, 10, 80, 27);
            SetLabel(this.Lbl_LHVS, "Lbl_LHVS", "对", 145, 30);
            SetNumber(this.Nm_LHWZ2, "Nm_LHWZ2", 1, 10, 165, 27);
            this.Nm_LHWZ2.Value = 5;
            SetLabel(this.Lbl_KMTMList, "Lbl_KMTMList", "开=投（龙=、虎=、和=，每行一组）：", 6, 60);
            SetListBox(this.Txt_KMTMList, "Txt_KMTMList", 6, 82, 320, 200);
            ((System.ComponentModel.ISupportInitialize)(this.Nm_LHWZ1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Nm_LHWZ2)).EndInit();
            this.Controls.AddRange(new Control[] { this.Lbl_LHWZ, this.Nm_LHWZ1, this.Lbl_LHVS, this.Nm_LHWZ2, this.Lbl_KMTMList, this.Txt_KMTMList });
            this.Hint = "龙虎开某投某";
            this.Name = "FNLHKMTMLine";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
