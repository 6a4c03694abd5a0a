/*
 * Shows nine checkboxes labelled 00 to 22 in a group box, plus two button-style checkboxes that
 * tick or clear all nine at once. On load the two buttons are styled and the saved ticks are
 * restored by SetControlInfoByReg, which builds the registry key and the list of controls to
 * persist. SaveControlInfoByReg reuses that key and list, so it needs SetControlInfoByReg to have
 * run first. GetSelectRange reports the ticked labels.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;

namespace IntelligentPlanning.CustomControls
{
    public class Shrink3: UserControl
    {
        public List<System.Windows.Forms.CheckBox> RangeList;
        public List<System.Windows.Forms.CheckBox> StandardList ;
        List<Control> m_list_Control;
        List<Control> m_list_System;
        string m_strKeyName = "";
        public Shrink3()
        {
            InitializeComponent();

            // Built after InitializeComponent, which is what creates the nine boxes. The order is
            // by field number, not by label.
            RangeList = new List<CheckBox>() { Ckb_Range1, Ckb_Range2, Ckb_Range3, Ckb_Range4, Ckb_Range5, Ckb_Range6, Ckb_Range7, Ckb_Range8, Ckb_Range9};
          
   
        }

        private void Shrink3_Load(object sender, EventArgs e)
        {
            StandardList = new List<System.Windows.Forms.CheckBox>{Ckb_Select,Ckb_UnSelect};
            AppHelper.StyleToggleButtons(StandardList);

            SetControlInfoByReg();
        }

        public  void SetControlInfoByReg()//设置
        {

            // The key ends with this control's Name, so instances with different names store
            // separate ticks.
            m_strKeyName = @"software\GARVERIA\EVDANIA\DlgConfig\" + AppState.AppCnName + @"\" + this.Name;
            // The control itself is stored along with the nine boxes.
            m_list_Control = new List<Control>() { this };

            m_list_System = new List<Control>();

            foreach (CheckBox d in RangeList)
                m_list_Control.Add(d);


            AppHelper.LoadRegistryValues(m_list_Control, m_strKeyName);
            AppHelper.LoadExtraRegistryValues(m_list_System, m_strKeyName);
        }

        public  void SaveControlInfoByReg()
        {
            AppHelper.SaveRegistryValues(m_list_Control, m_strKeyName);
            AppHelper.SaveExtraRegistryValues(m_list_System, m_strKeyName);
        }

        /// <summary>
        /// Labels come back in RangeList order, not in label order. For example, ticking 01 and 22
        /// returns "22" and then "01", because Ckb_Range3 comes before Ckb_Range4.
        /// </summary>
        public List<string> GetSelectRange()
        {
            List<string> M_String = new List<string>();
            for (int i = 0;i< RangeList.Count; i++)
            {
               string m_name = RangeList[i].Text;
                if (RangeList[i].Checked)
                    M_String.Add(m_name);
            }

            return M_String;
        }

        /// <summary>
        /// AutoCheck is false on both buttons, so a click changes only the nine boxes and never the
        /// button's own state.
        /// </summary>
        public  void Ckb_Select_Click(object sender, EventArgs e)
        {
            foreach (System.Windows.Forms.CheckBox d in RangeList)
                d.Checked=true;
        }
        
        public  void Ckb_UnSelect_Click(object sender, EventArgs e)
        {
            foreach (System.Windows.Forms.CheckBox d in RangeList)
                d.Checked = false;
        }

        /// <summary>
        /// Gives the same result as the clear button.
        /// </summary>
        public void ResetDefult()
        {
              
            foreach (System.Windows.Forms.CheckBox d in RangeList)
                d.Checked = false;

        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.Ckb_Range9 = new System.Windows.Forms.CheckBox();
            this.Ckb_Range8 = new System.Windows.Forms.CheckBox();
            this.Ckb_Range7 = new System.Windows.Forms.CheckBox();
            this.Ckb_Range6 = new System.Windows.Forms.CheckBox();
            this.Ckb_Range5 = new System.Windows.Forms.CheckBox();
            this.Ckb_Range4 = new System.Windows.Forms.CheckBox();
            this.Ckb_Range3 = new System.Windows.Forms.CheckBox();
            this.Ckb_Range2 = new System.Windows.Forms.CheckBox();
            this.Ckb_UnSelect = new System.Windows.Forms.CheckBox();
            this.Ckb_Select = new System.Windows.Forms.CheckBox();
            this.Ckb_Range1 = new System.Windows.Forms.CheckBox();
            this.Grp_Main = new System.Windows.Forms.GroupBox();
            this.Grp_Main.SuspendLayout();
            this.SuspendLayout();
            // 
            // Ckb_Range9
            // 
            this.Ckb_Range9.AutoSize = true;
            this.Ckb_Range9.Location = new System.Drawing.Point(147, 49);
            this.Ckb_Range9.Name = "Ckb_Range9";
            this.Ckb_Range9.Size = new System.Drawing.Size(41, 21);
            this.Ckb_Range9.TabIndex = 138;
            this.Ckb_Range9.Text = "21";
            this.Ckb_Range9.UseVisualStyleBackColor = true;
            // 
            // Ckb_Range8
            // 
            this.Ckb_Range8.AutoSize = true;
            this.Ckb_Range8.Location = new System.Drawing.Point(100, 49);
            this.Ckb_Range8.Name = "Ckb_Range8";
            this.Ckb_Range8.Size = new System.Drawing.Size(41, 21);
            this.Ckb_Range8.TabIndex = 137;
            this.Ckb_Range8.Text = "20";
            this.Ckb_Range8.UseVisualStyleBackColor = true;
            // 
            // Ckb_Range7
            // 
            this.Ckb_Range7.AutoSize = true;
            this.Ckb_Range7.Location = new System.Drawing.Point(53, 49);
            this.Ckb_Range7.Name = "Ckb_Range7";
            this.Ckb_Range7.Size = new System.Drawing.Size(41, 21);
            this.Ckb_Range7.TabIndex = 136;
            this.Ckb_Range7.Text = "12";
            this.Ckb_Range7.UseVisualStyleBackColor = true;
            // 
            // Ckb_Range6
            // 
            this.Ckb_Range6.AutoSize = true;
            this.Ckb_Range6.Location = new System.Drawing.Point(6, 49);
            this.Ckb_Range6.Name = "Ckb_Range6";
            this.Ckb_Range6.Size = new System.Drawing.Size(41, 21);
            this.Ckb_Range6.TabIndex = 135;
            this.Ckb_Range6.Text = "10";
            this.Ckb_Range6.UseVisualStyleBackColor = true;
            // 
            // Ckb_Range5
            // 
            this.Ckb_Range5.AutoSize = true;
            this.Ckb_Range5.Location = new System.Drawing.Point(194, 22);
            this.Ckb_Range5.Name = "Ckb_Range5";
            this.Ckb_Range5.Size = new System.Drawing.Size(41, 21);
            this.Ckb_Range5.TabIndex = 134;
            this.Ckb_Range5.Text = "02";
            this.Ckb_Range5.UseVisualStyleBackColor = true;
            // 
            // Ckb_Range4
            // 
            this.Ckb_Range4.AutoSize = true;
            this.Ckb_Range4.Location = new System.Drawing.Point(147, 22);
            this.Ckb_Range4.Name = "Ckb_Range4";
            this.Ckb_Range4.Size = new System.Drawing.Size(41, 21);
            this.Ckb_Range4.TabIndex = 133;
            this.Ckb_Range4.Text = "01";
            this.Ckb_Range4.UseVisualStyleBackColor = true;
            // 
            // Ckb_Range3
            // 
            this.Ckb_Range3.AutoSize = true;
            this.Ckb_Range3.Location = new System.Drawing.Point(100, 22);
            this.Ckb_Range3.Name = "Ckb_Range3";
            this.Ckb_Range3.Size = new System.Drawing.Size(41, 21);
            this.Ckb_Range3.TabIndex = 132;
            this.Ckb_Range3.Text = "22";
            this.Ckb_Range3.UseVisualStyleBackColor = true;
            // 
            // Ckb_Range2
            // 
            this.Ckb_Range2.AutoSize = true;
            this.Ckb_Range2.Location = new System.Drawing.Point(53, 22);
            this.Ckb_Range2.Name = "Ckb_Range2";
            this.Ckb_Range2.Size = new System.Drawing.Size(41, 21);
            this.Ckb_Range2.TabIndex = 131;
            this.Ckb_Range2.Text = "11";
            this.Ckb_Range2.UseVisualStyleBackColor = true;
            // 
            // Ckb_UnSelect
            // 
            this.Ckb_UnSelect.Appearance = System.Windows.Forms.Appearance.Button;
            this.Ckb_UnSelect.AutoCheck = false;
            this.Ckb_UnSelect.FlatAppearance.BorderSize = 0;
            this.Ckb_UnSelect.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.Ckb_UnSelect.Location = new System.Drawing.Point(206, 72);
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
            this.Ckb_Select.Location = new System.Drawing.Point(180, 72);
            this.Ckb_Select.Name = "Ckb_Select";
            this.Ckb_Select.Size = new System.Drawing.Size(25, 25);
            this.Ckb_Select.TabIndex = 128;
            this.Ckb_Select.Text = "全";
            this.Ckb_Select.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.Ckb_Select.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.Ckb_Select.UseVisualStyleBackColor = true;
            this.Ckb_Select.Click += new System.EventHandler(this.Ckb_Select_Click);
            // 
            // Ckb_Range1
            // 
            this.Ckb_Range1.AutoSize = true;
            this.Ckb_Range1.Location = new System.Drawing.Point(6, 22);
            this.Ckb_Range1.Name = "Ckb_Range1";
            this.Ckb_Range1.Size = new System.Drawing.Size(41, 21);
            this.Ckb_Range1.TabIndex = 130;
            this.Ckb_Range1.Text = "00";
            this.Ckb_Range1.UseVisualStyleBackColor = true;
            // 
            // Grp_Main
            // 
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
            this.Grp_Main.Size = new System.Drawing.Size(240, 103);
            this.Grp_Main.TabIndex = 163;
            this.Grp_Main.TabStop = false;
            this.Grp_Main.Text = "012排除";
            // 
            // Shrink3
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.Grp_Main);
            this.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Name = "Shrink3";
            this.Size = new System.Drawing.Size(240, 103);
            this.Load += new System.EventHandler(this.Shrink3_Load);
            this.Grp_Main.ResumeLayout(false);
            this.Grp_Main.PerformLayout();
            this.ResumeLayout(false);

        }

        private IContainer components;
        private CheckBox Ckb_Range9;
        private CheckBox Ckb_Range8;
        private CheckBox Ckb_Range7;
        private CheckBox Ckb_Range6;
        private CheckBox Ckb_Range5;
        private CheckBox Ckb_Range4;
        private CheckBox Ckb_Range3;
        private CheckBox Ckb_Range2;
        private CheckBox Ckb_UnSelect;
        private CheckBox Ckb_Select;
        private CheckBox Ckb_Range1;
        private GroupBox Grp_Main;
      
    }
}
