/*
 * Keeps a per-lottery list of draw lines ("issue<TAB>number") and tops it up from whichever source
 * is active. PublishCodes calls FetchAndStore, which calls TryFetchCodes; that picks one
 * platform-specific fetcher. Each fetcher walks the returned draws newest first, stops at the
 * first line already in Codes, and passes the batch through ResetIfStale and AppendNewCodes.
 * FetchAndStore then sorts Codes newest first, trims it to MaxListSize and persists it, through
 * CodeFileStore in OpenData mode or as a whole text file otherwise. Fetchers also move
 * Platform.Expect and BetCalculator.NextExpect to the issue to bet on next, and some refresh
 * exchange rates and odds; Codes, NewCodes, StoredCount and Context are shared mutable state, and
 * only SetOpenCode takes a lock.
 */
using System;
using System.Collections.Generic;
using IntelligentPlanning;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.SessionState;
using System.Text.RegularExpressions;
using System.IO;
using System.Net;
using Microsoft.Win32;
using Microsoft.VisualBasic;
using Newtonsoft.Json;
using Models;
using IntelligentPlanning.Models;
using System.Threading;
using static IntelligentPlanning.ConfigurationStatus;

/// <summary>
/// One instance serves one LotteryType on one platform; the constructor loads the stored history at
/// once, so Context paths and Codes are ready before the first PublishCodes call.
/// </summary>
partial class OpenCodeFetcher
{
	/// <summary>
	/// Static, so SetOpenCode calls from every OpenCodeFetcher instance share this one lock, not
	/// only calls for the same lottery.
	/// </summary>
	private static readonly object _lock = new object();
	public bool ResetPending;

	public FetchContext Context;

	/// <summary>
	/// -1 means no count yet; LoadInitialCodes treats a -1 from CodeFileStore as nothing stored and
	/// imports the text file instead. Each appended line adds 1, ResetIfStale sets it back to 0,
	/// and the value is handed to the list refresh callback.
	/// </summary>
	public int StoredCount = -1;

	/// <summary>
	/// Threshold used by ResetIfStale: a batch with no overlap and at least this many lines
	/// replaces the whole history. A value of 0 turns that check off entirely.
	/// </summary>
	public int MinNewCount;

	/// <summary>
	/// Cap applied by FetchAndStore after sorting newest first, so the oldest lines are the ones
	/// dropped.
	/// </summary>
	public int MaxListSize;

	/// <summary>
	/// Page cursor for GetOpenData: the page to request next, set to the server's current page plus
	/// one after each response, and reset to 1 after a full download.
	/// </summary>
	public int DownLoadCount { get; set; } = 1;

	/// <summary>
	/// Total page count reported by the server; paging stops when DownLoadCount passes it. 2000 is
	/// only the starting value placed in the first request path.
	/// </summary>
	public int DownLoadTotal { get; set; } = 2000;

	/// <summary>
	/// Draw lines as "issue&lt;TAB&gt;number", with a date and a space before the issue for the
	/// PK10 lottery code (see AddDatePrefix). After FetchAndStore they are in descending string
	/// order, so Codes[0] is the newest; fetchers append new lines at the end until the next sort.
	/// </summary>
	public List<string> Codes = new List<string>();

	/// <summary>
	/// Lines appended in the current round only; FetchAndStore clears it before fetching and, in
	/// OpenData mode, saves just these to CodeFileStore.
	/// </summary>
	public List<string> NewCodes = new List<string>();

	public LotteryType LotteryType;

	public PTBase Platform;

	/// <summary>
	/// In OpenData mode, the issue after the newest stored one, computed by UpdateLatestIssue; it
	/// is emptied by ResetState.
	/// </summary>
	public string LatestIssue = "";

	/// <summary>
	/// Only its IsFinished result is read, in the overlap rule shared by every fetcher.
	/// </summary>
	private AutoBetRunner taskRunner;

	/// <summary>
	/// Fields are assigned before LoadInitialCodes because it reads LotteryType to build the file
	/// path and the lottery name.
	/// </summary>
	public OpenCodeFetcher(AutoBetRunner taskRunner, LotteryType lotteryType, PTBase platform, int minNewCount, int maxListSize)
	{
		this.taskRunner = taskRunner;
		LotteryType = lotteryType;
		MinNewCount = minNewCount;
		MaxListSize = maxListSize;
		Platform = platform;
		Context = new FetchContext();
		LoadInitialCodes();
	}
	public static string GetOpenDataBaseUrl()
	{
		return AppState.AccountData.Configuration.OpenDataUrl;
	}
	/// <summary>
	/// Passed to GetOpenData as its second argument, with the base URL as the referer.
	/// </summary>
	public static string GetOpenDataHandlerUrl()
	{
		return OpenCodeFetcher.GetOpenDataBaseUrl() + "TUHAOPLUS.ashx";
	}
	/// <summary>
	/// Fills Context from LotteryType, then loads history. In OpenData mode CodeFileStore is the
	/// source: a count of -1 makes it import the text file (sorted ascending) into the store, or
	/// create the file when there is none; otherwise only the 10 latest stored lines are loaded.
	/// Other modes read the text file as it is and leave Codes empty when the file is missing.
	/// </summary>
	public void LoadInitialCodes()
	{
		Context.DataDirectory = BetCalculator.GetOpenCodeDirectory();
		Context.LotteryCode = BetCalculator.GetLotteryId(LotteryType);
		// DataDirectory is concatenated directly, so it must already end with a path separator for
		// the file to land inside that directory.
		Context.DataFilePath = Context.DataDirectory + Context.LotteryCode + ".txt";
		Context.LotteryName = BetCalculator.GetLotteryName(LotteryType);
		if (!Directory.Exists(Context.DataDirectory))
		{
			Directory.CreateDirectory(Context.DataDirectory);
		}
		if (AppState.CurrentAppType == AppType.OpenData)
		{
			StoredCount = CodeFileStore.GetCodeCount(Context.LotteryCode);
			if (StoredCount == -1)
			{
				if (File.Exists(Context.DataFilePath))
				{
					Codes = BetCalculator.ReadFileLines(Context.DataFilePath);
					Codes.Sort();
					CodeFileStore.SaveCodes(Codes, Context.LotteryCode);
					StoredCount = Codes.Count;
				}
				else
				{
					// StoredCount stays -1 on this path, and each later appended line counts up
					// from there.
					File.Create(Context.DataFilePath).Close();
				}
			}
			else
			{
				// Only the 10 newest lines are held in memory here; the full history stays in
				// CodeFileStore.
				Codes = CodeFileStore.LoadLatestCodes(Context.LotteryCode, 10);
			}
		}
		else if (File.Exists(Context.DataFilePath))
		{
			Codes = BetCalculator.ReadFileLines(Context.DataFilePath);
		}
	}
	/// <summary>
	/// Runs one fetch round and, on success, pushes Codes, LotteryType and StoredCount to the main
	/// form's list refresh callback. Control.Invoke blocks this thread until the UI thread has run
	/// the callback.
	/// </summary>
	public bool PublishCodes()
	{
		if (FetchAndStore())
		{
			Program.MainForm.Invoke(AppState.RefreshListCallback, Codes, LotteryType, StoredCount);
			return true;
		}
		return false;
	}
	/// <summary>
	/// Returns true only when TryFetchCodes succeeds and nothing after it throws; an exception
	/// while sorting, trimming or saving is swallowed and reported as false, while lines already
	/// appended stay in Codes.
	/// </summary>
	public bool FetchAndStore()
	{
		try
		{
			NewCodes.Clear();
			if (TryFetchCodes())
			{
				// Sort followed by Reverse gives descending default string order, which puts the
				// newest issue first as long as issue strings share one format and length.
				// GetLatestIssue, UpdateLatestIssue and the trim below all rely on index 0 being
				// the newest.
				Codes.Sort();
				Codes.Reverse();
				// Removes from the end backwards, dropping the oldest lines. Example: 12 lines
				// with MaxListSize 10 removes index 11, then index 10.
				if (Codes.Count > MaxListSize)
				{
					for (int i = Codes.Count - 1; i >= MaxListSize; i--)
					{
						Codes.RemoveAt(i);
					}
				}
				UpdateLatestIssue();
				if (AppState.CurrentAppType == AppType.OpenData)
				{
					// Only this round's lines are saved, sorted ascending, and Codes is then
					// replaced by the 10 newest stored lines; with no new lines Codes keeps its
					// trimmed contents.
					if (NewCodes.Count > 0)
					{
						NewCodes.Sort();
						CodeFileStore.SaveCodes(NewCodes, Context.LotteryCode);
						Codes = CodeFileStore.LoadLatestCodes(Context.LotteryCode, 10);
					}
				}
				else
				{
					// Outside OpenData mode the whole trimmed list is rewritten to the text file
					// after every successful round.
					BetCalculator.WriteFileLines(Context.DataFilePath, Codes);
				}
				return true;
			}
		}
		catch
		{
		}
		return false;
	}
	/// <summary>
	/// Picks the source for this round. Lines queued in AppState.PendingOpenCodes win over any
	/// platform and replace Codes outright. When logged in, the platform and lottery decide which
	/// fetcher runs; at most one platform branch runs, and a failed fetcher ends in false rather
	/// than trying another branch. When not logged in, modes other than OpenData report true
	/// without fetching, so FetchAndStore still sorts, trims and saves the existing list.
	/// </summary>
	public bool TryFetchCodes()
	{
		if (AppState.PendingOpenCodes.Count > 0)
		{
			// Codes is replaced by a copy and the shared queue is cleared, so each queued batch is
			// used once; OpenCodesImported records that this happened.
			Codes = BetCalculator.CopyStringList(AppState.PendingOpenCodes);
			AppState.PendingOpenCodes.Clear();
			AppState.OpenCodesImported = true;
			return true;
		}
		else if (Platform.PTLoginStatus)
		{
			// Stays 0 when AppInfo.Biaoshi is "CYYL"; otherwise it is the platform's bet id for
			// this lottery converted to int.
			var lotteryId = 0;
			if (!AppInfo.Biaoshi.Equals("CYYL"))
			{
				lotteryId = Convert.ToInt32(Platform.GetBetsLotteryID(LotteryType));
			}
			// Any lottery whose configured name contains "涨跌" first tries CgCrawl, whatever the
			// platform; if that fails, the platform chain below still runs.
			if (AppState.CurrentConfig.Lottery.Name.Contains("涨跌") && CgCrawl())
			{
				return true;
			}
			// For ztyl, xbyl and xlyl the UpDown group goes to ZtCgCrawl; their other lotteries
			// fall through to the dzyl_opencode branch further down, which lists the same three
			// platforms.
			if (AppState.CurrentConfig.Lottery.Group == LotteryGroup.UpDown
				&& (Platform == AppState.ztyl || Platform == AppState.xbyl || Platform == AppState.xlyl))
			{
				if (ZtCgCrawl())
				{
					return true;
				}
			}
			else if (Platform == AppState.gdyl_0 || Platform == AppState.yxyl)
			{
				// gdyl_0 and yxyl use a separate fetcher when the platform reports the lottery as
				// VR.
				if (Platform.CheckLotteryIsVR(LotteryType))
				{
					if (FetchGdylVrCodes(lotteryId))
					{
						return true;
					}
				}
				else
				if (FetchGdylCodes(lotteryId))
				{
					return true;
				}
			}
			else if (Platform == AppState.sund_0)
			{
				if (FetchSundCodes(lotteryId))
				{
					return true;
				}
			}
			else if (Platform == AppState.fdyl || Platform == AppState.hryl || Platform == AppState.hryl2 || Platform == AppState.xoyl)
			{
				if (fdyl_opencode(lotteryId))
				{
					return true;
				}
			}
			else if ((Platform == AppState.fbao_0 || Platform == AppState.shyl || Platform == AppState.wtyl
				 || Platform == AppState.sjyl || Platform == AppState.mtyl || Platform == AppState.ysyl || Platform == AppState.jdyl || Platform == AppState.jyyl || Platform == AppState.ndyl))
			{
				// A full download pulls every page from the shared results service, one second
				// apart, until GetOpenData returns false (last page, empty or rejected response,
				// or an exception). Paging is then reset, the downloaded lines stay in Codes for
				// FetchFbaoCodes below to compare against, and the two flags mark the download as
				// done.
				if (AppState.FullDownloadRequested)
				{
					while (GetOpenData(OpenCodeFetcher.GetOpenDataBaseUrl(), OpenCodeFetcher.GetOpenDataHandlerUrl()))
					{
						Thread.Sleep(1000);
					}
					AppState.FullDownloadRequested = false;
					AppState.FullDownloadDone = true;
					this.DownLoadCount = 1;
					this.DownLoadTotal = 2000;
				}
				if (FetchFbaoCodes(lotteryId))
				{
					return true;
				}
			}
			else
				if (Platform == AppState.qiyi_0
				 || Platform == AppState.ddyl_0
				 || Platform == AppState.xhui
				 || Platform == AppState.lszx
				 || Platform == AppState.olyl)
			{
				if (FetchXhuiCodes(lotteryId))
				{
					return true;
				}
			}
			else
			if (Platform == AppState.lgzx_0)
			{
				if (Platform.CheckLotteryIsVR(LotteryType))
				{
					if (FetchLgzxVrCodes(lotteryId))
					{
						return true;
					}
				}
				else
				if (FetchLgzxCodes(lotteryId))
				{
					return true;
				}
			}
			else if (Platform == AppState.tmyl || Platform == AppState.llyl)
			{
				return tmyl_opencode(lotteryId);
			}
			else
				if (Platform == AppState.dzyl || Platform == AppState.ztyl || Platform == AppState.xbyl || Platform == AppState.xlyl)
			{
				return dzyl_opencode(lotteryId);
			}
			else
				if (Platform == AppState.cyyl)
			{
				return cyyl_opencode(lotteryId);
			}
			else
				if (Platform == AppState.velterix)
			{
				return velterix_opencode(lotteryId);
			}
		}
		else
			if (AppState.CurrentAppType != AppType.OpenData)
		{
			return true;
		}
		return false;
	}
	/// <summary>
	/// Returns the text before the first tab of Codes[0], the newest line after sorting; for the
	/// PK10 lottery code that text includes the date prefix. An empty list gives "".
	/// </summary>
	public string GetLatestIssue()
	{
		if (Codes.Count > 0)
		{
			return Codes[0].Split(new char[]
			{
					'\t'
			})[0];
		}
		return "";
	}
	/// <summary>
	/// Clears the pending-reset flag and forgets the next issue computed by UpdateLatestIssue.
	/// </summary>
	public void ResetState()
	{
		ResetPending = false;
		LatestIssue = "";
	}
	/// <summary>
	/// Fetcher for fdyl, hryl, hryl2 and xoyl. Makes three GETs with the index line as referer: the
	/// current user endpoint, the drawings endpoint, whose first entry's next.issue becomes
	/// Platform.Expect when that entry has an open code, and the history URL from GetIndexCode. The
	/// history is ordered by issue descending and fed through the shared overlap loop.
	/// </summary>
	private bool fdyl_opencode(int lotteryId)
	{
		bool result = false;
		Context.AddedCount = 0;
		Context.CheckedCount = 0;
		Dictionary<string, string> addedCodes = new Dictionary<string, string>();
		var response = string.Empty;
		try
		{
			var indexLine = Platform.GetIndexLine();
			var userUrl = Platform.GetLine() + "/api/v1/users/id=me";
			HttpHelper.GetResponse1(ref response, userUrl, "GET", "", indexLine, 10000, "UTF-8", true, "", false);
			var indexCode = Platform.GetIndexCode(LotteryType);
			var drawingsUrl = Platform.GetLine() + "/api/v1/lotteries/ids=" + Platform.GetBetsLotteryID(LotteryType) + "/drawings";
			HttpHelper.GetResponse1(ref response, drawingsUrl, "GET", "", indexLine, 10000, "UTF-8", true, "", false);
			var list = JsonConvert.DeserializeObject<List<OpenCodeData>>(response);
			var fdylResult = list.FirstOrDefault();
			// An empty drawings list makes fdylResult null, so this access throws and the general
			// catch leaves result false.
			if(!String.IsNullOrEmpty(fdylResult.opencode))
			{
				Platform.Expect = list.FirstOrDefault().next.issue;
				BetCalculator.NextExpect = Platform.Expect;
			}
			HttpHelper.GetResponse1(ref response, indexCode, "GET", "", indexLine, 10000, "UTF-8", true, "", false);
			var data = JsonConvert.DeserializeObject<List<OpenCodeData>>(response);
			// String ordering, so newest first only while issue strings have equal length.
			data = data.OrderByDescending(t => t.issue).ToList();
			Platform.ErrorCount = 0;
			var existingCodes = BetCalculator.ToCodeDictionary(Codes);
			var canUpdatePeriods = true;
			foreach (OpenCodeData current in data)
			{
				if (current.opencode != null)
				{
					Context.CheckedCount++;
					// Digits are packed without commas, except for 11选5, PK10, 飞艇 and the PK6
					// group, which keep the site's comma list.
					string number = current.opencode.Replace(",", String.Empty);
					if (Context.LotteryName.Contains("11选5") )
					{
						number = current.opencode;
					}
					if (Context.LotteryName.Contains("PK10") || Context.LotteryName.Contains("飞艇") || AppState.CurrentConfig.Lottery.Group == ConfigurationStatus.LotteryGroup.PK6)
					{
						number = current.opencode;
					}
					var line = current.issue + "\t" + number;
					line = AddDatePrefix(line);
					// Reaching a line already in Codes means everything older is already stored,
					// so the loop stops. The batch counts as good when the task runner is still
					// running or at least one newer line came before the overlap; with nothing new
					// and the runner finished, result stays false and nothing is appended.
					if (existingCodes.ContainsKey(line))
					{
						result = (!taskRunner.IsFinished() || addedCodes.Count > 0); // 表示还是有資料可新增的，先不清除已下载的资料
						canUpdatePeriods = false;
						break;
					}
					if (!addedCodes.ContainsKey(line))
					{
						addedCodes[line] = String.Empty;
						Context.AddedCount++;
					}
				}
			}
			// Only a batch with no overlap at all can be a gap or a first load, so only then does
			// ResetIfStale decide whether to wipe history and accept the batch.
			if (canUpdatePeriods)
			{
				ResetIfStale(addedCodes, ref result);
			}
		}
		catch (WebException ex)
		{
			// HTTP 403 gets a message asking to contact the platform; any other failure reports
			// the status code or, with no response, the WebException status. Both go to the error
			// list and WarnMessage, and result keeps whatever it held before the throw.
			if (ex.Response != null && ((HttpWebResponse)ex.Response).StatusCode == HttpStatusCode.Forbidden)
			{
				var getHttpWebResponseMsg = "平台开奖返回403，请联系平台客服确认。";
				AppStatus.AddErrorMessage(new ExecutionHistory { Type = "开奖失败", Message = getHttpWebResponseMsg, DateTime = DateTime.Now });
				AppStatus.WarnMessage = getHttpWebResponseMsg;
			}
			else
			{
				var getHttpWebResponseMsg = string.Format("平台开奖返回{0}，网路环境不佳。", ex.Response != null ? ((HttpWebResponse)ex.Response).StatusCode.ToString() : ex.Status.ToString());
				AppStatus.AddErrorMessage(new ExecutionHistory { Type = "开奖失败", Message = getHttpWebResponseMsg, DateTime = DateTime.Now });
				AppStatus.WarnMessage = getHttpWebResponseMsg;
			}
		}
		catch (Exception)
		{
		}
		// Runs after the catch blocks, so a batch already accepted before an exception is still
		// appended.
		AppendNewCodes(result, addedCodes);
		return result;
    }

