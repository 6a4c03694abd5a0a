/*
 * Edits a 超级开某投某 scheme (FNCJKMTM): one "开=投" list, one pair a line, that every bet
 * position applies to the number it opened itself. The play, multiplier and other shared settings
 * are FNLineBase's.
 */
using System.Windows.Forms;

namespace IntelligentPlanning.CustomControls
{
    public class FNCJKMTMLine : FNLineBase
    {
        private Label Lbl_KMTMList;
        private TextBox Txt_KMTMList;

        public FNCJKMTMLine()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Gives the base a fresh FNCJKMTM to fill. SetTypeValue and GetTypeValue both cast their
        /// argument to this type, so a value of any other FN type would fail the cast.
        /// </summary>
        protected override ConfigurationStatus.FNBase NewValue()
        {
            return new ConfigurationStatus.FNCJKMTM();
        }

        protected override void SetTypeValue(ConfigurationStatus.FNBase pInfo)
        {
            ConfigurationStatus.FNCJKMTM info = (ConfigurationStatus.FNCJKMTM)pInfo;
            SetLines(Txt_KMTMList, info.KMTMList);
        }

        /// <summary>
        /// Success depends only on whether GetPairLines returns a list. On null, KMTMList is left
        /// null and false is returned.
        /// </summary>
        protected override bool GetTypeValue(ConfigurationStatus.FNBase pInfo, ref string pError)
        {
            ConfigurationStatus.FNCJKMTM info = (ConfigurationStatus.FNCJKMTM)pInfo;
            info.KMTMList = GetPairLines(Txt_KMTMList, "至少要输入一组开某投某！", ref pError);
            return info.KMTMList != null;
        }

        private void InitializeComponent()
        {
            this.Lbl_KMTMList = new System.Windows.Forms.Label();
            this.Txt_KMTMList = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            SetLabel(this.Lbl_KMTMList, "Lbl_KMTMList", "开=投（各位按本位开出的号，每行一组）：", 6, 30);
            SetListBox(this.Txt_KMTMList, "Txt_KMTMList", 6, 52, 320, 230);
            this.Controls.AddRange(new Control[] { this.Lbl_KMTMList, this.Txt_KMTMList });
            this.Hint = "超级开某投某";
            this.Name = "FNCJKMTMLine";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
