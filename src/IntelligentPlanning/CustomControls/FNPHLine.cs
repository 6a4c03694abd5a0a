/*
 * Downloads, filters, sorts and shows a ranking of betting plan sources in a virtual-mode grid.
 * Downloads run on a background thread and only once the platform is logged in. A refresh
 * snapshots the history option into fields, parses the returned XML into AppState.AllFNPHList,
 * drops duplicate keys, and hands back to the UI thread through the AppState.RefreshFNPHLater
 * delegate set in the constructor. There the list is sorted and numbered, filtered into
 * AppState.ShowFNPHList, and the grid row count is set. The grid reads its cells from ShowFNPHList
 * on demand. Search text, sort choice and favourites are kept under a per-control registry path,
 * and favourites are rewritten on every toggle.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using IntelligentPlanning;
using System.Xml;
using System.Threading;
using IntelligentPlanning.CustomControls;
using System.Drawing;

namespace IntelligentPlanning.CustomControls
{
    public class FNPHLine : UserControl
    {
        /// <summary>
        /// Registry base path for this control; it stays empty until SetControlInfoByReg builds it,
        /// so saving favourites or control state before load writes under a bare path.
        /// </summary>
        string regConfigPath = "";
        #region 界面控件
        /// <summary>
        /// Container that owns the DragRowGrid passed to its constructor; Dispose releases it along
        /// with everything else it holds.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private Panel Pnl_Main;
        private Panel Pnl_Top;
        private Panel Pnl_TopInfo2;
        private TextBox Txt_Search;
        private Label Lbl_Search;
        private CheckBox Ckb_Search;
        private Panel Pnl_TopInfo1;
        private CheckBox Ckb_Favorite;
        private Panel Pnl_Bottom;
        private Panel Pnl_BottomInfo1;
        private CheckBox Ckb_RefreshFNPHList;
        private Label Lbl_RGPlanNumKey;
        private Label Lbl_RGPlanNumValue;
        private Panel Pnl_TopInfo3;
        private CheckBox Ckb_Follow;
        private ComboBox Cbb_Sort;
        private Label Lbl_Sort;
        private Panel Pnl_FNPHList2;
        private Panel Pnl_FNPHList1;
        private Label Lbl_FNPHHint;
        private DragRowGrid Egv_FNPHList;
        private Label Lbl_RefreshFNPHKey;
        private Label Lbl_RefreshFNPHValue;
        private CheckBox Ckb_LSFNPH;
        private DateTimePicker Dtp_LSFNPH;
        /// <summary>
        /// Image strip under the grid; it stays hidden unless the account configuration supplies
        /// both an image list and a link dictionary at load.
        /// </summary>
        private PictureSwitch Piw_Main;

        /// <summary>
        /// Disposes the designer container only on an explicit dispose, not from a finalizer, then
        /// lets the base class release the child controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null) components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout: a top bar (favourites toggle, search box, sort and follow), a bottom
        /// bar (refresh, history date, refresh time and row count), and two fill panels stacked in
        /// the same area. Pnl_FNPHList1 holds only a centred hint label and Pnl_FNPHList2 holds the
        /// grid and image strip; the rest of the code shows exactly one of them at a time. Refresh
        /// and follow have AutoCheck off, so they act as plain buttons. Favourites and search
        /// toggle their Checked state before their handlers run.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            DataGridViewCellStyle headerStyle = new DataGridViewCellStyle();
            DataGridViewCellStyle cellStyle = new DataGridViewCellStyle();
            DataGridViewCellStyle rowsStyle = new DataGridViewCellStyle();
            Pnl_Main = new Panel();
            Pnl_FNPHList2 = new Panel();
            Egv_FNPHList = new DragRowGrid(components);
            Piw_Main = new PictureSwitch();
            Pnl_FNPHList1 = new Panel();
            Lbl_FNPHHint = new Label();
            Pnl_Bottom = new Panel();
            Pnl_BottomInfo1 = new Panel();
            Dtp_LSFNPH = new DateTimePicker();
            Ckb_LSFNPH = new CheckBox();
            Lbl_RefreshFNPHKey = new Label();
            Lbl_RefreshFNPHValue = new Label();
            Lbl_RGPlanNumKey = new Label();
            Lbl_RGPlanNumValue = new Label();
            Ckb_RefreshFNPHList = new CheckBox();
            Pnl_Top = new Panel();
            Pnl_TopInfo3 = new Panel();
            Cbb_Sort = new ComboBox();
            Lbl_Sort = new Label();
            Ckb_Follow = new CheckBox();
            Pnl_TopInfo2 = new Panel();
            Txt_Search = new TextBox();
            Lbl_Search = new Label();
            Ckb_Search = new CheckBox();
            Pnl_TopInfo1 = new Panel();
            Ckb_Favorite = new CheckBox();
            Pnl_Main.SuspendLayout();
            Pnl_FNPHList2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)Egv_FNPHList).BeginInit();
            Pnl_FNPHList1.SuspendLayout();
            Pnl_Bottom.SuspendLayout();
            Pnl_BottomInfo1.SuspendLayout();
            Pnl_Top.SuspendLayout();
            Pnl_TopInfo3.SuspendLayout();
            Pnl_TopInfo2.SuspendLayout();
            Pnl_TopInfo1.SuspendLayout();
            this.SuspendLayout();
            // Pnl_Main
            Pnl_Main.Controls.Add(Pnl_FNPHList2);
            Pnl_Main.Controls.Add(Pnl_FNPHList1);
            Pnl_Main.Controls.Add(Pnl_Bottom);
            Pnl_Main.Controls.Add(Pnl_Top);
            Pnl_Main.Dock = DockStyle.Fill;
            Pnl_Main.Location = new Point(0, 0);
            Pnl_Main.Margin = new Padding(2, 3, 2, 3);
            Pnl_Main.Name = "Pnl_Main";
            Pnl_Main.Size = new Size(768, 563);
            Pnl_Main.TabIndex = 0;
            // Pnl_FNPHList2
            Pnl_FNPHList2.Controls.Add(Egv_FNPHList);
            Pnl_FNPHList2.Controls.Add(Piw_Main);
            Pnl_FNPHList2.Dock = DockStyle.Fill;
            Pnl_FNPHList2.Location = new Point(0, 35);
            Pnl_FNPHList2.Name = "Pnl_FNPHList2";
            Pnl_FNPHList2.Size = new Size(768, 493);
            Pnl_FNPHList2.TabIndex = 77;
            // Egv_FNPHList
            Egv_FNPHList.AllowUserToAddRows = false;
            Egv_FNPHList.AllowUserToDeleteRows = false;
            Egv_FNPHList.AllowUserToResizeRows = false;
            Egv_FNPHList.BackgroundColor = SystemColors.Window;
            Egv_FNPHList.BorderStyle = BorderStyle.Fixed3D;
            Egv_FNPHList.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.Single;
            headerStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            headerStyle.BackColor = SystemColors.Window;
            headerStyle.Font = new Font("微软雅黑", 9f);
            headerStyle.ForeColor = SystemColors.ControlText;
            headerStyle.SelectionBackColor = SystemColors.Highlight;
            headerStyle.SelectionForeColor = SystemColors.HighlightText;
            headerStyle.WrapMode = DataGridViewTriState.False;
            Egv_FNPHList.ColumnHeadersDefaultCellStyle = headerStyle;
            Egv_FNPHList.ColumnHeadersHeight = 30;
            Egv_FNPHList.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            cellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            cellStyle.BackColor = SystemColors.Window;
            cellStyle.Font = new Font("微软雅黑", 9f);
            cellStyle.ForeColor = SystemColors.ControlText;
            cellStyle.SelectionBackColor = Color.SteelBlue;
            cellStyle.SelectionForeColor = Color.White;
            cellStyle.WrapMode = DataGridViewTriState.False;
            Egv_FNPHList.DefaultCellStyle = cellStyle;
            Egv_FNPHList.Dock = DockStyle.Fill;
            Egv_FNPHList.DragLineColor = Color.Silver;
            Egv_FNPHList.ExternalVirtualMode = true;
            Egv_FNPHList.GridColor = Color.Silver;
            Egv_FNPHList.HeaderCheckState = CheckState.Checked;
            Egv_FNPHList.Location = new Point(0, 0);
            Egv_FNPHList.MergedHeaderBackColor = SystemColors.Control;
            Egv_FNPHList.MergedHeaderForeColor = Color.Black;
            Egv_FNPHList.MultiSelect = false;
            Egv_FNPHList.Name = "Egv_FNPHList";
            Egv_FNPHList.RowHeadersVisible = false;
            Egv_FNPHList.DisplayRowCount = 17;
            rowsStyle.BackColor = SystemColors.Window;
            rowsStyle.SelectionBackColor = Color.FromArgb(222, 232, 252);
            rowsStyle.SelectionForeColor = Color.Black;
            Egv_FNPHList.RowsDefaultCellStyle = rowsStyle;
            Egv_FNPHList.RowTemplate.Height = 23;
            Egv_FNPHList.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            Egv_FNPHList.Size = new Size(768, 438);
            Egv_FNPHList.TabIndex = 70;
            Egv_FNPHList.VirtualMode = true;
            Egv_FNPHList.CellContentClick += new DataGridViewCellEventHandler(Egv_FNPHList_CellContentClick);
            // Piw_Main
            Piw_Main.BorderStyle = BorderStyle.FixedSingle;
            Piw_Main.Dock = DockStyle.Bottom;
            Piw_Main.Font = new Font("微软雅黑", 9f);
            Piw_Main.Location = new Point(0, 438);
            Piw_Main.Name = "Piw_Main";
            Piw_Main.Size = new Size(768, 55);
            Piw_Main.TabIndex = 71;
            Piw_Main.Visible = false;
            // Pnl_FNPHList1
            Pnl_FNPHList1.Controls.Add(Lbl_FNPHHint);
            Pnl_FNPHList1.Dock = DockStyle.Fill;
            Pnl_FNPHList1.Location = new Point(0, 35);
            Pnl_FNPHList1.Name = "Pnl_FNPHList1";
            Pnl_FNPHList1.Size = new Size(768, 493);
            Pnl_FNPHList1.TabIndex = 76;
            // Lbl_FNPHHint
            Lbl_FNPHHint.Dock = DockStyle.Fill;
            Lbl_FNPHHint.Font = new Font("微软雅黑", 15.75f, FontStyle.Bold, GraphicsUnit.Point, 134);
            Lbl_FNPHHint.Location = new Point(0, 0);
            Lbl_FNPHHint.Name = "Lbl_FNPHHint";
            Lbl_FNPHHint.Size = new Size(768, 493);
            Lbl_FNPHHint.TabIndex = 0;
            Lbl_FNPHHint.TextAlign = ContentAlignment.MiddleCenter;
            // Pnl_Bottom
            Pnl_Bottom.Controls.Add(Pnl_BottomInfo1);
            Pnl_Bottom.Dock = DockStyle.Bottom;
            Pnl_Bottom.Location = new Point(0, 528);
            Pnl_Bottom.Name = "Pnl_Bottom";
            Pnl_Bottom.Size = new Size(768, 35);
            Pnl_Bottom.TabIndex = 69;
            // Pnl_BottomInfo1
            Pnl_BottomInfo1.BorderStyle = BorderStyle.FixedSingle;
            Pnl_BottomInfo1.Controls.Add(Dtp_LSFNPH);
            Pnl_BottomInfo1.Controls.Add(Ckb_LSFNPH);
            Pnl_BottomInfo1.Controls.Add(Lbl_RefreshFNPHKey);
            Pnl_BottomInfo1.Controls.Add(Lbl_RefreshFNPHValue);
            Pnl_BottomInfo1.Controls.Add(Lbl_RGPlanNumKey);
            Pnl_BottomInfo1.Controls.Add(Lbl_RGPlanNumValue);
            Pnl_BottomInfo1.Controls.Add(Ckb_RefreshFNPHList);
            Pnl_BottomInfo1.Dock = DockStyle.Fill;
            Pnl_BottomInfo1.Location = new Point(0, 0);
            Pnl_BottomInfo1.Name = "Pnl_BottomInfo1";
            Pnl_BottomInfo1.Size = new Size(768, 35);
            Pnl_BottomInfo1.TabIndex = 28;
            // Dtp_LSFNPH
            Dtp_LSFNPH.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            Dtp_LSFNPH.CustomFormat = "yyyy-MM-dd";
            Dtp_LSFNPH.Enabled = false;
            Dtp_LSFNPH.Format = DateTimePickerFormat.Custom;
            Dtp_LSFNPH.Location = new Point(388, 5);
            Dtp_LSFNPH.Name = "Dtp_LSFNPH";
            Dtp_LSFNPH.Size = new Size(110, 23);
            Dtp_LSFNPH.TabIndex = 73;
            // Ckb_LSFNPH
            Ckb_LSFNPH.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            Ckb_LSFNPH.AutoSize = true;
            Ckb_LSFNPH.Location = new Point(278, 7);
            Ckb_LSFNPH.Name = "Ckb_LSFNPH";
            Ckb_LSFNPH.Size = new Size(111, 21);
            Ckb_LSFNPH.TabIndex = 205;
            Ckb_LSFNPH.Text = "查询历史排名：";
            Ckb_LSFNPH.UseVisualStyleBackColor = true;
            Ckb_LSFNPH.CheckedChanged += new EventHandler(Ckb_LSFNPH_CheckedChanged);
            // Lbl_RefreshFNPHKey
            Lbl_RefreshFNPHKey.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            Lbl_RefreshFNPHKey.AutoSize = true;
            Lbl_RefreshFNPHKey.Location = new Point(512, 8);
            Lbl_RefreshFNPHKey.Name = "Lbl_RefreshFNPHKey";
            Lbl_RefreshFNPHKey.Size = new Size(68, 17);
            Lbl_RefreshFNPHKey.TabIndex = 150;
            Lbl_RefreshFNPHKey.Text = "刷新时间：";
            // Lbl_RefreshFNPHValue
            Lbl_RefreshFNPHValue.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            Lbl_RefreshFNPHValue.AutoSize = true;
            Lbl_RefreshFNPHValue.Location = new Point(582, 8);
            Lbl_RefreshFNPHValue.Name = "Lbl_RefreshFNPHValue";
            Lbl_RefreshFNPHValue.Size = new Size(56, 17);
            Lbl_RefreshFNPHValue.TabIndex = 151;
            Lbl_RefreshFNPHValue.Text = "00:00:00";
            // Lbl_RGPlanNumKey
            Lbl_RGPlanNumKey.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            Lbl_RGPlanNumKey.AutoSize = true;
            Lbl_RGPlanNumKey.Location = new Point(648, 8);
            Lbl_RGPlanNumKey.Name = "Lbl_RGPlanNumKey";
            Lbl_RGPlanNumKey.Size = new Size(56, 17);
            Lbl_RGPlanNumKey.TabIndex = 147;
            Lbl_RGPlanNumKey.Text = "总数据：";
            // Lbl_RGPlanNumValue
            Lbl_RGPlanNumValue.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            Lbl_RGPlanNumValue.AutoSize = true;
            Lbl_RGPlanNumValue.Location = new Point(706, 8);
            Lbl_RGPlanNumValue.Name = "Lbl_RGPlanNumValue";
            Lbl_RGPlanNumValue.Size = new Size(22, 17);
            Lbl_RGPlanNumValue.TabIndex = 148;
            Lbl_RGPlanNumValue.Text = "00";
            // Ckb_RefreshFNPHList
            Ckb_RefreshFNPHList.Appearance = Appearance.Button;
            Ckb_RefreshFNPHList.AutoCheck = false;
            Ckb_RefreshFNPHList.FlatAppearance.BorderSize = 0;
            Ckb_RefreshFNPHList.FlatStyle = FlatStyle.Flat;
            Ckb_RefreshFNPHList.Image = Properties.Resources.Refresh;
            Ckb_RefreshFNPHList.Location = new Point(4, 4);
            Ckb_RefreshFNPHList.Name = "Ckb_RefreshFNPHList";
            Ckb_RefreshFNPHList.Size = new Size(80, 25);
            Ckb_RefreshFNPHList.TabIndex = 149;
            Ckb_RefreshFNPHList.Text = "刷新排行";
            Ckb_RefreshFNPHList.TextAlign = ContentAlignment.MiddleCenter;
            Ckb_RefreshFNPHList.TextImageRelation = TextImageRelation.ImageBeforeText;
            Ckb_RefreshFNPHList.UseVisualStyleBackColor = true;
            Ckb_RefreshFNPHList.Click += new EventHandler(Ckb_RefreshFNPHList_Click);
            // Pnl_Top
            Pnl_Top.Controls.Add(Pnl_TopInfo3);
            Pnl_Top.Controls.Add(Pnl_TopInfo2);
            Pnl_Top.Controls.Add(Pnl_TopInfo1);
            Pnl_Top.Dock = DockStyle.Top;
            Pnl_Top.Location = new Point(0, 0);
            Pnl_Top.Name = "Pnl_Top";
            Pnl_Top.Size = new Size(768, 35);
            Pnl_Top.TabIndex = 68;
            // Pnl_TopInfo3
            Pnl_TopInfo3.BorderStyle = BorderStyle.FixedSingle;
            Pnl_TopInfo3.Controls.Add(Cbb_Sort);
            Pnl_TopInfo3.Controls.Add(Lbl_Sort);
            Pnl_TopInfo3.Controls.Add(Ckb_Follow);
            Pnl_TopInfo3.Dock = DockStyle.Fill;
            Pnl_TopInfo3.Location = new Point(404, 0);
            Pnl_TopInfo3.Name = "Pnl_TopInfo3";
            Pnl_TopInfo3.Size = new Size(364, 35);
            Pnl_TopInfo3.TabIndex = 130;
            // Cbb_Sort
            Cbb_Sort.DropDownStyle = ComboBoxStyle.DropDownList;
            Cbb_Sort.FormattingEnabled = true;
            Cbb_Sort.Items.AddRange(new object[] { "真实盈亏", "模拟盈亏", "准确率", "最新投注期号" });
            Cbb_Sort.Location = new Point(76, 4);
            Cbb_Sort.Name = "Cbb_Sort";
            Cbb_Sort.Size = new Size(120, 25);
            Cbb_Sort.TabIndex = 129;
            Cbb_Sort.SelectedIndexChanged += new EventHandler(Cbb_Sort_SelectedIndexChanged);
            // Lbl_Sort
            Lbl_Sort.AutoSize = true;
            Lbl_Sort.Location = new Point(5, 8);
            Lbl_Sort.Name = "Lbl_Sort";
            Lbl_Sort.Size = new Size(68, 17);
            Lbl_Sort.TabIndex = 128;
            Lbl_Sort.Text = "排行依据：";
            // Ckb_Follow
            Ckb_Follow.Appearance = Appearance.Button;
            Ckb_Follow.AutoCheck = false;
            Ckb_Follow.FlatAppearance.BorderSize = 0;
            Ckb_Follow.FlatStyle = FlatStyle.Flat;
            Ckb_Follow.Image = Properties.Resources.Setting;
            Ckb_Follow.ImageAlign = ContentAlignment.MiddleLeft;
            Ckb_Follow.Location = new Point(202, 3);
            Ckb_Follow.Name = "Ckb_Follow";
            Ckb_Follow.Size = new Size(80, 25);
            Ckb_Follow.TabIndex = 127;
            Ckb_Follow.Text = "设置跟单";
            Ckb_Follow.TextAlign = ContentAlignment.MiddleCenter;
            Ckb_Follow.TextImageRelation = TextImageRelation.ImageBeforeText;
            Ckb_Follow.UseVisualStyleBackColor = true;
            Ckb_Follow.Click += new EventHandler(Ckb_Follow_Click);
            // Pnl_TopInfo2
            Pnl_TopInfo2.BorderStyle = BorderStyle.FixedSingle;
            Pnl_TopInfo2.Controls.Add(Txt_Search);
            Pnl_TopInfo2.Controls.Add(Lbl_Search);
            Pnl_TopInfo2.Controls.Add(Ckb_Search);
            Pnl_TopInfo2.Dock = DockStyle.Left;
            Pnl_TopInfo2.Location = new Point(90, 0);
            Pnl_TopInfo2.Name = "Pnl_TopInfo2";
            Pnl_TopInfo2.Size = new Size(314, 35);
            Pnl_TopInfo2.TabIndex = 128;
            // Txt_Search
            Txt_Search.Dock = DockStyle.Fill;
            Txt_Search.Font = new Font("微软雅黑", 12f, FontStyle.Bold, GraphicsUnit.Point, 134);
            Txt_Search.Location = new Point(65, 0);
            Txt_Search.Multiline = true;
            Txt_Search.Name = "Txt_Search";
            Txt_Search.Size = new Size(217, 33);
            Txt_Search.TabIndex = 129;
            Txt_Search.TextChanged += new EventHandler(Txt_Search_TextChanged);
            // Lbl_Search
            Lbl_Search.BorderStyle = BorderStyle.Fixed3D;
            Lbl_Search.Dock = DockStyle.Left;
            Lbl_Search.Font = new Font("微软雅黑", 12f, FontStyle.Bold, GraphicsUnit.Point, 134);
            Lbl_Search.Location = new Point(0, 0);
            Lbl_Search.Name = "Lbl_Search";
            Lbl_Search.Size = new Size(65, 33);
            Lbl_Search.TabIndex = 130;
            Lbl_Search.Text = "搜索：";
            Lbl_Search.TextAlign = ContentAlignment.MiddleCenter;
            // Ckb_Search
            Ckb_Search.Appearance = Appearance.Button;
            Ckb_Search.Dock = DockStyle.Right;
            Ckb_Search.FlatAppearance.BorderSize = 0;
            Ckb_Search.FlatStyle = FlatStyle.Flat;
            Ckb_Search.Image = Properties.Resources.Search;
            Ckb_Search.Location = new Point(282, 0);
            Ckb_Search.Name = "Ckb_Search";
            Ckb_Search.Size = new Size(30, 33);
            Ckb_Search.TabIndex = 126;
            Ckb_Search.TextAlign = ContentAlignment.MiddleCenter;
            Ckb_Search.TextImageRelation = TextImageRelation.ImageBeforeText;
            Ckb_Search.UseVisualStyleBackColor = true;
            Ckb_Search.CheckedChanged += new EventHandler(Ckb_Search_CheckedChanged);
            // Pnl_TopInfo1
            Pnl_TopInfo1.BorderStyle = BorderStyle.FixedSingle;
            Pnl_TopInfo1.Controls.Add(Ckb_Favorite);
            Pnl_TopInfo1.Dock = DockStyle.Left;
            Pnl_TopInfo1.Location = new Point(0, 0);
            Pnl_TopInfo1.Name = "Pnl_TopInfo1";
            Pnl_TopInfo1.Size = new Size(90, 35);
            Pnl_TopInfo1.TabIndex = 129;
            // Ckb_Favorite
            Ckb_Favorite.Appearance = Appearance.Button;
            Ckb_Favorite.FlatAppearance.BorderSize = 0;
            Ckb_Favorite.FlatStyle = FlatStyle.Flat;
            Ckb_Favorite.Image = Properties.Resources.FavoriteHot;
            Ckb_Favorite.ImageAlign = ContentAlignment.MiddleLeft;
            Ckb_Favorite.Location = new Point(4, 3);
            Ckb_Favorite.Name = "Ckb_Favorite";
            Ckb_Favorite.Size = new Size(80, 25);
            Ckb_Favorite.TabIndex = 127;
            Ckb_Favorite.Text = "我的收藏";
            Ckb_Favorite.TextAlign = ContentAlignment.MiddleCenter;
            Ckb_Favorite.TextImageRelation = TextImageRelation.ImageBeforeText;
            Ckb_Favorite.UseVisualStyleBackColor = true;
            Ckb_Favorite.Click += new EventHandler(Ckb_Favorite_Click);
            // FNPHLine
            this.AutoScaleDimensions = new SizeF(7f, 17f);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(Pnl_Main);
            this.Font = new Font("微软雅黑", 9f);
            this.Margin = new Padding(3, 4, 3, 4);
            this.Name = "FNPHLine";
            this.Size = new Size(768, 563);
            this.Load += new EventHandler(FNPHLine_Load);
            Pnl_Main.ResumeLayout(false);
            Pnl_FNPHList2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)Egv_FNPHList).EndInit();
            Pnl_FNPHList1.ResumeLayout(false);
            Pnl_Bottom.ResumeLayout(false);
            Pnl_BottomInfo1.ResumeLayout(false);
            Pnl_BottomInfo1.PerformLayout();
            Pnl_Top.ResumeLayout(false);
            Pnl_TopInfo3.ResumeLayout(false);
            Pnl_TopInfo3.PerformLayout();
            Pnl_TopInfo2.ResumeLayout(false);
            Pnl_TopInfo2.PerformLayout();
            Pnl_TopInfo1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion
        #region 构造函数，初始化变量方法等  *************************************************************************************************

        /// <summary>
        /// The delegate must be registered before any refresh starts, because RefreshFNPHThread
        /// invokes AppState.RefreshFNPHLater when it finishes.
        /// </summary>
        public FNPHLine()
        {
            InitializeComponent();
            AppState.RefreshFNPHLater = new ConfigurationStatus.RefreshFNPHLaterDelegate(t_refreshFNPHLater);
        }
        #endregion
        #region 变量
        /// <summary>
        /// Holds Txt_Search, whose state is restored from and saved to the registry;
        /// SaveControlInfoByReg needs this list, so it must run after SetControlInfoByReg.
        /// </summary>
        List<Control> Pnl_MainCtrList = null;
        /// <summary>
        /// Holds Cbb_Sort, whose selection is restored and saved through the selection-state
        /// helpers.
        /// </summary>
        List<Control> Pnl_LeftCtrList = null;
        List<CheckBox> CkbList = null;
        List<Label> LblList = null;
        List<ComboBox> CbbList = null;
        /// <summary>
        /// Set at the end of the first load; the filter and sort handlers ignore events until then,
        /// so restoring saved search text and sort choice does not trigger refreshes mid-setup.
        /// </summary>
        bool IsInitEnd = false;
        /// <summary>
        /// Stays false until load, so RefreshMainFNPH called earlier does nothing.
        /// </summary>
        bool HasTrainPermission = false;
        /// <summary>
        /// Favourite keys are FNPHKey values; the list is loaded from the registry and consulted
        /// when each downloaded item is parsed.
        /// </summary>
        List<String> FavoriteList = new List<String>();
        /// <summary>
        /// Row colours for ranks 1 to 3, used only when a history ranking is shown.
        /// </summary>
        private List<Color> TopColorList = new List<Color>() 
        { 
            AppState.FirstPlaceColor, AppState.SecondPlaceColor, AppState.ThirdPlaceColor 
        };
        #endregion

        #region 功能函数
        #region 窗口加载和初始化列表方法

        /// <summary>
        /// Runs its body once: it restores registry state, styles controls, builds the grid
        /// columns, starts the first download, then applies account options for the search bar,
        /// follow button and image strip.
        /// </summary>
        private void FNPHLine_Load(object sender, EventArgs e)
        {
            if (!IsInitEnd)
            {
                // Must be set before RefreshMainFNPH below, which returns early while it is false.
                HasTrainPermission = true;
                SetControlInfoByReg();
                CkbList = new List<CheckBox> { Ckb_Favorite, Ckb_Search, Ckb_Follow, Ckb_RefreshFNPHList };
                BetCalculator.ApplyCheckBoxStyle(CkbList);
                LblList = new List<Label> { Lbl_RGPlanNumValue, Lbl_RefreshFNPHValue };
                BetCalculator.ApplyLabelStyle(LblList);
                CbbList = new List<ComboBox> { Cbb_Sort };
                BetCalculator.ApplyComboBoxStyle(CbbList, 8);
                
                Lbl_FNPHHint.ForeColor = AppState.GetFontColor();//方案排名列表提示文字
                
                InitFNPHList();
                RefreshMainFNPH();
                
                if (AppState.AccountData.Configuration.IsHideFNPHSearch) Pnl_TopInfo2.Visible = false;
                Ckb_Follow.Visible = !AppState.AccountData.Configuration.IsSendUserID;
                // Both collections must be non-empty before the strip is shown and loaded.
                if (AppState.AccountData.Configuration.FNPHImageLinkDic.Count > 0 && AppState.AccountData.Configuration.FNPHImageList.Count > 0)
                {
                    Piw_Main.Visible = true;
                    Piw_Main.LoadImageList(AppState.AccountData.Configuration.FNPHImageList, AppState.AccountData.Configuration.FNPHImageLinkDic);
                }

                IsInitEnd = true;
            }
        }

        //初始化列表
        private void InitFNPHList()
        {
            // These five lists run in parallel, 13 entries each, and are matched by index. The
            // order must match the column numbers used in CellValueNeeded (0 to 12) and the
            // favourite column 12 in Egv_FNPHList_CellContentClick.
            List<int> ColumnFillWeightList = new List<int>() 
            {
                1, //排名
                1, //用户名
                1, //彩种
                1, //期号
                1, //投注金额范围
                1, //方案个数范围
                1, //真实盈亏
                1, //真实下注
                1, //模拟盈亏
                1, //模拟下注
                1, //统计期数
                1,  //准确率
                4  //收藏
            };
            List<string> ColumnsNameList = new List<string>() 
            {
                "排名", 
                "用户名", 
                "彩种", 
                "最新投注期号", 
                "投注金额范围", 
                "方案个数范围", 
                "真实盈亏",
                "真实下注",
                "模拟盈亏",
                "模拟下注",
                "统计期数",
                "准确率",
                "收藏"
            };
            List<int> ColumnsWidthList = new List<int>() 
            {
                40, //排名
                150,//用户名
                90, //彩种
                110,//期号
                120,//投注金额范围
                85, //方案个数范围
                85,//真实盈亏
                85,//真实下注
                85, //模拟盈亏
                85, //模拟下注
                65, //统计期数
                65, //准确率
                40  //收藏
            };
            List<bool> ColumnsVisibleList = new List<bool>() 
            {
                true,
                true,
                true,
                true,
                true,
                true,
                true,
                true,
                true,
                true,
                true,
                true,
                true
            };
            // Column 2 is the only one left editable.
            List<bool> ColumnsReadOnlyList = new List<bool>() 
            {
                true,
                true,
                false,
                true,
                true,
                true,
                true,
                true,
                true,
                true,
                true,
                true,
                true
            };
            
            Egv_FNPHList.BuildColumns(
                ColumnFillWeightList,
                ColumnsNameList,
                ColumnsWidthList,
                ColumnsVisibleList,
                ColumnsReadOnlyList,
                null);
            // Overrides the designer's single-select setting; GetCurrFNPH still uses only the
            // first selected row.
            Egv_FNPHList.MultiSelect = true;
            Egv_FNPHList.VirtualMode = true;
            Egv_FNPHList.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            BetCalculator.ApplyGridStyle(Egv_FNPHList, 11);
            Egv_FNPHList.RowsDefaultCellStyle.ForeColor = AppState.RowForeColor;
            // Column 1 absorbs spare width, and the other columns keep their set widths.
            Egv_FNPHList.Columns[1].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            Egv_FNPHList.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.AllCellsExceptHeaders;

            // Attached only here, and InitFNPHList runs once behind IsInitEnd, so the handler is
            // never attached twice.
            Egv_FNPHList.CellValueNeeded += new DataGridViewCellValueEventHandler(CellValueNeeded);

            //不允许列排序
            for (int i = 0; i < Egv_FNPHList.ColumnCount; i++) Egv_FNPHList.Columns[i].SortMode = DataGridViewColumnSortMode.NotSortable;

            Egv_FNPHList.AllowUserToResizeColumns = true;
        }

        /// <summary>
        /// Supplies each visible cell on demand from AppState.ShowFNPHList by row index, so the
        /// grid holds no data of its own. Any exception is swallowed and the cell is left without a
        /// value.
        /// </summary>
        private void CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            try
            {
                // Skips cells while the grid row count and the shown list disagree, for example
                // between replacing ShowFNPHList and SetGridRowCount updating the grid. This
                // avoids indexing past the list.
                if (Egv_FNPHList.RowCount == 0 || AppState.ShowFNPHList.Count == 0 || Egv_FNPHList.RowCount != AppState.ShowFNPHList.Count) return;                

                DataGridViewCell cell = Egv_FNPHList.Rows[e.RowIndex].Cells[e.ColumnIndex];
                ConfigurationStatus.FNPH currFNPH = AppState.ShowFNPHList[e.RowIndex];
                object value = null;
                // The row colour comes from the item, which SortFNPHList sets for top-three
                // highlighting in history mode.
                cell.Style.BackColor = currFNPH.BackColor;
                if (e.ColumnIndex == 0) value = currFNPH.PMNum;
                else if (e.ColumnIndex == 1) value = currFNPH.ViewUserID;
                else if (e.ColumnIndex == 2) value = currFNPH.LotteryName;
                else if (e.ColumnIndex == 3) value = currFNPH.LastExpect;
                else if (e.ColumnIndex == 4) value = currFNPH.BetsMoneyRange;
                else if (e.ColumnIndex == 5) value = currFNPH.FNCountRange;
                else if (e.ColumnIndex == 6)
                {
                    value = currFNPH.BetsGain;
                    // Colour is chosen from the parsed number, not the display text: a gain of 0
                    // or below gets the loss colour. For example, "0.00" parses to 0 and shows as
                    // a loss.
                    Color color = currFNPH.SortBetsGain > 0 ? AppState.GetWinColor() : AppState.GetLossColor();
                    cell.Style.SelectionForeColor = cell.Style.ForeColor = color;
                }
                else if (e.ColumnIndex == 7) value = currFNPH.BetsMoney;
                else if (e.ColumnIndex == 8) 
                {
                    value = currFNPH.MNBetsGain;
                    Color color = currFNPH.SortMNBetsGain > 0 ? AppState.GetWinColor() : AppState.GetLossColor();
                    cell.Style.SelectionForeColor = cell.Style.ForeColor = color;
                }
                else if (e.ColumnIndex == 9) value = currFNPH.MNBetsMoney;
                else if (e.ColumnIndex == 10) value = currFNPH.BetsCount;
                else if (e.ColumnIndex == 11) value = currFNPH.ZQL;
                else if (e.ColumnIndex == 12) value = currFNPH.IsFavorite ? Properties.Resources.FavoriteHot : Properties.Resources.FavoriteDefult;
                // Column 12 gets an image rather than text, chosen by the item's IsFavorite flag.
                e.Value = value;
            }
            catch
            {
            }
        }
        #endregion

        #region 刷新排名方法
        /// <summary>
        /// Starts a background download only when the platform is logged in and no previous
        /// download thread is still alive; a click during a download is ignored. When logged out,
        /// the panel is reset and disabled instead.
        /// </summary>
        public void RefreshMainFNPH()
        {
            if (!HasTrainPermission) return;
            if (ptLoginStatus())
            {
                if (AppState.BackgroundThreads.FNPHThread != null && AppState.BackgroundThreads.FNPHThread.IsAlive) 
                {
                    return;
                }
                Pnl_FNPHList2.Visible = false;
                Lbl_FNPHHint.Text = "获取方案排行列表...";
                Pnl_FNPHList1.Visible = true;
                // The history flag and date are copied into fields here, on the UI thread, so the
                // background thread never reads controls. Changing the checkbox or date afterwards
                // has no effect until the next refresh.
                IsGetFNPHLishi = Ckb_LSFNPH.Checked;
                if (IsGetFNPHLishi) Rq = Dtp_LSFNPH.Value.ToString("yyyy-MM-dd");
                else Rq = "";

                // Marked as a background thread so an unfinished download does not keep the
                // process alive on exit.
                AppState.BackgroundThreads.FNPHThread = new Thread(RefreshFNPHThread);
                AppState.BackgroundThreads.FNPHThread.IsBackground = true;
                AppState.BackgroundThreads.FNPHThread.Start();
            }
            else
            {
                DefaultFNPHOption();
            }
        }

        /// <summary>
        /// Sorting runs before filtering so the filtered list keeps the sorted order. Sorting is
        /// skipped when only the filter changed, because AllFNPHList is already in order. The grid
        /// row count is always reset to the shown count, which makes the grid request its cells
        /// again.
        /// </summary>
        private void RefreshControlStatus(bool IsReDownload, bool IsRefreshList)
        {
            if (IsReDownload) SortFNPHList();

            if (IsRefreshList)
            {
                ReGetShowFNPH();
            }

            int count = AppState.ShowFNPHList.Count;

            BetCalculator.SetGridRowCount(Egv_FNPHList, count);
            Lbl_RGPlanNumValue.Text = string.Format("{0} 条", count);
        }

        /// <summary>
        /// Runs on the UI thread after each download. It re-enables the panel that
        /// DefaultFNPHOption may have disabled, re-sorts and re-filters, picks the grid or the
        /// hint, and stamps the refresh time.
        /// </summary>
        void t_refreshFNPHLater()
        {
            Pnl_Main.Enabled = true;
            RefreshControlStatus(true, true);
            RefreshFNPHStatus();
            Lbl_RefreshFNPHValue.Text = DateTime.Now.ToString("HH:mm:ss");
        }

        /// <summary>
        /// Written by RefreshMainFNPH before the thread starts and read by the thread and
        /// SortFNPHList. Rq holds "yyyy-MM-dd" for a history ranking and an empty string for the
        /// current one.
        /// </summary>
        bool IsGetFNPHLishi = false;
        string Rq = "";
        void RefreshFNPHThread()
        {
            List<ConfigurationStatus.FNPH> newList = new List<ConfigurationStatus.FNPH>();
            try
            {
                string flag = "";
                string message = "";
                // Items are gathered into a local list that replaces the shared one on the UI
                // thread, so a failed request leaves it empty rather than stale.
                
                // On success, message carries the ranking as XML; on failure nothing is parsed,
                // but the UI callback below still runs and shows the no-data hint.
                if (AccountService.GetFNPHList(ref flag, ref message, Rq))
                {
                    XmlDocument document = new XmlDocument();
                    document.LoadXml(message);
                    // Selects Item elements under a root FNPH element.
                    XmlNodeList itemlist = document.SelectNodes("FNPH/Item");
                    Dictionary<string, string> sameDic = new Dictionary<string, string>();
                    
                    for (int i = 0; i < itemlist.Count; i++)
                    {
                        ConfigurationStatus.FNPH currFNPH = new ConfigurationStatus.FNPH();
                        XmlNode node = itemlist[i];
                        
                        // Every child element is required: a missing one makes SelectSingleNode
                        // return null, the exception abandons the download, and the list is left
                        // empty.
                        currFNPH.AppName = node.SelectSingleNode("AppName").InnerText;
                        currFNPH.PTName = node.SelectSingleNode("PTName").InnerText;
                        currFNPH.UserID = node.SelectSingleNode("UserID").InnerText;
                        currFNPH.PTID = node.SelectSingleNode("PTID").InnerText;

                        currFNPH.LotteryName = node.SelectSingleNode("LotteryName").InnerText;
                        currFNPH.LotteryID = node.SelectSingleNode("LotteryID").InnerText;
                        currFNPH.LastExpect = node.SelectSingleNode("LastExpect").InnerText;

                        currFNPH.FNCountRange = node.SelectSingleNode("FNCountRange").InnerText;
                        currFNPH.BetsMoneyRange = node.SelectSingleNode("BetsMoneyRange").InnerText;

                        currFNPH.BetsGain = node.SelectSingleNode("BetsGain").InnerText;
                        currFNPH.BetsMoney = node.SelectSingleNode("BetsMoney").InnerText;
                        currFNPH.MNBetsGain = node.SelectSingleNode("MNBetsGain").InnerText;
                        currFNPH.MNBetsMoney = node.SelectSingleNode("MNBetsMoney").InnerText;

                        currFNPH.MaxLZ = node.SelectSingleNode("MaxLZ").InnerText;
                        currFNPH.MaxLG = node.SelectSingleNode("MaxLG").InnerText;

                        currFNPH.BetsCount = node.SelectSingleNode("BetsCount").InnerText;
                        currFNPH.ZQL = node.SelectSingleNode("ZQL").InnerText;

                        // The favourite flag is taken from the registry-loaded list when the item
                        // is built, so favourites survive refreshes.
                        currFNPH.IsFavorite = FavoriteList.Contains(currFNPH.FNPHKey);

                        // Keeps the first item for each FNPHKey. For example, three items sharing
                        // a key yield one row, filled from the first.
                        if (!sameDic.ContainsKey(currFNPH.FNPHKey)) //过滤相同重复的排名
                        {
                            sameDic[currFNPH.FNPHKey] = "";

                            // Text values are parsed once into numbers for sorting and colouring;
                            // ZQL loses its percent sign first, so "62.5%" becomes 62.5. A value
                            // that does not parse aborts the download the same way a missing
                            // element does.
                            currFNPH.SortBetsGain = Convert.ToDouble(currFNPH.BetsGain);
                            currFNPH.SortMNBetsGain = Convert.ToDouble(currFNPH.MNBetsGain);
                            currFNPH.SortZQL = Convert.ToDouble(currFNPH.ZQL.Replace("%", ""));

                            newList.Add(currFNPH);
                        }
                        
                    }
                }
            }
            catch
            {
                newList.Clear();
            }
            try
            {
                // Marshals onto the UI thread and waits there, so the shared list, grid and labels
                // are only touched on the thread that owns them.
                this.Invoke(new MethodInvoker(delegate
                {
                    AppState.AllFNPHList.Clear();
                    AppState.AllFNPHList.AddRange(newList);
                    AppState.RefreshFNPHLater();
                }));
            }
            catch
            {
            }
        }

        //设置默认的排名状态
        public void DefaultFNPHOption()
        {
            // Clears the counters, shows the login hint in place of the grid, and disables the
            // whole panel, including the refresh button, until a later download re-enables it.
            Lbl_RGPlanNumValue.Text = "";
            Lbl_RefreshFNPHValue.Text = "";

            Pnl_FNPHList2.Visible = false;

            Lbl_FNPHHint.Text = "登录平台后才能获取方案排行";
            Pnl_FNPHList1.Visible = true;
            Pnl_Main.Enabled = false;
        }


        /// <summary>
        /// Returns the item behind the first selected row, or null when the grid is empty or
        /// nothing is selected. The row index maps straight into ShowFNPHList because the grid is
        /// virtual.
        /// </summary>
        private ConfigurationStatus.FNPH GetCurrFNPH()
        {
            ConfigurationStatus.FNPH currFNPH = null;
            if (Egv_FNPHList.Rows.Count != 0 && Egv_FNPHList.SelectedRows.Count != 0)
                currFNPH = AppState.ShowFNPHList[Egv_FNPHList.SelectedRows[0].Index];
            return currFNPH;
        }
        #endregion
        #region 控件状态读取和保存方法

        //初始化从注册表获取控件的状态参数
        public void SetControlInfoByReg()
        {
            // The path ends in the control's Name, so each instance with a different Name keeps
            // separate settings and favourites.
            regConfigPath = "software\\GARVERIA\\EVDANIA\\DlgConfig\\" + AppState.AppCnName + "\\" + this.Name;
            Pnl_MainCtrList = new List<Control>() { Txt_Search };
            Pnl_LeftCtrList = new List<Control>() { Cbb_Sort };
            BetCalculator.RestoreControlStates(Pnl_MainCtrList, regConfigPath);
            BetCalculator.RestoreSelectionState(Pnl_LeftCtrList, regConfigPath);
            SetFavoriteListInfo(regConfigPath);
            // Defaults the history date to yesterday on every load; this date is not saved.
            Dtp_LSFNPH.Value = DateTime.Now.AddDays(-1);
        }

        //保存List信息到注册表
        public void SaveControlInfoByReg()
        {
            BetCalculator.SaveControlStates(Pnl_MainCtrList, regConfigPath);
            BetCalculator.SaveSelectionState(Pnl_LeftCtrList, regConfigPath);
        }
        #endregion
        #region 辅助独立方法

        //是否平台已登录
        bool ptLoginStatus()
        {
            // Treats a missing prize service as logged out.
            if (AppState.PrizeService == null) return false;
            return AppState.PrizeService.PTLoginStatus;
        }
        #endregion

        #region 状态刷新方法
        void RefreshFNPHStatus()
        {
            // Follow is enabled from the selection at refresh time only; changing the selection
            // alone does not update it.
            Ckb_Follow.Enabled = Egv_FNPHList.SelectedRows.Count > 0;
            
            // An empty result, from a failed download, a search or the favourites filter, replaces
            // the grid with the no-data hint.
            if (AppState.ShowFNPHList.Count > 0)
            {
                Pnl_FNPHList2.Visible = true;
                Pnl_FNPHList1.Visible = false;
            }
            else 
            {
                Pnl_FNPHList2.Visible = false;
                Lbl_FNPHHint.Text = "没有符合的数据";
                Pnl_FNPHList1.Visible = true;
            }
        }
        #endregion
        #endregion
        #region 事件函数
        #region 按钮事件

        //刷新排名方案
        private void Ckb_RefreshFNPHList_Click(object sender, EventArgs e)
        {
            RefreshMainFNPH();
        }

        //对本方案排行关注
        private void Ckb_Follow_Click(object sender, EventArgs e)
        {
            // Does nothing when no row is selected; otherwise it passes the item's key to the main
            // window, which must be an AutoBetsWindow for the cast to succeed.
            ConfigurationStatus.FNPH currFNPH = GetCurrFNPH();
            if (currFNPH != null)
            {
                string FNPHKey = currFNPH.FNPHKey;
                ((AutoBetsWindow)Program.MainForm).SetFNPHUserID(FNPHKey);
            }
        }
        #endregion
        #region 列表选择改变时
        #region 选择排序
        private void Cbb_Sort_SelectedIndexChanged(object sender, EventArgs e)
        {
            // A new sort order needs both a re-sort and a re-filter, so both flags are true.
            if (IsInitEnd)
            {
                RefreshControlStatus(true, true);
                RefreshFNPHStatus();
            }
        }
        #endregion
        #region 设置收藏
        private void Ckb_Favorite_Click(object sender, EventArgs e)
        {
            if (IsInitEnd)
            {
                // Only the filter changes, so the existing order and rank numbers are kept.
                RefreshControlStatus(false, true);
                RefreshFNPHStatus();
            }            
        }
        #endregion
        #region 搜索
        private void Txt_Search_TextChanged(object sender, EventArgs e)
        {
            // Typing re-filters only while search is switched on; with it off, the text is kept
            // but ignored.
            if (IsInitEnd && Ckb_Search.Checked)
            {
                RefreshControlStatus(false, true);
                RefreshFNPHStatus();
            }
        }

        private void Ckb_Search_CheckedChanged(object sender, EventArgs e)
        {
            if (IsInitEnd)
            {
                RefreshControlStatus(false, true);
                RefreshFNPHStatus();
            }
        }
        #endregion
        #endregion
        #region 其他事件

        //列表单元格点击时
        private void Egv_FNPHList_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            // Row -1 is the header row.
            if (e.RowIndex == -1) return;
            ConfigurationStatus.FNPH currFNPH = AppState.ShowFNPHList[e.RowIndex];
            if (e.ColumnIndex == 12)
            {
                // Only the clicked cell is redrawn, so CellValueNeeded fetches the new icon. With
                // the favourites-only filter on, an un-favourited row stays visible until the next
                // filter change.
                if (Favorite(currFNPH)) Egv_FNPHList.InvalidateCell(e.ColumnIndex, e.RowIndex);
            }
        }
        #endregion

        #region 收藏功能

        /// <summary>
        /// Toggles a source in or out of favourites by key, flips the item's flag to match, and
        /// rewrites the registry list. It returns false, changing nothing, only when adding would
        /// go past 10000 entries.
        /// </summary>
        bool Favorite(ConfigurationStatus.FNPH fnph)
        {
            string FNPHKey = fnph.FNPHKey;
            if (!FavoriteList.Contains(FNPHKey))
            {
                int maxFNPHSourceCount = 10000;
                if (FavoriteList.Count >= 10000)
                {
                    BetCalculator.ShowMessageBox(string.Format("目前只支持收藏 {0} 个方案排名源！", maxFNPHSourceCount), true, MessageBoxIcon.Information, "");
                    return false;
                }
                FavoriteList.Add(FNPHKey);
            }
            else 
            {
                FavoriteList.Remove(FNPHKey);
            }
            fnph.IsFavorite = !fnph.IsFavorite;
            SaveFavoriteListInfo(regConfigPath);
            return true;
        }

        public void SaveFavoriteListInfo(string pRegConfigPath)
        {
            // Favourites live in a FavoriteList subkey; it is cleared and then rewritten in full,
            // with each key stored as both value name and value.
            String regConfigPath = pRegConfigPath + "\\FavoriteList";
            BetCalculator.ClearRegistryKey(regConfigPath);
            foreach (String FNPHKey in FavoriteList) BetCalculator.WriteRegistryValue(regConfigPath, FNPHKey, FNPHKey);
        }

        public void SetFavoriteListInfo(string pRegConfigPath)
        {
            String regConfigPath = pRegConfigPath + "\\FavoriteList";
            // Cleared first so reloading does not append to keys already held.
            FavoriteList.Clear();
            BetCalculator.ReadRegistryValues(regConfigPath, ref FavoriteList);
        }

        #endregion
        #region 获取可显示的方案排行列表方法
        /// <summary>
        /// Rebuilds the shown list from AllFNPHList, keeping items that pass the search pattern
        /// when search is on and that are favourites when that toggle is on. A new list object is
        /// assigned rather than the old one edited.
        /// </summary>
        void ReGetShowFNPH()
        {
            List<ConfigurationStatus.FNPH> resultList = new List<ConfigurationStatus.FNPH>();
            // The search text is wrapped in asterisks and matched against each item's SearchKey.
            string pattern = string.Format("*{0}*",Txt_Search.Text);//搜索模式
            bool isSearch = Ckb_Search.Checked;//是否启用搜索
            bool isFavorite = Ckb_Favorite.Checked;//只显示收藏

            foreach (ConfigurationStatus.FNPH fnph in AppState.AllFNPHList) //Favorite搜索
            {
                
                if (isSearch && pattern != "" && !BetCalculator.MatchesLikePattern(fnph.SearchKey, pattern)) continue;
                if (isFavorite && !fnph.IsFavorite) continue;
                resultList.Add(fnph);
            }
            AppState.ShowFNPHList = resultList;
        }
        #endregion

        #region 列表排序方法

        /// <summary>
        /// Sorts AllFNPHList in place, descending, by the key named in the sort box, with a second
        /// key for ties. If the sort throws, the exception is swallowed and numbering still runs on
        /// whatever order remains.
        /// </summary>
        void SortFNPHList()
        {
            //计算并排序
            try
            {
                switch (Cbb_Sort.Text)
                {
                    // For example, gains 50 and 20 put 50 first; equal gains of 30 fall back to
                    // accuracy, so 60 ranks above 55.
                    case "真实盈亏": //真实盈亏降序 + 准确率降序
                        AppState.AllFNPHList.Sort(
                            delegate(ConfigurationStatus.FNPH x, ConfigurationStatus.FNPH y)
                            {
                                double x_BetsGain = x.SortBetsGain;
                                double y_BetsGain = y.SortBetsGain;
                                if (x_BetsGain < y_BetsGain) return 1;
                                if (x_BetsGain > y_BetsGain) return -1;

                                double x_ZQL = x.SortZQL;
                                double y_ZQL = y.SortZQL;
                                if (x_ZQL < y_ZQL) return 1;
                                if (x_ZQL > y_ZQL) return -1;
                                return 0;
                            }
                        );
                        break;
                    // Same ordering as real gain, with simulated gain as the main key and accuracy
                    // breaking ties.
                    case "模拟盈亏":
                        AppState.AllFNPHList.Sort(
                            delegate(ConfigurationStatus.FNPH x, ConfigurationStatus.FNPH y)
                            {
                                double x_MNBetsGain = x.SortMNBetsGain;
                                double y_MNBetsGain = y.SortMNBetsGain;
                                if (x_MNBetsGain < y_MNBetsGain) return 1;
                                if (x_MNBetsGain > y_MNBetsGain) return -1;

                                double x_ZQL = x.SortZQL;
                                double y_ZQL = y.SortZQL;
                                if (x_ZQL < y_ZQL) return 1;
                                if (x_ZQL > y_ZQL) return -1;
                                return 0;
                            }
                        );
                        break;
                    case "准确率":  //准确率降序 + 真实盈亏降序
                        AppState.AllFNPHList.Sort(
                            delegate(ConfigurationStatus.FNPH x, ConfigurationStatus.FNPH y)
                            {
                                double x_ZQL = x.SortZQL;
                                double y_ZQL = y.SortZQL;
                                if (x_ZQL < y_ZQL) return 1;
                                if (x_ZQL > y_ZQL) return -1;

                                double x_BetsGain = x.SortBetsGain;
                                double y_BetsGain = y.SortBetsGain;
                                if (x_BetsGain < y_BetsGain) return 1;
                                if (x_BetsGain > y_BetsGain) return -1;

                                return 0;
                            }
                        );
                        break;
                    case "最新投注期号":  //最新投注期号降序 + 真实盈亏降序
                        AppState.AllFNPHList.Sort(
                            delegate(ConfigurationStatus.FNPH x, ConfigurationStatus.FNPH y)
                            {
                                string x_LastExpect = x.LastExpect;
                                string y_LastExpect = y.LastExpect;
                                // Issue numbers are compared as strings, so equal-length values
                                // order numerically, but "999" ranks above "1000" because its
                                // first character is larger.
                                if (string.Compare(y_LastExpect, x_LastExpect) > 0) return 1;
                                if (string.Compare(y_LastExpect, x_LastExpect) < 0) return -1;

                                double x_BetsGain = x.SortBetsGain;
                                double y_BetsGain = y.SortBetsGain;
                                if (x_BetsGain < y_BetsGain) return 1;
                                if (x_BetsGain > y_BetsGain) return -1;
                                return 0;
                            }
                        );
                        break;
                }
            }
            catch
            {
            }
            
            //设置排名号
            for (int i = 0; i < AppState.AllFNPHList.Count; i++)
            {
                // Rank numbers are set on the full list before filtering, so a search or
                // favourites view shows each source's overall rank; rows may read 3, 7, 12 rather
                // than 1, 2, 3.
                ConfigurationStatus.FNPH fnph = AppState.AllFNPHList[i];
                fnph.PMNum = (i+1).ToString();
                // Only history rankings colour the top three rows; i below 3 keeps the index
                // inside TopColorList.
                if (IsGetFNPHLishi) fnph.BackColor = i >= 3 ? AppState.RowBackColor : TopColorList[i];
                else fnph.BackColor = AppState.RowBackColor;
            }
        }
        #endregion

        /// <summary>
        /// Only enables the date picker; the choice takes effect at the next refresh, when
        /// RefreshMainFNPH reads both controls.
        /// </summary>
        private void Ckb_LSFNPH_CheckedChanged(object sender, EventArgs e)
        {
            Dtp_LSFNPH.Enabled = Ckb_LSFNPH.Checked;
        }
        #endregion
    }
}