    /// <summary>
    /// Downloads one page of history from the shared results service into Codes and returns true
    /// while more pages remain. The request path is built only when LotteryMapping has an entry for
    /// this lottery code; otherwise it stays empty and the response is not decrypted. Any exception
    /// returns false. New lines go into NewCodes too, so that a successful round saves them.
    /// </summary>
    private bool GetOpenData(string referer, string handlerUrl)
    {
        bool result = false;
        try
        {
            string lotteryCode = this.Context.LotteryCode;
            string path = string.Empty;
            string mappedCode = string.Empty;
            if (AppState.AccountData.Configuration.LotteryMapping.TryGetValue(lotteryCode, out mappedCode))
            {
                path = string.Format(string.Format("{0}/api/opencode/{1}/{2}/{3}",  AppInfo.OpenCodeUrl, mappedCode, this.DownLoadTotal, this.DownLoadCount));
            }
            string response = "";
            int timeout = 10000;
            // After a full download has completed once, AppState.DownloadTimeout replaces the
            // 10-second default.
            if (AppState.FullDownloadDone)
            {
                timeout = AppState.DownloadTimeout;
            }
            HttpHelper.GetResponse(ref response, path, "GET", string.Empty, referer, timeout, "UTF-8", true, false, "");
            if (!string.IsNullOrEmpty(mappedCode))
            {
                response = BetCalculator.DecryptText(response, "YOUR_DECRYPT_KEY");
            }
            // An empty body or "-1" stops paging; "-1" also sets AppState.OpenDataRejected.
            if (response == "" || response == "-1")
            {
                if (response == "-1")
                {
                    AppState.OpenDataRejected = true;
                }
                return false;
            }
            OpenCode openCode = JsonConvert.DeserializeObject<OpenCode>(response);
            // The next page is the server's current page plus one. Example: current 3 with total 5
            // sets DownLoadCount to 4 and returns true; current 5, the last page, sets it to 6,
            // past the total, and returns false.
            this.DownLoadCount = openCode.current + 1;
            this.DownLoadTotal = openCode.total;
            // Lines built here are "issue<TAB>digits" with commas removed and no date prefix,
            // whatever the lottery.
            var enumerable = from t in openCode.Data
                             select string.Format("{0}{1}{2}", t.issue, '\t', t.code.Replace(",", string.Empty));
            foreach (string item in enumerable)
            {
                // List.Contains is a linear scan for each line; it keeps duplicates out across
                // pages.
                if (!this.Codes.Contains(item))
                {
                    this.Codes.Add(item);
                    this.NewCodes.Add(item);
                }
            }
            if (this.DownLoadCount > this.DownLoadTotal)
            {
                result = false;
            }
            else
            {
                result = true;
            }
        }
        catch
        {
        }
        return result;
    }

