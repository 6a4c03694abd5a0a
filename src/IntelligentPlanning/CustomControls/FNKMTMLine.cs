/*
 * Edits a 开某投某 scheme (FNKMTM): the position watched (第几位, 1-based) and the "开=投" list, one
 * pair a line ("3=1357": after a 3 opens there, bet 1, 3, 5 and 7). The play, multiplier and other
 * shared settings are FNLineBase's.
 */
using System.Windows.Forms;

namespace IntelligentPlanning.CustomControls
{
    /// <summary>
    /// Holds no state beyond its four controls; FNLineBase calls NewValue, SetTypeValue and
    /// GetTypeValue from its SetControlValue and GetControlValue.
    /// </summary>
    public class FNKMTMLine : FNLineBase
    {
        private Label Lbl_KMWZ;
        private NumericUpDown Nm_KMWZ;
        private Label Lbl_KMTMList;
        private TextBox Txt_KMTMList;

        public FNKMTMLine()
        {
            InitializeComponent();
        }

        protected override ConfigurationStatus.FNBase NewValue()
        {
            return new ConfigurationStatus.FNKMTM();
        }

        protected override void SetTypeValue(ConfigurationStatus.FNBase pInfo)
        {
            ConfigurationStatus.FNKMTM info = (ConfigurationStatus.FNKMTM)pInfo;
            // Nm_KMWZ holds 1..10, so a saved KMWZ outside that range makes the NumericUpDown
            // throw ArgumentOutOfRangeException here.
            Nm_KMWZ.Value = info.KMWZ;
            SetLines(Txt_KMTMList, info.KMTMList);
        }

        protected override bool GetTypeValue(ConfigurationStatus.FNBase pInfo, ref string pError)
        {
            ConfigurationStatus.FNKMTM info = (ConfigurationStatus.FNKMTM)pInfo;
            info.KMWZ = System.Convert.ToInt32(Nm_KMWZ.Value);
            // Needs one line with text before an '=': "3=1357" passes, but a box holding only
            // "=1357" yields null. KMWZ is already written by then, yet GetControlValue returns
            // null and the object is dropped.
            info.KMTMList = GetPairLines(Txt_KMTMList, "至少要输入一组开某投某！", ref pError);
            return info.KMTMList != null;
        }

        private void InitializeComponent()
        {
            this.Lbl_KMWZ = new System.Windows.Forms.Label();
            this.Nm_KMWZ = new System.Windows.Forms.NumericUpDown();
            this.Lbl_KMTMList = new System.Windows.Forms.Label();
            this.Txt_KMTMList = new System.Windows.Forms.TextBox();
            ((System.ComponentModel.ISupportInitialize)(this.Nm_KMWZ)).BeginInit();
            this.SuspendLayout();
            SetLabel(this.Lbl_KMWZ, "Lbl_KMWZ", "开某位置：", 6, 30);
            SetNumber(this.Nm_KMWZ, "Nm_KMWZ", 1, 10, 80, 27);
            SetLabel(this.Lbl_KMTMList, "Lbl_KMTMList", "开=投（每行一组，如 3=1357）：", 6, 60);
            SetListBox(this.Txt_KMTMList, "Txt_KMTMList", 6, 82, 320, 200);
            ((System.ComponentModel.ISupportInitialize)(this.Nm_KMWZ)).EndInit();
            this.Controls.AddRange(new Control[] { this.Lbl_KMWZ, this.Nm_KMWZ, this.Lbl_KMTMList, this.Txt_KMTMList });
            this.Hint = "开某投某";
            this.Name = "FNKMTMLine";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
