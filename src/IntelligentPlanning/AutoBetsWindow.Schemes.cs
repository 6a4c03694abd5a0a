/*
 * Keeps the account's betting schemes in step across memory, disk and the window. Each scheme
 * lives in AppState.AccountData.SchemeDic, keyed by name, and its name is also listed in
 * AppState.TJFNList, whose order is the row order of the virtual-mode scheme grid. Each scheme is
 * stored as a text file named "<name>-<CHType>.txt" under SchemePath, and that file is rewritten
 * after every add, copy, save or type change. Import, export and share upload/download move
 * schemes and the BTFN lists in bulk, then rebuild the views. The isLoadingSettings flag switches
 * the panels between browsing and editing.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using WebLog;

namespace IntelligentPlanning
{
    public partial class AutoBetsWindow : Form
    {
        /// <summary>
        /// Supplies edited values back from the virtual-mode grid. Only column 0, the selection
        /// checkbox, is handled: the row index maps straight into TJFNList to find the scheme. The
        /// new Selected flag is then logged and written to the scheme's file. Any exception, such
        /// as a row index past the list end, is swallowed, so a failed push leaves the checkbox
        /// change unsaved without telling the user.
        /// </summary>
        private void Egv_SchemeList_CellValuePushed(object sender, DataGridViewCellValueEventArgs e)
        {
            try
            {
                if ((Egv_SchemeList.RowCount != 0) && (AppState.TJFNList.Count != 0) && (e.ColumnIndex == 0))
                {
                    // Row index and TJFNList index are the same because the grid's row count is
                    // set from TJFNList.Count in RefreshSchemeGrid.
                    string item = AppState.TJFNList[e.RowIndex];
                    ConfigurationStatus.Scheme scheme = AppState.AccountData.SchemeDic[item];
                    scheme.Selected = Convert.ToBoolean(e.Value);
                    if (scheme.Selected)
                    {
                        WebLogAgent.Info("加入新方案 " + scheme.Name + " " + scheme.GetFileValue(true, false));
                    }
                    else
                    {
                        WebLogAgent.Info("移除方案 " + scheme.Name);
                    }
                    this.SaveSchemeFile(scheme.Name, "");
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Reads every *.txt scheme file in folderPath into SchemeDic and TJFNList and returns how
        /// many files parsed into a scheme. With migrate set, it first moves text files from
        /// SchemeOldPath into the folder and empties both collections, so the folder becomes the
        /// only source. Without migrate, loaded schemes merge into the existing ones, and a file
        /// whose name matches an existing scheme replaces it. Files that fail to read or parse are
        /// skipped and not counted.
        /// </summary>
        private int LoadSchemesFromFolder(string folderPath, bool migrate)
        {
            int num = 0;
            if (migrate)
            {
                AppHelper.EnsureDirectory(folderPath);
                string oldPath = SchemeOldPath;
                AppHelper.MoveTextFiles(oldPath, folderPath);
                AppState.AccountData.SchemeDic.Clear();
                AppState.TJFNList.Clear();
            }
            DirectoryInfo info = new DirectoryInfo(folderPath);
            foreach (FileInfo info2 in info.GetFiles("*.txt"))
            {
                try
                {
                    string item = System.IO.Path.GetFileNameWithoutExtension(info2.FullName);
                    // The scheme name is the file name cut at its last '-', which drops the CHType
                    // suffix: "Alpha-B-C.txt" gives "Alpha-B", and a name with no '-' is used
                    // whole.
                    item = item.Contains("-") ? item.Remove(item.LastIndexOf('-')) : item;
                    string fileValue = AppHelper.ReadFileText(info2.FullName);
                    ConfigurationStatus.Scheme schemeByFileValue = ConfigurationStatus.Scheme.GetSchemeByFileValue(fileValue, item);
                    if (schemeByFileValue != null)
                    {
                        AppState.AccountData.SchemeDic[item] = schemeByFileValue;
                        // The Contains check keeps TJFNList free of duplicates when a name is
                        // already present from an earlier load or from several files with the same
                        // prefix.
                        if (!AppState.TJFNList.Contains(item))
                        {
                            AppState.TJFNList.Add(item);
                        }
                        num++;
                    }
                }
                catch
                {
                }
            }
            // Seeds default schemes only when nothing was loaded and defaults are allowed. Keys
            // are made from the format with i = 1, 2, … , and each scheme's CHType comes from the
            // matching btfnSchemeNames entry. ExportAllSchemes then writes them so they exist on
            // disk next time.
            if (!AppState.NoDefaultSchemes && (AppState.AccountData.SchemeDic.Count == 0))
            {
                for (int i = 1; i <= this.btfnSchemeNames.Count; i++)
                {
                    string key = string.Format("方案{0}", i);
                    string item = this.btfnSchemeNames[i - 1];
                    ConfigurationStatus.Scheme scheme2 = new ConfigurationStatus.Scheme(false, key, item, "", false, false, false, "", "", "");
                    AppState.AccountData.SchemeDic[key] = scheme2;
                    AppState.TJFNList.Add(key);
                }
                this.ExportAllSchemes("");
            }
            // Sorting must come before the views are rebuilt, because grid rows are read from
            // TJFNList by index.
            AppHelper.SortNames(AppState.TJFNList);
            this.ReloadSchemeViews();
            this.UpdateSchemeButtons();
            this.UpdateBetsShareOptions();
            this.UpdateShareButtons();
            // Passing nulls reuses the click handler to apply whichever row is now selected to the
            // edit controls.
            this.Egv_SchemeList_CellClick(null, null);
            return num;
        }

        /// <summary>
        /// Writes every scheme in SchemeDic to path, or to SchemePath when path is empty. Each
        /// scheme goes through exportScheme, so old files of the same scheme with another CHType
        /// suffix are removed first. The path must end with a separator, because file names are
        /// built by plain concatenation.
        /// </summary>
        private void ExportAllSchemes(string path = "")
        {
            if (path == "")
            {
                path = SchemePath;
            }
            foreach (string str2 in AppState.AccountData.SchemeDic.Keys)
            {
                exportScheme(str2, path);
            }
        }

        /// <summary>
        /// Writes one scheme's file using GetFileValue(true, false), first deleting any file of
        /// that scheme with an older CHType suffix. Unlike SaveSchemeFile, it has no catch, so a
        /// missing key or an I/O error reaches the caller.
        /// </summary>
        private void exportScheme(string schemeName, string path)
        {
            if (path == "")
            {
                path = SchemePath;
            }
            ConfigurationStatus.Scheme scheme = AppState.AccountData.SchemeDic[schemeName];
            string fileValue = scheme.GetFileValue(true, false);
            string filename = path + schemeName + "-" + scheme.CHType + ".txt";
            DirectoryInfo info = new DirectoryInfo(path);
            // The pattern "Alpha-*.txt" also matches files of a scheme named "Alpha-B". The index
            // test keeps those: for "Alpha-B-C.txt" the last '-' is at 7, not at "Alpha".Length =
            // 5, so only files whose final '-' directly follows the name are deleted.
            foreach (FileInfo info2 in info.GetFiles(schemeName + "-*.txt"))
            {
                if (info2.Name.LastIndexOf('-') == schemeName.Length) info2.Delete();
            }
            AppHelper.WriteFileText(filename, fileValue);
        }

        /// <summary>
        /// Same delete-then-write steps as exportScheme, but it writes GetFileValue(false, false)
        /// and swallows every exception, so a missing scheme name or an unwritable folder silently
        /// leaves disk unchanged. Callers use it after single-scheme edits.
        /// </summary>
        private void SaveSchemeFile(string schemeName, string path = "")
        {
            try
            {
                if (path == "")
                {
                    path = SchemePath;
                }
                ConfigurationStatus.Scheme scheme = AppState.AccountData.SchemeDic[schemeName];
                string fileValue = scheme.GetFileValue(false, false);
                string filename = path + schemeName + "-" + scheme.CHType + ".txt";
                DirectoryInfo info = new DirectoryInfo(path);
                foreach (FileInfo info2 in info.GetFiles(schemeName + "-*.txt"))
                {
                    if (info2.Name.LastIndexOf('-') == schemeName.Length) info2.Delete();
                }
                AppHelper.WriteFileText(filename, fileValue);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Sets the virtual grid's row count to TJFNList.Count and redraws. Rows are not
        /// data-bound, so this must run after any change to TJFNList's contents or order.
        /// </summary>
        private void RefreshSchemeGrid()
        {
            AppHelper.SetGridRowCount(this.Egv_SchemeList, AppState.TJFNList.Count);
            this.Egv_SchemeList.RefreshRows();
        }

        /// <summary>
        /// Returns the name behind the first selected grid row, or "" when the grid is empty or
        /// nothing is selected. The row index is used as an index into TJFNList.
        /// </summary>
        private string GetSelectedSchemeName()
        {
            string str = "";
            if ((this.Egv_SchemeList.Rows.Count != 0) && (this.Egv_SchemeList.SelectedRows.Count != 0))
            {
                int index = this.Egv_SchemeList.SelectedRows[0].Index;
                str = AppState.TJFNList[index];
            }
            return str;
        }

        /// <summary>
        /// An empty name means the currently selected row. This returns null only when no name can
        /// be found at all. A non-empty name missing from SchemeDic makes the dictionary indexer
        /// throw KeyNotFoundException.
        /// </summary>
        private ConfigurationStatus.Scheme ResolveScheme(string schemeName = "")
        {
            if (schemeName == "")
            {
                schemeName = this.GetSelectedSchemeName();
            }
            if (schemeName == "")
            {
                return null;
            }
            return AppState.AccountData.SchemeDic[schemeName];
        }

        /// <summary>
        /// Called with null arguments from several places to reload the edit controls from the
        /// selected scheme.
        /// </summary>
        private void Egv_SchemeList_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            ConfigurationStatus.Scheme scheme = this.ResolveScheme("");
            if (scheme != null)
            {
                this.ApplyScheme(scheme);
            }
        }

        /// <summary>
        /// After confirmation, deletes the selected scheme's file and removes it from both
        /// collections. The file path uses the scheme's current CHType, and File.Delete does
        /// nothing if that file is already gone.
        /// </summary>
        private void Ckb_DeleteScheme_Click(object sender, EventArgs e)
        {
            ConfigurationStatus.Scheme scheme = this.ResolveScheme("");
            if (scheme != null)
            {
                string schemePath = SchemePath;
                string name = scheme.Name;
                if (AppHelper.ShowConfirm("是否要删除【" + name + "】？", true, MessageBoxIcon.Asterisk, ""))
                {
                    string path = schemePath + name + "-" + scheme.CHType + ".txt";
                    File.Delete(path);
                    AppState.AccountData.SchemeDic.Remove(name);
                    AppState.TJFNList.Remove(name);
                    this.ReloadSchemeViews();
                    this.UpdateSchemeButtons();
                }
            }
        }

        /// <summary>
        /// Asks to clear everything, showing both the scheme count and the BTFN count in the
        /// prompt.
        /// </summary>
        private void Ckb_ClearScheme_Click(object sender, EventArgs e)
        {
            int count = AppState.AccountData.SchemeDic.Count;
            int num2 = AppState.BTFNList.Count;
            if (AppHelper.ShowConfirm(AppHelper.BuildSchemeCountMessage("是否要清空当前", count, num2, true), false, MessageBoxIcon.Asterisk, ""))
            {
                this.ClearAllSchemes();
            }
        }

        /// <summary>
        /// Removes all schemes and BTFN entries: files first, then the in-memory collections, then
        /// the views. Scheme file paths are built from each scheme's CHType, so this must run
        /// before SchemeDic is cleared. The dictionary is only read inside the first loop, which
        /// keeps the enumeration valid.
        /// </summary>
        private void ClearAllSchemes()
        {
            foreach (string str in AppState.AccountData.SchemeDic.Keys)
            {
                ConfigurationStatus.Scheme scheme = this.ResolveScheme(str);
                string path = SchemePath + str + "-" + scheme.CHType + ".txt";
                File.Delete(path);
            }
            AppState.AccountData.SchemeDic.Clear();
            AppState.TJFNList.Clear();
            this.ReloadSchemeViews();
            this.UpdateSchemeButtons();
            foreach (string str2 in AppState.BTFNList)
            {
                string str4 = BTFNPath + str2 + ".txt";
                File.Delete(str4);
            }
            AppState.BTFNList.Clear();
            AppState.BTFNDic.Clear();
            this.RefreshBTFNMainGrid(true, false);
        }

        /// <summary>
        /// Lets the user pick a folder, optionally clears existing data, then merges the folder's
        /// scheme files and any GJBTScheme subfolder into memory. After loading, it writes
        /// everything back to SchemePath and the BTFN store, so imported items persist in the app's
        /// own folders. The final message reports parsed counts, not counts written.
        /// </summary>
        private void Ckb_ImportScheme_Click(object sender, EventArgs e)
        {
            string str = "";
            string message = "请选择导入方案的文件夹";
            if (AppHelper.BrowseFolder(ref str, this.Name, message))
            {
                if (((AppState.AccountData.SchemeDic.Count + AppState.BTFNList.Count) > 0) && AppHelper.ShowConfirm("在导入方案之前是否要清空当前全部方案？\r\n确定：清空当前全部方案，取消：不清空", false, MessageBoxIcon.Asterisk, ""))
                {
                    this.ClearAllSchemes();
                }
                // migrate is false here, so imported schemes are added to whatever was kept when
                // the user declined to clear.
                int num = this.LoadSchemesFromFolder(str, false);
                this.ExportAllSchemes("");
                string btfnPath = str + @"\GJBTScheme\";
                int num2 = 0;
                if (Directory.Exists(btfnPath))
                {
                    num2 = this.LoadBTFNFiles(btfnPath);
                    this.SaveBTFNFiles(false, "");
                }
                AppHelper.ShowMessage(AppHelper.BuildSchemeCountMessage("成功导入", num, num2, false), true, MessageBoxIcon.Asterisk, "");
            }
        }

        /// <summary>
        /// Writes all schemes into the chosen folder, plus a GJBTScheme subfolder only when BTFN
        /// entries exist. This is the same layout that Ckb_ImportScheme_Click reads back.
        /// </summary>
        private void Ckb_ExportScheme_Click(object sender, EventArgs e)
        {
            string str = "";
            string message = "请选择保存导出方案的文件夹";
            if (AppHelper.BrowseFolder(ref str, this.Name, message))
            {
                // exportScheme builds file names as path + name, so the chosen folder needs a
                // trailing separator.
                str = str + @"\";
                this.ExportAllSchemes(str);
                if (AppState.BTFNDic.Count > 0)
                {
                    string btfnPath = str + @"\GJBTScheme\";
                    this.SaveBTFNFiles(false, btfnPath);
                }
                AppHelper.ShowMessage("导出成功！", true, MessageBoxIcon.Asterisk, "");
            }
        }

        /// <summary>
        /// Prompts until the user gives a name not already in TJFNList; an empty answer cancels
        /// with no change. The new scheme takes its CHType from the type combo, and when this
        /// account is the sharing side it records the encoded share code of SendUserID as its
        /// creator.
        /// </summary>
        private void Ckb_AddScheme_Click(object sender, EventArgs e)
        {
            string text;
            while (true)
            {
                text = AppHelper.ShowInputBox("请输入方案的名称", this.GetDefultSchemeName(), "", false, "");
                if (text == "")
                {
                    return;
                }
                if (!AppState.TJFNList.Contains(text))
                {
                    break;
                }
                AppHelper.ShowMessage("方案名【" + text + "】已存在，请重新输入？", true, MessageBoxIcon.Asterisk, "");
            }

            string cHtype = this.Cbb_FNCHType.Text;
            string schemeCreator = string.Empty;
            if (AppState.AccountData.Configuration.IsSendUserID)
            {
                schemeCreator = ConfigurationStatus.ShareBets.GetEncodeShareCode(AppState.AccountData.SendUserID);
            }

            ConfigurationStatus.Scheme scheme = new ConfigurationStatus.Scheme(false, text, cHtype, "", false, false, false, "", "", schemeCreator);
            AppState.AccountData.SchemeDic[text] = scheme;
            AppState.TJFNList.Add(text);
            // Sorting before ReloadSchemeViews keeps the grid order right, and SelectGridRow then
            // finds the new row by its name in column 1.
            AppHelper.SortNames(AppState.TJFNList);
            this.SaveSchemeFile(text, "");
            this.ReloadSchemeViews();
            AppHelper.SelectGridRow(this.Egv_SchemeList, text, 1);
            this.UpdateSchemeButtons();
        }

        /// <summary>
        /// Duplicates the selected scheme under a new unique name. It does nothing when no scheme
        /// is selected or CheckFNEncrypt returns true for it. The copy comes from GetNewScheme and
        /// is saved to its own file right away.
        /// </summary>
        private void Ckb_CopyScheme_Click(object sender, EventArgs e)
        {
            ConfigurationStatus.Scheme scheme = this.ResolveScheme("");
            if ((scheme != null) && !this.CheckFNEncrypt(scheme))
            {
                string text;
                while (true)
                {
                    text = AppHelper.ShowInputBox("请输入方案的名称", this.GetDefultSchemeName(), "", false, "");
                    if (text == "")
                    {
                        return;
                    }
                    if (!AppState.TJFNList.Contains(text))
                    {
                        break;
                    }
                    AppHelper.ShowMessage("方案名【" + text + "】已存在，请重新输入？", true, MessageBoxIcon.Asterisk, "");
                }

                AppState.AccountData.SchemeDic[text] = scheme.GetNewScheme(text, true);

                AppState.TJFNList.Add(text);
                AppHelper.SortNames(AppState.TJFNList);
                this.SaveSchemeFile(text, "");
                this.ReloadSchemeViews();
                AppHelper.SelectGridRow(this.Egv_SchemeList, text, 1);
                this.UpdateSchemeButtons();
            }
        }

        /// <summary>
        /// Rebuilds every view that lists scheme names: the LS scheme combo, the TJFN list, the
        /// virtual grid and the BT main list. Call it after any change to the scheme collections.
        /// </summary>
        private void ReloadSchemeViews()
        {
            this.FillLSFunctionList();
            this.LoadTJFNList();
            this.RefreshSchemeGrid();
            BT_Main.RefreshBTList();
        }

        /// <summary>
        /// A double-click on a row acts like pressing the edit button.
        /// </summary>
        private void Egv_SchemeList_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            this.Ckb_EditScheme_Click(null, null);
        }

        /// <summary>
        /// Enters edit mode for the selected scheme, except for the built-in NZJH type and for
        /// schemes where CheckFNEncrypt returns true. Edit mode is simply isLoadingSettings = true,
        /// which UpdateSchemeButtons turns into a locked list and enabled detail panels.
        /// </summary>
        private void Ckb_EditScheme_Click(object sender, EventArgs e)
        {
            ConfigurationStatus.Scheme scheme = this.ResolveScheme("");
            if (scheme != null)
            {
                if (scheme.FNCHType == ConfigurationStatus.SchemeCHType.NZJH)
                {
                    AppHelper.ShowMessage("暂时不支持内置计划！", true, MessageBoxIcon.Asterisk, "");
                    return;
                }
                if (!this.CheckFNEncrypt(scheme))
                {
                    this.isLoadingSettings = true;
                    this.UpdateSchemeButtons();
                }
            }
        }

        /// <summary>
        /// Copies the type combo and, for the sharing side, the creator code into the selected
        /// scheme, then lets ReadSchemeControls fill the rest. Only when that returns true is the
        /// file saved and edit mode left. A false result keeps the user in edit mode to correct
        /// input. Note that CHType and SchemeCreator have already been set on the in-memory scheme
        /// even then.
        /// </summary>
        private void Ckb_SaveScheme_Click(object sender, EventArgs e)
        {
            ConfigurationStatus.Scheme scheme = this.ResolveScheme("");
            scheme.CHType = this.Cbb_FNCHType.Text;
            if (AppState.AccountData.Configuration.IsSendUserID)
            {
                string encodeShareCode = ConfigurationStatus.ShareBets.GetEncodeShareCode(AppState.AccountData.SendUserID);
                scheme.SchemeCreator = encodeShareCode;
            }
            if (this.ReadSchemeControls(ref scheme))
            {
                this.SaveSchemeFile(scheme.Name, "");
                this.isLoadingSettings = false;
                this.UpdateSchemeButtons();
                this.RefreshSchemeGrid();
            }

            // Looks up the default auto-bets runner so a change made while a plan is running is
            // logged with the scheme's full value.
            var ats = GetOrCreateAutoBets("");
            // check running
            if (ats.PlanRun)
                WebLogAgent.Info($"方案在執行中更變: {scheme.GetFileValue(true, false)}");
        }

        /// <summary>
        /// Leaves edit mode without saving. In-memory changes already made to the scheme are not
        /// rolled back, and the controls are refilled from it by the CellClick call inside
        /// UpdateSchemeButtons.
        /// </summary>
        private void Ckb_CancelScheme_Click(object sender, EventArgs e)
        {
            this.isLoadingSettings = false;
            this.UpdateSchemeButtons();
        }

        /// <summary>
        /// Applies the two UI states. With any scheme present, the list actions are enabled and the
        /// main panel is shown. isLoadingSettings (edit mode) disables the list, the top and bottom
        /// toolbars and the edit button, and enables the info panel and the second top panel. It
        /// ends by reapplying the selected scheme to the controls.
        /// </summary>
        private void UpdateSchemeButtons()
        {
            int count = AppState.TJFNList.Count;
            this.Ckb_DeleteScheme.Enabled = count > 0;
            this.Ckb_CopyScheme.Enabled = count > 0;
            this.Ckb_EditScheme.Enabled = !this.isLoadingSettings && (count > 0);
            this.Ckb_BatchEdit.Enabled = count > 0;
            this.Ckb_ExportScheme.Enabled = count > 0;
            this.Ckb_ClearScheme.Enabled = count > 0;
            this.Egv_SchemeList.Enabled = !this.isLoadingSettings;
            this.Pnl_SchemeBottom.Enabled = !this.isLoadingSettings;
            this.Pnl_SchemeTop1.Enabled = !this.isLoadingSettings;
            this.Pnl_SchemeInfo.Enabled = this.isLoadingSettings;
            this.Pnl_SchemeTop2.Enabled = this.isLoadingSettings;
            this.Pnl_SchemeMain.Visible = count > 0;
            this.Egv_SchemeList_CellClick(null, null);
        }

        /// <summary>
        /// Shows the scheme-share panel only when SendUserID is set. IsSendUserID picks the
        /// uploading role or the downloading role. The button text set here is later compared
        /// literally in Ckb_ShareSchemeManage_Click and SyncSharedSchemes to choose the mode, so
        /// the strings must stay identical in both places.
        /// </summary>
        private void UpdateShareButtons()
        {
            if (AppState.AccountData.SendUserID != "")
            {
                if (AppState.AccountData.Configuration.IsSendUserID)
                {
                    this.Ckb_ShareScheme.Text = "上传";
                    this.Ckb_ShareScheme.Image = Properties.Resources.WindowUp;
                    this.Ckb_ShareSchemeManage.Text = "共享管理";
                    this.mainToolTip.SetToolTip(this.Ckb_ShareSchemeManage, "添加或删除方案共享的下级");
                    this.mainToolTip.SetToolTip(this.Ckb_ShareScheme, "上传共享的方案，不在发送方案文件给下级");
                    this.pendingCheckBox.Visible = true;
                }
                else
                {
                    this.Ckb_ShareScheme.Text = "下载";
                    this.Ckb_ShareScheme.Image = Properties.Resources.WindowDown;
                    this.Ckb_ShareSchemeManage.Text = "下载设置";
                    this.mainToolTip.SetToolTip(this.Ckb_ShareSchemeManage, "设置上级的信息");
                    this.mainToolTip.SetToolTip(this.Ckb_ShareScheme, "下载上级共享的方案");
                    this.pendingCheckBox.Visible = false;
                }
                this.Pnl_SchemeShare.Visible = true;
            }
            else
            {
                this.Pnl_SchemeShare.Visible = false;
            }
        }

        /// <summary>
        /// Same role switch for bet sharing, which also sets AppState.IsShareEnabled.
        /// Rdb_ShareBets.Text is compared literally in Ckb_ShareBetsManage_Click to pick which
        /// dialog to open.
        /// </summary>
        private void UpdateBetsShareOptions()
        {
            if (AppState.AccountData.SendUserID != "")
            {
                if (AppState.AccountData.Configuration.IsSendUserID)
                {
                    this.Rdb_ShareBets.Text = "共享投注";
                    this.mainToolTip.SetToolTip(this.Rdb_ShareBets, "将投注数据共享给指定的会员，建议开启模拟投注");
                    this.Ckb_ShareBetsManage.Text = "共享管理";
                    this.mainToolTip.SetToolTip(this.Ckb_ShareBetsManage, "添加或删除投注共享的下级");
                    AppHelper.ShowFieldError(this.errorProvider, this.Rdb_ShareBets, "上级投注什么，下级跟单投注，不用再担心方案的泄密");
                }
                else
                {
                    this.Rdb_ShareBets.Text = "跟单投注";
                    this.mainToolTip.SetToolTip(this.Rdb_ShareBets, "跟随上级投注");
                    this.Ckb_ShareBetsManage.Text = "跟单设置";
                    this.mainToolTip.SetToolTip(this.Ckb_ShareBetsManage, "设置上级的信息");
                    AppHelper.ShowFieldError(this.errorProvider, this.Rdb_ShareBets, "输入上级发给你的共享码，即可跟着上级投注，不在进行方案的设置");
                }
                this.Pnl_BetsType.Visible = true;
                AppState.IsShareEnabled = true;
            }
            else
            {
                this.Pnl_BetsType.Visible = false;
                AppState.IsShareEnabled = false;
            }
        }

        /// <summary>
        /// Opens batch editing seeded with the selected scheme, but passes null when that scheme's
        /// IsViewFNEncrypt is set. On OK, every scheme file is rewritten, because the dialog may
        /// have changed any of them.
        /// </summary>
        private void Ckb_BatchEdit_Click(object sender, EventArgs e)
        {
            ConfigurationStatus.Scheme schemeItem = this.ResolveScheme("");
            if (schemeItem != null && schemeItem.IsViewFNEncrypt)
            {
                schemeItem = null;
            }
            FrmBatchEdit edit = new FrmBatchEdit(schemeItem);
            if (edit.ShowDialog() == DialogResult.OK)
            {
                this.ExportAllSchemes("");
                this.UpdateSchemeButtons();
            }
        }

        /// <summary>
        /// In edit mode, changing the type replaces the selected scheme with a fresh default scheme
        /// of the same name and the new type, so all its other settings are dropped. SaveSchemeFile
        /// then deletes the old "&lt;name&gt;-&lt;oldType&gt;.txt" and writes
        /// "&lt;name&gt;-&lt;newType&gt;.txt". IsReady keeps this from firing while the form is
        /// still initialising.
        /// </summary>
        private void Cbb_FNCHType_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.IsReady && this.isLoadingSettings)
            {
                ConfigurationStatus.Scheme scheme = this.ResolveScheme("");
                scheme.CHType = this.Cbb_FNCHType.Text;
                scheme = new ConfigurationStatus.Scheme(false, scheme.Name, scheme.CHType, "", false, false, false, "", "", "");
                AppState.AccountData.SchemeDic[scheme.Name] = scheme;
                this.SaveSchemeFile(scheme.Name, "");
                this.UpdateSchemeButtons();
            }
        }

        /// <summary>
        /// Opens either the bet-sharing dialog or the follow dialog, chosen by the radio button's
        /// current label. After a successful follow setup, FollowFNDSHint is shown if it is
        /// non-empty.
        /// </summary>
        private void Ckb_ShareBetsManage_Click(object sender, EventArgs e)
        {
            if (AppState.AccountData.SendUserID != "")
            {
                if (this.Rdb_ShareBets.Text == "共享投注")
                {
                    FrmSendBets bets = new FrmSendBets(true, this.ConfigPath, ClientManageMode.Default);
                    bets.ShowDialog();
                }
                else
                {
                    FrmFollowBets bets2 = new FrmFollowBets(this.ConfigPath, "");
                    if ((bets2.ShowDialog() == DialogResult.OK) && (AppState.AccountData.Configuration.FollowFNDSHint != ""))
                    {
                        AppHelper.ShowMessage(AppState.AccountData.Configuration.FollowFNDSHint, true, MessageBoxIcon.Asterisk, "");
                    }
                }
            }
        }

        /// <summary>
        /// Opens the share-recipient dialog in upload mode, otherwise the dialog for entering the
        /// upstream account.
        /// </summary>
        private void Ckb_ShareSchemeManage_Click(object sender, EventArgs e)
        {
            if (AppState.AccountData.SendUserID != "")
            {
                if (this.Ckb_ShareScheme.Text == "上传")
                {
                    FrmSendBets bets = new FrmSendBets(false, this.ConfigPath, ClientManageMode.Default);
                    bets.ShowDialog();
                }
                else
                {
                    FrmFollowFN nn = new FrmFollowFN(this.ConfigPath);
                    nn.ShowDialog();
                }
            }
        }

        /// <summary>
        /// Button handler for scheme sharing. In upload mode it clears earlier uploads, uploads
        /// each scheme and BTFN entry, and calls FinishUpload only if every one succeeded. In
        /// download mode it checks the stored share code and this account's permission, fetches the
        /// counts, downloads each item by index, merges valid ones and persists everything. Any
        /// exception is swallowed, and the progress dialog is closed afterwards in every case.
        /// </summary>
        private void SyncSharedSchemes(object sender, EventArgs e)
        {
            if (AppState.AccountData.SendUserID == "") return;
            try
            {
                if (this.Ckb_ShareScheme.Text == "上传")
                {
                    int count = AppState.AccountData.SchemeDic.Count;
                    int num2 = AppState.BTFNList.Count;
                    int num3 = 0;
                    int num4 = 0;
                    // The progress total covers both loops. Cancelling through UpdateProgress
                    // breaks out, which leaves the success counts short so the result is reported
                    // as incomplete.
                    long num5 = count + num2;
                    if (AppHelper.ShowConfirm(AppHelper.BuildSchemeCountMessage("是否要上传当前", count, num2, true), false, MessageBoxIcon.Asterisk, ""))
                    {
                        // Earlier uploads are removed first, so a failed delete aborts before
                        // anything new is sent.
                        if (!RandomHelper.DeleteUploadedSchemes())
                        {
                            AppHelper.ShowMessage("删除之前方案失败，请重新上传！", true, MessageBoxIcon.Asterisk, "");
                            return;
                        }
                        else
                        {
                            AppHelper.ShowProgress(this, "", num5, 2);
                            bool flag = false;
                            foreach (string str in AppState.AccountData.SchemeDic.Keys)
                            {
                                if (AppHelper.UpdateProgress(ref flag))
                                {
                                    break;
                                }
                                ConfigurationStatus.Scheme scheme = AppState.AccountData.SchemeDic[str];
                                // Each scheme is sent with the lottery group, its name, type, play
                                // and GetFileValue(false, true). num3 counts only uploads the
                                // service accepted.
                                if (RandomHelper.UploadScheme(AppState.ConfigurationState.Lottery.GroupString, scheme.Name, scheme.CHType, scheme.FNBase.Play, scheme.GetFileValue(false, true)))
                                {
                                    num3++;
                                }
                            }
                            foreach (string str2 in AppState.BTFNDic.Keys)
                            {
                                if (AppHelper.UpdateProgress(ref flag))
                                {
                                    break;
                                }
                                ConfigurationStatus.GJBTScheme scheme2 = AppState.BTFNDic[str2];
                                // BTFN entries go up under the group "BTFN" with placeholder type
                                // and play values.
                                if (RandomHelper.UploadScheme("BTFN", str2, "无", "无", scheme2.GetFileValue()))
                                {
                                    num4++;
                                }
                            }
                            AppHelper.CloseProgress();
                            // FinishUpload is reached only when both success counts match the
                            // local totals. For example, 5 schemes with 4 accepted stops here with
                            // a retry message.
                            if ((count != num3) || (num2 != num4))
                            {
                                AppHelper.ShowMessage("方案没有全部上传，请重新上传！", true, MessageBoxIcon.Asterisk, "");
                                return;
                            }
                            else if (RandomHelper.FinishUpload(num3, num4))
                            {
                                AppHelper.ShowMessage(AppHelper.BuildSchemeCountMessage("成功上传", num3, num4, false), true, MessageBoxIcon.Asterisk, "");
                            }
                            else
                            {
                                AppHelper.ShowMessage("上传失败，请重新上传！", true, MessageBoxIcon.Asterisk, "");
                            }
                        }
                    }
                }
                else
                {
                    // The raw share code is read from the registry under ConfigPath. An empty raw
                    // code and a code that decodes to "" get different messages, and both reopen
                    // the settings dialog.
                    string str3 = AppHelper.ReadRegistryString(this.ConfigPath, "ShareCode", "");
                    string decodeShareCode = ConfigurationStatus.ShareBets.GetDecodeShareCode(str3);
                    if (str3 == "")
                    {
                        AppHelper.ShowMessage("请输入上级发给你的共享码！", true, MessageBoxIcon.Asterisk, "");
                        this.Ckb_ShareSchemeManage_Click(null, null);
                        return;
                    }
                    else if (decodeShareCode == "")
                    {
                        AppHelper.ShowMessage("您输入的共享码错误，请重新输入！", true, MessageBoxIcon.Asterisk, "");
                        this.Ckb_ShareSchemeManage_Click(null, null);
                        return;
                    }
                    else
                    {
                        string followUserList = RandomHelper.GetFollowUserList(decodeShareCode);
                        // The upstream's follow list is comma-separated, and the account ID must
                        // match one entry exactly.
                        string[] source = followUserList.Split(',');
                        if (!System.Linq.Enumerable.Contains<string>(source, AppState.AccountData.ID))
                        {
                            AppHelper.ShowMessage("您不在上级允许的清单中！", true, MessageBoxIcon.Asterisk, "");
                            return;
                        }
                        else
                        {
                            int num6 = 0;
                            int num7 = 0;
                            string sMSG = "";
                            if (!RandomHelper.GetSharedSchemeCount(decodeShareCode, str3, ref sMSG, ref num6, ref num7))
                            {
                                AppHelper.ShowMessage(sMSG, true, MessageBoxIcon.Asterisk, "");
                                return;
                            }
                            else
                            {
                                // Clearing is offered before the second confirm, so declining the
                                // download after clearing still leaves the schemes removed.
                                if (((AppState.AccountData.SchemeDic.Count + AppState.BTFNList.Count) > 0) && AppHelper.ShowConfirm("在下载方案之前是否要清空当前全部方案？\r\n确定：清空当前全部方案，取消：不清空", false, MessageBoxIcon.Asterisk, ""))
                                {
                                    this.ClearAllSchemes();
                                }
                                int num8 = 0;
                                int num9 = 0;
                                long num10 = num6 + num7;
                                if (AppHelper.ShowConfirm(AppHelper.BuildSchemeCountMessage("是否要下载上级共享的", num6, num7, true), false, MessageBoxIcon.Asterisk, ""))
                                {
                                    AppHelper.ShowProgress(this, "", num10, 2);
                                    bool flag2 = false;
                                    for (int i = 0; i < num6; i++)
                                    {
                                        if (AppHelper.UpdateProgress(ref flag2))
                                        {
                                            break;
                                        }
                                        string nodeValue = "";
                                        // Items are fetched by position 0 to num6 - 1. A failed
                                        // fetch is skipped and shows up only in the final count
                                        // comparison.
                                        if (RandomHelper.DownloadScheme(AppState.ConfigurationState.Lottery.GroupString, decodeShareCode, i, ref sMSG, ref nodeValue))
                                        {
                                            XmlDocument document = new XmlDocument();
                                            // A null XmlResolver stops LoadXml from resolving
                                            // external entities or DTDs named in the downloaded
                                            // text.
                                            document.XmlResolver = null;
                                            document.LoadXml(nodeValue);
                                            XmlNodeList list = document.SelectNodes("Scheme/Item");
                                            // Only the first Scheme/Item node is read. A missing
                                            // FNName or Value node throws, and the outer catch
                                            // then ends the whole download.
                                            XmlNode node = list[0] as XmlNode;
                                            string innerText = node.SelectSingleNode("FNName").InnerText;
                                            string text4 = node.SelectSingleNode("Value").InnerText;
                                            ConfigurationStatus.Scheme schemeByFileValue = ConfigurationStatus.Scheme.GetSchemeByFileValue(text4, innerText);
                                            // Names become file names later, so both the bare name
                                            // and "<name>-<CHType>" must pass IsPlainFileName. A
                                            // rejected item is not merged and makes the counts
                                            // differ.
                                            if ((schemeByFileValue != null) && IsPlainFileName(innerText) && IsPlainFileName(innerText + "-" + schemeByFileValue.CHType))
                                            {
                                                AppState.AccountData.SchemeDic[innerText] = schemeByFileValue;
                                                if (!AppState.TJFNList.Contains(innerText))
                                                {
                                                    AppState.TJFNList.Add(innerText);
                                                }
                                                num8++;
                                            }
                                        }
                                    }
                                    for (int j = 0; j < num7; j++)
                                    {
                                        if (AppHelper.UpdateProgress(ref flag2))
                                        {
                                            break;
                                        }
                                        string str8 = "";
                                        // BTFN items use the same XML shape but only their name is
                                        // checked, because they are saved as "<name>.txt".
                                        if (RandomHelper.DownloadScheme("BTFN", decodeShareCode, j, ref sMSG, ref str8))
                                        {
                                            XmlDocument document2 = new XmlDocument();
                                            document2.XmlResolver = null;
                                            document2.LoadXml(str8);
                                            XmlNodeList list2 = document2.SelectNodes("Scheme/Item");
                                            XmlNode node2 = list2[0] as XmlNode;
                                            string str9 = node2.SelectSingleNode("FNName").InnerText;
                                            string text5 = node2.SelectSingleNode("Value").InnerText;
                                            ConfigurationStatus.GJBTScheme hTFNByFileValue = ConfigurationStatus.GJBTScheme.GetBTFNByFileValue(text5);
                                            if ((hTFNByFileValue != null) && IsPlainFileName(str9))
                                            {
                                                AppState.BTFNDic[str9] = hTFNByFileValue;
                                                if (!AppState.BTFNList.Contains(str9))
                                                {
                                                    AppState.BTFNList.Add(str9);
                                                }
                                                num9++;
                                            }
                                        }
                                    }
                                    AppHelper.CloseProgress();
                                    // Whatever was merged is still persisted and shown below, even
                                    // when the counts report a partial download.
                                    if ((num6 != num8) || (num7 != num9))
                                    {
                                        AppHelper.ShowMessage("方案没有全部下载，请重新下载！", true, MessageBoxIcon.Asterisk, "");
                                    }
                                    else
                                    {
                                        AppHelper.ShowMessage(AppHelper.BuildSchemeCountMessage("成功下载", num8, num9, false), true, MessageBoxIcon.Asterisk, "");
                                    }
                                    this.ExportAllSchemes("");
                                    this.SaveBTFNFiles(false, "");
                                    AppHelper.SortNames(AppState.TJFNList);
                                    this.ReloadSchemeViews();
                                    this.UpdateSchemeButtons();
                                    this.Egv_SchemeList_CellClick(null, null);
                                }
                            }
                        }
                    }
                }
            }
            catch
            {
            }
            // Runs after normal completion and after a swallowed exception, so the progress dialog
            // does not stay open when a loop throws.
            AppHelper.CloseProgress();
        }

        /// <summary>
        /// Accepts only a non-empty name with none of the platform's invalid file-name characters,
        /// which include the directory separators on Windows, and that is not "." or "..". For
        /// example, "A/B" and ".." are rejected while "Plan1" passes.
        /// </summary>
        private static bool IsPlainFileName(string name)
        {
            return !string.IsNullOrEmpty(name)
                && (name.IndexOfAny(System.IO.Path.GetInvalidFileNameChars()) < 0)
                && (name != ".")
                && (name != "..");
        }

        /// <summary>
        /// Opens the send dialog in CJEncrypt mode. Its checkbox is shown only in the uploading
        /// role.
        /// </summary>
        private void pendingCheckBox_Click(object sender, EventArgs e)
        {
            FrmSendBets bets = new FrmSendBets(true, this.ConfigPath, ClientManageMode.CJEncrypt);
            bets.ShowDialog();
        }

        #region 两面追单

        /// <summary>
        /// Sets up the LS grid: nine columns of type 1, all shown, with only column 0 editable.
        /// Virtual mode means every cell value comes from Egv_LSDataList_CellValueNeeded, indexed
        /// by row into lsDataViews. Column 1 fills the spare width. Header tooltips are matched to
        /// columns by position, and sorting is turned off for all columns.
        /// </summary>
        private void InitLSDataGrid()
        {
            List<int> columnTypes = new List<int>
            {
                1,
                1,
                1,
                1,
                1,
                1,
                1,
                1,
                1
            };
            List<string> headers = new List<string>
            {
                "方案名称",
                "内容",
                "目前连中",
                "上次连中",
                "目前连错",
                "上次开出",
                "今日未出",
                "昨日未出",
                "一周未出"
            };
            List<int> widths = new List<int>
            {
                90,
                130,
                71,
                71,
                71,
                71,
                71,
                71,
                71,
                71
            };
            List<bool> visibleFlags = new List<bool>
            {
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
            List<bool> readOnlyFlags = new List<bool>
            {
                false,
                true,
                true,
                true,
                true,
                true,
                true,
                true,
                true
            };
            this.Egv_LSDataList.InitColumns(columnTypes, headers, widths, visibleFlags, readOnlyFlags, null);
            this.Egv_LSDataList.MultiSelect = false;
            this.Egv_LSDataList.VirtualMode = true;
            AppHelper.ApplyGridStyle(this.Egv_LSDataList, 9);
            this.Egv_LSDataList.Columns[1].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            this.Egv_LSDataList.CellValueNeeded += new DataGridViewCellValueEventHandler(this.Egv_LSDataList_CellValueNeeded);
            List<string> toolTips = new List<string>
            {
                "方案名称",
                "下期投注内容",
                "目前连中N轮",
                "上次连中N轮",
                "目前连错N轮",
                "上次第N轮开出",
                "今日最长N轮未出",
                "昨日最长N轮未出",
                "一周最长N轮未出",
                "一月最长N轮未出"
            };
            for (int i = 0; i < this.Egv_LSDataList.ColumnCount; i++)
            {
                this.Egv_LSDataList.Columns[i].SortMode = DataGridViewColumnSortMode.NotSortable;
                this.Egv_LSDataList.Columns[i].HeaderCell.ToolTipText = toolTips[i];
            }
        }

        /// <summary>
        /// Provides each LS cell from the LSDataView at the row's index. Column 0 shows the LS
        /// scheme currently chosen in the combo on every row, not a value from the view. Column 2
        /// is colored win or loss by IsBJ, the other columns win or normal. Out-of-range rows and
        /// other errors are swallowed, leaving the cell empty.
        /// </summary>
        private void Egv_LSDataList_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            try
            {
                if ((this.Egv_LSDataList.RowCount != 0) && (this.lsDataViews.Count != 0))
                {
                    DataGridViewCell cell = this.Egv_LSDataList.Rows[e.RowIndex].Cells[e.ColumnIndex];
                    ConfigurationStatus.LSDataView dataView = this.lsDataViews[e.RowIndex];
                    string data = "";
                    if (e.ColumnIndex == 0)
                    {
                        data = this.GetSelectLSFN();
                    }
                    else if (e.ColumnIndex == 1)
                    {
                        data = dataView.Value;
                    }
                    else if (e.ColumnIndex == 2)
                    {
                        Color color = cell.Style.ForeColor = cell.Style.SelectionForeColor = dataView.IsBJ ? AppState.GetWinColor() : AppState.GetLossColor();
                        data = dataView.LZExpect;
                    }
                    else if (e.ColumnIndex == 3)
                    {
                        data = dataView.LastLZExpect;
                    }
                    else if (e.ColumnIndex == 4)
                    {
                        data = dataView.LGExpect;
                    }
                    else if (e.ColumnIndex == 5)
                    {
                        data = dataView.PerExpect;
                    }
                    else if (e.ColumnIndex == 6)
                    {
                        data = dataView.TodayExpect;
                    }
                    else if (e.ColumnIndex == 7)
                    {
                        data = dataView.YesterdayExpect;
                    }
                    else if (e.ColumnIndex == 8)
                    {
                        data = dataView.WeekExpect;
                    }
                    e.Value = data;
                    // Column 2 was already colored inside its branch, so it is skipped here to
                    // keep the loss color instead of the normal one.
                    if (e.ColumnIndex != 2)
                    {
                        Color color3 = cell.Style.ForeColor = cell.Style.SelectionForeColor = dataView.IsBJ ? AppState.GetWinColor() : AppState.NormalForeColor;
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Sets the LS grid's row count to the number of data views, then sizes the columns to
        /// their content. Run it after lsDataViews changes so the row indices stay valid.
        /// </summary>
        private void ResizeLSDataGrid()
        {
            int autoPlayNumber = lsDataViews.Count;
            AppHelper.SetGridRowCount(this.Egv_LSDataList, autoPlayNumber);
            this.Egv_LSDataList.AutoResizeColumns();
        }

        /// <summary>
        /// Enables the LS BJ options together. It then reruns the radio handler, because the combo
        /// and the number box depend on both their radio's checked and enabled states.
        /// </summary>
        private void Ckb_LSBJ_CheckedChanged(object sender, EventArgs e)
        {
            bool flag = this.Ckb_LSBJ.Checked;
            this.Lbl_LSBJExpect2.Enabled = flag;
            this.Rdb_LSBJExpect.Enabled = flag;
            this.Rdb_LSBJType.Enabled = flag;
            this.Cbb_LSBJType.Enabled = flag;
            this.Rdb_LSBJType_CheckedChanged(null, null);
        }

        /// <summary>
        /// The type combo and the expect number box are usable only when their radio button is both
        /// checked and enabled, so disabling the BJ checkbox greys out both.
        /// </summary>
        private void Rdb_LSBJType_CheckedChanged(object sender, EventArgs e)
        {
            this.Cbb_LSBJType.Enabled = this.Rdb_LSBJType.Checked && this.Rdb_LSBJType.Enabled;
            this.Nm_LSBJExpect.Enabled = this.Rdb_LSBJExpect.Checked && this.Rdb_LSBJExpect.Enabled;
        }

        /// <summary>
        /// Fills the LS scheme combo from TJFNList, so its entries follow the same sorted names as
        /// the scheme grid.
        /// </summary>
        private void FillLSFunctionList() => AppHelper.BindComboBox(Cbb_LSFN, AppState.TJFNList);

        /// <summary>
        /// Skips updates while the form is initialising or when no LS scheme is chosen.
        /// </summary>
        private void Cbb_LSFN_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.IsReady && this.GetSelectLSFN() != "")
            {
                this.ShowLSPlayValue();
            }
        }

        /// <summary>
        /// Looks up the chosen LS scheme by name and shows its ViewPlay text. A name missing from
        /// SchemeDic throws from the dictionary lookup.
        /// </summary>
        private void ShowLSPlayValue()
        {
            ConfigurationStatus.Scheme scheme = this.ResolveScheme(this.GetSelectLSFN());
            this.Lbl_LSPlayValue.Text = scheme.FNBase.ViewPlay;
            this.Lbl_LSPlayValue.Visible = true;
        }

        #endregion 两面追单

    }
}