    /// <summary>
    /// Fetcher for lgzx_0 lotteries that are not VR. POSTs lotteryGameId, cuts the OldIssues array
    /// text out of the response by string search rather than JSON parsing, and treats an empty
    /// response, a missing array or a broken-connection response as a login problem with 10
    /// attempts passed to AgainLoginMain. The current GameSerialNumber, formatted for the lottery,
    /// becomes Platform.Expect.
    /// </summary>
    private bool FetchLgzxCodes(int lotteryId)
	{
		bool result = false;
		this.Context.AddedCount = 0;
		this.Context.CheckedCount = 0;
		Dictionary<string, string> addedCodes = new Dictionary<string, string>();
		string response = "";
		try
		{
			string indexCode = this.Platform.GetIndexCode(this.LotteryType);
			string lotteryLine = this.Platform.GetLotteryLine(this.LotteryType, false);
			string postdata = string.Format("lotteryGameId={0}", lotteryId);
			HttpHelper.GetResponse(ref response, indexCode, "POST", postdata, lotteryLine, 10000, "UTF-8", true, false, "");
			string oldIssues = BetCalculator.ExtractBetween(response, "\"OldIssues\":[", "]", 0);
			if (response == "" || oldIssues == "" || this.Platform.CheckBreakConnect(response))
			{
				this.Platform.AgainLoginMain(this.LotteryType, response, 10, false);
				return false;
			}
			this.Platform.ErrorCount = 0;
			this.Platform.Expect = BetCalculator.ExtractBetween(response, "GameSerialNumber\":\"", "\"", 0);
			this.Platform.Expect = BetCalculator.FormatNumberForLottery(this.Platform.Expect, this.LotteryType);
			if (this.Platform.Prize == "")
			{
				string s = BetCalculator.ExtractBetween(response, "\"UserReturnPoint\":", ",", 0);
				this.Platform.Prize = (1800.0 + Convert.ToDouble(s) * 2.0 * 10.0).ToString();
			}
			Dictionary<string, string> existingCodes = BetCalculator.ToCodeDictionary(this.Codes);
			// Splitting on "}," leaves the final object, which ends in "}" only, as the last
			// element; the loop stops at Length - 1, so that last entry is never processed.
			string[] items = Strings.Split(oldIssues, "},", -1, CompareMethod.Binary);
			bool canUpdate = true;
			for (int i = 0; i < items.Length - 1; i++)
			{
				string item = items[i];
				string issue = BetCalculator.ExtractBetween(item, "GameSerialNumber\":\"", "\"", 0);
				issue = BetCalculator.FormatNumberForLottery(issue, this.LotteryType);
				// Non-digits are stripped before normalising; PK10 and 飞艇 then go through
				// ConvertPairsToNumbers and 11选5 through SplitPairsToCsv, so IsValidNumber sees
				// the length it expects for the group.
				string number = BetCalculator.StripNonNumeric(BetCalculator.ExtractBetween(item, "GameWinningNumber\":\"", "\"", 0));
				number = BetCalculator.NormalizeNumbersForLottery(number, this.LotteryType);
				// An issue still on sale has no number: it is passed before its pairs are split.
				if (number == "")
				{
					continue;
				}
				if (this.Context.LotteryName.Contains("PK10") || this.Context.LotteryName.Contains("飞艇"))
				{
					number = BetCalculator.ConvertPairsToNumbers(number);
				}
				else if (this.Context.LotteryName.Contains("11选5"))
				{
					number = BetCalculator.SplitPairsToCsv(number);
				}
				// Entries that fail the length check are skipped and do not count as checked.
				if (this.IsValidNumber(number))
				{
					string line = issue + "\t" + number;
					line = this.AddDatePrefix(line);
					this.Context.CheckedCount++;
					if (existingCodes.ContainsKey(line))
					{
						result = (!taskRunner.IsFinished() || addedCodes.Count > 0); // 表示还是有資料可新增的，先不清除已下载的资料
						canUpdate = false;
						break;
					}
					if (!addedCodes.ContainsKey(line))
					{
						addedCodes[line] = "";
						this.Context.AddedCount++;
					}
				}
			}
			if (canUpdate)
			{
				ResetIfStale(addedCodes, ref result);
			}
		}
		catch (WebException ex)
		{
			if (ex.Response != null && ((HttpWebResponse)ex.Response).StatusCode == HttpStatusCode.Forbidden)
			{
				var getHttpWebResponseMsg = "平台开奖返回403，请联系平台客服确认。";
				AppStatus.AddErrorMessage(new ExecutionHistory { Type = "开奖失败", Message = getHttpWebResponseMsg, DateTime = DateTime.Now });
				AppStatus.WarnMessage = getHttpWebResponseMsg;
			}
			else
			{
				var getHttpWebResponseMsg = string.Format("平台开奖返回{0}，网路环境不佳。", ex.Response != null ? ((HttpWebResponse)ex.Response).StatusCode.ToString() : ex.Status.ToString());
				AppStatus.AddErrorMessage(new ExecutionHistory { Type = "开奖失败", Message = getHttpWebResponseMsg, DateTime = DateTime.Now });
				AppStatus.WarnMessage = getHttpWebResponseMsg;
			}
		}
		catch
		{
		}
		this.AppendNewCodes(result, addedCodes);
		return result;
	}
	/// <summary>
	/// VR fetcher for gdyl_0 and yxyl. VRWebLoginMain must succeed first, then OldIssues is read up
	/// to "}]" from a GET. On a bad response it logs in again only when ShouldRelogin allows, with
	/// GetRetryCount attempts (100 in OpenData mode, otherwise 3). It also stores the page's
	/// __RequestVerificationToken value in Platform.Token.
	/// </summary>
	private bool FetchGdylVrCodes(int lotteryId)
	{
		bool result = false;
		this.Context.AddedCount = 0;
		this.Context.CheckedCount = 0;
		Dictionary<string, string> addedCodes = new Dictionary<string, string>();
		string response = "";
		try
		{
			if (!this.Platform.VRWebLoginMain(this.LotteryType))
			{
				return false;
			}
			string indexCode = this.Platform.GetIndexCode(this.LotteryType);
			string indexLine = this.Platform.GetIndexLine();
			HttpHelper.GetResponse(ref response, indexCode, "GET", string.Empty, indexLine, 10000, "UTF-8", true, false, "");
			string oldIssues = BetCalculator.ExtractBetween(response, "\"OldIssues\":", "}]", 0);
			int retryCount = this.GetRetryCount(3);
			if (response == "" || oldIssues == "" || this.Platform.CheckBreakConnect(response))
			{
				if (this.ShouldRelogin())
				{
					this.Platform.AgainLoginMain(this.LotteryType, response, retryCount, false);
				}
				return false;
			}
			this.Platform.ErrorCount = 0;
			this.Platform.Expect = BetCalculator.ExtractBetween(response, "GameSerialNumber\":\"", "\"", 0);
			this.Platform.Expect = BetCalculator.FormatNumberForLottery(this.Platform.Expect, this.LotteryType);
			// The token is the first value attribute after the __RequestVerificationToken name,
			// the hidden anti-forgery field of the page.
			this.Platform.Token = BetCalculator.ExtractBetween(response, "value=\"", "\"", response.IndexOf("__RequestVerificationToken"));
			Dictionary<string, string> existingCodes = BetCalculator.ToCodeDictionary(this.Codes);
			string[] items = Strings.Split(oldIssues, "},", -1, CompareMethod.Binary);
			bool canUpdate = true;
			for (int i = 0; i < items.Length - 1; i++)
			{
				string item = items[i];
				string issue = BetCalculator.ExtractBetween(item, "GameSerialNumber\":\"", "\"", 0);
				issue = BetCalculator.FormatNumberForLottery(issue, this.LotteryType);
				string number = BetCalculator.StripNonNumeric(BetCalculator.ExtractBetween(item, "GameWinningNumber\":\"", "\"", 0));
				number = BetCalculator.NormalizeNumbersForLottery(number, this.LotteryType);
				// An issue still on sale has no number: it is passed before its pairs are split.
				if (number == "")
				{
					continue;
				}
				// VR race-style names (PK10, 赛车, 游泳, 快艇) are converted from digit pairs; this
				// fetcher has no 11选5 branch.
				if (this.Context.LotteryName.Contains("PK10") || this.Context.LotteryName.Contains("赛车") 
					|| this.Context.LotteryName.Contains("游泳") || this.Context.LotteryName.Contains("快艇"))
				{
					number = BetCalculator.ConvertPairsToNumbers(number);
				}
				if (this.IsValidNumber(number))
				{
					string line = issue + "\t" + number;
					line = this.AddDatePrefix(line);
					this.Context.CheckedCount++;
					if (existingCodes.ContainsKey(line))
					{
						result = (!taskRunner.IsFinished() || addedCodes.Count > 0); // 表示还是有資料可新增的，先不清除已下载的资料
						canUpdate = false;
						break;
					}
					if (!addedCodes.ContainsKey(line))
					{
						addedCodes[line] = "";
						this.Context.AddedCount++;
					}
				}
			}
			if (canUpdate)
			{
				ResetIfStale(addedCodes, ref result);
			}
		}
		catch
		{
		}
		this.AppendNewCodes(result, addedCodes);
		return result;
	}
	/// <summary>
	/// Same flow and parsing as FetchGdylVrCodes, used for lgzx_0 lotteries the platform marks as
	/// VR.
	/// </summary>
	private bool FetchLgzxVrCodes(int lotteryId)
	{
		bool result = false;
		this.Context.AddedCount = 0;
		this.Context.CheckedCount = 0;
		Dictionary<string, string> addedCodes = new Dictionary<string, string>();
		string response = "";
		try
		{
			if (!this.Platform.VRWebLoginMain(this.LotteryType))
			{
				return false;
			}
			string indexCode = this.Platform.GetIndexCode(this.LotteryType);
			string indexLine = this.Platform.GetIndexLine();
			HttpHelper.GetResponse(ref response, indexCode, "GET", string.Empty, indexLine, 10000, "UTF-8", true, false, "");
			string oldIssues = BetCalculator.ExtractBetween(response, "\"OldIssues\":", "}]", 0);
			int retryCount = this.GetRetryCount(3);
			if (response == "" || oldIssues == "" || this.Platform.CheckBreakConnect(response))
			{
				if (this.ShouldRelogin())
				{
					this.Platform.AgainLoginMain(this.LotteryType, response, retryCount, false);
				}
				return false;
			}
			this.Platform.ErrorCount = 0;
			this.Platform.Expect = BetCalculator.ExtractBetween(response, "GameSerialNumber\":\"", "\"", 0);
			this.Platform.Expect = BetCalculator.FormatNumberForLottery(this.Platform.Expect, this.LotteryType);
			this.Platform.Token = BetCalculator.ExtractBetween(response, "value=\"", "\"", response.IndexOf("__RequestVerificationToken"));
			Dictionary<string, string> existingCodes = BetCalculator.ToCodeDictionary(this.Codes);
			string[] items = Strings.Split(oldIssues, "},", -1, CompareMethod.Binary);
			bool canUpdate = true;
			for (int i = 0; i < items.Length - 1; i++)
			{
				string item = items[i];
				string issue = BetCalculator.ExtractBetween(item, "GameSerialNumber\":\"", "\"", 0);
				issue = BetCalculator.FormatNumberForLottery(issue, this.LotteryType);
				string number = BetCalculator.StripNonNumeric(BetCalculator.ExtractBetween(item, "GameWinningNumber\":\"", "\"", 0));
				number = BetCalculator.NormalizeNumbersForLottery(number, this.LotteryType);
				// An issue still on sale has no number: it is passed before its pairs are split.
				if (number == "")
				{
					continue;
				}
				if (this.Context.LotteryName.Contains("PK10") || this.Context.LotteryName.Contains("赛车")
					|| this.Context.LotteryName.Contains("游泳") || this.Context.LotteryName.Contains("快艇"))
				{
					number = BetCalculator.ConvertPairsToNumbers(number);
				}
				if (this.IsValidNumber(number))
				{
					string line = issue + "\t" + number;
					line = this.AddDatePrefix(line);
					this.Context.CheckedCount++;
					if (existingCodes.ContainsKey(line))
					{
						result = (!taskRunner.IsFinished() || addedCodes.Count > 0); // 表示还是有資料可新增的，先不清除已下载的资料
						canUpdate = false;
						break;
					}
					if (!addedCodes.ContainsKey(line))
					{
						addedCodes[line] = "";
						this.Context.AddedCount++;
					}
				}
			}
			if (canUpdate)
			{
				ResetIfStale(addedCodes, ref result);
			}
		}
		catch
		{
		}
		this.AppendNewCodes(result, addedCodes);
		return result;
	}
	/// <summary>
	/// Fetcher for gdyl_0 and yxyl lotteries that are not VR. Parses the OldIssues text by string
	/// search like FetchLgzxCodes but leaves the issue unformatted, and also deserialises the whole
	/// response as GdylOpenCode to choose the next issue after the history loop.
	/// </summary>
	private bool FetchGdylCodes(int lotteryId)
	{
		bool result = false;
		this.Context.AddedCount = 0;
		this.Context.CheckedCount = 0;
		Dictionary<string, string> addedCodes = new Dictionary<string, string>();
		string response = "";
		try
		{
			string indexCode = this.Platform.GetIndexCode(this.LotteryType);
			string lotteryLine = this.Platform.GetLotteryLine(this.LotteryType, false);
			string postdata = string.Format("lotteryGameId={0}", lotteryId);
			HttpHelper.GetResponse(ref response, indexCode, "POST", postdata, lotteryLine, 10000, "UTF-8", true, false, "");
			var str = BetCalculator.ExtractBetween(response, "\"OldIssues\":[", "]", 0);
			if (response == "" || str == "" || this.Platform.CheckBreakConnect(response))
			{
				this.Platform.AgainLoginMain(this.LotteryType, response, 10, false);
				return false;
			}
			this.Platform.ErrorCount = 0;
			// Parsed before the loop so OddsRestrict and OldIssues are ready for the Expect update
			// below; a body that is not valid JSON throws here before anything is added.
			var gdylOpenCode = JsonConvert.DeserializeObject<GdylOpenCode>(response);
			Dictionary<string, string> existingCodes = BetCalculator.ToCodeDictionary(this.Codes);
			string[] items = Strings.Split(str, "},", -1, CompareMethod.Binary);
			bool canUpdate = true;
			for (int i = 0; i < items.Length - 1; i++)
			{
				string item = items[i];
				string issue = BetCalculator.ExtractBetween(item, "GameSerialNumber\":\"", "\"", 0);
				string number = BetCalculator.StripNonNumeric(BetCalculator.ExtractBetween(item, "GameWinningNumber\":\"", "\"", 0));
				number = BetCalculator.NormalizeNumbersForLottery(number, this.LotteryType);
				// An issue still on sale has no number: it is passed before its pairs are split.
				if (number == "")
				{
					continue;
				}
				if (this.Context.LotteryName.Contains("PK10") || this.Context.LotteryName.Contains("飞艇"))
				{
					number = BetCalculator.ConvertPairsToNumbers(number);
				}
				else if (this.Context.LotteryName.Contains("11选5"))
				{
					number = BetCalculator.SplitPairsToCsv(number);
				}
				if (this.IsValidNumber(number))
				{
					string line = issue + "\t" + number;
					line = this.AddDatePrefix(line);
					this.Context.CheckedCount++;
					if (existingCodes.ContainsKey(line))
					{
						result = (!taskRunner.IsFinished() || addedCodes.Count > 0); // 表示还是有資料可新增的，先不清除已下载的资料
						canUpdate = false;
						break;
					}
					if (!addedCodes.ContainsKey(line))
					{
						addedCodes[line] = "";
						this.Context.AddedCount++;
					}
				}
			}
			if (canUpdate)
			{
				ResetIfStale(addedCodes, ref result);
			}
			// Keeps Platform.Expect while it is listed in OldIssues without a winning number, that
			// is, still pending. It moves to OddsRestrict.SerialNumber when Expect is empty, when
			// its issue already shows a number, or when it is not in OldIssues at all. Example: an
			// Expect listed with an empty number stays; once that issue shows a number, Expect
			// becomes the serial from OddsRestrict.
			if (String.IsNullOrEmpty(Platform.Expect) && gdylOpenCode.OddsRestrict != null)
			{
				Platform.Expect = gdylOpenCode.OddsRestrict.SerialNumber;
				BetCalculator.NextExpect = Platform.Expect;
			}
			else
			{
				var isContainsExpect = gdylOpenCode.OldIssues.FirstOrDefault(t => t.GameSerialNumber.Equals(Platform.Expect))?.GameWinningNumber;
				var isContainsExpectInOldIssues = gdylOpenCode?.OldIssues?.Exists(t => t.GameSerialNumber.Equals(Platform.Expect));
				if (!String.IsNullOrEmpty(isContainsExpect) || !isContainsExpectInOldIssues.GetValueOrDefault())
				{
					Platform.Expect = gdylOpenCode?.OddsRestrict?.SerialNumber;
					BetCalculator.NextExpect = Platform.Expect;
				}
			}
		}
		catch (WebException ex)
		{
			if (ex.Response != null && ((HttpWebResponse)ex.Response).StatusCode == HttpStatusCode.Forbidden)
			{
				var getHttpWebResponseMsg = "平台开奖返回403，请联系平台客服确认。";
				AppStatus.AddErrorMessage(new ExecutionHistory { Type = "开奖失败", Message = getHttpWebResponseMsg, DateTime = DateTime.Now });
				AppStatus.WarnMessage = getHttpWebResponseMsg;
			}
			else
			{
				var getHttpWebResponseMsg = string.Format("平台开奖返回{0}，网路环境不佳。", ex.Response != null ? ((HttpWebResponse)ex.Response).StatusCode.ToString() : ex.Status.ToString());
				AppStatus.AddErrorMessage(new ExecutionHistory { Type = "开奖失败", Message = getHttpWebResponseMsg, DateTime = DateTime.Now });
				AppStatus.WarnMessage = getHttpWebResponseMsg;
			}
		}
		catch
		{
		}
		this.AppendNewCodes(result, addedCodes);
		return result;
	}
	/// <summary>
	/// Fetcher for sund_0. POSTs a {"data":&lt;id&gt;} body and reads the "data" array of compact
	/// objects, where "n" holds the issue and "o" the number.
	/// </summary>
	private bool FetchSundCodes(int lotteryId)
	{
		bool result = false;
		this.Context.AddedCount = 0;
		this.Context.CheckedCount = 0;
		Dictionary<string, string> addedCodes = new Dictionary<string, string>();
		string response = "";
		try
		{
			string indexCode = this.Platform.GetIndexCode(this.LotteryType);
			string indexLine = this.Platform.GetIndexLine();
			// Parentheses are written and then replaced by braces, giving {"data":12} for id 12,
			// because literal braces would clash with string.Format placeholders.
			string postdata = string.Format("(\"data\":{0})", lotteryId).Replace("(", "{").Replace(")", "}");
			HttpHelper.GetResponse1(ref response, indexCode, "POST", postdata, indexLine, 10000, "UTF-8", true, "", false);
			string realData = BetCalculator.ExtractBetween(response, "\"data\":[{", "}]", 0);
			int retryCount = this.GetRetryCount(3);
			if (response == "" || realData == "" || this.Platform.CheckBreakConnect(response))
			{
				if (this.ShouldRelogin())
				{
					this.Platform.AgainLoginMain(this.LotteryType, response, retryCount, false);
				}
				return false;
			}
			this.Platform.ErrorCount = 0;
			Dictionary<string, string> existingCodes = BetCalculator.ToCodeDictionary(this.Codes);
			// Splitting on "},{" separates the objects, and unlike the OldIssues fetchers every
			// element is processed.
			string[] items = Strings.Split(realData, "},{", -1, CompareMethod.Binary);
			bool canUpdate = true;
			for (int i = 0; i < items.Length; i++)
			{
				string item = items[i];
				string issue = BetCalculator.ExtractBetween(item, "\"n\":\"", "\"", 0);
				// The raw issue is first mapped by the platform's GetAppExpect and then formatted
				// for this lottery.
				issue = Platform.GetAppExpect(LotteryType, issue, false);
				issue = BetCalculator.FormatNumberForLottery(issue, this.LotteryType);
				// The site names no issue on sale: the one after the newest draw is bet next.
				if (i == 0)
				{
					this.Platform.Expect = BetCalculator.GetNextExpect(issue, "");
				}
				string number = BetCalculator.ExtractBetween(item, "\"o\":\"", "\"", 0);
				// 11选5 numbers keep the site's format; every other lottery is normalised.
				if (!this.Context.LotteryName.Contains("11选5"))
				{
					number = BetCalculator.NormalizeNumbersForLottery(number, this.LotteryType);
				}
				if (this.Context.LotteryName.Contains("PK10") || this.Context.LotteryName.Contains("飞艇"))
				{
					number = BetCalculator.ConvertPairsToNumbers(number);
				}
				if (this.IsValidNumber(number))
				{
					string line = issue + "\t" + number;
					line = this.AddDatePrefix(line);
					this.Context.CheckedCount++;
					if (existingCodes.ContainsKey(line))
					{
						result = (!taskRunner.IsFinished() || addedCodes.Count > 0); // 表示还是有資料可新增的，先不清除已下载的资料
						canUpdate = false;
						break;
					}
					if (!addedCodes.ContainsKey(line))
					{
						addedCodes[line] = "";
						this.Context.AddedCount++;
					}
				}
			}
			if (canUpdate)
			{
				ResetIfStale(addedCodes, ref result);
			}
		}
		catch (WebException ex)
		{
			if (ex.Response != null && ((HttpWebResponse)ex.Response).StatusCode == HttpStatusCode.Forbidden)
			{
				var getHttpWebResponseMsg = "平台开奖返回403，请联系平台客服确认。";
				AppStatus.AddErrorMessage(new ExecutionHistory { Type = "开奖失败", Message = getHttpWebResponseMsg, DateTime = DateTime.Now });
				AppStatus.WarnMessage = getHttpWebResponseMsg;
			}
			else
			{
				var getHttpWebResponseMsg = string.Format("平台开奖返回{0}，网路环境不佳。", ex.Response != null ? ((HttpWebResponse)ex.Response).StatusCode.ToString() : ex.Status.ToString());
				AppStatus.AddErrorMessage(new ExecutionHistory { Type = "开奖失败", Message = getHttpWebResponseMsg, DateTime = DateTime.Now });
				AppStatus.WarnMessage = getHttpWebResponseMsg;
			}
		}
		catch
		{
		}
		this.AppendNewCodes(result, addedCodes);
		return result;
	}
	/// <summary>
	/// Fetcher for fbao_0, shyl, wtyl, sjyl, mtyl, ysyl, jdyl, jyyl and ndyl. Sends a GraphQL
	/// GetLotteryCycle query for the last 20 results plus the current cycle, and logs in again (3
	/// attempts) on an empty body, missing history, a broken connection or Platform.NeedRelogin.
	/// Platform.Expect and ExpectID come from the current cycle. Unlike most fetchers, any
	/// exception returns false outright.
	/// </summary>
	private bool FetchFbaoCodes(int lotteryId)
	{
		bool result = false;
		this.Context.AddedCount = 0;
		this.Context.CheckedCount = 0;
		Dictionary<string, string> addedCodes = new Dictionary<string, string>();
		string response = "";
		try
		{
			string indexCode = this.Platform.GetIndexCode(this.LotteryType);
			string indexLine = this.Platform.GetIndexLine();
			int rowCount = 20;
			// Inside the format string the query's braces are written as parentheses and its
			// parentheses as square brackets, so string.Format sees only {0} (game id) and {1}
			// (row count); ReplacePostdataChar is applied next and the square brackets become
			// parentheses again.
			string postdata = string.Format("(\"operationName\":\"GetLotteryCycle\",\"variables\":(\"game_id\":{0},\"row_count\":{1}),\"query\":\"query GetLotteryCycle[$game_id: Int!, $row_count: Int] (\n  LotteryGame[game_id: $game_id] (\n    game_id\n    game_value\n    lottery_cycle_now (\n      now_cycle_id\n      now_cycle_value\n      now_cycle_count_down\n      last_cycle_value\n      last_cycle_game_result\n      future_cycle_list (\n        cycle_id\n        cycle_value\n        __typename\n      )\n      __typename\n    )\n    lottery_result_history[row_count: $row_count] (\n      cycle_value\n      game_result\n      open_time\n      __typename\n    )\n    __typename\n  )\n)\n\")", Platform.GetBetsLotteryID(LotteryType), rowCount);
			postdata = Platform.ReplacePostdataChar(postdata).Replace("[", "(").Replace("]", ")");
			HttpHelper.GetResponse1(ref response, indexCode, "POST", postdata, indexLine, 10000, "UTF-8", true, "", false);
			string history = BetCalculator.ExtractBetween(response, "\"lottery_result_history\":[{", "}]", 0);
			if (response == "" || history == "" || this.Platform.CheckBreakConnect(response) || this.Platform.NeedRelogin)
			{
				this.Platform.AgainLoginMain(this.LotteryType, response, 3, false);
				return false;
			}
			this.Platform.ErrorCount = 0;
			FbaoOpenCode fbaoOpenCode = JsonConvert.DeserializeObject<FbaoOpenCode>(response);
			Dictionary<string, string> existingCodes = BetCalculator.ToCodeDictionary(this.Codes);
			bool canUpdate = true;
			// Results are taken in the order the server returns them; nothing is sorted here, so
			// the overlap stop depends on the server listing newest first.
			foreach (lottery_result_history current in fbaoOpenCode.data.LotteryGame.lottery_result_history)
			{
				if (current.game_result != null)
				{
					this.Context.CheckedCount++;
					string cycle_value = current.cycle_value;
					string number = string.Join(string.Empty, current.game_result.ToArray());
					// Digits are joined with no separator by default; these names keep commas
					// between values.
					if (this.Context.LotteryName.Contains("动物") ||
						this.Context.LotteryName.Contains("PK10") || this.Context.LotteryName.Contains("飞艇") ||
						this.Context.LotteryName.Contains("11选5"))
					{
						number = string.Join(",", current.game_result.ToArray());
					}
					else if (this.LotteryType == LotteryType.BNBTCUPDOWN)
					{
						decimal high;
						decimal.TryParse(current.game_result[0], out high);
						decimal open;
						decimal.TryParse(current.game_result[1], out open);
						decimal diff = (high / open);
						string x = "平";
						if (diff > 0)
							x = "涨";
						else if (diff < 0)
							x = "跌";
						// The plus sign is dropped for a negative first value because its own
						// minus sign is printed.
						string y = "+";
						if (high < 0)
						{
							y = string.Empty;
						}
						number = string.Format("{0} {1}{2:f2}({3:P2})", x, y, high, diff);
					}
					string line = cycle_value + "\t" + number;
					line = this.AddDatePrefix(line);
					if (existingCodes.ContainsKey(line))
					{
						result = (!taskRunner.IsFinished() || addedCodes.Count > 0); // 表示还是有資料可新增的，先不清除已下载的资料
						canUpdate = false;
						break;
					}
					if (!addedCodes.ContainsKey(line))
					{
						addedCodes[line] = string.Empty;
						this.Context.AddedCount++;
					}
				}
			}
			if (canUpdate)
			{
				this.ResetIfStale(addedCodes, ref result);
			}
			this.AppendNewCodes(result, addedCodes);
			// Expect moves to the current cycle on the first run, and afterwards whenever the
			// current cycle carries a last-cycle result.
			if (string.IsNullOrEmpty(this.Platform.Expect))
			{
				this.Platform.Expect = fbaoOpenCode.data.LotteryGame.lottery_cycle_now.now_cycle_value;
				this.Platform.ExpectID = fbaoOpenCode.data.LotteryGame.lottery_cycle_now.now_cycle_id;
				BetCalculator.NextExpect = this.Platform.Expect;
			}
			else if (fbaoOpenCode.data?.LotteryGame?.lottery_cycle_now.last_cycle_game_result != null)
			{
				this.Platform.Expect = fbaoOpenCode.data.LotteryGame.lottery_cycle_now.now_cycle_value;
				this.Platform.ExpectID = fbaoOpenCode.data.LotteryGame.lottery_cycle_now.now_cycle_id;
				BetCalculator.NextExpect = this.Platform.Expect;
			}
		}
		catch (WebException ex)
		{
			if (ex.Response != null && ((HttpWebResponse)ex.Response).StatusCode == HttpStatusCode.Forbidden)
			{
				var getHttpWebResponseMsg = "平台开奖返回403，请联系平台客服确认。";
				AppStatus.AddErrorMessage(new ExecutionHistory { Type = "开奖失败", Message = getHttpWebResponseMsg, DateTime = DateTime.Now });
				AppStatus.WarnMessage = getHttpWebResponseMsg;
			}
			else
			{
				var getHttpWebResponseMsg = string.Format("平台开奖返回{0}，网路环境不佳。", ex.Response != null ? ((HttpWebResponse)ex.Response).StatusCode.ToString() : ex.Status.ToString());
				AppStatus.AddErrorMessage(new ExecutionHistory { Type = "开奖失败", Message = getHttpWebResponseMsg, DateTime = DateTime.Now });
				AppStatus.WarnMessage = getHttpWebResponseMsg;
			}
			return false;
		}
		catch
		{
			return false;
		}
		return result;
	}
	/// <summary>
	/// Fetcher for lotteries named with "涨跌", talking to the service at HttpHelper.CgUrl rather
	/// than the platform line. It reads the last 30 draw results, then the current cycle, records
	/// each draw as a direction with two values, always sets Platform.Expect and ExpectID to the
	/// current cycle, and finally posts a heartBeat mutation.
	/// </summary>
	private bool CgCrawl()
	{
		bool result = false;
		this.Context.AddedCount = 0;
		this.Context.CheckedCount = 0;
		Dictionary<string, string> addedCodes = new Dictionary<string, string>();
		string response = "";
		try
		{
			string historyQuery = "{\r\n      \"operationName\":\"lotteryDrawResultHistory\",\r\n      \"variables\":{\r\n         \"input\":{\r\n            \"lottery_id\":" + Platform.GetBetsLotteryID(LotteryType) + "\r\n         }\r\n      },\r\n      \"query\":\"query lotteryDrawResultHistory($input: LotteryDetailInput) {\\n  lottery_detail(input: $input) {\\n    lottery {\\n      id\\n      code\\n      __typename\\n    }\\n    draw_result_history(input: {limit: 30}) {\\n      cycle_id\\n      cycle_issue\\n      draw_result\\n      beforehand_draw {\\n        hash\\n        complete\\n        suffix\\n        __typename\\n      }\\n      __typename\\n    }\\n    __typename\\n  }\\n}\\n\"\r\n   }";
			HttpHelper.GetResponse1(ref response, HttpHelper.CgUrl + "/graphql", "POST", historyQuery, HttpHelper.CgUrl, 10000, "UTF-8", true, "", false);
			// A body containing "error" anywhere, for example a GraphQL errors array, is treated
			// as a login problem with 3 attempts.
			if (response == "" || response.Contains("error") || this.Platform.CheckBreakConnect(response) || this.Platform.NeedRelogin)
			{
				this.Platform.AgainLoginMain(this.LotteryType, response, 3, false);
				return false;
			}
			this.Platform.ErrorCount = 0;
			CgOpenCode cgOpenCode = JsonConvert.DeserializeObject<CgOpenCode>(response);
			string cycleQuery = "{\r\n   \"operationName\":\"lottery_cycle_query\",\r\n   \"variables\":{\r\n      \"input\":{\r\n         \"lottery_id\":" + Platform.GetBetsLotteryID(LotteryType) + "\r\n      }\r\n   },\r\n   \"query\":\"query lottery_cycle_query($input: LotteryDetailInput!) {\\n  lottery_detail(input: $input) {\\n    lottery {\\n      id\\n      code\\n      name\\n      base_type\\n      enabled\\n      __typename\\n    }\\n    now_cycle {\\n      cycle_id\\n      cycle_issue\\n      countdown\\n      is_allowed_bet_time\\n      beforehand_draw {\\n        hash\\n        complete\\n        suffix\\n        __typename\\n      }\\n      __typename\\n    }\\n    last_cycle {\\n      cycle_id\\n      cycle_issue\\n      draw_result\\n      beforehand_draw {\\n        hash\\n        complete\\n        suffix\\n        __typename\\n      }\\n      __typename\\n    }\\n    __typename\\n  }\\n}\\n\"\r\n}";
			HttpHelper.GetResponse1(ref response, HttpHelper.CgUrl + "/graphql", "POST", cycleQuery, HttpHelper.CgUrl, 10000, "UTF-8", true, "", false);
			CgLotteryCycle cgLotteryCycle = JsonConvert.DeserializeObject<CgLotteryCycle>(response);
			CgLotteryCycleNowCycle now_cycle = cgLotteryCycle.data.lottery_detail.now_cycle;
			Dictionary<string, string> existingCodes = BetCalculator.ToCodeDictionary(this.Codes);
			bool canUpdate = true;
			foreach (CgOpenCodeDrawResultHistory current in cgOpenCode.data.lottery_detail.draw_result_history)
			{
				this.Context.CheckedCount++;
				string cycle_issue = current.cycle_issue;
				// draw_result needs at least two entries; fewer throws at index 1 and the general
				// catch returns false. Values that fail to parse become 0, which counts as "平".
				decimal a;
				decimal.TryParse(current.draw_result.FirstOrDefault(), out a);
				decimal b;
				decimal.TryParse(current.draw_result.ToList()[1], out b);
				string x = "平";
				if (a > 0)
					x = "涨";
				else if (a < 0)
					x = "跌";
				string y = "";
				if (a > 0
				)
				{
					y = "+";
				}
				// Example: values 1.234 and 5.6 give "涨 +1.23(5.60)"; -2 and 3 give "跌
				// -2.00(3.00)", the minus coming from the number itself.
				string number = string.Format("{0} {1}{2:f2}({3:f2})", x, y, a, b);
				string line = cycle_issue + "\t" + number;
				line = this.AddDatePrefix(line);
				if (existingCodes.ContainsKey(line))
				{
					result = (!taskRunner.IsFinished() || addedCodes.Count > 0); // 表示还是有資料可新增的，先不清除已下载的资料
					canUpdate = false;
					break;
				}
				if (!addedCodes.ContainsKey(line))
				{
					addedCodes[line] = string.Empty;
					this.Context.AddedCount++;
				}
			}
			if (canUpdate)
			{
				this.ResetIfStale(addedCodes, ref result);
			}
			// Appended before Expect is updated and the heartbeat sent, so a later failure returns
			// false with the lines already in Codes.
			this.AppendNewCodes(result, addedCodes);
			this.Platform.Expect = now_cycle.cycle_issue;
			this.Platform.ExpectID = now_cycle.cycle_id;
			BetCalculator.NextExpect = this.Platform.Expect;
			string heartBeatQuery = "{\"query\":\"\\nmutation {\\n  heartBeat(input: {}) {\\n    success\\n  }\\n}\\n\",\"variables\":{},\"operationName\":null}";
			response = string.Empty;
			HttpHelper.GetResponse1(ref response, HttpHelper.CgUrl + "/graphql", "POST", heartBeatQuery, HttpHelper.CgUrl, 10000, "UTF-8", true, "", false);
		}
		catch (WebException ex)
		{

			if (ex.Response != null && ((HttpWebResponse)ex.Response).StatusCode == HttpStatusCode.Forbidden)
			{
				var getHttpWebResponseMsg = "平台开奖返回403，请联系平台客服确认。";
				AppStatus.AddErrorMessage(new ExecutionHistory { Type = "开奖失败", Message = getHttpWebResponseMsg, DateTime = DateTime.Now });
				AppStatus.WarnMessage = getHttpWebResponseMsg;
			}
			else
			{
				var getHttpWebResponseMsg = string.Format("平台开奖返回{0}，网路环境不佳。", ex.Response != null ? ((HttpWebResponse)ex.Response).StatusCode.ToString() : ex.Status.ToString());
				AppStatus.AddErrorMessage(new ExecutionHistory { Type = "开奖失败", Message = getHttpWebResponseMsg, DateTime = DateTime.Now });
				AppStatus.WarnMessage = getHttpWebResponseMsg;
			}
			return false;
		}
		catch
		{
			return false;
		}
		return result;

	}
	/// <summary>
	/// Up/down fetcher for ztyl, xbyl and xlyl. POSTs game_id with 60 rows, logs in again on HTTP
	/// 417 or a body code of 401, and walks issues by bet_no descending. An issue with both values
	/// 0 is undrawn and becomes the next bet target, which also refreshes odds and exchange rates;
	/// only issues with both values non-zero become lines, and a row with one zero and one non-zero
	/// value is skipped.
	/// </summary>
	private bool ZtCgCrawl()
	{
        bool result = false;
        this.Context.AddedCount = 0;
        this.Context.CheckedCount = 0;
        Dictionary<string, string> addedCodes = new Dictionary<string, string>();
        string response = "";
        try
        {
            string indexCode = this.Platform.GetIndexCode(this.LotteryType);
            var betLotteryId = this.Platform.GetBetsLotteryID(this.LotteryType);

            var bodyDic = new Dictionary<string, int>
				{
					{ "game_id", int.Parse(betLotteryId) },
					{ "nums", 60 }, 
				};
            var httpStatusCode = HttpHelper.GetResponse(ref response, indexCode, "POST", bodyDic.ToJson(), Platform.GetLine(), 10000, "UTF-8", true, false, "");
            if (httpStatusCode == HttpStatusCode.ExpectationFailed)
            {
                this.Platform.AgainLoginMain(this.LotteryType, response, 10, false);
                return false;
            }

            Platform.ErrorCount = 0;

            var result1 = JsonConvert.DeserializeObject<DzylOpenCodeResponse>(response);
            if (result1.code == 401)
            {
                this.Platform.AgainLoginMain(this.LotteryType, response, 10, false);
                return false;
            }

            Dictionary<string, string> existingCodes = BetCalculator.ToCodeDictionary(this.Codes);
            bool issueFlag = true;
            // Key under which the ratio for this platform account and lottery is stored in
            // Platform.PrizeStorage.
            var keyIndex = $"{AppState.AccountData.PTID}_{LotteryType}";

            foreach (var item in result1.data.OrderByDescending(t => t.bet_no))
            {
                this.Context.CheckedCount++;
                string cycle_issue = item.bet_no;
                decimal begin_money;
                decimal.TryParse(item.begin_money, out begin_money);
                decimal end_money;
                decimal.TryParse(item.end_money, out end_money);

                if (begin_money == 0 && end_money == 0)
                {
                    // Reduces to: NextExpect is non-empty and equals this issue. The target
                    // already recorded is skipped, so its rates are not fetched again.
                    if (!String.IsNullOrEmpty(BetCalculator.NextExpect) && (String.IsNullOrEmpty(BetCalculator.NextExpect) || BetCalculator.NextExpect.Equals(item.bet_no)))
                    {
                        continue;
                    }
                    Platform.Expect = item.bet_no;
                    BetCalculator.NextExpect = Platform.Expect;
                    try
                    {
                        var bteDic = new Dictionary<string, int> { { "id", int.Parse(betLotteryId) } };
                        var getAppGameOpenTime = Platform.GetLine() + "/game/open_time";
                        HttpHelper.GetResponse(ref response, getAppGameOpenTime, "POST", bteDic.ToJson(), Platform.GetLine(), 10000, "UTF-8", true, false, "");
                        var gameOpenTimeResult = JsonConvert.DeserializeObject<DzylOpenTimeResponse>(response);
                        // Stored as "ratio:ratio", the same ratio on both sides of the colon,
                        // overwriting any earlier entry for the key.
                        if (Platform.PrizeStorage.TryGetValue(keyIndex, out string existingPrize))
                            Platform.PrizeStorage[keyIndex] = $"{gameOpenTimeResult.data.ratio}:{gameOpenTimeResult.data.ratio}";
                        else
                            Platform.PrizeStorage.Add(keyIndex, $"{gameOpenTimeResult.data.ratio}:{gameOpenTimeResult.data.ratio}");

                        //刷新匯率
                        var updateRatioUrl = Platform.GetLine() + "/app/tokens_price";
                        // Any reply other than code 200 leaves AppStatus.CurrencyExchangeRate as
                        // it was and only logs the body.
                        HttpHelper.GetResponse1(ref response, updateRatioUrl, "POST", "", updateRatioUrl, 10000, "UTF-8", true, "", false);
                        var ratioResult = JsonConvert.DeserializeObject<DzylResponse<Dictionary<string, decimal>>>(response);
                        if (ratioResult.code == 200)
                            AppStatus.CurrencyExchangeRate = ratioResult.data;
                        else
                            WebLog.WebLogAgent.Warn("更新賠率失敗 " + response);

                        //刷新賠率
                        var appSystemConfig = AppState.CurrentPlatform.GetBalanceTypeDicDzyl();
                        // GetBalanceTypeDicDzyl is called on AppState.CurrentPlatform, not on this
                        // fetcher's Platform; its systemRatio text is itself JSON and is parsed a
                        // second time.
                        if (appSystemConfig != null)
                        {
                            var ratioConfig = JsonConvert.DeserializeObject<Models.DzSystemRatio>(appSystemConfig.data.system_config.systemRatio);
                            AppStatus.dzRatios = ratioConfig.ratios;
                            AppStatus.SpecialRules = appSystemConfig.data.game_special_rules;
                        }
                        // Both success and failure continue the loop, so a failed rate refresh
                        // never stops history collection; the failure is only logged.
                        continue;
                    }
                    catch (Exception ex)
                    {
                        WebLog.WebLogAgent.Warn("更新賠率失敗 " + response + ", " + ex.StackTrace);
                        continue;
                    }
                }

                //正式開獎，並且不是跳號
                if (begin_money != 0 && end_money != 0)
                {
                    string x = "平";
                    string y = "";
                    // Example: begin 100, end 101.5 gives "涨 +100.00(101.50)"; begin 100, end 99
                    // gives "跌 -100.00(99.00)". The sign marks the direction, not the sign of the
                    // begin value.
                    if (end_money > begin_money)
                    {
                        x = "涨";
                        y = "+";
                    }
                    else if (begin_money > end_money)
                    {
                        x = "跌";
                        y = "-";
                    }
                    string number = string.Format("{0} {1}{2:f2}({3:f2})", x, y, begin_money, end_money);
                    string line = cycle_issue + "\t" + number;
                    line = this.AddDatePrefix(line);
                    if (existingCodes.ContainsKey(line))
                    {
                        result = (!taskRunner.IsFinished() || addedCodes.Count > 0); // 表示还是有資料可新增的，先不清除已下载的资料
                        issueFlag = false;
                        break;
                    }
                    if (!addedCodes.ContainsKey(line))
                    {
                        addedCodes[line] = string.Empty;
                        this.Context.AddedCount++;
                    }
                }
                continue;
            }

            // Same rule as the other fetchers: only a batch with no overlap goes through
            // ResetIfStale.
            if (issueFlag)
                this.ResetIfStale(addedCodes, ref result);

            this.AppendNewCodes(result, addedCodes);
        }
        catch (WebException ex)
        {

            if (ex.Response != null && ((HttpWebResponse)ex.Response).StatusCode == HttpStatusCode.Forbidden)
            {
                var getHttpWebResponseMsg = "平台开奖返回403，请联系平台客服确认。";
                AppStatus.AddErrorMessage(new ExecutionHistory { Type = "开奖失败", Message = getHttpWebResponseMsg, DateTime = DateTime.Now });
                AppStatus.WarnMessage = getHttpWebResponseMsg;
            }
            else
            {
                var getHttpWebResponseMsg = string.Format("平台开奖返回{0}，网路环境不佳。", ex.Response != null ? ((HttpWebResponse)ex.Response).StatusCode.ToString() : ex.Status.ToString());
                AppStatus.AddErrorMessage(new ExecutionHistory { Type = "开奖失败", Message = getHttpWebResponseMsg, DateTime = DateTime.Now });
                AppStatus.WarnMessage = getHttpWebResponseMsg;
            }
            return false;
        }
        catch
        { 
            return false;
        }
        return result;
    }

