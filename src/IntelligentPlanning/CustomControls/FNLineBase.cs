/*
 * The part every single-scheme editor (FNDMLHLine ... FNCJKMTMLine) shares, laid out as in
 * FNZHFNCHLine: the title, at the top right the play (玩法), the 出号/杀号 switch and, for a 任选
 * play, its positions and 中几=中, then the multiplier panel (直线倍投 or 高级倍投), and behind
 * 更多设置 the 翻倍 type, the profit and loss jumps, the stops, the 循环切换 switches and the bet-time
 * row. A subclass puts the controls for its type's settings in the area at the top left and
 * supplies NewValue, SetTypeValue and GetTypeValue; SetControlValue, GetControlValue and
 * SetBTPlanValue then work alike for every type. GetControlValue returns a new scheme object, or
 * null with the message in pError.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace IntelligentPlanning.CustomControls
{
    /// <summary>
    /// Lays out its shared controls from the top right downward: the play settings at x 332, the
    /// multiplier panel Pnl_Times at y 294, the 更多设置 toggle at y 382, and Pnl_More at y 417, which
    /// stays hidden until opened. A subclass's own controls therefore fit in the area above y 294
    /// and left of x 332, and AutoScroll covers the rest.
    /// </summary>
    public abstract class FNLineBase : UserControl
    {
        private Label Lbl_Name;
        private Label Lbl_PlayType;
        private ComboBox Cbb_PlayType;
        private ComboBox Cbb_PlayName;
        private Label Lbl_RXWZ;
        private NumTextBox Txt_RXWZ;
        private Label Lbl_RXZJ;
        private NumTextBox Txt_RXZJ;
        private Label Lbl_BetsZJ;
        private ComboBox Cbb_BetsZJ;
        private Panel Pnl_Times;
        private RadioButton Rdb_BTPlan;
        private TextBox Txt_BTPlan;
        private CheckBox Ckb_BTCount;
        private RadioButton Rdb_BTFN;
        private ComboBox Cbb_BTFN;
        private CheckBox Ckb_BTFN;
        private CheckBox Ckb_More;
        private Label Lbl_MoreHint;
        private Panel Pnl_More;
        private Label Lbl_FBType;
        private ComboBox Cbb_FBType;
        private Label Lbl_YKHT;
        private CheckBox Ckb_YLHT;
        private NumTextBox Txt_YLHT;
        private Label Lbl_YLHT;
        private NumericUpDown Nm_YLHT;
        private CheckBox Ckb_KSHT;
        private NumTextBox Txt_KSHT;
        private Label Lbl_KSHT;
        private NumericUpDown Nm_KSHT;
        private Label Lbl_StopBets;
        private CheckBox Ckb_YLStopBets;
        private NumTextBox Txt_YLStopBets;
        private CheckBox Ckb_KSStopBets;
        private NumTextBox Txt_KSStopBets;
        private Label Lbl_MNBets;
        private CheckBox Ckb_MN1;
        private NumTextBox Txt_MN1;
        private CheckBox Ckb_MN2;
        private NumTextBox Txt_MN2;
        private CheckBox Ckb_MN3;
        private NumTextBox Txt_MN3;
        private CheckBox Ckb_MN4;
        private NumTextBox Txt_MN4;
        private BetsTimeLine BT_Time;
        /// <summary>
        /// Whether the extra-settings panel is open; saved in the scheme as VisibleMore.
        /// </summary>
        private bool isMoreVisible;
        /// <summary>
        /// Keeps the styling in FNLineBase_Load to a single run per instance.
        /// </summary>
        private bool isLoaded;

        protected FNLineBase()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Each subclass sets this to its type's name in its InitializeComponent, and it shows as
        /// the title in Lbl_Name.
        /// </summary>
        public string Hint
        {
            get { return Lbl_Name.Text; }
            set { Lbl_Name.Text = value; }
        }

        /// <summary>
        /// A new, blank scheme object of the editor's type.
        /// </summary>
        protected abstract ConfigurationStatus.FNBase NewValue();

        /// <summary>
        /// Shows the type's own settings; the cast to the editor's type throws InvalidCastException
        /// for another type.
        /// </summary>
        protected abstract void SetTypeValue(ConfigurationStatus.FNBase pInfo);

        /// <summary>
        /// Writes the type's own settings into pInfo, or returns false with the message in pError.
        /// </summary>
        protected abstract bool GetTypeValue(ConfigurationStatus.FNBase pInfo, ref string pError);

        /// <summary>
        /// Styles the title and the toggle buttons, then hides the whole 循环切换 row when the account
        /// setting IsHideMNBets is on. It reads AppState.AccountData, which must be loaded before
        /// the editor is first shown.
        /// </summary>
        private void FNLineBase_Load(object sender, EventArgs e)
        {
            if (!isLoaded)
            {
                AppHelper.ApplyLabelColors(new List<Label>() { Lbl_Name });
                Ckb_More.ForeColor = AppState.GetCheckBoxFontColor();
                Lbl_MoreHint.ForeColor = AppState.GetWinColor();
                AppHelper.StyleToggleButtons(new List<CheckBox>() { Ckb_BTCount, Ckb_BTFN, Ckb_More });
                Lbl_MNBets.Visible = Txt_MN4.Visible = Ckb_MN4.Visible = Txt_MN3.Visible = Ckb_MN3.Visible = Txt_MN2.Visible = Ckb_MN2.Visible = Txt_MN1.Visible = Ckb_MN1.Visible = !AppState.AccountData.Configuration.IsHideMNBets;
                isLoaded = true;
            }
        }

        /// <summary>
        /// Runs SetTypeValue first, so a scheme of the wrong type throws before any shared control
        /// changes. The play types are bound and selected before the play name, because selecting a
        /// type raises Cbb_PlayType_SelectedIndexChanged, which fills Cbb_PlayName. Cbb_BTFN is
        /// likewise bound before BTFNName is selected.
        /// </summary>
        public void SetControlValue(ConfigurationStatus.FNBase pInfo)
        {
            SetTypeValue(pInfo);
            AppHelper.BindComboBox(Cbb_PlayType, new List<string>(AppState.PlayDic.Keys));
            AppHelper.SelectComboBoxItem(Cbb_PlayType, pInfo.PlayType);
            AppHelper.SelectComboBoxItem(Cbb_PlayName, pInfo.PlayName);
            Txt_RXWZ.Text = AppHelper.JoinInts(pInfo.RXWZ, ",");
            // An empty RXZJList leaves the box as it was, so the default "1-10" or the last text
            // stays, while the positions box is always overwritten.
            if (pInfo.RXZJList.Count > 0) Txt_RXZJ.Text = AppHelper.JoinInts(pInfo.RXZJList, ",");
            // Index 0 is 投注出号 and 1 is 投注杀号, matching the items added in InitializeComponent.
            Cbb_BetsZJ.SelectedIndex = pInfo.IsBetsZJ ? 0 : 1;
            AppHelper.BindComboBox(Cbb_BTFN, AppState.BTFNNameList);
            // The FBType value is used as the index, so its order must match the items 挂翻倍 (0) and
            // 中翻倍 (1).
            Cbb_FBType.SelectedIndex = (int)pInfo.FBInfo;
            Rdb_BTPlan.Checked = (pInfo.BTType == ConfigurationStatus.SCTimesType.Plan);
            Rdb_BTFN.Checked = (pInfo.BTType == ConfigurationStatus.SCTimesType.FN);
            Txt_BTPlan.Text = AppHelper.JoinStrings(pInfo.PlanList, ",");
            AppHelper.SelectComboBoxItem(Cbb_BTFN, pInfo.BTFNName);
            // Only stored here; UpdateMoreVisibility at the end shows or hides Pnl_More to match.
            isMoreVisible = pInfo.VisibleMore;
            // The same crossed mapping as the combination editors: MN1/MN3 hold the ZS switches.
            Ckb_MN1.Checked = pInfo.ZSBetsSelect1;
            Ckb_MN3.Checked = pInfo.ZSBetsSelect2;
            Ckb_MN2.Checked = pInfo.MNBetsSelect1;
            Ckb_MN4.Checked = pInfo.MNBetsSelect2;
            Txt_MN1.Text = pInfo.ZSBetsMoney1;
            Txt_MN3.Text = pInfo.ZSBetsMoney2;
            Txt_MN2.Text = pInfo.MNBetsMoney1;
            Txt_MN4.Text = pInfo.MNBetsMoney2;
            Ckb_YLHT.Checked = pInfo.YLHTSelect;
            Ckb_KSHT.Checked = pInfo.KSHTSelect;
            Txt_YLHT.Text = pInfo.YLHTMoney;
            Txt_KSHT.Text = pInfo.KSHTMoney;
            // Nm_YLHT and Nm_KSHT keep the NumericUpDown default range of 0..100, so saved jump
            // counts outside it throw ArgumentOutOfRangeException.
            Nm_YLHT.Value = pInfo.YLHTID;
            Nm_KSHT.Value = pInfo.KSHTID;
            Ckb_YLStopBets.Checked = pInfo.YLStopSelect;
            Ckb_KSStopBets.Checked = pInfo.KSStopSelect;
            Txt_YLStopBets.Text = pInfo.YLStopMoney;
            Txt_KSStopBets.Text = pInfo.KSStopMoney;
            BT_Time.SetControlValue(pInfo);
            UpdateMoreVisibility();
        }

        /// <summary>
        /// The checks run in a fixed order: play name, 任选 fields, the type's own settings, then the
        /// straight plan. The first failure returns null with its message, so the user sees one
        /// error at a time. The object is new on every call, so a failed call changes no scheme the
        /// caller already holds.
        /// </summary>
        public ConfigurationStatus.FNBase GetControlValue(ref string pError)
        {
            ConfigurationStatus.FNBase result = NewValue();
            // Passed by ref before any check, so the bet-time settings go in first and result is
            // whatever BT_Time leaves in it.
            BT_Time.GetControlValue(ref result);
            // Cbb_PlayName is a drop-down list, so its text is empty only when no play name is
            // selected.
            if (Cbb_PlayName.Text == "")
            {
                pError = "请选择玩法！";
                return null;
            }
            result.PlayType = Cbb_PlayType.Text;
            result.PlayName = Cbb_PlayName.Text;
            // A 任选 play needs its positions and the hit counts that win ("1-3" or "1,2,3").
            result.RXWZ = new List<int>();
            // Both lists start empty, so a non-任选 play stores no positions even if the boxes still
            // hold text.
            result.RXZJList = new List<int>();
            if (IsRXPlay())
            {
                // A FormatException from either split is swallowed. The list that failed stays
                // empty, so bad text ends in the same message as an empty box.
                try
                {
                    result.RXWZ = AppHelper.SplitToIntList(Txt_RXWZ.Text, ",");
                    result.RXZJList = AppHelper.SplitToIntList(AppHelper.ExpandNumberRanges(Txt_RXZJ.Text, ','), ",");
                }
                catch (FormatException)
                {
                }
                if (result.RXWZ.Count == 0 || result.RXZJList.Count == 0)
                {
                    pError = "请设置任选的位置和中几=中！";
                    // Focus goes to the positions box even when only the hit list is at fault.
                    Txt_RXWZ.Focus();
                    return null;
                }
            }
            // Any index but 1, including -1 for no selection, counts as 投注出号.
            result.IsBetsZJ = (Cbb_BetsZJ.SelectedIndex != 1);
            // The type's settings are read only after the shared play checks pass, and the
            // subclass sets pError.
            if (!GetTypeValue(result, ref pError)) return null;
            result.FBInfo = (ConfigurationStatus.FBType)Cbb_FBType.SelectedIndex;
            result.BTType = Rdb_BTPlan.Checked ? ConfigurationStatus.SCTimesType.Plan : ConfigurationStatus.SCTimesType.FN;
            // Empty entries ("1,2," or an empty box) are dropped, so an empty box is an empty plan.
            result.PlanList = AppHelper.SplitWithPadding(Txt_BTPlan.Text.Replace("，", ","), ",", -1);
            // Full-width commas were replaced before splitting, so "1，2" and "1,2" give the same
            // plan.
            result.PlanList.RemoveAll(item => item.Trim() == "");
            // The plan must be non-empty only when 直线倍投 is selected; under 高级倍投 an empty plan is
            // stored as it is.
            if (Rdb_BTPlan.Checked && result.PlanList.Count == 0)
            {
                pError = "至少要输入一个直线倍投！";
                Txt_BTPlan.Focus();
                return null;
            }
            // Every entry is validated even under 高级倍投. The first bad one stops the save, with
            // ValidateIntegerAmount's message and the box text selected for editing.
            foreach (string item in result.PlanList)
            {
                if (!AppHelper.ValidateIntegerAmount(item, ref pError))
                {
                    Txt_BTPlan.SelectAll();
                    Txt_BTPlan.Focus();
                    return null;
                }
            }
            // Saved whichever multiplier mode is selected, so switching modes later keeps both the
            // plan and the chosen scheme name.
            result.BTFNName = Cbb_BTFN.Text;
            result.VisibleMore = isMoreVisible;
            // The reverse of the crossed mapping in SetControlValue; changing one side without the
            // other swaps these settings on every load and save.
            result.ZSBetsSelect1 = Ckb_MN1.Checked;
            result.ZSBetsSelect2 = Ckb_MN3.Checked;
            result.MNBetsSelect1 = Ckb_MN2.Checked;
            result.MNBetsSelect2 = Ckb_MN4.Checked;
            result.ZSBetsMoney1 = Txt_MN1.Text;
            result.ZSBetsMoney2 = Txt_MN3.Text;
            result.MNBetsMoney1 = Txt_MN2.Text;
            result.MNBetsMoney2 = Txt_MN4.Text;
            result.YLHTSelect = Ckb_YLHT.Checked;
            result.KSHTSelect = Ckb_KSHT.Checked;
            // Money texts are stored as typed; this method does not validate them.
            result.YLHTMoney = Txt_YLHT.Text;
            result.KSHTMoney = Txt_KSHT.Text;
            result.YLHTID = Convert.ToInt32(Nm_YLHT.Value);
            result.KSHTID = Convert.ToInt32(Nm_KSHT.Value);
            result.YLStopSelect = Ckb_YLStopBets.Checked;
            result.KSStopSelect = Ckb_KSStopBets.Checked;
            result.YLStopMoney = Txt_YLStopBets.Text;
            result.KSStopMoney = Txt_KSStopBets.Text;
            return result;
        }

        /// <summary>
        /// Puts a computed multiplier plan into the plan box and selects it.
        /// </summary>
        public void SetBTPlanValue(string pValue)
        {
            Txt_BTPlan.Text = pValue;
            Txt_BTPlan.SelectAll();
            Txt_BTPlan.Focus();
        }

        /// <summary>
        /// The lines of a list box, trimmed, without the empty ones.
        /// </summary>
        protected static List<string> GetLines(TextBox pBox)
        {
            List<string> result = new List<string>();
            foreach (string item in pBox.Lines)
            {
                // Trimming means " 3=1357 " is saved as "3=1357", and lines of only spaces are
                // dropped.
                if (item.Trim() != "") result.Add(item.Trim());
            }
            return result;
        }

        /// <summary>
        /// The lines of a "开=投" list box, or null with pMessage in pError and the box focused
        /// when no line holds a pair.
        /// </summary>
        protected static List<string> GetPairLines(TextBox pBox, string pMessage, ref string pError)
        {
            List<string> result = GetLines(pBox);
            // One pair is enough, and '=' must follow at least one character. A box holding "abc"
            // and "3=1357" returns both lines, while "=1357" alone gives IndexOf 0 and fails.
            if (result.Exists(t => t.IndexOf('=') > 0)) return result;
            pError = pMessage;
            pBox.Focus();
            return null;
        }

        protected static void SetLines(TextBox pBox, List<string> pList)
        {
            // pList must not be null, since ToArray on null throws NullReferenceException.
            // Assigning Lines replaces all the text in the box.
            pBox.Lines = pList.ToArray();
        }

        /// <summary>
        /// The positions the play bets on are asked for only for a 任选 play.
        /// </summary>
        private bool IsRXPlay()
        {
            return BetCalculator.IsAnyPositionPlay(Cbb_PlayType.Text);
        }

        /// <summary>
        /// Also raised when SetControlValue selects a type, which refills Cbb_PlayName before the
        /// saved name is chosen. The 任选 position and 中几=中 fields show only for a 任选 type.
        /// </summary>
        private void Cbb_PlayType_SelectedIndexChanged(object sender, EventArgs e)
        {
            AppHelper.BindComboBox(Cbb_PlayName, BetCalculator.GetPlayNames(Cbb_PlayType.Text));
            Lbl_RXWZ.Visible = Txt_RXWZ.Visible = Lbl_RXZJ.Visible = Txt_RXZJ.Visible = IsRXPlay();
        }

        /// <summary>
        /// One handler for all eight check boxes recomputes every enabled state at once, so the
        /// order in which the boxes change does not matter. Its arguments are unused.
        /// </summary>
        private void Ckb_Enable_CheckedChanged(object sender, EventArgs e)
        {
            Txt_MN1.Enabled = Ckb_MN1.Checked;
            Txt_MN2.Enabled = Ckb_MN2.Checked;
            Txt_MN3.Enabled = Ckb_MN3.Checked;
            Txt_MN4.Enabled = Ckb_MN4.Checked;
            Txt_YLStopBets.Enabled = Ckb_YLStopBets.Checked;
            Txt_KSStopBets.Enabled = Ckb_KSStopBets.Checked;
            Nm_YLHT.Enabled = Lbl_YLHT.Enabled = Txt_YLHT.Enabled = Ckb_YLHT.Checked;
            Nm_KSHT.Enabled = Lbl_KSHT.Enabled = Txt_KSHT.Enabled = Ckb_KSHT.Checked;
        }

        /// <summary>
        /// Wired to both radio buttons, so it runs for the one being cleared and the one being set,
        /// and the final state follows whichever is checked.
        /// </summary>
        private void Rdb_BTType_CheckedChanged(object sender, EventArgs e)
        {
            Txt_BTPlan.Enabled = Ckb_BTCount.Enabled = Rdb_BTPlan.Checked;
            Cbb_BTFN.Enabled = Ckb_BTFN.Enabled = Rdb_BTFN.Checked;
        }

        /// <summary>
        /// Visibility lives in isMoreVisible rather than in Ckb_More.Checked, so SetControlValue
        /// can set it from the scheme and the click only flips it.
        /// </summary>
        private void Ckb_More_Click(object sender, EventArgs e)
        {
            isMoreVisible = !isMoreVisible;
            UpdateMoreVisibility();
        }

        private void UpdateMoreVisibility()
        {
            Ckb_More.Image = isMoreVisible ? Properties.Resources.WindowUp : Properties.Resources.WindowDown;
            Lbl_MoreHint.Visible = !isMoreVisible;
            Pnl_More.Visible = isMoreVisible;
        }

        /// <summary>
        /// Casts Program.MainForm to AutoBetsWindow, which throws InvalidCastException if the main
        /// form is another type, and passes along the current plan text.
        /// </summary>
        private void Ckb_BTCount_Click(object sender, EventArgs e)
        {
            ((AutoBetsWindow)Program.MainForm).SelectBTScheme(Txt_BTPlan.Text);
        }

        /// <summary>
        /// Same cast, passing the selected 高级倍投 scheme name.
        /// </summary>
        private void Ckb_BTFN_Click(object sender, EventArgs e)
        {
            ((AutoBetsWindow)Program.MainForm).QHBTFN(Cbb_BTFN.Text);
        }

        /// <summary>
        /// A label and the check box, text box, or combo that follows it, as the designer sets them.
        /// </summary>
        protected static void SetLabel(Label pLabel, string pName, string pText, int pX, int pY)
        {
            pLabel.AutoSize = true;
            pLabel.Location = new System.Drawing.Point(pX, pY);
            pLabel.Name = pName;
            pLabel.Text = pText;
        }

        protected static void SetBox(Control pBox, string pName, string pText, int pX, int pY, int pWidth)
        {
            pBox.Location = new System.Drawing.Point(pX, pY);
            pBox.Name = pName;
            pBox.Size = new System.Drawing.Size(pWidth, 23);
            pBox.Text = pText;
            // The given width is overridden for check boxes and radio buttons, which size to their
            // text.
            if (pBox is CheckBox || pBox is RadioButton)
            {
                ((ButtonBase)pBox).AutoSize = true;
                ((ButtonBase)pBox).UseVisualStyleBackColor = true;
            }
            // DropDownList makes a combo's text come only from its items, which GetControlValue
            // relies on when it tests Cbb_PlayName.Text for empty.
            if (pBox is ComboBox) ((ComboBox)pBox).DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        }

        /// <summary>
        /// A multi-line box for a list kept one entry a line.
        /// </summary>
        protected static void SetListBox(TextBox pBox, string pName, int pX, int pY, int pWidth, int pHeight)
        {
            pBox.Location = new System.Drawing.Point(pX, pY);
            pBox.Multiline = true;
            pBox.Name = pName;
            pBox.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            pBox.Size = new System.Drawing.Size(pWidth, pHeight);
        }

        /// <summary>
        /// A number box holding pMin..pMax.
        /// </summary>
        protected static void SetNumber(NumericUpDown pBox, string pName, int pMin, int pMax, int pX, int pY)
        {
            pBox.Location = new System.Drawing.Point(pX, pY);
            pBox.Maximum = pMax;
            pBox.Minimum = pMin;
            pBox.Name = pName;
            // Values assigned later outside pMin..pMax throw ArgumentOutOfRangeException, as the
            // subclasses' SetTypeValue calls can.
            pBox.Size = new System.Drawing.Size(60, 23);
        }

        /// <summary>
        /// An image check box that acts as a push button (AutoCheck off).
        /// </summary>
        protected static void SetToggleButton(CheckBox pBox, string pName, string pText, System.Drawing.Image pImage, int pX, int pY)
        {
            ExForm.InitButton(pBox, pName, pText, pImage, new System.Drawing.Point(pX, pY), new System.Drawing.Size(80, 25));
            pBox.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
        }

        /// <summary>
        /// Ends by calling Ckb_Enable_CheckedChanged so the money and count boxes start disabled
        /// like their unchecked boxes. Cbb_BTFN and Ckb_BTFN start disabled because 直线倍投 is checked
        /// first.
        /// </summary>
        private void InitializeComponent()
        {
            this.Lbl_Name = new System.Windows.Forms.Label();
            this.Lbl_PlayType = new System.Windows.Forms.Label();
            this.Cbb_PlayType = new System.Windows.Forms.ComboBox();
            this.Cbb_PlayName = new System.Windows.Forms.ComboBox();
            this.Lbl_RXWZ = new System.Windows.Forms.Label();
            this.Txt_RXWZ = new IntelligentPlanning.CustomControls.NumTextBox();
            this.Lbl_RXZJ = new System.Windows.Forms.Label();
            this.Txt_RXZJ = new IntelligentPlanning.CustomControls.NumTextBox();
            this.Lbl_BetsZJ = new System.Windows.Forms.Label();
            this.Cbb_BetsZJ = new System.Windows.Forms.ComboBox();
            this.Pnl_Times = new System.Windows.Forms.Panel();
            this.Rdb_BTPlan = new System.Windows.Forms.RadioButton();
            this.Txt_BTPlan = new System.Windows.Forms.TextBox();
            this.Ckb_BTCount = new System.Windows.Forms.CheckBox();
            this.Rdb_BTFN = new System.Windows.Forms.RadioButton();
            this.Cbb_BTFN = new System.Windows.Forms.ComboBox();
            this.Ckb_BTFN = new System.Windows.Forms.CheckBox();
            this.Ckb_More = new System.Windows.Forms.CheckBox();
            this.Lbl_MoreHint = new System.Windows.Forms.Label();
            this.Pnl_More = new System.Windows.Forms.Panel();
            this.Lbl_FBType = new System.Windows.Forms.Label();
            this.Cbb_FBType = new System.Windows.Forms.ComboBox();
            this.Lbl_YKHT = new System.Windows.Forms.Label();
            this.Ckb_YLHT = new System.Windows.Forms.CheckBox();
            this.Txt_YLHT = new IntelligentPlanning.CustomControls.NumTextBox();
            this.Lbl_YLHT = new System.Windows.Forms.Label();
            this.Nm_YLHT = new System.Windows.Forms.NumericUpDown();
            this.Ckb_KSHT = new System.Windows.Forms.CheckBox();
            this.Txt_KSHT = new IntelligentPlanning.CustomControls.NumTextBox();
            this.Lbl_KSHT = new System.Windows.Forms.Label();
            this.Nm_KSHT = new System.Windows.Forms.NumericUpDown();
            this.Lbl_StopBets = new System.Windows.Forms.Label();
            this.Ckb_YLStopBets = new System.Windows.Forms.CheckBox();
            this.Txt_YLStopBets = new IntelligentPlanning.CustomControls.NumTextBox();
            this.Ckb_KSStopBets = new System.Windows.Forms.CheckBox();
            this.Txt_KSStopBets = new IntelligentPlanning.CustomControls.NumTextBox();
            this.Lbl_MNBets = new System.Windows.Forms.Label();
            this.Ckb_MN1 = new System.Windows.Forms.CheckBox();
            this.Txt_MN1 = new IntelligentPlanning.CustomControls.NumTextBox();
            this.Ckb_MN2 = new System.Windows.Forms.CheckBox();
            this.Txt_MN2 = new IntelligentPlanning.CustomControls.NumTextBox();
            this.Ckb_MN3 = new System.Windows.Forms.CheckBox();
            this.Txt_MN3 = new IntelligentPlanning.CustomControls.NumTextBox();
            this.Ckb_MN4 = new System.Windows.Forms.CheckBox();
            this.Txt_MN4 = new IntelligentPlanning.CustomControls.NumTextBox();
            this.BT_Time = new IntelligentPlanning.CustomControls.BetsTimeLine();
            ((System.ComponentModel.ISupportInitialize)(this.Nm_YLHT)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Nm_KSHT)).BeginInit();
            this.Pnl_Times.SuspendLayout();
            this.Pnl_More.SuspendLayout();
            this.SuspendLayout();
            SetLabel(this.Lbl_Name, "Lbl_Name", "", 3, 7);
            // 玩法, 任选 positions and 出号/杀号 at the top right
            SetLabel(this.Lbl_PlayType, "Lbl_PlayType", "玩法：", 332, 30);
            SetBox(this.Cbb_PlayType, "Cbb_PlayType", "", 375, 27, 140);
            this.Cbb_PlayType.SelectedIndexChanged += new System.EventHandler(this.Cbb_PlayType_SelectedIndexChanged);
            SetBox(this.Cbb_PlayName, "Cbb_PlayName", "", 375, 57, 140);
            SetLabel(this.Lbl_RXWZ, "Lbl_RXWZ", "位置：", 332, 120);
            SetBox(this.Txt_RXWZ, "Txt_RXWZ", "", 375, 117, 140);
            this.Txt_RXWZ.IsIntNum = true;
            this.Txt_RXWZ.SkipChar = ",";
            SetLabel(this.Lbl_RXZJ, "Lbl_RXZJ", "中几=中：", 332, 150);
            SetBox(this.Txt_RXZJ, "Txt_RXZJ", "1-10", 400, 147, 115);
            this.Txt_RXZJ.IsIntNum = true;
            this.Txt_RXZJ.SkipChar = ",-";
            this.Lbl_RXWZ.Visible = this.Txt_RXWZ.Visible = this.Lbl_RXZJ.Visible = this.Txt_RXZJ.Visible = false;
            SetLabel(this.Lbl_BetsZJ, "Lbl_BetsZJ", "出号：", 332, 90);
            SetBox(this.Cbb_BetsZJ, "Cbb_BetsZJ", "", 375, 87, 140);
            this.Cbb_BetsZJ.Items.AddRange(new object[] { "投注出号", "投注杀号" });
            this.Cbb_BetsZJ.SelectedIndex = 0;
            // 倍投
            SetBox(this.Rdb_BTPlan, "Rdb_BTPlan", "直线倍投：", 3, 6, 86);
            this.Rdb_BTPlan.Checked = true;
            this.Rdb_BTPlan.CheckedChanged += new System.EventHandler(this.Rdb_BTType_CheckedChanged);
            SetListBox(this.Txt_BTPlan, "Txt_BTPlan", 93, 5, 233, 75);
            this.Txt_BTPlan.Text = "1,2,3";
            SetToggleButton(this.Ckb_BTCount, "Ckb_BTCount", "计算倍投", global::IntelligentPlanning.Properties.Resources.MathCount, 3, 33);
            this.Ckb_BTCount.Click += new System.EventHandler(this.Ckb_BTCount_Click);
            SetBox(this.Rdb_BTFN, "Rdb_BTFN", "高级倍投：", 332, 6, 86);
            this.Rdb_BTFN.CheckedChanged += new System.EventHandler(this.Rdb_BTType_CheckedChanged);
            SetBox(this.Cbb_BTFN, "Cbb_BTFN", "", 423, 5, 95);
            this.Cbb_BTFN.Enabled = false;
            SetToggleButton(this.Ckb_BTFN, "Ckb_BTFN", "方案设置", global::IntelligentPlanning.Properties.Resources.PlanEdit, 332, 33);
            this.Ckb_BTFN.Enabled = false;
            this.Ckb_BTFN.Click += new System.EventHandler(this.Ckb_BTFN_Click);
            this.Pnl_Times.Controls.AddRange(new Control[] { this.Rdb_BTPlan, this.Txt_BTPlan, this.Ckb_BTCount, this.Rdb_BTFN, this.Cbb_BTFN, this.Ckb_BTFN });
            this.Pnl_Times.Location = new System.Drawing.Point(0, 294);
            this.Pnl_Times.Name = "Pnl_Times";
            this.Pnl_Times.Size = new System.Drawing.Size(525, 85);
            // 更多设置
            SetToggleButton(this.Ckb_More, "Ckb_More", "更多设置", global::IntelligentPlanning.Properties.Resources.WindowDown, 6, 382);
            this.Ckb_More.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Bold);
            this.Ckb_More.Click += new System.EventHandler(this.Ckb_More_Click);
            SetLabel(this.Lbl_MoreHint, "Lbl_MoreHint", "【设置更多参数请点击】", 88, 389);
            this.Lbl_MoreHint.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Bold);
            SetLabel(this.Lbl_FBType, "Lbl_FBType", "翻倍方式：", 3, 8);
            SetBox(this.Cbb_FBType, "Cbb_FBType", "", 77, 5, 120);
            this.Cbb_FBType.Items.AddRange(new object[] { "挂翻倍", "中翻倍" });
            this.Cbb_FBType.SelectedIndex = 0;
            SetLabel(this.Lbl_YKHT, "Lbl_YKHT", "盈亏跳转：", 3, 43);
            SetBox(this.Ckb_YLHT, "Ckb_YLHT", "盈利", 75, 42, 51);
            SetBox(this.Txt_YLHT, "Txt_YLHT", "50000", 130, 41, 50);
            SetLabel(this.Lbl_YLHT, "Lbl_YLHT", "跳局数", 184, 44);
            this.Nm_YLHT.Location = new System.Drawing.Point(232, 42);
            this.Nm_YLHT.Name = "Nm_YLHT";
            this.Nm_YLHT.Size = new System.Drawing.Size(50, 23);
            this.Nm_YLHT.Value = 1;
            SetBox(this.Ckb_KSHT, "Ckb_KSHT", "亏损", 300, 43, 51);
            SetBox(this.Txt_KSHT, "Txt_KSHT", "50000", 355, 42, 50);
            SetLabel(this.Lbl_KSHT, "Lbl_KSHT", "跳局数", 409, 45);
            this.Nm_KSHT.Location = new System.Drawing.Point(457, 43);
            this.Nm_KSHT.Name = "Nm_KSHT";
            this.Nm_KSHT.Size = new System.Drawing.Size(50, 23);
            this.Nm_KSHT.Value = 1;
            SetLabel(this.Lbl_StopBets, "Lbl_StopBets", "止损盈亏：", 3, 78);
            SetBox(this.Ckb_YLStopBets, "Ckb_YLStopBets", "盈利大于", 75, 77, 75);
            SetBox(this.Txt_YLStopBets, "Txt_YLStopBets", "50000", 155, 76, 60);
            SetBox(this.Ckb_KSStopBets, "Ckb_KSStopBets", "亏损大于", 226, 77, 75);
            SetBox(this.Txt_KSStopBets, "Txt_KSStopBets", "50000", 306, 76, 60);
            SetLabel(this.Lbl_MNBets, "Lbl_MNBets", "循环切换", 161, 125);
            SetBox(this.Ckb_MN1, "Ckb_MN1", "模拟投注输", 6, 110, 87);
            SetBox(this.Txt_MN1, "Txt_MN1", "50000", 97, 108, 60);
            SetBox(this.Ckb_MN2, "Ckb_MN2", "真实投注赢", 222, 110, 87);
            SetBox(this.Txt_MN2, "Txt_MN2", "50000", 313, 108, 60);
            SetBox(this.Ckb_MN3, "Ckb_MN3", "模拟投注赢", 6, 135, 87);
            SetBox(this.Txt_MN3, "Txt_MN3", "50000", 97, 133, 60);
            SetBox(this.Ckb_MN4, "Ckb_MN4", "真实投注输", 222, 135, 87);
            SetBox(this.Txt_MN4, "Txt_MN4", "50000", 313, 133, 60);
            foreach (CheckBox item in new CheckBox[] { this.Ckb_YLHT, this.Ckb_KSHT, this.Ckb_YLStopBets, this.Ckb_KSStopBets, this.Ckb_MN1, this.Ckb_MN2, this.Ckb_MN3, this.Ckb_MN4 })
            {
                item.CheckedChanged += new System.EventHandler(this.Ckb_Enable_CheckedChanged);
            }
            this.BT_Time.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.BT_Time.Location = new System.Drawing.Point(1, 158);
            this.BT_Time.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.BT_Time.Name = "BT_Time";
            this.BT_Time.Size = new System.Drawing.Size(520, 35);
            this.Pnl_More.Controls.AddRange(new Control[] { this.Lbl_FBType, this.Cbb_FBType, this.Lbl_YKHT, this.Ckb_YLHT, this.Txt_YLHT, this.Lbl_YLHT, this.Nm_YLHT, this.Ckb_KSHT, this.Txt_KSHT, this.Lbl_KSHT, this.Nm_KSHT, this.Lbl_StopBets, this.Ckb_YLStopBets, this.Txt_YLStopBets, this.Ckb_KSStopBets, this.Txt_KSStopBets, this.Lbl_MNBets, this.Ckb_MN1, this.Txt_MN1, this.Ckb_MN2, this.Txt_MN2, this.Ckb_MN3, this.Txt_MN3, this.Ckb_MN4, this.Txt_MN4, this.BT_Time });
            this.Pnl_More.Location = new System.Drawing.Point(0, 417);
            this.Pnl_More.Name = "Pnl_More";
            this.Pnl_More.Size = new System.Drawing.Size(525, 195);
            this.Pnl_More.Visible = false;
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.Controls.AddRange(new Control[] { this.Lbl_Name, this.Lbl_PlayType, this.Cbb_PlayType, this.Cbb_PlayName, this.Lbl_RXWZ, this.Txt_RXWZ, this.Lbl_RXZJ, this.Txt_RXZJ, this.Lbl_BetsZJ, this.Cbb_BetsZJ, this.Pnl_Times, this.Ckb_More, this.Lbl_MoreHint, this.Pnl_More });
            this.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Size = new System.Drawing.Size(525, 615);
            this.Load += new System.EventHandler(this.FNLineBase_Load);
            ((System.ComponentModel.ISupportInitialize)(this.Nm_YLHT)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Nm_KSHT)).EndInit();
            this.Pnl_Times.ResumeLayout(false);
            this.Pnl_Times.PerformLayout();
            this.Pnl_More.ResumeLayout(false);
            this.Pnl_More.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
            Ckb_Enable_CheckedChanged(null, null);
        }
    }
}
