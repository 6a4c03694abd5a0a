/*
 * The window-side helpers the tabs and panels call through AppHelper: the look of check boxes,
 * labels, combo boxes and grids; picking a combo item, tab page or grid row by its text; sizing
 * the virtual grids; folder and file pickers; the draw lines the engine hands over, turned into
 * OpenData; the lottery names of a lottery list; and the start-up steps (account data, FIPS policy,
 * update check, updater). Many names here are a second name for a method above or in the other
 * BetCalculator files and only pass the call on, so each job keeps one body.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Windows.Forms;
using Microsoft.Win32;
using IntelligentPlanning;
using IntelligentPlanning.CustomControls;
using static IntelligentPlanning.ConfigurationStatus;

internal partial class BetCalculator
{
    #region 控件外观
    /// <summary>
    /// Flat check boxes in the program's text colour; each one's Tag names the image strip whose
    /// frames ControlImageStyler shows as the mouse enters, presses and leaves it.
    /// </summary>
    public static void StyleToggleButtons(List<CheckBox> pCheckBoxList)
    {
        foreach (CheckBox checkBox in pCheckBoxList)
        {
            checkBox.FlatStyle = FlatStyle.Flat;
            checkBox.FlatAppearance.BorderSize = 0;
            checkBox.FlatAppearance.CheckedBackColor = Color.Transparent;
            checkBox.FlatAppearance.MouseDownBackColor = Color.Transparent;
            checkBox.FlatAppearance.MouseOverBackColor = Color.Transparent;
            checkBox.ForeColor = AppState.GetCheckBoxFontColor();
            if (checkBox.Tag == null)
            {
                checkBox.Tag = ControlImageStyler.EmptyTag();
            }
        }
        ControlImageStyler.ApplyImageStyle(pCheckBoxList.ConvertAll<Control>((CheckBox c) => c));
    }

    public static void ApplyCheckBoxStyle(List<CheckBox> pCheckBoxList) => StyleToggleButtons(pCheckBoxList);

    public static void ApplyButtonStyle(List<Button> pButtonList) => ControlImageStyler.ApplyImageStyle(pButtonList.ConvertAll<Control>((Button c) => c));

    public static void ApplyRadioButtonStyle(List<RadioButton> pRadioButtonList) => ControlImageStyler.ApplyImageStyle(pRadioButtonList.ConvertAll<Control>((RadioButton c) => c));

    public static void ApplyLabelStyle(List<Label> pLabelList) => ControlImageStyler.ApplyImageStyle(pLabelList.ConvertAll<Control>((Label c) => c));

    public static void ApplyLabelColors(List<Label> pLabelList) => ApplyLabelStyle(pLabelList);

    /// <summary>
    /// Sets how many items each drop-down shows before it scrolls.
    /// </summary>
    public static void ApplyComboBoxStyle(List<ComboBox> pComboBoxList, int maxDropDownItems)
    {
        foreach (ComboBox comboBox in pComboBoxList)
        {
            comboBox.MaxDropDownItems = maxDropDownItems;
        }
    }

    /// <summary>
    /// Cells and column headers in the program's font at fontSize points.
    /// </summary>
    public static void ApplyGridStyle(DragRowGrid grid, int fontSize)
    {
        grid.DefaultCellStyle.Font = new Font("微软雅黑", fontSize);
        grid.ColumnHeadersDefaultCellStyle.Font = new Font("微软雅黑", fontSize);
    }
    #endregion

    #region 选择与行数
    /// <summary>
    /// Selects the first item whose text is text; an absent text leaves the selection as it is.
    /// </summary>
    public static void SelectComboBoxItem(ComboBox comboBox, string text)
    {
        int index = comboBox.FindStringExact(text);
        if (index >= 0)
        {
            comboBox.SelectedIndex = index;
        }
    }

    public static void SelectComboItem(ImageComboBox comboBox, string text) => SelectComboBoxItem(comboBox, text);

    /// <summary>
    /// Replaces the items with items and keeps the selected text when it is still there, else
    /// selects the first item.
    /// </summary>
    public static void BindComboBox(ComboBox comboBox, List<string> items)
    {
        string text = comboBox.Text;
        comboBox.Items.Clear();
        comboBox.Items.AddRange(items.ToArray());
        if (comboBox.Items.Count > 0)
        {
            comboBox.SelectedIndex = Math.Max(0, comboBox.Items.IndexOf(text));
        }
    }

    public static void SelectTabByText(TabControl tabControl, string text)
    {
        foreach (TabPage tabPage in tabControl.TabPages)
        {
            if (tabPage.Text == text)
            {
                tabControl.SelectedTab = tabPage;
                return;
            }
        }
    }

    public static void SelectTab(TabControl tabControl, string text) => SelectTabByText(tabControl, text);

    public static void SelectTabPageByText(TabControl tabControl, string text) => SelectTabByText(tabControl, text);

    /// <summary>
    /// Makes the first row whose cell in column shows value the current, selected row, scrolled
    /// into view; the cell values of a virtual grid come from its CellValueNeeded handler.
    /// </summary>
    public static void SelectGridRow(DragRowGrid grid, string value, int column)
    {
        for (int i = 0; i < grid.RowCount; i++)
        {
            if (Convert.ToString(grid.Rows[i].Cells[column].Value) == value)
            {
                grid.CurrentCell = grid.Rows[i].Cells[column];
                grid.Rows[i].Selected = true;
                return;
            }
        }
    }

    public static void SelectGridRowByValue(DragRowGrid grid, string value, int column) => SelectGridRow(grid, value, column);

    /// <summary>
    /// Sizes a virtual grid to count rows and repaints it, since its values may have changed even
    /// when the count has not.
    /// </summary>
    public static void SetGridRowCount(DragRowGrid grid, int count)
    {
        if (grid.RowCount != count)
        {
            grid.RowCount = count;
        }
        grid.Invalidate();
    }

    public static void RefreshGridRows(DragRowGrid grid, int count) => SetGridRowCount(grid, count);

    /// <summary>
    /// Builds the rows again from nothing and shows the newest end: the first row when newestFirst,
    /// else the last.
    /// </summary>
    public static void RebuildGridRows(DragRowGrid grid, int count, bool newestFirst)
    {
        grid.RowCount = 0;
        grid.RowCount = count;
        if (count > 0)
        {
            grid.FirstDisplayedScrollingRowIndex = newestFirst ? 0 : count - 1;
        }
    }
    #endregion

    #region 文件与列表
    public static bool BrowseFolder(ref string path, string owner, string description)
    {
        FolderBrowserDialog folderBrowserDialog = new FolderBrowserDialog();
        folderBrowserDialog.Description = description;
        folderBrowserDialog.SelectedPath = path;
        if (folderBrowserDialog.ShowDialog() != DialogResult.OK)
        {
            return false;
        }
        path = folderBrowserDialog.SelectedPath;
        return true;
    }

    public static bool BrowseFile(ref string fileName, string filter)
    {
        OpenFileDialog openFileDialog = new OpenFileDialog();
        openFileDialog.Filter = filter;
        openFileDialog.FileName = fileName;
        if (openFileDialog.ShowDialog() != DialogResult.OK)
        {
            return false;
        }
        fileName = openFileDialog.FileName;
        return true;
    }

    public static void EnsureDirectory(string path)
    {
        if (!Directory.Exists(path))
        {
            Directory.CreateDirectory(path);
        }
    }

    public static void SortNames(List<string> names)
    {
        names.Sort();
    }

    /// <summary>
    /// Orders the scheme items by name, as SortNames orders the scheme names.
    /// </summary>
    public static void smethod_330(List<ConfigurationItem> items)
    {
        items.Sort((ConfigurationItem a, ConfigurationItem b) => string.Compare(a.FNName, b.FNName));
    }

    public static List<T> ConcatLists<T>(List<T> a, List<T> b)
    {
        List<T> list = new List<T>(a);
        list.AddRange(b);
        return list;
    }

    /// <summary>
    /// Empty items are skipped; any other item that is not a number throws.
    /// </summary>
    public static List<double> SplitToDoubleList(string text, string separator)
    {
        List<double> list = new List<double>();
        foreach (string item in SplitWithPadding(text, separator, -1))
        {
            if (item != "")
            {
                list.Add(Convert.ToDouble(item));
            }
        }
        return list;
    }

    /// <summary>
    /// The codes of a pick position written one after another, as the platform reads them.
    /// </summary>
    public static string FormatWithOther(List<string> list) => ConcatStrings(list);

    /// <summary>
    /// Lists of codes as a JSON array of arrays whose quotes are escaped, ready to sit inside a
    /// JSON string: [["1","2"]] becomes [[\"1\",\"2\"]].
    /// </summary>
    public static string ToNestedJsonArray(List<List<string>> lists)
    {
        return Newtonsoft.Json.JsonConvert.SerializeObject(lists).Replace("\"", "\\\"");
    }

    public static string FormatMoney(double money, bool withDecimals) => FormatNumber(money, withDecimals);

    public static string GetBetsValue(List<string> codeList, string play) => JoinBetCodes(codeList, play);

    public static List<List<int>> GetCodeGroups(string playType, string playName, List<int> rxwz, List<string> codeList) => GetPlayIndexLists(playType, playName, rxwz, codeList);

    public static bool IsWinningPlay(int position, string playName, List<int> selectedPositions) => IsSelected(position, playName, selectedPositions);

    /// <summary>
    /// The display names of the lottery IDs the loaded configuration holds, in list order; each
    /// name is also recorded in LotteryIdByName, which turns the chosen name back into its ID.
    /// </summary>
    public static List<string> GetLotteryNames(List<string> lotteryIds)
    {
        List<string> list = new List<string>();
        foreach (string id in lotteryIds)
        {
            if (AppState.ConfigurationState.LotteryDic.ContainsKey(id))
            {
                string name = AppState.ConfigurationState.LotteryDic[id].Name;
                AppState.LotteryIdByName[name] = id;
                list.Add(name);
            }
        }
        return list;
    }

    /// <summary>
    /// Turns an "issue\tcode" line from the draw engine into a draw, its codes split for the
    /// current group, and records it in map under its issue. A line without both fields, or with
    /// an issue already in map, gives null. The draw's date is the one the line carries: the
    /// "yyyy-MM-dd " in front of a PK10 issue, else the yyMMdd the issue starts with, or today for
    /// lotteries that number their draws with a counter.
    /// </summary>
    public static OpenData ParseOpenData(string value, string lotteryId, ref Dictionary<string, OpenData> map)
    {
        List<string> fields = SplitWithPadding(value, "\t", -1);
        string[] issue = fields[0].Split(' ');
        if (fields.Count < 2 || fields[0] == "" || fields[1] == "" || map.ContainsKey(issue[issue.Length - 1]))
        {
            return null;
        }
        OpenData openData = new OpenData();
        openData.Expect = issue[issue.Length - 1];
        openData.Code = fields[1];
        openData.CodeList = SplitBetInput(fields[1]);
        string date = issue.Length > 1 ? StripNonNumeric(issue[0]) : "20" + StripNonNumeric(openData.Expect);
        DateTime time;
        if (IsSpecialLotteryCode(lotteryId) && issue.Length == 1 || date.Length < 8 || !DateTime.TryParseExact(date.Substring(0, 8), "yyyyMMdd", CultureInfo.InvariantCulture, DateTimeStyles.None, out time))
        {
            time = DateTime.Today;
        }
        openData.Time = time;
        map[openData.Expect] = openData;
        return openData;
    }
    #endregion

    #region 启动
    /// <summary>
    /// Loads the account data with its Configuration, which the start-up steps after this one
    /// read, and says whether that worked.
    /// </summary>
    public static bool smethod_415()
    {
        try
        {
            AppState.AccountData.LoadDefultData(true);
            return AppState.AccountData.Configuration != null;
        }
        catch (Exception ex)
        {
            ErrorLogger.LogException(ex, "");
            return false;
        }
    }

    /// <summary>
    /// Turns the Windows FIPS algorithm policy off where it is set, since it forbids the DES the
    /// program's files and lines are encrypted with. A machine without the key, or a user without
    /// the right to change it, is left as it is.
    /// </summary>
    public static void DisableFipsPolicy()
    {
        try
        {
            RegistryKey registryKey = Registry.LocalMachine.OpenSubKey("System\\CurrentControlSet\\Control\\Lsa\\FipsAlgorithmPolicy", true);
            if (registryKey != null)
            {
                registryKey.SetValue("Enabled", 0, RegistryValueKind.DWord);
                registryKey.Close();
            }
        }
        catch
        {
        }
    }

    /// <summary>
    /// Asks the vendor's update service, beside its account service, for the newest version of
    /// this application, answered as {"version": ...}; a version other than the running one is an
    /// update. No answer means none.
    /// </summary>
    public static bool IsUpdateAvailable()
    {
        try
        {
            string text = HttpHelper.GetWebData(RandomHelper.GetServiceUrl() + "/update?app=" + AppState.AccountData.AppPerName, "");
            string version = (string)Newtonsoft.Json.Linq.JObject.Parse(text)["version"];
            return !string.IsNullOrEmpty(version) && version != AppState.AppVer;
        }
        catch
        {
            return false;
        }
    }

    /// <summary>
    /// Starts the updater beside the program for this application; the caller then exits.
    /// </summary>
    public static void RestartAutoUpdater(string appName)
    {
        Process.Start(Path.Combine(GetAppDirectory(), "Update", "AutoUpdatePlus.exe"), appName);
    }
    #endregion

    public static void ShowMessage(string text, bool option, MessageBoxIcon icon, string caption = "") => ShowMessageBox(text, option, icon, caption);

    #region 注册表
    public static void LoadRegistryValues(List<Control> pControlList, string keyPath) => RestoreControlStates(pControlList, keyPath);

    public static void LoadExtraRegistryValues(List<Control> pControlList, string keyPath) => RestoreSelectionState(pControlList, keyPath);

    public static void SaveRegistryValues(List<Control> pControlList, string keyPath) => SaveControlStates(pControlList, keyPath);

    public static void SaveExtraRegistryValues(List<Control> pControlList, string keyPath) => SaveSelectionState(pControlList, keyPath);
    #endregion
}