	/// <summary>
	/// Fetcher for qiyi_0, ddyl_0, xhui, lszx and olyl. POSTs for the last 20 issues, checks that
	/// the OldIssues text exists, then parses the full JSON as XhuiOpenCode and uses its OldIssues
	/// list and CurrentIssue. The batch is appended before the next Expect is chosen with the same
	/// keep-while-pending rule as FetchGdylCodes.
	/// </summary>
	private bool FetchXhuiCodes(int lotteryId)
	{
		bool result = false;
		this.Context.AddedCount = 0;
		this.Context.CheckedCount = 0;
		Dictionary<string, string> addedCodes = new Dictionary<string, string>();
		string response = "";

		try
		{
			string indexCode = this.Platform.GetIndexCode(this.LotteryType);
			string lotteryLine = this.Platform.GetLotteryLine(this.LotteryType, false);
			string postdata = "{\"OldIssueLength\":20}";
			HttpHelper.GetResponse(ref response, indexCode, "POST", postdata, lotteryLine, 10000, "UTF-8", true, false, "");
			string oldIssues = BetCalculator.ExtractBetween(response, "\"OldIssues\":[", "]", 0);
			if (response == "" || oldIssues == "" || this.Platform.CheckBreakConnect(response))
			{
				this.Platform.AgainLoginMain(this.LotteryType, response, 10, false);
				return false;
			}
			this.Platform.ErrorCount = 0;
			XhuiOpenCode xhuiOpenCode = JsonConvert.DeserializeObject<XhuiOpenCode>(response);
			Dictionary<string, string> existingCodes = BetCalculator.ToCodeDictionary(this.Codes);
			bool canUpdate = true;
			foreach (IntelligentPlanning.OldIssue current in xhuiOpenCode.OldIssues)
			{
				if (!string.IsNullOrEmpty(current.WinningNumber))
				{
					this.Context.CheckedCount++;
					string winningNumber = current.WinningNumber.Replace(",", string.Empty);
					// PK10, 飞艇, 动物运动 and 11选5 keep commas; every other lottery gets packed digits.
					if (this.Context.LotteryName.Contains("PK10") || this.Context.LotteryName.Contains("飞艇") || this.Context.LotteryName.Contains("动物运动"))
					{
						winningNumber = current.WinningNumber;
					}
					else if (this.Context.LotteryName.Contains("11选5"))
					{
						winningNumber = current.WinningNumber;
					}
					string line = current.SerialNumber + "\t" + winningNumber;
					line = this.AddDatePrefix(line);
					if (existingCodes.ContainsKey(line))
					{
						result = (!taskRunner.IsFinished() || addedCodes.Count > 0); // 表示还是有資料可新增的，先不清除已下载的资料
						canUpdate = false;
						break;
					}
					if (!addedCodes.ContainsKey(line))
					{
						addedCodes[line] = string.Empty;
						this.Context.AddedCount++;
					}
				}
			}
			if (canUpdate)
			{
				this.ResetIfStale(addedCodes, ref result);
			}
			this.AppendNewCodes(result, addedCodes);
			// Expect follows CurrentIssue.SerialNumber when empty, and later only once its issue
			// shows a winning number or leaves OldIssues.
			if (string.IsNullOrEmpty(this.Platform.Expect))
			{
				this.Platform.Expect = xhuiOpenCode.CurrentIssue.SerialNumber;
				BetCalculator.NextExpect = this.Platform.Expect;
			}
			else
			{
				var isContainsExpect = xhuiOpenCode.OldIssues.FirstOrDefault(t => t.SerialNumber.Equals(Platform.Expect))?.WinningNumber;
				var isContainsExpectInOldIssues = xhuiOpenCode?.OldIssues?.Exists(t => t.SerialNumber.Equals(Platform.Expect));
				if (!String.IsNullOrEmpty(isContainsExpect) || !isContainsExpectInOldIssues.GetValueOrDefault())
				{
					this.Platform.Expect = xhuiOpenCode.CurrentIssue.SerialNumber;
					BetCalculator.NextExpect = this.Platform.Expect;
				}
			}
		}
		catch (WebException ex)
		{

			if (ex.Response != null && ((HttpWebResponse)ex.Response).StatusCode == HttpStatusCode.Forbidden)
			{
				var getHttpWebResponseMsg = "平台开奖返回403，请联系平台客服确认。";
				AppStatus.AddErrorMessage(new ExecutionHistory { Type = "开奖失败", Message = getHttpWebResponseMsg, DateTime = DateTime.Now });
				AppStatus.WarnMessage = getHttpWebResponseMsg;
			}
			else
			{
				var getHttpWebResponseMsg = string.Format("平台开奖返回{0}，网路环境不佳。", ex.Response != null ? ((HttpWebResponse)ex.Response).StatusCode.ToString() : ex.Status.ToString());
				AppStatus.AddErrorMessage(new ExecutionHistory { Type = "开奖失败", Message = getHttpWebResponseMsg, DateTime = DateTime.Now });
				AppStatus.WarnMessage = getHttpWebResponseMsg;
			}
		}
		catch
		{
		}
		return result;
	}
	/// <summary>
	/// Adds every batch line to the end of Codes and to NewCodes and counts it in StoredCount, but
	/// only when success is true; a false result or a null batch changes nothing. Codes stays
	/// unsorted until FetchAndStore sorts it.
	/// </summary>
	private void AppendNewCodes(bool success, Dictionary<string, string> pAddData = null)
	{
		if (success && pAddData != null)
		{
			foreach (string item in pAddData.Keys)
			{
				this.Codes.Add(item);
				this.NewCodes.Add(item);
				this.StoredCount++;
			}
		}
	}
	/// <summary>
	/// Judges a batch that had no overlap with Codes. With MinNewCount 0 it does nothing. A batch
	/// of MinNewCount or more lines, or a single line that is not the issue after the current
	/// newest, wipes Codes and CodeFileStore, zeroes StoredCount and sets success, so the batch
	/// becomes the new history. Example with MinNewCount 5: 7 lines reset the history; 1 next-issue
	/// line is simply accepted; 3 lines leave success unchanged. With MinNewCount 1 any single line
	/// counts as too many and resets.
	/// </summary>
	private bool ResetIfStale(Dictionary<string, string> pAddData, ref bool success)
	{
		if (this.MinNewCount != 0)
		{
			bool tooMany = pAddData.Count >= this.MinNewCount;
			bool notNext = false;
			if (pAddData.Count == 1)
			{
				List<string> list = BetCalculator.GetDictionaryKeys<string>(pAddData);
				string addedIssue = list[0].Split(new char[]
				{
					'\t'
				})[0];
				// Read before any clearing, so the comparison uses the newest stored issue; for
				// the PK10 lottery code both values carry the date prefix.
				string latestIssue = this.GetLatestIssue();
				if (BetCalculator.GetNextExpect(latestIssue, "") != addedIssue)
				{
					notNext = true;
				}
				else
				{
					success = true;
				}
			}
			if (tooMany || notNext)
			{
				this.Codes.Clear();
				CodeFileStore.ClearCodes(this.Context.LotteryCode);
				this.StoredCount = 0;
				success = true;
				return true;
			}
		}
		return false;
	}
	/// <summary>
	/// Accepts a number only by length for its lottery group: 5 digits for GPSSC, 14 characters for
	/// GP11X5 (a five-pair comma list such as 01,02,03,04,05), 20 for GPPK10 (ten two-digit values
	/// without separators) and 3 for GP3D. Any other group always fails, so its draws are never
	/// recorded by the fetchers that call this.
	/// </summary>
	private bool IsValidNumber(string number)
	{
		int length = number.Length;
		var lotteryGroup = BetCalculator.GetLotteryGroup(this.Context.LotteryName, this.Context.LotteryCode);
		switch (lotteryGroup)
		{
			case LotteryGroup.GPSSC:
				return length == 5 && BetCalculator.IsNumeric(number);
			case LotteryGroup.GP11X5:
				return length == 14;
			case LotteryGroup.GPPK10:
				return length == 20;
			case LotteryGroup.GP3D:
				return length == 3;
			default:
				return false;
		}
	}
	/// <summary>
	/// Only for lottery code "PK10": rewrites "issue&lt;TAB&gt;number" as "&lt;date&gt;
	/// issue&lt;TAB&gt;number", with the date from AppState.PK10IssueDates for that issue or else
	/// today's date as yyyy-MM-dd. Every fetcher applies it before the existing-line lookup, so a
	/// stored and a fresh PK10 line match only when both got the same date. A line without a tab
	/// throws at index 1.
	/// </summary>
	private string AddDatePrefix(string line)
	{
		string text = line;
		if (this.Context.LotteryCode == "PK10")
		{
			string period = text.Split(new char[]
			{
				'\t'
			})[0];
			string number = text.Split(new char[]
			{
				'\t'
			})[1];
			string key = DateTime.Now.ToString("yyyy-MM-dd");
			if (AppState.PK10IssueDates.ContainsKey(period))
			{
				key = AppState.PK10IssueDates[period];
			}
			text = key + " " + period + "\t" + number;
		}
		return text;
	}
	/// <summary>
	/// OpenData mode always gets 100 login attempts; other modes get the value passed in, 3 by
	/// default.
	/// </summary>
	private int GetRetryCount(int retryCount = 3)
	{
		var result = retryCount;
		if (AppState.CurrentAppType == AppType.OpenData)
		{
			result = 100;
		}
		return result;
	}
	/// <summary>
	/// Outside OpenData mode it always allows a login retry; in OpenData mode only when this
	/// lottery code is the one configured for the platform. The dictionary indexer throws
	/// KeyNotFoundException for an unknown platform name, which the callers' catch blocks turn into
	/// false.
	/// </summary>
	private bool ShouldRelogin()
	{
		bool result = false;
		if (AppState.CurrentAppType != AppType.OpenData || AppState.PlatformLotteryCodes[this.Platform.PTName] == this.Context.LotteryCode)
		{
			result = true;
		}
		return result;
	}
	/// <summary>
	/// OpenData mode only: takes the issue of Codes[0], keeps just the text after the first space
	/// for LotteryType.PK10 to drop the date, and stores the following issue in LatestIssue. A
	/// malformed line, such as a PK10 issue without a space, throws and is ignored, leaving
	/// LatestIssue unchanged.
	/// </summary>
	private void UpdateLatestIssue()
	{
		try
		{
			if (AppState.CurrentAppType == AppType.OpenData && this.Codes.Count > 0)
			{
				string text = this.Codes[0];
				string[] parts = text.Split(new char[]
				{
					'\t'
				});
				string issue = parts[0];
				if (this.LotteryType == LotteryType.PK10)
				{
					string[] issueParts = issue.Split(new char[]
					{
						' '
					});
					issue = issueParts[1];
				}
				this.LatestIssue = BetCalculator.GetNextExpect(issue, this.Context.LotteryCode);
			}
		}
		catch
		{
		}
	}
	/// <summary>
	/// Fetcher for tmyl and llyl. GETs the history, logs in again on HTTP 417, keeps entries that
	/// have a numero, and sets Platform.Expect to the issue after the first entry's numero without
	/// touching BetCalculator.NextExpect. An empty content list throws at the Expect step, before
	/// ResetIfStale runs.
	/// </summary>
	private bool tmyl_opencode(int lotteryId)
	{
		bool result = false;
		this.Context.AddedCount = 0;
		this.Context.CheckedCount = 0;
		Dictionary<string, string> addedCodes = new Dictionary<string, string>();
		string response = "";
		try
		{

			string indexCode = this.Platform.GetIndexCode(this.LotteryType);
			var httpStatusCode = HttpHelper.GetResponse(ref response, indexCode, "GET", string.Empty, Platform.GetLine(), 10000, "UTF-8", true, false, "");
			if (httpStatusCode == HttpStatusCode.ExpectationFailed)
			{
				this.Platform.AgainLoginMain(this.LotteryType, response, 10, false);
				return false;
			}
			this.Platform.ErrorCount = 0;
			var openCodeHistory = JsonConvert.DeserializeObject<TmylOpenCodeHistory>(response);
			Dictionary<string, string> existingCodes = BetCalculator.ToCodeDictionary(this.Codes);
			bool canUpdate = true;
			foreach (var history in openCodeHistory.content)
			{
				if (history.numero != null)
				{
					this.Context.CheckedCount++;
					// Commas are removed except for 11选5, PK10 and 飞艇, which keep the site's list.
					string winNo = history.winNo.Replace(",", string.Empty);
					if (this.Context.LotteryName.Contains("11选5"))
					{
						winNo = history.winNo;
					}
					if (this.Context.LotteryName.Contains("PK10") || this.Context.LotteryName.Contains("飞艇"))
					{
						winNo = history.winNo;
					}
					string line = history.numero + "\t" + winNo;
					line = this.AddDatePrefix(line);
					if (existingCodes.ContainsKey(line))
					{
						result = (!taskRunner.IsFinished() || addedCodes.Count > 0); // 表示还是有資料可新增的，先不清除已下载的资料
						canUpdate = false;
						break;
					}
					if (!addedCodes.ContainsKey(line))
					{
						addedCodes[line] = string.Empty;
						this.Context.AddedCount++;
					}
				}
			}
			var firstOrDefault = openCodeHistory.content.FirstOrDefault();
			this.Platform.Expect = BetCalculator.GetNextExpect(firstOrDefault.numero, "");
			if (canUpdate)
			{
				this.ResetIfStale(addedCodes, ref result);
			}
		}
		catch (WebException ex)
		{
			if (ex.Response != null && ((HttpWebResponse)ex.Response).StatusCode == HttpStatusCode.Forbidden)
			{
				var getHttpWebResponseMsg = "平台开奖返回403，请联系平台客服确认。";
				AppStatus.AddErrorMessage(new ExecutionHistory { Type = "开奖失败", Message = getHttpWebResponseMsg, DateTime = DateTime.Now });
				AppStatus.WarnMessage = getHttpWebResponseMsg;
			}
			else
			{
				var getHttpWebResponseMsg = string.Format("平台开奖返回{0}，网路环境不佳。", ex.Response != null ? ((HttpWebResponse)ex.Response).StatusCode.ToString() : ex.Status.ToString());
				AppStatus.AddErrorMessage(new ExecutionHistory { Type = "开奖失败", Message = getHttpWebResponseMsg, DateTime = DateTime.Now });
				AppStatus.WarnMessage = getHttpWebResponseMsg;
			}
		}
		catch (Exception)
		{
		}
		AppendNewCodes(result, addedCodes);
		return result;
	}
	/// <summary>
	/// Fetcher for dzyl and, outside the up/down group, ztyl, xbyl and xlyl. Same request and login
	/// checks as ZtCgCrawl, but every row becomes a line from bet_open_number. Afterwards it asks
	/// /game/open_time for the current bet_no; when that differs from Platform.Expect it updates
	/// Expect and NextExpect and, unless AppState.CurrentPlatform is xbyl, refreshes exchange rates
	/// and odds. Any exception other than a WebException is logged, added to the error list and
	/// triggers a login retry.
	/// </summary>
	private bool dzyl_opencode(int index)
	{
		bool result = false;
		this.Context.AddedCount = 0;
		this.Context.CheckedCount = 0;
		Dictionary<string, string> addedCodes = new Dictionary<string, string>();
		string response = "";
		try
		{
			string indexCode = this.Platform.GetIndexCode(this.LotteryType);
			var betLotteryId = this.Platform.GetBetsLotteryID(this.LotteryType);

			var bodyDic = new Dictionary<string, int>
				{
					{ "game_id", int.Parse(betLotteryId) },
					{ "nums", 60 }, 
				};
			var httpStatusCode = HttpHelper.GetResponse(ref response, indexCode, "POST", bodyDic.ToJson(), Platform.GetLine(), 10000, "UTF-8", true, false, "");
			if (httpStatusCode == HttpStatusCode.ExpectationFailed)
			{
				this.Platform.AgainLoginMain(this.LotteryType, response, 10, false);
				return false;
			}
			this.Platform.ErrorCount = 0;
			var dzylOpenCodeResponse = JsonConvert.DeserializeObject<DzylOpenCodeResponse>(response);
            if (dzylOpenCodeResponse.code == 401)
            {
                this.Platform.AgainLoginMain(this.LotteryType, response, 10, false);
                return false;
            }

            Dictionary<string, string> existingCodes = BetCalculator.ToCodeDictionary(this.Codes);
			bool canUpdate = true;
			foreach (var data in dzylOpenCodeResponse.data.OrderByDescending(t =>t.bet_no))
			{
				Context.CheckedCount++;
				string winNo = data.bet_open_number.Replace(",", string.Empty);
				// Comma handling is chosen by the configured lottery group rather than by name:
				// 11X5 and PK10 groups keep commas.
				if (AppState.CurrentConfig.Lottery.Group == ConfigurationStatus.LotteryGroup.GP11X5 || AppState.CurrentConfig.Lottery.Group == ConfigurationStatus.LotteryGroup.GPPK10)
				{
					winNo = data.bet_open_number;
				}
				string line = data.bet_no + "\t" + winNo;
				line = this.AddDatePrefix(line);
				if (existingCodes.ContainsKey(line))
				{
					result = (!taskRunner.IsFinished() || addedCodes.Count > 0); // 表示还是有資料可新增的，先不清除已下载的资料
					canUpdate = false;
					break;
				}
				if (!addedCodes.ContainsKey(line))
				{
					addedCodes[line] = string.Empty;
					Context.AddedCount++;
				}
			}

			//換算開獎時間 + 取得賠率表
			var areaDic = new Dictionary<string, int> { { "id", int.Parse(betLotteryId) } };
			var appBaseUrl = Platform.GetLine() + "/game/open_time";
			HttpHelper.GetResponse(ref response, appBaseUrl, "POST", areaDic.ToJson(), Platform.GetLine(), 10000, "UTF-8", true, false, "");

			var appBaseRes = JsonConvert.DeserializeObject<DzylOpenTimeResponse>(response);
			// A null Platform.Expect throws here, which the general catch handles as a data error
			// followed by a login retry.
			if (!Platform.Expect.Equals(appBaseRes.data.bet_no))
			{
				Platform.Expect = appBaseRes.data.bet_no;
				BetCalculator.NextExpect = Platform.Expect;
				try
				{
                    // The rate refresh sits in its own try, so its failure is logged without
                    // losing the history batch.
                    if (AppState.CurrentPlatform != AppState.xbyl)
                    {
                        //刷新匯率
                        var url3 = Platform.GetLine() + "/app/tokens_price";
                        HttpHelper.GetResponse1(ref response, url3, "POST", "", url3, 10000, "UTF-8", true, "", false);
                        var responseMoenyRate = JsonConvert.DeserializeObject<DzylResponse<Dictionary<string, decimal>>>(response);
                        if (responseMoenyRate.code == 200)
                            AppStatus.CurrencyExchangeRate = responseMoenyRate.data;
                        else
                            WebLog.WebLogAgent.Warn("更新賠率失敗 " + response);

                        //刷新賠率
                        var appSystemConfig = AppState.CurrentPlatform.GetBalanceTypeDicDzyl();
                        if (appSystemConfig != null)
                        {
                            var ratioConfig = JsonConvert.DeserializeObject<Models.DzSystemRatio>(appSystemConfig.data.system_config.systemRatio);
                            AppStatus.dzRatios = ratioConfig.ratios;
                            AppStatus.SpecialRules = appSystemConfig.data.game_special_rules;
                        }
                    }
				}
				catch (Exception ex)
				{
					WebLog.WebLogAgent.Warn("更新賠率失敗 " + response + ", " + ex.StackTrace);
				}
			}

			if (canUpdate)
			{
				this.ResetIfStale(addedCodes, ref result);
			}
			this.AppendNewCodes(result, addedCodes);
		}
		catch (WebException ex)
		{
			if (ex.Response != null && ((HttpWebResponse)ex.Response).StatusCode == HttpStatusCode.Forbidden)
			{
				var getHttpWebResponseMsg = "平台开奖返回403，请联系平台客服确认。";
				AppStatus.AddErrorMessage(new ExecutionHistory { Type = "开奖失败", Message = getHttpWebResponseMsg, DateTime = DateTime.Now });
				AppStatus.WarnMessage = getHttpWebResponseMsg;
			}
			else
			{
				var getHttpWebResponseMsg = string.Format("平台开奖返回{0}，网路环境不佳。", ex.Response != null ? ((HttpWebResponse)ex.Response).StatusCode.ToString() : ex.Status.ToString());
				AppStatus.AddErrorMessage(new ExecutionHistory { Type = "开奖失败", Message = getHttpWebResponseMsg, DateTime = DateTime.Now });
				AppStatus.WarnMessage = getHttpWebResponseMsg;
			}
		}
		catch (Exception ex)
		{
			AppStatus.AddErrorMessage(new ExecutionHistory { Type = "开奖失败", Message = "开奖失败，返回资料异常", DateTime = DateTime.Now });
			WebLog.WebLogAgent.Warn("开奖失败 " + response + ", " + ex.StackTrace);
			Platform.AgainLoginMain(this.LotteryType, response, 10, false);
		}
		return result;
	}

