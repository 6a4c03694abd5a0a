using System;
using System.Collections.Generic;
using System.Windows.Forms;


namespace IntelligentPlanning.CustomControls
{
    /// <summary>
    /// 类型排除模块
    /// </summary>
    public partial class Shrink11 : UserControl
    {
        string thisKey = "";
        public List<CheckBox> RangeList;
        public List<CheckBox> StandardList;
        List<Control> reglist; List<Control> reglistfont;

        /// <summary>
        /// 构造函数
        /// </summary>
        public Shrink11()
        {
            InitializeComponent();

            this.RangeList = new List<CheckBox>
            {Ckb_Range1,Ckb_Range2,Ckb_Range3};
        }
        private void Shrink11_Load(object sender, EventArgs e)
        {
            StandardList = new List<CheckBox> { Ckb_Select, Ckb_UnSelect };
            AppHelper.StyleToggleButtons(StandardList);
            this.SetControlInfoByReg();
        }
        public void SetControlInfoByReg()
        {
            thisKey = "software\\GARVERIA\\CXGGJ\\DlgConfig\\" + AppState.AppCnName + "\\" + this.Name;

            reglist = new List<Control>();
            reglistfont = new List<Control>();

            reglist.Add(this);
            foreach (CheckBox ckb in RangeList)
            {
                reglist.Add((Control)ckb);
            }

            AppHelper.LoadRegistryValues(reglist, thisKey);
            AppHelper.LoadExtraRegistryValues(reglistfont, thisKey);
        }
        public void SaveControlInfoByReg()
        {
            AppHelper.SaveRegistryValues(reglist, thisKey);
            AppHelper.SaveExtraRegistryValues(reglistfont, thisKey);
        }
        #region 组合范围选择
        /// <summary>
        /// 选中的范围
        /// </summary>
        /// <returns></returns>
        public List<string> GetSelectRange()
        {
            List<string> rtnlist = new List<string>();

            int rangenum = RangeList.Count;
            for (int i = 0; i < rangenum; i++)
            {
                string checkname = RangeList[i].Text;
                if (RangeList[i].Checked == true)
                    rtnlist.Add(checkname);
            }
            return rtnlist;
        }
        /// <summary>
        /// 全选
        /// </summary>
        public void Ckb_Select_Click(object sender, EventArgs e)
        {
            foreach (CheckBox ckb in RangeList)
            {
                ckb.Checked = true;
            }
        }

        /// <summary>
        /// 全不选
        /// </summary>
        public void Ckb_UnSelect_Click(object sender, EventArgs e)
        {
            foreach (CheckBox ckb in RangeList)
            {
                ckb.Checked = false;
            }
        }
        /// <summary>
        /// 默认
        /// </summary>
        public void ResetDefult()
        {
            foreach (CheckBox ckb in RangeList)
            {
                ckb.Checked = false;
            }
        }
        #endregion
    }
}
