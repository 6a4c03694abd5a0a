/*
 * The common body of the filter panels Shrink1, Shrink7, Shrink12, Shrink14, Shrink15 and Shrink16,
 * which differ only in their title, size and box labels. InitializePanel lays the panel out as the
 * designer lays out Shrink8: a titled group box filling the control, the range boxes in rows, and
 * the 全/清 buttons in the bottom right corner. Load styles the buttons and restores the ticks from
 * the registry key of the control's Name; SaveControlInfoByReg writes them back to the same key.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace IntelligentPlanning.CustomControls
{
    public class ShrinkBase : UserControl
    {
        public List<CheckBox> RangeList = new List<CheckBox>();

        protected GroupBox Grp_Main;

        protected CheckBox Ckb_Select;

        protected CheckBox Ckb_UnSelect;

        private string registryPath = "";

        private List<Control> controlList;

        /// <summary>
        /// Box i goes to column i % columns and row i / columns, starting at (left, 22) with a
        /// pitch of cellWidth by up to 27 pixels, less where the rows must fit above the buttons.
        /// </summary>
        protected void InitializePanel(string name, string title, Size size, int columns, int cellWidth, int left, string[] texts)
        {
            this.Grp_Main = new GroupBox();
            this.Ckb_Select = new CheckBox();
            this.Ckb_UnSelect = new CheckBox();
            this.Grp_Main.SuspendLayout();
            this.SuspendLayout();
            int rowHeight = Math.Min(27, (size.Height - 32) / ((texts.Length + columns - 1) / columns));
            for (int i = 0; i < texts.Length; i++)
            {
                CheckBox ckb = new CheckBox();
                ckb.AutoSize = true;
                ckb.Location = new Point(left + i % columns * cellWidth, 22 + i / columns * rowHeight);
                ckb.Name = "Ckb_Range" + (i + 1);
                ckb.Text = texts[i];
                ckb.UseVisualStyleBackColor = true;
                this.Grp_Main.Controls.Add(ckb);
                this.RangeList.Add(ckb);
            }
            this.InitializeButton(this.Ckb_Select, "Ckb_Select", "全", new Point(size.Width - 57, size.Height - 33));
            this.InitializeButton(this.Ckb_UnSelect, "Ckb_UnSelect", "清", new Point(size.Width - 31, size.Height - 33));
            this.Ckb_Select.Click += new EventHandler(this.Ckb_Select_Click);
            this.Ckb_UnSelect.Click += new EventHandler(this.Ckb_UnSelect_Click);
            this.Grp_Main.Dock = DockStyle.Fill;
            this.Grp_Main.Name = "Grp_Main";
            this.Grp_Main.Size = size;
            this.Grp_Main.TabStop = false;
            this.Grp_Main.Text = title;
            this.AutoScaleDimensions = new SizeF(7F, 17F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.Grp_Main);
            this.Font = new Font("微软雅黑", 9F);
            this.Margin = new Padding(3, 4, 3, 4);
            this.Name = name;
            this.Size = size;
            this.Load += new EventHandler(this.ShrinkBase_Load);
            this.Grp_Main.ResumeLayout(false);
            this.Grp_Main.PerformLayout();
            this.ResumeLayout(false);
        }

        private void InitializeButton(CheckBox ckb, string name, string text, Point location)
        {
            ckb.Appearance = Appearance.Button;
            ckb.AutoCheck = false;
            ckb.FlatAppearance.BorderSize = 0;
            ckb.FlatStyle = FlatStyle.Flat;
            ckb.Location = location;
            ckb.Name = name;
            ckb.Size = new Size(25, 25);
            ckb.Text = text;
            ckb.TextAlign = ContentAlignment.MiddleCenter;
            ckb.UseVisualStyleBackColor = true;
            this.Grp_Main.Controls.Add(ckb);
        }

        private void ShrinkBase_Load(object sender, EventArgs e)
        {
            AppHelper.StyleToggleButtons(new List<CheckBox> { this.Ckb_Select, this.Ckb_UnSelect });
            this.SetControlInfoByReg();
        }

        public void SetControlInfoByReg()
        {
            this.registryPath = "software\\GARVERIA\\CXGGJ\\DlgConfig\\" + AppState.AppCnName + "\\" + base.Name;
            this.controlList = new List<Control> { this };
            this.controlList.AddRange(this.RangeList);
            AppHelper.LoadRegistryValues(this.controlList, this.registryPath);
        }

        public void SaveControlInfoByReg()
        {
            AppHelper.SaveRegistryValues(this.controlList, this.registryPath);
        }

        /// <summary>
        /// The labels of the ticked boxes among RangeList[start .. start + count - 1], in list
        /// order.
        /// </summary>
        protected List<string> GetSelectTexts(int start, int count)
        {
            List<string> list = new List<string>();
            for (int i = start; i < start + count; i++)
            {
                if (this.RangeList[i].Checked)
                {
                    list.Add(this.RangeList[i].Text);
                }
            }
            return list;
        }

        protected List<int> GetSelectNumbers(int start, int count)
        {
            return this.GetSelectTexts(start, count).ConvertAll(new Converter<string, int>(Convert.ToInt32));
        }

        public void Ckb_Select_Click(object sender, EventArgs e)
        {
            foreach (CheckBox current in this.RangeList)
            {
                current.Checked = true;
            }
        }

        public void Ckb_UnSelect_Click(object sender, EventArgs e)
        {
            this.ResetDefult();
        }

        public void ResetDefult()
        {
            foreach (CheckBox current in this.RangeList)
            {
                current.Checked = false;
            }
        }
    }
}