	/// <summary>
	/// Fetcher for cyyl. GETs the history, logs in again on HTTP 401 or a body whose success flag
	/// is false, and walks openCodes by issueNO descending. Expect follows items.nextIssue whenever
	/// it differs. Any exception other than a WebException is logged, added to the error list and
	/// triggers a login retry.
	/// </summary>
	private bool cyyl_opencode(int index)
	{
		bool result = false;
		this.Context.AddedCount = 0;
		this.Context.CheckedCount = 0;
		Dictionary<string, string> addedCodes = new Dictionary<string, string>();
		string response = "";
		try
		{
			string indexCode = this.Platform.GetIndexCode(this.LotteryType);
			var httpStatusCode = HttpHelper.GetResponse1(ref response, indexCode, "GET", string.Empty, Platform.GetLine(), 10000, "UTF-8", true, "", false);
			if (httpStatusCode == HttpStatusCode.Unauthorized)
			{
				this.Platform.AgainLoginMain(this.LotteryType, response, 10, false);
				return false;
			}
			this.Platform.ErrorCount = 0;
			var cyResult = JsonConvert.DeserializeObject<IntelligentPlanning.Models.CYYL.CyResult<IntelligentPlanning.Models.CYYL.CyIssue>>(response);
			if (!cyResult.success)
			{
				this.Platform.AgainLoginMain(this.LotteryType, response, 10, false);
				return false;
			}
			Dictionary<string, string> existingCodes = BetCalculator.ToCodeDictionary(this.Codes);
			bool canUpdate = true;
			foreach (var issue in cyResult.items.openCodes.OrderByDescending(t => t.issueNO))
			{
				this.Context.CheckedCount++;
				string openCode = issue.openCode.Replace(",", string.Empty);
				if (AppState.CurrentConfig.Lottery.Group == ConfigurationStatus.LotteryGroup.GP11X5 || AppState.CurrentConfig.Lottery.Group == ConfigurationStatus.LotteryGroup.GPPK10)
				{
					openCode = issue.openCode;
				}
				// Issue numbers without the current year in front get it prepended, so issue 0456
				// in year YYYY becomes YYYY0456; issues already starting with the year are left
				// alone.
				int year = DateTime.Now.Year;
				string issueNo = issue.issueNO;
				if (!issueNo.StartsWith(year.ToString()))
				{
					issueNo = year.ToString() + issueNo;
				}
				string line = issueNo + "\t" + openCode;
				line = this.AddDatePrefix(line);
				if (existingCodes.ContainsKey(line))
				{
					result = (!taskRunner.IsFinished() || addedCodes.Count > 0); // 表示还是有資料可新增的，先不清除已下载的资料
					canUpdate = false;
					break;
				}
				if (!addedCodes.ContainsKey(line))
				{
					addedCodes[line] = string.Empty;
					this.Context.AddedCount++;
				}
			}
			// Expect takes nextIssue.issueNO as given, without the year prefix added to history
			// lines.
			if (!Platform.Expect.Equals(cyResult.items.nextIssue.issueNO))
			{
				Platform.Expect = cyResult.items.nextIssue.issueNO;
				BetCalculator.NextExpect = Platform.Expect;
			}
			if (canUpdate)
			{
				this.ResetIfStale(addedCodes, ref result);
			}
			this.AppendNewCodes(result, addedCodes);
		}
		catch (WebException ex)
		{
			if (ex.Response != null && ((HttpWebResponse)ex.Response).StatusCode == HttpStatusCode.Forbidden)
			{
				var getHttpWebResponseMsg = "平台开奖返回403，请联系平台客服确认。";
				AppStatus.AddErrorMessage(new ExecutionHistory { Type = "开奖失败", Message = getHttpWebResponseMsg, DateTime = DateTime.Now });
				AppStatus.WarnMessage = getHttpWebResponseMsg;
			}
			else
			{
				var getHttpWebResponseMsg = string.Format("平台开奖返回{0}，网路环境不佳。", ex.Response != null ? ((HttpWebResponse)ex.Response).StatusCode.ToString() : ex.Status.ToString());
				AppStatus.AddErrorMessage(new ExecutionHistory { Type = "开奖失败", Message = getHttpWebResponseMsg, DateTime = DateTime.Now });
				AppStatus.WarnMessage = getHttpWebResponseMsg;
			}
		}
		catch (Exception ex)
		{
			AppStatus.AddErrorMessage(new ExecutionHistory { Type = "开奖失败", Message = "开奖失败，返回资料异常", DateTime = DateTime.Now });
			WebLog.WebLogAgent.Warn("开奖失败 " + response + ", " + ex.StackTrace);
			Platform.AgainLoginMain(this.LotteryType, response, 10, false);
		}
		return result;
	}

