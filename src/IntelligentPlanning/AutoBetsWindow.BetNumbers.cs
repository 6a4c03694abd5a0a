/*
 * Works out the bet numbers for one draw of a betting scheme, and starts or stops the background
 * thread that places the bets. TryBuildBetNumbers is the main path. It checks that the plan's draw
 * follows the last opened draw, gets codes from CountNumber, and may invert them or tag them with
 * the draw number. It then empties them when profit, loss or time limits are hit, keeps only
 * still-active codes once adding is stopped, and stores the result on the BetsScheme as FN and PT
 * code dictionaries. ToggleAutoBets chooses start or stop from PlanRun. Starting registers a
 * thread in AppState.BackgroundThreads.ThreadDic under the AutoBets name, and stopping aborts the
 * thread with that same key. RefreshBetsSchemes, BuildTimesScheme and the validators rebuild and
 * check the scheme and multiplier settings, reporting problems through ErrorState or a ref error
 * string.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using System.Threading;
using System.Collections.Concurrent;

namespace IntelligentPlanning
{
    public partial class AutoBetsWindow : Form
    {
        /// <summary>
        /// 方案から当期の投注番号を作成する
        /// </summary>
        /// <param name="autoBets">プラン</param>
        /// <param name="plan">方案</param>
        /// <param name="betsScheme">投注設定</param>
        /// <param name="numberList">投注番号</param>
        /// <returns></returns>
        private bool TryBuildBetNumbers(ConfigurationStatus.AutoBets autoBets,
            ConfigurationStatus.SCPlan plan,
            ConfigurationStatus.BetsScheme betsScheme,
            ref List<string> numberList)
        {
            // 方案の計算をする前に投注番号をリセットする
            numberList.Clear();

            // The plan's draw number is parsed below. Its last character must be a digit, and its
            // first eight (or six) characters are compared as a day.
            string pExpect = plan.CurrentExpect;
            int openIndex = 0;
            // In a live run openIndex stays 0. In simulation it is the entry after CurrentIndex,
            // held at the last valid index: with 100 open entries, CurrentIndex 50 gives 51, and
            // CurrentIndex 99 gives 99.
            if (AppState.IsSimulating)
            {
                int index = AppState.SimulationInfo.CurrentIndex + 1;
                if (index >= AppState.OpenDataList.Count)
                {
                    openIndex = index - 1;
                }
                else
                {
                    openIndex = index;
                }
            }

            // Every exception in the adjacency check is written to the console and then ignored,
            // so the build goes on as if the check had passed. This covers an empty OpenDataList
            // (no entry at openIndex), a short draw number and a non-digit last character.
            try
            {
                // Only these four FNCHType values require the plan's draw to be next to the first
                // opened draw. All other scheme types skip the check.
                if (((betsScheme.SchemeInfo.FNCHType == ConfigurationStatus.SchemeCHType.CJKMTM) || (betsScheme.SchemeInfo.FNCHType == ConfigurationStatus.SchemeCHType.GJKMTM)) || (((betsScheme.SchemeInfo.FNCHType == ConfigurationStatus.SchemeCHType.KMTM) || (betsScheme.SchemeInfo.FNCHType == ConfigurationStatus.SchemeCHType.LHKMTM))))
                {
                    ConfigurationStatus.OpenData data = Enumerable.ElementAtOrDefault(AppState.OpenDataList, openIndex);
                    int planLast = int.Parse(pExpect.Last<char>().ToString());
                    int openLast = int.Parse(data.Expect.Last<char>().ToString());
                    // Only the last digits are compared, and both 1 and 9 count as adjacent so
                    // that a wrap past ten passes. Plan 5 and open 4 give 1, which is accepted;
                    // plan 0 and open 9 give 9, which is accepted; plan 7 and open 4 give 3, which
                    // is rejected unless it is a new day.
                    int distance = Math.Abs((int)(planLast - openLast));
                    // The first eight characters are first tried as a yyyyMMdd date. If they do
                    // not parse, both day prefixes switch to six characters before they are
                    // compared.
                    string openDay = data.Expect.Substring(0, 8);
                    string planDay = pExpect.Substring(0, 8);
                    DateTime time;
                    if (!DateTime.TryParseExact(openDay, "yyyyMMdd", null, System.Globalization.DateTimeStyles.None, out time))
                    {
                        openDay = data.Expect.Substring(0, 6);
                        planDay = pExpect.Substring(0, 6);
                    }
                    // A plan draw whose last digit is 1 on a day other than the opened draw's day
                    // is accepted at any distance.
                    bool isNewDay = (planLast == 1) && !openDay.Equals(planDay);
                    switch (distance)
                    {
                        case 1:
                        case 9:
                            break;

                        default:
                            if (!isNewDay)
                            {
                                // A rejected draw returns with numberList already empty and leaves
                                // the scheme's code dictionaries as they were.
                                return false;
                            }
                            break;
                    }
                }
            }
            catch (Exception exception)
            {
                Console.WriteLine(exception);
            }

            // CountNumber builds the key-to-BetsCode map from the open data at openIndex. Every
            // later step narrows or reshapes this one map.
            Dictionary<string, ConfigurationStatus.BetsCode> codeDic = betsScheme.SchemeInfo.FNBaseInfo.CountNumber(betsScheme, AppState.OpenDataList, openIndex);
            // When IsBetsZJ is false, each code list is replaced by its complement before any
            // limit is applied.
            if (!betsScheme.SchemeInfo.FNBaseInfo.IsBetsZJ)
            {
                FilterCodeLists(ref codeDic, betsScheme.SchemeInfo.FNBaseInfo);
            }

            // For IsQQG schemes the previous draw's codes are carried over and every key gets the
            // draw number. The ref parameter lets this step replace codeDic with a new dictionary.
            if (betsScheme.IsQQG)
            {
                AppendExpectToCodes(ref codeDic, betsScheme, pExpect);
            }

            // A profit or loss limit hit here empties the whole map, so the time check and
            // stop-add filter below then work on an empty map.
            ClearBetsOutsideProfitRange(ref codeDic, autoBets, betsScheme, (double)plan.GetSingleFNGain);

            // 投票していい時間帯かチェック (E.G. 19~21時までは投資しない)
            ClearBetsOutsideTimeWindow(ref codeDic, autoBets, betsScheme);

            // The time check just above can set betsScheme.IsStopAddFN, so it must run before this
            // test for an end-time AddFN stop to take effect in the same draw. From then on, only
            // keys with a nonzero count in FNBTIndexDic survive.
            if (autoBets.IsStopAddFN || betsScheme.IsStopAddFN)
            {
                RemoveUnusedBetCodes(ref codeDic, betsScheme.FNBTIndexDic);
            }

            // Hands the filtered codes and the scheme's FNBTIndexDic to AddFNBTIndex before they
            // are stored.
            ConfigurationStatus.FNBase.AddFNBTIndex(codeDic, betsScheme.FNBTIndexDic);

            // FNBetsCodeDic is stored before the conversion because it is passed to
            // ConvertFNBetsCode. AppendExpectToCodes also reads it on the next draw.
            betsScheme.FNBetsCodeDic = codeDic;
            betsScheme.PTBetsCodeDic = betsScheme.ConvertFNBetsCode(autoBets, plan, betsScheme, betsScheme.FNBetsCodeDic);

            // The PT number list replaces the caller's list. An empty list sets an ErrorState
            // naming the draw and scheme and returns false.
            numberList = betsScheme.GetPTNumberList;
            if (numberList.Count == 0)
            {
                autoBets.ErrorState = "" + autoBets.Expect + "期【" + betsScheme.SchemeInfo.Name + "】没有符合条件的投注";
                return false;
            }
            // Any empty number string fails the whole draw with an error state, even if the other
            // numbers are valid.
            foreach (string number in numberList)
            {
                if (number == "")
                {
                    autoBets.ErrorState = "投注号码不正确";
                    return false;
                }
            }

            // The countdown deadline is set only once, on the first build that yields numbers
            // while DSJEndBetsTime is still MinValue. Because it is set after success, the first
            // draw is never blocked by it.
            if (numberList.Count > 0 && betsScheme.DSJEndBetsTime == DateTime.MinValue && betsScheme.SchemeInfo.FNBaseInfo.GetDJSEndTime != "")
            {
                DateTime endTime = DateTime.Parse(betsScheme.SchemeInfo.FNBaseInfo.GetDJSEndTime);
                // GetDJSEndTime is read as a duration from now, not as a clock time: "01:30" gives
                // now plus 1 hour 30 minutes. ClearBetsOutsideTimeWindow's DJS branch compares
                // against this value.
                betsScheme.DSJEndBetsTime = DateTime.Now.AddHours((double)endTime.Hour).AddMinutes((double)endTime.Minute);
            }
            return true;
        }

        /// <summary>
        /// 買い目のコードを、プレイで取りうるコードのうち含まれていないものに置き換える
        /// </summary>
        /// <param name="codeDic">変更したいKey -> 買い目のペア</param>
        /// <param name="fnBase">プレイタイプとプレイ名，あと特定のプレイの設定</param>
        private void FilterCodeLists(ref Dictionary<string, ConfigurationStatus.BetsCode> codeDic, ConfigurationStatus.FNBase fnBase)
        {
            // The play found from PlayType and PlayName decides which complement rule applies, and
            // its CodeCount sets the size of the full combination set.
            string pPlayType = fnBase.PlayType;
            string pPlayName = fnBase.PlayName;
            ConfigurationStatus.PlayBase playBase = BetCalculator.FindPlayByName(pPlayType, pPlayName);
            string play = playBase.Play;
            int codeCount = playBase.CodeCount;
            // Only each BetsCode's CodeList property is reassigned; no key is added or removed, so
            // looping over codeDic.Keys does not change the collection.
            foreach (string key in codeDic.Keys)
            {
                ConfigurationStatus.BetsCode code = codeDic[key];
                List<string> codeList = code.CodeList;
                // An FNWJJH scheme with an empty code list is left empty. Every other empty list
                // becomes the full set of codes for the play.
                if (!(fnBase is ConfigurationStatus.FNWJJH) || (codeList.Count != 0))
                {
                    List<string> newCodeList = new List<string>();
                    ConfigurationStatus.CombinaType type = BetCalculator.GetCombinaType(play);
                    // For multiple plays each code text is a string of single codes, and the
                    // result is one string of the single codes it does not contain. For example,
                    // if the singles were 0 to 9 and the text "135", the result would be
                    // "0246789", or "0 2 4 6 7 8 9" with a space separator.
                    if (BetCalculator.IsMultiplePlay(play))
                    {
                        List<string> singleCodes = BetCalculator.BuildCombinations(type, 1, -1, -1);
                        string separator = "";
                        // Only these three lottery groups join codes with a space; all others join
                        // them with nothing between.
                        if (((AppState.ConfigurationState.Lottery.Group == ConfigurationStatus.LotteryGroup.GPPK10) || (AppState.ConfigurationState.Lottery.Group == ConfigurationStatus.LotteryGroup.PK6)) || (AppState.ConfigurationState.Lottery.Group == ConfigurationStatus.LotteryGroup.GP11X5))
                        {
                            separator = " ";
                        }
                        foreach (string codeText in codeList)
                        {
                            string rest = "";
                            // A "*" entry produces no output string, so the new list can be
                            // shorter than the old one.
                            if (codeText != "*")
                            {
                                foreach (string single in singleCodes)
                                {
                                    if (!codeText.Contains(single))
                                    {
                                        rest = rest + separator + single;
                                    }
                                }
                                // Each code is added with a leading separator, so the first one
                                // leaves an extra space that TrimStart removes.
                                rest = rest.TrimStart(new char[] { ' ' });
                                newCodeList.Add(rest);
                            }
                        }
                    }
                    else if (BetCalculator.IsDragonTigerPlay(play))
                    {
                        // Dragon-tiger, size/parity and trend plays split their fixed character
                        // set into one-character codes and keep those missing from codeList.
                        List<string> dragonTigerCodes = BetCalculator.ToCharStringList("龙虎和");
                        foreach (string item in dragonTigerCodes)
                        {
                            if (!codeList.Contains(item))
                            {
                                newCodeList.Add(item);
                            }
                        }
                    }
                    else if (play.Contains("大小单双"))
                    {
                        List<string> sizeCodes = BetCalculator.ToCharStringList("大小单双");
                        foreach (string item in sizeCodes)
                        {
                            if (!codeList.Contains(item))
                            {
                                newCodeList.Add(item);
                            }
                        }
                    }
                    else if (play.Contains("涨跌"))
                    {
                        List<string> trendCodes = BetCalculator.ToCharStringList("涨跌");
                        foreach (string item in trendCodes)
                        {
                            if (!codeList.Contains(item))
                            {
                                newCodeList.Add(item);
                            }
                        }
                    }
                    else if (BetCalculator.IsGroupFixedTotalPlay(play))
                    {
                        // A 组选复式 play (组三/组六复式, 组选120/24) bets its single numbers, so the
                        // numbers it does not contain are kept: 0123 becomes 4 to 9.
                        List<string> singleCodes = BetCalculator.BuildCombinations(ConfigurationStatus.CombinaType.ZX, 1, -1, -1);
                        foreach (string item in singleCodes)
                        {
                            if (!codeList.Contains(item))
                            {
                                newCodeList.Add(item);
                            }
                        }
                    }
                    else if (play.Contains("和值"))
                    {
                        // A 和值 play bets sums, so the sums its positions can draw that it does not
                        // contain are kept: numbers drawn apart in PK10 (猜前二 3 to 19), else
                        // repeated (快3 3 to 18, 任二 0 to 18).
                        int count = playBase.IndexList.Count;
                        int apart = (AppState.ConfigurationState.Lottery.Group == ConfigurationStatus.LotteryGroup.GPPK10) ? (count * (count - 1) / 2) : 0;
                        for (int sum = (count * AppState.ConfigurationState.Lottery.Min) + apart; sum <= (count * AppState.ConfigurationState.Lottery.Max) - apart; sum++)
                        {
                            if (!codeList.Contains(sum.ToString()))
                            {
                                newCodeList.Add(sum.ToString());
                            }
                        }
                    }
                    else
                    {
                        // For other plays the full combination set of codeCount codes is built and
                        // the present codes are removed. If 3 of 10 combinations are present, the
                        // other 7 are kept.
                        List<string> allCodes = BetCalculator.BuildCombinations(type, codeCount, -1, -1);
                        foreach (string item in allCodes)
                        {
                            if (!codeList.Contains(item))
                            {
                                newCodeList.Add(item);
                            }
                        }
                    }
                    // The old list is replaced, not edited, so a list shared elsewhere keeps its
                    // old contents.
                    code.CodeList = newCodeList;
                }
            }
        }

        /// <summary>
        /// 利益が設定範囲外の場合は買い目を空にする
        /// </summary>
        /// <param name="codeDic">操作したい買い目(除外は空にして)</param>
        /// <param name="autoBets"></param>
        /// <param name="betsScheme"></param>
        /// <param name="gain"></param>
        private void ClearBetsOutsideProfitRange(ref Dictionary<string, ConfigurationStatus.BetsCode> codeDic, ConfigurationStatus.AutoBets autoBets, ConfigurationStatus.BetsScheme betsScheme, double gain)
        {
            string getYLStopMoney = betsScheme.SchemeInfo.FNBaseInfo.GetYLStopMoney;
            string getKSStopMoney = betsScheme.SchemeInfo.FNBaseInfo.GetKSStopMoney;
            if (getYLStopMoney != "")
            {
                double profitLimit = Convert.ToDouble(getYLStopMoney);
                // The profit stop applies only to a gain of zero or more. With a limit of 500, a
                // gain of 520 clears all codes and a gain of 499 keeps them.
                if ((gain >= 0.0) && (gain >= profitLimit))
                {
                    autoBets.ErrorState = "目前盈利不在【" + betsScheme.SchemeInfo.Name + "】设定的投注范围内";
                    codeDic.Clear();
                }
            }
            if (getKSStopMoney != "")
            {
                double lossLimit = Convert.ToDouble(getKSStopMoney);
                // The loss stop applies only to a negative gain and compares its absolute value.
                // With a limit of 300, a gain of -300 clears all codes and a gain of -299 keeps
                // them.
                if ((gain < 0.0) && (Math.Abs(gain) >= lossLimit))
                {
                    autoBets.ErrorState = "目前亏损不在【" + betsScheme.SchemeInfo.Name + "】设定的投注范围内";
                    codeDic.Clear();
                }
            }
        }

        /// <summary>
        /// 投票時間を調べて条件を満たさない場合は投票対象から削除
        /// </summary>
        /// <param name="codeDic">投票の候補</param>
        /// <param name="autoBets"></param>
        /// <param name="betsScheme"></param>
        private void ClearBetsOutsideTimeWindow(ref Dictionary<string, ConfigurationStatus.BetsCode> codeDic, ConfigurationStatus.AutoBets autoBets, ConfigurationStatus.BetsScheme betsScheme)
        {
            // flag stays true unless a time rule blocks betting, and only a false flag empties
            // codeDic.
            bool flag = true;
            DateTime now = DateTime.Now;
            // In TJSJ mode the begin and end strings go through DateTime.Parse. A time-only string
            // takes today's date, so the window is checked against the current day.
            if (betsScheme.SchemeInfo.FNBaseInfo.BetsTimeType == ConfigurationStatus.TimeType.TJSJ)
            {
                if (betsScheme.SchemeInfo.FNBaseInfo.GetFWBeginTime != "")
                {
                    DateTime beginTime = DateTime.Parse(betsScheme.SchemeInfo.FNBaseInfo.GetFWBeginTime);
                    if (now < beginTime)
                    {
                        flag = false;
                    }
                }
                if (betsScheme.SchemeInfo.FNBaseInfo.GetFWEndTime != "")
                {
                    DateTime endTime = DateTime.Parse(betsScheme.SchemeInfo.FNBaseInfo.GetFWEndTime);
                    // After the end time, an AddFN end type does not clear this draw's codes. It
                    // sets IsStopAddFN instead, and this method never resets it, so only
                    // still-active codes are bet from then on. Any other end type blocks this
                    // draw.
                    if (now > endTime)
                    {
                        if (betsScheme.SchemeInfo.FNBaseInfo.GetEndType == ConfigurationStatus.StopBetsType.AddFN)
                        {
                            betsScheme.IsStopAddFN = true;
                        }
                        else
                        {
                            flag = false;
                        }
                    }
                }
            }
            else if (betsScheme.SchemeInfo.FNBaseInfo.BetsTimeType == ConfigurationStatus.TimeType.DJS)
            {
                // In DJS mode the deadline comes from TryBuildBetNumbers. MinValue means no
                // deadline has been set yet, so nothing is blocked. Other time types add no
                // restriction.
                DateTime endBetsTime = betsScheme.DSJEndBetsTime;
                if (endBetsTime != DateTime.MinValue)
                {
                    if (now > endBetsTime)
                    {
                        if (betsScheme.SchemeInfo.FNBaseInfo.GetEndType == ConfigurationStatus.StopBetsType.AddFN)
                        {
                            betsScheme.IsStopAddFN = true;
                        }
                        else
                        {
                            flag = false;
                        }
                    }
                }
            }

            // The whole map is cleared, not single entries, so a blocked time window drops every
            // code of the scheme for this draw.
            if (!flag)
            {
                codeDic.Clear();
            }
        }

        /// <summary>
        /// 止める番号の削除
        /// </summary>
        /// <param name="codeDic"></param>
        /// <param name="pFNNumberDic2"></param>
        private void RemoveUnusedBetCodes(ref Dictionary<string, ConfigurationStatus.BetsCode> codeDic, Dictionary<string, int> pFNNumberDic2)
        {
            // Keys are taken from GetDictionaryKeys so that codeDic can have entries removed
            // inside the loop.
            List<string> keys = BetCalculator.GetDictionaryKeys<ConfigurationStatus.BetsCode>(codeDic);
            foreach (string key in keys)
            {
                // A key missing from the index map, or mapped to 0, is removed. With {"A":2,"B":0}
                // and codes A, B and C, only A remains.
                if (!pFNNumberDic2.ContainsKey(key) || (pFNNumberDic2[key] == 0))
                {
                    codeDic.Remove(key);
                }
            }
        }

        /// <summary>
        /// First merges the scheme's previous FNBetsCodeDic into codeDic, where old entries
        /// overwrite new ones with the same key. It then gives every key without "-" the suffix "-"
        /// plus the draw number. With draw 0512, key "A" becomes "A-0512" and an earlier "A-0511"
        /// keeps its name. The new dictionary holds the same BetsCode references.
        /// </summary>
        private void AppendExpectToCodes(ref Dictionary<string, ConfigurationStatus.BetsCode> codeDic, ConfigurationStatus.BetsScheme pBetsScheme, string expect)
        {
            // 投票内容を保持
            List<string> keys = BetCalculator.GetDictionaryKeys<ConfigurationStatus.BetsCode>(pBetsScheme.FNBetsCodeDic);
            foreach (string key in keys)
            {
                codeDic[key] = pBetsScheme.FNBetsCodeDic[key];
            }

            // A new dictionary is built because codeDic keys cannot be renamed while its Keys
            // collection is being enumerated.
            Dictionary<string, ConfigurationStatus.BetsCode> expectCodeDic = new Dictionary<string, ConfigurationStatus.BetsCode>();
            foreach (string key in codeDic.Keys)
            {
                string expectKey = key;
                if (!expectKey.Contains("-"))
                {
                    expectKey = expectKey + "-" + expect;
                }
                expectCodeDic[expectKey] = codeDic[key];
            }
            // Because codeDic is passed by ref, the caller's variable now points to the dictionary
            // with the suffixed keys.
            codeDic = expectCodeDic;
        }

        /// <summary>
        /// 指定した期の要素を削除
        /// </summary>
        /// <param name="pBetsScheme"></param>
        /// <param name="expect"></param>
        private void RemoveBetsForExpect(ConfigurationStatus.BetsScheme pBetsScheme, string expect)
        {
            // Entries are matched by passing their keys to GetExpectZuKey, and those equal to
            // expect are removed from FNBetsCodeDic.
            List<string> keys = BetCalculator.GetDictionaryKeys<ConfigurationStatus.BetsCode>(pBetsScheme.FNBetsCodeDic);
            foreach (string key in keys)
            {
                // Removing a key while looping over the list from GetDictionaryKeys changes only
                // FNBetsCodeDic.
                if (ConfigurationStatus.FNBase.GetExpectZuKey(key) == expect)
                {
                    pBetsScheme.FNBetsCodeDic.Remove(key);
                }
            }
        }

        /// <summary>
        /// When a balance type must be chosen but has not been loaded, the click only shows a
        /// message and betting does not toggle.
        /// </summary>
        private void Btn_Bets_Click(object sender, EventArgs e)
        {
            if (AppInfo.IsSelectBalanceType && string.IsNullOrEmpty(AppStatus.BalanceType))
            {
                BetCalculator.ShowMessage("尚未取得币种资讯，请稍后！", MessageBoxIcon.Asterisk, "");
                return;
            }
            // Toggles with the confirmation prompt enabled, then resizes the history grid to the
            // current number of messages.
            ToggleAutoBets(true);
            BetCalculator.RefreshGridRows(egv_ExecutionHistory, AppStatus.ErrorMessage.Count());
        }

        /// <summary>
        /// PlanRun decides the direction: not running takes the start path and running takes the
        /// stop path. The single AutoBets comes from GetOrCreateAutoBets with the default name.
        /// </summary>
        private void ToggleAutoBets(bool showHint = true)
        {
            ConfigurationStatus.AutoBets autoBets = GetOrCreateAutoBets("");
            string str = "开启自动投注";
            this.gb_currency.Enabled = false;
            // The currency group is disabled by default and enabled only on the stop path, so it
            // stays disabled if a start is cancelled.
            if (autoBets.PlanRun)
            {
                str = "关闭自动投注";
                this.gb_currency.Enabled = true;
            }

            // The start or stop message is logged before any confirmation, so it is recorded even
            // when the user cancels.
            AppStatus.AddErrorMessage(new Models.ExecutionHistory() { Type = AppStatus.ProcessLogText, Message = str });

            if (!autoBets.PlanRun)
            {
                // 投票を開始する場合の処理

                this.Ckb_MNBets.Enabled = false;

                // The start prompt comes only from configuration. When it is empty no confirmation
                // is shown, but the platform login check still runs.
                string hint = "";
                if (AppState.AccountData.Configuration.BetsBeginHint != "")
                {
                    hint = AppState.AccountData.Configuration.BetsBeginHint;
                }

                // ユーザ側に最終確認をとる
                if ((!showHint || hint == "" || BetCalculator.ShowConfirm(hint, false, MessageBoxIcon.Asterisk, "")) && this.CheckPlatformLogin(true))
                {
                    // With showHint false the confirmation is skipped, but CheckPlatformLogin must
                    // still succeed before any setup happens.
                    this.Cbb_BalanceType.Enabled = false;
                    // The AutoBets state is reset before simulation is prepared. A refused
                    // simulation leaves it reset but without a running thread.
                    autoBets.DefaultOption(true);

                    // The thread starts and the bets button is disabled only if simulation
                    // preparation succeeds. The selected schemes below are logged either way.
                    if (this.PrepareSimulationRun(autoBets))
                    {
                        this.Btn_Bets.Enabled = false;
                        this.StartAutoBetThread(autoBets);
                    }

                    WebLog.WebLogAgent.Info($"開始自動投注 (MN: {Ckb_MNBets.Checked})");
                    // Selected schemes are copied into a dictionary and each one is logged with
                    // GetFileValue(true, false).
                    var selectedSchemeDictionary = Enumerable.ToDictionary(Enumerable.Where(AppState.AccountData.SchemeDic, t => t.Value.Selected),
                                                                                                        x => x.Key,
                                                                                                        y => y.Value);
                    foreach (var pair in selectedSchemeDictionary)
                    {
                        string k = pair.Key.ToString();
                        string v = pair.Value.GetFileValue(true, false);
                        WebLog.WebLogAgent.Info($"開始投注 -> {k} {v}");
                    }
                }
                else
                {
                    // A start that is cancelled or not logged in leaves the switches usable.
                    this.gb_currency.Enabled = this.Ckb_MNBets.Enabled = true;
                }
            }
            else
            {
                // 投票を終了する場合の処理

                string hint = "注意：关闭自动投注隔期再次开启时软件将重置之前的方案！";
                // The stop path falls back to a built-in warning when no BetsEndHint is
                // configured.
                if (AppState.AccountData.Configuration.BetsEndHint != "")
                {
                    hint = AppState.AccountData.Configuration.BetsEndHint;
                }

                // ユーザ側に最終確認をとる
                if (!showHint || BetCalculator.ShowConfirm(hint, false, MessageBoxIcon.Asterisk, ""))
                {
                    // The thread is aborted before the plans are saved and the status refreshed,
                    // so the saved state is not changed by a running loop.
                    Ckb_MNBets.Enabled = true;
                    WebLog.WebLogAgent.Info($"停止自動投注 (MN: {Ckb_MNBets.Checked})");
                    this.Cbb_BalanceType.Enabled = true;
                    this.StopAutoBet(autoBets);
                    this.SaveBetsPlans(true);
                    this.RefreshPlanStatus(true);
                }
            }
        }

        /// <summary>
        /// 投票を終了する処理
        /// </summary>
        private void StopAllAutoBets()
        {
            // Every AutoBets registered through GetOrCreateAutoBets is stopped one after another.
            foreach (string name in this.AutoBetsByName.Keys)
            {
                ConfigurationStatus.AutoBets autoBets = this.AutoBetsByName[name];
                this.StopAutoBet(autoBets);
            }
        }

        /// <summary>
        /// 投票を終了する処理
        /// </summary>
        /// <param name="autoBets"></param>
        private void StopAutoBet(ConfigurationStatus.AutoBets autoBets)
        {
            // The thread is looked up under the AutoBets name, the same key StartAutoBetThread
            // registers it with.
            string pKey = autoBets.Name;
            this.AbortBetThread(pKey);

            autoBets.DefaultOption(true);
            return;
        }

        private void AbortBetThread(string name)
        {
            if (AppState.BackgroundThreads.ThreadDic.ContainsKey(name))
            {
                // Abort is called, then Join waits for the thread to end, and this repeats while
                // it is alive (an aborted thread ends as Stopped with AbortRequested under Mono).
                // The entry stays in ThreadDic afterwards and is overwritten by the next start.
                for (Thread thread = AppState.BackgroundThreads.ThreadDic[name]; thread.IsAlive; thread.Join())
                {
                    thread.Abort();
                }
            }
        }

        /// <summary>
        /// Returns the same instance for the same name, so all callers share one AutoBets state per
        /// name.
        /// </summary>
        private ConfigurationStatus.AutoBets GetOrCreateAutoBets(string name = "")
        {
            ConfigurationStatus.AutoBets item = null;
            // An empty name maps to the fixed default name that ToggleAutoBets uses.
            if (name == "")
            {
                name = "自动投注";
            }
            // A missing name is created and stored on the first request, and that instance is
            // returned from then on.
            if (this.AutoBetsByName.ContainsKey(name))
            {
                item = this.AutoBetsByName[name];
                return item;
            }
            else
            {
                item = new ConfigurationStatus.AutoBets(name);
                this.AutoBetsByName[name] = item;
                return item;
            }
        }

        private void RefreshBetsView(ConfigurationStatus.AutoBets autoBets)
        {
            // The view mode depends only on whether the window's last title contains the auto-bet
            // text.
            string pName = this.LastTitle;
            bool isAutoBets = pName.Contains("自动投注");
            // Invoke runs the handler on the UI thread and blocks the calling thread until it
            // finishes.
            this.Invoke(AppState.BetsRefreshHandler, new object[] { isAutoBets });
        }

        /// <summary>
        /// Starts one background thread per AutoBets name and passes the AutoBets object to
        /// RunBetsLoop as its parameter.
        /// </summary>
        private void StartAutoBetThread(ConfigurationStatus.AutoBets autoBets)
        {
            string name = autoBets.Name;
            if (AppState.BackgroundThreads.ThreadDic.ContainsKey(name))
            {
                this.AbortBetThread(name);
            }
            // StartBets is set before the thread starts, so RunBetsLoop sees it from its first
            // step.
            autoBets.StartBets = true;
            ParameterizedThreadStart start = new ParameterizedThreadStart(this.RunBetsLoop);
            Thread thread = new Thread(start);
            // As a background thread it does not keep the process alive when the window closes.
            thread.IsBackground = true;
            AppState.BackgroundThreads.ThreadDic[name] = thread;
            thread.Start(autoBets);
        }

        /// <summary>
        /// Copies the current lottery onto the AutoBets, replaces its share info, and sets
        /// simulation mode from the checkbox. A non-simulated run always returns true.
        /// </summary>
        private bool PrepareSimulationRun(ConfigurationStatus.AutoBets autoBets)
        {
            autoBets.LotteryName = AppState.ConfigurationState.Lottery.Name;
            autoBets.LotteryID = AppState.ConfigurationState.Lottery.ID;
            // A new ShareBets is created on every start, so share settings from an earlier run are
            // not kept.
            autoBets.ShareBetsInfo = new ConfigurationStatus.ShareBets();
            AppState.IsSimulating = this.Ckb_MNYZ.Checked;
            if (AppState.IsSimulating)
            {
                AppState.SimulationInfo = this.CountMNYZExpect();
                // A null result from CountMNYZExpect means the simulation range is invalid; the
                // user is told and the start is refused.
                if (AppState.SimulationInfo == null)
                {
                    BetCalculator.ShowMessageBox("模拟验证期数设置错误，请重新设置！", true, MessageBoxIcon.Asterisk, "");
                    return false;
                }
                // A range of more than 2000 draws asks the user to confirm, and declining refuses
                // the start.
                if (AppState.SimulationInfo.Count > 2000)
                {
                    string str = string.Format("当前模拟验证期数为【{0}】期，验证时间将会很久，是否继续模拟验证？", AppState.SimulationInfo.Count);
                    if (!BetCalculator.ShowConfirm(str, true, MessageBoxIcon.Asterisk, ""))
                    {
                        return false;
                    }
                }
                // Simulation starts from empty plan lists and forces the simulated-bet and related
                // checkboxes into a fixed state.
                autoBets.PlanList.Clear();
                autoBets.PlanViewList.Clear();
                autoBets.LZMax = autoBets.LGMax = 0;
                autoBets.winStreakDic.Clear();
                autoBets.loseStreakDic.Clear();
                this.Ckb_MNBets.Checked = true;
                this.Rdb_CGBets.Checked = true;
                this.Ckb_DQStopBets.Checked = false;
                return true;
            }
            return true;
        }

        /// <summary>
        /// Rebuilds the scheme dictionaries from AppState.TJFNList in list order. Combination
        /// schemes go into BetsZHFNSchemeDic, and their children, plus single schemes, go into
        /// BetsSchemeDic. The first failing check sets ErrorState and returns false.
        /// </summary>
        private bool RefreshBetsSchemes(ConfigurationStatus.AutoBets autoBets)
        {
            Dictionary<string, ConfigurationStatus.BetsScheme> betsSchemeDic = autoBets.BetsSchemeDic;
            Dictionary<string, ConfigurationStatus.BetsScheme> betsZHFNSchemeDic = autoBets.BetsZHFNSchemeDic;
            // When this checkbox is on, only one scheme is bet: the one named by TZFNName, or else
            // the first selected one, which then becomes TZFNName.
            bool flag = this.Ckb_FNLT.Checked;
            foreach (string str in AppState.TJFNList)
            {
                try
                {
                    ConfigurationStatus.Scheme scheme = AppState.AccountData.SchemeDic[str];
                    string name = scheme.Name;
                    // Any exception in one entry, such as a name missing from SchemeDic, is logged
                    // and that entry is skipped.
                    if (scheme.IsZHFN)
                    {
                        // An existing BetsScheme is reused so that its state carries over between
                        // refreshes; a new one is made only for a new name.
                        ConfigurationStatus.BetsScheme zhfnScheme = betsZHFNSchemeDic.ContainsKey(name) ? betsZHFNSchemeDic[name] : new ConfigurationStatus.BetsScheme();
                        if (!scheme.Selected)
                        {
                            betsZHFNSchemeDic.Remove(name);
                        }
                        else
                        {
                            zhfnScheme.SchemeInfo = scheme;
                            if (!this.SetBetsSchemeInfo(autoBets, zhfnScheme))
                            {
                                return false;
                            }
                            betsZHFNSchemeDic[name] = zhfnScheme;
                        }
                        // The child names are read even when the parent is unselected, so the
                        // parent's children can be removed from BetsSchemeDic.
                        List<string> getZHFNNameList = scheme.FNBaseInfo.GetZHFNNameList(zhfnScheme);
                        foreach (string childName in getZHFNNameList)
                        {
                            string zHFNCHFullFNName = ConfigurationStatus.Scheme.GetZHFNCHFullFNName(childName, name);
                            if (!scheme.Selected)
                            {
                                betsSchemeDic.Remove(zHFNCHFullFNName);
                            }
                            else
                            {
                                // A missing child or a child that is itself a combination scheme
                                // stops the whole refresh with an error naming both schemes.
                                if (AppState.AccountData.SchemeDic.ContainsKey(childName))
                                {
                                    ConfigurationStatus.BetsScheme childScheme = betsSchemeDic.ContainsKey(zHFNCHFullFNName) ? betsSchemeDic[zHFNCHFullFNName] : new ConfigurationStatus.BetsScheme();
                                    childScheme.ParentFNName = name;
                                    ConfigurationStatus.Scheme sourceScheme = AppState.AccountData.SchemeDic[childName];
                                    // The child gets a fresh copy of its source scheme plus the
                                    // parent's GetBTIndexString and ExtraInfo, so the same child
                                    // can run under different parents.
                                    childScheme.SchemeInfo = sourceScheme.GetNewScheme(childName, false);
                                    childScheme.GetBTIndexString = zhfnScheme.GetBTIndexString;
                                    if (!childScheme.SchemeInfo.IsZHFN)
                                    {
                                        childScheme.SchemeInfo.ExtraInfo = scheme.ExtraInfo;
                                        if (this.SetBetsSchemeInfo(autoBets, childScheme))
                                        {
                                            // In single-scheme mode the first parent becomes
                                            // TZFNName, and children of any other parent are
                                            // skipped without being stored.
                                            if (flag)
                                            {
                                                if (autoBets.TZFNName == "")
                                                {
                                                    autoBets.TZFNName = name;
                                                    betsSchemeDic[zHFNCHFullFNName] = childScheme;
                                                    continue;
                                                }
                                                // A child that belongs to a parent other than
                                                // TZFNName is skipped without being stored.
                                                if (!(name == autoBets.TZFNName))
                                                {
                                                    continue;
                                                }
                                                betsSchemeDic[zHFNCHFullFNName] = childScheme;
                                                continue;
                                            }
                                            betsSchemeDic[zHFNCHFullFNName] = childScheme;
                                            continue;
                                        }
                                        return false;
                                    }
                                    autoBets.ErrorState = "【" + name + "】方案列表中的【" + childName + "】不能为组合方案类型！";
                                    return false;
                                }
                                autoBets.ErrorState = "【" + name + "】方案列表中的【" + childName + "】不存在，请重新设置！";
                                return false;
                            }
                        }
                        // Once the chosen parent's children are processed, the loop stops and
                        // later list entries are not visited.
                        if (flag && (name == autoBets.TZFNName))
                        {
                            break;
                        }
                        continue;
                    }
                    // Unselected schemes and NZJH-type schemes are removed rather than bet.
                    if (!scheme.Selected || (scheme.FNCHType == ConfigurationStatus.SchemeCHType.NZJH))
                    {
                        betsSchemeDic.Remove(name);
                        continue;
                    }
                    // A single scheme is reused when it already exists and is built again only
                    // when new.
                    ConfigurationStatus.BetsScheme singleScheme = betsSchemeDic.ContainsKey(name) ? betsSchemeDic[name] : new ConfigurationStatus.BetsScheme();
                    singleScheme.SchemeInfo = scheme;
                    if (!this.SetBetsSchemeInfo(autoBets, singleScheme))
                    {
                        return false;
                    }
                    // In single-scheme mode the loop ends at the first selected single scheme, or
                    // at the one matching TZFNName.
                    if (flag)
                    {
                        if (autoBets.TZFNName == "")
                        {
                            autoBets.TZFNName = name;
                            betsSchemeDic[name] = singleScheme;
                            break;
                        }
                        if (!(name == autoBets.TZFNName))
                        {
                            continue;
                        }
                        betsSchemeDic[name] = singleScheme;
                        break;
                    }
                    betsSchemeDic[name] = singleScheme;
                }
                catch (Exception exception)
                {
                    ErrorLogger.LogException(exception, "");
                }
            }
            // Parents that are no longer in TJFNList are dropped.
            List<string> zhfnKeys = BetCalculator.GetDictionaryKeys<ConfigurationStatus.BetsScheme>(betsZHFNSchemeDic);
            foreach (string key in zhfnKeys)
            {
                if (!AppState.TJFNList.Contains(key))
                {
                    betsZHFNSchemeDic.Remove(key);
                }
            }
            // Children are kept only while their parent is still stored and still lists them;
            // other entries are kept only while they are in TJFNList.
            List<string> betsKeys = BetCalculator.GetDictionaryKeys<ConfigurationStatus.BetsScheme>(betsSchemeDic);
            foreach (string key in betsKeys)
            {
                ConfigurationStatus.BetsScheme betsScheme = betsSchemeDic[key];
                // A child whose parent is no longer stored gets an empty name list and is removed.
                if (betsScheme.IsZHFNChildren)
                {
                    List<string> childNames = new List<string>();
                    ConfigurationStatus.BetsScheme parentScheme = betsZHFNSchemeDic.ContainsKey(betsScheme.ParentFNName) ? betsZHFNSchemeDic[betsScheme.ParentFNName] : null;
                    if (parentScheme != null)
                    {
                        childNames = parentScheme.SchemeInfo.FNBaseInfo.GetZHFNNameList(parentScheme);
                    }
                    if (!childNames.Contains(betsScheme.SchemeInfo.Name))
                    {
                        betsSchemeDic.Remove(key);
                    }
                    continue;
                }
                if (!AppState.TJFNList.Contains(key))
                {
                    betsSchemeDic.Remove(key);
                }
            }
            // Having no scheme to bet is an error, and so is having more than FNUsed schemes when
            // FNUsed is positive. With FNUsed 3, four schemes fail.
            if (betsSchemeDic.Count == 0)
            {
                autoBets.ErrorState = "当前没有可投注的方案！";
                return false;
            }
            // An FNUsed of 0 or less means there is no cap on the number of schemes.
            if ((AppState.AccountData.Configuration.FNUsed > 0) && (betsSchemeDic.Count > AppState.AccountData.Configuration.FNUsed))
            {
                autoBets.ErrorState = string.Format("当前最多只能勾选【{0}】个方案同时投注！", AppState.AccountData.Configuration.FNUsed);
                return false;
            }
            // Shared sending is capped by MaxSharePlanCount, where -1 means unlimited.
            if (autoBets.ShareBetsInfo.BetsTypeInfo == ConfigurationStatus.BetsType.SendBets)
            {
                int maxSharePlanCount = AppState.AccountData.Configuration.MaxSharePlanCount;
                if ((maxSharePlanCount != -1) && (betsSchemeDic.Count > maxSharePlanCount))
                {
                    autoBets.ErrorState = string.Format("共享投注最多支持【{0}】个方案同时投注！", maxSharePlanCount);
                    return false;
                }
            }
            // The dictionaries are written back only after every check has passed.
            autoBets.BetsSchemeDic = betsSchemeDic;
            autoBets.BetsZHFNSchemeDic = betsZHFNSchemeDic;
            return true;
        }

        /// <summary>
        /// Builds the multiplier counter for a scheme. Normal mode parses the scheme's own list; FN
        /// mode loads a named plan and checks its round numbering and jump targets. On failure the
        /// error is set and betsScheme.Times is left unchanged.
        /// </summary>
        private bool BuildTimesScheme(ConfigurationStatus.BetsScheme betsScheme, ref string error)
        {
            ConfigurationStatus.SCTimesCount count = new ConfigurationStatus.SCTimesCount();
            count.Cycle = 1;
            count.Unit = betsScheme.SchemeInfo.FNBaseInfo.Unit;
            // UnitIndex is one more than Unit converted to an integer, so a Unit that converts to
            // 0 gives 1.
            count.UnitIndex = Convert.ToInt32(count.Unit) + 1;
            count.BTType = betsScheme.SchemeInfo.FNBaseInfo.BTType;
            // The caller must pass error as an empty string, because any non-empty value on entry
            // is treated as a parse failure here.
            if (count.BTType == ConfigurationStatus.SCTimesType.Normal)
            {
                List<double> list = this.ParseTimesBetList(betsScheme.TimesBTList, betsScheme, ref error);
                if (error != "")
                {
                    return false;
                }
                count.TimesList["0"] = list;
                count.FBList["0"] = betsScheme.FBInfo;
            }
            else if (count.BTType == ConfigurationStatus.SCTimesType.FN)
            {
                string bTFNName = betsScheme.BTFNName;
                // The named multiplier plan must exist in AppState.TimesPlanDic, or the build
                // fails with a message naming it.
                if (!AppState.TimesPlanDic.ContainsKey(bTFNName))
                {
                    error = "倍投【" + bTFNName + "】不存在，请重新选择！";
                    return false;
                }
                count.FNName = bTFNName;
                List<ConfigurationStatus.TimesScheme> timesSchemeList = AppState.TimesPlanDic[bTFNName].TimesSchemeList;
                // After sorting, the IDs must be exactly 1 to n. IDs 1, 2, 4 fail at i = 3 with
                // round 3 reported missing.
                this.SortTimesSchemes(timesSchemeList);
                // Checking every ID against its position proves the IDs run 1 to n with no gaps.
                for (int i = 1; i <= timesSchemeList.Count; i++)
                {
                    int id = timesSchemeList[i - 1].ID;
                    if (id != i)
                    {
                        error = string.Format("倍投【{0}】列表不完整！缺少局数【{1}】", bTFNName, i);
                        return false;
                    }
                }
                List<int> idList = new List<int>();
                foreach (ConfigurationStatus.TimesScheme scheme in timesSchemeList)
                {
                    idList.Add(scheme.ID);
                }
                foreach (ConfigurationStatus.TimesScheme scheme in timesSchemeList)
                {
                    string prefix = string.Format("倍投【{0}】中第【{1}】局", bTFNName, scheme.ID);
                    // Each round's win target is checked either as every entry of GetYLAfterList
                    // (when IsYLTZ) or as the single YesAfter ID, and each must be a real round
                    // ID.
                    if (scheme.IsYLTZ)
                    {
                        foreach (int afterId in scheme.GetYLAfterList)
                        {
                            if (!idList.Contains(afterId))
                            {
                                error = prefix + "盈利跳转局数设置不正确！";
                                return false;
                            }
                        }
                    }
                    else if (!idList.Contains(scheme.YesAfter))
                    {
                        error = prefix + "中后跳转局数设置不正确！";
                        return false;
                    }
                    // The loss target is checked in the same way, using GetKSAfterList when IsKSTZ
                    // and NoAfter otherwise.
                    if (scheme.IsKSTZ)
                    {
                        foreach (int afterId in scheme.GetKSAfterList)
                        {
                            if (!idList.Contains(afterId))
                            {
                                error = prefix + "亏损跳转局数设置不正确！";
                                return false;
                            }
                        }
                    }
                    else if (!idList.Contains(scheme.NoAfter))
                    {
                        error = prefix + "挂后跳转局数设置不正确！";
                        return false;
                    }
                }
                // The sorted plan list is attached, and its derived times list fills slot "0", the
                // same slot Normal mode uses.
                count.TimesSchemeList = timesSchemeList;
                count.TimesList["0"] = count.GetFNTimesList;
            }
            // Times is assigned only after every check passes.
            betsScheme.Times = count;
            return true;
        }

        private bool ValidateTimesJumps(ConfigurationStatus.BetsScheme betsScheme, ref string error)
        {
            // Only FN multiplier mode is checked. TimesPlanDic is indexed directly, so BTFNName
            // must already be present in it.
            if (betsScheme.SchemeInfo.FNBaseInfo.BTType == ConfigurationStatus.SCTimesType.FN)
            {
                List<ConfigurationStatus.TimesScheme> list = AppState.TimesPlanDic[betsScheme.SchemeInfo.FNBaseInfo.BTFNName].TimesSchemeList;
                List<int> idList = new List<int>();
                foreach (ConfigurationStatus.TimesScheme scheme in list)
                {
                    idList.Add(scheme.ID);
                }
                // The profit jump round is checked only when a profit jump amount is set, and it
                // must be one of the plan's IDs.
                if (betsScheme.SchemeInfo.FNBaseInfo.GetYLHTMoney != "")
                {
                    int ylhtid = betsScheme.SchemeInfo.FNBaseInfo.YLHTID;
                    if (!idList.Contains(ylhtid))
                    {
                        error = string.Format("【{0}】盈利跳转中局数【{1}】不存在！", betsScheme.SchemeInfo.Name, ylhtid);
                        return false;
                    }
                }
                // The loss jump round follows the same rule, using KSHTID when a loss jump amount
                // is set.
                if (betsScheme.SchemeInfo.FNBaseInfo.GetKSHTMoney != "")
                {
                    int kshtid = betsScheme.SchemeInfo.FNBaseInfo.KSHTID;
                    if (!idList.Contains(kshtid))
                    {
                        error = string.Format("【{0}】亏损跳转中局数【{1}】不存在！", betsScheme.SchemeInfo.Name, kshtid);
                        return false;
                    }
                    return true;
                }
                return true;
            }
            return true;
        }

        /// <summary>
        /// Empty entries are skipped: ["1", "2", "", "4"] gives [1, 2, 4]. An entry that fails
        /// ValidateIntegerAmount makes the method return null, with the error prefixed by the
        /// scheme name.
        /// </summary>
        private List<double> ParseTimesBetList(List<string> pTimesBTList, ConfigurationStatus.BetsScheme betsScheme, ref string error)
        {
            List<double> list = new List<double>();
            foreach (string str in pTimesBTList)
            {
                // An empty entry adds nothing, so blank fields shorten the list instead of adding
                // a zero.
                if (str != "")
                {
                    string message = "";
                    // The validator's message is passed on in the error, and the rest of the list
                    // is not parsed.
                    if (!BetCalculator.ValidateIntegerAmount(str, ref message))
                    {
                        error = "【" + betsScheme.SchemeInfo.Name + "】" + message;
                        return null;
                    }
                    // Values are converted by ParseDoubleOrDash only after they pass the integer
                    // check.
                    double times = BetCalculator.ParseDoubleOrDash(str);
                    list.Add(times);
                }
            }
            return list;
        }
    }
}
