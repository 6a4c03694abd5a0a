/*
 * Edits a 定码轮换 scheme (FNDMLH): the fixed code groups, one a line, bet in turn, and whether
 * the turn moves on after a hit (中后换) instead of after a miss. The play, multiplier and other
 * shared settings are FNLineBase's.
 */
using System.Windows.Forms;

namespace IntelligentPlanning.CustomControls
{
    public class FNDMLHLine : FNLineBase
    {
        private Label Lbl_DMList;
        private TextBox Txt_DMList;
        private CheckBox Ckb_ZJChange;

        public FNDMLHLine()
        {
            InitializeComponent();
        }

        protected override ConfigurationStatus.FNBase NewValue()
        {
            return new ConfigurationStatus.FNDMLH();
        }

        /// <summary>
        /// Loads the groups and the 中后换 flag from a stored scheme into the editor. The cast assumes
        /// the base passes an FNDMLH.
        /// </summary>
        protected override void SetTypeValue(ConfigurationStatus.FNBase pInfo)
        {
            ConfigurationStatus.FNDMLH info = (ConfigurationStatus.FNDMLH)pInfo;
            SetLines(Txt_DMList, info.DMList);
            Ckb_ZJChange.Checked = info.IsZJChange;
        }

        /// <summary>
        /// Rejects a scheme with no group and puts the focus back in the list. The flag is read
        /// only after the list passes. So on failure, DMList already holds the empty list while
        /// IsZJChange keeps its previous value.
        /// </summary>
        protected override bool GetTypeValue(ConfigurationStatus.FNBase pInfo, ref string pError)
        {
            ConfigurationStatus.FNDMLH info = (ConfigurationStatus.FNDMLH)pInfo;
            info.DMList = GetLines(Txt_DMList);
            if (info.DMList.Count == 0)
            {
                pError = "至少要输入一组定码！";
                Txt_DMList.Focus();
                return false;
            }
            info.IsZJChange = Ckb_ZJChange.Checked;
            return true;
        }

        private void InitializeComponent()
        {
            this.Lbl_DMList = new System.Windows.Forms.Label();
            this.Txt_DMList = new System.Windows.Forms.TextBox();
            this.Ckb_ZJChange = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            SetLabel(this.Lbl_DMList, "Lbl_DMList", "定码（每行一组，挂后换下一组）：", 6, 30);
            SetListBox(this.Txt_DMList, "Txt_DMList", 6, 52, 320, 200);
            SetBox(this.Ckb_ZJChange, "Ckb_ZJChange", "中后换下一组", 6, 260, 120);
            this.Controls.AddRange(new Control[] { this.Lbl_DMList, this.Txt_DMList, this.Ckb_ZJChange });
            this.Hint = "定码轮换";
            this.Name = "FNDMLHLine";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
