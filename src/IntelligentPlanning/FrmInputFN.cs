/*
 * The dialog a combination editor opens to add or change one member scheme. It lists the saved
 * schemes that are not combinations themselves and not yet in the caller's list, and on 确定
 * leaves the chosen name in the static OutValue and closes with DialogResult.OK. Cancel closes
 * with DialogResult.Cancel and leaves OutValue as it was.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace IntelligentPlanning
{
    public class FrmInputFN : ExForm
    {
        /// <summary>
        /// The name picked by the last dialog closed with 确定.
        /// </summary>
        public static string OutValue = "";
        #region VS代码
        private ComboBox Cbb_FN;
        private void InitializeComponent()
        {
            this.Cbb_FN = new System.Windows.Forms.ComboBox();
            base.SuspendLayout();
            this.AutoScaleDimensions = new System.Drawing.SizeF(96f, 96f);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            base.ClientSize = new System.Drawing.Size(300, 90);
            this.AddLabel(this, "方案：", 10, 18);
            this.Cbb_FN.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.Cbb_FN.Location = new System.Drawing.Point(60, 15);
            this.Cbb_FN.Name = "Cbb_FN";
            this.Cbb_FN.Size = new System.Drawing.Size(220, 25);
            base.Controls.Add(this.Cbb_FN);
            this.AddBottom(new EventHandler(this.Ckb_Ok_Click), DialogResult.Cancel);
            base.Name = "FrmInputFN";
            base.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            base.ResumeLayout(false);
            base.PerformLayout();
        }
        #endregion
        /// <summary>
        /// pFNList holds the names already in the caller's list; they are not offered again.
        /// pIsAdd only chooses the title.
        /// </summary>
        public FrmInputFN(List<string> pFNList, bool pIsAdd)
        {
            InitializeComponent();
            this.Text = pIsAdd ? "添加方案" : "修改方案";
            foreach (string item in GetSingleFNList(pFNList))
            {
                Cbb_FN.Items.Add(item);
            }
            if (Cbb_FN.Items.Count > 0) Cbb_FN.SelectedIndex = 0;
        }
        /// <summary>
        /// The saved schemes a combination may hold: every one that is not a combination itself,
        /// less the names in pSkipList.
        /// </summary>
        internal static List<string> GetSingleFNList(List<string> pSkipList)
        {
            List<string> result = new List<string>();
            foreach (KeyValuePair<string, ConfigurationStatus.Scheme> item in AppState.AccountData.SchemeDic)
            {
                if (!item.Value.IsCombination && !pSkipList.Contains(item.Key)) result.Add(item.Key);
            }
            return result;
        }
        private void Ckb_Ok_Click(object sender, EventArgs e)
        {
            if (Cbb_FN.Text == "")
            {
                BetCalculator.ShowMessageBox("请选择一个方案！", true, MessageBoxIcon.Asterisk, "");
                return;
            }
            OutValue = Cbb_FN.Text;
            base.DialogResult = DialogResult.OK;
        }
    }
}
