/*
 * Shows 28 checkboxes for the sums 0 to 27 plus "all" and "clear" toggle buttons, and reports
 * which sums are ticked. On Load it styles the two buttons and restores the ticks from a
 * per-control registry key. SetControlInfoByReg must run before SaveControlInfoByReg, because it
 * builds the control lists and the key path that saving reuses.
 */
namespace IntelligentPlanning.CustomControls
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Windows.Forms;

    public class Shrink10 : UserControl
    {
        private List<Control> ControlList;
        public List<CheckBox> RangeList;
        private List<Control> DataList;
        private string RegistryPath = "";
        public List<CheckBox> StandardList;

        private CheckBox Ckb_Range19;
        private CheckBox Ckb_Range20;
        private CheckBox Ckb_Range21;
        private CheckBox Ckb_Range22;
        private CheckBox Ckb_Range23;
        private CheckBox Ckb_Range24;
        private CheckBox Ckb_Range25;
        private CheckBox Ckb_Range26;
        private CheckBox Ckb_Range27;
        private CheckBox Ckb_Range28;
        private CheckBox Ckb_Range18;
        private CheckBox Ckb_Range17;
        private CheckBox Ckb_Range16;
        private CheckBox Ckb_Range15;
        private CheckBox Ckb_Range14;
        private CheckBox Ckb_Range13;
        private CheckBox Ckb_Range12;
        private CheckBox Ckb_Range11;
        private CheckBox Ckb_Range10;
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

        public Shrink10()
        {
            this.InitializeComponent();
            // Built after InitializeComponent, because the fields are null until then. Each box's
            // name number is one higher than its label, so Ckb_Range1 shows "0" and Ckb_Range28
            // shows "27".
            this.RangeList = new List<CheckBox>() { this.Ckb_Range1, this.Ckb_Range2, this.Ckb_Range3, this.Ckb_Range4, this.Ckb_Range5, this.Ckb_Range6, this.Ckb_Range7, this.Ckb_Range8, this.Ckb_Range9, this.Ckb_Range10, this.Ckb_Range11, this.Ckb_Range12, this.Ckb_Range13, this.Ckb_Range14, this.Ckb_Range15, this.Ckb_Range16, this.Ckb_Range17, this.Ckb_Range18, this.Ckb_Range19, this.Ckb_Range20, this.Ckb_Range21, this.Ckb_Range22, this.Ckb_Range23, this.Ckb_Range24, this.Ckb_Range25, this.Ckb_Range26, this.Ckb_Range27, this.Ckb_Range28 };
        }

        private void Shrink10_Load(object sender, EventArgs e)
        {
            this.StandardList = new List<CheckBox>() { this.Ckb_Select, this.Ckb_UnSelect };
            AppHelper.StyleToggleButtons(this.StandardList);
            this.SetControlInfoByReg();
        }

        public void SetControlInfoByReg()
        {
            // base.Name is read when this method runs, so controls with different names keep
            // separate keys.
            this.RegistryPath = @"software\GARVERIA\CXGGJ\DlgConfig\" + AppState.AppCnName + "\\" + base.Name;
            // The panel itself goes in first, ahead of the 28 checkboxes.
            this.ControlList = new List<Control>() { this };
            // Nothing is ever added to this list, so it is always empty when passed to the
            // extra-value calls.
            this.DataList = new List<Control>();
            foreach (CheckBox control in this.RangeList)
            {
                this.ControlList.Add(control);
            }
            AppHelper.LoadRegistryValues(this.ControlList, this.RegistryPath);
            AppHelper.LoadExtraRegistryValues(this.DataList, this.RegistryPath);
        }

        /// <summary>
        /// Until SetControlInfoByReg has run, ControlList is null and RegistryPath is still the
        /// empty string.
        /// </summary>
        public void SaveControlInfoByReg()
        {
            AppHelper.SaveRegistryValues(this.ControlList, this.RegistryPath);
            AppHelper.SaveExtraRegistryValues(this.DataList, this.RegistryPath);
        }

        public List<int> GetSelectRange()
        {
            List<int> list = new List<int>();
            for (int i = 0; i < this.RangeList.Count; i++)
            {
                // The value comes from the label text, not from the index. For example,
                // Ckb_Range11 reads "10" and gives 10. Every box is converted, including unticked
                // ones.
                int item = Convert.ToInt32(AppHelper.StripNonNumeric(this.RangeList[i].Text));
                if (this.RangeList[i].Checked)
                {
                    list.Add(item);
                }
            }
            // Comes out in ascending order because RangeList follows the labels. It is empty when
            // nothing is ticked.
            return list;
        }

        /// <summary>
        /// Ckb_Select has AutoCheck off, so a click only runs this handler and never toggles the
        /// button itself.
        /// </summary>
        public void Ckb_Select_Click(object sender, EventArgs e)
        {
            foreach (CheckBox box in this.RangeList)
            {
                box.Checked = true;
            }
        }

        public void Ckb_UnSelect_Click(object sender, EventArgs e)
        {
            foreach (CheckBox box in this.RangeList)
            {
                box.Checked = false;
            }
        }

        /// <summary>
        /// Has the same effect as the clear button.
        /// </summary>
        public void ResetDefult()
        {
            foreach (CheckBox box in this.RangeList)
            {
                box.Checked = false;
            }
        }

        protected override void Dispose(bool disposing)
        {
            // components is never assigned in InitializeComponent, so only the base disposal runs.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private CheckBox Ckb_UnSelect;
        private CheckBox Ckb_Select;

        private IContainer components;

        /// <summary>
        /// Lays the sums out in five columns at x 6, 53, 100, 147 and 194, with rows 27 px apart.
        /// </summary>
        private void InitializeComponent()
        {
            this.Ckb_UnSelect = new System.Windows.Forms.CheckBox();
            this.Ckb_Select = new System.Windows.Forms.CheckBox();
            this.Ckb_Range11 = new System.Windows.Forms.CheckBox();
            this.Ckb_Range10 = new System.Windows.Forms.CheckBox();
            this.Ckb_Range9 = new System.Windows.Forms.CheckBox();
            this.Ckb_Range8 = new System.Windows.Forms.CheckBox();
            this.Ckb_Range7 = new System.Windows.Forms.CheckBox();
            this.Ckb_Range6 = new System.Windows.Forms.CheckBox();
            this.Ckb_Range5 = new System.Windows.Forms.CheckBox();
            this.Ckb_Range4 = new System.Windows.Forms.CheckBox();
            this.Ckb_Range3 = new System.Windows.Forms.CheckBox();
            this.Ckb_Range2 = new System.Windows.Forms.CheckBox();
            this.Ckb_Range1 = new System.Windows.Forms.CheckBox();
            this.Ckb_Range19 = new System.Windows.Forms.CheckBox();
            this.Ckb_Range18 = new System.Windows.Forms.CheckBox();
            this.Ckb_Range17 = new System.Windows.Forms.CheckBox();
            this.Ckb_Range16 = new System.Windows.Forms.CheckBox();
            this.Ckb_Range15 = new System.Windows.Forms.CheckBox();
            this.Ckb_Range14 = new System.Windows.Forms.CheckBox();
            this.Ckb_Range13 = new System.Windows.Forms.CheckBox();
            this.Ckb_Range12 = new System.Windows.Forms.CheckBox();
            this.Grp_Main = new System.Windows.Forms.GroupBox();
            this.Ckb_Range20 = new System.Windows.Forms.CheckBox();
            this.Ckb_Range25 = new System.Windows.Forms.CheckBox();
            this.Ckb_Range24 = new System.Windows.Forms.CheckBox();
            this.Ckb_Range23 = new System.Windows.Forms.CheckBox();
            this.Ckb_Range22 = new System.Windows.Forms.CheckBox();
            this.Ckb_Range21 = new System.Windows.Forms.CheckBox();
            this.Ckb_Range28 = new System.Windows.Forms.CheckBox();
            this.Ckb_Range27 = new System.Windows.Forms.CheckBox();
            this.Ckb_Range26 = new System.Windows.Forms.CheckBox();
            this.Grp_Main.SuspendLayout();
            this.SuspendLayout();
            this.Ckb_UnSelect.Appearance = System.Windows.Forms.Appearance.Button;
            this.Ckb_UnSelect.AutoCheck = false;
            this.Ckb_UnSelect.FlatAppearance.BorderSize = 0;
            this.Ckb_UnSelect.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.Ckb_UnSelect.Location = new System.Drawing.Point(207, 154);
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
            this.Ckb_Select.Location = new System.Drawing.Point(181, 154);
            this.Ckb_Select.Name = "Ckb_Select";
            this.Ckb_Select.Size = new System.Drawing.Size(25, 25);
            this.Ckb_Select.TabIndex = 128;
            this.Ckb_Select.Text = "全";
            this.Ckb_Select.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.Ckb_Select.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.Ckb_Select.UseVisualStyleBackColor = true;
            this.Ckb_Select.Click += new System.EventHandler(this.Ckb_Select_Click);
            // 
            // Ckb_Range11
            // 
            this.Ckb_Range11.AutoSize = true;
            this.Ckb_Range11.Location = new System.Drawing.Point(6, 76);
            this.Ckb_Range11.Name = "Ckb_Range11";
            this.Ckb_Range11.Size = new System.Drawing.Size(41, 21);
            this.Ckb_Range11.TabIndex = 140;
            this.Ckb_Range11.Text = "10";
            this.Ckb_Range11.UseVisualStyleBackColor = true;
            // 
            // Ckb_Range10
            // 
            this.Ckb_Range10.AutoSize = true;
            this.Ckb_Range10.Location = new System.Drawing.Point(194, 49);
            this.Ckb_Range10.Name = "Ckb_Range10";
            this.Ckb_Range10.Size = new System.Drawing.Size(34, 21);
            this.Ckb_Range10.TabIndex = 139;
            this.Ckb_Range10.Text = "9";
            this.Ckb_Range10.UseVisualStyleBackColor = true;
            // 
            // Ckb_Range9
            // 
            this.Ckb_Range9.AutoSize = true;
            this.Ckb_Range9.Location = new System.Drawing.Point(147, 49);
            this.Ckb_Range9.Name = "Ckb_Range9";
            this.Ckb_Range9.Size = new System.Drawing.Size(34, 21);
            this.Ckb_Range9.TabIndex = 138;
            this.Ckb_Range9.Text = "8";
            this.Ckb_Range9.UseVisualStyleBackColor = true;
            // 
            // Ckb_Range8
            // 
            this.Ckb_Range8.AutoSize = true;
            this.Ckb_Range8.Location = new System.Drawing.Point(100, 49);
            this.Ckb_Range8.Name = "Ckb_Range8";
            this.Ckb_Range8.Size = new System.Drawing.Size(34, 21);
            this.Ckb_Range8.TabIndex = 137;
            this.Ckb_Range8.Text = "7";
            this.Ckb_Range8.UseVisualStyleBackColor = true;
            // 
            // Ckb_Range7
            // 
            this.Ckb_Range7.AutoSize = true;
            this.Ckb_Range7.Location = new System.Drawing.Point(53, 49);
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
            this.Ckb_Range5.Location = new System.Drawing.Point(194, 22);
            this.Ckb_Range5.Name = "Ckb_Range5";
            this.Ckb_Range5.Size = new System.Drawing.Size(34, 21);
            this.Ckb_Range5.TabIndex = 134;
            this.Ckb_Range5.Text = "4";
            this.Ckb_Range5.UseVisualStyleBackColor = true;
            // 
            // Ckb_Range4
            // 
            this.Ckb_Range4.AutoSize = true;
            this.Ckb_Range4.Location = new System.Drawing.Point(147, 22);
            this.Ckb_Range4.Name = "Ckb_Range4";
            this.Ckb_Range4.Size = new System.Drawing.Size(34, 21);
            this.Ckb_Range4.TabIndex = 133;
            this.Ckb_Range4.Text = "3";
            this.Ckb_Range4.UseVisualStyleBackColor = true;
            // 
            // Ckb_Range3
            // 
            this.Ckb_Range3.AutoSize = true;
            this.Ckb_Range3.Location = new System.Drawing.Point(100, 22);
            this.Ckb_Range3.Name = "Ckb_Range3";
            this.Ckb_Range3.Size = new System.Drawing.Size(34, 21);
            this.Ckb_Range3.TabIndex = 132;
            this.Ckb_Range3.Text = "2";
            this.Ckb_Range3.UseVisualStyleBackColor = true;
            // 
            // Ckb_Range2
            // 
            this.Ckb_Range2.AutoSize = true;
            this.Ckb_Range2.Location = new System.Drawing.Point(53, 22);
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
            // Ckb_Range19
            // 
            this.Ckb_Range19.AutoSize = true;
            this.Ckb_Range19.Location = new System.Drawing.Point(147, 103);
            this.Ckb_Range19.Name = "Ckb_Range19";
            this.Ckb_Range19.Size = new System.Drawing.Size(41, 21);
            this.Ckb_Range19.TabIndex = 148;
            this.Ckb_Range19.Text = "18";
            this.Ckb_Range19.UseVisualStyleBackColor = true;
            // 
            // Ckb_Range18
            // 
            this.Ckb_Range18.AutoSize = true;
            this.Ckb_Range18.Location = new System.Drawing.Point(100, 103);
            this.Ckb_Range18.Name = "Ckb_Range18";
            this.Ckb_Range18.Size = new System.Drawing.Size(41, 21);
            this.Ckb_Range18.TabIndex = 147;
            this.Ckb_Range18.Text = "17";
            this.Ckb_Range18.UseVisualStyleBackColor = true;
            // 
            // Ckb_Range17
            // 
            this.Ckb_Range17.AutoSize = true;
            this.Ckb_Range17.Location = new System.Drawing.Point(53, 103);
            this.Ckb_Range17.Name = "Ckb_Range17";
            this.Ckb_Range17.Size = new System.Drawing.Size(41, 21);
            this.Ckb_Range17.TabIndex = 146;
            this.Ckb_Range17.Text = "16";
            this.Ckb_Range17.UseVisualStyleBackColor = true;
            // 
            // Ckb_Range16
            // 
            this.Ckb_Range16.AutoSize = true;
            this.Ckb_Range16.Location = new System.Drawing.Point(6, 103);
            this.Ckb_Range16.Name = "Ckb_Range16";
            this.Ckb_Range16.Size = new System.Drawing.Size(41, 21);
            this.Ckb_Range16.TabIndex = 145;
            this.Ckb_Range16.Text = "15";
            this.Ckb_Range16.UseVisualStyleBackColor = true;
            // 
            // Ckb_Range15
            // 
            this.Ckb_Range15.AutoSize = true;
            this.Ckb_Range15.Location = new System.Drawing.Point(194, 76);
            this.Ckb_Range15.Name = "Ckb_Range15";
            this.Ckb_Range15.Size = new System.Drawing.Size(41, 21);
            this.Ckb_Range15.TabIndex = 144;
            this.Ckb_Range15.Text = "14";
            this.Ckb_Range15.UseVisualStyleBackColor = true;
            // 
            // Ckb_Range14
            // 
            this.Ckb_Range14.AutoSize = true;
            this.Ckb_Range14.Location = new System.Drawing.Point(147, 76);
            this.Ckb_Range14.Name = "Ckb_Range14";
            this.Ckb_Range14.Size = new System.Drawing.Size(41, 21);
            this.Ckb_Range14.TabIndex = 143;
            this.Ckb_Range14.Text = "13";
            this.Ckb_Range14.UseVisualStyleBackColor = true;
            // 
            // Ckb_Range13
            // 
            this.Ckb_Range13.AutoSize = true;
            this.Ckb_Range13.Location = new System.Drawing.Point(100, 76);
            this.Ckb_Range13.Name = "Ckb_Range13";
            this.Ckb_Range13.Size = new System.Drawing.Size(41, 21);
            this.Ckb_Range13.TabIndex = 142;
            this.Ckb_Range13.Text = "12";
            this.Ckb_Range13.UseVisualStyleBackColor = true;
            // 
            // Ckb_Range12
            // 
            this.Ckb_Range12.AutoSize = true;
            this.Ckb_Range12.Location = new System.Drawing.Point(53, 76);
            this.Ckb_Range12.Name = "Ckb_Range12";
            this.Ckb_Range12.Size = new System.Drawing.Size(41, 21);
            this.Ckb_Range12.TabIndex = 141;
            this.Ckb_Range12.Text = "11";
            this.Ckb_Range12.UseVisualStyleBackColor = true;
            // 
            // Grp_Main
            // 
            this.Grp_Main.Controls.Add(this.Ckb_Range28);
            this.Grp_Main.Controls.Add(this.Ckb_Range27);
            this.Grp_Main.Controls.Add(this.Ckb_Range26);
            this.Grp_Main.Controls.Add(this.Ckb_Range25);
            this.Grp_Main.Controls.Add(this.Ckb_Range24);
            this.Grp_Main.Controls.Add(this.Ckb_Range23);
            this.Grp_Main.Controls.Add(this.Ckb_Range22);
            this.Grp_Main.Controls.Add(this.Ckb_Range21);
            this.Grp_Main.Controls.Add(this.Ckb_Range20);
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
            this.Grp_Main.Controls.Add(this.Ckb_Range10);
            this.Grp_Main.Controls.Add(this.Ckb_Range11);
            this.Grp_Main.Controls.Add(this.Ckb_Range12);
            this.Grp_Main.Controls.Add(this.Ckb_Range13);
            this.Grp_Main.Controls.Add(this.Ckb_Range19);
            this.Grp_Main.Controls.Add(this.Ckb_Range14);
            this.Grp_Main.Controls.Add(this.Ckb_Range18);
            this.Grp_Main.Controls.Add(this.Ckb_Range15);
            this.Grp_Main.Controls.Add(this.Ckb_Range17);
            this.Grp_Main.Controls.Add(this.Ckb_Range16);
            this.Grp_Main.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Grp_Main.Location = new System.Drawing.Point(0, 0);
            this.Grp_Main.Name = "Grp_Main";
            this.Grp_Main.Size = new System.Drawing.Size(240, 185);
            this.Grp_Main.TabIndex = 163;
            this.Grp_Main.TabStop = false;
            this.Grp_Main.Text = "和值排除";
            // 
            // Ckb_Range20
            // 
            this.Ckb_Range20.AutoSize = true;
            this.Ckb_Range20.Location = new System.Drawing.Point(194, 103);
            this.Ckb_Range20.Name = "Ckb_Range20";
            this.Ckb_Range20.Size = new System.Drawing.Size(41, 21);
            this.Ckb_Range20.TabIndex = 149;
            this.Ckb_Range20.Text = "19";
            this.Ckb_Range20.UseVisualStyleBackColor = true;
            // 
            // Ckb_Range25
            // 
            this.Ckb_Range25.AutoSize = true;
            this.Ckb_Range25.Location = new System.Drawing.Point(194, 130);
            this.Ckb_Range25.Name = "Ckb_Range25";
            this.Ckb_Range25.Size = new System.Drawing.Size(41, 21);
            this.Ckb_Range25.TabIndex = 154;
            this.Ckb_Range25.Text = "24";
            this.Ckb_Range25.UseVisualStyleBackColor = true;
            // 
            // Ckb_Range24
            // 
            this.Ckb_Range24.AutoSize = true;
            this.Ckb_Range24.Location = new System.Drawing.Point(147, 130);
            this.Ckb_Range24.Name = "Ckb_Range24";
            this.Ckb_Range24.Size = new System.Drawing.Size(41, 21);
            this.Ckb_Range24.TabIndex = 153;
            this.Ckb_Range24.Text = "23";
            this.Ckb_Range24.UseVisualStyleBackColor = true;
            // 
            // Ckb_Range23
            // 
            this.Ckb_Range23.AutoSize = true;
            this.Ckb_Range23.Location = new System.Drawing.Point(100, 130);
            this.Ckb_Range23.Name = "Ckb_Range23";
            this.Ckb_Range23.Size = new System.Drawing.Size(41, 21);
            this.Ckb_Range23.TabIndex = 152;
            this.Ckb_Range23.Text = "22";
            this.Ckb_Range23.UseVisualStyleBackColor = true;
            // 
            // Ckb_Range22
            // 
            this.Ckb_Range22.AutoSize = true;
            this.Ckb_Range22.Location = new System.Drawing.Point(53, 130);
            this.Ckb_Range22.Name = "Ckb_Range22";
            this.Ckb_Range22.Size = new System.Drawing.Size(41, 21);
            this.Ckb_Range22.TabIndex = 151;
            this.Ckb_Range22.Text = "21";
            this.Ckb_Range22.UseVisualStyleBackColor = true;
            // 
            // Ckb_Range21
            // 
            this.Ckb_Range21.AutoSize = true;
            this.Ckb_Range21.Location = new System.Drawing.Point(6, 130);
            this.Ckb_Range21.Name = "Ckb_Range21";
            this.Ckb_Range21.Size = new System.Drawing.Size(41, 21);
            this.Ckb_Range21.TabIndex = 150;
            this.Ckb_Range21.Text = "20";
            this.Ckb_Range21.UseVisualStyleBackColor = true;
            // 
            // Ckb_Range28
            // 
            this.Ckb_Range28.AutoSize = true;
            this.Ckb_Range28.Location = new System.Drawing.Point(100, 157);
            this.Ckb_Range28.Name = "Ckb_Range28";
            this.Ckb_Range28.Size = new System.Drawing.Size(41, 21);
            this.Ckb_Range28.TabIndex = 157;
            this.Ckb_Range28.Text = "27";
            this.Ckb_Range28.UseVisualStyleBackColor = true;
            // 
            // Ckb_Range27
            // 
            this.Ckb_Range27.AutoSize = true;
            this.Ckb_Range27.Location = new System.Drawing.Point(53, 157);
            this.Ckb_Range27.Name = "Ckb_Range27";
            this.Ckb_Range27.Size = new System.Drawing.Size(41, 21);
            this.Ckb_Range27.TabIndex = 156;
            this.Ckb_Range27.Text = "26";
            this.Ckb_Range27.UseVisualStyleBackColor = true;
            // 
            // Ckb_Range26
            // 
            this.Ckb_Range26.AutoSize = true;
            this.Ckb_Range26.Location = new System.Drawing.Point(6, 157);
            this.Ckb_Range26.Name = "Ckb_Range26";
            this.Ckb_Range26.Size = new System.Drawing.Size(41, 21);
            this.Ckb_Range26.TabIndex = 155;
            this.Ckb_Range26.Text = "25";
            this.Ckb_Range26.UseVisualStyleBackColor = true;
            // 
            // Shrink10
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.Grp_Main);
            this.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Name = "Shrink10";
            this.Size = new System.Drawing.Size(240, 185);
            this.Load += new System.EventHandler(this.Shrink10_Load);
            this.Grp_Main.ResumeLayout(false);
            this.Grp_Main.PerformLayout();
            this.ResumeLayout(false);

        }
    }
}
