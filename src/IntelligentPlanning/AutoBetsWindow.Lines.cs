/*
 * Loads the platform list with its server lines from an encrypted cache file, downloading it when
 * the file is missing or will not decrypt, then fills the platform and lottery selectors and
 * points the shared AppState.PrizeService at the chosen platform's lines. Adding, deleting and
 * refreshing lines change both the per-platform ptLines dictionary and PrizeService.LineList, then
 * re-encrypt and rewrite the cache through SavePtLines; user-added lines are also kept in
 * AppStatus.NewLines. ApplyCurrentPt starts one background thread per line to time it, and the
 * last thread to finish sorts LineList by delay. The three grids run in virtual mode, so their
 * CellValueNeeded handlers read rows by index from shared lists and depend on the grid row count
 * matching each list's length.
 */
using System;
using System.Windows.Forms;
using System.IO;
using System.Linq;
using System.Threading;
using System.Text;
using System.Drawing;
using System.Collections.Generic;
using Newtonsoft.Json;
using IntelligentPlanning.Models;

namespace IntelligentPlanning
{
    public partial class AutoBetsWindow : Form
    {
        /// <summary>
        /// With an empty ptName it rebuilds the platform combo and chooses a platform; with a name
        /// it keeps the combo's current text. Either way the chosen name ends up in LastError,
        /// which ApplyCurrentPt uses as the ptLines key, and the lottery list is then rebuilt for
        /// that platform.
        /// </summary>
        private void ReloadPtAccounts(string ptName = "")
        {
            // lotteryHolder carries the working lottery list (list2) and the
            // RemoveUnknownLotteryType callback used further down.
            LotteryListHolder lotteryHolder = new LotteryListHolder();
            string url = AppState.GetPtLineUrl("");
            string key = AppState.GetPtLineFilePath();
            string text = "";
            // The cache keeps the encrypted text exactly as downloaded. If it decrypts to empty,
            // the file is treated as unusable, deleted and fetched again.
            if (File.Exists(key))
            {
                text = AppHelper.ReadFileText(key);
                text = AppHelper.Decrypt(text, AppInfo.PtKey);
                if (string.IsNullOrEmpty(text))
                {
                    File.Delete(key);
                    text = HttpHelper.GetWebData(url, "");
                    // The raw server text is written before decrypting, so the cache always holds
                    // the encrypted form that the read branch above expects.
                    AppHelper.WriteFileText(key, text);
                    text = AppHelper.Decrypt(text, AppInfo.PtKey);
                }
            }
            else
            {
                text = HttpHelper.GetWebData(url, "");
                AppHelper.WriteFileText(key, text);
                text = AppHelper.Decrypt(text, AppInfo.PtKey);
            }
            // ParsePtLines fills this.ptLines through the ref parameter and returns the platform
            // names shown in the combo.
            List<string> list = AppHelper.ParsePtLines(ref this.ptLines, text);
            // A non-empty LastError means a platform was selected before this reload, so its
            // settings are written to the registry before the selection can change.
            if (this.LastError != "")
            {
                this.SavePTInfoByReg();
            }
            if (ptName == "")
            {
                if (AppState.AccountData.Configuration.PTLoginCountSort)
                {
                    // Counts are loaded only once per session, and platforms are filtered out only
                    // on that first load. On later reloads the counts already exist, so every
                    // parsed platform stays in the list.
                    if (AppState.PtLoginCounts.Count == 0)
                    {
                        AppState.PtLoginCounts = RandomHelper.GetPtLoginCounts();
                        // The loop runs backwards so that RemoveAt does not shift indices that
                        // have not been visited yet. For example, with HidePTLoginCount 0, a
                        // platform whose count is 0 is removed because 0 <= 0.
                        for (int i = list.Count - 1; i >= 0; i--)
                        {
                            string item = list[i];
                            if (!AppState.PtLoginCounts.ContainsKey(item))
                            {
                                // A platform missing from the counts is given 0 so the lookup
                                // below cannot throw. With any threshold of 0 or more, such a
                                // platform is then hidden.
                                AppState.PtLoginCounts[item] = 0;
                            }
                            if (AppState.PtLoginCounts[item] <= AppState.AccountData.Configuration.HidePTLoginCount)
                            {
                                list.RemoveAt(i);
                            }
                        }
                    }
                    this.SortLoginPtsByCount(list);
                }
                AppHelper.BindComboBox(this.Cbb_LoginPT, list);
                // Selection preference is PendingUrl first, then the name saved in the registry,
                // then the first combo item. PendingUrl is consumed, so it applies to one reload
                // only.
                ptName = AppHelper.ReadRegistryString(this.ConfigPath, "PTNameValue", "");
                if (this.PendingUrl != "")
                {
                    ptName = this.PendingUrl;
                    this.PendingUrl = "";
                }
                // A saved name that is not in the list, for instance one filtered out above, falls
                // back to the first item, or to none when the list is empty.
                if (ptName == "" || !list.Contains(ptName))
                {
                    ptName = list.FirstOrDefault() ?? "";
                }
                AppHelper.SelectComboItem(this.Cbb_LoginPT, ptName);
                this.LastError = ptName;
            }
            else
            {
                this.LastError = this.Cbb_LoginPT.Text;
            }
            // This runs after LastError holds the new platform name and before ApplyCurrentPt
            // switches PrizeService to it.
            this.SetPTInfoByReg();
            this.Cbb_Lottery.Items.Clear();
            lotteryHolder.list2 = new List<string>();
            // When LotteryList is null, Count() is null and the lifted comparison is false, so
            // list2 stays an empty list.
            if ((AppState.AccountData.Configuration.LotteryList?.Count()) > 0)
            {
                // list2 now refers to the configuration's own list, so the skip-list removals
                // below change that list as well.
                lotteryHolder.list2 = AppState.AccountData.Configuration.LotteryList;
            }
            // The JSON round trip yields an independent copy, so iterating source is unaffected by
            // any change the callback makes to list2.
            List<string> source = JsonConvert.DeserializeObject<List<string>>(JsonConvert.SerializeObject(lotteryHolder.list2));
            source.ForEach(new Action<string>(lotteryHolder.RemoveUnknownLotteryType));
            this.ApplyCurrentPt();
            // A user ID already stored for this platform ID is shown and locked, and a hint label
            // explains why it cannot be edited.
            if (AppState.AccountData.PtUserIds.ContainsKey(AppState.PrizeService.PTID))
            {
                string text2 = AppState.AccountData.PtUserIds[AppState.PrizeService.PTID];
                this.Txt_ID.Text = text2;
                this.Txt_ID.ReadOnly = true;
                this.Lbl_IDHint.Visible = true;
            }
            else
            {
                this.Txt_ID.ReadOnly = false;
                this.Lbl_IDHint.Visible = false;
            }
            // For the token platform the password field is relabelled to ask for a token, and the
            // clear and paste checkboxes are shown. Other platforms get the member password label,
            // and the error hint is cleared.
            if (AppState.PrizeService == AppState.TokenPt)
            {
                this.PasswordLabel.Text = "挂机令牌：";
                string text3 = "先去平台申请挂机令牌，以后就可以直接使用挂机";
                AppHelper.ShowFieldError(this.errorProvider, this.PasswordLabel, text3);
                this.Ckb_PWClear.Visible = true;
                this.Ckb_PWPaste.Visible = true;
            }
            else
            {
                this.PasswordLabel.Text = "会员密码：";
                AppHelper.ShowFieldError(this.errorProvider, this.PasswordLabel, "");
                this.Ckb_PWClear.Visible = false;
                this.Ckb_PWPaste.Visible = false;
            }
            this.Ckb_CombinaBets.Visible = AppState.PrizeService.IsCombinaBets;
            // Skipped lottery names are removed before ConfigurationStatus and lotteryNames are
            // built, so neither of them includes those names.
            if (AppState.AccountData.Configuration.SkipLotteryNameList.Count > 0)
            {
                foreach (string key2 in AppState.AccountData.Configuration.SkipLotteryNameList)
                {
                    lotteryHolder.list2.Remove(key2);
                }
            }
            AppState.ConfigurationState = new ConfigurationStatus(lotteryHolder.list2);
            this.lotteryNames = AppHelper.GetLotteryNames(lotteryHolder.list2);
            // The official lotteries (官方彩) are those drawn on a set daily schedule, from a first
            // draw time; the others draw round the clock.
            AppState.OfficialLotteryNames = this.lotteryNames.Where(name => AppState.ConfigurationState.LotteryDic[AppState.LotteryIdByName[name]].TimeList[0].beginOpenTime != "00:00:00").ToList();
            if (AppState.AccountData.Configuration.LotteryLoginCountSort)
            {
                if (AppState.LotteryLoginCounts.Count == 0)
                {
                    AppState.LotteryLoginCounts = RandomHelper.GetLotteryLoginCounts(this.LastError);
                }
                // Each name is weighted by its current position, with the first name weighted
                // highest. For the names A, B and C the weights are 3, 2 and 1.
                Dictionary<string, int> dictionary = new Dictionary<string, int>();
                for (int j = 0; j < this.lotteryNames.Count; j++)
                {
                    dictionary[this.lotteryNames[j]] = this.lotteryNames.Count - j;
                }
                this.SortLotteriesByExtendCount(this.lotteryNames, dictionary);
            }
            // Filtering runs last, after lotteryNames has its final order.
            this.FilterLotteryList();
        }
        /// <summary>
        /// Serialises ptLines as blocks made of an "ID Name" header line followed by one URL per
        /// line, with a blank line between platforms. The text is encrypted with PtKey and written
        /// to the same path that ReloadPtAccounts reads. When ptLines is empty, the file is left
        /// untouched.
        /// </summary>
        private void SavePtLines()
        {
            string key = AppState.GetPtLineFilePath();
            List<string> list = new List<string>();
            if (this.ptLines.Count != 0)
            {
                foreach (string current in this.ptLines.Keys)
                {
                    ConfigurationStatus.PTLine pTLine = this.ptLines[current];
                    string text = pTLine.ID + " " + pTLine.Name;
                    list.Add(text);
                    foreach (string current2 in pTLine.LineList)
                    {
                        list.Add(current2);
                    }
                    list.Add("");
                }
                if (list.Count > 0)
                {
                    // Drops the separator added after the last platform. Two platforms with one
                    // line each become "1 A", "url1", "", "2 B", "url2", each followed by CRLF.
                    list.RemoveAt(list.Count - 1);
                }
                StringBuilder stringBuilder = new StringBuilder();
                foreach (string current3 in list)
                {
                    stringBuilder.Append(current3);
                    stringBuilder.Append("\r\n");
                }
                string text2 = AppHelper.Encrypt(stringBuilder.ToString(), AppInfo.PtKey);
                AppHelper.WriteFileText(key, text2);
            }
        }
        private void Ckb_RrfreshPTLine_Click(object sender, EventArgs e)
        {
            this.RefreshPtLines(true);
        }
        /// <summary>
        /// IsReady is cleared while reloading and then restored to its earlier value. Deleting both
        /// the cache and the new-lines file forces ReloadPtAccounts to download fresh data, and
        /// errors from the deletes are ignored.
        /// </summary>
        private void RefreshPtLines(bool showPrompt)
        {
            if (!showPrompt || AppHelper.ShowConfirm("是否要更新所有平台的线路？", true, MessageBoxIcon.Asterisk, ""))
            {
                bool value = this.IsReady;
                this.IsReady = false;
                // The lottery selection is remembered because ReloadPtAccounts clears the lottery
                // combo.
                string text = this.Cbb_Lottery.Text;
                string path = AppState.GetPtLineFilePath();
                string path2 = AppState.GetPtLineFolder() + "\\newlines.txt";
                try
                {
                    File.Delete(path);
                    File.Delete(path2);
                    AppStatus.NewLines.Clear();
                }
                catch
                {
                }
                // Passing the current LastError keeps the platform combo as it is, unless
                // LastError is empty, in which case the combo is rebuilt.
                this.ReloadPtAccounts(this.LastError);
                AppHelper.SelectComboItem(this.Cbb_Lottery, text);
                this.SelectLottery();
                if (showPrompt)
                {
                    AppHelper.ShowMessage("平台线路更新成功！", true, MessageBoxIcon.Asterisk, "");
                }
                this.IsReady = value;
            }
        }
        /// <summary>
        /// Keeps asking until the user cancels with empty input or enters a host that is not
        /// already in the live line list. Input that is not an absolute URI is asked for again.
        /// </summary>
        private void Ckb_AddLine_Click(object sender, EventArgs e)
        {
            string text = "";
            while (true)
            {
                text = AppHelper.ShowInputBox("请输入添加平台线路", "http://", "", false, "");
                if (text == "")
                {
                    return;
                }
                Uri uri;
                if (!Uri.TryCreate(text, UriKind.Absolute, out uri))
                {
                    AppHelper.ShowMessage("线路【" + text + "】格式不正确，请重新输入！", true, MessageBoxIcon.Asterisk, "");
                    continue;
                }
                text = uri.Scheme + "://" + uri.Host;
                if (!AppState.PrizeService.LineList.Contains(text))
                {
                    break;
                }
                AppHelper.ShowMessage("线路【" + text + "】已存在，请重新输入！", true, MessageBoxIcon.Asterisk, "");
            }
            string key = this.Cbb_LoginPT.Text;
            ConfigurationStatus.PTLine pTLine = this.ptLines[key];
            // The new line goes to the front of both the stored list and the live list, so it
            // shows as grid row 0.
            pTLine.LineList.Insert(0, text);
            AppStatus.NewLines.Add(text);
            // Invoke runs the write synchronously on the UI thread. The list is saved as JSON in
            // the line folder, where ParsePtLines reads it and RefreshPtLines deletes it.
            Invoke(new ThreadStart(() => AppHelper.WriteFileText(AppState.GetPtLineFolder() + "\\newlines.txt", JsonConvert.SerializeObject(AppStatus.NewLines))));
            AppState.PrizeService.LineList.Insert(0, text);
            this.UpdateLineRowCount();
            this.SavePtLines();
        }
        private void Ckb_DeleteLine_Click(object sender, EventArgs e)
        {
            // The grid shows the live list, so the selected row index picks the URL from it, and
            // that same string is then removed from the platform's stored list by value.
            int? lineSelectIndex = this.getLineSelectIndex();
            if (lineSelectIndex.HasValue && AppHelper.ShowConfirm("是否要删除当前选中服务器？", true, MessageBoxIcon.Asterisk, ""))
            {
                string key = this.Cbb_LoginPT.Text;
                ConfigurationStatus.PTLine pTLine = this.ptLines[key];
                string text = AppState.PrizeService.LineList[lineSelectIndex.GetValueOrDefault()];
                pTLine.LineList.Remove(text);
                AppState.PrizeService.LineList.Remove(text);
                this.UpdateLineRowCount();
                this.SavePtLines();
                // Only user-added lines are tracked in NewLines, so the new-lines file is
                // rewritten only when one of them is deleted.
                if (AppStatus.NewLines.Contains(text))
                {
                    AppStatus.NewLines.Remove(text);
                    Invoke(new ThreadStart(() => AppHelper.WriteFileText(AppState.GetPtLineFolder() + "\\newlines.txt", JsonConvert.SerializeObject(AppStatus.NewLines))));
                }
            }
        }
        /// <summary>
        /// Returns the row index of the selected row, or null when no row is selected. MultiSelect
        /// is off, so at most one row can be selected.
        /// </summary>
        private int? getLineSelectIndex()
        {
            int? result;
            if (this.Egv_PTLineList.SelectedRows.Count == 0)
            {
                result = null;
            }
            else
            {
                result = new int?(this.Egv_PTLineList.SelectedRows[0].Cells[0].RowIndex);
            }
            return result;
        }
        /// <summary>
        /// Cells[0].Value is whatever CellValueNeeded supplied, so for lines not in NewLines it is
        /// the masked label and not the URL.
        /// </summary>
        private string GetSelectedLineUrl()
        {
            string result = "";
            if (this.Egv_PTLineList.SelectedRows.Count != 0)
            {
                result = this.Egv_PTLineList.SelectedRows[0].Cells[0].Value.ToString();
            }
            return result;
        }
        /// <summary>
        /// Builds three unsortable columns (type, message, time) in virtual mode. Rows are produced
        /// by index in egv_ExecutionHistory_CellValueNeeded, so sorting by the grid would not match
        /// the data.
        /// </summary>
        private void executionHistory_init()
        {
            List<int> list = new List<int> { 1, 1, 1 };
            List<string> list2 = new List<string> { "类型", "讯息", "时间" };
            List<int> list3 = new List<int> { 60, 600, 200 };
            List<bool> list4 = new List<bool> { true, true, true };
            List<bool> list5 = new List<bool> { true, true, true };
            egv_ExecutionHistory.BuildColumns(list, list2, list3, list4, list5, null);
            egv_ExecutionHistory.MultiSelect = false;
            egv_ExecutionHistory.VirtualMode = true;
            AppHelper.ApplyGridStyle(egv_ExecutionHistory, 9);
            egv_ExecutionHistory.Columns[0].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            egv_ExecutionHistory.CellValueNeeded += new DataGridViewCellValueEventHandler(this.egv_ExecutionHistory_CellValueNeeded);
            for (int i = 0; i < egv_ExecutionHistory.ColumnCount; i++)
            {
                egv_ExecutionHistory.Columns[i].SortMode = DataGridViewColumnSortMode.NotSortable;
            }
            egv_ExecutionHistory.Columns[0].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
        }
        /// <summary>
        /// Builds the two-column server and status grid. Its values come from
        /// Egv_PTLineList_CellValueNeeded by row index into PrizeService.LineList.
        /// </summary>
        private void InitPtLineGrid()
        {
            List<int> list = new List<int>
            {
                1,
                1
            };
            List<string> list2 = new List<string>
            {
                "服务器",
                "状态"
            };
            List<int> list3 = new List<int>
            {
                10,
                60
            };
            List<bool> list4 = new List<bool>
            {
                true,
                true
            };
            List<bool> list5 = new List<bool>
            {
                true,
                true
            };
            this.Egv_PTLineList.BuildColumns(list, list2, list3, list4, list5, null);
            this.Egv_PTLineList.MultiSelect = false;
            this.Egv_PTLineList.VirtualMode = true;
            AppHelper.ApplyGridStyle(this.Egv_PTLineList, 9);
            this.Egv_PTLineList.Columns[0].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            this.Egv_PTLineList.CellValueNeeded += new DataGridViewCellValueEventHandler(this.Egv_PTLineList_CellValueNeeded);
            for (int i = 0; i < this.Egv_PTLineList.ColumnCount; i++)
            {
                this.Egv_PTLineList.Columns[i].SortMode = DataGridViewColumnSortMode.NotSortable;
            }
            this.Egv_PTLineList.Columns[0].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
        }
        /// <summary>
        /// If LastError is not a key in ptLines, the lookup throws before anything is assigned, the
        /// exception is logged, and PrizeService keeps its previous platform; otherwise it becomes
        /// the registry's client for the entry's ID.
        /// </summary>
        private void ApplyCurrentPt()
        {
            try
            {
                ConfigurationStatus.PTLine pTLine = this.ptLines[this.LastError];
                AppState.SelectPlatform(pTLine.ID);
                AppState.PrizeService.PTID = pTLine.ID;
                AppState.PrizeService.PTName = pTLine.Name;
                AppState.PrizeService.LineList.Clear();
                // Delays are cleared so that old entries cannot satisfy the completion check in
                // MeasureLineSpeed.
                AppState.PrizeService.SpeedLineDic.Clear();
                List<string> lineList = pTLine.LineList;
                AppState.PrizeService.LineList = PTBase.GetSkipUrlList(lineList, AppState.PrizeService);
                this.UpdateLineRowCount();
                this.StartSpeedTests();
            }
            catch (Exception e)
            {
                Console.WriteLine(e);
            }
        }
        /// <summary>
        /// Runs only when IsSpeedLine is set. Earlier timing threads are stopped first, then each
        /// line gets a background thread stored in SpeedThreads under its URL, so the threads do
        /// not keep the process alive.
        /// </summary>
        private void StartSpeedTests()
        {
            if (AppState.AccountData.Configuration.IsSpeedLine)
            {
                this.StopSpeedThreads();
                foreach (string current in AppState.PrizeService.LineList)
                {
                    ParameterizedThreadStart start = new ParameterizedThreadStart(this.MeasureLineSpeed);
                    Thread thread = new Thread(start);
                    thread.IsBackground = true;
                    AppState.SpeedThreads[current] = thread;
                    thread.Start(current);
                }
            }
        }
        /// <summary>
        /// Runs on a timing thread. The delay is the elapsed milliseconds of a successful
        /// SpeedLineMain call; a failed call or a slower one is capped at MaxLineDelay. With
        /// MaxLineDelay 5000, a 6200 ms success and a failure both record 5000.
        /// </summary>
        private void MeasureLineSpeed(object lineObject)
        {
            try
            {
                string text = lineObject.ToString();
                DateTime now = DateTime.Now;
                int num = -1;
                if (AppState.PrizeService.SpeedLineMain(text))
                {
                    DateTime now2 = DateTime.Now;
                    num = (int)(now2 - now).TotalMilliseconds;
                }
                if (num == -1 || num > AppState.MaxLineDelay)
                {
                    num = AppState.MaxLineDelay;
                }
                // One timing thread at a time records its delay, so no entry is lost and only one
                // of them sees the set complete.
                lock (AppState.PrizeService.SpeedLineDic)
                if (text != "" && text != null)
                {
                    AppState.PrizeService.SpeedLineDic[text] = num;
                    // Because SpeedLineDic was cleared when the platform was applied, equal counts
                    // mean every line has reported. The thread that completes the set sorts the
                    // list and then invokes SpeedLineLater on the UI thread.
                    if (AppState.PrizeService.SpeedLineDic.Count == AppState.PrizeService.LineList.Count)
                    {
                        AppState.PrizeService.LineList.Sort((string left, string right) =>
                        {
                            // A line containing FirstPriorityLineKeyword moves ahead of one
                            // without it. Otherwise lines sort by ascending delay: 120 ms against
                            // 300 ms gives -180, so the 120 ms line comes first.
                            string keyword = AppInfo.FirstPriorityLineKeyword;
                            bool leftFirst = !string.IsNullOrEmpty(left) && !string.IsNullOrEmpty(keyword) && left.Contains(keyword);
                            bool rightFirst = !string.IsNullOrEmpty(right) && !string.IsNullOrEmpty(keyword) && right.Contains(keyword);
                            if (leftFirst != rightFirst)
                            {
                                return leftFirst ? -1 : 1;
                            }
                            if (string.IsNullOrEmpty(left) || string.IsNullOrEmpty(right))
                            {
                                return 0;
                            }
                            // Empty strings or lines without a measured delay compare as equal.
                            if (!AppState.PrizeService.SpeedLineDic.ContainsKey(left) || !AppState.PrizeService.SpeedLineDic.ContainsKey(right))
                            {
                                return 0;
                            }
                            int num2 = AppState.PrizeService.SpeedLineDic[left];
                            int num3 = AppState.PrizeService.SpeedLineDic[right];
                            return num2 - num3;
                        });
                        Invoke(AppState.SpeedLineLater);
                    }
                }
            }
            catch
            {
            }
        }
        private void RefreshLineCount()
        {
            this.UpdateLineRowCount();
        }
        /// <summary>
        /// Blocks the calling thread, aborting and joining each tracked thread until its state
        /// includes Stopped (a background thread reports Background as well), then empties the
        /// registry of threads.
        /// </summary>
        private void StopSpeedThreads()
        {
            foreach (string current in AppState.SpeedThreads.Keys)
            {
                Thread thread = AppState.SpeedThreads[current];
                while ((thread.ThreadState & ThreadState.Stopped) == 0)
                {
                    thread.Abort();
                    thread.Join();
                }
            }
            AppState.SpeedThreads.Clear();
        }
        /// <summary>
        /// Shows the newest entry first. Row i maps to element Count - i - 1, so with five messages
        /// row 0 shows element 4 and row 4 shows element 0.
        /// </summary>
        private void egv_ExecutionHistory_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            if (this.egv_ExecutionHistory.RowCount != 0 && AppStatus.ErrorMessage.Count != 0)
            {
                if (e.ColumnIndex <= 3)
                {
                    string text = string.Empty;
                    ExecutionHistory executionHistory = AppStatus.ErrorMessage[AppStatus.ErrorMessage.Count() - e.RowIndex - 1];
                    if (e.ColumnIndex == 0)
                    {
                        text = executionHistory.Type;
                    }
                    if (e.ColumnIndex == 1)
                    {
                        text = executionHistory.Message;
                    }
                    if (e.ColumnIndex == 2)
                    {
                        text = executionHistory.DateTime.ToString("yyyy/MM/dd HH:mm:ss");
                    }
                    e.Value = text;
                }
            }
        }
        /// <summary>
        /// Column 0 shows the host only for user-added lines; other lines show "线路" plus the row
        /// index. Column 1 marks the current login line and otherwise shows the measured delay.
        /// </summary>
        private void Egv_PTLineList_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            if (this.Egv_PTLineList.RowCount != 0 && AppState.PrizeService.LineList.Count != 0)
            {
                DataGridViewCell dataGridViewCell = this.Egv_PTLineList.Rows[e.RowIndex].Cells[e.ColumnIndex];
                string value = "";
                if (e.ColumnIndex == 0)
                {
                    value = AppState.PrizeService.LineList[e.RowIndex];
                    value = AppState.PrizeService.GetLineString(value);
                    if (!AppStatus.NewLines.Contains(value))
                    {
                        value = string.Format("线路{0}", e.RowIndex);
                    }
                }
                else if (e.ColumnIndex == 1)
                {
                    int num = 0;
                    // The current login line shows "登录中..." in the win color while login runs, and
                    // "使用" in the normal color after that.
                    if (AppState.PrizeService.LoginUrl == AppState.PrizeService.LineList[e.RowIndex])
                    {
                        value = (AppState.PrizeService.IsLoginRun ? "登录中..." : "使用");
                        DataGridViewCellStyle dataGridViewCellStyle = dataGridViewCell.Style;
                        Color color = AppState.PrizeService.IsLoginRun ? AppState.GetWinColor() : AppState.GetNormalColor();
                        dataGridViewCellStyle.ForeColor = color;
                        dataGridViewCellStyle.SelectionForeColor = color;
                    }
                    else
                    {
                        string key = AppState.PrizeService.LineList[e.RowIndex];
                        if (AppState.PrizeService.SpeedLineDic.ContainsKey(key))
                        {
                            num = AppState.PrizeService.SpeedLineDic[key];
                            value = string.Format("{0}ms", num);
                            Color color = AppState.GetNormalColor();
                            // A delay equal to MaxLineDelay means a capped or failed measurement
                            // and is shown as "延迟" in the win color. A delay of 1000 ms or more
                            // uses SlowLineColor, and an unmeasured line shows nothing.
                            if (num == AppState.MaxLineDelay)
                            {
                                value = "延迟";
                                color = AppState.GetWinColor();
                            }
                            else if (num >= 1000)
                            {
                                color = AppState.SlowLineColor;
                            }
                            DataGridViewCellStyle dataGridViewCellStyle = dataGridViewCell.Style;
                            dataGridViewCellStyle.ForeColor = color;
                            dataGridViewCellStyle.SelectionForeColor = color;
                        }
                        else
                        {
                            value = "";
                        }
                    }
                }
                e.Value = value;
            }
        }
        /// <summary>
        /// Setting the row count is what makes the virtual grid request cell values again.
        /// </summary>
        private void UpdateLineRowCount()
        {
            AppHelper.SetGridRowCount(this.Egv_PTLineList, AppState.PrizeService.LineList.Count);
        }
        /// <summary>
        /// Sorts in descending order of rank. Names in CXGLMNameList rank highest in their list
        /// order, then names in XYPTNameList, then the rest by login count. With two CXGLM names,
        /// their ranks are MaxValue and MaxValue-1, and the first XYPT name gets MaxValue-2.
        /// </summary>
        private void SortLoginPtsByCount(List<string> ptNames)
        {
            try
            {
                ptNames.Sort(delegate (string left, string right)
                {
                    int num = AppState.PtLoginCounts.ContainsKey(left) ? AppState.PtLoginCounts[left] : 0;
                    if (AppState.AccountData.Configuration.XYPTNameList.Contains(left))
                    {
                        num = int.MaxValue - AppState.AccountData.Configuration.XYPTNameList.IndexOf(left) - AppState.AccountData.Configuration.CXGLMNameList.Count;
                    }
                    else if (AppState.AccountData.Configuration.CXGLMNameList.Contains(left))
                    {
                        num = int.MaxValue - AppState.AccountData.Configuration.CXGLMNameList.IndexOf(left);
                    }
                    int num2 = AppState.PtLoginCounts.ContainsKey(right) ? AppState.PtLoginCounts[right] : 0;
                    if (AppState.AccountData.Configuration.XYPTNameList.Contains(right))
                    {
                        num2 = int.MaxValue - AppState.AccountData.Configuration.XYPTNameList.IndexOf(right) - AppState.AccountData.Configuration.CXGLMNameList.Count;
                    }
                    else if (AppState.AccountData.Configuration.CXGLMNameList.Contains(right))
                    {
                        num2 = int.MaxValue - AppState.AccountData.Configuration.CXGLMNameList.IndexOf(right);
                    }
                    return num2 - num;
                });
            }
            catch
            {
            }
        }
        /// <summary>
        /// Sorts the names with ExpectCountComparer over the supplied weights. Any exception from
        /// the sort is swallowed.
        /// </summary>
        private void SortLotteriesByExtendCount(List<string> pLotteryList, Dictionary<string, int> pExtendCountDic)
        {
            ExpectCountComparer comparer = new ExpectCountComparer();
            comparer.pExtendCountDic = pExtendCountDic;
            try
            {
                pLotteryList.Sort(new Comparison<string>(comparer.CompareExpectCounts));
            }
            catch
            {
            }
        }
        /// <summary>
        /// Seventeen index-aligned lists give each column's type, header, width and two flags; the
        /// indices match the switch in Egv_PlanList_CellValueNeeded. The content column, 13, is the
        /// only one with type 2, and the cast when subscribing its click requires it to be a
        /// MouseEventColumn.
        /// </summary>
        private void InitPlanGrid()
        {
            List<int> list = new List<int>();
            list.Add(1);
            list.Add(1);
            list.Add(1);
            list.Add(1);
            list.Add(1);
            list.Add(1);
            list.Add(1);
            list.Add(1);
            list.Add(1);
            list.Add(1);
            list.Add(1);
            list.Add(1);
            list.Add(1);
            list.Add(2);
            list.Add(1);
            list.Add(1);
            list.Add(1);
            List<int> list2 = list;
            List<string> list3 = new List<string>();
            list3.Add("投注时间");
            list3.Add("投注彩种");
            list3.Add("期数");
            list3.Add("方案");
            list3.Add("玩法");
            list3.Add("注数");
            list3.Add("倍数");
            list3.Add("轮次");
            list3.Add("金额");
            list3.Add("盈亏");
            list3.Add("方案盈亏");
            list3.Add("连挂");
            list3.Add("连中");
            list3.Add("内容");
            list3.Add("开奖号码");
            list3.Add("中挂");
            list3.Add("投注");
            List<string> list4 = list3;
            List<int> list5 = new List<int>();
            list5.Add(75);
            list5.Add(90);
            list5.Add(130);
            list5.Add(70);
            list5.Add(130);
            list5.Add(45);
            list5.Add(45);
            list5.Add(45);
            list5.Add(80);
            list5.Add(80);
            list5.Add(80);
            list5.Add(70);
            list5.Add(70);
            list5.Add(10);
            list5.Add(65);
            list5.Add(45);
            list5.Add(45);
            List<int> list6 = list5;
            List<bool> list7 = new List<bool>();
            list7.Add(true);
            list7.Add(true);
            list7.Add(true);
            list7.Add(true);
            list7.Add(true);
            list7.Add(true);
            list7.Add(true);
            list7.Add(true);
            list7.Add(true);
            list7.Add(true);
            list7.Add(true);
            list7.Add(true);
            list7.Add(true);
            list7.Add(true);
            list7.Add(true);
            list7.Add(true);
            list7.Add(true);
            List<bool> list8 = list7;
            List<bool> list9 = new List<bool>();
            list9.Add(true);
            list9.Add(true);
            list9.Add(true);
            list9.Add(true);
            list9.Add(true);
            list9.Add(true);
            list9.Add(true);
            list9.Add(true);
            list9.Add(true);
            list9.Add(true);
            list9.Add(true);
            list9.Add(true);
            list9.Add(true);
            list9.Add(true);
            list9.Add(true);
            list9.Add(true);
            list9.Add(true);
            List<bool> list10 = list9;
            Egv_PlanList.BuildColumns(list2, list4, list6, list8, list10, null);
            // Unlike the other two grids, this one allows several rows to be selected.
            Egv_PlanList.MultiSelect = true;
            Egv_PlanList.VirtualMode = true;
            Egv_PlanList.ScrollBars = ScrollBars.Both;
            AppHelper.ApplyGridStyle(Egv_PlanList, 11);
            Egv_PlanList.RowsDefaultCellStyle.ForeColor = AppState.PlanForeColor;
            Egv_PlanList.Columns[13].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            // Rows size to their content, so content text that spans several lines stays readable
            // in the filling column.
            Egv_PlanList.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.AllCellsExceptHeaders;
            Egv_PlanList.CellValueNeeded += new DataGridViewCellValueEventHandler(this.Egv_PlanList_CellValueNeeded);
            for (int i = 0; i < Egv_PlanList.ColumnCount; i++)
            {
                Egv_PlanList.Columns[i].SortMode = DataGridViewColumnSortMode.NotSortable;
            }
            ((MouseEventColumn)Egv_PlanList.Columns[13]).CellMouseClick += new DataGridViewCellMouseEventHandler(this.ShowPlanNumbers);
            Egv_PlanList.AllowUserToResizeColumns = true;
        }
        /// <summary>
        /// Returns false only when the share code saved in the registry maps, in
        /// CJEncryptFollowDic, to a non-empty string that contains SendUserID. In every other case,
        /// including an empty dictionary, it returns true. It reads the registry on every call and
        /// is called once per masked cell.
        /// </summary>
        private bool isPlanEncrypt()
        {
            if (AppState.AccountData.CJEncryptFollowDic?.Count() > 0)
            {
                string shareCode = AppHelper.ReadRegistryString(this.ConfigPath, "ShareCode", "");
                string text;
                if (AppState.AccountData.CJEncryptFollowDic.TryGetValue(shareCode, out text) && !string.IsNullOrEmpty(text) && text.Contains(AppState.AccountData.SendUserID))
                {
                    return false;
                }
            }
            return true;
        }
        /// <summary>
        /// Cells stay empty unless RowCount equals PlanViewList.Count, which keeps row indices
        /// valid. Any exception while filling a cell is swallowed, and the cell keeps its previous
        /// value.
        /// </summary>
        private void Egv_PlanList_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            try
            {
                if (this.Egv_PlanList.RowCount != 0)
                {
                    ConfigurationStatus.AutoBets status = this.GetOrCreateAutoBets("");
                    List<ConfigurationStatus.SCPlan> planViewList = status.PlanViewList;
                    if (planViewList.Count != 0)
                    {
                        if (this.Egv_PlanList.RowCount == planViewList.Count)
                        {
                            DataGridViewCell dataGridViewCell = this.Egv_PlanList.Rows[e.RowIndex].Cells[e.ColumnIndex];
                            ConfigurationStatus.SCPlan sCPlan = planViewList[e.RowIndex];
                            ConfigurationStatus.SCPlan sCPlan2 = status.PlanList[e.RowIndex];
                            string value = "";
                            // Placeholder rows marked IsNull render blank with no background
                            // color. Other rows get a background color looked up by their expect
                            // number.
                            if (!sCPlan.IsNull)
                            {
                                dataGridViewCell.Style.BackColor = (status.ExpectBackColorDic.ContainsKey(sCPlan.CurrentExpect) ? status.ExpectBackColorDic[sCPlan.CurrentExpect] : AppState.PlanBackColor);
                                if (e.ColumnIndex == 0)
                                {
                                    value = sCPlan.UploadTime.ToString("HH:mm:ss");
                                }
                                else if (e.ColumnIndex == 1)
                                {
                                    value = sCPlan.LotteryName;
                                }
                                else if (e.ColumnIndex == 2)
                                {
                                    value = sCPlan.CurrentExpect;
                                }
                                else if (e.ColumnIndex == 3)
                                {
                                    value = sCPlan.FNName;
                                }
                                else if (e.ColumnIndex == 4)
                                {
                                    value = sCPlan.ViewPlay;
                                }
                                else if (e.ColumnIndex == 5)
                                {
                                    // Columns 5, 6, 7 and 13 show "密" when the plan is encrypted
                                    // and the viewer is not authorised.
                                    value = (sCPlan.IsViewFNEncrypt && this.isPlanEncrypt()) ? "密" : sCPlan.ViewFNAutoNumbe;
                                }
                                else if (e.ColumnIndex == 6)
                                {
                                    value = (sCPlan.IsViewFNEncrypt && this.isPlanEncrypt()) ? "密" : sCPlan.ViewFNAutoTimes;
                                }
                                else if (e.ColumnIndex == 7)
                                {
                                    value = (sCPlan.IsViewFNEncrypt && this.isPlanEncrypt()) ? "密" : sCPlan.ViewFNBTIndex;
                                }
                                else if (e.ColumnIndex == 8)
                                {
                                    value = sCPlan.BetAmount;
                                }
                                else if (e.ColumnIndex == 9)
                                {
                                    value = sCPlan.BetGain;
                                    Color color;
                                    Color selectionForeColor;
                                    dataGridViewCell.Style.ForeColor = (color = sCPlan.FNAutoGainForeColor);
                                    selectionForeColor = (color);
                                    dataGridViewCell.Style.SelectionForeColor = color = selectionForeColor;
                                }
                                else if (e.ColumnIndex == 10)
                                {
                                    // The value is rounded to three decimals, so 12.3456 shows as
                                    // "12.346". A positive gain uses the win color, and zero or a
                                    // negative gain uses the loss color.
                                    value = decimal.Round(sCPlan.GetSingleFNGain, 3).ToString("0.000");
                                    Color color = (sCPlan.GetSingleFNGain > 0.0m) ? AppState.GetWinColor() : AppState.GetLossColor();
                                    Color selectionForeColor;
                                    dataGridViewCell.Style.ForeColor = (color);
                                    selectionForeColor = (color);
                                    dataGridViewCell.Style.SelectionForeColor = color = selectionForeColor;
                                }
                                else if (e.ColumnIndex == 11)
                                {
                                    value = sCPlan.LossStreak;
                                }
                                else if (e.ColumnIndex == 12)
                                {
                                    value = sCPlan.WinStreak;
                                }
                                else if (e.ColumnIndex == 13)
                                {
                                    // A masked plan shows "密". An unencrypted single-entry play
                                    // shows "详细请点击" and is opened by clicking. Any other plan,
                                    // including an encrypted one the viewer is authorised for,
                                    // shows its full number string.
                                    value = (sCPlan.IsViewFNEncrypt && this.isPlanEncrypt()) ? "密" : (!(AppHelper.IsSingleEntryPlay(sCPlan.ViewPlay) && !sCPlan.IsViewFNEncrypt) ? sCPlan.ViewFNNumberString : "详细请点击");
                                }
                                else if (e.ColumnIndex == 14)
                                {
                                    value = sCPlan.Code;
                                }
                                else if (e.ColumnIndex == 15)
                                {
                                    value = sCPlan.State;
                                }
                                else if (e.ColumnIndex == 16)
                                {
                                    value = sCPlan.BetsState;
                                }
                            }
                            e.Value = value;
                        }
                    }
                }
            }
            catch
            {
            }
        }
        /// <summary>
        /// Uses the same row-count check as the cell handler, then opens the numbers in a modal
        /// dialog unless the plan is masked for this viewer.
        /// </summary>
        private void ShowPlanNumbers(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (this.Egv_PlanList.RowCount != 0)
            {
                ConfigurationStatus.AutoBets planData = this.GetOrCreateAutoBets("");
                List<ConfigurationStatus.SCPlan> planViewList = planData.PlanViewList;
                if (planViewList.Count != 0 && this.Egv_PlanList.RowCount == planViewList.Count)
                {
                    ConfigurationStatus.SCPlan sCPlan = planViewList[e.RowIndex];
                    if (!sCPlan.IsViewFNEncrypt || !this.isPlanEncrypt())
                    {
                        string tagString = sCPlan.ViewFNNumberString;
                        new FrmViewValue(tagString, sCPlan.PlayInfo).ShowDialog();
                    }
                }
            }
        }
        /// <summary>
        /// When checked, the time, lottery and play columns (0, 1 and 4) are hidden.
        /// </summary>
        private void Ckb_PlanShowHide_CheckedChanged(object sender, EventArgs e)
        {
            List<int> list = new List<int>
            {
                0,
                1,
                4
            };
            foreach (int current in list)
            {
                this.Egv_PlanList.Columns[current].Visible = !this.Ckb_PlanShowHide.Checked;
            }
        }
        private void Ckb_BetsSort_CheckedChanged(object sender, EventArgs e)
        {
            this.SortPlans();
        }
        /// <summary>
        /// Refreshes the view list, then rebuilds the rows using the sort checkbox when the row
        /// count changed or when a new first expect string has not been seen before. Recording that
        /// string in SchemeValues makes the rebuild happen once per expect; otherwise only the row
        /// count is updated.
        /// </summary>
        private void SortPlans()
        {
            ConfigurationStatus.AutoBets autoBets = this.GetOrCreateAutoBets("");
            this.RefreshPlanView(autoBets);
            int count = autoBets.PlanViewList.Count;
            string getOpenDataFirstExpectString = this.GetOpenDataFirstExpectString;
            if (this.Egv_PlanList.RowCount != count || (getOpenDataFirstExpectString != "" && !this.SchemeValues.ContainsKey(getOpenDataFirstExpectString)))
            {
                AppHelper.RebuildGridRows(this.Egv_PlanList, count, this.Ckb_BetsSort.Checked);
                if (!(getOpenDataFirstExpectString != ""))
                {
                    return;
                }
                this.SchemeValues[getOpenDataFirstExpectString] = getOpenDataFirstExpectString;
                return;
            }
            else
            {
                AppHelper.SetGridRowCount(this.Egv_PlanList, count);
            }
        }
    }
}
