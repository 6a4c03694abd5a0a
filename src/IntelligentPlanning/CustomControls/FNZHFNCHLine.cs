/*
 * Edits an FNZHFNCH configuration in a scrollable UserControl. SetControlValue pushes a saved
 * object into the controls, and GetControlValue builds a fresh one back; on bad input it returns
 * null with an error message. The scheme list lives only in schemeList, and the grid runs in
 * virtual mode, reading each row from that list by index, so every change to the list is followed
 * by RefreshGrid to keep the row count in step. Checkbox and radio handlers keep dependent inputs
 * usable only while their switch is on, and isMoreVisible drives the extra-settings panel. Load
 * must run before the grid columns and the panel toggle exist.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace IntelligentPlanning.CustomControls {
	public class FNZHFNCHLine : UserControl {
		private System.ComponentModel.IContainer components;
		private Label Lbl_Name;
		private TextBox Txt_BTPlan;
		private Label Lbl_FBType;
		private ComboBox Cbb_FBType;
		private Label Lbl_MNBets;
		private NumTextBox Txt_MN4;
		private CheckBox Ckb_MN4;
		private NumTextBox Txt_MN3;
		private CheckBox Ckb_MN3;
		private NumTextBox Txt_MN2;
		private CheckBox Ckb_MN2;
		private NumTextBox Txt_MN1;
		private CheckBox Ckb_MN1;
		private NumTextBox Txt_YLStopBets;
		private Label Lbl_StopBets;
		private CheckBox Ckb_YLStopBets;
		private CheckBox Ckb_KSStopBets;
		private NumTextBox Txt_KSStopBets;
		private RadioButton Rdb_BTPlan;
		private Panel Pnl_Times;
		private RadioButton Rdb_BTFN;
		private ComboBox Cbb_BTFN;
		private Panel Pnl_More;
		private Label Lbl_MoreHint;
		private ErrorProvider errorProvider;
		private BetsTimeLine BT_Time;
		private Panel Pnl_ZHFNLTCH;
		private Panel Pnl_ZHFNCHBottom;
		private NumericUpDown Nm_KSHT;
		private Label Lbl_KSHT;
		private NumTextBox Txt_KSHT;
		private CheckBox Ckb_KSHT;
		private NumericUpDown Nm_YLHT;
		private Label Lbl_YLHT;
		private Label Lbl_YKHT;
		private NumTextBox Txt_YLHT;
		private CheckBox Ckb_YLHT;
		private CheckBox Ckb_DeleteZHFNCH;
		private CheckBox Ckb_EditZHFNCH;
		private CheckBox Ckb_AddZHFNCH;
		private CheckBox Ckb_ClearZHFNCH;
		private CheckBox Ckb_BTCount;
		private CheckBox Ckb_BTFN;
		private CheckBox Ckb_More;
		private Label Lbl_ZHFNCHZJ;
		private NumTextBox Txt_ZHFNCHZJ;
		private DragRowGrid Egv_ZHFNCHList;
		private Label Lbl_ZHFNCHZJHint;
		/// <summary>
		/// Filled on first Load with the name label and handed to AppHelper.ApplyLabelStyle; null until
		/// then.
		/// </summary>
		public List<Label> LabelList;
		public List<Button> ButtonList;
		/// <summary>
		/// Built in Load and null before that, which is why UpdateMoreVisibility checks it.
		/// </summary>
		private List<Control> moreControls;
		/// <summary>
		/// Whether the extra-settings panel is open; taken from the loaded configuration, flipped
		/// by Ckb_More and saved back as VisibleMore.
		/// </summary>
		private bool isMoreVisible;
		/// <summary>
		/// Makes the Load setup run once; a second run would, among other things, attach a second
		/// CellValueNeeded handler in InitGrid.
		/// </summary>
		private bool isLoaded;
		/// <summary>
		/// Working list behind the grid: grid row i shows schemeList[i]. SetControlValue replaces
		/// its content and GetControlValue writes it out.
		/// </summary>
		private List<ConfigurationStatus.ConfigurationItem> schemeList = new List<ConfigurationStatus.ConfigurationItem>();
		public FNZHFNCHLine() { InitializeComponent(); }
		public string Hint { get => Lbl_Name.Text; set { Lbl_Name.Text = value; } }
		protected override void Dispose(bool disposing) {
			if (disposing && components != null) components.Dispose();
			base.Dispose(disposing);
		}
		/// <summary>
		/// Pnl_More starts hidden and Lbl_MoreHint visible, matching the false default of
		/// isMoreVisible. The money and jump boxes start disabled until their checkbox is ticked.
		/// The two NumericUpDown controls keep the default 0 to 100 range. The toggle-style
		/// checkboxes have AutoCheck off, so clicking never changes Checked and they act as push
		/// buttons.
		/// </summary>
		private void InitializeComponent() { this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FNZHFNCHLine));
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
			this.Lbl_Name = new System.Windows.Forms.Label();
			this.Txt_BTPlan = new System.Windows.Forms.TextBox();
			this.Lbl_FBType = new System.Windows.Forms.Label();
			this.Cbb_FBType = new System.Windows.Forms.ComboBox();
			this.Lbl_MNBets = new System.Windows.Forms.Label();
			this.Txt_MN4 = new IntelligentPlanning.CustomControls.NumTextBox();
			this.Ckb_MN4 = new System.Windows.Forms.CheckBox();
			this.Txt_MN3 = new IntelligentPlanning.CustomControls.NumTextBox();
			this.Ckb_MN3 = new System.Windows.Forms.CheckBox();
			this.Txt_MN2 = new IntelligentPlanning.CustomControls.NumTextBox();
			this.Ckb_MN2 = new System.Windows.Forms.CheckBox();
			this.Txt_MN1 = new IntelligentPlanning.CustomControls.NumTextBox();
			this.Ckb_MN1 = new System.Windows.Forms.CheckBox();
			this.Txt_YLStopBets = new IntelligentPlanning.CustomControls.NumTextBox();
			this.Lbl_StopBets = new System.Windows.Forms.Label();
			this.Ckb_YLStopBets = new System.Windows.Forms.CheckBox();
			this.Ckb_KSStopBets = new System.Windows.Forms.CheckBox();
			this.Txt_KSStopBets = new IntelligentPlanning.CustomControls.NumTextBox();
			this.Rdb_BTPlan = new System.Windows.Forms.RadioButton();
			this.Pnl_Times = new System.Windows.Forms.Panel();
			this.Ckb_BTCount = new System.Windows.Forms.CheckBox();
			this.Ckb_BTFN = new System.Windows.Forms.CheckBox();
			this.Cbb_BTFN = new System.Windows.Forms.ComboBox();
			this.Rdb_BTFN = new System.Windows.Forms.RadioButton();
			this.Pnl_More = new System.Windows.Forms.Panel();
			this.Nm_KSHT = new System.Windows.Forms.NumericUpDown();
			this.Lbl_KSHT = new System.Windows.Forms.Label();
			this.Txt_KSHT = new IntelligentPlanning.CustomControls.NumTextBox();
			this.Ckb_KSHT = new System.Windows.Forms.CheckBox();
			this.Nm_YLHT = new System.Windows.Forms.NumericUpDown();
			this.Lbl_YLHT = new System.Windows.Forms.Label();
			this.Lbl_YKHT = new System.Windows.Forms.Label();
			this.Txt_YLHT = new IntelligentPlanning.CustomControls.NumTextBox();
			this.Ckb_YLHT = new System.Windows.Forms.CheckBox();
			this.BT_Time = new IntelligentPlanning.CustomControls.BetsTimeLine();
			this.Lbl_MoreHint = new System.Windows.Forms.Label();
			this.errorProvider = new System.Windows.Forms.ErrorProvider(this.components);
			this.Pnl_ZHFNLTCH = new System.Windows.Forms.Panel();
			this.Egv_ZHFNCHList = new DragRowGrid(this.components);
			this.Pnl_ZHFNCHBottom = new System.Windows.Forms.Panel();
			this.Ckb_AddZHFNCH = new System.Windows.Forms.CheckBox();
			this.Ckb_EditZHFNCH = new System.Windows.Forms.CheckBox();
			this.Ckb_DeleteZHFNCH = new System.Windows.Forms.CheckBox();
			this.Ckb_ClearZHFNCH = new System.Windows.Forms.CheckBox();
			this.Ckb_More = new System.Windows.Forms.CheckBox();
			this.Lbl_ZHFNCHZJ = new System.Windows.Forms.Label();
			this.Txt_ZHFNCHZJ = new IntelligentPlanning.CustomControls.NumTextBox();
			this.Lbl_ZHFNCHZJHint = new System.Windows.Forms.Label();
			this.Pnl_Times.SuspendLayout();
			this.Pnl_More.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.Nm_KSHT)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.Nm_YLHT)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
			this.Pnl_ZHFNLTCH.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.Egv_ZHFNCHList)).BeginInit();
			this.Pnl_ZHFNCHBottom.SuspendLayout();
			this.SuspendLayout();
			this.Lbl_Name.AutoSize = true;
			this.Lbl_Name.Location = new System.Drawing.Point(3, 7);
			this.Lbl_Name.Name = "Lbl_Name";
			this.Lbl_Name.Size = new System.Drawing.Size(80, 17);
			this.Lbl_Name.TabIndex = 0;
			this.Lbl_Name.Text = "组合方案出号";
			this.Txt_BTPlan.Location = new System.Drawing.Point(93, 5);
			this.Txt_BTPlan.Multiline = true;
			this.Txt_BTPlan.Name = "Txt_BTPlan";
			this.Txt_BTPlan.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.Txt_BTPlan.Size = new System.Drawing.Size(233, 75);
			this.Txt_BTPlan.TabIndex = 26;
			this.Txt_BTPlan.Text = "1,2,3";
			this.Lbl_FBType.AutoSize = true;
			this.Lbl_FBType.Location = new System.Drawing.Point(3, 8);
			this.Lbl_FBType.Name = "Lbl_FBType";
			this.Lbl_FBType.Size = new System.Drawing.Size(68, 17);
			this.Lbl_FBType.TabIndex = 30;
			this.Lbl_FBType.Text = "翻倍方式：";
			this.Cbb_FBType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.Cbb_FBType.FormattingEnabled = true;
			this.Cbb_FBType.Items.AddRange(new object[] {
            "挂翻倍",
            "中翻倍"});
			this.Cbb_FBType.Location = new System.Drawing.Point(77, 5);
			this.Cbb_FBType.Name = "Cbb_FBType";
			this.Cbb_FBType.Size = new System.Drawing.Size(120, 25);
			this.Cbb_FBType.TabIndex = 247;
			this.Lbl_MNBets.AutoSize = true;
			this.Lbl_MNBets.Location = new System.Drawing.Point(161, 125);
			this.Lbl_MNBets.Name = "Lbl_MNBets";
			this.Lbl_MNBets.Size = new System.Drawing.Size(56, 17);
			this.Lbl_MNBets.TabIndex = 257;
			this.Lbl_MNBets.Text = "循环切换";
			this.Txt_MN4.Enabled = false;
			this.Txt_MN4.Location = new System.Drawing.Point(313, 133);
			this.Txt_MN4.Name = "Txt_MN4";
			this.Txt_MN4.Size = new System.Drawing.Size(60, 23);
			this.Txt_MN4.TabIndex = 256;
			this.Txt_MN4.Text = "50000";
			this.Ckb_MN4.AutoSize = true;
			this.Ckb_MN4.Location = new System.Drawing.Point(222, 135);
			this.Ckb_MN4.Name = "Ckb_MN4";
			this.Ckb_MN4.Size = new System.Drawing.Size(87, 21);
			this.Ckb_MN4.TabIndex = 255;
			this.Ckb_MN4.Text = "真实投注输";
			this.Ckb_MN4.UseVisualStyleBackColor = true;
			this.Ckb_MN4.CheckedChanged += new System.EventHandler(this.Ckb_MN4_CheckedChanged);
			this.Txt_MN3.Enabled = false;
			this.Txt_MN3.Location = new System.Drawing.Point(97, 133);
			this.Txt_MN3.Name = "Txt_MN3";
			this.Txt_MN3.Size = new System.Drawing.Size(60, 23);
			this.Txt_MN3.TabIndex = 254;
			this.Txt_MN3.Text = "50000";
			this.Ckb_MN3.AutoSize = true;
			this.Ckb_MN3.Location = new System.Drawing.Point(6, 135);
			this.Ckb_MN3.Name = "Ckb_MN3";
			this.Ckb_MN3.Size = new System.Drawing.Size(87, 21);
			this.Ckb_MN3.TabIndex = 253;
			this.Ckb_MN3.Text = "模拟投注赢";
			this.Ckb_MN3.UseVisualStyleBackColor = true;
			this.Ckb_MN3.CheckedChanged += new System.EventHandler(this.Ckb_MN3_CheckedChanged);
			this.Txt_MN2.Enabled = false;
			this.Txt_MN2.Location = new System.Drawing.Point(313, 108);
			this.Txt_MN2.Name = "Txt_MN2";
			this.Txt_MN2.Size = new System.Drawing.Size(60, 23);
			this.Txt_MN2.TabIndex = 252;
			this.Txt_MN2.Text = "50000";
			this.Ckb_MN2.AutoSize = true;
			this.Ckb_MN2.Location = new System.Drawing.Point(222, 110);
			this.Ckb_MN2.Name = "Ckb_MN2";
			this.Ckb_MN2.Size = new System.Drawing.Size(87, 21);
			this.Ckb_MN2.TabIndex = 251;
			this.Ckb_MN2.Text = "真实投注赢";
			this.Ckb_MN2.UseVisualStyleBackColor = true;
			this.Ckb_MN2.CheckedChanged += new System.EventHandler(this.Ckb_MN2_CheckedChanged);
			this.Txt_MN1.Enabled = false;
			this.Txt_MN1.Location = new System.Drawing.Point(97, 108);
			this.Txt_MN1.Name = "Txt_MN1";
			this.Txt_MN1.Size = new System.Drawing.Size(60, 23);
			this.Txt_MN1.TabIndex = 250;
			this.Txt_MN1.Text = "50000";
			this.Ckb_MN1.AutoSize = true;
			this.Ckb_MN1.Location = new System.Drawing.Point(6, 110);
			this.Ckb_MN1.Name = "Ckb_MN1";
			this.Ckb_MN1.Size = new System.Drawing.Size(87, 21);
			this.Ckb_MN1.TabIndex = 249;
			this.Ckb_MN1.Text = "模拟投注输";
			this.Ckb_MN1.UseVisualStyleBackColor = true;
			this.Ckb_MN1.CheckedChanged += new System.EventHandler(this.Ckb_MN1_CheckedChanged);
			this.Txt_YLStopBets.Enabled = false;
			this.Txt_YLStopBets.Location = new System.Drawing.Point(155, 76);
			this.Txt_YLStopBets.Name = "Txt_YLStopBets";
			this.Txt_YLStopBets.Size = new System.Drawing.Size(60, 23);
			this.Txt_YLStopBets.TabIndex = 287;
			this.Txt_YLStopBets.Text = "50000";
			this.Lbl_StopBets.AutoSize = true;
			this.Lbl_StopBets.Location = new System.Drawing.Point(3, 78);
			this.Lbl_StopBets.Name = "Lbl_StopBets";
			this.Lbl_StopBets.Size = new System.Drawing.Size(68, 17);
			this.Lbl_StopBets.TabIndex = 284;
			this.Lbl_StopBets.Text = "止损盈亏：";
			this.Ckb_YLStopBets.AutoSize = true;
			this.Ckb_YLStopBets.Location = new System.Drawing.Point(75, 77);
			this.Ckb_YLStopBets.Name = "Ckb_YLStopBets";
			this.Ckb_YLStopBets.Size = new System.Drawing.Size(75, 21);
			this.Ckb_YLStopBets.TabIndex = 293;
			this.Ckb_YLStopBets.Text = "盈利大于";
			this.Ckb_YLStopBets.UseVisualStyleBackColor = true;
			this.Ckb_YLStopBets.CheckedChanged += new System.EventHandler(this.Ckb_YLStopBets_CheckedChanged);
			this.Ckb_KSStopBets.AutoSize = true;
			this.Ckb_KSStopBets.Location = new System.Drawing.Point(226, 77);
			this.Ckb_KSStopBets.Name = "Ckb_KSStopBets";
			this.Ckb_KSStopBets.Size = new System.Drawing.Size(75, 21);
			this.Ckb_KSStopBets.TabIndex = 295;
			this.Ckb_KSStopBets.Text = "亏损大于";
			this.Ckb_KSStopBets.UseVisualStyleBackColor = true;
			this.Ckb_KSStopBets.CheckedChanged += new System.EventHandler(this.Ckb_KSStopBets_CheckedChanged);
			this.Txt_KSStopBets.Enabled = false;
			this.Txt_KSStopBets.Location = new System.Drawing.Point(306, 76);
			this.Txt_KSStopBets.Name = "Txt_KSStopBets";
			this.Txt_KSStopBets.Size = new System.Drawing.Size(60, 23);
			this.Txt_KSStopBets.TabIndex = 294;
			this.Txt_KSStopBets.Text = "50000";
			this.Rdb_BTPlan.AutoSize = true;
			this.Rdb_BTPlan.Checked = true;
			this.Rdb_BTPlan.Location = new System.Drawing.Point(3, 6);
			this.Rdb_BTPlan.Name = "Rdb_BTPlan";
			this.Rdb_BTPlan.Size = new System.Drawing.Size(86, 21);
			this.Rdb_BTPlan.TabIndex = 299;
			this.Rdb_BTPlan.TabStop = true;
			this.Rdb_BTPlan.Text = "直线倍投：";
			this.Rdb_BTPlan.UseVisualStyleBackColor = true;
			this.Rdb_BTPlan.CheckedChanged += new System.EventHandler(this.Rdb_BTType_CheckedChanged);
			this.Pnl_Times.Controls.Add(this.Ckb_BTCount);
			this.Pnl_Times.Controls.Add(this.Ckb_BTFN);
			this.Pnl_Times.Controls.Add(this.Cbb_BTFN);
			this.Pnl_Times.Controls.Add(this.Rdb_BTFN);
			this.Pnl_Times.Controls.Add(this.Rdb_BTPlan);
			this.Pnl_Times.Controls.Add(this.Txt_BTPlan);
			this.Pnl_Times.Location = new System.Drawing.Point(0, 294);
			this.Pnl_Times.Name = "Pnl_Times";
			this.Pnl_Times.Size = new System.Drawing.Size(525, 85);
			this.Pnl_Times.TabIndex = 301;
			this.Ckb_BTCount.Appearance = System.Windows.Forms.Appearance.Button;
			this.Ckb_BTCount.AutoCheck = false;
			this.Ckb_BTCount.FlatAppearance.BorderSize = 0;
			this.Ckb_BTCount.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.Ckb_BTCount.Image = global::IntelligentPlanning.Properties.Resources.MathCount;
			this.Ckb_BTCount.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.Ckb_BTCount.Location = new System.Drawing.Point(3, 33);
			this.Ckb_BTCount.Name = "Ckb_BTCount";
			this.Ckb_BTCount.Size = new System.Drawing.Size(80, 25);
			this.Ckb_BTCount.TabIndex = 339;
			this.Ckb_BTCount.Text = "计算倍投";
			this.Ckb_BTCount.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.Ckb_BTCount.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
			this.Ckb_BTCount.UseVisualStyleBackColor = true;
			this.Ckb_BTCount.Click += new System.EventHandler(this.Ckb_BTCount_Click);
			this.Ckb_BTFN.Appearance = System.Windows.Forms.Appearance.Button;
			this.Ckb_BTFN.AutoCheck = false;
			this.Ckb_BTFN.FlatAppearance.BorderSize = 0;
			this.Ckb_BTFN.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.Ckb_BTFN.Image = global::IntelligentPlanning.Properties.Resources.PlanEdit;
			this.Ckb_BTFN.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.Ckb_BTFN.Location = new System.Drawing.Point(332, 33);
			this.Ckb_BTFN.Name = "Ckb_BTFN";
			this.Ckb_BTFN.Size = new System.Drawing.Size(80, 25);
			this.Ckb_BTFN.TabIndex = 338;
			this.Ckb_BTFN.Text = "方案设置";
			this.Ckb_BTFN.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.Ckb_BTFN.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
			this.Ckb_BTFN.UseVisualStyleBackColor = true;
			this.Ckb_BTFN.Click += new System.EventHandler(this.Ckb_BTFN_Click);
			this.Cbb_BTFN.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.Cbb_BTFN.Enabled = false;
			this.Cbb_BTFN.FormattingEnabled = true;
			this.Cbb_BTFN.Location = new System.Drawing.Point(423, 5);
			this.Cbb_BTFN.Name = "Cbb_BTFN";
			this.Cbb_BTFN.Size = new System.Drawing.Size(95, 25);
			this.Cbb_BTFN.TabIndex = 301;
			this.Rdb_BTFN.AutoSize = true;
			this.Rdb_BTFN.Location = new System.Drawing.Point(332, 6);
			this.Rdb_BTFN.Name = "Rdb_BTFN";
			this.Rdb_BTFN.Size = new System.Drawing.Size(86, 21);
			this.Rdb_BTFN.TabIndex = 300;
			this.Rdb_BTFN.Text = "高级倍投：";
			this.Rdb_BTFN.UseVisualStyleBackColor = true;
			this.Rdb_BTFN.CheckedChanged += new System.EventHandler(this.Rdb_BTType_CheckedChanged);
			this.Pnl_More.Controls.Add(this.Nm_KSHT);
			this.Pnl_More.Controls.Add(this.Lbl_KSHT);
			this.Pnl_More.Controls.Add(this.Txt_KSHT);
			this.Pnl_More.Controls.Add(this.Ckb_KSHT);
			this.Pnl_More.Controls.Add(this.Nm_YLHT);
			this.Pnl_More.Controls.Add(this.Lbl_YLHT);
			this.Pnl_More.Controls.Add(this.Lbl_YKHT);
			this.Pnl_More.Controls.Add(this.Txt_YLHT);
			this.Pnl_More.Controls.Add(this.Ckb_YLHT);
			this.Pnl_More.Controls.Add(this.BT_Time);
			this.Pnl_More.Controls.Add(this.Ckb_MN1);
			this.Pnl_More.Controls.Add(this.Txt_MN1);
			this.Pnl_More.Controls.Add(this.Ckb_MN2);
			this.Pnl_More.Controls.Add(this.Txt_MN2);
			this.Pnl_More.Controls.Add(this.Ckb_MN3);
			this.Pnl_More.Controls.Add(this.Txt_MN3);
			this.Pnl_More.Controls.Add(this.Ckb_MN4);
			this.Pnl_More.Controls.Add(this.Txt_MN4);
			this.Pnl_More.Controls.Add(this.Lbl_MNBets);
			this.Pnl_More.Controls.Add(this.Ckb_KSStopBets);
			this.Pnl_More.Controls.Add(this.Lbl_StopBets);
			this.Pnl_More.Controls.Add(this.Txt_KSStopBets);
			this.Pnl_More.Controls.Add(this.Txt_YLStopBets);
			this.Pnl_More.Controls.Add(this.Ckb_YLStopBets);
			this.Pnl_More.Controls.Add(this.Lbl_FBType);
			this.Pnl_More.Controls.Add(this.Cbb_FBType);
			this.Pnl_More.Location = new System.Drawing.Point(0, 417);
			this.Pnl_More.Name = "Pnl_More";
			this.Pnl_More.Size = new System.Drawing.Size(525, 195);
			this.Pnl_More.TabIndex = 309;
			this.Pnl_More.Visible = false;
			this.Nm_KSHT.Enabled = false;
			this.Nm_KSHT.Location = new System.Drawing.Point(457, 43);
			this.Nm_KSHT.Name = "Nm_KSHT";
			this.Nm_KSHT.Size = new System.Drawing.Size(50, 23);
			this.Nm_KSHT.TabIndex = 336;
			this.Nm_KSHT.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.Lbl_KSHT.AutoSize = true;
			this.Lbl_KSHT.Enabled = false;
			this.Lbl_KSHT.Location = new System.Drawing.Point(409, 45);
			this.Lbl_KSHT.Name = "Lbl_KSHT";
			this.Lbl_KSHT.Size = new System.Drawing.Size(44, 17);
			this.Lbl_KSHT.TabIndex = 335;
			this.Lbl_KSHT.Text = "跳局数";
			this.Txt_KSHT.Enabled = false;
			this.Txt_KSHT.Location = new System.Drawing.Point(355, 42);
			this.Txt_KSHT.Name = "Txt_KSHT";
			this.Txt_KSHT.Size = new System.Drawing.Size(50, 23);
			this.Txt_KSHT.TabIndex = 333;
			this.Txt_KSHT.Text = "50000";
			this.Ckb_KSHT.AutoSize = true;
			this.Ckb_KSHT.Location = new System.Drawing.Point(300, 43);
			this.Ckb_KSHT.Name = "Ckb_KSHT";
			this.Ckb_KSHT.Size = new System.Drawing.Size(51, 21);
			this.Ckb_KSHT.TabIndex = 334;
			this.Ckb_KSHT.Text = "亏损";
			this.Ckb_KSHT.UseVisualStyleBackColor = true;
			this.Ckb_KSHT.CheckedChanged += new System.EventHandler(this.Ckb_KSHT_CheckedChanged);
			this.Nm_YLHT.Enabled = false;
			this.Nm_YLHT.Location = new System.Drawing.Point(232, 42);
			this.Nm_YLHT.Name = "Nm_YLHT";
			this.Nm_YLHT.Size = new System.Drawing.Size(50, 23);
			this.Nm_YLHT.TabIndex = 332;
			this.Nm_YLHT.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.Lbl_YLHT.AutoSize = true;
			this.Lbl_YLHT.Enabled = false;
			this.Lbl_YLHT.Location = new System.Drawing.Point(184, 44);
			this.Lbl_YLHT.Name = "Lbl_YLHT";
			this.Lbl_YLHT.Size = new System.Drawing.Size(44, 17);
			this.Lbl_YLHT.TabIndex = 331;
			this.Lbl_YLHT.Text = "跳局数";
			this.Lbl_YKHT.AutoSize = true;
			this.Lbl_YKHT.Location = new System.Drawing.Point(3, 43);
			this.Lbl_YKHT.Name = "Lbl_YKHT";
			this.Lbl_YKHT.Size = new System.Drawing.Size(68, 17);
			this.Lbl_YKHT.TabIndex = 328;
			this.Lbl_YKHT.Text = "盈亏跳转：";
			this.Txt_YLHT.Enabled = false;
			this.Txt_YLHT.Location = new System.Drawing.Point(130, 41);
			this.Txt_YLHT.Name = "Txt_YLHT";
			this.Txt_YLHT.Size = new System.Drawing.Size(50, 23);
			this.Txt_YLHT.TabIndex = 329;
			this.Txt_YLHT.Text = "50000";
			this.Ckb_YLHT.AutoSize = true;
			this.Ckb_YLHT.Location = new System.Drawing.Point(75, 42);
			this.Ckb_YLHT.Name = "Ckb_YLHT";
			this.Ckb_YLHT.Size = new System.Drawing.Size(51, 21);
			this.Ckb_YLHT.TabIndex = 330;
			this.Ckb_YLHT.Text = "盈利";
			this.Ckb_YLHT.UseVisualStyleBackColor = true;
			this.Ckb_YLHT.CheckedChanged += new System.EventHandler(this.Ckb_YLHT_CheckedChanged);
			this.BT_Time.Font = new System.Drawing.Font("微软雅黑", 9F);
			this.BT_Time.Location = new System.Drawing.Point(1, 158);
			this.BT_Time.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.BT_Time.Name = "BT_Time";
			this.BT_Time.Size = new System.Drawing.Size(520, 35);
			this.BT_Time.TabIndex = 316;
			this.Lbl_MoreHint.AutoSize = true;
			this.Lbl_MoreHint.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Bold);
			this.Lbl_MoreHint.Location = new System.Drawing.Point(88, 389);
			this.Lbl_MoreHint.Name = "Lbl_MoreHint";
			this.Lbl_MoreHint.Size = new System.Drawing.Size(140, 17);
			this.Lbl_MoreHint.TabIndex = 314;
			this.Lbl_MoreHint.Text = "【设置更多参数请点击】\r\n";
			this.errorProvider.ContainerControl = this;
			this.errorProvider.Icon = global::IntelligentPlanning.Properties.Resources.Err_Hint;
			this.Pnl_ZHFNLTCH.Controls.Add(this.Egv_ZHFNCHList);
			this.Pnl_ZHFNLTCH.Controls.Add(this.Pnl_ZHFNCHBottom);
			this.Pnl_ZHFNLTCH.Location = new System.Drawing.Point(6, 26);
			this.Pnl_ZHFNLTCH.Name = "Pnl_ZHFNLTCH";
			this.Pnl_ZHFNLTCH.Size = new System.Drawing.Size(320, 262);
			this.Pnl_ZHFNLTCH.TabIndex = 319;
			this.Egv_ZHFNCHList.AllowUserToAddRows = false;
			this.Egv_ZHFNCHList.AllowUserToDeleteRows = false;
			this.Egv_ZHFNCHList.AllowUserToResizeColumns = false;
			this.Egv_ZHFNCHList.AllowUserToResizeRows = false;
			this.Egv_ZHFNCHList.BackgroundColor = System.Drawing.SystemColors.Control;
			this.Egv_ZHFNCHList.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.Egv_ZHFNCHList.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
			dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
			dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Window;
			dataGridViewCellStyle1.Font = new System.Drawing.Font("微软雅黑", 9F);
			dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.ControlText;
			dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
			dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
			dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
			this.Egv_ZHFNCHList.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
			this.Egv_ZHFNCHList.ColumnHeadersHeight = 30;
			this.Egv_ZHFNCHList.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
			dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
			dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Control;
			dataGridViewCellStyle2.Font = new System.Drawing.Font("微软雅黑", 9F);
			dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
			dataGridViewCellStyle2.SelectionBackColor = System.Drawing.Color.SteelBlue;
			dataGridViewCellStyle2.SelectionForeColor = System.Drawing.Color.White;
			dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
			this.Egv_ZHFNCHList.DefaultCellStyle = dataGridViewCellStyle2;
			this.Egv_ZHFNCHList.Dock = System.Windows.Forms.DockStyle.Fill;
			this.Egv_ZHFNCHList.DragLineColor = System.Drawing.Color.Silver;
			this.Egv_ZHFNCHList.ExternalVirtualMode = true;
			this.Egv_ZHFNCHList.GridColor = System.Drawing.Color.Silver;
			this.Egv_ZHFNCHList.HeaderCheckState = System.Windows.Forms.CheckState.Checked;
			this.Egv_ZHFNCHList.Location = new System.Drawing.Point(0, 0);
			this.Egv_ZHFNCHList.MergedHeaderBackColor = System.Drawing.SystemColors.Control;
			this.Egv_ZHFNCHList.MergedHeaderForeColor = System.Drawing.Color.Black;
			this.Egv_ZHFNCHList.MultiSelect = false;
			this.Egv_ZHFNCHList.Name = "Egv_ZHFNCHList";
			this.Egv_ZHFNCHList.RowHeadersVisible = false;
			this.Egv_ZHFNCHList.DisplayRowCount = 17;
			dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Control;
			dataGridViewCellStyle3.SelectionBackColor = System.Drawing.Color.FromArgb(222, 232, 252);
			dataGridViewCellStyle3.SelectionForeColor = System.Drawing.Color.Black;
			this.Egv_ZHFNCHList.RowsDefaultCellStyle = dataGridViewCellStyle3;
			this.Egv_ZHFNCHList.RowTemplate.Height = 23;
			this.Egv_ZHFNCHList.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
			this.Egv_ZHFNCHList.Size = new System.Drawing.Size(320, 227);
			this.Egv_ZHFNCHList.TabIndex = 77;
			this.Egv_ZHFNCHList.CellMouseDoubleClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.Egv_ZHFNCHList_CellMouseDoubleClick);
			this.Pnl_ZHFNCHBottom.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.Pnl_ZHFNCHBottom.Controls.Add(this.Ckb_AddZHFNCH);
			this.Pnl_ZHFNCHBottom.Controls.Add(this.Ckb_EditZHFNCH);
			this.Pnl_ZHFNCHBottom.Controls.Add(this.Ckb_DeleteZHFNCH);
			this.Pnl_ZHFNCHBottom.Controls.Add(this.Ckb_ClearZHFNCH);
			this.Pnl_ZHFNCHBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.Pnl_ZHFNCHBottom.Location = new System.Drawing.Point(0, 227);
			this.Pnl_ZHFNCHBottom.Name = "Pnl_ZHFNCHBottom";
			this.Pnl_ZHFNCHBottom.Size = new System.Drawing.Size(320, 35);
			this.Pnl_ZHFNCHBottom.TabIndex = 75;
			this.Ckb_AddZHFNCH.Appearance = System.Windows.Forms.Appearance.Button;
			this.Ckb_AddZHFNCH.AutoCheck = false;
			this.Ckb_AddZHFNCH.FlatAppearance.BorderSize = 0;
			this.Ckb_AddZHFNCH.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.Ckb_AddZHFNCH.Image = global::IntelligentPlanning.Properties.Resources.Add;
			this.Ckb_AddZHFNCH.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.Ckb_AddZHFNCH.Location = new System.Drawing.Point(4, 5);
			this.Ckb_AddZHFNCH.Name = "Ckb_AddZHFNCH";
			this.Ckb_AddZHFNCH.Size = new System.Drawing.Size(60, 25);
			this.Ckb_AddZHFNCH.TabIndex = 335;
			this.Ckb_AddZHFNCH.Text = "添加";
			this.Ckb_AddZHFNCH.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.Ckb_AddZHFNCH.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
			this.Ckb_AddZHFNCH.UseVisualStyleBackColor = true;
			this.Ckb_AddZHFNCH.Click += new System.EventHandler(this.Ckb_AddZHFNCH_Click);
			this.Ckb_EditZHFNCH.Appearance = System.Windows.Forms.Appearance.Button;
			this.Ckb_EditZHFNCH.AutoCheck = false;
			this.Ckb_EditZHFNCH.FlatAppearance.BorderSize = 0;
			this.Ckb_EditZHFNCH.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.Ckb_EditZHFNCH.Image = global::IntelligentPlanning.Properties.Resources.EditHot;
			this.Ckb_EditZHFNCH.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.Ckb_EditZHFNCH.Location = new System.Drawing.Point(70, 5);
			this.Ckb_EditZHFNCH.Name = "Ckb_EditZHFNCH";
			this.Ckb_EditZHFNCH.Size = new System.Drawing.Size(60, 25);
			this.Ckb_EditZHFNCH.TabIndex = 336;
			this.Ckb_EditZHFNCH.Text = "修改";
			this.Ckb_EditZHFNCH.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.Ckb_EditZHFNCH.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
			this.Ckb_EditZHFNCH.UseVisualStyleBackColor = true;
			this.Ckb_EditZHFNCH.Click += new System.EventHandler(this.Ckb_EditZHFNCH_Click);
			this.Ckb_DeleteZHFNCH.Appearance = System.Windows.Forms.Appearance.Button;
			this.Ckb_DeleteZHFNCH.AutoCheck = false;
			this.Ckb_DeleteZHFNCH.FlatAppearance.BorderSize = 0;
			this.Ckb_DeleteZHFNCH.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.Ckb_DeleteZHFNCH.Image = global::IntelligentPlanning.Properties.Resources.Remove;
			this.Ckb_DeleteZHFNCH.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.Ckb_DeleteZHFNCH.Location = new System.Drawing.Point(136, 5);
			this.Ckb_DeleteZHFNCH.Name = "Ckb_DeleteZHFNCH";
			this.Ckb_DeleteZHFNCH.Size = new System.Drawing.Size(60, 25);
			this.Ckb_DeleteZHFNCH.TabIndex = 337;
			this.Ckb_DeleteZHFNCH.Text = "删除";
			this.Ckb_DeleteZHFNCH.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.Ckb_DeleteZHFNCH.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
			this.Ckb_DeleteZHFNCH.UseVisualStyleBackColor = true;
			this.Ckb_DeleteZHFNCH.Click += new System.EventHandler(this.Ckb_DeleteZHFNCH_Click);
			this.Ckb_ClearZHFNCH.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.Ckb_ClearZHFNCH.Appearance = System.Windows.Forms.Appearance.Button;
			this.Ckb_ClearZHFNCH.AutoCheck = false;
			this.Ckb_ClearZHFNCH.FlatAppearance.BorderSize = 0;
			this.Ckb_ClearZHFNCH.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.Ckb_ClearZHFNCH.Image = global::IntelligentPlanning.Properties.Resources.ClearAll;
			this.Ckb_ClearZHFNCH.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.Ckb_ClearZHFNCH.Location = new System.Drawing.Point(255, 5);
			this.Ckb_ClearZHFNCH.Name = "Ckb_ClearZHFNCH";
			this.Ckb_ClearZHFNCH.Size = new System.Drawing.Size(60, 25);
			this.Ckb_ClearZHFNCH.TabIndex = 338;
			this.Ckb_ClearZHFNCH.Text = "清空";
			this.Ckb_ClearZHFNCH.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.Ckb_ClearZHFNCH.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
			this.Ckb_ClearZHFNCH.UseVisualStyleBackColor = true;
			this.Ckb_ClearZHFNCH.Click += new System.EventHandler(this.Ckb_ClearZHFNCH_Click);
			this.Ckb_More.Appearance = System.Windows.Forms.Appearance.Button;
			this.Ckb_More.AutoCheck = false;
			this.Ckb_More.FlatAppearance.BorderSize = 0;
			this.Ckb_More.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.Ckb_More.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Bold);
			this.Ckb_More.Image = global::IntelligentPlanning.Properties.Resources.WindowDown;
			this.Ckb_More.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.Ckb_More.Location = new System.Drawing.Point(6, 382);
			this.Ckb_More.Name = "Ckb_More";
			this.Ckb_More.Size = new System.Drawing.Size(80, 25);
			this.Ckb_More.TabIndex = 339;
			this.Ckb_More.Text = "更多设置";
			this.Ckb_More.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.Ckb_More.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
			this.Ckb_More.UseVisualStyleBackColor = true;
			this.Ckb_More.Click += new System.EventHandler(this.Ckb_More_Click);
			this.Lbl_ZHFNCHZJ.AutoSize = true;
			this.Lbl_ZHFNCHZJ.Location = new System.Drawing.Point(332, 30);
			this.Lbl_ZHFNCHZJ.Name = "Lbl_ZHFNCHZJ";
			this.Lbl_ZHFNCHZJ.Size = new System.Drawing.Size(65, 17);
			this.Lbl_ZHFNCHZJ.TabIndex = 340;
			this.Lbl_ZHFNCHZJ.Text = "中几=中：";
			this.Txt_ZHFNCHZJ.IsIntNum = true;
			this.Txt_ZHFNCHZJ.Location = new System.Drawing.Point(406, 27);
			this.Txt_ZHFNCHZJ.Name = "Txt_ZHFNCHZJ";
			this.Txt_ZHFNCHZJ.Size = new System.Drawing.Size(110, 23);
			this.Txt_ZHFNCHZJ.SkipChar = ",-";
			this.Txt_ZHFNCHZJ.TabIndex = 341;
			this.Txt_ZHFNCHZJ.Text = "1-10";
			this.Lbl_ZHFNCHZJHint.AutoSize = true;
			this.Lbl_ZHFNCHZJHint.Location = new System.Drawing.Point(332, 60);
			this.Lbl_ZHFNCHZJHint.Name = "Lbl_ZHFNCHZJHint";
			this.Lbl_ZHFNCHZJHint.Size = new System.Drawing.Size(176, 17);
			this.Lbl_ZHFNCHZJHint.TabIndex = 342;
			this.Lbl_ZHFNCHZJHint.Text = "输入空表示全部方案中奖才算中";
			this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.AutoScroll = true;
			this.Controls.Add(this.Lbl_ZHFNCHZJHint);
			this.Controls.Add(this.Lbl_ZHFNCHZJ);
			this.Controls.Add(this.Txt_ZHFNCHZJ);
			this.Controls.Add(this.Ckb_More);
			this.Controls.Add(this.Pnl_ZHFNLTCH);
			this.Controls.Add(this.Lbl_MoreHint);
			this.Controls.Add(this.Pnl_More);
			this.Controls.Add(this.Pnl_Times);
			this.Controls.Add(this.Lbl_Name);
			this.Font = new System.Drawing.Font("微软雅黑", 9F);
			this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.Name = "FNZHFNCHLine";
			this.Size = new System.Drawing.Size(525, 615);
			this.Load += new System.EventHandler(this.FNZHFNCHLine_Load);
			this.Pnl_Times.ResumeLayout(false);
			this.Pnl_Times.PerformLayout();
			this.Pnl_More.ResumeLayout(false);
			this.Pnl_More.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.Nm_KSHT)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.Nm_YLHT)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
			this.Pnl_ZHFNLTCH.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.Egv_ZHFNCHList)).EndInit();
			this.Pnl_ZHFNCHBottom.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout(); }

		/// <summary>
		/// Names in list order, passed to FrmInputFN when adding or editing.
		/// </summary>
		private List<string> GetSchemeNames() {
			List<string> arrayList2 = new List<string>();
			foreach (ConfigurationStatus.ConfigurationItem zhfnch in schemeList) arrayList2.Add(zhfnch.FNName);
			return arrayList2;
		}
		/// <summary>
		/// Setup that needs the control fully created: colours, grid columns and button styling.
		/// The four simulated/real switch rows are hidden when the account configuration sets
		/// IsHideMNBets.
		/// </summary>
		private void FNZHFNCHLine_Load(object sender, EventArgs e) {
			if (!isLoaded) {
				this.LabelList = new List<Label>() { Lbl_Name };
				AppHelper.ApplyLabelStyle(LabelList);
				this.moreControls = new List<Control>() { Pnl_More };
				Ckb_More.ForeColor = AppState.GetFontColor();
				Lbl_MoreHint.ForeColor = AppState.GetWinColor();
				Lbl_ZHFNCHZJHint.ForeColor = AppState.GetWinColor();
				InitGrid();
				List<CheckBox> list = new List<CheckBox>();
				list.Add(Ckb_AddZHFNCH);
				list.Add(Ckb_EditZHFNCH);
				list.Add(Ckb_DeleteZHFNCH);
				list.Add(Ckb_ClearZHFNCH);
				list.Add(Ckb_BTCount);
				list.Add(Ckb_BTFN);
				list.Add(Ckb_More);
				AppHelper.StyleToggleButtons(list);
				bool showMNBets = !AppState.AccountData.Configuration.IsHideMNBets;
				Lbl_MNBets.Visible = showMNBets;
				Txt_MN4.Visible = showMNBets;
				Ckb_MN4.Visible = showMNBets;
				Txt_MN3.Visible = showMNBets;
				Ckb_MN3.Visible = showMNBets;
				Txt_MN2.Visible = showMNBets;
				Ckb_MN2.Visible = showMNBets;
				Txt_MN1.Visible = showMNBets;
				Ckb_MN1.Visible = showMNBets;
				isLoaded = true;
			}
		}
		/// <summary>
		/// Each money box is editable only while its checkbox is ticked. Setting Checked from code
		/// also fires these handlers, so loaded values restore the Enabled states.
		/// </summary>
		private void Ckb_MN1_CheckedChanged(object sender, EventArgs e) { Txt_MN1.Enabled = Ckb_MN1.Checked; }
		private void Ckb_MN2_CheckedChanged(object sender, EventArgs e) { Txt_MN2.Enabled = Ckb_MN2.Checked; }
		private void Ckb_MN3_CheckedChanged(object sender, EventArgs e) { Txt_MN3.Enabled = Ckb_MN3.Checked; }
		private void Ckb_MN4_CheckedChanged(object sender, EventArgs e) { Txt_MN4.Enabled = Ckb_MN4.Checked; }
		private void Ckb_YLStopBets_CheckedChanged(object sender, EventArgs e) { Txt_YLStopBets.Enabled = Ckb_YLStopBets.Checked; }
		private void Ckb_KSStopBets_CheckedChanged(object sender, EventArgs e) { Txt_KSStopBets.Enabled = Ckb_KSStopBets.Checked; }
		/// <summary>
		/// Wired to both radio buttons. The straight plan text and its calculator button are usable
		/// only in Plan mode; the scheme combo and its settings button only in FN mode.
		/// </summary>
		private void Rdb_BTType_CheckedChanged(object sender, EventArgs e) {
			bool isChecked = Rdb_BTPlan.Checked;
			Txt_BTPlan.Enabled = isChecked;
			Ckb_BTCount.Enabled = isChecked;
			isChecked = Rdb_BTFN.Checked;
			Cbb_BTFN.Enabled = isChecked;
			Ckb_BTFN.Enabled = isChecked;
		}
		/// <summary>
		/// Reads the entered name from the static FrmInputFN.OutValue, appends a new item built
		/// from it and refreshes the grid. Nothing changes if the dialog is cancelled.
		/// </summary>
		private void Ckb_AddZHFNCH_Click(object sender, EventArgs e) {
			using (FrmInputFN frmInputFN = new FrmInputFN(GetSchemeNames(), true))
			if (frmInputFN.ShowDialog() == DialogResult.OK) {
				string outValue = FrmInputFN.OutValue;
				ConfigurationStatus.ConfigurationItem zhfnch = new ConfigurationStatus.ConfigurationItem(outValue);
				schemeList.Add(zhfnch);
				AppHelper.smethod_330(schemeList);
				RefreshGrid();
				AppHelper.SelectGridRow(Egv_ZHFNCHList, outValue, 0);
			}
		}
		/// <summary>
		/// Renames the selected item in place. Grid row index equals list index, so the selected
		/// index is used on schemeList directly.
		/// </summary>
		private void Ckb_EditZHFNCH_Click(object sender, EventArgs e) {
			int index = this.GetSelectedIndex();
			if (index != -1) {
				ConfigurationStatus.ConfigurationItem zhfnch = schemeList[index];
				using (FrmInputFN frmInputFN = new FrmInputFN(GetSchemeNames(), false))
				if (frmInputFN.ShowDialog() == DialogResult.OK) {
					zhfnch.FNName = FrmInputFN.OutValue;
					RefreshGrid();
				}
			}
		}
		/// <summary>
		/// After removal the last row is selected, not the neighbour: deleting row 0 of three
		/// leaves two items and selects row 1.
		/// </summary>
		private void Ckb_DeleteZHFNCH_Click(object sender, EventArgs e) {
			int index = GetSelectedIndex();
			if (index != -1) {
				schemeList.RemoveAt(index);
				RefreshGrid();
				if (schemeList.Count > 0) Egv_ZHFNCHList.Rows[this.schemeList.Count - 1].Selected = true;
			}
		}
		/// <summary>
		/// An empty list is allowed here, but GetControlValue refuses to save until at least one
		/// scheme is added.
		/// </summary>
		private void Ckb_ClearZHFNCH_Click(object sender, EventArgs e) {
			schemeList.Clear();
			RefreshGrid();
		}
		/// <summary>
		/// Returns -1 when nothing is selected; MultiSelect is off, so at most one row counts.
		/// </summary>
		private int GetSelectedIndex() {
			int result = -1;
			if (Egv_ZHFNCHList.SelectedRows.Count != 0) result = Egv_ZHFNCHList.SelectedRows[0].Index;
			return result;
		}
		/// <summary>
		/// Jump count, label and threshold follow the profit-jump checkbox; the loss-jump handler
		/// below does the same for its three controls.
		/// </summary>
		private void Ckb_YLHT_CheckedChanged(object sender, EventArgs e) {
			bool isChecked = Ckb_YLHT.Checked;
			Nm_YLHT.Enabled = isChecked;
			Lbl_YLHT.Enabled = isChecked;
			Txt_YLHT.Enabled = isChecked;
		}
		private void Ckb_KSHT_CheckedChanged(object sender, EventArgs e) {
			bool isChecked = Ckb_KSHT.Checked;
			Nm_KSHT.Enabled = isChecked;
			Lbl_KSHT.Enabled = isChecked;
			Txt_KSHT.Enabled = isChecked;
		}
		/// <summary>
		/// Throws InvalidCastException if pInfo is not an FNZHFNCH. Cbb_BTFN is rebound from
		/// AppState.BTFNList before SelectComboBoxItem looks up BTFNName in it.
		/// </summary>
		public void SetControlValue(ConfigurationStatus.FNBase pInfo) {
			// Multiplier settings are locked for lotteries in the UpDown group; a null Lottery
			// leaves them enabled.
			if (AppState.ConfigurationState.Lottery != null && AppState.ConfigurationState.Lottery.Group == ConfigurationStatus.LotteryGroup.UpDown) this.Pnl_Times.Enabled = false;
			else this.Pnl_Times.Enabled = true;
			AppHelper.BindComboBox(Cbb_BTFN, AppState.BTFNList);
			ConfigurationStatus.FNZHFNCH fNZHFNCH = (ConfigurationStatus.FNZHFNCH) pInfo;
			// The enum value is used as the item index, so FBType values must match the order of
			// the two combo items.
			this.Cbb_FBType.SelectedIndex = (int) pInfo.FBInfo;
			this.Rdb_BTPlan.Checked = (pInfo.BTType == ConfigurationStatus.SCTimesType.Plan);
			this.Rdb_BTFN.Checked = (pInfo.BTType == ConfigurationStatus.SCTimesType.FN);
			this.Txt_BTPlan.Text = BetCalculator.JoinStrings(pInfo.PlanList, ",");
			AppHelper.SelectComboBoxItem(this.Cbb_BTFN, pInfo.BTFNName);
			this.isMoreVisible = pInfo.VisibleMore;
			// Control numbers do not follow field numbers: MN1/MN3 hold the ZS fields and MN2/MN4
			// the MN fields. GetControlValue uses the same mapping, so values round-trip.
			this.Ckb_MN1.Checked = pInfo.ZSBetsSelect1;
			this.Ckb_MN3.Checked = pInfo.ZSBetsSelect2;
			this.Ckb_MN2.Checked = pInfo.MNBetsSelect1;
			this.Ckb_MN4.Checked = pInfo.MNBetsSelect2;
			this.Txt_MN1.Text = pInfo.ZSBetsMoney1;
			this.Txt_MN3.Text = pInfo.ZSBetsMoney2;
			this.Txt_MN2.Text = pInfo.MNBetsMoney1;
			this.Txt_MN4.Text = pInfo.MNBetsMoney2;
			this.Ckb_YLHT.Checked = pInfo.YLHTSelect;
			this.Ckb_KSHT.Checked = pInfo.KSHTSelect;
			this.Txt_YLHT.Text = pInfo.YLHTMoney;
			this.Txt_KSHT.Text = pInfo.KSHTMoney;
			// NumericUpDown rejects values outside its 0 to 100 range with
			// ArgumentOutOfRangeException.
			this.Nm_YLHT.Value = pInfo.YLHTID;
			this.Nm_KSHT.Value = pInfo.KSHTID;
			this.Ckb_YLStopBets.Checked = pInfo.YLStopSelect;
			this.Ckb_KSStopBets.Checked = pInfo.KSStopSelect;
			this.Txt_YLStopBets.Text = pInfo.YLStopMoney;
			this.Txt_KSStopBets.Text = pInfo.KSStopMoney;
			this.BT_Time.SetControlValue(pInfo);
			// If this runs before Load has built moreControls, only the button image and hint
			// change.
			UpdateMoreVisibility();
			Txt_ZHFNCHZJ.Text = fNZHFNCH.ZHFNCHZJ;
			// Rebuilt from new items made from the saved list, then the grid is resized to match.
			schemeList.Clear();
			foreach (ConfigurationStatus.ConfigurationItem zhfnch in fNZHFNCH.ZHFNCHValueList) {
				ConfigurationStatus.ConfigurationItem zhfnch2 = new ConfigurationStatus.ConfigurationItem(zhfnch);
				schemeList.Add(zhfnch2);
			}
			RefreshGrid();
		}
		/// <summary>
		/// On failure returns null, sets pError and focuses the offending box. BT_Time fills the
		/// new object first and may replace it through ref, so the cast comes after that call.
		/// fNBase and fNZHFNCH then point to the same object, which is why jump fields can be set
		/// through either.
		/// </summary>
		public ConfigurationStatus.FNZHFNCH GetControlValue(ref string pError) {
			ConfigurationStatus.FNZHFNCH result;
			ConfigurationStatus.FNBase fNBase = new ConfigurationStatus.FNZHFNCH();
			BT_Time.GetControlValue(ref fNBase);
			ConfigurationStatus.FNZHFNCH fNZHFNCH = (ConfigurationStatus.FNZHFNCH) fNBase;
			// Checked before anything else is written.
			if (schemeList.Count == 0) {
				pError = "至少要有一个方案！";
				result = null;
			} else {
				AppHelper.smethod_330(schemeList);
				fNZHFNCH.ZHFNCHZJ = Txt_ZHFNCHZJ.Text;
				fNZHFNCH.ZHFNCHValueList.Clear();
				foreach (ConfigurationStatus.ConfigurationItem zhfnch in schemeList) {
					ConfigurationStatus.ConfigurationItem zhfnch2 = new ConfigurationStatus.ConfigurationItem(zhfnch);
					fNZHFNCH.ZHFNCHValueList.Add(zhfnch2);
				}
				fNZHFNCH.FBInfo = (ConfigurationStatus.FBType)this.Cbb_FBType.SelectedIndex;
				fNZHFNCH.BTType = (Rdb_BTPlan.Checked ? ConfigurationStatus.SCTimesType.Plan : ConfigurationStatus.SCTimesType.FN);
				// Full-width commas become ASCII commas first, so "1，2,3" yields the same list as
				// "1,2,3".
				fNZHFNCH.PlanList = BetCalculator.SplitWithPadding((Txt_BTPlan.Text.Replace("，", ",")), ",", -1);
				// An empty list is only an error in Plan mode.
				if (Rdb_BTPlan.Checked && fNZHFNCH.PlanList.Count == 0) {
					pError = "至少要输入一个直线倍投！";
					Txt_BTPlan.Focus();
					result = null;
				} else {
					// The first entry that fails stops the save, with the whole text selected for
					// correction.
					foreach (string text in fNZHFNCH.PlanList) {
						if (!BetCalculator.ValidateIntegerAmount(text, ref pError)) {
							Txt_BTPlan.SelectAll();
							Txt_BTPlan.Focus();
							return null;
						}
					}
					fNZHFNCH.BTFNName = Cbb_BTFN.Text;
					fNZHFNCH.VisibleMore = isMoreVisible;
					fNZHFNCH.ZSBetsSelect1 = Ckb_MN1.Checked;
					fNZHFNCH.ZSBetsSelect2 = Ckb_MN3.Checked;
					fNZHFNCH.MNBetsSelect1 = Ckb_MN2.Checked;
					fNZHFNCH.MNBetsSelect2 = Ckb_MN4.Checked;
					fNZHFNCH.ZSBetsMoney1 = Txt_MN1.Text;
					fNZHFNCH.ZSBetsMoney2 = Txt_MN3.Text;
					fNZHFNCH.MNBetsMoney1 = Txt_MN2.Text;
					fNZHFNCH.MNBetsMoney2 = Txt_MN4.Text;
					fNBase.YLHTSelect = Ckb_YLHT.Checked;
					fNBase.KSHTSelect = Ckb_KSHT.Checked;
					fNBase.YLHTMoney = Txt_YLHT.Text;
					fNBase.KSHTMoney = Txt_KSHT.Text;
					fNBase.YLHTID = Convert.ToInt32(Nm_YLHT.Value);
					fNBase.KSHTID = Convert.ToInt32(Nm_KSHT.Value);
					fNZHFNCH.YLStopSelect = Ckb_YLStopBets.Checked;
					fNZHFNCH.KSStopSelect = Ckb_KSStopBets.Checked;
					fNZHFNCH.YLStopMoney = Txt_YLStopBets.Text;
					fNZHFNCH.KSStopMoney = Txt_KSStopBets.Text;
					result = fNZHFNCH;
				}
			}
			return result;
		}
		/// <summary>
		/// Replaces the straight plan and selects it so the new value stands out.
		/// </summary>
		public void SetBTPlanValue(string pValue) {
			Txt_BTPlan.Text = pValue;
			Txt_BTPlan.SelectAll();
			Txt_BTPlan.Focus();
		}
		private ConfigurationStatus.FBType GetFBType() { return (ConfigurationStatus.FBType) this.Cbb_FBType.SelectedIndex; }
		/// <summary>
		/// Anything other than Plan checked counts as FN, matching GetControlValue.
		/// </summary>
		private ConfigurationStatus.SCTimesType GetTimesType() {
			if (Rdb_BTPlan.Checked) return ConfigurationStatus.SCTimesType.Plan;
			return ConfigurationStatus.SCTimesType.FN;
		}
		/// <summary>
		/// Each click flips the stored state and redraws the arrow, hint and panel together.
		/// </summary>
		private void Ckb_More_Click(object sender, EventArgs e) {
			isMoreVisible = !isMoreVisible;
			UpdateMoreVisibility();
		}
		private void UpdateMoreVisibility() {
			Ckb_More.Image = (isMoreVisible ? Properties.Resources.WindowUp : Properties.Resources.WindowDown);
			Lbl_MoreHint.Visible = !isMoreVisible;
			if (moreControls != null) {
				foreach (Control control in moreControls) control.Visible = isMoreVisible;
			}
		}
		/// <summary>
		/// Hands the straight plan text to the main window; the cast throws InvalidCastException if
		/// Program.MainForm is not an AutoBetsWindow.
		/// </summary>
		private void Ckb_BTCount_Click(object sender, EventArgs e) {
			string text = Txt_BTPlan.Text;
			((AutoBetsWindow)Program.MainForm).SelectBTScheme(text);
		}
		/// <summary>
		/// Same pattern, passing the chosen scheme name to QHBTFN.
		/// </summary>
		private void Ckb_BTFN_Click(object sender, EventArgs e) {
			string text = Cbb_BTFN.Text;
			((AutoBetsWindow)Program.MainForm).QHBTFN(text);
		}
		/// <summary>
		/// One non-sortable column filling the width. With VirtualMode on, cell text comes only
		/// from Egv_ZHFNCHList_CellValueNeeded.
		/// </summary>
		private void InitGrid() {
			Egv_ZHFNCHList.BuildColumns(new List<int>() { 1 }, new List<string>() { "方案" }, new List<int>() { 10 }, new List<bool>() { true }, new List<bool>() { true }, null);
			this.Egv_ZHFNCHList.MultiSelect = false;
			this.Egv_ZHFNCHList.VirtualMode = true;
			AppHelper.ApplyGridStyle(this.Egv_ZHFNCHList, 9);
			this.Egv_ZHFNCHList.Columns[0].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
			this.Egv_ZHFNCHList.CellValueNeeded += Egv_ZHFNCHList_CellValueNeeded;
			for (int i = 0; i < Egv_ZHFNCHList.ColumnCount; i++) {
				Egv_ZHFNCHList.Columns[i].SortMode = DataGridViewColumnSortMode.NotSortable;
			}
		}
		/// <summary>
		/// Guards against an empty list. Otherwise e.RowIndex must stay below schemeList.Count,
		/// which holds as long as RefreshGrid follows each change to the list.
		/// </summary>
		private void Egv_ZHFNCHList_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e) {
			if (Egv_ZHFNCHList.RowCount != 0 && schemeList.Count != 0) {
				ConfigurationStatus.ConfigurationItem zhfnch = schemeList[e.RowIndex];
				if (e.ColumnIndex == 0) e.Value = zhfnch.FNName;
			}
		}
		/// <summary>
		/// Routes a double-click to the edit handler, which reads neither argument, so nulls are
		/// passed.
		/// </summary>
		private void Egv_ZHFNCHList_CellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e) { Ckb_EditZHFNCH_Click(null, null); }
		/// <summary>
		/// Passes the list size to SetGridRowCount for the grid, and disables edit and delete while the
		/// list is empty.
		/// </summary>
		private void RefreshGrid() {
			AppHelper.SetGridRowCount(this.Egv_ZHFNCHList, this.schemeList.Count);
			Ckb_DeleteZHFNCH.Enabled = Ckb_EditZHFNCH.Enabled = (this.schemeList.Count > 0);
		}
	}
}
