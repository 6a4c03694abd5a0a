namespace IntelligentPlanning.CustomControls
{
    partial class Shrink13
    {
        /// <summary> 
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.Ckb_UnSelect = new System.Windows.Forms.CheckBox();
            this.Ckb_Select = new System.Windows.Forms.CheckBox();
            this.Ckb_Range8 = new System.Windows.Forms.CheckBox();
            this.Ckb_Range7 = new System.Windows.Forms.CheckBox();
            this.Ckb_Range6 = new System.Windows.Forms.CheckBox();
            this.Ckb_Range5 = new System.Windows.Forms.CheckBox();
            this.Ckb_Range4 = new System.Windows.Forms.CheckBox();
            this.Ckb_Range3 = new System.Windows.Forms.CheckBox();
            this.Ckb_Range2 = new System.Windows.Forms.CheckBox();
            this.Ckb_Range1 = new System.Windows.Forms.CheckBox();
            this.Grp_Main = new System.Windows.Forms.GroupBox();
            this.Grp_Main.SuspendLayout();
            this.SuspendLayout();
            // 
            // Ckb_UnSelect
            // 
            this.Ckb_UnSelect.Appearance = System.Windows.Forms.Appearance.Button;
            this.Ckb_UnSelect.AutoCheck = false;
            this.Ckb_UnSelect.FlatAppearance.BorderSize = 0;
            this.Ckb_UnSelect.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.Ckb_UnSelect.Location = new System.Drawing.Point(244, 72);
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
            this.Ckb_Select.Location = new System.Drawing.Point(218, 72);
            this.Ckb_Select.Name = "Ckb_Select";
            this.Ckb_Select.Size = new System.Drawing.Size(25, 25);
            this.Ckb_Select.TabIndex = 128;
            this.Ckb_Select.Text = "全";
            this.Ckb_Select.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.Ckb_Select.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.Ckb_Select.UseVisualStyleBackColor = true;
            this.Ckb_Select.Click += new System.EventHandler(this.Ckb_Select_Click);
            // 
            // Ckb_Range8
            // 
            this.Ckb_Range8.AutoSize = true;
            this.Ckb_Range8.Location = new System.Drawing.Point(210, 49);
            this.Ckb_Range8.Name = "Ckb_Range8";
            this.Ckb_Range8.Size = new System.Drawing.Size(63, 21);
            this.Ckb_Range8.TabIndex = 137;
            this.Ckb_Range8.Text = "奇偶偶";
            this.Ckb_Range8.UseVisualStyleBackColor = true;
            // 
            // Ckb_Range7
            // 
            this.Ckb_Range7.AutoSize = true;
            this.Ckb_Range7.Location = new System.Drawing.Point(142, 49);
            this.Ckb_Range7.Name = "Ckb_Range7";
            this.Ckb_Range7.Size = new System.Drawing.Size(63, 21);
            this.Ckb_Range7.TabIndex = 136;
            this.Ckb_Range7.Text = "偶奇偶";
            this.Ckb_Range7.UseVisualStyleBackColor = true;
            // 
            // Ckb_Range6
            // 
            this.Ckb_Range6.AutoSize = true;
            this.Ckb_Range6.Location = new System.Drawing.Point(74, 49);
            this.Ckb_Range6.Name = "Ckb_Range6";
            this.Ckb_Range6.Size = new System.Drawing.Size(63, 21);
            this.Ckb_Range6.TabIndex = 135;
            this.Ckb_Range6.Text = "偶偶奇";
            this.Ckb_Range6.UseVisualStyleBackColor = true;
            // 
            // Ckb_Range5
            // 
            this.Ckb_Range5.AutoSize = true;
            this.Ckb_Range5.Location = new System.Drawing.Point(6, 49);
            this.Ckb_Range5.Name = "Ckb_Range5";
            this.Ckb_Range5.Size = new System.Drawing.Size(63, 21);
            this.Ckb_Range5.TabIndex = 134;
            this.Ckb_Range5.Text = "偶偶偶";
            this.Ckb_Range5.UseVisualStyleBackColor = true;
            // 
            // Ckb_Range4
            // 
            this.Ckb_Range4.AutoSize = true;
            this.Ckb_Range4.Location = new System.Drawing.Point(210, 22);
            this.Ckb_Range4.Name = "Ckb_Range4";
            this.Ckb_Range4.Size = new System.Drawing.Size(63, 21);
            this.Ckb_Range4.TabIndex = 133;
            this.Ckb_Range4.Text = "偶奇奇";
            this.Ckb_Range4.UseVisualStyleBackColor = true;
            // 
            // Ckb_Range3
            // 
            this.Ckb_Range3.AutoSize = true;
            this.Ckb_Range3.Location = new System.Drawing.Point(142, 22);
            this.Ckb_Range3.Name = "Ckb_Range3";
            this.Ckb_Range3.Size = new System.Drawing.Size(63, 21);
            this.Ckb_Range3.TabIndex = 132;
            this.Ckb_Range3.Text = "奇偶奇";
            this.Ckb_Range3.UseVisualStyleBackColor = true;
            // 
            // Ckb_Range2
            // 
            this.Ckb_Range2.AutoSize = true;
            this.Ckb_Range2.Location = new System.Drawing.Point(74, 22);
            this.Ckb_Range2.Name = "Ckb_Range2";
            this.Ckb_Range2.Size = new System.Drawing.Size(63, 21);
            this.Ckb_Range2.TabIndex = 131;
            this.Ckb_Range2.Text = "奇奇偶";
            this.Ckb_Range2.UseVisualStyleBackColor = true;
            // 
            // Ckb_Range1
            // 
            this.Ckb_Range1.AutoSize = true;
            this.Ckb_Range1.Location = new System.Drawing.Point(6, 22);
            this.Ckb_Range1.Name = "Ckb_Range1";
            this.Ckb_Range1.Size = new System.Drawing.Size(63, 21);
            this.Ckb_Range1.TabIndex = 130;
            this.Ckb_Range1.Text = "奇奇奇";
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
            this.Grp_Main.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Grp_Main.Location = new System.Drawing.Point(0, 0);
            this.Grp_Main.Name = "Grp_Main";
            this.Grp_Main.Size = new System.Drawing.Size(275, 105);
            this.Grp_Main.TabIndex = 163;
            this.Grp_Main.TabStop = false;
            this.Grp_Main.Text = "奇偶排除";
            // 
            // Shrink13
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.Grp_Main);
            this.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Name = "Shrink13";
            this.Size = new System.Drawing.Size(275, 105);
            this.Load += new System.EventHandler(this.Shrink13_Load);
            this.Grp_Main.ResumeLayout(false);
            this.Grp_Main.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.CheckBox Ckb_UnSelect;
        private System.Windows.Forms.CheckBox Ckb_Select;
        private System.Windows.Forms.CheckBox Ckb_Range8;
        private System.Windows.Forms.CheckBox Ckb_Range7;
        private System.Windows.Forms.CheckBox Ckb_Range6;
        private System.Windows.Forms.CheckBox Ckb_Range5;
        private System.Windows.Forms.CheckBox Ckb_Range4;
        private System.Windows.Forms.CheckBox Ckb_Range3;
        private System.Windows.Forms.CheckBox Ckb_Range2;
        private System.Windows.Forms.CheckBox Ckb_Range1;
        private System.Windows.Forms.GroupBox Grp_Main;
    }
}
