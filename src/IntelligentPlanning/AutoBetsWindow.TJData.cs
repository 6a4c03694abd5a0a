/*
 * Backtests a multiplier-progression betting scheme over stored draws, turns the simulated plans
 * into per-draw and per-day statistics for two virtual grids, and maintains the progression
 * schemes and the list of tabs shown. The backtest runs in RunAutoBetSimulation:
 * GetOpenDataInRange picks the draws, each draw yields one settled plan, and the plans are then
 * folded into TjDataViews2 rows and per-date TJDataView1 totals. The method always ends by
 * invoking AppState.RefreshTJDataLaterDelegate on the form's thread, and RefreshTJGrids sizes the
 * grids from those shared lists. Progression schemes live in AppState.BTFNSchemes and
 * AppState.BTFNNames. Each is loaded from and saved to one .txt file per scheme, and their grids
 * read them through CellValueNeeded. Tab visibility is kept in ShowTaps, read from and written to
 * one comma-separated registry value.
 */
using static IntelligentPlanning.ConfigurationStatus;
using IntelligentPlanning.Properties;
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
namespace IntelligentPlanning
{
	public partial class AutoBetsWindow : Form
	{
	private void Ckb_ImportCXG_Click(object sender, EventArgs e)
	{
		// Importing is refused while a platform session is logged in.
		if (AppState.PrizeService.PTLoginStatus)
		{
			AppHelper.ShowMessage("请退出平台登录之后在导入CXG开奖数据！", true, MessageBoxIcon.Asterisk, "");
		}
		else
		{
			string fileName = "";
			if (AppHelper.BrowseFile(ref fileName, "文本文档(*.txt)|*.txt"))
			{
				ConfigurationStatus.LotteryType type = AppState.ConfigurationState.Lottery.Type;
				string name = AppState.ConfigurationState.Lottery.Name;
				List<string> list = AppHelper.ReadFileLines(fileName);
				List<string> list2 = new List<string>();
				
					// Each line must have exactly three tab-separated fields. The first line that
					// does not ends the import, while a line that throws during conversion is
					// silently skipped.
					for (int i = 0; i < list.Count; i++)
					{
						try
						{
							string text = list[i];
							List<string> list3 = AppHelper.SplitWithPadding(text, "\t", -1);
							if (list3.Count != 3)
							{
								break;
							}
							// Field 1 is the draw number and field 2 the drawn numbers, both
							// normalised for the current lottery type. They are stored as
							// "expect<TAB>numbers".
							string expect = list3[1];
							expect = AppHelper.FormatNumberForLottery(expect, type);
							string expect2 = list3[2];
							expect2 = AppHelper.NormalizeNumbersForLottery(expect2, type);
							// Lottery names containing 飞艇 get their numbers passed through
							// ConvertPairsToNumbers as well.
							if (name.Contains("飞艇"))
							{
								expect2 = AppHelper.ConvertPairsToNumbers(expect2);
							}
							string text2 = expect + "\t" + expect2;
							list2.Add(text2);
						}
						catch
						{
						}
					}
				
				if (list2.Count == 0)
				{
					AppHelper.ShowMessage("导入数据错误，请选择正确的文本！", true, MessageBoxIcon.Asterisk, "");
					return;
				}
				// The button is disabled after a successful import, so data can be imported only
				// once per window session.
				AppState.ImportedCXGData = list2;
				Ckb_ImportCXG.Enabled = false;
			}
		}
	}
		/// <summary>
		/// Collects draws whose date lies within the range, optionally also within a time-of-day
		/// window.
		/// </summary>
		private List<OpenData> GetOpenDataInRange(TJData tjData)
		{
			List<OpenData> list = new List<OpenData>();
			DateTime startDate = tjData.StartDate;
			DateTime endDate = tjData.EndDate;
			// The scan stops at the first draw dated before StartDate. The result is only complete
			// if OpenDataList runs from newest to oldest, and it keeps that order.
			for (int i = 0; i < AppState.OpenDataList.Count; i++)
			{
				OpenData openData = AppState.OpenDataList[i];
				DateTime date = openData.Time.Date;
				// A draw without a time is dated from its expect string. The first 8 characters
				// are read as yyyyMMdd, and the remaining digits times OpenInterval give minutes
				// after midnight. For example, a suffix of 012 with an interval of 5 adds 60
				// minutes.
				if (date == default(DateTime))
				{
					string s = openData.Expect.Substring(0, 8);
					int length = openData.Expect.Length - 8;
					string s2 = openData.Expect.Substring(8, length);
					double value = double.Parse(s2) * (double)AppState.ConfigurationState.Lottery.OpenInterval;
					date = DateTime.ParseExact(s, "yyyyMMdd", null);
					date = date.AddMinutes(value);
				}
				if (date.Date >= startDate && date.Date <= endDate)
				{
					if (tjData.TimeSelect)
					{
						// Parsing a long-time string gives today's date with that time, so all
						// three values share a date and only the time of day is compared.
						DateTime t = DateTime.Parse(openData.Time.ToLongTimeString());
						DateTime t2 = DateTime.Parse(tjData.StartTime);
						DateTime t3 = DateTime.Parse(tjData.EndTime);
						if (t < t2 || t > t3)
						{
							continue;
						}
					}
					list.Add(openData);
				}
				else if (date < startDate)
				{
					break;
				}
			}
			return list;
		}
		/// <summary>
		/// Runs the backtest for the scheme named in the TJData state object and fills
		/// TjDataViews1, TjDataViews2 and SchemeCounts. Any exception is logged and the refresh
		/// delegate is still invoked.
		/// </summary>
		private void RunAutoBetSimulation(object state)
		{
			try
			{
				ConfigurationStatus.TJData tJData = state as ConfigurationStatus.TJData;
				ConfigurationStatus.Scheme scheme = this.ResolveScheme(tJData.FNName);
				if (scheme != null)
				{
					List<ConfigurationStatus.OpenData> list = this.GetOpenDataInRange(tJData);
					int num = list.Count;
					// Caps the number of draws so that every simulated draw has DataKeys.Length
					// older draws behind it. With 1000 stored draws and 5 data keys, at most 994
					// draws are used.
					int num2 = AppState.OpenDataList.Count - scheme.FNInfo.DataKeys.Length - 1;
					if (num > num2)
					{
						num = num2;
					}
					ConfigurationStatus.BetsScheme betsScheme = new ConfigurationStatus.BetsScheme();
					ConfigurationStatus.AutoBets autoBets = new ConfigurationStatus.AutoBets();
					string name = scheme.Name;
					betsScheme.SchemeInfo = scheme;
					// Simulation only proceeds when the progression builds and the scheme's count
					// check passes. Either failure leaves its reason in autoBets.ErrorState.
					if (this.BuildTimesScheme(betsScheme, ref autoBets.ErrorState) && betsScheme.SchemeInfo.FNInfo.CheckCount(betsScheme, ref autoBets.ErrorState))
					{
						betsScheme.LSData = tJData.LSData;
						betsScheme.LSData.SchemeInfo = betsScheme.SchemeInfo;
						autoBets.BetsSchemeDic[name] = betsScheme;
						// num3 is the running profit passed to ClearBetsOutsideProfitRange, so
						// later bets depend on earlier gains.
						double num3 = 0.0;
						// Walks from the end of the newest-first list, so draws are simulated
						// oldest first and the progression state in betsScheme carries forward in
						// time.
						for (int i = num - 1; i >= 0; i--)
						{
							ConfigurationStatus.OpenData openData = list[i];
							ConfigurationStatus.SCPlan sCPlan = new ConfigurationStatus.SCPlan
							{
								UploadTime = openData.Time,
								FNName = scheme.Name,
								FNCHType = scheme.CHType,
								LotteryName = tJData.LotteryName,
								LotteryID = tJData.LotteryID,
								PlayType = betsScheme.PlayType,
								PlayName = betsScheme.PlayName,
								RXWZ = betsScheme.RXWZ,
								RXZJ = betsScheme.RXZJ
							};
							// Each plan covers exactly one draw and one cycle.
							sCPlan.BeginExpect = (sCPlan.EndExpect = openData.Expect);
							ConfigurationStatus.SCTimesCount times = betsScheme.Times;
							sCPlan.Unit = times.UnitIndex;
							sCPlan.UnitType = times.Unit;
							sCPlan.Money = (double)this.GetBetMoney(times.Unit);
							sCPlan.Cycle = 1;
							sCPlan.CurrentCycle = 1;
							sCPlan.TimesType = times.BTType;
							sCPlan.TimesDic = times.GetBetsTimesList;
							sCPlan.FBDic = times.FBList;
							sCPlan.BTFNName = times.FNName;
							// The payout mode, at the settle currency's rate as the stake is, scales
							// down by a factor of ten per unit step. Unit 1 keeps the full Prize,
							// and unit 3 gives Prize/100. It is halved further for money-1 units,
							// except with DzylApiClient or LotteryPlatform.
							sCPlan.Mode = tJData.Prize * (double)this.GetSettleCurrencyRate() / Math.Pow(10.0, (double)(sCPlan.Unit - 1));
							if (AppState.PrizeService.IsBetsMoney1(sCPlan.UnitType) && !(AppState.PrizeService is DzylApiClient) && !(AppState.PrizeService is LotteryPlatform))
							{
								sCPlan.Mode /= 2.0;
							}
							int openDataIndexByExpect = this.GetOpenDataIndexByExpect(openData.Expect, null);
							// Codes are counted from index+1 onward, which in the newest-first
							// list means only draws older than the one being settled. A draw with
							// no older data is skipped entirely.
							if (openDataIndexByExpect + 1 < AppState.OpenDataList.Count)
							{
								Dictionary<string, BetsCode> dictionary = scheme.FNInfo.CountNumber(betsScheme, AppState.OpenDataList, openDataIndexByExpect + 1);
								if (!betsScheme.SchemeInfo.FNInfo.IsBetsZJ)
								{
									this.FilterCodeLists(ref dictionary, betsScheme.SchemeInfo.FNInfo);
								}
								if (betsScheme.IsQQG)
								{
									this.AppendExpectToCodes(ref dictionary, betsScheme, sCPlan.CurrentExpect);
								}
								// The order matters. Codes are filtered, optionally get the expect
								// appended, are trimmed by the profit range, and are tagged with
								// progression indexes before being converted to platform codes
								// that the plan's NumberList and Number derive from.
								this.ClearBetsOutsideProfitRange(ref dictionary, autoBets, betsScheme, num3);
								ConfigurationStatus.FNBase.AddFNBTIndex(dictionary, betsScheme.FNBTIndexDic);
								betsScheme.FNCodeDic = dictionary;
								betsScheme.PTCodeDic = betsScheme.ConvertFNBetsCode(autoBets, sCPlan, betsScheme, betsScheme.FNCodeDic);
								sCPlan.NumberList = betsScheme.GetPTNumberList;
								sCPlan.Number = AppHelper.GetBetsCodeCount(sCPlan.GetPTNumberList(null), sCPlan.Play, sCPlan.RXWZ);
								// Only plans that settled, are not marked as no-open or TXFFCCH
								// and actually bet something count toward the auto-times
								// statistics. Every plan is still added to PlanList below.
								if (this.SettlePlanCycle(autoBets, betsScheme, sCPlan, false) && !sCPlan.CheckPlanStringIsNoOpen() && !sCPlan.CheckPlanStringIsTXFFCCH() && sCPlan.Number != 0)
								{
									autoBets.CountAutoTimes(sCPlan);
								}
								// With IsReset, when the next draw to simulate (list[i-1]) falls
								// on a different date, progression indexes and group keys are
								// cleared. The running profit restarts, holding only this draw's
								// gain.
								if (tJData.IsReset && i >= 1)
								{
									string a = openData.Time.ToShortDateString();
									string b = list[i - 1].Time.ToShortDateString();
									if (a != b)
									{
										betsScheme.FNBTIndexDic.Clear();
										betsScheme.ZuKeyDic.Clear();
										num3 = 0.0;
									}
								}
								num3 += sCPlan.Gain;
								autoBets.PlanList.Add(sCPlan);
							}
						}
						TjDataViews1.Clear();
						TjDataViews2.Clear();
						SchemeCounts.Clear();
						// dictionary2 holds, per group key, the times of the current run of
						// consecutive misses. dictionary3 holds the matching countdown values from
						// num6. A hit clears both.
						Dictionary<string, List<string>> dictionary2 = new Dictionary<string, List<string>>();
						Dictionary<string, List<int>> dictionary3 = new Dictionary<string, List<int>>();
						double num4 = 0.0;
						double num5 = 0.0;
						Dictionary<string, ConfigurationStatus.TJDataView1> dictionary4 = new Dictionary<string, ConfigurationStatus.TJDataView1>();
						// num6 counts down from the plan count, so the first (oldest) plan gets
						// PlanList.Count and the last gets 1.
						int num6 = autoBets.PlanList.Count;
						for (int j = 0; j < autoBets.PlanList.Count; j++)
						{
							ConfigurationStatus.SCPlan sCPlan2 = autoBets.PlanList[j];
							ConfigurationStatus.TJDataView2 tJDataView = new ConfigurationStatus.TJDataView2();
							tJDataView.Expect = sCPlan2.CurrentExpect;
							ConfigurationStatus.OpenData openData2 = this.GetOpenDataByExpect(sCPlan2.CurrentExpect, null);
							tJDataView.CodeList = openData2.CodeList;
							tJDataView.Date = openData2.Time.ToString("yyyy-MM-dd");
							// Per-day summaries are keyed by the draw's yyyy-MM-dd date and
							// created on first use.
							if (!dictionary4.ContainsKey(tJDataView.Date))
							{
								dictionary4[tJDataView.Date] = new ConfigurationStatus.TJDataView1(tJDataView.Date);
							}
							ConfigurationStatus.TJDataView1 tJDataView2 = dictionary4[tJDataView.Date];
							tJDataView.Time = openData2.Time.ToString("HH:mm");
							List<ConfigurationStatus.SCPlan> list2 = new List<ConfigurationStatus.SCPlan>();
							// CollectSubPlans expands the plan into the sub-plans whose group keys
							// and gains are tallied here.
							this.CollectSubPlans(sCPlan2, list2, null);
							double num7 = 0.0;
							foreach (ConfigurationStatus.SCPlan current in list2)
							{
								foreach (string current2 in current.ZuKeyDic.Keys)
								{
									string key = current2;
									if (!dictionary2.ContainsKey(key))
									{
										dictionary2[key] = new List<string>();
									}
									if (!dictionary3.ContainsKey(key))
									{
										dictionary3[key] = new List<int>();
									}
									if (!current.CheckPlanStringIsTXFFCCH())
									{
										if (current.FNAutoIsError(key))
										{
											dictionary2[key].Add(tJDataView.Time);
											dictionary3[key].Add(num6);
											tJDataView2.NoCount++;
										}
										else
										{
											dictionary2[key].Clear();
											dictionary3[key].Clear();
											tJDataView2.YesCount++;
										}
										int num8 = dictionary2[key].Count;
										// MaxLC keeps the longest miss run seen for any key on
										// that day.
										if (tJDataView2.MaxLC < num8)
										{
											tJDataView2.MaxLC = num8;
										}
										List<double> times = sCPlan2.GetTimes(key);
										// A failure cycle is counted each time the miss run
										// reaches a whole multiple of the progression length. For
										// example, with 3 steps and misses at 10:00, 10:05 and
										// 10:10 carrying countdowns 50, 49 and 48, the entry is
										// "key|10:00-10:10|47-50".
										if (num8 > 0 && num8 % times.Count == 0)
										{
											tJDataView2.ZRCount++;
											List<string> list3 = dictionary2[key];
											string text = list3[list3.Count - times.Count];
											string text2 = list3[list3.Count - 1];
											List<int> list4 = dictionary3[key];
											int num9 = list4[list4.Count - times.Count];
											int num10 = list4[list4.Count - 1] - 1;
											tJDataView2.ZRDic[tJDataView2.ZRCount.ToString()] = string.Concat(new string[]
											{
												key,
												"|",
												text,
												"-",
												text2,
												"|",
												num10.ToString(),
												"-",
												num9.ToString()
											});
										}
										// Records the current miss-run length on the sub-plan for
										// display.
										current.TJBZCountDic[key] = dictionary2[key].Count;
									}
								}
								tJDataView2.BetsCount++;
								tJDataView2.XZMoney += current.FNAutoTotalMoney;
								// SchemeCounts only gathers the distinct group keys; the value is
								// unused here.
								SchemeCounts[current.ZuKey] = 0;
								tJDataView.ValueDic[current.ZuKey] = current;
								num7 += current.Gain;
							}
							// num7 is this draw's total gain. num4 and num5 both accumulate it as
							// running totals within the day (or over the whole run without
							// IsReset).
							tJDataView2.Gain += num7;
							num4 += num7;
							num5 += num7;
							// MaxYL tracks the highest non-negative running total of the day, and
							// MaxKS the lowest negative one.
							if (num5 >= 0.0)
							{
								if (tJDataView2.MaxYL < num5)
								{
									tJDataView2.MaxYL = num5;
								}
							}
							else if (tJDataView2.MaxKS > num5)
							{
								tJDataView2.MaxKS = num5;
							}
							tJDataView.Gain1 = num7;
							tJDataView.Gain2 = num4;
							tJDataView.Gain3 = num5;
							TjDataViews2.Add(tJDataView);
							// With IsReset, the running totals and miss runs restart when the next
							// plan is on another date, so no streak spans midnight.
							if (tJData.IsReset && j < autoBets.PlanList.Count - 1)
							{
								string text3 = tJDataView.Date;
								string text4 = autoBets.PlanList[j + 1].UploadTime.ToString("yyyy-MM-dd");
								if (text3 != text4)
								{
									num4 = 0.0;
									num5 = 0.0;
									dictionary2.Clear();
									dictionary3.Clear();
								}
							}
							num6--;
						}
						// The 合计 row takes the per-day maximum of the counts and MaxLC, the
						// minimum MaxKS and the maximum MaxYL. Only XZMoney and Gain are summed
						// across days.
						ConfigurationStatus.TJDataView1 tJDataView1 = new ConfigurationStatus.TJDataView1("合计");
						foreach (string current3 in dictionary4.Keys)
						{
							ConfigurationStatus.TJDataView1 tJDataView3 = dictionary4[current3];
							TjDataViews1.Add(tJDataView3);
							if (tJDataView3.BetsCount > tJDataView1.BetsCount)
							{
								tJDataView1.BetsCount = tJDataView3.BetsCount;
							}
							if (tJDataView3.YesCount > tJDataView1.YesCount)
							{
								tJDataView1.YesCount = tJDataView3.YesCount;
							}
							if (tJDataView3.NoCount > tJDataView1.NoCount)
							{
								tJDataView1.NoCount = tJDataView3.NoCount;
							}
							if (tJDataView3.MaxYL > tJDataView1.MaxYL)
							{
								tJDataView1.MaxYL = tJDataView3.MaxYL;
							}
							if (tJDataView3.MaxKS < tJDataView1.MaxKS)
							{
								tJDataView1.MaxKS = tJDataView3.MaxKS;
							}
							tJDataView1.XZMoney += tJDataView3.XZMoney;
							tJDataView1.Gain += tJDataView3.Gain;
							if (tJDataView3.MaxLC > tJDataView1.MaxLC)
							{
								tJDataView1.MaxLC = tJDataView3.MaxLC;
							}
							if (tJDataView3.ZRCount > tJDataView1.ZRCount)
							{
								tJDataView1.ZRCount = tJDataView3.ZRCount;
							}
						}
						TjDataViews1.Add(tJDataView1);
						// Rows were built oldest first and are reversed so the grid shows the
						// newest draw on top.
						TjDataViews2.Reverse();
					}
				}
			}
			catch (Exception ex)
			{
				ErrorLogger.LogException(ex, "");
			}
			// Invoke runs the refresh delegate on the form's thread. It sits outside the try, so
			// the grids refresh even after a failed run.
			base.Invoke(AppState.RefreshTJDataLaterDelegate);
		}
		/// <summary>
		/// Resizes both statistics grids to their lists, re-enables the refresh button and hides
		/// the progress panel.
		/// </summary>
		private void RefreshTJGrids()
		{
			this.BindTJDataList1();
			this.BindTJDataList2();
			this.Btn_TJRefresh.Enabled = true;
			this.Pnl_TJRight3.Visible = false;
		}
		private void BindTJDataList1()
		{
			// The grids are virtual, so setting the row count is what makes them request values
			// from the lists.
			int pRecordCount = TjDataViews1.Count;
			AppHelper.SetGridRowCount(this.Egv_TJDataList1, pRecordCount);
			this.Egv_TJDataList1.AutoResizeColumns();
		}
		private void BindTJDataList2()
		{
			int pRecordCount = TjDataViews2.Count;
			AppHelper.SetGridRowCount(this.Egv_TJDataList2, pRecordCount);
		}
		private void Ckb_AutoSizeTJ_Click(object sender, EventArgs e)
		{
			this.Egv_TJDataList2.AutoResizeColumns();
			this.Egv_TJDataList2.AutoResizeRows(DataGridViewAutoSizeRowsMode.AllCellsExceptHeaders);
		}
		private void Ckb_TJTop_Click(object sender, EventArgs e)
		{
			this.Egv_TJDataList1.Visible = !this.Egv_TJDataList1.Visible;
			this.Ckb_TJTop.Image = (this.Egv_TJDataList1.Visible ? Resources.WindowUp : Resources.WindowDown);
			this.mainToolTip.SetToolTip(this.Ckb_TJTop, this.Egv_TJDataList1.Visible ? "隐藏" : "显示");
		}
		/// <summary>
		/// Sets up the single-column, virtual-mode grid of progression scheme names and loads the
		/// scheme files from BTFNPath.
		/// </summary>
		private void InitBTFNMainGrid()
		{
			List<int> list = new List<int>
			{
				1
			};
			List<int> columnTypes = list;
			List<string> list2 = new List<string>
			{
				"方案名称"
			};
			List<string> multiString_ = list2;
			List<int> list3 = new List<int>
			{
				10
			};
			List<int> columnWidths = list3;
			List<bool> list4 = new List<bool>
			{
				true
			};
			List<bool> columnVisible = list4;
			List<bool> list5 = new List<bool>
			{
				true
			};
			List<bool> columnReadOnly = list5;
			this.Egv_BTFNMain.InitColumns(columnTypes, multiString_, columnWidths, columnVisible, columnReadOnly, null);
			this.Egv_BTFNMain.MultiSelect = false;
			this.Egv_BTFNMain.VirtualMode = true;
			AppHelper.ApplyGridStyle(this.Egv_BTFNMain, 9);
			this.Egv_BTFNMain.Columns[0].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
			this.Egv_BTFNMain.CellValueNeeded += new DataGridViewCellValueEventHandler(this.Egv_BTFNMain_CellValueNeeded);
			for (int i = 0; i < this.Egv_BTFNMain.ColumnCount; i++)
			{
				this.Egv_BTFNMain.Columns[i].SortMode = DataGridViewColumnSortMode.NotSortable;
			}
			this.LoadBTFNFiles(BTFNPath);
		}
		/// <summary>
		/// Loads every .txt file in the folder as a progression scheme named after the file.
		/// Returns how many parsed, and files GetBTFNByFileValue rejects are skipped.
		/// </summary>
		private int LoadBTFNFiles(string path)
		{
			int result = 0;
			if (Directory.Exists(path))
			{
				DirectoryInfo directoryInfo = new DirectoryInfo(path);
				FileInfo[] files = directoryInfo.GetFiles("*.txt");
				FileInfo[] array = files;
				for (int i = 0; i < array.Length; i++)
				{
					FileInfo fileInfo = array[i];
					string fileNameWithoutExtension = Path.GetFileNameWithoutExtension(fileInfo.FullName);
					string fileValue = AppHelper.ReadFileText(fileInfo.FullName);
					ConfigurationStatus.GJBTScheme gJBTByFileValue = ConfigurationStatus.GJBTScheme.GetBTFNByFileValue(fileValue);
					if (gJBTByFileValue != null)
					{
						// A reload replaces a same-named scheme and does not duplicate its name in
						// BTFNNames.
						AppState.BTFNSchemes[fileNameWithoutExtension] = gJBTByFileValue;
						if (!AppState.BTFNNames.Contains(fileNameWithoutExtension))
						{
							AppState.BTFNNames.Add(fileNameWithoutExtension);
						}
						result = ++result;
					}
				}
			}
			return result;
		}
		private void Egv_BTFNMain_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
		{
			// The row index maps directly into BTFNNames, so the grid's row count must match that
			// list.
			if (this.Egv_BTFNMain.RowCount != 0 && AppState.BTFNNames.Count != 0)
			{
				e.Value = AppState.BTFNNames[e.RowIndex];
			}
		}
		private void Egv_BTFNMain_CellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
		{
			this.ShowSelectedBTFN();
		}
		private void Ckb_AddBTFN_Click(object sender, EventArgs e)
		{
			this.CreateBTFNScheme();
		}
		/// <summary>
		/// Writes every scheme to path + name + ".txt". The name is appended directly, so path must
		/// end with a directory separator. In the shown code it always returns true.
		/// </summary>
		private bool SaveBTFNFiles(bool showMessage, string path = "")
		{
			if (path == "")
			{
				path = BTFNPath;
			}
			bool result = true;
			AppHelper.EnsureDirectory(path);
			foreach (string current in AppState.BTFNSchemes.Keys)
			{
				string fPath = path + current + ".txt";
				ConfigurationStatus.GJBTScheme gJBTScheme = AppState.BTFNSchemes[current];
				string @string = gJBTScheme.GetFileValue();
				
					AppHelper.WriteFileText(fPath, @string);
				
			}
			if (showMessage)
			{
				AppHelper.ShowMessage("保存成功！", true, MessageBoxIcon.Asterisk, "");
			}
			return result;
		}
		/// <summary>
		/// After confirmation, deletes the selected scheme's file and removes it from both shared
		/// collections, then selects the last remaining row.
		/// </summary>
		private void Ckb_DeleteBTFN_Click(object sender, EventArgs e)
		{
			string text = this.GetSelectedBTFNName();
			if (!(text == ""))
			{
				string text2 = BTFNPath + text + ".txt";
				if (AppHelper.ShowConfirm("是否要删除方案【" + text + "】？", true, MessageBoxIcon.Asterisk, ""))
				{
					File.Delete(text2);
					AppState.BTFNNames.Remove(text);
					AppState.BTFNSchemes.Remove(text);
					this.RefreshBTFNMainGrid(true, true);
				}
			}
		}
		/// <summary>
		/// Resizes the scheme grid to BTFNNames and, if asked, selects the last row and refreshes
		/// the detail grid and buttons.
		/// </summary>
		private void RefreshBTFNMainGrid(bool refreshDetail, bool selectLast = false)
		{
			AppHelper.SetGridRowCount(this.Egv_BTFNMain, AppState.BTFNNames.Count);
			if (selectLast && AppState.BTFNNames.Count > 0)
			{
				this.Egv_BTFNMain.Rows[AppState.BTFNNames.Count - 1].Selected = true;
			}
			if (refreshDetail)
			{
				this.ShowSelectedBTFN();
			}
		}
		private void ShowSelectedBTFN()
		{
			string text = this.GetSelectedBTFNName();
			if (text == "")
			{
				AppHelper.SetGridRowCount(this.Egv_BTFNTimesList, 0);
			}
			else
			{
				ConfigurationStatus.GJBTScheme gJBTScheme = AppState.BTFNSchemes[text];
				// For an encrypted scheme, a label covers the detail area and the times grid and
				// buttons are left as they were.
				if (gJBTScheme.IsViewFNEncrypt)
				{
					this.Lbl_GJFNEncrypt.Visible = true;
					this.Lbl_GJFNEncrypt.BringToFront();
				}
				else
				{
					this.Lbl_GJFNEncrypt.Visible = false;
					this.Lbl_GJFNEncrypt.SendToBack();
					this.RefreshBTFNTimesGrid();
					this.Ckb_DeleteBTFN.Enabled = (this.Egv_BTFNMain.RowCount > 0);
					CheckBox editTimesBox = this.Ckb_EditTimes;
					CheckBox deleteTimesBox = this.Ckb_DeleteTimes;
					bool enabled;
					// Edit, delete and clear are enabled only when the selected scheme has
					// progression steps.
					this.Ckb_ClearTimes.Enabled = (enabled = (this.Egv_BTFNTimesList.RowCount > 0));
					bool enabled2;
					deleteTimesBox.Enabled = (enabled2 = enabled);
					editTimesBox.Enabled = enabled2;
				}
			}
		}
		/// <summary>
		/// Returns the first selected row's name, or "" when nothing is selected. Callers treat ""
		/// as no selection.
		/// </summary>
		private string GetSelectedBTFNName()
		{
			string result = "";
			if (this.Egv_BTFNMain.SelectedRows.Count != 0)
			{
				result = this.Egv_BTFNMain.SelectedRows[0].Cells[0].Value.ToString();
			}
			return result;
		}
		/// <summary>
		/// Sets up the five-column virtual grid of progression steps: step, multiplier, two jump
		/// targets and 取集. Only the last column is left writable.
		/// </summary>
		private void InitBTFNTimesGrid()
		{
			List<int> list = new List<int>();
			list.Add(1);
			list.Add(1);
			list.Add(1);
			list.Add(1);
			list.Add(1);
			List<int> multiInt_ = list;
			List<string> list2 = new List<string>();
			list2.Add("局数");
			list2.Add("倍数");
			list2.Add("跳转1");
			list2.Add("跳转2");
			list2.Add("取集");
			List<string> multiString_ = list2;
			List<int> list3 = new List<int>();
			list3.Add(70);
			list3.Add(40);
			list3.Add(60);
			list3.Add(60);
			list3.Add(60);
			List<int> multiColumnWidth = list3;
			List<bool> list4 = new List<bool>();
			list4.Add(true);
			list4.Add(true);
			list4.Add(true);
			list4.Add(true);
			list4.Add(true);
			List<bool> list5 = new List<bool>();
			list5.Add(true);
			list5.Add(true);
			list5.Add(true);
			list5.Add(true);
			list5.Add(false);
			List<bool> flag_ = list5;
			this.Egv_BTFNTimesList.InitColumns(multiInt_, multiString_, multiColumnWidth, list4, flag_, null);
			this.Egv_BTFNTimesList.MultiSelect = false;
			this.Egv_BTFNTimesList.VirtualMode = true;
			AppHelper.ApplyGridStyle(this.Egv_BTFNTimesList, 9);
			this.Egv_BTFNTimesList.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
			this.Egv_BTFNTimesList.CellValueNeeded += new DataGridViewCellValueEventHandler(this.Egv_BTFNTimesList_CellValueNeeded);
			for (int i = 0; i < this.Egv_BTFNTimesList.ColumnCount; i++)
			{
				this.Egv_BTFNTimesList.Columns[i].SortMode = DataGridViewColumnSortMode.NotSortable;
			}
		}
		private void Egv_BTFNTimesList_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
		{
			if (this.Egv_BTFNTimesList.RowCount != 0)
			{
				string text = this.GetSelectedBTFNName();
				if (text != "")
				{
					
						// Column 4 gets no value here and always shows an empty string.
						List<ConfigurationStatus.TimesScheme> timesSchemeList = AppState.BTFNSchemes[text].TimesSchemeList;
						if (timesSchemeList.Count != 0 && e.RowIndex < timesSchemeList.Count)
						{
							ConfigurationStatus.TimesScheme timesScheme = timesSchemeList[e.RowIndex];
							string text2 = "";
							if (e.ColumnIndex == 0)
							{
								text2 = string.Format("第{0}局", timesScheme.ID);
							}
							else if (e.ColumnIndex == 1)
							{
								text2 = timesScheme.Times.ToString();
							}
							else if (e.ColumnIndex == 2)
							{
								text2 = timesScheme.AppYesAfter;
							}
							else if (e.ColumnIndex == 3)
							{
								text2 = timesScheme.AppNoAfter;
							}
							e.Value = text2;
						}
					
				}
			}
		}
		private void Egv_BTFNTimesList_CellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
		{
			this.Ckb_EditTimes_Click(null, null);
		}
		private void RefreshBTFNTimesGrid()
		{
			string text = this.GetSelectedBTFNName();
			if (!(text == ""))
			{
				List<ConfigurationStatus.TimesScheme> timesSchemeList = AppState.BTFNSchemes[text].TimesSchemeList;
				AppHelper.SetGridRowCount(this.Egv_BTFNTimesList, timesSchemeList.Count);
			}
		}
		/// <summary>
		/// Applies + - * or / with the chosen number to every multiplier of the selected scheme.
		/// For example, 5 with "*" 3 becomes 15, and 5 with "-" 8 is clamped to 0. Division
		/// truncates, and with the skip box checked zero multipliers stay untouched. Changes stay
		/// in memory until saved.
		/// </summary>
		private void Ckb_BTFNEdit_Click(object sender, EventArgs e)
		{
			string text = BTFNPath;
			AppHelper.EnsureDirectory(text);
			string text2 = this.GetSelectedBTFNName();
			if (!(text2 == ""))
			{
				string text3 = this.Cbb_BTFNEdit.Text;
				int num = Convert.ToInt32(this.Nm_BTFNEdit.Value);
				if (AppHelper.ShowConfirm(string.Format("是否将【{0}】的所有倍数批量【{1}{2}】？", text2, text3, num), false, MessageBoxIcon.Asterisk, ""))
				{
					List<ConfigurationStatus.TimesScheme> timesSchemeList = AppState.BTFNSchemes[text2].TimesSchemeList;
					using (List<ConfigurationStatus.TimesScheme>.Enumerator enumerator = timesSchemeList.GetEnumerator())
					{
						while (enumerator.MoveNext())
						{
							ConfigurationStatus.TimesScheme current = enumerator.Current;
							int num2 = current.Times;
							if (!this.Ckb_BTFNEditSkip.Checked || num2 != 0)
							{
								if (text3 == "+")
								{
									num2 += num;
								}
								else if (text3 == "-")
								{
									num2 -= num;
								}
								else if (text3 == "*")
								{
									num2 *= num;
								}
								else if (text3 == "/")
								{
									num2 /= num;
								}
								if (num2 < 0)
								{
									num2 = 0;
								}
								current.Times = num2;
							}
						}
					}
					this.RefreshBTFNMainGrid(true, false);
				}
			}
		}
		private void Ckb_ClearTimes_Click(object sender, EventArgs e)
		{
			string text = this.GetSelectedBTFNName();
			if (!(text == "") && AppHelper.ShowConfirm("是否要清空方案【" + text + "】的所有倍投数据？", true, MessageBoxIcon.Asterisk, ""))
			{
				AppState.BTFNSchemes[text].TimesSchemeList.Clear();
				this.RefreshBTFNMainGrid(true, false);
			}
		}
		/// <summary>
		/// Proposes the next step ID from the existing IDs, opens the input dialog, then appends
		/// the result, sorts by ID and selects the last grid row.
		/// </summary>
		private void Ckb_AddTimes_Click(object sender, EventArgs e)
		{
			string text = this.GetSelectedBTFNName();
			if (!(text == ""))
			{
				List<ConfigurationStatus.TimesScheme> timesSchemeList = AppState.BTFNSchemes[text].TimesSchemeList;
				List<int> list = new List<int>();
				foreach (ConfigurationStatus.TimesScheme current in timesSchemeList)
				{
					list.Add(current.ID);
				}
				int defultTimesID = this.GetDefultTimesID(list);
				ConfigurationStatus.TimesScheme timesScheme = new ConfigurationStatus.TimesScheme(defultTimesID);
				FrmTimesInput frmTimesInput = new FrmTimesInput(timesScheme, true);
				if (frmTimesInput.ShowDialog() == DialogResult.OK)
				{
					// The edited step is read from the dialog's static OutValue, not from the
					// instance.
					timesScheme = FrmTimesInput.OutValue;
					timesSchemeList.Add(timesScheme);
					this.SortTimesSchemes(timesSchemeList);
					this.RefreshBTFNMainGrid(true, false);
					this.Egv_BTFNTimesList.Rows[this.Egv_BTFNTimesList.RowCount - 1].Selected = true;
				}
			}
		}
		private void Ckb_SaveTimes_Click(object sender, EventArgs e)
		{
			this.SaveBTFNFiles(true, "");
		}
		/// <summary>
		/// Replaces the selected step with the dialog's result. The row index is used as the list
		/// index, which holds because the grid mirrors the list order.
		/// </summary>
		private void Ckb_EditTimes_Click(object sender, EventArgs e)
		{
			string text = this.GetSelectedBTFNName();
			int num = this.GetSelectedTimesIndex();
			if (!(text == "") && num != -1)
			{
				List<ConfigurationStatus.TimesScheme> timesSchemeList = AppState.BTFNSchemes[text].TimesSchemeList;
				ConfigurationStatus.TimesScheme timesScheme = timesSchemeList[num];
				FrmTimesInput frmTimesInput = new FrmTimesInput(timesScheme, false);
				if (frmTimesInput.ShowDialog() == DialogResult.OK)
				{
					timesScheme = (timesSchemeList[num] = FrmTimesInput.OutValue);
					this.RefreshBTFNMainGrid(true, false);
				}
			}
		}
		private void Ckb_DeleteTimes_Click(object sender, EventArgs e)
		{
			string text = this.GetSelectedBTFNName();
			int num = this.GetSelectedTimesIndex();
			if (!(text == "") && num != -1)
			{
				List<ConfigurationStatus.TimesScheme> timesSchemeList = AppState.BTFNSchemes[text].TimesSchemeList;
				timesSchemeList.RemoveAt(num);
				this.RefreshBTFNMainGrid(true, false);
			}
		}
		/// <summary>
		/// Sorts steps by ascending ID. The subtraction comparer relies on IDs being small enough
		/// not to overflow.
		/// </summary>
		private void SortTimesSchemes(List<ConfigurationStatus.TimesScheme> pTimesList)
		{
			pTimesList.Sort(delegate(ConfigurationStatus.TimesScheme left, ConfigurationStatus.TimesScheme right)
			{
				int leftId = left.ID;
				int id = right.ID;
				return leftId - id;
			});
		}
		private int GetSelectedTimesIndex()
		{
			int result = -1;
			if (this.Egv_BTFNTimesList.SelectedRows.Count != 0)
			{
				result = this.Egv_BTFNTimesList.SelectedRows[0].Index;
			}
			return result;
		}
		/// <summary>
		/// Sets up the two-column virtual grid of tab toggles. Column 0 is bound to
		/// ShowTap.Selected and column 1 to its name, and edits are written back through
		/// CellValuePushed.
		/// </summary>
		private void InitShowTapGrid()
		{
			List<int> list = new List<int>
			{
				0,
				1
			};
			List<int> columnTypes = list;
			List<string> list2 = new List<string>
			{
				"辅助功能"
			};
			List<string> multiString_ = list2;
			List<int> list3 = new List<int>
			{
				21,
				60
			};
			List<int> columnWidths = list3;
			List<bool> list4 = new List<bool>
			{
				false,
				true
			};
			List<bool> columnVisible = list4;
			List<bool> list5 = new List<bool>
			{
				true,
				true
			};
			List<bool> columnReadOnly = list5;
			this.Egv_ShowTapList.InitColumns(columnTypes, multiString_, columnWidths, columnVisible, columnReadOnly, null);
			this.Egv_ShowTapList.MultiSelect = false;
			this.Egv_ShowTapList.VirtualMode = true;
			AppHelper.ApplyGridStyle(this.Egv_ShowTapList, 9);
			this.Egv_ShowTapList.Columns[1].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
			this.Egv_ShowTapList.CellValueNeeded += new DataGridViewCellValueEventHandler(this.Egv_ShowTapList_CellValueNeeded);
			this.Egv_ShowTapList.CellValuePushed += new DataGridViewCellValueEventHandler(this.Egv_ShowTapList_CellValuePushed);
			// The tick cell sets its value itself as it is clicked; an edit begun by the click would
			// commit its old value back when the page change moves the focus.
			this.Egv_ShowTapList.CellBeginEdit += (sender, e) => e.Cancel = true;
			for (int i = 0; i < this.Egv_ShowTapList.ColumnCount; i++)
			{
				this.Egv_ShowTapList.Columns[i].SortMode = DataGridViewColumnSortMode.NotSortable;
			}
		}
		/// <summary>
		/// Restores tab visibility from the ShowTapData registry value. Entries without a name are
		/// dropped, and if the count no longer matches AllTabPages the saved list is discarded.
		/// </summary>
		private void LoadShowTapList()
		{
			string savedValue = AppHelper.ReadRegistryString(ConfigPath, "ShowTapData", "");
			if (savedValue != "")
			{
				List<string> list = AppHelper.SplitWithPadding(savedValue, ",", -1);
				foreach (string current in list)
				{
					ConfigurationStatus.ShowTap showTap = new ConfigurationStatus.ShowTap(current);
					if (showTap.Name != null)
					{
						ShowTaps.Add(showTap);
					}
				}
			}
			if (ShowTaps.Count != AllTabPages.Count)
			{
				ShowTaps.Clear();
			}
			// Rebuilds the defaults from each page's Tag and index, with isDefault true only for
			// the trend view and setting tabs.
			if (ShowTaps.Count == 0)
			{
				for (int i = 0; i < AllTabPages.Count; i++)
				{
					TabPage tabPage = AllTabPages[i];
					bool isDefault = tabPage == this.Tap_TrendView || tabPage == this.Tap_Setting;
					ConfigurationStatus.ShowTap item = new ConfigurationStatus.ShowTap(tabPage.Tag.ToString(), isDefault, i);
					ShowTaps.Add(item);
				}
			}
			this.RefreshShowTapGrid();
			this.RefreshTabTitles(true);
		}
		private void Egv_ShowTapList_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
		{
			try
			{
				if (this.Egv_ShowTapList.RowCount != 0 && ShowTaps.Count != 0)
				{
					ConfigurationStatus.ShowTap showTap = ShowTaps[e.RowIndex];
					if (e.ColumnIndex == 0)
					{
						e.Value = Convert.ToBoolean(showTap.Selected);
					}
					else if (e.ColumnIndex == 1)
					{
						e.Value = showTap.Name;
					}
				}
			}
			catch
			{
			}
		}
		private void Egv_ShowTapList_CellValuePushed(object sender, DataGridViewCellValueEventArgs e)
		{
			try
			{
				if (this.Egv_ShowTapList.RowCount != 0 && ShowTaps.Count != 0 && e.ColumnIndex == 0)
				{
					ConfigurationStatus.ShowTap showTap = ShowTaps[e.RowIndex];
					// Stores the checkbox value on the ShowTap and applies it to the tab at once.
					// Any exception here is swallowed.
					bool selected = showTap.Selected = Convert.ToBoolean(e.Value);
					this.ShowTab(showTap, false);
				}
			}
			catch
			{
			}
		}
		private void RefreshShowTapGrid()
		{
			// Shows ShowTaps.Count - 1 rows, so the last ShowTap has no row in the grid.
			AppHelper.SetGridRowCount(this.Egv_ShowTapList, ShowTaps.Count - 1);
			this.Egv_ShowTapList.RefreshRows();
		}
		/// <summary>
		/// Writes each ShowTap's GetValue joined by commas to the same registry value
		/// LoadShowTapList splits on commas.
		/// </summary>
		private void SaveShowTapList()
		{
			List<string> list = new List<string>();
			foreach (ConfigurationStatus.ShowTap current in ShowTaps)
			{
				list.Add(current.GetValue());
			}
			string @string = AppHelper.JoinStrings(list, ",");
			AppHelper.WriteRegistryValue(ConfigPath, "ShowTapData", @string);
		}
	}
}
