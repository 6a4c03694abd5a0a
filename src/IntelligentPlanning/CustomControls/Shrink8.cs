/*
 * A panel of ten check boxes for the final digits 0 to 9, plus select-all and clear buttons that
 * tick or untick every digit box at once. The constructor fixes RangeList in digit order. Load
 * styles the two buttons and then restores saved ticks from the registry. SetControlInfoByReg
 * builds the registry path and control list that SaveControlInfoByReg reuses, so saving only works
 * after a load has run. GetSelectRange reads each ticked box's label and returns the chosen
 * digits.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace IntelligentPlanning.CustomControls
{
    public class Shrink8 : UserControl
    {
        private IContainer components;

        public List<CheckBox> RangeList;

        public List<CheckBox> StandardList;

        private CheckBox Ckb_UnSelect;

        private CheckBox Ckb_Select;

        private CheckBox Ckb_Range9;

        private CheckBox Ckb_Range8;

        private CheckBox Ckb_Range7;

        private CheckBox Ckb_Range6;

        private CheckBox Ckb_Range5;

        private CheckBox Ckb_Range4;

        private CheckBox Ckb_Range3;

        private CheckBox Ckb_Range2;

        private CheckBox Ckb_Range1;

        private GroupBox Grp_Main;

        private CheckBox Ckb_Range10;

        private string registryPath = "";

        private List<Control> controlList;

        private List<Control> selectionList;

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.Ckb_UnSelect = new System.Windows.Forms.CheckBox();
            this.Ckb_Select = new System.Windows.Forms.CheckBox();
            this.Ckb_Range9 = new System.Windows.Forms.CheckBox();
            this.Ckb_Range8 = new System.Windows.Forms.CheckBox();
            this.Ckb_Range7 = new System.Windows.Forms.CheckBox();
            this.Ckb_Range6 = new System.Windows.Forms.CheckBox();
            this.Ckb_Range5 = new System.Windows.Forms.CheckBox();
            this.Ckb_Range4 = new System.Windows.Forms.CheckBox();
            this.Ckb_Range3 = new System.Windows.Forms.CheckBox();
            this.Ckb_Range2 = new System.Windows.Forms.CheckBox();
            this.Ckb_Range1 = new System.Windows.Forms.CheckBox();
            this.Grp_Main = new System.Windows.Forms.GroupBox();
            this.Ckb_Range10 = new System.Windows.Forms.CheckBox();
            this.Grp_Main.SuspendLayout();
            this.SuspendLayout();
            // 
            // Ckb_UnSelect
            // 
            this.Ckb_UnSelect.Appearance = System.Windows.Forms.Appearance.Button;
            this.Ckb_UnSelect.AutoCheck = false;
            this.Ckb_UnSelect.FlatAppearance.BorderSize = 0;
            this.Ckb_UnSelect.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.Ckb_UnSelect.Location = new System.Drawing.Point(244, 33);
            this.Ckb_UnSelect.Name = "Ckb_UnSelect";
            this.Ckb_UnSelect.Size = new System.Drawing.Size(25, 25);
            this.Ckb_UnSelect.TabIndex = 129;
            this.Ckb_UnSelect.Text = "清";
            this.Ckb_UnSelect.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.Ckb_UnSelect.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.Ckb_UnSelect.UseVisualStyleBackColor = true;
            this.Ckb_UnSelect.Click += new System.EventHandler(this.Ckb_UnSelect_Click);
            // 
            // Ckb_Select
            // 
            this.Ckb_Select.Appearance = System.Windows.Forms.Appearance.Button;
            this.Ckb_Select.AutoCheck = false;
            this.Ckb_Select.FlatAppearance.BorderSize = 0;
            this.Ckb_Select.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.Ckb_Select.Location = new System.Drawing.Point(218, 33);
            this.Ckb_Select.Name = "Ckb_Select";
            this.Ckb_Select.Size = new System.Drawing.Size(25, 25);
            this.Ckb_Select.TabIndex = 128;
            this.Ckb_Select.Text = "全";
            this.Ckb_Select.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.Ckb_Select.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.Ckb_Select.UseVisualStyleBackColor = true;
            this.Ckb_Select.Click += new System.EventHandler(this.Ckb_Select_Click);
            // 
            // Ckb_Range9
            // 
            this.Ckb_Range9.AutoSize = true;
            this.Ckb_Range9.Location = new System.Drawing.Point(135, 49);
            this.Ckb_Range9.Name = "Ckb_Range9";
            this.Ckb_Range9.Size = new System.Drawing.Size(34, 21);
            this.Ckb_Range9.TabIndex = 138;
            this.Ckb_Range9.Text = "8";
            this.Ckb_Range9.UseVisualStyleBackColor = true;
            // 
            // Ckb_Range8
            // 
            this.Ckb_Range8.AutoSize = true;
            this.Ckb_Range8.Location = new System.Drawing.Point(92, 49);
            this.Ckb_Range8.Name = "Ckb_Range8";
            this.Ckb_Range8.Size = new System.Drawing.Size(34, 21);
            this.Ckb_Range8.TabIndex = 137;
            this.Ckb_Range8.Text = "7";
            this.Ckb_Range8.UseVisualStyleBackColor = true;
            // 
            // Ckb_Range7
            // 
            this.Ckb_Range7.AutoSize = true;
            this.Ckb_Range7.Location = new System.Drawing.Point(49, 49);
            this.Ckb_Range7.Name = "Ckb_Range7";
            this.Ckb_Range7.Size = new System.Drawing.Size(34, 21);
            this.Ckb_Range7.TabIndex = 136;
            this.Ckb_Range7.Text = "6";
            this.Ckb_Range7.UseVisualStyleBackColor = true;
            // 
            // Ckb_Range6
            // 
            this.Ckb_Range6.AutoSize = true;
            this.Ckb_Range6.Location = new System.Drawing.Point(6, 49);
            this.Ckb_Range6.Name = "Ckb_Range6";
            this.Ckb_Range6.Size = new System.Drawing.Size(34, 21);
            this.Ckb_Range6.TabIndex = 135;
            this.Ckb_Range6.Text = "5";
            this.Ckb_Range6.UseVisualStyleBackColor = true;
            // 
            // Ckb_Range5
            // 
            this.Ckb_Range5.AutoSize = true;
            this.Ckb_Range5.Location = new System.Drawing.Point(178, 22);
            this.Ckb_Range5.Name = "Ckb_Range5";
            this.Ckb_Range5.Size = new System.Drawing.Size(34, 21);
            this.Ckb_Range5.TabIndex = 134;
            this.Ckb_Range5.Text = "4";
            this.Ckb_Range5.UseVisualStyleBackColor = true;
            // 
            // Ckb_Range4
            // 
            this.Ckb_Range4.AutoSize = true;
            this.Ckb_Range4.Location = new System.Drawing.Point(135, 22);
            this.Ckb_Range4.Name = "Ckb_Range4";
            this.Ckb_Range4.Size = new System.Drawing.Size(34, 21);
            this.Ckb_Range4.TabIndex = 133;
            this.Ckb_Range4.Text = "3";
            this.Ckb_Range4.UseVisualStyleBackColor = true;
            // 
            // Ckb_Range3
            // 
            this.Ckb_Range3.AutoSize = true;
            this.Ckb_Range3.Location = new System.Drawing.Point(92, 22);
            this.Ckb_Range3.Name = "Ckb_Range3";
            this.Ckb_Range3.Size = new System.Drawing.Size(34, 21);
            this.Ckb_Range3.TabIndex = 132;
            this.Ckb_Range3.Text = "2";
            this.Ckb_Range3.UseVisualStyleBackColor = true;
            // 
            // Ckb_Range2
            // 
            this.Ckb_Range2.AutoSize = true;
            this.Ckb_Range2.Location = new System.Drawing.Point(49, 22);
            this.Ckb_Range2.Name = "Ckb_Range2";
            this.Ckb_Range2.Size = new System.Drawing.Size(34, 21);
            this.Ckb_Range2.TabIndex = 131;
            this.Ckb_Range2.Text = "1";
            this.Ckb_Range2.UseVisualStyleBackColor = true;
            // 
            // Ckb_Range1
            // 
            this.Ckb_Range1.AutoSize = true;
            this.Ckb_Range1.Location = new System.Drawing.Point(6, 22);
            this.Ckb_Range1.Name = "Ckb_Range1";
            this.Ckb_Range1.Size = new System.Drawing.Size(34, 21);
            this.Ckb_Range1.TabIndex = 130;
            this.Ckb_Range1.Text = "0";
            this.Ckb_Range1.UseVisualStyleBackColor = true;
            // 
            // Grp_Main
            // 
            this.Grp_Main.Controls.Add(this.Ckb_Range10);
            this.Grp_Main.Controls.Add(this.Ckb_Range1);
            this.Grp_Main.Controls.Add(this.Ckb_Select);
            this.Grp_Main.Controls.Add(this.Ckb_UnSelect);
            this.Grp_Main.Controls.Add(this.Ckb_Range2);
            this.Grp_Main.Controls.Add(this.Ckb_Range3);
            this.Grp_Main.Controls.Add(this.Ckb_Range4);
            this.Grp_Main.Controls.Add(this.Ckb_Range5);
            this.Grp_Main.Controls.Add(this.Ckb_Range6);
            this.Grp_Main.Controls.Add(this.Ckb_Range7);
            this.Grp_Main.Controls.Add(this.Ckb_Range8);
            this.Grp_Main.Controls.Add(this.Ckb_Range9);
            this.Grp_Main.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Grp_Main.Location = new System.Drawing.Point(0, 0);
            this.Grp_Main.Name = "Grp_Main";
            this.Grp_Main.Size = new System.Drawing.Size(275, 75);
            this.Grp_Main.TabIndex = 163;
            this.Grp_Main.TabStop = false;
            this.Grp_Main.Text = "和值尾排除";
            // 
            // Ckb_Range10
            // 
            this.Ckb_Range10.AutoSize = true;
            this.Ckb_Range10.Location = new System.Drawing.Point(178, 49);
            this.Ckb_Range10.Name = "Ckb_Range10";
            this.Ckb_Range10.Size = new System.Drawing.Size(34, 21);
            this.Ckb_Range10.TabIndex = 139;
            this.Ckb_Range10.Text = "9";
            this.Ckb_Range10.UseVisualStyleBackColor = true;
            // 
            // Shrink8
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.Grp_Main);
            this.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Name = "Shrink8";
            this.Size = new System.Drawing.Size(275, 75);
            this.Load += new System.EventHandler(this.Shrink8_Load);
            this.Grp_Main.ResumeLayout(false);
            this.Grp_Main.PerformLayout();
            this.ResumeLayout(false);

        }

        public Shrink8()
        {
            this.InitializeComponent();
            // Box numbers run one ahead of their labels: Ckb_Range1 shows "0" and Ckb_Range10
            // shows "9". List position i therefore holds digit i, and GetSelectRange returns its
            // digits in ascending order.
            this.RangeList = new List<CheckBox>
            {
                this.Ckb_Range1,
                this.Ckb_Range2,
                this.Ckb_Range3,
                this.Ckb_Range4,
                this.Ckb_Range5,
                this.Ckb_Range6,
                this.Ckb_Range7,
                this.Ckb_Range8,
                this.Ckb_Range9,
                this.Ckb_Range10
            };
        }

        private void Shrink8_Load(object sender, EventArgs e)
        {
            this.StandardList = new List<CheckBox>
            {
                this.Ckb_Select,
                this.Ckb_UnSelect
            };
            AppHelper.StyleToggleButtons(this.StandardList);
            this.SetControlInfoByReg();
        }

        public void SetControlInfoByReg()
        {
            // The key ends with the application's name and then this control's Name, so each
            // application and each differently named instance keeps its own saved ticks.
            this.registryPath = string.Concat(new string[]
            {
                "software\\GARVERIA\\CXGGJ\\DlgConfig\\",
                AppState.AppCnName,
                "\\",
                base.Name
            });
            // The control itself goes first, followed by the ten digit boxes. Both lists and the
            // path stay in fields so SaveControlInfoByReg writes back to the same set under the
            // same key.
            this.controlList = new List<Control>
            {
                this
            };
            this.selectionList = new List<Control>();
            foreach (CheckBox current in this.RangeList)
            {
                this.controlList.Add(current);
            }
            AppHelper.LoadRegistryValues(this.controlList, this.registryPath);
            AppHelper.LoadExtraRegistryValues(this.selectionList, this.registryPath);
        }

        public void SaveControlInfoByReg()
        {
            AppHelper.SaveRegistryValues(this.controlList, this.registryPath);
            AppHelper.SaveExtraRegistryValues(this.selectionList, this.registryPath);
        }

        public List<int> GetSelectRange()
        {
            List<int> list = new List<int>();
            for (int i = 0; i < this.RangeList.Count; i++)
            {
                // The digit comes from the box's text, not its position. With boxes "2" and "7"
                // ticked the result is [2, 7], and with none ticked it is an empty list.
                int num = Convert.ToInt32(AppHelper.StripNonNumeric(this.RangeList[i].Text));
                if (this.RangeList[i].Checked)
                {
                    list.Add(num);
                }
            }
            return list;
        }

        /// <summary>
        /// Both buttons have AutoCheck turned off, so a click leaves their own checked state alone
        /// and only changes the digit boxes.
        /// </summary>
        public void Ckb_Select_Click(object sender, EventArgs e)
        {
            using (List<CheckBox>.Enumerator enumerator = this.RangeList.GetEnumerator())
            {
                while (enumerator.MoveNext())
                {
                    CheckBox current = enumerator.Current;
                    current.Checked = true;
                }
            }
        }

        public void Ckb_UnSelect_Click(object sender, EventArgs e)
        {
            using (List<CheckBox>.Enumerator enumerator = this.RangeList.GetEnumerator())
            {
                while (enumerator.MoveNext())
                {
                    CheckBox current = enumerator.Current;
                    current.Checked = false;
                }
            }
        }

        /// <summary>
        /// Unticks every digit box as the clear button does, but can be called without a click
        /// event.
        /// </summary>
        public void ResetDefult()
        {
            foreach (CheckBox current in this.RangeList)
            {
                current.Checked = false;
            }
        }
    }
}
