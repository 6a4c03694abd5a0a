/*
 * Edits a 外接计划 scheme (FNWJJH): the text file or http address of the plan another program
 * keeps, one draw a line ("期号 号码" or just "号码", "|" between positions). 浏览 picks a file. The
 * play, multiplier and other shared settings are FNLineBase's.
 */
using System.Windows.Forms;

namespace IntelligentPlanning.CustomControls
{
    public class FNWJJHLine : FNLineBase
    {
        private Label Lbl_WJPath;
        private TextBox Txt_WJPath;
        private CheckBox Ckb_WJBrowse;
        private Label Lbl_WJHint;

        public FNWJJHLine()
        {
            InitializeComponent();
        }

        protected override ConfigurationStatus.FNBase NewValue()
        {
            return new ConfigurationStatus.FNWJJH();
        }

        /// <summary>
        /// Shows the stored path or address as it is; only GetTypeValue trims it.
        /// </summary>
        protected override void SetTypeValue(ConfigurationStatus.FNBase pInfo)
        {
            ConfigurationStatus.FNWJJH info = (ConfigurationStatus.FNWJJH)pInfo;
            Txt_WJPath.Text = info.WJPath;
        }

        /// <summary>
        /// The trimmed text is written into info before the check, so " a.txt " is saved as "a.txt"
        /// and a blank entry is still stored as "" while the method fails with pError set and focus
        /// back in the box.
        /// </summary>
        protected override bool GetTypeValue(ConfigurationStatus.FNBase pInfo, ref string pError)
        {
            ConfigurationStatus.FNWJJH info = (ConfigurationStatus.FNWJJH)pInfo;
            info.WJPath = Txt_WJPath.Text.Trim();
            if (info.WJPath == "")
            {
                pError = "请输入外接计划的文件或网址！";
                Txt_WJPath.Focus();
                return false;
            }
            return true;
        }

        /// <summary>
        /// The dialog starts from whatever is in the box, and the box changes only when BrowseFile
        /// returns true, so otherwise a typed http address stays as it was.
        /// </summary>
        private void Ckb_WJBrowse_Click(object sender, System.EventArgs e)
        {
            string fileName = Txt_WJPath.Text;
            if (AppHelper.BrowseFile(ref fileName, "文本文档(*.txt)|*.txt")) Txt_WJPath.Text = fileName;
        }

        private void InitializeComponent()
        {
            this.Lbl_WJPath = new System.Windows.Forms.Label();
            this.Txt_WJPath = new System.Windows.Forms.TextBox();
            this.Ckb_WJBrowse = new System.Windows.Forms.CheckBox();
            this.Lbl_WJHint = new System.Windows.Forms.Label();
            this.SuspendLayout();
            SetLabel(this.Lbl_WJPath, "Lbl_WJPath", "计划文件或网址：", 6, 30);
            SetBox(this.Txt_WJPath, "Txt_WJPath", "", 6, 52, 240);
            SetToggleButton(this.Ckb_WJBrowse, "Ckb_WJBrowse", "浏览", global::IntelligentPlanning.Properties.Resources.Search, 250, 51);
            this.Ckb_WJBrowse.Size = new System.Drawing.Size(76, 25);
            this.Ckb_WJBrowse.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.Ckb_WJBrowse.Click += new System.EventHandler(this.Ckb_WJBrowse_Click);
            SetLabel(this.Lbl_WJHint, "Lbl_WJHint", "每行一期：期号 号码，或只写号码；各位之间用 | 分开", 6, 85);
            this.Controls.AddRange(new Control[] { this.Lbl_WJPath, this.Txt_WJPath, this.Ckb_WJBrowse, this.Lbl_WJHint });
            this.Hint = "外接计划";
            this.Name = "FNWJJHLine";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
