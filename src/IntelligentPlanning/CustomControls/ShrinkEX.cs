/*
 * The two-digit (二星) filter tab, the sibling of ShrinkSX. It builds every code 00 to 99 and keeps
 * those that hold at least one 胆码 (Sk_EXDM), whose 012 remainder pattern is not excluded
 * (Sk_EXL012Exclude, a Shrink3) and whose type is not excluded (Sk_EXTypeExclude, a Shrink11: both
 * digits equal is 豹子, two different digits 组六). The result and its count show on the right,
 * with generate, reset and copy buttons as in ShrinkSX. The children keep their own ticks in the
 * registry under their names, which differ from ShrinkSX's so the two tabs do not share keys.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace IntelligentPlanning.CustomControls
{
    public class ShrinkEX : UserControl
    {
        private Panel Pnl_Shrink;

        private GroupBox Grp_NumList;

        private RichTextBox Txt_Number;

        private Panel Pnl_ReturnBottom;

        private CheckBox Ckb_Shrink;

        private CheckBox Ckb_Reset;

        private CheckBox Ckb_Copy;

        private Shrink1 Sk_EXDM;

        private Shrink3 Sk_EXL012Exclude;

        private Shrink11 Sk_EXTypeExclude;

        /// <summary>
        /// Codes that passed the latest generation, joined into Txt_Number.
        /// </summary>
        private List<string> numberList = new List<string>();

        /// <summary>
        /// Docking runs in reverse of the order controls are added, so Sk_EXDM, added last, ends at
        /// the top of Pnl_Shrink. Grp_NumList is added before Pnl_Shrink, so it fills what the left
        /// panel leaves, and Txt_Number fills the space above Pnl_ReturnBottom.
        /// </summary>
        private void InitializeComponent()
        {
            this.Pnl_Shrink = new Panel();
            this.Sk_EXTypeExclude = new Shrink11();
            this.Sk_EXL012Exclude = new Shrink3();
            this.Sk_EXDM = new Shrink1();
            this.Grp_NumList = new GroupBox();
            this.Txt_Number = new RichTextBox();
            this.Pnl_ReturnBottom = new Panel();
            this.Ckb_Shrink = new CheckBox();
            this.Ckb_Reset = new CheckBox();
            this.Ckb_Copy = new CheckBox();
            this.Pnl_Shrink.SuspendLayout();
            this.Grp_NumList.SuspendLayout();
            this.Pnl_ReturnBottom.SuspendLayout();
            this.SuspendLayout();
            this.Pnl_Shrink.AutoScroll = true;
            this.Pnl_Shrink.BorderStyle = BorderStyle.FixedSingle;
            this.Pnl_Shrink.Controls.Add(this.Sk_EXTypeExclude);
            this.Pnl_Shrink.Controls.Add(this.Sk_EXL012Exclude);
            this.Pnl_Shrink.Controls.Add(this.Sk_EXDM);
            this.Pnl_Shrink.Dock = DockStyle.Left;
            this.Pnl_Shrink.Name = "Pnl_Shrink";
            this.Pnl_Shrink.Size = new Size(242, 536);
            this.InitializeFilter(this.Sk_EXDM, "Sk_EXDM", 105);
            this.InitializeFilter(this.Sk_EXL012Exclude, "Sk_EXL012Exclude", 103);
            this.InitializeFilter(this.Sk_EXTypeExclude, "Sk_EXTypeExclude", 55);
            this.Grp_NumList.Controls.Add(this.Txt_Number);
            this.Grp_NumList.Controls.Add(this.Pnl_ReturnBottom);
            this.Grp_NumList.Dock = DockStyle.Fill;
            this.Grp_NumList.Name = "Grp_NumList";
            this.Grp_NumList.TabStop = false;
            this.Grp_NumList.Text = "我的号码";
            this.Txt_Number.BorderStyle = BorderStyle.FixedSingle;
            this.Txt_Number.Dock = DockStyle.Fill;
            this.Txt_Number.Name = "Txt_Number";
            this.Txt_Number.ContextMenuStrip = ContextMenuStripHelper.GetContextMenuStrip(this.Txt_Number);
            this.Pnl_ReturnBottom.Controls.Add(this.Ckb_Shrink);
            this.Pnl_ReturnBottom.Controls.Add(this.Ckb_Reset);
            this.Pnl_ReturnBottom.Controls.Add(this.Ckb_Copy);
            this.Pnl_ReturnBottom.Dock = DockStyle.Bottom;
            this.Pnl_ReturnBottom.Name = "Pnl_ReturnBottom";
            this.Pnl_ReturnBottom.Size = new Size(457, 35);
            this.InitializeButton(this.Ckb_Shrink, "Ckb_Shrink", "生成号码", IntelligentPlanning.Properties.Resources.Filter, 196);
            this.InitializeButton(this.Ckb_Copy, "Ckb_Copy", "复制号码", IntelligentPlanning.Properties.Resources.Copy, 282);
            this.InitializeButton(this.Ckb_Reset, "Ckb_Reset", "重置条件", IntelligentPlanning.Properties.Resources.Reset, 368);
            this.Ckb_Shrink.Click += new EventHandler(this.Ckb_Shrink_Click);
            this.Ckb_Copy.Click += new EventHandler(this.Ckb_Copy_Click);
            this.Ckb_Reset.Click += new EventHandler(this.Ckb_Reset_Click);
            this.AutoScaleDimensions = new SizeF(96f, 96f);
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.Controls.Add(this.Grp_NumList);
            this.Controls.Add(this.Pnl_Shrink);
            this.Font = new Font("微软雅黑", 9f);
            this.Margin = new Padding(3, 4, 3, 4);
            this.Name = "ShrinkEX";
            this.Size = new Size(1000, 536);
            this.Load += new EventHandler(this.ShrinkEX_Load);
            this.Pnl_Shrink.ResumeLayout(false);
            this.Grp_NumList.ResumeLayout(false);
            this.Pnl_ReturnBottom.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Each filter stacks at the top of the left panel, 240 wide, at its own height (105, 103
        /// or 55). The name given here replaces any name the filter set in its constructor.
        /// </summary>
        private void InitializeFilter(UserControl filter, string name, int height)
        {
            filter.BorderStyle = BorderStyle.FixedSingle;
            filter.Dock = DockStyle.Top;
            filter.Font = new Font("微软雅黑", 9f);
            filter.Margin = new Padding(3, 4, 3, 4);
            filter.Name = name;
            filter.Size = new Size(240, height);
        }

        /// <summary>
        /// Anchored top right, the buttons keep their distance from the right edge as the tab
        /// widens. Their lefts, 196, 282 and 368, space them 86 pixels apart in the 457-wide panel.
        /// </summary>
        private void InitializeButton(CheckBox ckb, string name, string text, Image image, int left)
        {
            ckb.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            ExForm.InitButton(ckb, name, text, image, new Point(left, 5), new Size(80, 25));
        }

        public ShrinkEX()
        {
            this.InitializeComponent();
        }

        private void ShrinkEX_Load(object sender, EventArgs e)
        {
            AppHelper.StyleToggleButtons(new List<CheckBox> { this.Ckb_Shrink, this.Ckb_Copy, this.Ckb_Reset });
        }

        /// <summary>
        /// Passes the save on to the three filters; this control stores nothing of its own.
        /// </summary>
        public void SaveControlInfoByReg()
        {
            this.Sk_EXDM.SaveControlInfoByReg();
            this.Sk_EXL012Exclude.SaveControlInfoByReg();
            this.Sk_EXTypeExclude.SaveControlInfoByReg();
        }

        private void Ckb_Shrink_Click(object sender, EventArgs e)
        {
            this.GenerateNumbers();
        }

        private void GenerateNumbers()
        {
            this.numberList.Clear();
            List<int> dmList = this.Sk_EXDM.GetSelectRange();
            if (dmList.Count == 0)
            {
                AppHelper.ShowMessage("至少要选择一个胆码！", true, MessageBoxIcon.Asterisk, "");
                return;
            }
            List<string> l012List = this.Sk_EXL012Exclude.GetSelectRange();
            List<string> typeList = this.Sk_EXTypeExclude.GetSelectRange();
            foreach (string code in BetCalculator.BuildCombinations(ConfigurationStatus.CombinaType.ZX, 2, 0, 9))
            {
                // Example with only 胆码 5 ticked: 13 is dropped at once, while 05 goes on and is
                // typed 组六 and 55 is typed 豹子. Ticking 豹子 in Sk_EXTypeExclude then drops 55 but
                // keeps 05.
                List<int> digits = BetCalculator.ToDigitList(code);
                // An empty exclusion list means that filter is off, as in ShrinkSX.
                if (digits.Exists(dmList.Contains) && !l012List.Contains(BetCalculator.GetRoad012Sequence(digits)) && !typeList.Contains((digits[0] == digits[1]) ? "豹子" : "组六"))
                {
                    this.numberList.Add(code);
                }
            }
            // The count joins the title only when something passed, for example 我的号码：19 注; with
            // none the title is plain 我的号码.
            this.Grp_NumList.Text = "我的号码" + ((this.numberList.Count > 0) ? $"：{this.numberList.Count} 注" : "");
            this.Txt_Number.Text = BetCalculator.JoinStrings(this.numberList, " ");
        }

        private void Ckb_Reset_Click(object sender, EventArgs e)
        {
            // Only the filters' ticks are cleared; numberList and the text box keep the last
            // result until the next generation.
            this.Sk_EXDM.ResetDefult();
            this.Sk_EXL012Exclude.ResetDefult();
            this.Sk_EXTypeExclude.ResetDefult();
        }

        private void Ckb_Copy_Click(object sender, EventArgs e)
        {
            // The box's current text is copied, so edits typed into it after generation are copied
            // too.
            BetCalculator.CopyToClipboard(this.Txt_Number.Text);
            AppHelper.ShowMessage("复制号码成功！", true, MessageBoxIcon.Asterisk, "");
        }
    }
}