	/// <summary>
	/// Fetcher for velterix. GETs the history, logs in again on HTTP 417, walks entries by id
	/// descending and records last5_num as the number, with no comma handling or validity check. It
	/// never changes Platform.Expect.
	/// </summary>
	private bool velterix_opencode(int index)
	{
		// Starts the shared WebSocketHelper on the platform line when it is not connected, before
		// any history request; a failed request does not undo that.
		if (!Utility.WebSocketHelper.IsConnected())
		{
			Utility.WebSocketHelper.Start(Platform.GetLine());
		}
		bool result = false;
		this.Context.AddedCount = 0;
		this.Context.CheckedCount = 0;
		Dictionary<string, string> addedCodes = new Dictionary<string, string>();
		string response = "";
		try
		{
			string indexCode = this.Platform.GetIndexCode(this.LotteryType);
			var httpStatusCode = HttpHelper.GetResponse(ref response, indexCode, "GET", string.Empty, Platform.GetLine(), 10000, "UTF-8", true, false, "");
			if (httpStatusCode == HttpStatusCode.ExpectationFailed)
			{
				this.Platform.AgainLoginMain(this.LotteryType, response, 10, false);
				return false;
			}
			this.Platform.ErrorCount = 0;
			var v6IssueResult = JsonConvert.DeserializeObject<IntelligentPlanning.Models.VELTERIX.V6IssueResult>(response);
			Dictionary<string, string> existingCodes = BetCalculator.ToCodeDictionary(this.Codes);
			bool canUpdate = true;
			foreach (var issue in v6IssueResult.data.OrderByDescending(t => t.id))
			{
				this.Context.CheckedCount++;
				string openCode = issue.last5_num;
				string line = issue.periods + "\t" + openCode;
				line = this.AddDatePrefix(line);
				if (existingCodes.ContainsKey(line))
				{
					result = (!taskRunner.IsFinished() || addedCodes.Count > 0); // 表示还是有資料可新增的，先不清除已下载的资料
					canUpdate = false;
					break;
				}
				if (!addedCodes.ContainsKey(line))
				{
					addedCodes[line] = string.Empty;
					this.Context.AddedCount++;
				}
			}
			if (canUpdate)
			{
				this.ResetIfStale(addedCodes, ref result);
			}
			this.AppendNewCodes(result, addedCodes);
		}
		catch (WebException ex)
		{
			if (ex.Response != null && ((HttpWebResponse)ex.Response).StatusCode == HttpStatusCode.Forbidden)
			{
				var getHttpWebResponseMsg = "平台开奖返回403，请联系平台客服确认。";
				AppStatus.AddErrorMessage(new ExecutionHistory { Type = "开奖失败", Message = getHttpWebResponseMsg, DateTime = DateTime.Now });
				AppStatus.WarnMessage = getHttpWebResponseMsg;
				WebLog.WebLogAgent.Warn("开奖失败 " + getHttpWebResponseMsg);
			}
			else
			{
				var getHttpWebResponseMsg = string.Format("平台开奖返回{0}，网路环境不佳。", ex.Response != null ? ((HttpWebResponse)ex.Response).StatusCode.ToString() : ex.Status.ToString());
				AppStatus.AddErrorMessage(new ExecutionHistory { Type = "开奖失败", Message = getHttpWebResponseMsg, DateTime = DateTime.Now });
				AppStatus.WarnMessage = getHttpWebResponseMsg;
				WebLog.WebLogAgent.Warn("开奖失败 " + getHttpWebResponseMsg);
			}
		}
		catch (Exception ex)
		{
			AppStatus.AddErrorMessage(new ExecutionHistory { Type = "开奖失败", Message = "开奖失败，返回资料异常", DateTime = DateTime.Now });
			WebLog.WebLogAgent.Warn("开奖失败 " + response + ", " + ex.StackTrace);
			Platform.AgainLoginMain(this.LotteryType, response, 10, false);
		}
		return result;
	}

