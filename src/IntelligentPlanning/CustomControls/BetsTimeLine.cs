/*
 * The bet-time row of the FN editors (520x35). With 投注时间 ticked a scheme bets only inside a
 * window: 范围 gives a clock range (begin and end, "HH:mm", read against today's date), and 倒计时
 * gives a duration ("HH:mm") counted from the scheme's first bet. The end type says what happens
 * once the window is over: index 0 (StopBetsType.StopBets) stops betting at once, index 1
 * (StopBetsType.AddFN) lets the running plan go on but starts no new one. SetControlValue reads these settings from an FNBase and
 * GetControlValue writes them into the object the editor passes in, never replacing it, because
 * the editor casts it back to its own scheme type.
 */
using System;
using System.Windows.Forms;

namespace IntelligentPlanning.CustomControls
{
    public class BetsTimeLine : UserControl
    {
        private CheckBox Ckb_BetsTime;
        private RadioButton Rdb_TJSJ;
        private DateTimePicker Dtp_FWBegin;
        private Label Lbl_FWTo;
        private DateTimePicker Dtp_FWEnd;
        private RadioButton Rdb_DJS;
        private DateTimePicker Dtp_DJS;
        private ComboBox Cbb_EndType;

        public BetsTimeLine()
        {
            InitializeComponent();
        }

        public void SetControlValue(ConfigurationStatus.FNBase pInfo)
        {
            Ckb_BetsTime.Checked = pInfo.BetsTimeSelect;
            Rdb_TJSJ.Checked = pInfo.BetsTimeType == ConfigurationStatus.TimeType.TJSJ;
            Rdb_DJS.Checked = pInfo.BetsTimeType == ConfigurationStatus.TimeType.DJS;
            Dtp_FWBegin.Value = ToTime(pInfo.FWBeginTime, Dtp_FWBegin.Value);
            Dtp_FWEnd.Value = ToTime(pInfo.FWEndTime, Dtp_FWEnd.Value);
            Dtp_DJS.Value = ToTime(pInfo.DJSEndTime, Dtp_DJS.Value);
            // The enum value is the item index, as with the editors' FBType combo.
            Cbb_EndType.SelectedIndex = (int)pInfo.EndType;
            RefreshEnabled(null, null);
        }

        public void GetControlValue(ref ConfigurationStatus.FNBase pInfo)
        {
            pInfo.BetsTimeSelect = Ckb_BetsTime.Checked;
            pInfo.BetsTimeType = Rdb_DJS.Checked ? ConfigurationStatus.TimeType.DJS : ConfigurationStatus.TimeType.TJSJ;
            pInfo.FWBeginTime = Dtp_FWBegin.Value.ToString("HH:mm");
            pInfo.FWEndTime = Dtp_FWEnd.Value.ToString("HH:mm");
            pInfo.DJSEndTime = Dtp_DJS.Value.ToString("HH:mm");
            pInfo.EndType = (ConfigurationStatus.StopBetsType)Cbb_EndType.SelectedIndex;
        }

        /// <summary>
        /// A saved "HH:mm" on today's date; an empty or unreadable text keeps the picker's value.
        /// </summary>
        private static DateTime ToTime(string pTime, DateTime pDefault)
        {
            DateTime result;
            return DateTime.TryParse(pTime, out result) ? result : pDefault;
        }

        /// <summary>
        /// The window parts are usable only while 投注时间 is ticked, and each picker only while
        /// its own mode is chosen.
        /// </summary>
        private void RefreshEnabled(object sender, EventArgs e)
        {
            bool isChecked = Ckb_BetsTime.Checked;
            Rdb_TJSJ.Enabled = Rdb_DJS.Enabled = Cbb_EndType.Enabled = isChecked;
            Dtp_FWBegin.Enabled = Lbl_FWTo.Enabled = Dtp_FWEnd.Enabled = isChecked && Rdb_TJSJ.Checked;
            Dtp_DJS.Enabled = isChecked && Rdb_DJS.Checked;
        }

