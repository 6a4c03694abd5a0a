/*
 * A dialog that pre-fills the entry box from AppState.AccountData.string_1 on load, then shows
 * the list returned by RandomHelper.getCJEncrypt in a read-only box. The add button sends the
 * entry text to RandomHelper.updateCJEncrypt. Only when that call succeeds is the text stored back
 * into the shared account field, the box cleared and the list reloaded. Ok and Cancel only set
 * DialogResult, which closes the form when it is shown modally.
 */
using IntelligentPlanning.Properties;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace IntelligentPlanning
{
    public class FrmCJEncrypt : ExForm
    {
        private string regConfigPath = "";
        #region VS代码
        private IContainer components;
        private Panel Pnl_Bottom;
        private Panel Pnl_Main;
        private CheckBox Ckb_Cancel;
        private CheckBox Ckb_Ok;
        private CheckBox Ckb_AddCJEncryptUser;
        private TextBox Txt_FollowMode;
        private Label Lbl_FollowMode;
        private TextBox Txt_AddCJEncryptUser;
        private Label Lbl_AddCJEncryptUser;
        private Panel Pnl_FollowMode;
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager componentResourceManager = new System.ComponentModel.ComponentResourceManager(typeof(FrmCJEncrypt));
            this.Pnl_Main = new System.Windows.Forms.Panel();
            this.Ckb_AddCJEncryptUser = new System.Windows.Forms.CheckBox();
            this.Pnl_FollowMode = new System.Windows.Forms.Panel();
            this.Lbl_FollowMode = new System.Windows.Forms.Label();
            this.Txt_FollowMode = new System.Windows.Forms.TextBox();
            this.Txt_AddCJEncryptUser = new System.Windows.Forms.TextBox();
            this.Lbl_AddCJEncryptUser = new System.Windows.Forms.Label();
            this.Pnl_Bottom = new System.Windows.Forms.Panel();
            this.Ckb_Cancel = new System.Windows.Forms.CheckBox();
            this.Ckb_Ok = new System.Windows.Forms.CheckBox();
            this.Pnl_Main.SuspendLayout();
            this.Pnl_FollowMode.SuspendLayout();
            this.Pnl_Bottom.SuspendLayout();
            base.SuspendLayout();
            this.Pnl_Main.BackColor = System.Drawing.SystemColors.Control;
            this.Pnl_Main.Controls.Add(this.Ckb_AddCJEncryptUser);
            this.Pnl_Main.Controls.Add(this.Pnl_FollowMode);
            this.Pnl_Main.Controls.Add(this.Txt_AddCJEncryptUser);
            this.Pnl_Main.Controls.Add(this.Lbl_AddCJEncryptUser);
            this.Pnl_Main.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Pnl_Main.Location = new System.Drawing.Point(0, 0);
            this.Pnl_Main.Name = "Pnl_Main";
            this.Pnl_Main.Size = new System.Drawing.Size(370, 373);
            this.Pnl_Main.TabIndex = 12;
            this.Ckb_AddCJEncryptUser.Appearance = System.Windows.Forms.Appearance.Button;
            this.Ckb_AddCJEncryptUser.AutoCheck = false;
            this.Ckb_AddCJEncryptUser.FlatAppearance.BorderSize = 0;
            this.Ckb_AddCJEncryptUser.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.Ckb_AddCJEncryptUser.Image = global::IntelligentPlanning.Properties.Resources.Add;
            this.Ckb_AddCJEncryptUser.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.Ckb_AddCJEncryptUser.Location = new System.Drawing.Point(297, 11);
            this.Ckb_AddCJEncryptUser.Name = "Ckb_AddCJEncryptUser";
            this.Ckb_AddCJEncryptUser.Size = new System.Drawing.Size(60, 25);
            this.Ckb_AddCJEncryptUser.TabIndex = 217;
            this.Ckb_AddCJEncryptUser.Text = "新增";
            this.Ckb_AddCJEncryptUser.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.Ckb_AddCJEncryptUser.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.Ckb_AddCJEncryptUser.UseVisualStyleBackColor = true;
            this.Ckb_AddCJEncryptUser.Click += new System.EventHandler(this.Ckb_AddCJEncryptUser_Click);
            this.Pnl_FollowMode.Controls.Add(this.Lbl_FollowMode);
            this.Pnl_FollowMode.Controls.Add(this.Txt_FollowMode);
            this.Pnl_FollowMode.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.Pnl_FollowMode.Location = new System.Drawing.Point(0, 73);
            this.Pnl_FollowMode.Name = "Pnl_FollowMode";
            this.Pnl_FollowMode.Size = new System.Drawing.Size(370, 300);
            this.Pnl_FollowMode.TabIndex = 216;
            this.Lbl_FollowMode.AutoSize = true;
            this.Lbl_FollowMode.Location = new System.Drawing.Point(10, 5);
            this.Lbl_FollowMode.Name = "Lbl_FollowMode";
            this.Lbl_FollowMode.Size = new System.Drawing.Size(68, 17);
            this.Lbl_FollowMode.TabIndex = 189;
            this.Lbl_FollowMode.Text = "当前下级：";
            this.Txt_FollowMode.Location = new System.Drawing.Point(10, 31);
            this.Txt_FollowMode.Multiline = true;
            this.Txt_FollowMode.Name = "Txt_FollowMode";
            this.Txt_FollowMode.ReadOnly = true;
            this.Txt_FollowMode.Size = new System.Drawing.Size(347, 255);
            this.Txt_FollowMode.TabIndex = 188;
            this.Txt_AddCJEncryptUser.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
            this.Txt_AddCJEncryptUser.Location = new System.Drawing.Point(102, 12);
            this.Txt_AddCJEncryptUser.Name = "Txt_AddCJEncryptUser";
            this.Txt_AddCJEncryptUser.Size = new System.Drawing.Size(190, 23);
            this.Txt_AddCJEncryptUser.TabIndex = 3;
            this.Lbl_AddCJEncryptUser.AutoSize = true;
            this.Lbl_AddCJEncryptUser.Location = new System.Drawing.Point(10, 15);
            this.Lbl_AddCJEncryptUser.Name = "Lbl_AddCJEncryptUser";
            this.Lbl_AddCJEncryptUser.Size = new System.Drawing.Size(68, 17);
            this.Lbl_AddCJEncryptUser.TabIndex = 4;
            this.Lbl_AddCJEncryptUser.Text = "新增下级用户：";
            this.Pnl_Bottom.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Pnl_Bottom.Controls.Add(this.Ckb_Cancel);
            this.Pnl_Bottom.Controls.Add(this.Ckb_Ok);
            this.Pnl_Bottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.Pnl_Bottom.Location = new System.Drawing.Point(0, 373);
            this.Pnl_Bottom.Name = "Pnl_Bottom";
            this.Pnl_Bottom.Size = new System.Drawing.Size(370, 35);
            this.Pnl_Bottom.TabIndex = 11;
            this.Ckb_Cancel.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
            this.Ckb_Cancel.Appearance = System.Windows.Forms.Appearance.Button;
            this.Ckb_Cancel.AutoCheck = false;
            this.Ckb_Cancel.FlatAppearance.BorderSize = 0;
            this.Ckb_Cancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.Ckb_Cancel.Image = global::IntelligentPlanning.Properties.Resources.CancelRound;
            this.Ckb_Cancel.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.Ckb_Cancel.Location = new System.Drawing.Point(301, 3);
            this.Ckb_Cancel.Name = "Ckb_Cancel";
            this.Ckb_Cancel.Size = new System.Drawing.Size(60, 25);
            this.Ckb_Cancel.TabIndex = 157;
            this.Ckb_Cancel.Text = "取消";
            this.Ckb_Cancel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.Ckb_Cancel.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.Ckb_Cancel.UseVisualStyleBackColor = true;
            this.Ckb_Cancel.Visible = false;
            this.Ckb_Cancel.Click += new System.EventHandler(this.Ckb_Cancel_Click);
            this.Ckb_Ok.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
            this.Ckb_Ok.Appearance = System.Windows.Forms.Appearance.Button;
            this.Ckb_Ok.AutoCheck = false;
            this.Ckb_Ok.FlatAppearance.BorderSize = 0;
            this.Ckb_Ok.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.Ckb_Ok.Image = global::IntelligentPlanning.Properties.Resources.OkRound;
            this.Ckb_Ok.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.Ckb_Ok.Location = new System.Drawing.Point(235, 3);
            this.Ckb_Ok.Name = "Ckb_Ok";
            this.Ckb_Ok.Size = new System.Drawing.Size(60, 25);
            this.Ckb_Ok.TabIndex = 156;
            this.Ckb_Ok.Text = "确定";
            this.Ckb_Ok.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.Ckb_Ok.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.Ckb_Ok.UseVisualStyleBackColor = true;
            this.Ckb_Ok.Click += new System.EventHandler(this.Ckb_Ok_Click);
            this.AutoScaleDimensions = new System.Drawing.SizeF(96f, 96f);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            base.ClientSize = new System.Drawing.Size(370, 408);
            base.Controls.Add(this.Pnl_Main);
            base.Controls.Add(this.Pnl_Bottom);
            base.Name = "FrmCJEncrypt";
            this.Text = "超级加密设置";
            base.Load += new System.EventHandler(this.FrmCJEncrypt_Load);
            this.Pnl_Main.ResumeLayout(false);
            this.Pnl_Main.PerformLayout();
            this.Pnl_FollowMode.ResumeLayout(false);
            this.Pnl_FollowMode.PerformLayout();
            this.Pnl_Bottom.ResumeLayout(false);
            base.ResumeLayout(false);
        }
        #endregion
        #region 普通代码
        public FrmCJEncrypt(string pRegConfigPath1)
        {
            this.InitializeComponent();
            this.regConfigPath = pRegConfigPath1;
            this.CheckBoxList = new List<CheckBox>
            {
                Ckb_Ok,
                Ckb_Cancel,
                Ckb_AddCJEncryptUser
            };
        }
        private void FrmCJEncrypt_Load(object sender, EventArgs e)
        {
            this.LoadCurrentUser();
            this.LoadCJEncryptUsers();
        }
        private void LoadCJEncryptUsers()
        {
            string users = RandomHelper.getCJEncrypt("");
            // An empty reply leaves the previous list text in place rather than blanking it.
            if (users != "") this.Txt_FollowMode.Text = users;
        }
        private void LoadCurrentUser(){this.Txt_AddCJEncryptUser.Text = AppState.AccountData.string_1;}
        /// <summary>
        /// The Cancel button starts hidden in the layout, so Yes is the only result a visible
        /// button sets.
        /// </summary>
        private void Ckb_Ok_Click(object sender, EventArgs e) { base.DialogResult = DialogResult.Yes; }
        private void Ckb_Cancel_Click(object sender, EventArgs e) { base.DialogResult = DialogResult.No; }
        #endregion
        /// <summary>
        /// 新增超级加密用户
        /// </summary>
        private void Ckb_AddCJEncryptUser_Click(object sender, EventArgs e)
        {
            if (RandomHelper.updateCJEncrypt(this.Txt_AddCJEncryptUser.Text))
            {
                // The field is written before the box is cleared, so it keeps the added name; a
                // failed update changes nothing and shows no message.
                AppState.AccountData.string_1 = this.Txt_AddCJEncryptUser.Text;
                this.Txt_AddCJEncryptUser.Text = string.Empty;

                this.LoadCJEncryptUsers();
                AppHelper.ShowMessage("新增成功！", true, MessageBoxIcon.Asterisk, "");
            }
        }
    }
}