	/// <summary>
	/// Inserts one line at the front of Codes, rewrites the text file and refreshes the list. The
	/// first Contains check avoids taking the lock for a known line; the second, inside the lock,
	/// stops two threads from inserting the same line. StoredCount is not changed here.
	/// </summary>
	public void SetOpenCode(string openCode)
	{
		if (!Codes.Contains(openCode))
		{
			lock (_lock)
			{
				if (!Codes.Contains(openCode))
				{
					Codes.Insert(0, openCode);
					BetCalculator.WriteFileLines(Context.DataFilePath, Codes);
					Program.MainForm.Invoke(AppState.RefreshListCallback, Codes, LotteryType, StoredCount);
				}
			}
		}
	}


	/// <summary>
	/// Per-fetcher settings and counters: file locations and lottery identity set by
	/// LoadInitialCodes, plus the counts of the latest fetch.
	/// </summary>
	public class FetchContext
	{
		/// <summary>
		/// Lines collected in the latest fetch; every fetcher sets it back to 0 before its request.
		/// </summary>
		public int AddedCount;

		/// <summary>
		/// Entries inspected in the latest fetch; fetchers that check IsValidNumber count only
		/// entries that pass it.
		/// </summary>
		public int CheckedCount;

		public string DataDirectory = "";

		public string DataFilePath = "";

		public string LotteryName = "";

		public string LotteryCode = "";
	}
}
