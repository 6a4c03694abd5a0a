/*
 * The common body of the calculator tabs BTCount (倍投计算), TBCount (推波计算) and HJFGCount
 * (黄金分割): an input column on the left with the bets per draw (注数), the prize of one winning
 * bet at one multiple in 元 mode (单注奖金) and the unit (元/角/分/厘), then each tab's own inputs
 * and buttons; the result table on the right; and a hint line for the figures or for what is
 * wrong with an input. The inputs are restored on Load from the registry key of the control's
 * Name and written back by SaveControlInfoByReg.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace IntelligentPlanning.CustomControls
{
    public class CountBase : UserControl
    {
        protected Panel Pnl_Input;

        protected DataGridView Egv_Result;

        protected Label Lbl_Hint;

        protected NumTextBox Txt_BetsCount;

        protected NumTextBox Txt_Prize;

        protected ComboBox Cbb_Unit;

        protected List<CheckBox> ButtonList = new List<CheckBox>();

        /// <summary>
        /// Inputs whose text is kept in the registry, and combos whose selected item is.
        /// </summary>
        private List<Control> inputList = new List<Control>();

        private List<Control> comboList = new List<Control>();

        private string registryPath = "";

        /// <summary>
        /// Both lists are created in SetControlInfoByReg, so saving before Load writes nothing.
        /// </summary>
        private List<Control> controlList;

        private List<Control> selectionList;

        private int inputRow;

        protected void InitializeBase(string name, string[] columns)
        {
            this.Pnl_Input = new Panel();
            this.Egv_Result = new DataGridView();
            this.Lbl_Hint = new Label();
            this.SuspendLayout();
            this.Pnl_Input.BorderStyle = BorderStyle.FixedSingle;
            this.Pnl_Input.Dock = DockStyle.Left;
            this.Pnl_Input.Name = "Pnl_Input";
            this.Pnl_Input.Size = new Size(260, 536);
            this.Egv_Result.AllowUserToAddRows = false;
            this.Egv_Result.AllowUserToDeleteRows = false;
            this.Egv_Result.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            this.Egv_Result.Dock = DockStyle.Fill;
            this.Egv_Result.Name = "Egv_Result";
            this.Egv_Result.ReadOnly = true;
            this.Egv_Result.RowHeadersVisible = false;
            foreach (string text in columns)
            {
                this.Egv_Result.Columns.Add(text, text);
            }
            this.Lbl_Hint.Dock = DockStyle.Bottom;
            this.Lbl_Hint.Name = "Lbl_Hint";
            this.Lbl_Hint.Size = new Size(740, 25);
            this.Lbl_Hint.TextAlign = ContentAlignment.MiddleLeft;
            this.Txt_BetsCount = this.AddInput("Txt_BetsCount", "投注注数：", "1", true);
            this.Txt_Prize = this.AddInput("Txt_Prize", "单注奖金：", "19.5", false);
            this.Cbb_Unit = this.AddCombo("Cbb_Unit", "投注单位：", new object[] { "元", "角", "分", "厘" });
            this.AutoScaleDimensions = new SizeF(96f, 96f);
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.Controls.Add(this.Egv_Result);
            this.Controls.Add(this.Lbl_Hint);
            this.Controls.Add(this.Pnl_Input);
            this.Font = new Font("微软雅黑", 9f);
            this.Name = name;
            this.Size = new Size(1000, 536);
            this.Load += new EventHandler(this.CountBase_Load);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Puts a label in the next row of the input column; the row's input goes at x 100.
        /// </summary>
        protected Label AddLabel(string text)
        {
            Label lbl = new Label();
            lbl.AutoSize = true;
            lbl.Location = new Point(12, 15 + this.inputRow * 32);
            lbl.Text = text;
            this.Pnl_Input.Controls.Add(lbl);
            this.inputRow++;
            return lbl;
        }

        protected NumTextBox AddInput(string name, string text, string value, bool isInt)
        {
            this.AddLabel(text);
            NumTextBox txt = new NumTextBox();
            txt.IsIntNum = isInt;
            txt.Location = new Point(100, this.inputRow * 32 - 20);
            txt.Name = name;
            txt.Size = new Size(140, 23);
            txt.Text = value;
            this.Pnl_Input.Controls.Add(txt);
            this.inputList.Add(txt);
            return txt;
        }

        /// <summary>
        /// A drop-down list; one with fixed items starts at the first and keeps its choice in the
        /// registry.
        /// </summary>
        protected ComboBox AddCombo(string name, string text, object[] items)
        {
            this.AddLabel(text);
            ComboBox cbb = new ComboBox();
            cbb.DropDownStyle = ComboBoxStyle.DropDownList;
            cbb.Items.AddRange(items);
            cbb.Location = new Point(100, this.inputRow * 32 - 20);
            cbb.Name = name;
            cbb.Size = new Size(140, 25);
            if (items.Length > 0)
            {
                cbb.SelectedIndex = 0;
                this.comboList.Add(cbb);
            }
            this.Pnl_Input.Controls.Add(cbb);
            return cbb;
        }

        /// <summary>
        /// Buttons go two to a row, after the inputs.
        /// </summary>
        protected CheckBox AddButton(string name, string text, Image image, EventHandler click)
        {
            CheckBox ckb = new CheckBox();
            ExForm.InitButton(ckb, name, text, image, new Point(12 + this.ButtonList.Count % 2 * 120, 20 + this.inputRow * 32 + this.ButtonList.Count / 2 * 32), new Size(110, 25));
            ckb.Click += click;
            this.Pnl_Input.Controls.Add(ckb);
            this.ButtonList.Add(ckb);
            return ckb;
        }

        private void CountBase_Load(object sender, EventArgs e)
        {
            AppHelper.StyleToggleButtons(this.ButtonList);
            this.SetControlInfoByReg();
        }

        public void SetControlInfoByReg()
        {
            this.registryPath = "software\\GARVERIA\\CXGGJ\\DlgConfig\\" + AppState.AppCnName + "\\" + base.Name;
            this.controlList = new List<Control>(this.inputList);
            this.selectionList = new List<Control>(this.comboList);
            AppHelper.LoadRegistryValues(this.controlList, this.registryPath);
            AppHelper.LoadExtraRegistryValues(this.selectionList, this.registryPath);
        }

        public void SaveControlInfoByReg()
        {
            AppHelper.SaveRegistryValues(this.controlList, this.registryPath);
            AppHelper.SaveExtraRegistryValues(this.selectionList, this.registryPath);
        }

        /// <summary>
        /// Reads a positive number from an input; a whole number when isInt. On failure it sets
        /// error to "<label>必须是大于0的数字/整数！" and returns false.
        /// </summary>
        protected bool ReadValue(NumTextBox txt, string text, bool isInt, ref double value, ref string error)
        {
            if (error != "")
            {
                return false;
            }
            if (!AppHelper.IsNumeric(txt.Text) || (isInt && txt.Text.Contains(".")) || Convert.ToDouble(txt.Text) <= 0.0)
            {
                error = text + (isInt ? "必须是大于0的整数！" : "必须是大于0的数字！");
                return false;
            }
            value = Convert.ToDouble(txt.Text);
            return true;
        }

        /// <summary>
        /// The stake of one multiple (注数 × 2 元 × unit) and its prize (单注奖金 × unit), or false
        /// with error set when an input is wrong or the prize does not cover the stake.
        /// </summary>
        protected bool ReadBetsValue(ref double cost, ref double prize, ref string error)
        {
            double betsCount = 0.0;
            this.ReadValue(this.Txt_BetsCount, "投注注数", true, ref betsCount, ref error);
            this.ReadValue(this.Txt_Prize, "单注奖金", false, ref prize, ref error);
            double unit = Math.Pow(0.1, Math.Max(0, this.Cbb_Unit.SelectedIndex));
            cost = betsCount * 2.0 * unit;
            prize *= unit;
            if (error == "" && prize <= cost)
            {
                error = "单注奖金不足以覆盖每期投入，无法计算！";
            }
            return error == "";
        }

        protected void ShowError(string error)
        {
            this.Egv_Result.Rows.Clear();
            this.Lbl_Hint.ForeColor = Color.Red;
            this.Lbl_Hint.Text = error;
        }

        /// <summary>
        /// Fills the table of a plan bet draw after draw until it wins: per draw the multiple, the
        /// stake, the stake so far, the prize and the profit if it wins there, and that profit as
        /// a share of the stake so far.
        /// </summary>
        protected void ShowPlan(List<int> timesList, double cost, double prize)
        {
            this.Egv_Result.Rows.Clear();
            double total = 0.0;
            for (int i = 0; i < timesList.Count; i++)
            {
                double money = timesList[i] * cost;
                double win = timesList[i] * prize;
                total += money;
                this.Egv_Result.Rows.Add(i + 1, timesList[i], Math.Round(money, 3), Math.Round(total, 3), Math.Round(win, 3), Math.Round(win - total, 3), ((win - total) / total).ToString("P2"));
            }
            this.Lbl_Hint.ForeColor = Color.Black;
            this.Lbl_Hint.Text = string.Format("共 {0} 期，总投入 {1} 元", timesList.Count, Math.Round(total, 3));
        }
    }
}
