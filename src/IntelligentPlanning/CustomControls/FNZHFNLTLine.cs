/*
 * Edits one grouped-scheme rotation setting: a list of scheme groups shown in a virtual-mode grid,
 * plus multiplier, jump, stop-limit and simulated/real bet options. SetControlValue copies a
 * config object into the controls and rebuilds the working group list, and GetControlValue
 * validates the controls and that list and builds a fresh FNZHFNLT, or returns null with pError
 * set. The grid never stores data itself: it pulls each cell from ZHFNLTList by row index, so
 * every change to that list is followed by 添加记录表的数量后 to resync the row count. SaveControlInfoByReg
 * reuses the key and control lists set by SetControlInfoByReg, so it must be called after it. The
 * Load handler must have run before SetControlValue, because SetControlValue calls 更多信息, which
 * walks the list that Load creates.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace IntelligentPlanning.CustomControls
{
    public partial class FNZHFNLTLine : UserControl
    {
        /// <summary>
        /// Reads and writes the title label text directly, with no backing field.
        /// </summary>
        public string Hint
        {
            get { return Lbl_Name.Text; }
            set { Lbl_Name.Text = value; }
        }

        /// <summary>
        /// Filled in the Load handler with only Lbl_Name, so it is null until the control has
        /// loaded.
        /// </summary>
        public List<Label> LabelList = null;                //存储该控件中的所有文本控件
        public List<Button> ButtonList = null;              //存储该控件中的所有按钮控件

        /// <summary>
        /// Both lists are recreated empty on every SetControlInfoByReg call and stay null until the
        /// first call.
        /// </summary>
        private List<Control> cList1 = null;                //注册表中的控件集合
        private List<Control> cList2 = null;                //注册表中的其他控件集合

        /// <summary>
        /// Holds the controls that 更多信息 shows or hides together; created in the Load handler.
        /// </summary>
        private List<Control> isVisibleControlList = null;  //存储更多控件列表
        /// <summary>
        /// Toggled by Ckb_More, restored from pInfo.VisibleMore and written back to VisibleMore by
        /// GetControlValue.
        /// </summary>
        private bool isVisibleMore = false;                 //是否显示更多控件
        private string subKey = "";                         //子节点名称
        /// <summary>
        /// Working copy of the groups; grid row N always shows ZHFNLTList[N], so list order is
        /// display order.
        /// </summary>
        private List<ConfigurationStatus.ZHFNLT> ZHFNLTList = new List<ConfigurationStatus.ZHFNLT>();
        /// <summary>
        /// Returns the IDs in current list order; used both to pick a free ID and to check jump
        /// targets.
        /// </summary>
        private List<int> fromZHFNLTToIDList()
        {
            List<int> result = new List<int>();
            foreach (var item in ZHFNLTList)
            {
                result.Add(item.ID);
            }
            return result;
        }
        /// <summary>
        /// Joins every group's FNList into one list, which is handed to the input dialog.
        /// </summary>
        private List<string> getAllInputFN()
        {
            List<string> result = new List<string>();
            foreach (var item in ZHFNLTList)
            {
                result = AppHelper.ConcatLists<string>(result, item.FNList);
            }
            return result;
        }

        /// <summary>
        /// Guards the Load body so a repeated Load event does not rebuild the columns or attach a
        /// second CellValueNeeded handler.
        /// </summary>
        private bool IsLoad = false;
        public FNZHFNLTLine()
        {
            InitializeComponent();
        }

        private void FNZHFNLTLine_Load(object sender, EventArgs e)
        {
            if (!IsLoad)
            {
                LabelList = new List<Label>() { Lbl_Name };
                AppHelper.ApplyLabelColors(LabelList);          //初始化控件的Label文本控件字体颜色

                //初始化更多控件列表
                isVisibleControlList = new List<Control>() { Pnl_More };
                Ckb_More.ForeColor = AppState.GetCheckBoxFontColor();
                Lbl_MoreHint.ForeColor = AppState.GetWinColor();

                初始化ZHFNLTList();

                List<CheckBox> bList = new List<CheckBox>();
                bList.Add(Ckb_AddZHFNLT);
                bList.Add(Ckb_EditZHFNLT);
                bList.Add(Ckb_DeleteZHFNLT);
                bList.Add(Ckb_ClearZHFNLT);

                bList.Add(Ckb_BTCount);
                bList.Add(Ckb_BTFN);

                bList.Add(Ckb_More);
                AppHelper.StyleToggleButtons(bList);            //初始化CheckBox点击效果

                // The chained assignment gives all nine simulated/real bet controls the same
                // visibility, read from IsHideMNBets only once at load.
                Lbl_MNBets.Visible = Txt_MN4.Visible = Ckb_MN4.Visible = Txt_MN3.Visible = Ckb_MN3.Visible = Txt_MN2.Visible = Ckb_MN2.Visible = Txt_MN1.Visible = Ckb_MN1.Visible = !AppState.AccountData.Configuration.IsHideMNBets;

                IsLoad = true;
            }
        }

        /// <summary>
        /// 通过注册表设置工具控件的值（即通过保存在注册表里的值给各个控件赋值）
        /// </summary>
        /// <param name="pRegScenarionConfigPath">该界面对应的注册表的路径</param>
        public void SetControlInfoByReg(string pRegScenarionConfigPath)
        {
            // Key is the page path plus this control's Name, e.g. path P and Name FNZHFNLTLine
            // give P\FNZHFNLTLine.
            subKey = pRegScenarionConfigPath + "\\" + Name;
            cList1 = new List<Control>();
            cList2 = new List<Control>();

            AppHelper.LoadRegistryValues(cList1, subKey);        //通过注册表获取设置cList1中的控件值
            AppHelper.LoadExtraRegistryValues(cList2, subKey);   //通过注册表获取设置cList2中的控件值

            // If the registry left no selection, fall back to the first item so GetFBInfo never
            // casts -1.
            if (Cbb_FBType.SelectedIndex == -1) Cbb_FBType.SelectedIndex = 0;
        }

        /// <summary>
        /// 通过注册表保存工具控件的值
        /// </summary>
        public void SaveControlInfoByReg()
        {
            // Uses the subKey and lists captured by the last SetControlInfoByReg call.
            AppHelper.SaveRegistryValues(cList1, subKey);        //通过注册表保存cList1中的控件值
            AppHelper.SaveExtraRegistryValues(cList2, subKey);   //通过注册表保存cList2中的控件值
        }

        /// <summary>
        /// Each of the four MN checkboxes enables only its own amount box; the designer starts
        /// every box disabled.
        /// </summary>
        private void Ckb_MN1_CheckedChanged(object sender, EventArgs e)
        {
            Txt_MN1.Enabled = Ckb_MN1.Checked;
        }

        private void Ckb_MN2_CheckedChanged(object sender, EventArgs e)
        {
            Txt_MN2.Enabled = Ckb_MN2.Checked;
        }

        private void Ckb_MN3_CheckedChanged(object sender, EventArgs e)
        {
            Txt_MN3.Enabled = Ckb_MN3.Checked;
        }

        private void Ckb_MN4_CheckedChanged(object sender, EventArgs e)
        {
            Txt_MN4.Enabled = Ckb_MN4.Checked;
        }

        private void Ckb_YLStopBets_CheckedChanged(object sender, EventArgs e)
        {
            Txt_YLStopBets.Enabled = Ckb_YLStopBets.Checked;
        }

        private void Ckb_KSStopBets_CheckedChanged(object sender, EventArgs e)
        {
            Txt_KSStopBets.Enabled = Ckb_KSStopBets.Checked;
        }

        /// <summary>
        /// Wired to both radio buttons, so whichever changes, exactly one mode's inputs end up
        /// enabled.
        /// </summary>
        private void Rdb_BTFN_CheckedChanged(object sender, EventArgs e)
        {
            Txt_BTPlan.Enabled = Ckb_BTCount.Enabled = Rdb_BTPlan.Checked;
            Cbb_BTFN.Enabled = Ckb_BTFN.Enabled = Rdb_BTFN.Checked;
        }

        /// <summary>
        /// 获取默认ID
        /// </summary>
        /// <param name="pIDList">当前总列表的ID集合</param>
        /// <returns></returns>
        public int GetDefultID(List<int> pIDList)
        {
            // Returns the smallest positive integer not in the list, filling gaps first: [1,2,4]
            // gives 3, an empty list gives 1.
            int result = 1;
            while (pIDList.Contains(result))
            {
                result++;
            }
            return result;
        }

        /// <summary>
        /// 添加组合方案组
        /// </summary>
        private void Ckb_AddZHFNLT_Click(object sender, EventArgs e)
        {
            // The new group gets the lowest free ID before the dialog opens, and that same ID is
            // used to select its row afterwards.
            var iDList = fromZHFNLTToIDList();
            int defultID = GetDefultID(iDList);
            var newFN = new ConfigurationStatus.ZHFNLT(defultID);
            // The ID list is passed only when adding; editing passes null.
            using (var frm = new FrmInputZHFNLT(newFN, true, getAllInputFN(), iDList))
            if (frm.ShowDialog() == DialogResult.OK)
            {
                // The accepted value is read from the dialog's static OutValue, not from the
                // object passed in.
                newFN = FrmInputZHFNLT.OutValue;
                ZHFNLTList.Add(newFN);
                // Sorting places a gap-filling ID in order, e.g. ID 3 added to [1,2,4] lands at
                // index 2, matching its grid row.
                OrderZHFNLTList(ZHFNLTList);
                添加记录表的数量后();
                AppHelper.SelectGridRow(Egv_ZHFNLTList, defultID.ToString(), 0);
            }
        }

        /// <summary>
        /// 根据ID升序
        /// </summary>
        /// <param name="pList"></param>
        private void OrderZHFNLTList(List<ConfigurationStatus.ZHFNLT> pList)
        {
            // Ascending by ID. List.Sort is not stable, so groups with equal IDs may swap places.
            pList.Sort(delegate(ConfigurationStatus.ZHFNLT zhfnlt1, ConfigurationStatus.ZHFNLT zhfnlt2) 
            {
                if (zhfnlt1.ID > zhfnlt2.ID) return 1;
                if (zhfnlt1.ID == zhfnlt2.ID) return 0;
                return -1;
            });
        }

        /// <summary>
        /// 编辑当前的记录
        /// </summary>
        private void Ckb_EditZHFNLT_Click(object sender, EventArgs e)
        {
            // The grid row index is used directly as the list index; this holds because the grid
            // is virtual and rows map one to one onto the list.
            int index = 获取选中单个记录索引();
            if (index != -1)
            {
                ConfigurationStatus.ZHFNLT zhfn = ZHFNLTList[index];
                using (var frm = new FrmInputZHFNLT(zhfn, false, getAllInputFN(), null))
                if (frm.ShowDialog() == DialogResult.OK)
                {
                    zhfn = FrmInputZHFNLT.OutValue;
                    // The edited group replaces the old one in place, and the list is not
                    // re-sorted here.
                    ZHFNLTList[index] = zhfn;
                    添加记录表的数量后();
                }
            }
        }

        /// <summary>
        /// 删除当前的记录
        /// </summary>
        private void Ckb_DeleteZHFNLT_Click(object sender, EventArgs e)
        {
            int index = 获取选中单个记录索引();
            if (index != -1)
            {
                // After removal the last row is selected, not the neighbour of the removed one.
                ZHFNLTList.RemoveAt(index);
                添加记录表的数量后();
                if (ZHFNLTList.Count > 0) Egv_ZHFNLTList.Rows[ZHFNLTList.Count - 1].Selected = true;
            }
        }

        /// <summary>
        /// 清空所有记录
        /// </summary>
        private void Ckb_ClearZHFNLT_Click(object sender, EventArgs e)
        {
            // Leaves the list empty, so GetControlValue will reject the settings until a group is
            // added.
            ZHFNLTList.Clear();
            添加记录表的数量后();
        }

        /// <summary>
        /// 获取当前选中的行索引
        /// </summary>
        /// <returns></returns>
        private int 获取选中单个记录索引()
        {
            // Returns -1 when nothing is selected; MultiSelect is off, so only the first selected
            // row matters.
            int result = -1;
            if (Egv_ZHFNLTList.SelectedRows.Count != 0) result = Egv_ZHFNLTList.SelectedRows[0].Index;
            return result;
        }

        private void Ckb_YLHT_CheckedChanged(object sender, EventArgs e)
        {
            // The amount, label and target-number controls for each jump follow their checkbox.
            Nm_YLHT.Enabled = Lbl_YLHT.Enabled = Txt_YLHT.Enabled = Ckb_YLHT.Checked;
        }

        private void Ckb_KSHT_CheckedChanged(object sender, EventArgs e)
        {
            Nm_KSHT.Enabled = Lbl_KSHT.Enabled = Txt_KSHT.Enabled = Ckb_KSHT.Checked;
        }

        /// <summary>
        /// 赋值方法
        /// </summary>
        /// <param name="pInfo"></param>
        public void SetControlValue(ConfigurationStatus.FNBase pInfo)
        {
            // The combo is bound before SelectComboBoxItem searches it by name. The cast below
            // throws InvalidCastException unless pInfo is an FNZHFNLT.
            AppHelper.BindComboBox(Cbb_BTFN, AppState.BTFNNameList);
            var we = (ConfigurationStatus.FNZHFNLT)pInfo;
            // Relies on FBType values matching the combo's item order, the same mapping GetFBInfo
            // reverses.
            Cbb_FBType.SelectedIndex = (int)pInfo.FBInfo;
            //================== 倍投设置初始化开始 ===================================
            Rdb_BTPlan.Checked = (pInfo.BTType == ConfigurationStatus.SCTimesType.Plan);
            // If BTType is neither Plan nor FN, both radio buttons end up unchecked.
            Rdb_BTFN.Checked = (pInfo.BTType == ConfigurationStatus.SCTimesType.FN);

            Txt_BTPlan.Text = AppHelper.JoinStrings(pInfo.BTPlanList, ",");
            AppHelper.SelectComboBoxItem(Cbb_BTFN, pInfo.BTFNName);

            //================== 倍投设置初始化结束 ===================================

            //================== 更多信息初始化开始 ===================================
            isVisibleMore = pInfo.VisibleMore;

            // The ZS/MN fields map crosswise onto MN1 to MN4 (ZSBetsSelect2 to Ckb_MN3,
            // MNBetsSelect1 to Ckb_MN2). GetControlValue uses the same mapping, so values survive
            // a round trip.
            Ckb_MN1.Checked = pInfo.ZSBetsSelect1;
            Ckb_MN3.Checked = pInfo.ZSBetsSelect2;
            Ckb_MN2.Checked = pInfo.MNBetsSelect1;
            Ckb_MN4.Checked = pInfo.MNBetsSelect2;

            Txt_MN1.Text = pInfo.ZSBetsMoney1;
            Txt_MN3.Text = pInfo.ZSBetsMoney2;
            Txt_MN2.Text = pInfo.MNBetsMoney1;
            Txt_MN4.Text = pInfo.MNBetsMoney2;
            //================== 更多信息初始化结束 ===================================


            //================== 盈亏跳转信息初始化开始 ===================================
            Ckb_YLHT.Checked = pInfo.YLHTSelect;
            Ckb_KSHT.Checked = pInfo.KSHTSelect;
            Txt_YLHT.Text = pInfo.YLHTMoney;
            Txt_KSHT.Text = pInfo.KSHTMoney;
            // NumericUpDown.Value throws ArgumentOutOfRangeException if the stored ID lies outside
            // the control's Minimum and Maximum.
            Nm_YLHT.Value = pInfo.YLHTID;
            Nm_KSHT.Value = pInfo.KSHTID;
            //================== 盈亏跳转信息初始化结束 ===================================

            //================== 止损信息初始化开始 ===================================

            Ckb_YLStopBets.Checked = pInfo.YLStopSelect;
            Ckb_KSStopBets.Checked = pInfo.KSStopSelect;
            Txt_YLStopBets.Text = pInfo.YLStopMoney;
            Txt_KSStopBets.Text = pInfo.KSStopMoney;
            //================== 止损信息初始化结束 ===================================
            this.BT_Time.SetControlValue(pInfo);
            // Applies the restored isVisibleMore to the panel, image and hint.
            更多信息();

            // New ZHFNLT objects are built from the stored ones, so list edits go into new
            // instances until GetControlValue copies them out again.
            ZHFNLTList.Clear();
            foreach (ConfigurationStatus.ZHFNLT item in we.ZHFNLTValueList)
            {
                var temp = new ConfigurationStatus.ZHFNLT(item);
                ZHFNLTList.Add(temp);
            }
            添加记录表的数量后();
        }

        /// <summary>
        /// 获取方法
        /// </summary>
        /// <returns></returns>
        /// <param name="pError"></param>
        public ConfigurationStatus.FNZHFNLT GetControlValue(ref string pError)
        {
            // BT_Time fills the object first through ref. preResult and result are then the same
            // object, so fields set later through either name land in the returned value.
            ConfigurationStatus.FNBase preResult = new ConfigurationStatus.FNZHFNLT();
            this.BT_Time.GetControlValue(ref preResult);
            var result = (ConfigurationStatus.FNZHFNLT)preResult;

            // Checks run in order and the first failure returns null with its message in pError.
            if (ZHFNLTList.Count == 0)
            {
                pError = "至少要有一组方案！";
                return null;
            }
            OrderZHFNLTList(ZHFNLTList);                        //先按ID升序一次

            // After sorting, the IDs must be exactly 1..N. [1,2,4] fails at i=3 and reports 3;
            // duplicates [1,1,2] fail at i=2.
            int i = 1;
            while (i <= ZHFNLTList.Count)
            {
                int temp = ZHFNLTList[i - 1].ID;           //由于方案组排过序，依次读取出方案的ID
                if (temp != i)
                {
                    pError = string.Format("方案组列表不完整！缺少局数【{0}】", i);
                    return null;
                }
                i++;
            }
            // Every group's YesAfter and NoAfter must name an existing ID, so jumps can only go to
            // groups in the list.
            var idList = fromZHFNLTToIDList();
            foreach (var item in ZHFNLTList)
            {
                if (!idList.Contains(item.YesAfter) || !idList.Contains(item.NoAfter))
                {
                    pError = string.Format("方案组列表中第【{0}】局设置不正确！", item.ID);
                    return null;
                }
            }
            result.ZHFNLTValueList.Clear();
            foreach (var item in ZHFNLTList)
            {
                ConfigurationStatus.ZHFNLT temp = new ConfigurationStatus.ZHFNLT(item);
                result.ZHFNLTValueList.Add(temp);
            }

            result.FBInfo = GetFBInfo();
            result.BTType = GetTimesType();
            // Full-width commas are turned into ASCII commas before splitting.
            result.BTPlanList = AppHelper.SplitWithPadding(Txt_BTPlan.Text.Replace("，", ","), ",", -1);//替换中文状态下的逗号
            // An empty plan is an error only in straight-plan mode, but the loop below checks
            // every entry in either mode.
            if (Rdb_BTPlan.Checked && result.BTPlanList.Count == 0)
            {
                pError = "至少要输入一个直线倍投！";
                Txt_BTPlan.Focus();
                return null;
            }
            foreach (string item in result.BTPlanList)
            {
                if (!AppHelper.ValidateIntegerAmount(item, ref pError))
                {
                    Txt_BTPlan.SelectAll();
                    Txt_BTPlan.Focus();
                    return null;
                }
            }
            // Taken from the combo text, which is empty when nothing is selected.
            result.BTFNName = Cbb_BTFN.Text;

            //================== 更多信息开始 ===================================

            result.VisibleMore = this.isVisibleMore;

            result.ZSBetsSelect1 = Ckb_MN1.Checked;
            result.ZSBetsSelect2 = Ckb_MN3.Checked;
            result.MNBetsSelect1 = Ckb_MN2.Checked;
            result.MNBetsSelect2 = Ckb_MN4.Checked;
            result.ZSBetsMoney1 = Txt_MN1.Text;
            result.ZSBetsMoney2 = Txt_MN3.Text;
            result.MNBetsMoney1 = Txt_MN2.Text;
            result.MNBetsMoney2 = Txt_MN4.Text;

            //================== 更多信息结束 ===================================

            //================== 盈亏跳转信息开始 ===================================

            preResult.YLHTSelect = Ckb_YLHT.Checked;
            preResult.KSHTSelect = Ckb_KSHT.Checked;
            preResult.YLHTMoney = Txt_YLHT.Text;
            preResult.KSHTMoney = Txt_KSHT.Text;
            // The NumericUpDown decimal is converted to an integer ID.
            preResult.YLHTID = Convert.ToInt32(Nm_YLHT.Value);
            preResult.KSHTID = Convert.ToInt32(Nm_KSHT.Value);

            //================== 盈亏跳转信息结束 ===================================

            //================== 止损信息开始 ===================================
            result.YLStopSelect = Ckb_YLStopBets.Checked;
            result.KSStopSelect = Ckb_KSStopBets.Checked;
            result.YLStopMoney = Txt_YLStopBets.Text;
            result.KSStopMoney = Txt_KSStopBets.Text;
            //================== 止损信息结束 ===================================

            return result;
        }

        /// <summary>
        /// 设置直线倍投的值
        /// </summary>
        /// <param name="pValue"></param>
        public void SetBTPlanValue(string pValue)
        {
            // Lets the main window push a computed plan back into the box, then selects and
            // focuses it for review.
            Txt_BTPlan.Text = pValue;
            Txt_BTPlan.SelectAll();
            Txt_BTPlan.Focus();
        }
        
        private ConfigurationStatus.FBType GetFBInfo()
        {
            // Direct index-to-enum cast; the combo's item order must match the FBType declaration.
            return (ConfigurationStatus.FBType)Cbb_FBType.SelectedIndex;
        }

        private ConfigurationStatus.SCTimesType GetTimesType()
        {
            // Any state other than the plan radio being checked counts as FN.
            if (Rdb_BTPlan.Checked) return ConfigurationStatus.SCTimesType.Plan;
            else return ConfigurationStatus.SCTimesType.FN;
        }

        private void Ckb_More_Click(object sender, EventArgs e)
        {
            // Only this handler and SetControlValue change the flag; 更多信息 then applies it.
            isVisibleMore = !isVisibleMore;
            更多信息();
        }

        private void 更多信息()
        {
            // The hint label shows only while the extra panel is collapsed.
            Ckb_More.Image = isVisibleMore ? Properties.Resources.WindowUp : Properties.Resources.WindowDown;
            Lbl_MoreHint.Visible = !isVisibleMore;
            foreach (Control item in isVisibleControlList)
            {
                item.Visible = isVisibleMore;
            }
        }

        private void Ckb_BTCount_Click(object sender, EventArgs e)
        {
            // Sends the current plan text to the main window; the cast throws InvalidCastException
            // if Program.MainForm is not an AutoBetsWindow.
            string pInputInfo = Txt_BTPlan.Text;
            ((AutoBetsWindow)Program.MainForm).SelectBTScheme(pInputInfo);
        }

        private void Ckb_BTFN_Click(object sender, EventArgs e)
        {
            string bTFNName = Cbb_BTFN.Text;
            ((AutoBetsWindow)Program.MainForm).QHBTFN(bTFNName);
        }

        /// <summary>
        /// 初始化ZHFNLT列表
        /// </summary>
        private void 初始化ZHFNLTList()
        {
            // Six parallel lists with one entry per column. Column order must match the index
            // checks in Egv_ZHFNLTList_CellValueNeeded.
            List<int> rowSpan = new List<int>() { 1, 1, 1, 1, 1, 1 };
            List<string> listHeaderTitle = new List<string>() { "局数", "方案", "个数", "中几=中", "中后", "挂后" };
            List<int> columnWidth = new List<int>() { 40, 10, 40, 70, 40, 40 };
            List<bool> listAllowResize = new List<bool>() { true, true, true, true, true, true };
            List<bool> listColumn = new List<bool>() { true, true, true, true, true, true };
            Egv_ZHFNLTList.BuildColumns(rowSpan, listHeaderTitle, columnWidth, listAllowResize, listColumn, null);
            Egv_ZHFNLTList.MultiSelect = false;
            // With VirtualMode on, cells hold no values and each one is asked for through
            // CellValueNeeded.
            Egv_ZHFNLTList.VirtualMode = true;
            AppHelper.ApplyGridStyle(Egv_ZHFNLTList, 9);
            Egv_ZHFNLTList.Columns[1].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            Egv_ZHFNLTList.CellValueNeeded += new DataGridViewCellValueEventHandler(Egv_ZHFNLTList_CellValueNeeded);

            for (int i = 0; i < Egv_ZHFNLTList.ColumnCount; i++)
            {
                // Sorting is disabled because reordering rows would break the row-to-list-index
                // mapping used by edit and delete.
                Egv_ZHFNLTList.Columns[i].SortMode = DataGridViewColumnSortMode.NotSortable;
            }
        }

        /// <summary>
        /// 虚拟模式下的字符串单元格赋值
        /// </summary>
        void Egv_ZHFNLTList_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            // Guards the empty case; otherwise e.RowIndex stays in range only because the row
            // count is always synced to the list.
            if (Egv_ZHFNLTList.RowCount == 0 || ZHFNLTList.Count == 0) return;
            ConfigurationStatus.ZHFNLT zhfn = ZHFNLTList[e.RowIndex];
            if (e.ColumnIndex == 0)
            {
                e.Value = zhfn.ID;
                return;
            }
            if (e.ColumnIndex == 1)
            {
                e.Value = zhfn.FNName;
                return;
            }
            if (e.ColumnIndex == 2)
            {
                // Shows how many schemes the group holds, not their contents.
                e.Value = zhfn.FNList.Count.ToString();
                return;
            }
            if (e.ColumnIndex == 3)
            {
                e.Value = zhfn.ZJ;
                return;
            }
            if (e.ColumnIndex == 4)
            {
                e.Value = zhfn.YesAfter.ToString();
                return;
            }
            if (e.ColumnIndex == 5)
            {
                e.Value = zhfn.NoAfter.ToString();
                return;
            }
        }

        private void Egv_ZHFNLTList_CellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // A double-click acts like the edit button on the current selection.
            Ckb_EditZHFNLT_Click(null, null);
        }

        /// <summary>
        /// 添加记录表的数量后
        /// </summary>
        private void 添加记录表的数量后()
        {
            // Must follow every list change so the grid never asks CellValueNeeded for a row past
            // the end of ZHFNLTList.
            AppHelper.SetGridRowCount(Egv_ZHFNLTList, ZHFNLTList.Count);
            // Edit and delete are enabled only when there is at least one group.
            Ckb_EditZHFNLT.Enabled = Ckb_DeleteZHFNLT.Enabled = ZHFNLTList.Count > 0;
        }
    }
}
