/*
 * Runs the streak and statistics tabs of the betting window. A refresh click copies control values
 * into an LSData or TJData object, checks the chosen scheme, disables its button and starts a
 * background thread through a shared AppState delegate. Stop buttons abort that thread and invoke
 * the matching "later" delegate on the UI thread. RunLSCalculation replays the scheme over about
 * the last 31 days of AppState.OpenDataList and turns hits and misses into per-key ExpectCount
 * runs. It then derives streak figures into lsDataViews and can mark rows through
 * ApplyBJHighlight, while the two statistics grids run in virtual mode and read their cells from
 * TjDataViews1 and TjDataViews2 on demand.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Threading;
using System.Collections.Generic;

namespace IntelligentPlanning
{
    public partial class AutoBetsWindow : Form
    {
        private void Btn_LSRefresh_Click(object sender, EventArgs e)
        {
            if (!Btn_LSRefresh.Enabled) return;
            try
            {
                // An empty scheme name means nothing is selected, so nothing is started.
                string fn = GetSelectLSFN(); if (fn == "") return;
                ShowLSPlayValue();
                // An exception here, such as a lottery name missing from LotteryIdByName, falls
                // into the empty catch below, so the button stays enabled and no thread is
                // started.
                ConfigurationStatus.LSData data = BuildLSData();
                data.SchemeInfo = ResolveScheme(fn);
                // Combination schemes are rejected before any UI change, so the tab stays usable.
                if (data.SchemeInfo.IsCombination) { AppHelper.ShowMessage("【" + fn + "】属于组合方案类型，无法计算！", true, MessageBoxIcon.Asterisk, ""); return; }
                // Marks the run as driving the form: RunLSCalculation then writes into
                // lsDataViews, may apply highlighting and invokes the UI callback when done.
                data.RefreshControl = true;
                Btn_LSRefresh.Enabled = false; Lbl_LSRefreshHint.Visible = true; Pnl_LSDataRight.Visible = true;
                // The thread handle is kept in AppState so Ckb_LSStop_Click can abort it; the
                // worker receives data as its only parameter.
                AppState.BackgroundThreads.LSThread = new System.Threading.Thread(new System.Threading.ParameterizedThreadStart(AppState.RefreshLSDataDelegate.Invoke));
                // A background thread does not keep the process alive once the window is closed.
                AppState.BackgroundThreads.LSThread.IsBackground = true; AppState.BackgroundThreads.LSThread.Start(data);
            }
            catch { }
        }

        /// <summary>
        /// Copies the streak tab's controls into a new LSData so the worker thread reads the
        /// snapshot instead of the controls. The statistics refresh uses it as well.
        /// </summary>
        private ConfigurationStatus.LSData BuildLSData()
        {
            ConfigurationStatus.LSData ls = new ConfigurationStatus.LSData();
            ls.LotteryName = Lbl_LSLotteryValue.Text;
            // The indexer throws KeyNotFoundException when the label text is not a known lottery
            // name, and the callers catch it.
            ls.LotteryID = AppState.LotteryIdByName[ls.LotteryName];
            ls.IsBJ = Ckb_LSBJ.Checked;
            // Only the date part is kept, and RunLSCalculation uses it as the last day of the
            // replay window.
            ls.Date = Dtp_LSDataRange.Value.Date;
            ls.LSBJTypeIndex = Cbb_LSBJType.SelectedIndex;
            ls.BJExpectSelect = Rdb_LSBJExpect.Checked;
            ls.BJExpectValue = Convert.ToInt32(Nm_LSBJExpect.Value);
            return ls;
        }

        private void Ckb_LSStop_Click(object sender, EventArgs e)
        {
            Thread thread = AppState.BackgroundThreads.LSThread;
            // Aborting raises ThreadAbortException in the worker, and the runtime re-throws it at
            // the end of any catch block, so the worker never reaches its own callback. The UI is
            // restored here instead.
            if (thread.ThreadState != ThreadState.Stopped)
            {
                thread.Abort();
                // Invoke runs the callback on the UI thread and waits for it to finish.
                this.Invoke(AppState.RefreshLSDataLaterDelegate);
            }
        }

        /// <summary>
        /// 每期路时数据刷新
        /// </summary>
        private void RunLSCalculation(object state)
        {
            // state is the LSData passed to Thread.Start.
            ConfigurationStatus.LSData Data = state as ConfigurationStatus.LSData;
            try
            {
                // A missing scheme ends the method here, before any data is read.
                DateTime today = Data.Date; ConfigurationStatus.Scheme SchemeInfo = Data.SchemeInfo; if (SchemeInfo == null) return;
                // Draws inside the 31-day window, newest first, as GetRecentOpenData returns them.
                List<ConfigurationStatus.OpenData> ODList = GetRecentOpenData(today);
                // For each key, a list of ExpectCount entries in time order. A hit is stored with
                // count 0, and a run of misses is kept as one entry that holds the run's length.
                Dictionary<string, List<ConfigurationStatus.ExpectCount>> expectCountDic = new Dictionary<string, List<ConfigurationStatus.ExpectCount>>();
                // Current count of consecutive misses per key, cleared at each change of day.
                Dictionary<string, int> WrongDic = new Dictionary<string, int>();
                ConfigurationStatus.BetsScheme records = new ConfigurationStatus.BetsScheme();
                ConfigurationStatus.AutoBets autoBets = new ConfigurationStatus.AutoBets();
                records.SchemeInfo = SchemeInfo;
                // When the scheme's count check fails, nothing is computed and the view list keeps
                // its old contents; the error is written into autoBets.ErrorState.
                if (records.SchemeInfo.FNInfo.CheckCount(records, ref autoBets.ErrorState))
                {
                    int ODListIndex = ODList.Count;
                    int OADListDataCount = AppState.OpenDataList.Count - SchemeInfo.FNInfo.DataString.Length - 1;
                    // Caps the number of replayed draws at the stored count minus
                    // DataString.Length minus one. With 1000 stored draws and a DataString of
                    // length 5, at most 994 draws are replayed.
                    if (ODListIndex > OADListDataCount) ODListIndex = OADListDataCount;
                    Dictionary<string, ConfigurationStatus.BetsCode> FNACDic1 = new Dictionary<string, ConfigurationStatus.BetsCode>();
                    string yesterday = "";
                    // Walks from the oldest draw to the newest. The extra pass with i1 = -1
                    // computes the codes for the next period, which has not been drawn yet.
                    for (int i1 = ODListIndex - 1; i1 >= -1; i1--)
                    {
                        int OLindex1 = i1;
                        ConfigurationStatus.OpenData od1 = null;
                        if (OLindex1 != -1)
                        {
                            od1 = ODList[i1];
                            // Maps the draw back to its position in the full OpenDataList, where
                            // index + 1 is the draw before it.
                            OLindex1 = this.GetOpenDataIndexByExpect(od1.Expect, null);
                            // A draw with no earlier draw after it in the list cannot be
                            // predicted, so it is skipped.
                            if (OLindex1 + 1 >= AppState.OpenDataList.Count) { continue; }
                            string day1 = od1.Time.ToShortDateString();
                            // At a day boundary the miss counters, round indexes and ZuKey state
                            // restart, so no streak carries over from one day into the next.
                            if (yesterday != "" && yesterday != day1) { WrongDic.Clear(); records.FNBTIndexDic.Clear(); records.ZuKeyDic.Clear(); }
                            yesterday = day1;
                        }
                        // Codes predicted for this draw from the history that starts at the
                        // preceding draw. On the final pass OLindex1 + 1 is 0, so the prediction
                        // uses the newest draw and targets the upcoming one.
                        Dictionary<string, ConfigurationStatus.BetsCode> FNACDic2 = SchemeInfo.FNInfo.CountNumber(records, AppState.OpenDataList, OLindex1 + 1);
                        if (!records.SchemeInfo.FNInfo.IsBetsZJ)
                        {
                            // Filtering is skipped when IsBetsZJ is set.
                            this.FilterCodeLists(ref FNACDic2, records.SchemeInfo.FNInfo);
                        }
                        ConfigurationStatus.FNBase.AddFNBTIndex(FNACDic2, records.FNBTIndexDic);
                        // The upcoming period's codes are kept in FNACDic1 for the bet value. They
                        // are not verified, since that draw has no result yet.
                        if (OLindex1 == -1) { FNACDic1 = FNACDic2; continue; }
                        if (FNACDic2.Count == 0) continue;
                        List<string> l_CodeValue = od1.CodeList; string expect = od1.Expect;
                        foreach (string fnb_zuKey in FNACDic2.Keys)
                        {
                            if (!WrongDic.ContainsKey(fnb_zuKey)) WrongDic[fnb_zuKey] = 0;
                            ConfigurationStatus.BetsCode bc = FNACDic2[fnb_zuKey];
                            ConfigurationStatus.FBType fBType = records.FBInfo;
                            List<List<int>> playTypeCodeList = AppHelper.GetCodeGroups(records.PlayType, records.PlayName, records.RXWZ, bc.CodeList);
                            string verifyText = "";
                            // Compares the predicted codes with the drawn numbers; result_0 can
                            // carry the cancel marker tested below.
                            int VerifiCode = AppHelper.VerificationCode(records.Play, playTypeCodeList, l_CodeValue, bc.CodeList, ref verifyText, out string result_0);
                            // A cancelled bet changes neither the miss counter nor the round
                            // index, but an ExpectCount with the unchanged count is still added
                            // below.
                            if ("撤".Equals(result_0)) { bc.IsCancel = true; }
                            else
                            {
                                bc.IsWin = AppHelper.IsWinningPlay(VerifiCode, records.Play, SchemeInfo.FNInfo.RXZJList);
                                if (bc.IsWin)
                                {
                                    WrongDic[fnb_zuKey] = 0;
                                    // BZFB restarts the round index at 0 on a hit, while ZFB
                                    // advances it. Starting from 0 under BZFB, the sequence miss,
                                    // miss, hit gives the indexes 1, 2, 0.
                                    switch (fBType)
                                    {
                                        case ConfigurationStatus.FBType.BZFB: records.FNBTIndexDic[fnb_zuKey] = 0; break;
                                        case ConfigurationStatus.FBType.ZFB: records.FNBTIndexDic[fnb_zuKey]++; break;
                                    }
                                }
                                else
                                {
                                    WrongDic[fnb_zuKey]++;
                                    if (expectCountDic.ContainsKey(fnb_zuKey))
                                    {
                                        List<ConfigurationStatus.ExpectCount> eyct = expectCountDic[fnb_zuKey];
                                        ConfigurationStatus.ExpectCount last = eyct[eyct.Count - 1];
                                        // Collapses a miss run: if the last entry is itself a
                                        // miss of the same day, it is removed so that the entry
                                        // added below replaces it with the longer count; a run
                                        // a new day restarts keeps its entry. The sequence hit,
                                        // miss, miss, hit, miss leaves the counts 0, 2, 0, 1.
                                        if (last.Count != 0 && last.Data == yesterday) eyct.RemoveAt(eyct.Count - 1);
                                    }
                                    // On a miss the roles swap: BZFB advances the index and ZFB
                                    // restarts it at 0.
                                    switch (fBType)
                                    {
                                        case ConfigurationStatus.FBType.BZFB: records.FNBTIndexDic[fnb_zuKey]++; break;
                                        case ConfigurationStatus.FBType.ZFB: records.FNBTIndexDic[fnb_zuKey] = 0; break;
                                    }
                                }
                                if (!bc.IsCancel) SchemeInfo.FNInfo.CountZuKeyList(fnb_zuKey, records, bc.IsWin);
                            }
                            // Records the count after this draw, tagged with the day string that
                            // GetConsecutiveExpect later parses.
                            ConfigurationStatus.ExpectCount ec = new ConfigurationStatus.ExpectCount(expect, WrongDic[fnb_zuKey], yesterday);
                            if (!expectCountDic.ContainsKey(fnb_zuKey)) expectCountDic[fnb_zuKey] = new List<ConfigurationStatus.ExpectCount>() { ec };
                            else expectCountDic[fnb_zuKey].Add(ec);
                        }
                    }
                    // lsDataViews is filled only by an interactive refresh. Otherwise the results
                    // go to the caller's ViewList, and the tab's data stays untouched.
                    List<ConfigurationStatus.LSDataView> viewDataList = Data.RefreshControl ? lsDataViews : Data.ViewList;
                    viewDataList.Clear();
                    // Only key "0" is summarised, into the single view row.
                    string lsKey = "0";
                    ConfigurationStatus.LSDataView viewData = new ConfigurationStatus.LSDataView();
                    viewData.ZuKey = lsKey;
                    if (FNACDic1.ContainsKey(lsKey))
                    {
                        ConfigurationStatus.BetsCode bCode = FNACDic1[lsKey];
                        // Bet value of the codes prepared for the upcoming draw.
                        viewData.Value = AppHelper.GetBetsValue(bCode.CodeList, SchemeInfo.FNInfo.Play);
                    }
                    if (expectCountDic.ContainsKey(lsKey))
                    {
                        List<ConfigurationStatus.ExpectCount> ecList = expectCountDic[lsKey];
                        // Reads backwards from the newest entry. A trailing miss entry gives LG,
                        // the current miss run, and trailing hit entries are counted into LZ, the
                        // current hit run. The counts 0, 2, 0, 1 give LG 1, and the counts 0, 2,
                        // 0, 0 give LZ 2.
                        int lz = 0, lg = 0;
                        for (int i1 = ecList.Count - 1; i1 >= 0; i1--)
                        {
                            ConfigurationStatus.ExpectCount ec = ecList[i1]; int wCount = ec.Count;
                            if (lz == 0 && lg == 0) { if (wCount != 0) { lg = wCount; break; } else lz = 1; }
                            else if (lz != 0) { if (wCount != 0) break; else lz++; }
                        }
                        // Exactly one of LZExpect and LGExpect is set; the other keeps its
                        // default.
                        if (lz != 0) viewData.LZExpect = lz.ToString(); else if (lg != 0) viewData.LGExpect = lg.ToString();
                        // Finds the newest hit and reports the miss run just before it, plus one.
                        // The counts 0, 2, 0, 1 give PerExpect 3; a hit with nothing before it
                        // gives none.
                        for (int i1 = ecList.Count - 1; i1 >= 0; i1--)
                        {
                            ConfigurationStatus.ExpectCount ec = ecList[i1];
                            if (ec.Count != 0) continue;
                            if (i1 > 0) viewData.PerExpect = (ecList[i1 - 1].Count + 1).ToString(); break;
                        }
                        // LX is the length of the hit run just before the newest miss entry. The
                        // counts 0, 2, 0, 1 give 1, and the counts 0, 0, 3 give 2.
                        int lx = 0;
                        for (int i1 = ecList.Count - 1; i1 >= 0; i1--)
                        {
                            ConfigurationStatus.ExpectCount ec = ecList[i1];
                            if (ec.Count == 0) continue;
                            for (int i2 = i1 - 1; i2 >= 0; i2--)
                            {
                                ConfigurationStatus.ExpectCount ec2 = ecList[i2];
                                if (ec2.Count != 0) break;
                                lx++;
                            }
                            break;
                        }
                        viewData.LXExpect = lx.ToString();
                        // Largest miss count today, yesterday, and over the eight days before
                        // today.
                        viewData.TodayExpect = this.GetConsecutiveExpect(ecList, today, 0);
                        viewData.YesterdayExpect = this.GetConsecutiveExpect(ecList, today, 1);
                        viewData.WeekExpect = this.GetConsecutiveExpect(ecList, today, 8);
                    }
                    // The row is added even when the key has no entries, so the grid always gets
                    // one row carrying whatever fields were set.
                    viewDataList.Add(viewData);
                    if (Data.RefreshControl && Data.IsBJ)
                    {
                        // Highlighting is applied only to the form's own list, and only when it is
                        // switched on.
                        this.ApplyBJHighlight(Data);
                    }
                }
            }
            catch (Exception e) { ErrorLogger.LogException(e, ""); }
            // Exceptions are logged by the catch above, and this UI callback then runs for
            // interactive refreshes and restores the tab.
            if (Data.RefreshControl)
            {
                this.Invoke(AppState.RefreshLSDataLaterDelegate);
            }
        }

        /// <summary>
        /// Returns the streak tab to idle: resizes the grid, re-enables refresh and hides the
        /// progress hint and panel.
        /// </summary>
        private void ResetLSRefresh()
        {
            this.ResizeLSDataGrid();
            Btn_LSRefresh.Enabled = true;
            Lbl_LSRefreshHint.Visible = false;
            Pnl_LSDataRight.Visible = false;
        }

        /// <summary>
        /// Returns the draws dated from 31 days before endDate through endDate, counting whole
        /// days. Newer draws are skipped, and the first draw older than the window ends the loop,
        /// so the method relies on OpenDataList running from newest to oldest.
        /// </summary>
        private List<ConfigurationStatus.OpenData> GetRecentOpenData(DateTime endDate)
        {
            List<ConfigurationStatus.OpenData> odList = new List<ConfigurationStatus.OpenData>();
            DateTime startDate = endDate.AddDays(-31).Date;
            DateTime endDate2 = endDate.Date;
            for (int i1 = 0; i1 < AppState.OpenDataList.Count; i1++)
            {
                ConfigurationStatus.OpenData od = AppState.OpenDataList[i1];
                DateTime tempTime = od.Time.Date;
                if (tempTime >= startDate && tempTime <= endDate2) odList.Add(od);
                else if (tempTime < startDate) { break; }
            }
            return odList;
        }

        /// <summary>
        /// Returns, as text, the largest count among the entries inside a window of days, or ""
        /// when no entry falls inside. A dayCount of 0 covers today only, 1 covers yesterday only,
        /// and 8 covers the eight days from today minus 8 through yesterday.
        /// </summary>
        private string GetConsecutiveExpect(List<ConfigurationStatus.ExpectCount> pExpectList, DateTime today, int dayCount)
        {
            string result = "";
            DateTime startDate = today.AddDays(dayCount * (-1)).Date;
            DateTime endDate = today.Date;
            if (dayCount != 0) endDate = endDate.AddDays(-1);
            int maxLC = -1;
            List<int> dataList = new List<int>();
            for (int i1 = pExpectList.Count - 1; i1 >= 0; i1--)
            {
                ConfigurationStatus.ExpectCount ec = pExpectList[i1];
                // Data holds the ToShortDateString day set by RunLSCalculation and is parsed back
                // with the current culture.
                string date = ec.Data; DateTime theTime = Convert.ToDateTime(date);
                // Entries are read newest first, so the first one older than the window ends the
                // scan.
                if (theTime >= startDate && theTime <= endDate)
                {
                    int lc = ec.Count; if (lc > maxLC) maxLC = lc;
                    dataList.Add(lc);
                }
                else if (theTime < startDate) break;
            }
            dataList.Sort(); dataList.Reverse();
            if (maxLC != -1) result = maxLC.ToString();
            return result;
        }

        /// <summary>
        /// Sets IsBJ on every row of lsDataViews. Type indexes 0 to 2 mark a row when its LGExpect
        /// reaches one less than that row's own today, yesterday or weekly maximum. Indexes 4 and 5
        /// mark the rows holding the single largest LG or LZ value, and a chosen fixed count
        /// overrides the type.
        /// </summary>
        private void ApplyBJHighlight(ConfigurationStatus.LSData lsData)
        {
            int index = lsData.LSBJTypeIndex;
            int value = -1;
            // With a fixed count of 5, a row is marked when its LGExpect number is 4 or more.
            if (lsData.BJExpectSelect) { value = lsData.BJExpectValue; }
            else if (index >= 4)
            {
                List<int> theValList = new List<int>();
                foreach (ConfigurationStatus.LSDataView vd in lsDataViews)
                {
                    switch (index)
                    {
                        case (4): theValList.Add(ConfigurationStatus.LSDataView.GetNum(vd.LGExpect)); break;
                        case (5): theValList.Add(ConfigurationStatus.LSDataView.GetNum(vd.LZExpect)); break;
                    }
                }
                theValList.Sort(); theValList.Reverse();
                // When the two largest values tie, the method returns and the previous IsBJ flags
                // remain.
                if (theValList.Count > 1 && theValList[0] == theValList[1]) return;
                value = theValList[0];
            }
            foreach (ConfigurationStatus.LSDataView vd in lsDataViews)
            {
                int value_1 = value;
                // With no shared threshold, each row is compared against its own today, yesterday
                // or week figure; any other index leaves the threshold at -1.
                if (value_1 == -1)
                {
                    switch (index)
                    {
                        case (0): value_1 = ConfigurationStatus.LSDataView.GetNum(vd.TodayExpect); break;
                        case (1): value_1 = ConfigurationStatus.LSDataView.GetNum(vd.YesterdayExpect); break;
                        case (2): value_1 = ConfigurationStatus.LSDataView.GetNum(vd.WeekExpect); break;
                    }
                    int lgnum = ConfigurationStatus.LSDataView.GetNum(vd.LGExpect);
                    vd.IsBJ = vd.LGExpect != "" && !(lgnum < value_1 - 1);
                }
                else
                {
                    int lgnum, lznum;
                    if (lsData.BJExpectSelect)
                    {
                        lgnum = ConfigurationStatus.LSDataView.GetNum(vd.LGExpect);
                        vd.IsBJ = vd.LGExpect != "" && !(lgnum < value_1 - 1);
                        // A fixed count takes precedence over the type index.
                        continue;
                    }
                    switch (index)
                    {
                        case (4): lgnum = ConfigurationStatus.LSDataView.GetNum(vd.LGExpect); vd.IsBJ = vd.LGExpect != "" && lgnum == value_1; break;
                        case (5): lznum = ConfigurationStatus.LSDataView.GetNum(vd.LZExpect); vd.IsBJ = vd.LZExpect != "" && lznum == value_1; break;
                    }
                }
            }
        }

        /// <summary>
        /// Sets up the per-day statistics grid. In virtual mode every value comes from TjDataViews1
        /// through CellValueNeeded.
        /// </summary>
        private void InitTJDataList1()
        {
            // Every list passed to InitColumns holds one entry per column, eleven here.
            List<int> columnMode = new List<int>() { 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1 };
            List<string> headText1 = new List<string>() { "日期", "当天总投注次数", "当天中次数", "当天不中次数", "当天最多盈利金额", "当天最多亏损金额 ", "当天总投注额", "当天最终输赢金额", "当天最多连错次数", "当天总炸次数", "炸人凶手" };
            List<int> columnWidth = new List<int>() { 90, 10, 10, 10, 10, 10, 10, 10, 10, 10, 10 };
            List<bool> columnReadOnly = new List<bool>() { true, true, true, true, true, true, true, true, true, true, true };
            List<bool> columnVisible = new List<bool>() { true, true, true, true, true, true, true, true, true, true, true };
            Egv_TJDataList1.InitColumns(columnMode, headText1, columnWidth, columnReadOnly, columnVisible, null);
            Egv_TJDataList1.MultiSelect = false; Egv_TJDataList1.VirtualMode = true; AppHelper.ApplyGridStyle(Egv_TJDataList1, 9);
            // The last column takes the remaining width and is left-aligned.
            Egv_TJDataList1.Columns[Egv_TJDataList1.Columns.Count - 1].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            Egv_TJDataList1.Columns[Egv_TJDataList1.Columns.Count - 1].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            Egv_TJDataList1.CellValueNeeded += new DataGridViewCellValueEventHandler(Egv_TJDataList1_CellValueNeeded);
            // Sorting is turned off because rows are read from TjDataViews1 by position, and a
            // sort in the grid would not reorder that list.
            for (int i1 = 0; i1 < Egv_TJDataList1.ColumnCount; i1++) Egv_TJDataList1.Columns[i1].SortMode = DataGridViewColumnSortMode.NotSortable;
            Egv_TJDataList1.AutoResizeColumns();
        }

        private void Egv_TJDataList1_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            try
            {
                // Returns early when there is no data, since the row index must fall inside
                // TjDataViews1.
                if (Egv_TJDataList1.RowCount == 0 || TjDataViews1.Count == 0) return;
                DataGridViewCell cell = Egv_TJDataList1.Rows[e.RowIndex].Cells[e.ColumnIndex];
                ConfigurationStatus.TJDataView1 tjdv1 = TjDataViews1[e.RowIndex];
                // An unmatched column index keeps this empty text.
                string text = "";
                if (e.ColumnIndex == 0) { text = tjdv1.Date; }
                else if (e.ColumnIndex == 1) { text = tjdv1.BetsCount.ToString(); }
                else if (e.ColumnIndex == 2) { text = tjdv1.YesCount.ToString(); }
                else if (e.ColumnIndex == 3) { text = tjdv1.NoCount.ToString(); }
                else if (e.ColumnIndex == 4) { text = AppHelper.FormatMoney(tjdv1.MaxYL, true); }
                else if (e.ColumnIndex == 5) { text = AppHelper.FormatMoney(tjdv1.MaxKS, true); }
                else if (e.ColumnIndex == 6) { text = AppHelper.FormatMoney(tjdv1.XZMoney, true); }
                else if (e.ColumnIndex == 7) { text = AppHelper.FormatMoney(tjdv1.Gain, true); cell.Style.ForeColor = cell.Style.SelectionForeColor = Convert.ToDouble(text) > 0 ? AppState.GetWinColor() : AppState.GetLossColor(); }
                else if (e.ColumnIndex == 8) { text = tjdv1.MaxLC.ToString(); }
                else if (e.ColumnIndex == 9) { text = tjdv1.ZRCount.ToString(); }
                else if (e.ColumnIndex == 10) { text = tjdv1.ZRValue; }
                e.Value = text;
            }
            catch { }
        }

        /// <summary>
        /// Builds the per-draw grid from three header groups: 8 draw columns, 7 bet columns and 3
        /// gain columns, 18 in all, which ColWidthN must match.
        /// </summary>
        private void InitTJDataList2()
        {
            int ColWidthN = 18;
            List<int> columnMode = new List<int>();
            List<string> headText1 = new List<string>() { "日期", "时间", "期号", "万", "千", "百", "十", "个" };
            List<string> headText2 = new List<string>() { "注数", "倍数", "轮次", "金额", "内容", "中挂", "错误" };
            List<string> headText3 = new List<string>() { "当期盈亏", "当日盈亏", "累计盈亏" };
            List<int> columnWidth1 = new List<int>() { 80, 50, 90, 30, 30, 30, 30, 30 };
            List<int> columnWidth2 = new List<int>() { 50, 50, 50, 50, 50, 50, 50 };
            List<int> columnWidth3 = new List<int>() { 70, 70, 70 };
            List<bool> columnReadOnly = new List<bool>();
            List<bool> columnVisible = new List<bool>();
            for (int i1 = 0; i1 < ColWidthN; i1++)
            {
                // One mode, read-only flag and visibility flag per column.
                columnMode.Add(1); columnReadOnly.Add(true); columnVisible.Add(true);
            }
            // The order of concatenation fixes the column indexes the cell handler relies on: 3 to
            // 7 hold digits, 8 to 14 plan fields and 15 to 17 gains.
            headText1 = AppHelper.ConcatLists<string>(headText1, headText2);
            headText1 = AppHelper.ConcatLists<string>(headText1, headText3);
            columnWidth1 = AppHelper.ConcatLists<int>(columnWidth1, columnWidth2);
            columnWidth1 = AppHelper.ConcatLists<int>(columnWidth1, columnWidth3);
            Egv_TJDataList2.InitColumns(columnMode, headText1, columnWidth1, columnReadOnly, columnVisible, null);
            Egv_TJDataList2.SelectionMode = DataGridViewSelectionMode.CellSelect;
            // MultiSelect lets Ckb_TJFindXS_Click select a block of cells.
            Egv_TJDataList2.MultiSelect = true; Egv_TJDataList2.VirtualMode = true; AppHelper.ApplyGridStyle(Egv_TJDataList2, 9);
            // Wrapping lets text that contains line breaks show in full.
            Egv_TJDataList2.RowTemplate.DefaultCellStyle.WrapMode = DataGridViewTriState.True;
            Egv_TJDataList2.CellValueNeeded += new DataGridViewCellValueEventHandler(Egv_TJDataList2_CellValueNeeded);
            for (int i1 = 0; i1 < Egv_TJDataList2.ColumnCount; i1++) Egv_TJDataList2.Columns[i1].SortMode = DataGridViewColumnSortMode.NotSortable;
            // Column 12 holds the scheme numbers and takes the leftover width.
            Egv_TJDataList2.Columns[12].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
        }

        /// <summary>
        /// Supplies one cell of the per-draw grid from the TJDataView2 at the row index. Any
        /// exception leaves the cell blank.
        /// </summary>
        private void Egv_TJDataList2_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            try
            {
                if (Egv_TJDataList2.RowCount == 0 || TjDataViews2.Count == 0) return;
                DataGridViewCell cell = Egv_TJDataList2.Rows[e.RowIndex].Cells[e.ColumnIndex];
                ConfigurationStatus.TJDataView2 tjdv2 = TjDataViews2[e.RowIndex];
                string text = "";
                if (e.ColumnIndex == 0) { text = tjdv2.Date; }
                else if (e.ColumnIndex == 1) { text = tjdv2.Time; }
                else if (e.ColumnIndex == 2) { text = tjdv2.Expect; }
                else if (e.ColumnIndex >= 3 && e.ColumnIndex < 8)  //万千百十个
                {
                    // Columns 3 to 7 map to CodeList[0] to CodeList[4]. A shorter list throws, and
                    // the catch leaves the cell empty.
                    text = tjdv2.CodeList[e.ColumnIndex - 3];
                }
                else if (e.ColumnIndex >= 15 && e.ColumnIndex <= 17)
                {
                    // The gain is chosen by the header text, not by the column index.
                    string tempValue = Egv_TJDataList2.Columns[e.ColumnIndex].HeaderText;
                    if(tempValue.Contains("当期")) text=AppHelper.FormatMoney(tjdv2.Gain1, true);
                    else if(tempValue.Contains("当日")) text=AppHelper.FormatMoney(tjdv2.Gain2, true);
                    else if(tempValue.Contains("累计")) text=AppHelper.FormatMoney(tjdv2.Gain3, true);
                    // Positive gains are shown in the win colour; zero and negative gains in the
                    // loss colour.
                    cell.Style.ForeColor = cell.Style.SelectionForeColor = Convert.ToDouble(text) > 0 ? AppState.GetWinColor() : AppState.GetLossColor();
                }
                else
                {
                    // Plan columns read the entry under key "0", the same key the streak replay
                    // summarises; without that entry they stay blank.
                    if (tjdv2.ValueDic.ContainsKey("0"))
                    {
                        ConfigurationStatus.SCPlan plan = tjdv2.ValueDic["0"];
                        if (e.ColumnIndex == 8) text = plan.ViewFNAutoNumbe;
                        else if (e.ColumnIndex == 9) text = plan.ViewFNAutoTimes;
                        else if (e.ColumnIndex == 10) text = plan.ViewFNBTIndex;
                        else if (e.ColumnIndex == 11) text = plan.BetAmount;
                        else if (e.ColumnIndex == 12)
                        {
                            ConfigurationStatus.Scheme scheme = ResolveScheme(plan.FNName);
                            // For schemes marked IsViewFNEncrypt the numbers are replaced by a
                            // fixed label.
                            if (scheme.IsViewFNEncrypt) text = "【密】"; else text = plan.ViewFNNumberString;
                        }
                        else if (e.ColumnIndex == 13) { text = plan.WinState; }
                        else if (e.ColumnIndex == 14)
                        {
                            text = plan.TJBZCountString;
                            // The text colour equals the grid background, so the error text is
                            // hidden and only the alert background shows that there is any.
                            cell.Style.ForeColor = AppState.GridBackColor;
                            cell.Style.BackColor = text.Replace("\r\n", "") == "" ? AppState.GridBackColor : AppState.AlertColor;
                        }
                        // All plan columns except the error column are coloured by the result, and
                        // cancelled bets are shown in gray instead.
                        if (e.ColumnIndex != 14)
                        {
                            cell.Style.ForeColor = cell.Style.SelectionForeColor = plan.IsWin ? AppState.GetWinColor() : AppState.GetLossColor();
                            if (plan.IsCancel) { cell.Style.ForeColor = Color.Gray; cell.Style.SelectionForeColor = Color.Gray; }
                        }
                    }
                    else if (e.ColumnIndex == 14) { cell.Style.BackColor = AppState.GridBackColor; }
                }
                e.Value = text;
            }
            catch { }
        }

        /// <summary>
        /// Returns the per-day entry for the first selected row, or null when there are no rows or
        /// no selection.
        /// </summary>
        private ConfigurationStatus.TJDataView1 GetSelectedTJRow()
        {
            ConfigurationStatus.TJDataView1 tjdata = null;
            if (Egv_TJDataList1.Rows.Count != 0 && Egv_TJDataList1.SelectedRows.Count != 0)
            {
                int Index = Egv_TJDataList1.SelectedRows[0].Index;
                tjdata = TjDataViews1[Index];
            }
            return tjdata;
        }
        //UI---------------------------------------------------------------------冰封统计---------------------------------------------------------------------

        private void LoadTJFNList() => AppHelper.BindComboBox(Cbb_TJFN, AppState.TJFNList);

        /// <summary>
        /// Reacts only once IsReady is set, and not to an empty choice.
        /// </summary>
        private void Cbb_TJFN_SelectedIndexChanged(object sender, EventArgs e) { if (IsReady && GetSelectTJFN() != "") ShowTJPlay(); }

        /// <summary>
        /// Shows the play type of the chosen scheme and reloads the prize for it.
        /// </summary>
        private void ShowTJPlay()
        {
            string fn = GetSelectTJFN();
            ConfigurationStatus.Scheme Scheme = ResolveScheme(fn);
            Lbl_TJPlayValue.Text = Scheme.FNInfo.ViewPlay; Lbl_TJPlayValue.Visible = true;
            LoadTJPrize();
        }

        /// <summary>
        /// Changing the number reruns the search with the new value.
        /// </summary>
        private void Nm_TJFindXS_ValueChanged(object sender, EventArgs e) => Ckb_TJFindXS_Click(null, null);

        /// <summary>
        /// Finds the selected day's ZRDic entry for the number in Nm_TJFindXS and selects the
        /// matching per-draw rows in the plan columns. The entry is a '|'-separated string whose
        /// third field is a start-end row range with the end excluded, so "3-6" selects rows 3, 4
        /// and 5. The first of those rows and column 8 are then scrolled into view.
        /// </summary>
        private void Ckb_TJFindXS_Click(object sender, EventArgs e)
        {
            ConfigurationStatus.TJDataView1 tjdata = GetSelectedTJRow();
            if (tjdata == null) return;
            // Clears the earlier selection so only the new block stays selected.
            Egv_TJDataList2.ClearSelection();
            string xsSt = Nm_TJFindXS.Value.ToString();
            if (!tjdata.ZRDic.ContainsKey(xsSt))
            {
                AppHelper.ShowMessage("没有找到符合的凶手！", true, MessageBoxIcon.Asterisk, "");
                return;
            }
            string fnName = tjdata.ZRDic[xsSt].Split('|')[0];
            List<int> index = AppHelper.SplitToIntList(tjdata.ZRDic[xsSt].Split('|')[2], "-");
            List<int> indexs = new List<int>() { 8, 9, 10, 11, 12, 13, 14 };
            for (int i1 = index[0]; i1 < index[1]; i1++)
            {
                foreach (int colIndex in indexs) { Egv_TJDataList2.Rows[i1].Cells[colIndex].Selected = true; }
            }
            Egv_TJDataList2.FirstDisplayedScrollingRowIndex = index[0];
            Egv_TJDataList2.FirstDisplayedScrollingColumnIndex = indexs[0];
        }

        private void Cbb_TJPrize_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Index 0 takes the prize from the prize service, so the box is read-only; with other
            // choices the user types the prize.
            Txt_TJPrize.ReadOnly = this.Cbb_TJPrize.SelectedIndex == 0;
            if (IsReady) LoadTJPrize();
        }

        /// <summary>
        /// Fills the prize box only in automatic mode while PrizeService reports a logged-in state;
        /// otherwise the box keeps its text. Errors are ignored.
        /// </summary>
        private void LoadTJPrize()
        {
            try
            {
                int tpindex = this.Cbb_TJPrize.SelectedIndex;
                string fn = this.GetSelectTJFN(); if (fn == "") return;
                if (tpindex == 0 && AppState.PrizeService.PTLoginStatus)
                {
                    ConfigurationStatus.Scheme Scheme = this.ResolveScheme(fn);
                    string prizeStr = AppState.PrizeService.GetPrize(AppState.ConfigurationState.Lottery.Type, Scheme.FNInfo.Play);
                    Txt_TJPrize.Text = prizeStr;
                }
            }
            catch { }
        }

        private void Btn_TJRefresh_Click(object sender, EventArgs e)
        {
            if (!Btn_TJRefresh.Enabled) return;
            try
            {
                string ln = Lbl_TJLotteryValue.Text;
                string lid = AppState.LotteryIdByName[ln];
                string fn = this.GetSelectTJFN(); if (fn == "") { AppHelper.ShowMessage("请选择一个方案进行统计！", true, MessageBoxIcon.Asterisk, ""); return; }
                // Refreshes the play label and the prize box before the prize is read.
                this.ShowTJPlay();
                ConfigurationStatus.TJData data = new ConfigurationStatus.TJData();
                data.LotteryName = ln; data.LotteryID = lid; data.FNName = fn;
                if (this.Txt_TJPrize.Text == "") { AppHelper.ShowMessage("请输入一个奖金！", true, MessageBoxIcon.Asterisk, ""); Txt_TJPrize.Focus(); return; }
                ConfigurationStatus.Scheme Scheme = this.ResolveScheme(fn);
                if (Scheme.IsCombination) { AppHelper.ShowMessage("【" + fn + "】属于组合方案类型，无法统计！", true, MessageBoxIcon.Asterisk, ""); return; }
                data.Prize = Convert.ToDouble(Txt_TJPrize.Text);
                data.IsReset = Ckb_TJReset.Checked;
                data.StartDate = Dtp_TJDataRange1.Value.Date;
                data.EndDate = Dtp_TJDataRange2.Value.Date;
                data.StartTime = Dtp_TJTimeRange1.Value.ToShortTimeString();
                data.EndTime = Dtp_TJTimeRange2.Value.ToShortTimeString();
                data.TimeSelect = Ckb_TJTimeRange.Checked;
                data.LSInfo = BuildLSData();
                // With RefreshControl false, a streak calculation run for statistics writes into
                // its own ViewList and neither touches lsDataViews nor invokes the streak tab's
                // callback.
                var temp = this.BuildLSData(); temp.RefreshControl = false; data.LSInfo = temp;
                Btn_TJRefresh.Enabled = false;
                Pnl_TJRight3.Visible = true;
                // The thread is kept in AppState so Ckb_TJStop_Click can abort it, and as a
                // background thread it does not keep the process alive.
                AppState.BackgroundThreads.TJThread = new System.Threading.Thread(new System.Threading.ParameterizedThreadStart(AppState.RefreshTJDataDelegate.Invoke));
                AppState.BackgroundThreads.TJThread.IsBackground = true; AppState.BackgroundThreads.TJThread.Start(data);
            }
            catch { }
        }

        private void Ckb_TJStop_Click(object sender, EventArgs e)
        {
            Thread thread = AppState.BackgroundThreads.TJThread;
            // As in Ckb_LSStop_Click, the aborted worker cannot reach its own callback, so the
            // statistics tab is restored from here.
            if (thread.ThreadState != ThreadState.Stopped)
            {
                thread.Abort();
                this.Invoke(AppState.RefreshTJDataLaterDelegate);
            }
        }
        //UI---------------------------------------------------------------------Other---------------------------------------------------------------------
        private void Ckb_DownMore_Click(object sender, EventArgs e)
        {
            // On confirmation, sets the shared DownloadMore flag and disables both download
            // buttons; nothing here enables them again.
            if (AppHelper.ShowConfirm("要下载最近的历史开奖号码么？", true, MessageBoxIcon.Asterisk, ""))
            {
                AppState.DownloadMore = true;
                Ckb_DownMore.Enabled = Ckb_DownMore1.Enabled = false;
            }
        }
    }
}
