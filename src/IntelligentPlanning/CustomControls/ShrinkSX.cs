/*
 * Builds a filtered list of three-digit codes from the selections in nine child filter panels, and
 * shows the result with a count. GenerateNumbers takes a snapshot of every panel into shrinkData
 * through GetShrinkData. It then passes each candidate in allCodes through CheckShrinkCode, whose
 * per-filter checks all read that snapshot. Registry settings are loaded on Load through
 * SetControlInfoByReg. SaveControlInfoByReg must run after that: it reuses the same path and
 * lists, then asks each child panel to save its own state.
 */
using static IntelligentPlanning.ConfigurationStatus;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace IntelligentPlanning.CustomControls
{
	public class ShrinkSX : UserControl
	{
		private IContainer components;

		private Panel Pnl_Main;

		private Panel Pnl_Shrink;

		private Panel Pnl_Num;

		private GroupBox Grp_NumList;

		private Panel Pnl_ReturnBottom;

		private RichTextBox Txt_Number;

		private Panel Pnl_Shrink1;

		private Shrink1 Sk_DM;

		private Panel Pnl_Shrink2;

		private Shrink7 Sk_OutExclude;

		private Panel Pnl_ShrinkMain;

		private Shrink10 Sk_AndExclude;

		private Shrink12 Sk_DXExclude;

		private Shrink8 Sk_AndEndExclude;

		private Shrink14 Sk_ZHExclude;

		private Shrink13 Sk_JOExclude;

		private Shrink15 Sk_L012Exclude;

		private Shrink16 Sk_DWExclude;

		private CheckBox Ckb_Copy;

		private CheckBox Ckb_Shrink;

		private CheckBox Ckb_Reset;

		/// <summary>
		/// Codes that passed the latest generation; cleared at the start of every run and joined
		/// into Txt_Number.
		/// </summary>
		private List<string> numberList = new List<string>();

		/// <summary>
		/// Candidate pool; it starts empty and is replaced only when AppState.ConfigurationState is
		/// non-null, so otherwise the previous pool is reused.
		/// </summary>
		private List<string> allCodes = new List<string>();

		/// <summary>
		/// Snapshot of the filter selections; null until GenerateNumbers first runs, and every
		/// Check method dereferences it.
		/// </summary>
		private ShrinkData shrinkData;

		private string registryPath = "";

		/// <summary>
		/// Both lists are created in SetControlInfoByReg, so they are null until Load has run.
		/// </summary>
		private List<Control> registryControls;

		private List<Control> extraRegistryControls;

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			Pnl_Main = new Panel();
			Pnl_Num = new Panel();
			Grp_NumList = new GroupBox();
			Txt_Number = new RichTextBox();
			Pnl_ReturnBottom = new Panel();
			Ckb_Copy = new CheckBox();
			Ckb_Shrink = new CheckBox();
			Ckb_Reset = new CheckBox();
			Pnl_Shrink = new Panel();
			Sk_DWExclude = new Shrink16();
			Pnl_ShrinkMain = new Panel();
			Pnl_Shrink2 = new Panel();
			Sk_ZHExclude = new Shrink14();
			Sk_JOExclude = new Shrink13();
			Sk_DXExclude = new Shrink12();
			Sk_AndEndExclude = new Shrink8();
			Sk_OutExclude = new Shrink7();
			Pnl_Shrink1 = new Panel();
			Sk_L012Exclude = new Shrink15();
			Sk_AndExclude = new Shrink10();
			Sk_DM = new Shrink1();
			Pnl_Main.SuspendLayout();
			Pnl_Num.SuspendLayout();
			Grp_NumList.SuspendLayout();
			Pnl_ReturnBottom.SuspendLayout();
			Pnl_Shrink.SuspendLayout();
			Pnl_ShrinkMain.SuspendLayout();
			Pnl_Shrink2.SuspendLayout();
			Pnl_Shrink1.SuspendLayout();
			SuspendLayout();
			Pnl_Main.Controls.Add(Pnl_Num);
			Pnl_Main.Controls.Add(Pnl_Shrink);
			Pnl_Main.Dock = DockStyle.Fill;
			Pnl_Main.Location = new Point(0, 0);
			Pnl_Main.Name = "Pnl_Main";
			Pnl_Main.Size = new Size(1000, 536);
			Pnl_Main.TabIndex = 0;
			Pnl_Num.BackColor = Color.Transparent;
			Pnl_Num.BorderStyle = BorderStyle.FixedSingle;
			Pnl_Num.Controls.Add(Grp_NumList);
			Pnl_Num.Dock = DockStyle.Fill;
			Pnl_Num.Location = new Point(535, 0);
			Pnl_Num.Name = "Pnl_Num";
			Pnl_Num.Size = new Size(465, 536);
			Pnl_Num.TabIndex = 1;
			Grp_NumList.Controls.Add(Txt_Number);
			Grp_NumList.Controls.Add(Pnl_ReturnBottom);
			Grp_NumList.Dock = DockStyle.Fill;
			Grp_NumList.Location = new Point(0, 0);
			Grp_NumList.Name = "Grp_NumList";
			Grp_NumList.Size = new Size(463, 534);
			Grp_NumList.TabIndex = 67;
			Grp_NumList.TabStop = false;
			Grp_NumList.Text = "我的号码";
			Txt_Number.BorderStyle = BorderStyle.FixedSingle;
			Txt_Number.Dock = DockStyle.Fill;
			Txt_Number.Location = new Point(3, 19);
			Txt_Number.Name = "Txt_Number";
			Txt_Number.Size = new Size(457, 477);
			Txt_Number.TabIndex = 121;
			Txt_Number.ContextMenuStrip = ContextMenuStripHelper.GetContextMenuStrip(Txt_Number);
			Pnl_ReturnBottom.Controls.Add(Ckb_Copy);
			Pnl_ReturnBottom.Controls.Add(Ckb_Shrink);
			Pnl_ReturnBottom.Controls.Add(Ckb_Reset);
			Pnl_ReturnBottom.Dock = DockStyle.Bottom;
			Pnl_ReturnBottom.Location = new Point(3, 496);
			Pnl_ReturnBottom.Name = "Pnl_ReturnBottom";
			Pnl_ReturnBottom.Size = new Size(457, 35);
			Pnl_ReturnBottom.TabIndex = 120;
			Ckb_Copy.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			Ckb_Copy.Appearance = Appearance.Button;
			Ckb_Copy.AutoCheck = false;
			Ckb_Copy.FlatAppearance.BorderSize = 0;
			Ckb_Copy.FlatStyle = FlatStyle.Flat;
			Ckb_Copy.Image = IntelligentPlanning.Properties.Resources.Copy;
			Ckb_Copy.ImageAlign = ContentAlignment.MiddleLeft;
			Ckb_Copy.Location = new Point(282, 5);
			Ckb_Copy.Name = "Ckb_Copy";
			Ckb_Copy.Size = new Size(80, 25);
			Ckb_Copy.TabIndex = 171;
			Ckb_Copy.Text = "复制号码";
			Ckb_Copy.TextAlign = ContentAlignment.MiddleRight;
			Ckb_Copy.TextImageRelation = TextImageRelation.ImageBeforeText;
			Ckb_Copy.UseVisualStyleBackColor = true;
			Ckb_Copy.Click += Ckb_Copy_Click;
			Ckb_Shrink.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			Ckb_Shrink.Appearance = Appearance.Button;
			Ckb_Shrink.AutoCheck = false;
			Ckb_Shrink.FlatAppearance.BorderSize = 0;
			Ckb_Shrink.FlatStyle = FlatStyle.Flat;
			Ckb_Shrink.Image = IntelligentPlanning.Properties.Resources.Filter;
			Ckb_Shrink.ImageAlign = ContentAlignment.MiddleLeft;
			Ckb_Shrink.Location = new Point(196, 5);
			Ckb_Shrink.Name = "Ckb_Shrink";
			Ckb_Shrink.Size = new Size(80, 25);
			Ckb_Shrink.TabIndex = 169;
			Ckb_Shrink.Text = "生成号码";
			Ckb_Shrink.TextAlign = ContentAlignment.MiddleRight;
			Ckb_Shrink.TextImageRelation = TextImageRelation.ImageAboveText;
			Ckb_Shrink.UseVisualStyleBackColor = true;
			Ckb_Shrink.Click += Ckb_Shrink_Click;
			Ckb_Reset.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			Ckb_Reset.Appearance = Appearance.Button;
			Ckb_Reset.AutoCheck = false;
			Ckb_Reset.FlatAppearance.BorderSize = 0;
			Ckb_Reset.FlatStyle = FlatStyle.Flat;
			Ckb_Reset.Image = IntelligentPlanning.Properties.Resources.Reset;
			Ckb_Reset.ImageAlign = ContentAlignment.MiddleLeft;
			Ckb_Reset.Location = new Point(368, 5);
			Ckb_Reset.Name = "Ckb_Reset";
			Ckb_Reset.Size = new Size(80, 25);
			Ckb_Reset.TabIndex = 170;
			Ckb_Reset.Text = "重置条件";
			Ckb_Reset.TextAlign = ContentAlignment.MiddleRight;
			Ckb_Reset.TextImageRelation = TextImageRelation.ImageAboveText;
			Ckb_Reset.UseVisualStyleBackColor = true;
			Ckb_Reset.Click += Ckb_Reset_Click;
			Pnl_Shrink.AutoScroll = true;
			Pnl_Shrink.BackColor = Color.Transparent;
			Pnl_Shrink.BorderStyle = BorderStyle.FixedSingle;
			Pnl_Shrink.Controls.Add(Sk_DWExclude);
			Pnl_Shrink.Controls.Add(Pnl_ShrinkMain);
			Pnl_Shrink.Dock = DockStyle.Left;
			Pnl_Shrink.Location = new Point(0, 0);
			Pnl_Shrink.Name = "Pnl_Shrink";
			Pnl_Shrink.Size = new Size(535, 536);
			Pnl_Shrink.TabIndex = 2;
			Pnl_Shrink.Resize += Pnl_Shrink_Resize;
			Sk_DWExclude.BorderStyle = BorderStyle.FixedSingle;
			Sk_DWExclude.Dock = DockStyle.Top;
			Sk_DWExclude.Font = new Font("微软雅黑", 9f);
			Sk_DWExclude.Location = new Point(0, 470);
			Sk_DWExclude.Margin = new Padding(3, 4, 3, 4);
			Sk_DWExclude.Name = "Sk_DWExclude";
			Sk_DWExclude.Size = new Size(516, 105);
			Sk_DWExclude.TabIndex = 5;
			Pnl_ShrinkMain.Controls.Add(Pnl_Shrink2);
			Pnl_ShrinkMain.Controls.Add(Pnl_Shrink1);
			Pnl_ShrinkMain.Dock = DockStyle.Top;
			Pnl_ShrinkMain.Location = new Point(0, 0);
			Pnl_ShrinkMain.Name = "Pnl_ShrinkMain";
			Pnl_ShrinkMain.Size = new Size(516, 470);
			Pnl_ShrinkMain.TabIndex = 4;
			Pnl_Shrink2.Controls.Add(Sk_ZHExclude);
			Pnl_Shrink2.Controls.Add(Sk_JOExclude);
			Pnl_Shrink2.Controls.Add(Sk_DXExclude);
			Pnl_Shrink2.Controls.Add(Sk_AndEndExclude);
			Pnl_Shrink2.Controls.Add(Sk_OutExclude);
			Pnl_Shrink2.Dock = DockStyle.Left;
			Pnl_Shrink2.Location = new Point(239, 0);
			Pnl_Shrink2.Name = "Pnl_Shrink2";
			Pnl_Shrink2.Size = new Size(275, 470);
			Pnl_Shrink2.TabIndex = 1;
			Sk_ZHExclude.BorderStyle = BorderStyle.FixedSingle;
			Sk_ZHExclude.Dock = DockStyle.Top;
			Sk_ZHExclude.Font = new Font("微软雅黑", 9f);
			Sk_ZHExclude.Location = new Point(0, 362);
			Sk_ZHExclude.Margin = new Padding(3, 4, 3, 4);
			Sk_ZHExclude.Name = "Sk_ZHExclude";
			Sk_ZHExclude.Size = new Size(275, 105);
			Sk_ZHExclude.TabIndex = 7;
			Sk_JOExclude.BorderStyle = BorderStyle.FixedSingle;
			Sk_JOExclude.Dock = DockStyle.Top;
			Sk_JOExclude.Font = new Font("微软雅黑", 9f);
			Sk_JOExclude.Location = new Point(0, 257);
			Sk_JOExclude.Margin = new Padding(3, 4, 3, 4);
			Sk_JOExclude.Name = "Sk_JOExclude";
			Sk_JOExclude.Size = new Size(275, 105);
			Sk_JOExclude.TabIndex = 6;
			Sk_DXExclude.BorderStyle = BorderStyle.FixedSingle;
			Sk_DXExclude.Dock = DockStyle.Top;
			Sk_DXExclude.Font = new Font("微软雅黑", 9f);
			Sk_DXExclude.Location = new Point(0, 152);
			Sk_DXExclude.Margin = new Padding(3, 4, 3, 4);
			Sk_DXExclude.Name = "Sk_DXExclude";
			Sk_DXExclude.Size = new Size(275, 105);
			Sk_DXExclude.TabIndex = 5;
			Sk_AndEndExclude.BorderStyle = BorderStyle.FixedSingle;
			Sk_AndEndExclude.Dock = DockStyle.Top;
			Sk_AndEndExclude.Font = new Font("微软雅黑", 9f);
			Sk_AndEndExclude.Location = new Point(0, 76);
			Sk_AndEndExclude.Margin = new Padding(3, 4, 3, 4);
			Sk_AndEndExclude.Name = "Sk_AndEndExclude";
			Sk_AndEndExclude.Size = new Size(275, 76);
			Sk_AndEndExclude.TabIndex = 4;
			Sk_OutExclude.BorderStyle = BorderStyle.FixedSingle;
			Sk_OutExclude.Dock = DockStyle.Top;
			Sk_OutExclude.Font = new Font("微软雅黑", 9f);
			Sk_OutExclude.Location = new Point(0, 0);
			Sk_OutExclude.Margin = new Padding(3, 4, 3, 4);
			Sk_OutExclude.Name = "Sk_OutExclude";
			Sk_OutExclude.Size = new Size(275, 76);
			Sk_OutExclude.TabIndex = 3;
			Pnl_Shrink1.Controls.Add(Sk_L012Exclude);
			Pnl_Shrink1.Controls.Add(Sk_AndExclude);
			Pnl_Shrink1.Controls.Add(Sk_DM);
			Pnl_Shrink1.Dock = DockStyle.Left;
			Pnl_Shrink1.Location = new Point(0, 0);
			Pnl_Shrink1.Name = "Pnl_Shrink1";
			Pnl_Shrink1.Size = new Size(239, 470);
			Pnl_Shrink1.TabIndex = 0;
			Sk_L012Exclude.BorderStyle = BorderStyle.FixedSingle;
			Sk_L012Exclude.Dock = DockStyle.Top;
			Sk_L012Exclude.Font = new Font("微软雅黑", 9f);
			Sk_L012Exclude.Location = new Point(0, 290);
			Sk_L012Exclude.Margin = new Padding(3, 4, 3, 4);
			Sk_L012Exclude.Name = "Sk_L012Exclude";
			Sk_L012Exclude.Size = new Size(239, 177);
			Sk_L012Exclude.TabIndex = 7;
			Sk_AndExclude.BorderStyle = BorderStyle.FixedSingle;
			Sk_AndExclude.Dock = DockStyle.Top;
			Sk_AndExclude.Font = new Font("微软雅黑", 9f);
			Sk_AndExclude.Location = new Point(0, 105);
			Sk_AndExclude.Margin = new Padding(3, 4, 3, 4);
			Sk_AndExclude.Name = "Sk_AndExclude";
			Sk_AndExclude.Size = new Size(239, 185);
			Sk_AndExclude.TabIndex = 5;
			Sk_DM.BorderStyle = BorderStyle.FixedSingle;
			Sk_DM.Dock = DockStyle.Top;
			Sk_DM.Font = new Font("微软雅黑", 9f);
			Sk_DM.Location = new Point(0, 0);
			Sk_DM.Margin = new Padding(3, 4, 3, 4);
			Sk_DM.Name = "Sk_DM";
			Sk_DM.Size = new Size(239, 105);
			Sk_DM.TabIndex = 0;
			AutoScaleDimensions = new SizeF(96f, 96f);
			AutoScaleMode = AutoScaleMode.Dpi;
			Controls.Add(Pnl_Main);
			Font = new Font("微软雅黑", 9f);
			Margin = new Padding(3, 4, 3, 4);
			Name = "ShrinkSX";
			Size = new Size(1000, 536);
			Load += ShrinkSX_Load;
			Pnl_Main.ResumeLayout(false);
			Pnl_Num.ResumeLayout(false);
			Grp_NumList.ResumeLayout(false);
			Pnl_ReturnBottom.ResumeLayout(false);
			Pnl_Shrink.ResumeLayout(false);
			Pnl_ShrinkMain.ResumeLayout(false);
			Pnl_Shrink2.ResumeLayout(false);
			Pnl_Shrink1.ResumeLayout(false);
			ResumeLayout(false);
		}

		public ShrinkSX()
		{
			InitializeComponent();
		}

		private void ShrinkSX_Load(object sender, EventArgs e)
		{
			List<CheckBox> list = new List<CheckBox>();
			list.Add(Ckb_Shrink);
			list.Add(Ckb_Copy);
			list.Add(Ckb_Reset);
			List<CheckBox> btns = list;
			AppHelper.StyleToggleButtons(btns);

            SetControlInfoByReg();
		}

        public void SetControlInfoByReg()
        {
            // The key ends with this control's Name, which InitializeComponent sets to "ShrinkSX",
            // so renaming the control changes where settings are stored.
            registryPath = @"software\GARVERIA\CXGGJ\DlgConfig\" + AppState.AppCnName + "\\" + this.Name;
            registryControls = new List<Control>();
            extraRegistryControls = new List<Control>();
            AppHelper.LoadRegistryValues(registryControls, registryPath);
            AppHelper.LoadExtraRegistryValues(extraRegistryControls, registryPath);
        }
        public void SaveControlInfoByReg()
        {
            AppHelper.SaveRegistryValues(registryControls, registryPath);
            AppHelper.SaveExtraRegistryValues(extraRegistryControls, registryPath);
            // The child panels persist their own selections; this control writes only its own two
            // lists.
            Sk_DM.SaveControlInfoByReg();
            Sk_AndExclude.SaveControlInfoByReg();
            Sk_L012Exclude.SaveControlInfoByReg();
            Sk_DXExclude.SaveControlInfoByReg();
            Sk_JOExclude.SaveControlInfoByReg();
            Sk_ZHExclude.SaveControlInfoByReg();
            Sk_OutExclude.SaveControlInfoByReg();
            Sk_AndEndExclude.SaveControlInfoByReg();
            Sk_DWExclude.SaveControlInfoByReg();
        }

		private void Pnl_Shrink_Resize(object sender, EventArgs e)
		{
			// The stacked filters are 470 + 105 = 575 pixels tall, so the threshold compares
			// against that plus the border. For example, a height of 536 gives width 535, and a
			// height of 600 gives width 517.
			Pnl_Shrink.Width = ((Pnl_Shrink.Height <= 577) ? 535 : 517);
		}

		private void Ckb_Shrink_Click(object sender, EventArgs e)
		{
			GenerateNumbers();
		}

		private void GenerateNumbers()
		{
			// The list is cleared before validation, so a rejected run leaves numberList empty
			// while Txt_Number and the count label keep their previous contents.
			numberList.Clear();
			shrinkData = GetShrinkData();
			// The required-digit filter is mandatory, because CheckDM rejects every code when its
			// list is empty.
			if (shrinkData.DM.CodeList.Count == 0)
			{
				AppHelper.ShowMessage("至少要选择一个胆码！", true, MessageBoxIcon.Asterisk, "");
				return;
			}
			if (AppState.ConfigurationState != null)
			{
				allCodes = BetCalculator.BuildCombinations(CombinaType.ZX, 3, -1, -1);
			}
			foreach (string code in allCodes)
			{
				// Each code is split into digits; CheckDWExclude reads indexes 0 to 2, so every
				// code must yield at least three digits.
				List<int> pCodeList = BetCalculator.ToDigitList(code);
				if (CheckShrinkCode(pCodeList))
				{
					numberList.Add(code);
				}
			}
			// The label is updated before the text box, and both come from the same numberList.
			UpdateNumberCount();
			Txt_Number.Text = BetCalculator.JoinStrings(numberList, " ");
		}

		/// <summary>
		/// Applies the filters in a fixed order and returns at the first failure; a code is kept
		/// only if all nine pass. shrinkData must already be set.
		/// </summary>
		public bool CheckShrinkCode(List<int> pCodeList)
		{
			if (!CheckDM(pCodeList))
			{
				return false;
			}
			if (!CheckAndExclude(pCodeList))
			{
				return false;
			}
			if (!CheckL012Exclude(pCodeList))
			{
				return false;
			}
			if (!CheckDXExclude(pCodeList))
			{
				return false;
			}
			if (!CheckJOExclude(pCodeList))
			{
				return false;
			}
			if (!CheckZHExclude(pCodeList))
			{
				return false;
			}
			if (!CheckOutExclude(pCodeList))
			{
				return false;
			}
			if (!CheckAndEndExclude(pCodeList))
			{
				return false;
			}
			if (!CheckDWExclude(pCodeList))
			{
				return false;
			}
			return true;
		}

		private ShrinkData GetShrinkData()
		{
			ShrinkData result = new ShrinkData();
			// Each panel is read once per run; later edits to the panels do not affect codes
			// already being checked.
			result.DM = new ShrinkDM(Sk_DM.GetSelectRange());
			result.AndExclude = new ShrinkIntExclude(Sk_AndExclude.GetSelectRange());
			result.L012Exclude = new ShrinkStringExclude(Sk_L012Exclude.GetSelectRange());
			result.DXExclude = new ShrinkStringExclude(Sk_DXExclude.GetSelectRange());
			result.JOExclude = new ShrinkStringExclude(Sk_JOExclude.GetSelectRange());
			result.ZHExclude = new ShrinkStringExclude(Sk_ZHExclude.GetSelectRange());
			result.OutExclude = new ShrinkIntExclude(Sk_OutExclude.GetSelectRange());
			result.AndEndExclude = new ShrinkIntExclude(Sk_AndEndExclude.GetSelectRange());
			// The position filter gets one list per digit position.
			result.DWExclude = new ShrinkDWExclude(Sk_DWExclude.GetSelectRange1(), Sk_DWExclude.GetSelectRange2(), Sk_DWExclude.GetSelectRange3());
			return result;
		}

		/// <summary>
		/// Passes when any digit is among the required digits. With required {5}, digits 3,5,8 pass
		/// and digits 1,2,4 fail.
		/// </summary>
		private bool CheckDM(List<int> pCodeList)
		{
			ShrinkDM shrinkDM = shrinkData.DM;
			foreach (int item in pCodeList)
			{
				if (shrinkDM.CodeList.Contains(item))
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Every exclusion check follows this pattern: an empty list means the rule is off and the
		/// code passes; otherwise the code is rejected when its computed value is in the list. For
		/// example, digits 1,2,3 sum to 6 and are rejected if 6 is selected.
		/// </summary>
		private bool CheckAndExclude(List<int> pCodeList)
		{
			ShrinkIntExclude andExclude = shrinkData.AndExclude;
			int item = BetCalculator.SumInts(pCodeList);
			if (andExclude.RangeList.Count != 0 && andExclude.RangeList.Contains(item))
			{
				return false;
			}
			return true;
		}

		private bool CheckL012Exclude(List<int> pCodeList)
		{
			ShrinkStringExclude l012Exclude = shrinkData.L012Exclude;
			// The value here is a string sequence, so it must match the panel's entries exactly.
			string item = BetCalculator.GetRoad012Sequence(pCodeList);
			if (l012Exclude.RangeList.Count != 0 && l012Exclude.RangeList.Contains(item))
			{
				return false;
			}
			return true;
		}

		private bool CheckDXExclude(List<int> pCodeList)
		{
			ShrinkStringExclude dxExclude = shrinkData.DXExclude;
			string item = BetCalculator.GetBigSmallSequence(pCodeList, 4);
			if (dxExclude.RangeList.Count != 0 && dxExclude.RangeList.Contains(item))
			{
				return false;
			}
			return true;
		}

		private bool CheckJOExclude(List<int> pCodeList)
		{
			ShrinkStringExclude joExclude = shrinkData.JOExclude;
			string item = BetCalculator.GetOddEvenSequence(pCodeList);
			if (joExclude.RangeList.Count != 0 && joExclude.RangeList.Contains(item))
			{
				return false;
			}
			return true;
		}

		private bool CheckZHExclude(List<int> pCodeList)
		{
			ShrinkStringExclude zhExclude = shrinkData.ZHExclude;
			string item = BetCalculator.GetPrimeCompositeSequence(pCodeList);
			if (zhExclude.RangeList.Count != 0 && zhExclude.RangeList.Contains(item))
			{
				return false;
			}
			return true;
		}

		private bool CheckOutExclude(List<int> pCodeList)
		{
			ShrinkIntExclude outExclude = shrinkData.OutExclude;
			int item = BetCalculator.GetSpan(pCodeList);
			if (outExclude.RangeList.Count != 0 && outExclude.RangeList.Contains(item))
			{
				return false;
			}
			return true;
		}

		private bool CheckAndEndExclude(List<int> pCodeList)
		{
			ShrinkIntExclude andEndExclude = shrinkData.AndEndExclude;
			int item = BetCalculator.GetSumTail(pCodeList);
			if (andEndExclude.RangeList.Count != 0 && andEndExclude.RangeList.Contains(item))
			{
				return false;
			}
			return true;
		}

		private bool CheckDWExclude(List<int> pCodeList)
		{
			ShrinkDWExclude dwExclude = shrinkData.DWExclude;
			// Each list tests only its own position: the first list checks the first digit, and so
			// on, and an empty list skips that position.
			if (dwExclude.RangeList1.Count != 0 && dwExclude.RangeList1.Contains(pCodeList[0]))
			{
				return false;
			}
			if (dwExclude.RangeList2.Count != 0 && dwExclude.RangeList2.Contains(pCodeList[1]))
			{
				return false;
			}
			if (dwExclude.RangeList3.Count != 0 && dwExclude.RangeList3.Contains(pCodeList[2]))
			{
				return false;
			}
			return true;
		}

		/// <summary>
		/// Only the filter panels are reset; the generated numbers and the count label stay as they
		/// are.
		/// </summary>
		private void Ckb_Reset_Click(object sender, EventArgs e)
		{
			Sk_DM.ResetDefult();
			Sk_AndExclude.ResetDefult();
			Sk_L012Exclude.ResetDefult();
			Sk_DXExclude.ResetDefult();
			Sk_JOExclude.ResetDefult();
			Sk_ZHExclude.ResetDefult();
			Sk_OutExclude.ResetDefult();
			Sk_AndEndExclude.ResetDefult();
			Sk_DWExclude.ResetDefult();
		}

		private void Ckb_Copy_Click(object sender, EventArgs e)
		{
			// Copies whatever the box currently holds, including manual edits, and shows the
			// success message without checking the result.
			BetCalculator.CopyToClipboard(Txt_Number.Text);
			AppHelper.ShowMessage("复制号码成功！", true, MessageBoxIcon.Asterisk, "");
		}

		private void UpdateNumberCount()
		{
			string text = "我的号码";
			// A zero count shows the bare title; 12 codes give "我的号码：12 注".
			if (numberList.Count > 0)
			{
				text += $"：{numberList.Count} 注";
			}
			Grp_NumList.Text = text;
		}
	}
}
