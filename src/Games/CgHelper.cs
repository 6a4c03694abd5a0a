/*
 * Logs into a GraphQL game service using a token taken from a launch URL, then fetches up/down
 * odds and places bets through the same "/graphql" endpoint. DoCgLogin must run first, because it
 * stores the service origin and a Bearer authorization header on HttpHelper, and GetCgPrize and
 * Bet reuse them. Bet first queries the lottery list to get a table id and its update time, which
 * it keeps in the static table fields. It then turns each plan's non-excluded entries into one
 * order and submits all of them in a single addLotteryOrders mutation. Odds pass from GetCgPrize
 * to Bet as an "up:down" string, and GetUpDownPrize rebuilds them into a JSON array.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Web;
using Models;
using IntelligentPlanning;
using static IntelligentPlanning.ConfigurationStatus;
using Newtonsoft.Json;

namespace Games
{
    public class CgHelper
    {
        public static string CgToken { get; set; }

        /// <summary>
        /// Table id of the first table of the lottery chosen in Bet; it is overwritten on every Bet
        /// call and pasted unquoted into each order's table_id.
        /// </summary>
        public static string CgLotteryTable { get; set; }

        /// <summary>
        /// The updated_at value of that same table, sent as table_updated_at in every order.
        /// </summary>
        public static string CgLotteryTableAt { get; set; }

        /// <summary>
        /// 获取token信息
        /// </summary>
        private static string GetLoginToken(string url, bool isGameId = true)
        {
            // With a game id, the token is the text between "/tokenLogin/" and "?game_id", read
            // from group 1; e.g. ".../tokenLogin/ab%2Bc?game_id=3" gives "ab+c" after URL
            // decoding.
            string urlPattern = @"(?:\/tokenLogin\/)(.*?)(?:\?game_id)";
            if (!isGameId)
            {
                // Without a game id, the lookbehind takes everything after "tokenLogin/" to the
                // end of the URL as the whole match; if neither pattern matches, the result is an
                // empty string.
                urlPattern = @"(?<=tokenLogin\/).*$";
                Match urlMatch1 = Regex.Match(url, urlPattern);
                return HttpUtility.UrlDecode(urlMatch1.Value);

            }
            Match urlMatch = Regex.Match(url, urlPattern);
            return HttpUtility.UrlDecode(urlMatch.Groups[1].Value);
        }

        /// <summary>
        /// 获取登录url
        /// </summary>
        private static string GetLoginUrl(string url)
        {
            Uri uri = new Uri(url);
            return uri.GetLeftPart(UriPartial.Authority);
        }

        /// <summary>
        /// 获取登录token
        /// </summary>
        public static void DoCgLogin(string cgUrl, bool isGameId = true)
        {
            string loginUrl = GetLoginUrl(cgUrl);
            string loginToken = GetLoginToken(cgUrl, isGameId);
            string resStr = string.Empty;

            // The body is a one-element array (a batched GraphQL request), so the reply is also
            // deserialized as a list and its first element is used.
            string data =
                @"[{""operationName"":""login"",""variables"":{""input"":{""token"":""" + loginToken +
                @"""}},""query"":""mutation login($input: LoginInput!) {\n  login(input: $input) {\n    player {\n      account\n      id\n      __typename\n    }\n    token\n    __typename\n  }\n}\n""}]";
            HttpHelper.GetResponse1(ref resStr, $"{loginUrl}/graphql", "POST", data, loginUrl, 10000, "UTF-8", false);
            IEnumerable<CgTokenRes> cgToken = JsonConvert.DeserializeObject<IEnumerable<CgTokenRes>>(resStr);
            // These three values are the shared state that every later request reads; the header
            // value is "Bearer " followed by the token from the first reply element.
            HttpHelper.CgUrl = loginUrl;
            HttpHelper.CgTokenKey = "authorization";
            HttpHelper.CgTokenValue = $"Bearer {cgToken.FirstOrDefault().data.login.token}";
        }

        /// <summary>
        /// 获取Cg赔率
        /// </summary>
        public static string GetCgPrize(string lotteryId)
        {
            // Only the UpDown lottery group has odds here; every other group returns an empty
            // string without a request.
            if (AppState.ConfigurationState.Lottery.Group ==
                ConfigurationStatus.LotteryGroup.UpDown)
            {
                // Asks for the odds of game play 1 of the given lottery; lotteryId is inserted
                // unquoted, so it must be numeric text.
                string data =
                    @"{
      ""operationName"":""lotteryGamePlayOdds"",
      ""variables"":{
         ""lottery_id"":" + lotteryId + @",
         ""game_play_id"":1
      },
      ""query"":""query lotteryGamePlayOdds($lottery_id: Int!, $game_play_id: Int!, $cycle_id: ID) {\n  lottery_detail(input: {lottery_id: $lottery_id}) {\n    lottery {\n      id\n      __typename\n    }\n    lottery_game_play_odds(\n      input: {game_play_id: $game_play_id, cycle_id: $cycle_id}\n    ) {\n      name\n      odds\n      __typename\n    }\n    __typename\n  }\n}\n""
   }";
                string resStr = string.Empty;
                HttpHelper.GetResponse1(ref resStr, $"{HttpHelper.CgUrl}/graphql", "POST", data, HttpHelper.CgUrl, 10000, "UTF-8", true);
                CgPrize cgPrize = JsonConvert.DeserializeObject<CgPrize>(resStr);
                // A reply without data, such as a GraphQL error reply, yields an empty string.
                if(cgPrize.data == null)return string.Empty;
                List<CgPrizeGamePlayOdds> list = cgPrize.data.lottery_detail.lottery_game_play_odds.ToList();
                // Joins the first two odds with a colon, e.g. 1.95 and 1.9 give "1.95:1.9";
                // GetUpDownPrize reads them back in that order as rise, then fall.
                return $"{list[0].odds}:{list[1].odds}";
            }
            return string.Empty;
        }

        /// <summary>
        /// 获取涨跌Json
        /// </summary>
        private static string GetUpDownPrize(string prize)
        {
            // Turns "1.95:1.9" into [{"name":"上涨","odds":1.95},{"name":"下跌","odds":1.9}];
            // decimal.Parse uses the current culture and throws on text that is not a number.
            List<object> objects = new List<object>();
            string[] prizeArr = prize.Split(':');
            objects.Add(new
            {
                name = "上涨",
                odds = decimal.Parse(prizeArr[0])
            });
            objects.Add(new
            {
                name = "下跌",
                odds = decimal.Parse(prizeArr[1])
            });
            return JsonConvert.SerializeObject(objects);
        }

        /// <summary>
        /// 投注
        /// </summary>
        public static bool Bet(string lotteryId, string prize, List<SCPlan> planList,ref string pHint)
        {
            // Remains false on every exit except a successful submission or an empty order list.
            bool flag = false;
            string data = @"{
      ""operationName"":""getLotteries"",
      ""variables"":{
         
      },
      ""query"":""query getLotteries {\n  lotteries {\n    id\n    code\n    name\n    enabled\n    base_type\n    web_logo_url\n    app_logo_url\n    tables {\n      lottery_id\n      table_id\n      bet_min\n      bet_max\n      bet_list\n      change_penalty_time\n      updated_at\n      __typename\n    }\n    __typename\n  }\n}\n""
   }";
            string result = string.Empty;
            // Fetches all lotteries with their tables, using AppState.BetTimeout as the timeout.
            HttpHelper.GetResponse1(ref result, $"{HttpHelper.CgUrl}/graphql", "POST", data, HttpHelper.CgUrl, AppState.BetTimeout, "UTF-8", true, "", true);
            CgLottery cgLottery = JsonConvert.DeserializeObject<CgLottery>(result);
            // A null reply or a reply without data returns false before any order is built.
            if (cgLottery?.data == null)return flag;
            // Picks the lottery whose id equals lotteryId, then that lottery's first table.
            CgLotteryTableInfo cgLotteryTableInfo = cgLottery.data.lotteries.FirstOrDefault(t => t.id == lotteryId).tables.FirstOrDefault();
            CgLotteryTable = cgLotteryTableInfo.table_id;
            CgLotteryTableAt = cgLotteryTableInfo.updated_at;
                
            try
            {
                List<string> betList = new List<string>();
                foreach (SCPlan item in planList)
                {
                    // The inner keys are what IsExcluded and AutoTimes take, and each inner list
                    // is what GetPTNumberList converts into bet numbers.
                    Dictionary<string, Dictionary<string, List<string>>> dictionary = item.Dictionary_0;
                    foreach (var subItem in dictionary.Keys)
                    {
                        Dictionary<string, List<string>> r = dictionary[subItem];
                        foreach (var subItem1 in r.Keys)
                        {
                            if (!item.IsExcluded(subItem1, true))
                            {
                                string betInfo = "";
                                // The unit type sets the base amount: Yuan 1, Jiao 0.1, Fen 0.01,
                                // Li 0.001; any other unit leaves it at 0.
                                decimal betAmout = default(decimal);
                                if (item.UnitType == SCUnitType.Yuan)
                                {
                                    betAmout = 1m;
                                }

                                if (item.UnitType == SCUnitType.Jiao)
                                {
                                    betAmout = 0.1m;
                                }
                                if (item.UnitType == SCUnitType.Fen)
                                {
                                    betAmout = 0.01m;
                                }
                                if (item.UnitType == SCUnitType.Li)
                                {
                                    betAmout = 0.001m;
                                }
                                // Multiplies the base amount by the times value, e.g. Jiao with
                                // AutoTimes 5 gives 0.5.
                                betAmout = betAmout * Convert.ToDecimal(item.AutoTimes(subItem1, true));
                                List<string> list = item.GetPTNumberList(r[subItem1]);
                                // The lottery id, amount, odds array and table id go in as raw
                                // JSON values, and the cycle fields and bet_info go in as strings;
                                // bet_info already carries escaped quotes so it can nest inside
                                // its string.
                                betInfo =
                                    @"{
 ""lottery_id"":" +
                                    lotteryId +
                                    @",
 ""cycle_id"":""" +
                                    item.CurrentExpectId +
                                    @""",
""cycle_issue"":""" +
                                    item.CurrentExpect +
                                    @""",
 ""game_play_id"":1,
 ""single_bet_amount"":" +
                                    betAmout +
                                    @",
 ""bet_info"":""" +
                                    ConvertBetInfo(list) +
                                    @""",
  ""client_odds"":" +
                                    GetUpDownPrize(prize) +
                                    @",
 ""table_id"":" +
                                    CgLotteryTable +
                                    @",
  ""table_updated_at"":""" +
                                    CgLotteryTableAt +
                                    @"""
 }";
                                betList.Add(betInfo);
                            }
                        }   
                    }
                }
                // When every entry is excluded, success is reported without sending a request.
                if(betList.Count==0)
                {
                    flag = true;
                    pHint = $"投注成功";
                    return flag;
                }
                // All orders are sent together in one batched mutation, so they are submitted as
                // one request.
                string betData = @"[
   {
      ""operationName"":""addLotteryOrders"",
      ""variables"":{
         ""input"":{
            ""orders"":[" + string.Join(",", betList.ToArray()) + @"]
         }
      },
      ""query"":""mutation addLotteryOrders($input: AddLotteryOrdersInput!) {\n  addLotteryOrders(input: $input) {\n    success\n    __typename\n  }\n}\n""
   }
]";
                HttpHelper.GetResponse1(ref result, $"{HttpHelper.CgUrl}/graphql", "POST", betData, HttpHelper.CgUrl, AppState.BetTimeout,
                    "UTF-8",true, "", true);
                CgBetResult cgBetResult =JsonConvert.DeserializeObject<IEnumerable<CgBetResult>>(result).FirstOrDefault();
                // An errors array yields false, with the first message, or "投注失败", put in pHint;
                // on success pHint is not changed.
                if (cgBetResult.errors != null)
                {
                    pHint = cgBetResult?.errors?.FirstOrDefault()?.message ?? "投注失败";
                }
                else
                {
                    flag = true;
                }
                return flag;
            }
            catch (Exception exception)
            {
                // Exceptions raised while building or sending the orders are logged, and false is
                // returned.
                ErrorLogger.LogError(exception.ToString(), "");
                return flag;
            }
        }

        /// <summary>
        /// 处理投注信息
        /// </summary>
        private static string ConvertBetInfo(List<string> pNumberList)
        {
            // Example: ["涨","跌"] becomes [[\"up\",\"down\"]], with backslash-escaped quotes so the
            // result can sit inside a JSON string value.
            string betInfo = string.Empty;
            List<string> list = new List<string>();
            foreach (string current in pNumberList)
            {
                Console.WriteLine(current);
                string text = current.Replace("涨", "up");
                text = text.Replace("跌", "down");
                string item = $"\\\"" + text + "\\\"";
                list.Add(item);
            }
            betInfo = BetCalculator.JoinStrings(list, ",");
            return $"[[{betInfo}]]";
        }
    }

    /// <summary>
    /// Shape of one element of the login reply; DoCgLogin reads data.login.token from it.
    /// </summary>
    public class CgTokenRes
    {
        public CgTokenResData data { get; set; }
    }
}
