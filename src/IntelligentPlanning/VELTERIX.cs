/*
 * Drives one betting platform over JSON HTTP: login, keeping the token fresh, reading the balance,
 * fetching odds and placing bets. WebLoginMain and DoRefreshToken both store the token in
 * HttpHelper's static fields, set a static expiry three hours ahead and restart the WebSocket
 * helper, so all instances share one session. GetPrize fills SoloDic with each play's single-bet
 * threshold, and BetsMain later reads it to set each content's solo flag. GetPlayMethodID maps
 * play names to rule IDs and GetNumberList1 maps them to number strings; both return empty strings
 * unless the lottery group is 0.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using Utility;
using System.Runtime.CompilerServices;
using IntelligentPlanning.Models.VELTERIX;
using Newtonsoft.Json;
using WebLog;

namespace IntelligentPlanning
{
    public class VELTERIX : PTBase
    {
        // BetsMain sends the plans it is given in one request, so 合并投注 is offered.
        public VELTERIX()
        {
            IsCombinaBets = true;
        }

        /// <summary>
        /// Static map from the key PTID_type_play to the platform's solo_bets threshold. GetPrize
        /// writes it and BetsMain reads it, so a play whose odds were never fetched has no entry
        /// and is sent with solo false.
        /// </summary>
        private static Dictionary<string, int> SoloDic = new Dictionary<string, int>();

        /// <summary>
        /// Moment after which DoRefreshToken calls the refresh endpoint. Login and each successful
        /// refresh set it TokenExpireTime seconds ahead.
        /// </summary>
        private static DateTime ExpireTime { get; set; }

        /// <summary>
        /// Refresh token from the latest successful login or refresh. DoRefreshToken posts it and
        /// then replaces it with the newly issued one.
        /// </summary>
        private static string RefreshToken { get; set; }
        /// <summary>
        /// Token lifetime in seconds as this class counts it: 10800 seconds is three hours.
        /// </summary>
        private static int TokenExpireTime { get; set; } = 10800;
        /// <summary>
        /// 获取登入网址
        /// </summary>
        /// <returns></returns>
        public override string GetLoginLine()
        {
            return GetLine() + "/auth/login";
        }

        public override string GetAccountsMemLine(ConfigurationStatus.LotteryType pType)
        {
            return GetLine() + "/api/users/i/info";
        }

        public override string GetBetsLine(ConfigurationStatus.LotteryType pType)
        {
            return GetLine() + "/api/web_bets/lott";
        }

        /// <summary>
        /// Builds the draw history URL by appending a per-type suffix to lottery_log, then an s and
        /// fixed paging. For example, V6TRX3FC gives /api/lottery_log303s?limit=20&amp;page=1.
        /// V6HASHFFC and any type outside the switch both give
        /// /api/lottery_logs?limit=20&amp;page=1.
        /// </summary>
        public override string GetIndexCode(ConfigurationStatus.LotteryType pType)
        {
            string url = "lottery_log";
            switch (pType)
            {
                case ConfigurationStatus.LotteryType.V6HASHHFC:
                    url += "05";
                    break;
                case ConfigurationStatus.LotteryType.V6HASHFFC:
                    url += "";
                    break;
                case ConfigurationStatus.LotteryType.V6HASH3FC:
                    url += "3";
                    break;
                case ConfigurationStatus.LotteryType.V6HASH5FC:
                    url += "5";
                    break;
                case ConfigurationStatus.LotteryType.V6TRXHFC:
                    url += "033";
                    break;
                case ConfigurationStatus.LotteryType.V6TRXFFC:
                    url += "103";
                    break;
                case ConfigurationStatus.LotteryType.V6TRX3FC:
                    url += "303";
                    break;
                case ConfigurationStatus.LotteryType.V6TRX5FC:
                    url += "503";
                    break;
            }

            return GetLine() + "/api/" + url + "s?limit=20&page=1";
        }

        /// <summary>
        /// The keys are the balance type codes that GetAccountsMem switches on and that BetsMain
        /// parses into the bet's currency number.
        /// </summary>
        public override Dictionary<string, string> GetBalanceTypeDic()
        {
            return new Dictionary<string, string>
            {
                { "0", "USDT" }, { "1", "TRX" }, { "3", "CNY" }
            };
        }

        /// <summary>
        /// Posts the credentials as JSON and, on success, installs the session. The body is parsed
        /// before the status check so a non-OK reply can still supply its message as the hint. Any
        /// exception in the outer block, including a reply without a data block, ends with the
        /// network error hint and false.
        /// </summary>
        public override bool WebLoginMain(string pID, string pW, ref string pHint)
        {
            try
            {
                Models.VELTERIX.V6LoginInput param = new Models.VELTERIX.V6LoginInput
                {
                    username = pID,
                    password = pW,
                };
                string text = "";
                string loginLine = GetLoginLine();
                string html = "";
                var httpStatusCode = HttpHelper.GetResponse1(ref html, loginLine, "POST", param.ToJson(), text, 10000);

                Models.VELTERIX.V6LoginResult loginResponse;
                try
                {
                    // Newtonsoft returns null for an empty body, and the status branch below
                    // allows for that. Malformed JSON throws here, and it is reported as a plain
                    // login failure with the raw body logged.
                    loginResponse = JsonConvert.DeserializeObject<Models.VELTERIX.V6LoginResult>(html);
                }
                catch
                {
                    pHint = "登录失败";
                    WebLogAgent.Warn($"登录失败, {param.username} - {html}");
                    return false;
                }

                if (httpStatusCode != HttpStatusCode.OK)
                {
                    pHint = loginResponse != null ? loginResponse.message : "登录失败";
                    return false;
                }

                // A 200 reply can still be a refusal: any non-empty code marks failure, and the
                // reply's message becomes part of the hint.
                if (!string.IsNullOrEmpty(loginResponse.code))
                {
                    pHint = $"登录失败 - {loginResponse.message}";
                    return false;
                }

                HttpHelper.BetsTokenKey = "Authorization";
                // The header value is the token type, a space, then the token, so type Bearer with
                // token abc gives "Bearer abc".
                HttpHelper.BetsTokenValue = loginResponse.data.token_type + " " + loginResponse.data.token;
                HttpHelper.BetsToken = loginResponse.data.token;

                // Starts the three-hour window that DoRefreshToken checks, then stores the refresh
                // token it will post when the window closes.
                ExpireTime = DateTime.Now.AddSeconds(TokenExpireTime);
                RefreshToken = loginResponse.data.refresh_token;
                WebSocketHelper.Start(GetLine());
            }
            catch (Exception)
            {
                pHint = "登录失败 - 网络异常";
                return false;

            }
            return true;

        }

        /// <summary>
        /// 检查并刷新多账户登入
        /// </summary>
        public override void DoRefreshToken()
        {
            // Does nothing until ExpireTime passes. After that, each call posts the stored refresh
            // token. Any failure only logs and returns, leaving the old token and expiry in place,
            // so the next call tries again.
            DateTime now = DateTime.Now;
            if (now < ExpireTime)
                return;

            string uri = GetLine() + "/auth/refresh/token";
            var refreshToken = new V6RefreshToken
            {
                refresh_token = RefreshToken
            };
            string empty = string.Empty;
            string html = string.Empty;
            var httpStatusCode = HttpHelper.GetResponse1(ref html, uri, "POST", refreshToken.ToJson(), empty, 10000);

            var loginResult = new V6LoginResult();
            try
            {
                loginResult = JsonConvert.DeserializeObject<V6LoginResult>(html);
            }
            catch
            {
                WebLogAgent.Warn($"刷新登入失败");
                return;
            }


            if (httpStatusCode != HttpStatusCode.OK)
            {
                WebLogAgent.Warn($"刷新登入失败");
                return;
            }

            // Refresh success is read from the success flag, whereas WebLoginMain judges a reply
            // by its code field.
            if (loginResult == null || !loginResult.success)
            {
                WebLogAgent.Warn($"刷新登入失败 - {loginResult.ToJson()}");
                return;
            }

            // Installs the session the same way WebLoginMain does: a new header, a fresh
            // three-hour expiry, the new refresh token and a WebSocket restart.
            HttpHelper.BetsTokenKey = "Authorization";
            HttpHelper.BetsTokenValue = loginResult.data.token_type + " " + loginResult.data.token;
            HttpHelper.BetsToken = loginResult.data.token;

            ExpireTime = DateTime.Now.AddSeconds(TokenExpireTime);
            RefreshToken = loginResult.data.refresh_token;
            WebSocketHelper.Start(GetLine());
        }

        /// <summary>
        /// Reads the user info and picks the balance field that matches AppStatus.BalanceType: 0
        /// reads balance, 1 reads balance_trx and 3 reads balance_cny. A code outside these leaves
        /// money at zero, and that zero is still written to BankBalance. Any exception is
        /// swallowed, so the previous balance stays.
        /// </summary>
        public override void GetAccountsMem(ConfigurationStatus.LotteryType pType, ConfigurationStatus.SCAccountData pInfo)
        {
            try
            {
                string accountsMemLine = GetAccountsMemLine(pType);
                string indexLine = GetIndexLine();
                string text = "";
                HttpStatusCode httpStatusCode = HttpHelper.GetResponse1(ref text, accountsMemLine, "GET", string.Empty, indexLine, 10000);
                Models.VELTERIX.V6MemberInfo v6MemberInfo = JsonConvert.DeserializeObject<Models.VELTERIX.V6MemberInfo>(text);

                decimal money = default;
                switch (AppStatus.BalanceType)
                {
                    case "0":
                        money = v6MemberInfo.account.balance;
                        break;
                    case "1":
                        money = v6MemberInfo.account.balance_trx;
                        break;
                    case "3":
                        money = v6MemberInfo.account.balance_cny;
                        break;
                }


                AppState.AccountData.BankBalance = (double)money;
            }
            catch
            {
            }
        }

        /// <summary>
        /// Returns a play's odds string, cached in PrizeStorage under PTID_type_play. A cache hit
        /// skips both HTTP calls and so leaves SoloDic unchanged. On a miss, the method reads the
        /// lottery's pump_rate, finds the rule whose id equals the play's method ID and scales that
        /// rule's odds by one minus the rate.
        /// </summary>
        public override string GetPrize(ConfigurationStatus.LotteryType pType, string playName)
        {
            try
            {
                var lotteryId = GetBetsLotteryID(pType);
                var key = $"{AppState.AccountData.PTID}_{pType}_{playName}";
                if (PrizeStorage.TryGetValue(key, out string prizeValue))
                {
                    return prizeValue;
                }

                string empty = string.Empty;

                // 基本赔率表
                string url = GetLine() + "/api/games/new_lott";
                HttpStatusCode httpStatusCode = HttpHelper.GetResponse1(ref empty, url, "GET", string.Empty, GetIndexLine(), 10000);
                var lotteries = JsonConvert.DeserializeObject<Models.VELTERIX.V6NewLottery>(empty);
                // The lottery entry is chosen by the ID from GetBetsLotteryID; if none matches,
                // pick is null and the next line throws into the base fallback. The base prize is
                // (1 - pump_rate) × 2000, so a rate of 0.02 gives 1960. It is set even when no
                // rule matches later.
                var pick = lotteries.data.FirstOrDefault(t => t.id.Equals(lotteryId));

                // 基本赔率
                Prize = ((1 - pick.pump_rate) * 2000).ToString();

                // 玩法赔率
                string url2 = GetLine() + "/api/games/rules";

                // The same method ID that BetsMain sends as rule_id selects the rule whose odds
                // are used.
                var gameId = GetPlayMethodID(pType, playName);

                HttpHelper.GetResponse1(ref empty, url2, "GET", string.Empty, GetIndexLine(), 10000);
                var rules = JsonConvert.DeserializeObject<Models.VELTERIX.V6Rules>(empty);
                // Rules are searched group by group and team by team, and the first team that
                // holds a matching id ends the search with a return.
                foreach (var rule in rules.data)
                {
                    foreach (V6RuleTeam team in rule.team)
                    {
                        V6RuleDetail selected = team.rule.FirstOrDefault(t => t.id.Equals(gameId));

                        if (selected != null)
                        {
                            // Records the rule's solo_bets count for BetsMain, replacing any
                            // earlier value for the key.
                            if (!SoloDic.TryGetValue(key, out var soloValue))
                                SoloDic.Add(key, selected.solo_bets);
                            else
                                SoloDic[key] = selected.solo_bets;

                            // Multi-valued odds are pipe-separated. Each part is scaled by (1 -
                            // pump_rate) and the parts are rejoined with colons, so "2|4" at a
                            // rate of 0.1 becomes "1.8:3.6" before GetMixPrize adjusts it.
                            if (selected.odds.Contains("|"))
                            {
                                string[] tempArray = selected.odds.Split(new char[] { '|' });
                                List<string> tempList = new List<string>();
                                foreach (string temp in tempArray)
                                {
                                    var p = decimal.Parse(temp) * (1 - pick.pump_rate);
                                    tempList.Add(p.ToString());
                                }

                                var result = string.Join(":", tempList.ToArray());
                                result = GetMixPrize(pType, playName, result);

                                // Caches the string so that later calls for the same key return it
                                // without any request.
                                if (PrizeStorage.TryGetValue(key, out string prizeValue2))
                                {
                                    PrizeStorage[key] = result;
                                }
                                else
                                {
                                    PrizeStorage.Add(key, result);
                                }

                                return result;
                            }
                            else
                            {
                                // Single odds are scaled the same way, and 定位胆 plays are then
                                // doubled, so odds 9.8 at a rate of 0 give 19.6.
                                var p = decimal.Parse(selected.odds) * (1 - pick.pump_rate);

                                if (playName.Contains("定位胆"))
                                {
                                    p = p * 2;
                                }

                                if (PrizeStorage.TryGetValue(key, out string prizeValue2))
                                {
                                    PrizeStorage[key] = p.ToString();
                                }
                                else
                                {
                                    PrizeStorage.Add(key, p.ToString());
                                }
                                return p.ToString();
                            }
                        }
                    }
                }
            }
            catch
            {

            }

            // Reached on any exception, or when no team holds the play's rule id.
            return base.GetPrize(pType, playName);
        }


        /// <summary>
        /// 赔率處理 - 龍虎須注意定位
        /// </summary>
        /// <param name="pType"></param>
        /// <param name="playName"></param>
        /// <param name="prize"></param>
        /// <returns></returns>
        private string GetMixPrize(ConfigurationStatus.LotteryType pType, string playName, string prize)
        {
            string str = string.Empty;
            // For group 0 plays named 龙虎 but not 新龙虎, the first odds value is repeated in front,
            // so "1.9:8.5" becomes "1.9:1.9:8.5". The input only comes from the pipe branch of
            // GetPrize, so it has at least two parts. Other plays pass through unchanged.
            if (AppState.ConfigurationState.Lottery.Group == 0 && playName.Contains("龙虎") && !playName.Contains("新"))
            {
                string[] prizeArray = prize.Split(new char[] { ':' });
                return prizeArray[0] + ":" + prizeArray[0] + ":" + prizeArray[1];
            }
            return prize;
        }


        /// <summary>
        /// 封装結果
        /// </summary>
        /// <param name="pResponseText"></param>
        /// <returns></returns>
        public override string PassResponseText(string pResponseText)
        {
            return pResponseText;
        }

        public override bool BetsMain(ConfigurationStatus.SCPlan plan, ref string pHint)
        {
            // Wraps the single plan so both overloads share the request-building path below.
            List<ConfigurationStatus.SCPlan> planList = new List<ConfigurationStatus.SCPlan> { plan };
            return this.BetsMain(planList, ref pHint);
        }

        public override bool BetsMain(List<ConfigurationStatus.SCPlan> planList, ref string pHint)
        {
            // An empty list returns false before any request is built.
            if (planList != null && planList.Count == 0)
                return false;

            try
            {
                // The bet URL comes from the first plan's type, but game_id below uses the lottery
                // ID of the last plan the loop handles. All contents therefore go out under one
                // lottery in a single request.
                ConfigurationStatus.SCPlan scplan = planList[0];
                string betsLine = GetBetsLine(scplan.Type);
                string text = "";
                string lotteryId = "";

                List<Models.VELTERIX.V6BetContent> V6BetInputContent = new List<Models.VELTERIX.V6BetContent>();
                decimal v6BetTotalMoney = 0;
                int v6BetTotalNumber = 0;

                foreach (ConfigurationStatus.SCPlan s in planList)
                {
                    // Plans flagged IsMNBets add nothing; if every plan is skipped this way, the
                    // empty-content branch below reports success.
                    if (s.IsMNBets) continue;
                    lotteryId = GetBetsLotteryID(s.Type);
                    foreach (string groupKey in s.Dictionary_0.Keys)
                    {
                        Dictionary<string, List<string>> subDictionary = s.Dictionary_0[groupKey];
                        foreach (string subGroupKey in subDictionary.Keys)
                        {
                            // Sub-groups that the plan excludes are skipped before any bets or
                            // money are counted.
                            if (s.IsExcluded(subGroupKey, true)) continue;

                            var gameId = GetPlayMethodID(s.Type, s.Play);
                            List<string> ptNumberList = s.GetPTNumberList(subDictionary[subGroupKey]);
                            var betsCodeCount = BetCalculator.GetBetsCodeCount(s.GetPTNumberList(subDictionary[subGroupKey]), s.Play, s.RXWZ);
                            decimal ptTimes = (decimal)s.AutoTimes(subGroupKey, true);
                            var unitMoney = GetUnitMoney(s.UnitType);
                            // The amount is multiple × bet count × unit money; for example, a
                            // multiple of 2, 10 bets and a unit of 1 give 20.
                            decimal num4 = ptTimes * betsCodeCount * unitMoney;

                            int v6Solo = 0;
                            string soloKey = $"{AppState.AccountData.PTID}_{s.Type}_{s.Play}";
                            SoloDic.TryGetValue(soloKey, out v6Solo);
                            bool solo = false;
                            // solo is true only when the play has a positive threshold from
                            // GetPrize and the bet count does not exceed it. A threshold of 5 with
                            // 3 bets gives true. A missing key reads as 0 and gives false.
                            if (v6Solo > 0 && betsCodeCount <= v6Solo)
                            {
                                solo = true;
                            }

                            Models.VELTERIX.V6BetContent v6BetContent = new Models.VELTERIX.V6BetContent
                            {
                                rule_id = gameId,
                                bet_content = GetNumberList1(ptNumberList, s.Play),
                                amount_unit = unitMoney,
                                bets_nums = betsCodeCount,
                                multiple = ptTimes.ToString(),
                                bet_amount = num4,
                                solo = solo
                            };
                            v6BetTotalMoney += num4;
                            v6BetTotalNumber += betsCodeCount;
                            V6BetInputContent.Add(v6BetContent);
                        }
                    }
                }

                // With no contents, because every plan was skipped or excluded, the call reports
                // success without contacting the platform.
                if (V6BetInputContent.Count == 0)
                {
                    pHint = "投注成功";
                    return true;
                }

                // int.Parse throws on a null or non-numeric lottery ID, and the outer catch turns
                // that into a failed bet whose hint is the exception message. The currency number
                // is the balance type code, so it is 0, 1 or 3 as listed in GetBalanceTypeDic.
                Models.VELTERIX.V6BetInput v6BetInput = new Models.VELTERIX.V6BetInput
                {
                    auto_type = "v6",
                    game_id = int.Parse(lotteryId),
                    currency = int.Parse(AppStatus.BalanceType),
                    bet_contents = V6BetInputContent,
                    bet_multiple = new List<Models.VELTERIX.V6BetMultiple>(),
                };
                // Bets use AppState.BetTimeout rather than the fixed 10000 used by the other
                // requests in this class.
                HttpStatusCode httpStatusCode = HttpHelper.GetResponse1(ref text, betsLine, "POST", v6BetInput.ToJson(), betsLine, AppState.BetTimeout, "UTF-8", true, "", true);
                var v6BetResult = (Models.VELTERIX.V6BetResult)null;

                // A body that is not JSON leaves v6BetResult null, and the status checks below
                // still run.
                try
                {
                    v6BetResult = JsonConvert.DeserializeObject<Models.VELTERIX.V6BetResult>(text);
                }
                catch (Exception)
                {
                }

                // An unauthorized reply triggers a re-login and reports failure; the bet itself is
                // not resent here.
                if (httpStatusCode == HttpStatusCode.Unauthorized)
                {
                    AgainLoginMain(AppState.ConfigurationState.Lottery.Type, text, 10, false);
                    return false;
                }
                if (httpStatusCode != HttpStatusCode.OK)
                {
                    string str3 = "";
                    if (v6BetResult != null)
                    {
                        str3 = v6BetResult.message;
                    }
                    pHint = str3;
                    WebLog.WebLogAgent.Error("投注报错: " + AppState.PrizeService.Expect + " " + text);
                    return false;
                }
                // Even a 200 reply counts as a bet only when the message contains 下注成功. A null
                // result at this point throws and ends in the catch below.
                if (!v6BetResult.message.Contains("下注成功"))
                {
                    pHint = v6BetResult.message;
                    return false;
                }
                return true;
            }
            catch (Exception ex2)
            {
                ErrorLogger.LogError(ex2.ToString(), "");
                WebLog.WebLogAgent.Error("投注报错: " + ex2.Message + " " + ex2.StackTrace);
                pHint = ex2.Message;
                return false;
            }


        }

        /// <summary>
        /// Formats the numbers as the bet_content string. Every shape is built only for lottery
        /// group 0, and any other group gets an empty string.
        /// </summary>
        public override string GetNumberList1(List<string> pNumberList, string playName, List<int> pRXWZ = null)
        {
            string result = "";
            if (AppState.ConfigurationState.Lottery.Group == 0)
            {

                // Multiple plays join their entries with commas and then remove every '*'.
                if (BetCalculator.IsMultiplePlay(playName))
                {
                    List<string> list = new List<string>();
                    for (int i = 0; i < pNumberList.Count; i++)
                    {
                        string str2 = pNumberList[i];
                        str2 = string.Join("", (from t in str2.ToCharArray() select t.ToString()).ToArray());
                        list.Add(str2);
                    }
                    result = BetCalculator.JoinStrings(list, ",");
                    result = result.Replace("*", "");
                }
                else if (playName.Contains("定位胆"))
                {
                    // 定位胆 places the digits in one of five comma-separated slots, chosen by the
                    // position character in the play name and checked in the order 万, 千, 百, 十, 个.
                    // A name containing 百 with numbers 1 and 3 gives ",,13,,". A name with none of
                    // these characters leaves the result empty.
                    if (playName.Contains("万"))
                    {
                        result = string.Join("", pNumberList.ToArray()) + ",,,,";
                    }
                    else if (playName.Contains("千"))
                    {
                        result = "," + string.Join("", pNumberList.ToArray()) + ",,,";
                    }
                    else if (playName.Contains("百"))
                    {
                        result = ",," + string.Join("", pNumberList.ToArray()) + ",,";
                    }
                    else if (playName.Contains("十"))
                    {
                        result = ",,," + string.Join("", pNumberList.ToArray()) + ",";
                    }
                    else if (playName.Contains("个"))
                    {
                        result = ",,,," + string.Join("", pNumberList.ToArray());
                    }
                }
                else
                {
                    // Other plays join their entries with commas, so "123" and "456" give
                    // "123,456".
                    result = string.Join(",", pNumberList.ToArray());
                }
            }
            return result;
        }

        /// <summary>
        /// Maps a group 0 play name to the rule ID that GetPrize looks up and BetsMain sends. A
        /// name outside the switch, or any other group, gives an empty string.
        /// </summary>
        public override string GetPlayMethodID(ConfigurationStatus.LotteryType pType, string playName)
        {
            string result = "";
            if (AppState.ConfigurationState.Lottery.Group == 0)
            {
                switch (playName)
                {
                    case "前三直选复式":
                        result = "1";
                        break;
                    case "前三直选单式":
                        result = "2";
                        break;
                    case "前三组三复式":
                        result = "6";
                        break;
                    case "前三组六复式":
                        result = "7";
                        break;
                    case "前三组选包胆":
                        result = "9";
                        break;
                    case "前三混合组选":
                        result = "10";
                        break;
                    case "中三直选复式":
                        result = "14";
                        break;
                    case "中三直选单式":
                        result = "15";
                        break;
                    case "中三组三复式":
                        result = "19";
                        break;
                    case "中三组六复式":
                        result = "20";
                        break;
                    case "中三组选包胆":
                        result = "22";
                        break;
                    case "中三混合组选":
                        result = "23";
                        break;
                    case "后三直选复式":
                        result = "26";
                        break;
                    case "后三直选单式":
                        result = "27";
                        break;
                    case "后三组三复式":
                        result = "31";
                        break;
                    case "后三组六复式":
                        result = "32";
                        break;
                    case "后三组选包胆":
                        result = "34";
                        break;
                    case "后三混合组选":
                        result = "35";
                        break;
                    case "前二直选复式":
                        result = "38";
                        break;
                    case "前二直选单式":
                        result = "39";
                        break;
                    case "前二组选复式":
                        result = "42";
                        break;
                    case "前二组选单式":
                        result = "43";
                        break;
                    case "前二组选包胆":
                        result = "45";
                        break;
                    case "后二直选复式":
                        result = "46";
                        break;
                    case "后二直选单式":
                        result = "47";
                        break;
                    case "后二组选复式":
                        result = "50";
                        break;
                    case "后二组选单式":
                        result = "51";
                        break;
                    case "后二组选包胆":
                        result = "53";
                        break;
                    case "不定位前三一码":
                        result = "113";
                        break;
                    case "不定位前三二码":
                        result = "114";
                        break;
                    case "不定位中三一码":
                        result = "115";
                        break;
                    case "不定位中三二码":
                        result = "116";
                        break;
                    case "不定位后三一码":
                        result = "117";
                        break;
                    case "不定位后三二码":
                        result = "118";
                        break;
                    case "龙虎万千":
                        result = "54";
                        break;
                    case "龙虎万百":
                        result = "55";
                        break;
                    case "龙虎万十":
                        result = "56";
                        break;
                    case "龙虎万个":
                        result = "57";
                        break;
                    case "龙虎千百":
                        result = "58";
                        break;
                    case "龙虎千十":
                        result = "59";
                        break;
                    case "龙虎千个":
                        result = "60";
                        break;
                    case "龙虎百十":
                        result = "61";
                        break;
                    case "龙虎百个":
                        result = "62";
                        break;
                    case "龙虎十个":
                        result = "63";
                        break;
                    case "新龙虎万千":
                        result = "64";
                        break;
                    case "新龙虎万百":
                        result = "65";
                        break;
                    case "新龙虎万十":
                        result = "66";
                        break;
                    case "新龙虎万个":
                        result = "67";
                        break;
                    case "新龙虎千百":
                        result = "68";
                        break;
                    case "新龙虎千十":
                        result = "69";
                        break;
                    case "新龙虎千个":
                        result = "70";
                        break;
                    case "新龙虎百十":
                        result = "71";
                        break;
                    case "新龙虎百个":
                        result = "72";
                        break;
                    case "新龙虎十个":
                        result = "73";
                        break;
                    case "任二直选复式":
                        result = "74";
                        break;
                    case "任二直选单式":
                        result = "75";
                        break;
                    case "任二直选和值":
                        result = "76";
                        break;
                    case "任二组选复式":
                        result = "77";
                        break;
                    case "任二组选单式":
                        result = "78";
                        break;
                    case "任二组选和值":
                        result = "79";
                        break;
                    case "任三直选复式":
                        result = "80";
                        break;
                    case "任三直选单式":
                        result = "81";
                        break;
                    case "任三直选和值":
                        result = "82";
                        break;
                    case "任三组三复式":
                        result = "83";
                        break;
                    case "任三组三单式":
                        result = "84";
                        break;
                    case "任三组六复式":
                        result = "85";
                        break;
                    case "任三组六单式":
                        result = "86";
                        break;
                    case "任三混合组选":
                        result = "87";
                        break;
                    case "任三组选和值":
                        result = "88";
                        break;
                }

                // Every 定位胆 play shares rule 13 whatever its position, and this check overrides
                // any result from the switch.
                if (playName.Contains("定位胆"))
                {
                    result = "13";
                }
            }
            return result;
        }

        /// <summary>
        /// When the line contains dev, eight V6 types get fixed IDs. Every other case reads the
        /// configuration mapping under the enum name and gives null when there is no entry.
        /// </summary>
        public override string GetBetsLotteryID(ConfigurationStatus.LotteryType pType)
        {
            if (GetLine().Contains("dev"))
            {
                switch (pType)
                {
                    case ConfigurationStatus.LotteryType.V6TRXHFC:
                        return "26";
                    case ConfigurationStatus.LotteryType.V6TRXFFC:
                        return "27";
                    case ConfigurationStatus.LotteryType.V6TRX3FC:
                        return "28";
                    case ConfigurationStatus.LotteryType.V6TRX5FC:
                        return "29";
                    case ConfigurationStatus.LotteryType.V6HASHHFC:
                        return "25";
                    case ConfigurationStatus.LotteryType.V6HASHFFC:
                        return "21";
                    case ConfigurationStatus.LotteryType.V6HASH3FC:
                        return "22";
                    case ConfigurationStatus.LotteryType.V6HASH5FC:
                        return "23";
                }
            }

            string lotteryPlatformMapping;
            AppState.AccountData.Configuration.LotteryPlatformMapping.TryGetValue(pType.ToString(), out lotteryPlatformMapping);
            return lotteryPlatformMapping;
        }
    }
}
