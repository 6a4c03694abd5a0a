/*
 * One row of code buttons, 0 to 9, that the user toggles to pick the codes of a bet. CodeString
 * is the picked codes in order, joined by commas ("1,3,8"); setting it ticks exactly the codes it
 * names. The registry savers in BetCalculator keep a line's choice through CodeString.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace IntelligentPlanning.CustomControls
{
    public class BetCodeLine : UserControl
    {
        /// <summary>
        /// The ten code buttons, index i showing code i.
        /// </summary>
        private List<CheckBox> codeList = new List<CheckBox>();

        public BetCodeLine()
        {
            InitializeComponent();
        }

        public string CodeString
        {
            get
            {
                List<string> result = new List<string>();
                foreach (CheckBox item in codeList)
                {
                    if (item.Checked) result.Add(item.Text);
                }
                return string.Join(",", result);
            }
            set
            {
                List<string> codes = new List<string>(value.Replace("，", ",").Split(','));
                foreach (CheckBox item in codeList)
                {
                    item.Checked = codes.Contains(item.Text);
                }
            }
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            for (int i = 0; i < 10; i++)
            {
                CheckBox item = new CheckBox();
                item.Appearance = System.Windows.Forms.Appearance.Button;
                item.Location = new System.Drawing.Point(i * 28, 0);
                item.Name = "Ckb_Code" + i;
                item.Size = new System.Drawing.Size(26, 26);
                item.Text = i.ToString();
                item.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
                item.UseVisualStyleBackColor = true;
                this.codeList.Add(item);
                this.Controls.Add(item);
            }
            this.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.Name = "BetCodeLine";
            this.Size = new System.Drawing.Size(280, 27);
            this.ResumeLayout(false);
        }
    }
}
