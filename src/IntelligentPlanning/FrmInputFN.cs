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
    public class FrmInputFN : Form
    {
        /// <summary>
        /// The name picked by the last dialog closed with 确定.
        /// </summary>
        public static string OutValue = "";
        #region VS代码
        private Panel Pnl_Bottom;
        private CheckBox Ckb_Cancel;
        private CheckBox Ckb_Ok;
        private Label Lbl_FN;
        private ComboBox Cbb_FN;
        private void InitializeComponent()
        {
            this.Lbl_FN = new System.Windows.Forms.Label();
            this.Cbb_FN = new System.Windows.Forms.ComboBox();
            this.Pnl_Bottom = new System.Windows.Forms.Panel();
            this.Ckb_Ok = new System.Windows.Forms.CheckBox();
            this.Ckb_Cancel = new System.Windows.Forms.CheckBox();
            this.Pnl_Bottom.SuspendLayout();
            base.SuspendLayout();
            this.Lbl_FN.AutoSize = true;
            this.Lbl_FN.Location = new System.Drawing.Point(10, 18);
            this.Lbl_FN.Name = "Lbl_FN";
            this.Lbl_FN.Size = new System.Drawing.Size(44, 17);
            this.Lbl_FN.Text = "方案：";
            this.Cbb_FN.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.Cbb_FN.Location = new System.Drawing.Point(60, 15);
            this.Cbb_FN.Name = "Cbb_FN";
            this.Cbb_FN.Size = new System.Drawing.Size(220, 25);
            this.Pnl_Bottom.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Pnl_Bottom.Controls.Add(this.Ckb_Cancel);
            this.Pnl_Bottom.Controls.Add(this.Ckb_Ok);
            this.Pnl_Bottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.Pnl_Bottom.Name = "Pnl_Bottom";
            this.Pnl_Bottom.Size = new System.Drawing.Size(300, 35);
            InitOkCancel(this.Ckb_Ok, this.Ckb_Cancel, 300);
            this.Ckb_Ok.Click += new System.EventHandler(this.Ckb_Ok_Click);
            this.AutoScaleDimensions = new System.Drawing.SizeF(96f, 96f);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            base.ClientSize = new System.Drawing.Size(300, 90);
            base.Controls.Add(this.Lbl_FN);
            base.Controls.Add(this.Cbb_FN);
            base.Controls.Add(this.Pnl_Bottom);
            this.Font = new System.Drawing.Font("微软雅黑", 9F);
            base.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            base.MaximizeBox = base.MinimizeBox = false;
            base.Name = "FrmInputFN";
            base.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Pnl_Bottom.ResumeLayout(false);
            base.ResumeLayout(false);
            base.PerformLayout();
        }
        /// <summary>
        /// Lays out the image buttons 确定 and 取消 at the right of a bottom panel pWidth wide; 取消
        /// closes the dialog with DialogResult.Cancel. FrmInputZHFNLT shares it.
        /// </summary>
        internal static void InitOkCancel(CheckBox pOk, CheckBox pCancel, int pWidth)
        {
            foreach (CheckBox item in new CheckBox[] { pOk, pCancel })
            {
                item.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
                item.Appearance = System.Windows.Forms.Appearance.Button;
                item.AutoCheck = false;
                item.FlatAppearance.BorderSize = 0;
                item.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
                item.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
                item.Size = new System.Drawing.Size(60, 25);
                item.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
                item.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
                item.UseVisualStyleBackColor = true;
            }
            pOk.Image = global::IntelligentPlanning.Properties.Resources.OkRound;
            pOk.Location = new System.Drawing.Point(pWidth - 135, 3);
            pOk.Name = "Ckb_Ok";
            pOk.Text = "确定";
            pCancel.Image = global::IntelligentPlanning.Properties.Resources.CancelRound;
            pCancel.Location = new System.Drawing.Point(pWidth - 69, 3);
            pCancel.Name = "Ckb_Cancel";
            pCancel.Text = "取消";
            pCancel.Click += delegate { ((Form)pCancel.FindForm()).DialogResult = DialogResult.Cancel; };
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
