/*
 * The base of the program's dialogs (FrmCJEncrypt and the Frm* boxes beside it): a fixed, centred
 * window in 微软雅黑 9pt whose button-style check boxes, gathered in CheckBoxList, are styled on
 * Load. The Add* helpers lay out the controls the small dialogs repeat: labels, radio buttons, check
 * boxes, text boxes, the styled buttons and the bottom bar with 确定 and 取消.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace IntelligentPlanning
{
    public class ExForm : Form
    {
        public List<CheckBox> CheckBoxList = new List<CheckBox>();

        protected Panel Pnl_Bottom;

        protected CheckBox Ckb_Ok;

        protected CheckBox Ckb_Cancel;

        public ExForm()
        {
            this.Font = new Font("微软雅黑", 9F);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
        }

        protected override void OnLoad(EventArgs e)
        {
            AppHelper.StyleToggleButtons(this.CheckBoxList);
            base.OnLoad(e);
        }

        protected Label AddLabel(Control parent, string text, int x, int y)
        {
            Label lbl = new Label();
            lbl.AutoSize = true;
            lbl.Location = new Point(x, y);
            lbl.Text = text;
            parent.Controls.Add(lbl);
            return lbl;
        }

        /// <summary>
        /// A radio button on the form itself, at the left margin.
        /// </summary>
        protected RadioButton AddRadio(string name, string text, int y)
        {
            RadioButton rdb = new RadioButton();
            rdb.AutoSize = true;
            rdb.Location = new Point(12, y);
            rdb.Name = name;
            rdb.Text = text;
            this.Controls.Add(rdb);
            return rdb;
        }

        protected CheckBox AddCheck(string name, string text, int x, int y, bool value)
        {
            CheckBox ckb = new CheckBox();
            ckb.AutoSize = true;
            ckb.Checked = value;
            ckb.Location = new Point(x, y);
            ckb.Name = name;
            ckb.Text = text;
            this.Controls.Add(ckb);
            return ckb;
        }

        protected TextBox AddTextBox(Control parent, string name, string text, int x, int y, int width)
        {
            TextBox txt = new TextBox();
            txt.Location = new Point(x, y);
            txt.Name = name;
            txt.Size = new Size(width, 23);
            txt.Text = text;
            parent.Controls.Add(txt);
            return txt;
        }

        protected CheckBox AddButton(Control parent, string name, string text, Image image, int x, int y, EventHandler click)
        {
            CheckBox ckb = new CheckBox();
            InitButton(ckb, name, text, image, new Point(x, y), new Size(80, 25));
            if (image == null)
            {
                ckb.TextAlign = ContentAlignment.MiddleCenter;
            }
            ckb.Click += click;
            parent.Controls.Add(ckb);
            this.CheckBoxList.Add(ckb);
            return ckb;
        }

        /// <summary>
        /// Makes a check box a flat push button (AutoCheck off) with its image before the text, as
        /// the dialogs' buttons and the panels' (CountBase, ShrinkEX, FNLineBase) are drawn.
        /// </summary>
        internal static void InitButton(CheckBox ckb, string name, string text, Image image, Point location, Size size)
        {
            ckb.Appearance = Appearance.Button;
            ckb.AutoCheck = false;
            ckb.FlatAppearance.BorderSize = 0;
            ckb.FlatStyle = FlatStyle.Flat;
            ckb.Image = image;
            ckb.ImageAlign = ContentAlignment.MiddleLeft;
            ckb.Location = location;
            ckb.Name = name;
            ckb.Size = size;
            ckb.Text = text;
            ckb.TextAlign = ContentAlignment.MiddleRight;
            ckb.TextImageRelation = TextImageRelation.ImageBeforeText;
            ckb.UseVisualStyleBackColor = true;
        }

        /// <summary>
        /// Docks the 35-pixel bar with 确定 and, when cancelResult is not None, 取消 to the bottom
        /// right. 确定 runs okClick, which sets DialogResult when its values pass; 取消 sets
        /// cancelResult and so closes a modal dialog.
        /// </summary>
        protected void AddBottom(EventHandler okClick, DialogResult cancelResult)
        {
            this.Pnl_Bottom = new Panel();
            this.Pnl_Bottom.Dock = DockStyle.Bottom;
            this.Pnl_Bottom.Name = "Pnl_Bottom";
            this.Pnl_Bottom.Size = new Size(this.ClientSize.Width, 35);
            this.Ckb_Ok = this.AddButton(this.Pnl_Bottom, "Ckb_Ok", "确定", IntelligentPlanning.Properties.Resources.OkRound, this.ClientSize.Width - 172, 5, okClick);
            this.Ckb_Ok.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            if (cancelResult != DialogResult.None)
            {
                this.Ckb_Cancel = this.AddButton(this.Pnl_Bottom, "Ckb_Cancel", "取消", IntelligentPlanning.Properties.Resources.CancelRound, this.ClientSize.Width - 86, 5, delegate { this.DialogResult = cancelResult; });
                this.Ckb_Cancel.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            }
            else
            {
                this.Ckb_Ok.Left = this.ClientSize.Width - 86;
            }
            this.Controls.Add(this.Pnl_Bottom);
        }
    }
}
