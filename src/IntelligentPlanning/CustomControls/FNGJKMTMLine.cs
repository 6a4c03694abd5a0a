/*
 * Edits a 高级开某投某 scheme (FNGJKMTM): the positions watched ("1,2"), how many latest draws are
 * read there (期数), and the "开=投" list, one pair a line ("12=579": when a 1 and a 2 were both
 * opened there, bet 5, 7 and 9). The play, multiplier and other shared settings are FNLineBase's.
 */
using System.Windows.Forms;

namespace IntelligentPlanning.CustomControls
{
    public class FNGJKMTMLine : FNLineBase
    {
        private Label Lbl_KMWZ;
        private NumTextBox Txt_KMWZ;
        private Label Lbl_KMQS;
        private NumericUpDown Nm_KMQS;
        private Label Lbl_KMTMList;
        private TextBox Txt_KMTMList;

        public FNGJKMTMLine()
        {
            InitializeComponent();
        }

        protected override ConfigurationStatus.FNBase NewValue()
        {
            return new ConfigurationStatus.FNGJKMTM();
        }

        /// <summary>
        /// Fills the positions, draw count and pair list from the stored scheme. The positions are
        /// comma-joined, the form GetTypeValue splits back.
        /// </summary>
        protected override void SetTypeValue(ConfigurationStatus.FNBase pInfo)
        {
            ConfigurationStatus.FNGJKMTM info = (ConfigurationStatus.FNGJKMTM)pInfo;
            Txt_KMWZ.Text = AppHelper.JoinInts(info.KMWZList, ",");
            Nm_KMQS.Value = info.KMQS;
            SetLines(Txt_KMTMList, info.KMTMList);
        }

        /// <summary>
        /// Checks run in screen order: positions first, failing with the focus on their box, then
        /// the 期数 value, then the pair list. The pair list's result alone decides success once
        /// positions exist.
        /// </summary>
        protected override bool GetTypeValue(ConfigurationStatus.FNBase pInfo, ref string pError)
        {
            ConfigurationStatus.FNGJKMTM info = (ConfigurationStatus.FNGJKMTM)pInfo;
            info.KMWZList = AppHelper.SplitToIntList(Txt_KMWZ.Text, ",");
            if (info.KMWZList.Count == 0)
            {
                pError = "至少要选择一个开某位置！";
                Txt_KMWZ.Focus();
                return false;
            }
            info.KMQS = System.Convert.ToInt32(Nm_KMQS.Value);
            // KMWZList and KMQS are already written to info when the pair list fails, so a false
            // return can leave info partly updated.
            info.KMTMList = GetPairLines(Txt_KMTMList, "至少要输入一组开某投某！", ref pError);
            return info.KMTMList != null;
        }

        /// <summary>
        /// As in the 固定取码 editor, the position box is an integer box with a comma as SkipChar, so a
        /// list like "1,2" can be typed.
        /// </summary>
        private void InitializeComponent()
        {
            this.Lbl_KMWZ = new System.Windows.Forms.Label();
            this.Txt_KMWZ = new IntelligentPlanning.CustomControls.NumTextBox();
            this.Lbl_KMQS = new System.Windows.Forms.Label();
            this.Nm_KMQS = new System.Windows.Forms.NumericUpDown();
            this.Lbl_KMTMList = new System.Windows.Forms.Label();
            this.Txt_KMTMList = new System.Windows.Forms.TextBox();
            ((System.ComponentModel.ISupportInitialize)(this.Nm_KMQS)).BeginInit();
            this.SuspendLayout();
            SetLabel(this.Lbl_KMWZ, "Lbl_KMWZ", "开某位置：", 6, 30);
            SetBox(this.Txt_KMWZ, "Txt_KMWZ", "1", 80, 27, 100);
            this.Txt_KMWZ.IsIntNum = true;
            this.Txt_KMWZ.SkipChar = ",";
            SetLabel(this.Lbl_KMQS, "Lbl_KMQS", "期数：", 190, 30);
            SetNumber(this.Nm_KMQS, "Nm_KMQS", 1, 100, 235, 27);
            SetLabel(this.Lbl_KMTMList, "Lbl_KMTMList", "开=投（每行一组，如 12=579）：", 6, 60);
            SetListBox(this.Txt_KMTMList, "Txt_KMTMList", 6, 82, 320, 200);
            ((System.ComponentModel.ISupportInitialize)(this.Nm_KMQS)).EndInit();
            this.Controls.AddRange(new Control[] { this.Lbl_KMWZ, this.Txt_KMWZ, this.Lbl_KMQS, this.Nm_KMQS, this.Lbl_KMTMList, this.Txt_KMTMList });
            this.Hint = "高级开某投某";
            this.Name = "FNGJKMTMLine";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
