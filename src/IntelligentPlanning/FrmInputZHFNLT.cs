/*
 * The dialog FNZHFNLTLine opens to add or change one group of a rotating combination: its 局数
 * (ID), the member schemes, 中几=中 (how many members must hit for the group to count as a hit,
 * e.g. "2" or "1-3"; empty means all) and the group to go to after a hit (中后) or a miss (挂后).
 * Offered schemes are the saved non-combination ones not used by another group. On 确定 a new
 * ZHFNLT built from the inputs is left in the static OutValue and the dialog closes with
 * DialogResult.OK; the object passed in is not changed.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using IntelligentPlanning.CustomControls;

namespace IntelligentPlanning
{
    public class FrmInputZHFNLT : ExForm
    {
        /// <summary>
        /// The group built by the last dialog closed with 确定.
        /// </summary>
        public static ConfigurationStatus.ZHFNLT OutValue;
        /// <summary>
        /// IDs already taken when adding; null when editing, where the ID cannot change.
        /// </summary>
        private List<int> idList;
        private ConfigurationStatus.ZHFNLT inValue;
        #region VS代码
        private NumericUpDown Nm_ID;
        private CheckedListBox Clb_FN;
        private NumTextBox Txt_ZJ;
        private NumericUpDown Nm_YesAfter;
        private NumericUpDown Nm_NoAfter;
        private void InitializeComponent()
        {
            this.Nm_ID = new System.Windows.Forms.NumericUpDown();
            this.Clb_FN = new System.Windows.Forms.CheckedListBox();
            this.Txt_ZJ = new IntelligentPlanning.CustomControls.NumTextBox();
            this.Nm_YesAfter = new System.Windows.Forms.NumericUpDown();
            this.Nm_NoAfter = new System.Windows.Forms.NumericUpDown();
            ((System.ComponentModel.ISupportInitialize)(this.Nm_ID)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Nm_YesAfter)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Nm_NoAfter)).BeginInit();
            base.SuspendLayout();
            this.AutoScaleDimensions = new System.Drawing.SizeF(96f, 96f);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            base.ClientSize = new System.Drawing.Size(300, 310);
            this.AddLabel(this, "局数：", 10, 15);
            this.Nm_ID.Location = new System.Drawing.Point(80, 12);
            this.Nm_ID.Minimum = 1;
            this.Nm_ID.Name = "Nm_ID";
            this.Nm_ID.Size = new System.Drawing.Size(60, 23);
            this.AddLabel(this, "方案：", 10, 45);
            this.Clb_FN.CheckOnClick = true;
            this.Clb_FN.Location = new System.Drawing.Point(80, 45);
            this.Clb_FN.Name = "Clb_FN";
            this.Clb_FN.Size = new System.Drawing.Size(200, 150);
            this.AddLabel(this, "中几=中：", 10, 208);
            this.Txt_ZJ.IsIntNum = true;
            this.Txt_ZJ.Location = new System.Drawing.Point(80, 205);
            this.Txt_ZJ.Name = "Txt_ZJ";
            this.Txt_ZJ.Size = new System.Drawing.Size(200, 23);
            this.Txt_ZJ.SkipChar = ",-";
            this.AddLabel(this, "中后→局：", 10, 240);
            this.Nm_YesAfter.Location = new System.Drawing.Point(80, 237);
            this.Nm_YesAfter.Minimum = 1;
            this.Nm_YesAfter.Name = "Nm_YesAfter";
            this.Nm_YesAfter.Size = new System.Drawing.Size(60, 23);
            this.AddLabel(this, "挂后→局：", 150, 240);
            this.Nm_NoAfter.Location = new System.Drawing.Point(220, 237);
            this.Nm_NoAfter.Minimum = 1;
            this.Nm_NoAfter.Name = "Nm_NoAfter";
            this.Nm_NoAfter.Size = new System.Drawing.Size(60, 23);
            base.Controls.AddRange(new Control[] { this.Nm_ID, this.Clb_FN, this.Txt_ZJ, this.Nm_YesAfter, this.Nm_NoAfter });
            this.AddBottom(new EventHandler(this.Ckb_Ok_Click), DialogResult.Cancel);
            base.Name = "FrmInputZHFNLT";
            base.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            ((System.ComponentModel.ISupportInitialize)(this.Nm_ID)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Nm_YesAfter)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Nm_NoAfter)).EndInit();
            base.ResumeLayout(false);
            base.PerformLayout();
        }
        #endregion
        /// <summary>
        /// pFNList holds the member names of every group, this one included; pIDList the IDs
        /// already taken when adding, or null when editing.
        /// </summary>
        public FrmInputZHFNLT(ConfigurationStatus.ZHFNLT pValue, bool pIsAdd, List<string> pFNList, List<int> pIDList)
        {
            InitializeComponent();
            this.Text = pIsAdd ? "添加方案组" : "修改方案组";
            inValue = pValue;
            idList = pIDList;
            Nm_ID.Value = pValue.ID;
            Nm_ID.Enabled = pIDList != null;
            List<string> skipList = new List<string>(pFNList);
            skipList.RemoveAll(pValue.FNList.Contains);
            foreach (string item in FrmInputFN.GetSingleFNList(skipList))
            {
                Clb_FN.Items.Add(item, pValue.FNList.Contains(item));
            }
            Txt_ZJ.Text = pValue.ZJ;
            Nm_YesAfter.Value = Math.Max(1, pValue.YesAfter);
            Nm_NoAfter.Value = Math.Max(1, pValue.NoAfter);
        }
        private void Ckb_Ok_Click(object sender, EventArgs e)
        {
            string error = "";
            int id = Convert.ToInt32(Nm_ID.Value);
            if (Clb_FN.CheckedItems.Count == 0) error = "至少要选择一个方案！";
            else if (idList != null && idList.Contains(id)) error = string.Format("局数【{0}】已存在！", id);
            if (error != "")
            {
                BetCalculator.ShowMessageBox(error, true, MessageBoxIcon.Asterisk, "");
                return;
            }
            ConfigurationStatus.ZHFNLT result = new ConfigurationStatus.ZHFNLT(inValue);
            result.ID = id;
            result.FNList = new List<string>();
            foreach (object item in Clb_FN.CheckedItems)
            {
                result.FNList.Add(item.ToString());
            }
            result.ZJ = Txt_ZJ.Text;
            result.YesAfter = Convert.ToInt32(Nm_YesAfter.Value);
            result.NoAfter = Convert.ToInt32(Nm_NoAfter.Value);
            OutValue = result;
            base.DialogResult = DialogResult.OK;
        }
    }
}
