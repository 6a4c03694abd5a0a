/*
 * Edits a 固定取码 scheme (FNGDQM): the fixed positions ("1,3") whose numbers in the latest
 * 取码期数 draws are bet at every bet position. The play, multiplier and other shared settings are
 * FNLineBase's.
 */
using System.Windows.Forms;

namespace IntelligentPlanning.CustomControls
{
    public class FNGDQMLine : FNLineBase
    {
        private Label Lbl_QMWZ;
        private NumTextBox Txt_QMWZ;
        private Label Lbl_QMQS;
        private NumericUpDown Nm_QMQS;

        public FNGDQMLine()
        {
            InitializeComponent();
        }

        protected override ConfigurationStatus.FNBase NewValue()
        {
            return new ConfigurationStatus.FNGDQM();
        }

        /// <summary>
        /// Shows the position list as one comma-joined line, using the same separator GetTypeValue
        /// splits on. For example, positions 1 and 3 show as "1,3" and read back as the same list.
        /// </summary>
        protected override void SetTypeValue(ConfigurationStatus.FNBase pInfo)
        {
            ConfigurationStatus.FNGDQM info = (ConfigurationStatus.FNGDQM)pInfo;
            Txt_QMWZ.Text = AppHelper.JoinInts(info.QMWZList, ",");
            Nm_QMQS.Value = info.QMQS;
        }

        /// <summary>
        /// A text that splits into no positions fails with the focus on the box. QMQS is copied
        /// from the spinner only once at least one position exists, so a failed read leaves the old
        /// QMQS.
        /// </summary>
        protected override bool GetTypeValue(ConfigurationStatus.FNBase pInfo, ref string pError)
        {
            ConfigurationStatus.FNGDQM info = (ConfigurationStatus.FNGDQM)pInfo;
            info.QMWZList = AppHelper.SplitToIntList(Txt_QMWZ.Text, ",");
            if (info.QMWZList.Count == 0)
            {
                pError = "至少要选择一个取码位置！";
                Txt_QMWZ.Focus();
                return false;
            }
            info.QMQS = System.Convert.ToInt32(Nm_QMQS.Value);
            return true;
        }

        /// <summary>
        /// The position box is set up as an integer box with a comma as SkipChar, matching the
        /// comma list GetTypeValue splits.
        /// </summary>
        private void InitializeComponent()
        {
            this.Lbl_QMWZ = new System.Windows.Forms.Label();
            this.Txt_QMWZ = new IntelligentPlanning.CustomControls.NumTextBox();
            this.Lbl_QMQS = new System.Windows.Forms.Label();
            this.Nm_QMQS = new System.Windows.Forms.NumericUpDown();
            ((System.ComponentModel.ISupportInitialize)(this.Nm_QMQS)).BeginInit();
            this.SuspendLayout();
            SetLabel(this.Lbl_QMWZ, "Lbl_QMWZ", "取码位置：", 6, 30);
            SetBox(this.Txt_QMWZ, "Txt_QMWZ", "1", 80, 27, 100);
            this.Txt_QMWZ.IsIntNum = true;
            this.Txt_QMWZ.SkipChar = ",";
            SetLabel(this.Lbl_QMQS, "Lbl_QMQS", "取码期数：", 6, 60);
            SetNumber(this.Nm_QMQS, "Nm_QMQS", 1, 100, 80, 57);
            ((System.ComponentModel.ISupportInitialize)(this.Nm_QMQS)).EndInit();
            this.Controls.AddRange(new Control[] { this.Lbl_QMWZ, this.Txt_QMWZ, this.Lbl_QMQS, this.Nm_QMQS });
            this.Hint = "固定取码";
            this.Name = "FNGDQMLine";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