        private void InitializeComponent()
        {
            this.Ckb_BetsTime = new System.Windows.Forms.CheckBox();
            this.Rdb_TJSJ = new System.Windows.Forms.RadioButton();
            this.Dtp_FWBegin = new System.Windows.Forms.DateTimePicker();
            this.Lbl_FWTo = new System.Windows.Forms.Label();
            this.Dtp_FWEnd = new System.Windows.Forms.DateTimePicker();
            this.Rdb_DJS = new System.Windows.Forms.RadioButton();
            this.Dtp_DJS = new System.Windows.Forms.DateTimePicker();
            this.Cbb_EndType = new System.Windows.Forms.ComboBox();
            this.SuspendLayout();
            this.Ckb_BetsTime.AutoSize = true;
            this.Ckb_BetsTime.Location = new System.Drawing.Point(3, 7);
            this.Ckb_BetsTime.Name = "Ckb_BetsTime";
            this.Ckb_BetsTime.Size = new System.Drawing.Size(75, 21);
            this.Ckb_BetsTime.Text = "投注时间";
            this.Ckb_BetsTime.UseVisualStyleBackColor = true;
            this.Ckb_BetsTime.CheckedChanged += new System.EventHandler(this.RefreshEnabled);
            this.Rdb_TJSJ.AutoSize = true;
            this.Rdb_TJSJ.Checked = true;
            this.Rdb_TJSJ.Location = new System.Drawing.Point(80, 7);
            this.Rdb_TJSJ.Name = "Rdb_TJSJ";
            this.Rdb_TJSJ.Size = new System.Drawing.Size(50, 21);
            this.Rdb_TJSJ.Text = "范围";
            this.Rdb_TJSJ.UseVisualStyleBackColor = true;
            this.Rdb_TJSJ.CheckedChanged += new System.EventHandler(this.RefreshEnabled);
            this.Dtp_FWBegin.CustomFormat = "HH:mm";
            this.Dtp_FWBegin.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.Dtp_FWBegin.Location = new System.Drawing.Point(132, 5);
            this.Dtp_FWBegin.Name = "Dtp_FWBegin";
            this.Dtp_FWBegin.ShowUpDown = true;
            this.Dtp_FWBegin.Size = new System.Drawing.Size(60, 23);
            this.Dtp_FWBegin.Value = DateTime.Today.AddHours(9);
            this.Lbl_FWTo.AutoSize = true;
            this.Lbl_FWTo.Location = new System.Drawing.Point(194, 8);
            this.Lbl_FWTo.Name = "Lbl_FWTo";
            this.Lbl_FWTo.Size = new System.Drawing.Size(13, 17);
            this.Lbl_FWTo.Text = "-";
            this.Dtp_FWEnd.CustomFormat = "HH:mm";
            this.Dtp_FWEnd.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.Dtp_FWEnd.Location = new System.Drawing.Point(209, 5);
            this.Dtp_FWEnd.Name = "Dtp_FWEnd";
            this.Dtp_FWEnd.ShowUpDown = true;
            this.Dtp_FWEnd.Size = new System.Drawing.Size(60, 23);
            this.Dtp_FWEnd.Value = DateTime.Today.AddHours(23);
            this.Rdb_DJS.AutoSize = true;
            this.Rdb_DJS.Location = new System.Drawing.Point(275, 7);
            this.Rdb_DJS.Name = "Rdb_DJS";
            this.Rdb_DJS.Size = new System.Drawing.Size(62, 21);
            this.Rdb_DJS.Text = "倒计时";
            this.Rdb_DJS.UseVisualStyleBackColor = true;
            this.Rdb_DJS.CheckedChanged += new System.EventHandler(this.RefreshEnabled);
            this.Dtp_DJS.CustomFormat = "HH:mm";
            this.Dtp_DJS.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.Dtp_DJS.Location = new System.Drawing.Point(338, 5);
            this.Dtp_DJS.Name = "Dtp_DJS";
            this.Dtp_DJS.ShowUpDown = true;
            this.Dtp_DJS.Size = new System.Drawing.Size(60, 23);
            this.Dtp_DJS.Value = DateTime.Today.AddHours(1);
            this.Cbb_EndType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.Cbb_EndType.Items.AddRange(new object[] {
            "到时立即停止",
            "到时不开新方案"});
            this.Cbb_EndType.Location = new System.Drawing.Point(404, 5);
            this.Cbb_EndType.Name = "Cbb_EndType";
            this.Cbb_EndType.Size = new System.Drawing.Size(112, 25);
            this.Cbb_EndType.SelectedIndex = 1;
            this.Controls.Add(this.Ckb_BetsTime);
            this.Controls.Add(this.Rdb_TJSJ);
            this.Controls.Add(this.Dtp_FWBegin);
            this.Controls.Add(this.Lbl_FWTo);
            this.Controls.Add(this.Dtp_FWEnd);
            this.Controls.Add(this.Rdb_DJS);
            this.Controls.Add(this.Dtp_DJS);
            this.Controls.Add(this.Cbb_EndType);
            this.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.Name = "BetsTimeLine";
            this.Size = new System.Drawing.Size(520, 35);
            this.ResumeLayout(false);
            this.PerformLayout();
            RefreshEnabled(null, null);
        }
    }
}
