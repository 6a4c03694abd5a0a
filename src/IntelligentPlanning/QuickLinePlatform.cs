/*
 * Drives one betting site through its GraphQL endpoint: it builds the request URLs from GetLine,
 * logs in, reads the balance and prize data, and places orders. WebLoginMain first asks whether a
 * captcha is needed. It then calls InputWeb, which posts a Login mutation and, on success, stores
 * PTUserID and the authorization token on the shared HttpHelper, so login has to come before
 * GetAccountsMem and BetsMain. BetsMain turns every plan entry into an order object using
 * GetBetsLotteryID, GetPlayMethodID and GetNumberList1. It joins the orders into one
 * AddLotteryOrders request and reads the answer through CheckReturn and GetReturn. When the
 * configured lottery group is UpDown, prizes and bets are handed to CgHelper instead of this
 * endpoint.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using WebLog;
using System.Linq.Expressions;
using Games;
namespace IntelligentPlanning
{
    public class QuickLinePlatform : PTBase
    {
        // BetsMain sends the plans it is given in one request, so 合并投注 is offered.
        public QuickLinePlatform()
        {
            IsCombinaBets = true;
            // Both flags are set on the PTBase instance. The UpDown group that IsCgUpDown names is
            // the one GetPrize, BetsMain and GetNumberList1 treat separately.
            IsCgUpDown = true;
        }

        /// <summary>
        /// Sent as the app_key variable of the Login mutation in InputWeb. It is protected virtual,
        /// so a derived platform can supply its own key without touching the login payload.
        /// </summary>
        protected virtual string App_Key => "YOUR_APP_KEY";

        public override string GetLineString(string pResponseText)
        {
            // Both conditions must hold: a configured keyword that is not null or empty, and a
            // response that contains it. Only then is the fixed label 快速线路 returned in place of
            // the response text.
            if (!string.IsNullOrEmpty(AppInfo.FirstPriorityLineKeyword) && pResponseText.Contains(AppInfo.FirstPriorityLineKeyword))
                return ("快速线路");

            // Any other response, including one checked against an empty keyword, is passed back
            // unchanged.
            return pResponseText;
        }

        public override string GetLoginLine()
        {
            // The login page URL serves as the referer for the Login mutation and the captcha
            // query, not as the address they post to.
            return GetLine() + "/user-login-page/login-form/login";
        }

        public override string GetIndexLine()
        {
            // The home page is the referer for prize queries, getUser requests and the logout GET.
            return GetLine() + "/home";
        }

        /// <summary>
        /// The one GraphQL address that login, captcha, CG entrance and prize requests post to. The
        /// GetIndexCode, GetAccountsMemLine and GetBetsLine overrides build the same string.
        /// </summary>
        public string GetApiUrl => GetLine() + "/APIV2/GraphQL?l=zh-cn";

        public override string GetIndexCode(ConfigurationStatus.LotteryType pType)
        {
            // The lottery type is not used, so every type resolves to the shared GraphQL endpoint.
            return GetLine() + "/APIV2/GraphQL?l=zh-cn";
        }

        public override string GetAccountsMemLine(ConfigurationStatus.LotteryType pType)
        {
            // GetPrize and GetAccountsMem both post here, so the balance request and the bonus
            // request reach the same address.
            return (GetLine() + "/APIV2/GraphQL?l=zh-cn");
        }

        public override string GetBetsLine(ConfigurationStatus.LotteryType pType)
        {
            // BetsMain uses this value both as the target and as the referer of the order request.
            return (GetLine() + "/APIV2/GraphQL?l=zh-cn");
        }

        public override string GetLotteryLine(ConfigurationStatus.LotteryType pType, bool pAll = false)
        {
            // Only the site root is returned; the type and the pAll flag do not change it.
            return (GetLine() + "/");
        }

        public override string GetQuitPTLine()
        {
            // Logging out is a plain GET to this path, issued by QuitPT.
            return GetLine() + "/user/login/account";

        }
        public override void QuitPT()
        {
            // The response is read into rHtml and then dropped, so QuitPT reports nothing about
            // whether the session actually ended.
            string url = GetQuitPTLine();
            string referer = GetIndexLine();
            string rHtml = "";
            HttpHelper.GetResponse(ref rHtml, url, "GET", string.Empty, referer);

        }

        public override bool CheckReturn(string pResponseText, bool pIsChange)
        {
            // The literal is matched as raw text: backslash-u escape sequences exactly as they
            // appear inside undecoded JSON, not as the characters they encode. pIsChange is
            // ignored.
            if (pResponseText.Contains("\\u6295\\u6ce8\\u6210\\u529f!"))
                return true;
            // An exact 投注成功 also counts as success. This is the hint BetsMain sets itself when no
            // order had to be sent.
            return pResponseText == "投注成功";
        }

        public override string GetReturn(string pResponseText)
        {
            // The test is a plain substring search, so any body with the word errors anywhere is
            // sent to the JSON parser.
            if (pResponseText.Contains("errors"))
            {
                // A body that contains errors but is not valid KrBetResult JSON throws here.
                // Inside BetsMain that exception lands in its catch, which returns the result
                // CheckReturn had already set.
                KrBetResult message = JsonConvert.DeserializeObject<KrBetResult>(pResponseText);

                // Only the first error's message is kept. An empty errors list gives null through
                // FirstOrDefault and the null-conditional access.
                pResponseText = message.errors.FirstOrDefault()?.message;

            }
            return pResponseText;
        }

        public override bool CheckBreakConnect(string pHint)
        {
            // Any hint that mentions 登录 is read as a lost session. GetAccountsMem applies this to
            // the raw getUser response and then sets the disconnected flag.
            return (pHint.Contains("登录"));
        }

        public override string ExtractBetMessage(string pResponseText)
        {
            // Success is checked first, so a successful response always yields the fixed text 投注成功
            // whatever else it contains.
            if (CheckReturn(pResponseText, false))
                return "投注成功";
            if (pResponseText.Contains("{") && AppState.ConfigurationState.Lottery.Group == ConfigurationStatus.LotteryGroup.UpDown)
                return AppHelper.UnescapeUnicode(AppHelper.ExtractBetween(pResponseText, "\"message\":\"", "\"", 0));
            // Other groups, and bodies without a brace, are returned verbatim.
            return pResponseText;
        }

        public override void GetSite(ConfigurationStatus.LotteryType pType, string playName = "")
        {
        }

        public override string GetPrize(ConfigurationStatus.LotteryType pType, string playName)
        {
            // The holder keeps the play name so that its MatchesPlayName method can be handed to
            // List.Exists below.
            PlayNameHolder verifyValueContainer = new PlayNameHolder();
            verifyValueContainer.playName = playName;
            // Without a play name there is nothing to query, and an empty string is returned
            // before any request is made.
            if (string.IsNullOrEmpty(verifyValueContainer.playName))
                return string.Empty;


            string rHtml = string.Empty;
            // The UpDown group skips the cache and the GraphQL query completely. The prize comes
            // from CgHelper, is stored in the Prize field and is returned as is.
            if (AppState.ConfigurationState.Lottery.Group == ConfigurationStatus.LotteryGroup.UpDown)
            {
                Prize = CgHelper.GetCgPrize((GetBetsLotteryID(pType)));
                return Prize;
            }

            try
            {
                // The cache key has the form PTID_type_playName, so prizes are cached separately
                // per account, lottery type and play.
                string name = string.Format("{0}_{1}_{2}", AppState.AccountData.PTID, pType, verifyValueContainer.playName);
                string cachedPrize;
                // A cached prize is returned without contacting the site, so the site's value is
                // fetched at most once per key while PrizeStorage holds it.
                if (AppState.ConfigurationState.Lottery.Group != ConfigurationStatus.LotteryGroup.UpDown && PrizeStorage.TryGetValue(name, out cachedPrize))
                    return cachedPrize;
                // The getGameBonus query takes the game id from the platform mapping and the
                // game_type_id from the play-name table, both produced as strings by this class.
                var pRequestData = new
                {
                    operationName = "getGameBonus",
                    variables = new
                    {
                        game_id = GetBetsLotteryID(pType),
                        game_type_id = GetPlayMethodID(pType, verifyValueContainer.playName)
                    },
                    query = "query getGameBonus($game_id: Int!, $game_type_id: Int!) {\n  User {\n    id\n    lottery_game_bonus_v2(game_id: $game_id, game_type_id: $game_type_id) {\n      user_percent\n      user_percent_min\n      user_max_bonus\n      user_min_bonus\n      lottery_bonus_list {\n        min_bonus\n        max_bonus\n        name\n        original_bonus\n        __typename\n      }\n      __typename\n    }\n    __typename\n  }\n}\n"
                };

                string pRequestText = JsonConvert.SerializeObject(pRequestData);
                string pUrl = GetAccountsMemLine(pType);
                // The bonus request is posted to the shared GraphQL endpoint with the home page as
                // referer.
                HttpHelper.GetResponse1(ref rHtml, pUrl, "POST", pRequestText, GetIndexLine());


                // A response without data, User or lottery_game_bonus_v2 makes the member access
                // throw. The catch below logs it and the method falls back to base.GetPrize.
                LotteryInfo resObject = JsonConvert.DeserializeObject<LotteryInfo>(rHtml);
                var lottery_game_bonus_v2 = resObject.data.User.lottery_game_bonus_v2;
                // user_max_bonus is held back here; further down it is used only for Rebate.
                var rebaet_value = lottery_game_bonus_v2.user_max_bonus;






                // The test asks whether any entry of the group's mix-prize list occurs inside the
                // play name, because MatchesPlayName checks playName.Contains(entry).
                var is_have_mix_method = AppInfo.GetMixPrizeMethodList(AppState.ConfigurationState.Lottery.Group).Exists(verifyValueContainer.MatchesPlayName);
                var lottery_bonus_list = lottery_game_bonus_v2.lottery_bonus_list.FirstOrDefault();
                // An empty bonus list gives null here and skips both caching branches.
                if (lottery_bonus_list != null)
                {
                    string value = string.Empty;
                    // Mixed plays, and the UpDown group, get every bonus tier rather than only the
                    // first.
                    if (AppState.ConfigurationState.Lottery.Group == ConfigurationStatus.LotteryGroup.UpDown || is_have_mix_method)
                    {
                        foreach (var item in lottery_game_bonus_v2.lottery_bonus_list)
                        {

                            // Each tier's max_bonus is halved and appended after a colon. For
                            // tiers of 1960 and 980 the loop builds ":980:490".
                            value = string.Format("{0}:{1}", value, item.max_bonus / 2d);
                        }
                        // Removing the leading colon turns ":980:490" into "980:490", the string
                        // that is cached and returned.
                        value = value.TrimStart(':');
                        PrizeStorage.Add(name, value);
                        return value;
                    }
                    // Plain plays use only the first tier's max_bonus, not halved. A tier of 1960
                    // is cached and returned as "1960".
                    value = lottery_bonus_list.max_bonus.ToString();
                    PrizeStorage.Add(name, value);
                    return value;
                }
                // With no tiers, a non-UpDown group returns an empty string and nothing is cached,
                // so the next call queries the site again.
                if (AppState.ConfigurationState.Lottery.Group != ConfigurationStatus.LotteryGroup.UpDown)
                    return string.Empty;
                Rebate = rebaet_value.ToString();

            }
            catch (Exception ex)
            {
                // Network, parsing and member-access failures are all logged with their full text,
                // and the method then falls through to the group check below.
                ErrorLogger.LogError(ex.ToString(), "");

            }

            // The UpDown group gets an empty string after a failure; every other group falls back
            // to the base class's prize lookup.
            if (AppState.ConfigurationState.Lottery.Group == ConfigurationStatus.LotteryGroup.UpDown)
                return string.Empty;
            return base.GetPrize(pType, verifyValueContainer.playName);
        }

        public override void GetAccountsMem(ConfigurationStatus.LotteryType pType, ConfigurationStatus.SCAccountData pInfo)
        {
            try
            {
                // Once a lost session has been detected below, every later call returns at once
                // without sending a request.
                if (AppState.PrizeService.IsDisconnected)
                    return;

                string pUrl = GetAccountsMemLine(pType);
                string referer = GetIndexLine();
                string rHtml = "";
                // This is the getUser query. Parentheses stand where the JSON needs braces, and
                // square brackets mark the GraphQL argument lists. PTUserID from login is spliced
                // into dividend_setting, so the id must be known before this is called.
                string post = "(\"operationName\":\"getUser\",\"variables\":(),\"query\":\"query getUser (\n  User (\n    id\n    user_account\n    user_name\n    user_email\n    user_nickname\n    user_avatar\n    is_proxy\n    is_bind_google_code\n    has_bind_bank_card\n    has_set_balance_password\n    has_bind_bank_card\n    user_balance[product_id: Enum1]\n    mobile_number\n    user_setting (\n      different_login_ip_check\n      __typename\n    )\n    user_safe_question (\n      question_id\n      answer\n      __typename\n    )\n    personal_report (\n      user_percent\n      __typename\n    )\n    last_login_record[count: 5] (\n      login_ip\n      login_time\n      __typename\n    )\n    is_allow_show_user_third_part_rebate_daily\n    user_dailypay_list (\n      id\n      __typename\n    )\n    user_bet_reward\n    user_deficit_reward_list (\n      id\n      __typename\n    )\n    dividend_setting[user_id: " + PTUserID + "] (\n      can_deliver\n      can_edit\n      __typename\n    )\n    is_internal_test\n    __typename\n  )\n  Language (\n    member_type (\n      k\n      v\n      __typename\n    )\n    __typename\n  )\n)\n\")";
                // ReplacePostdataChar runs before the square brackets become parentheses, so the
                // parentheses it turns into JSON syntax stay apart from the ones the swap produces
                // for the GraphQL text.
                post = ReplacePostdataChar(post).Replace("[", "(").Replace("]", ")");

                HttpHelper.GetResponse1(ref rHtml, pUrl, "POST", post, referer);

                // A response that looks like a login prompt sets the shared disconnected flag,
                // which stops later balance requests until something clears it.
                if (CheckBreakConnect(rHtml))
                {
                    AppState.PrizeService.IsDisconnected = true;
                    return;
                }

                BankBalance = AppHelper.ExtractBetween(rHtml, "\"user_balance\":", ",", 0);
                AppState.AccountData.BankBalance = Convert.ToDouble(BankBalance);

                // Prize is filled from user_percent only while it is still empty, with thousands
                // separators removed, so "1,950" becomes "1950".
                if (Prize == "")
                    Prize = AppHelper.ExtractBetween(rHtml, "\"user_percent\":\"", "\"", 0).Replace(",", "");
            }
            catch
            {

            }
        }

        public override bool WebLoginMain(string pID, string pW, ref string pHint)
        {
            string captcha_id = string.Empty;
            string captcha_base64 = string.Empty;
            string captcha_code = string.Empty;
            // Only when the site reports that verification is needed is the user shown the base64
            // image and asked to type the code.
            if (IsCaptchaNeedVerify(ref captcha_id, ref captcha_base64))
            {
                captcha_code = AppHelper.ShowInputBox("请输入验证码", "", "", false, captcha_base64);
            }

            // InputWeb carries out the login and fills pHint on failure; the Google code, bank
            // name and two-step token start out empty.
            if (!InputWeb(pID, pW, "", "", "", captcha_id, captcha_code, ref pHint))
            {
                return false;
            }

            return true;


        }



        /// <summary>
        /// The text as it stands inside a JSON string, its brackets written as \u escapes, so that
        /// the payload's bracket swap leaves them alone.
        /// </summary>
        private static string JsonText(string text)
        {
            string json = JsonConvert.ToString(text);
            return json.Substring(1, json.Length - 2).Replace("(", "\\u0028").Replace(")", "\\u0029").Replace("[", "\\u005b").Replace("]", "\\u005d");
        }

        public bool InputWeb(string pID, string pW, string pGoogleCode, string pBankName, string pTwoToken, string captchaId, string captchaCode, ref string pHint)
        {
            string pUrl = GetLoginLine();
            string Html = "";
            // Only the password and the account pass through JsonText. The captcha, Google code,
            // bank name and token values are inserted into the template as they are.
            string pW2 = JsonText(pW);

            //字符替换
            string pPostdata = string.Format("(\"operationName\":null,\"variables\":(\"app_key\":\"{0}\",\"account\":\"{1}\",\"password\":\"{2}\",\"captcha_id\":\"{3}\",\"captcha_code\":\"{4}\",\"google_code\":\"{5}\",\"bank_card_real_name\":\"{6}\",\"two_step_token\":\"{7}\"),\"query\":\"mutation [$app_key: String!, $account: String!, $password: String!, $captcha_id: String, $captcha_code: String, $google_code: String, $bank_card_real_name: String, $two_step_token: String] (\n  info: Login[app_key: $app_key, account: $account, password: $password, captcha_id: $captcha_id, captcha_code: $captcha_code, google_code: $google_code, bank_card_real_name: $bank_card_real_name, two_step_token: $two_step_token] (\n    user_id\n    token\n    user_info (\n      id\n      user_account\n      user_email\n      user_name\n      is_beta\n      mobile_number\n      is_bind_google_code\n      has_bind_bank_card\n      has_set_balance_password\n      __typename\n    )\n    __typename\n  )\n)\n\")", App_Key, JsonText(pID), pW2, captchaId, captchaCode, pGoogleCode, pBankName, pTwoToken);

            // The same order as in GetAccountsMem: ReplacePostdataChar first, then square brackets
            // to parentheses.
            pPostdata = ReplacePostdataChar(pPostdata).Replace("[", "(").Replace("]", ")");

            // The mutation goes to the GraphQL endpoint with the login page as referer.
            HttpHelper.GetResponse1(ref Html, GetApiUrl, "POST", pPostdata, pUrl);
            bool rResult;
            // Success is decided by the substring user_id anywhere in the response, and rResult
            // keeps that outcome for the end of the method.
            if (!(rResult = Html.Contains("user_id")))
            {
                // For error_code 10297, the response's message text is sent back as two_step_token
                // and the code the user types becomes google_code. Captcha fields are blank on the
                // retry, and each further 10297 prompts again.
                if (Html.Contains("\"error_code\":10297"))
                {
                    string pGoogleCode2 = AppHelper.ExtractBetween(Html, "\"message\":\"", "\"", 0);
                    string pGoogleCode3 = AppHelper.ShowInputBox("请输入谷歌验证码", "", "", false, "");
                    return InputWeb(pID, pW, pGoogleCode3, "", pGoogleCode2,"","",ref pHint);

                }
                // For error_code 10295, the message text again becomes two_step_token and the
                // typed name is sent as bank_card_real_name. The else below belongs to this test,
                // which is reached only when the 10297 branch did not return.
                if (Html.Contains("\"error_code\":10295"))
                {
                    string pBankName2 = AppHelper.ExtractBetween(Html, "\"message\":\"", "\"", 0);
                    string pBankName3 = AppHelper.ShowInputBox("请输入银行卡开户人姓名", "", "", false, "");
                    return InputWeb(pID, pW, "", pBankName3, pBankName2, "", "", ref pHint);

                }
                else
                {
                    pHint = AppHelper.UnescapeUnicode(AppHelper.ExtractBetween(Html, "\"message\":\"", "\"", 0));
                }
            }
            else
            {
                // The user id is the text after "user_id": up to the next comma. GetAccountsMem
                // later splices it into its getUser query.
                PTUserID = AppHelper.ExtractBetween(Html, "\"user_id\":", ",", 0);
                // The header name authorization and the token from the response are stored on the
                // shared HttpHelper, which carries the balance, prize and order requests that
                // follow.
                HttpHelper.BetsTokenKey = "authorization";
                HttpHelper.BetsTokenValue = AppHelper.ExtractBetween(Html, "\"token\":\"", "\"", 0);

                // Lotteries whose name contains 涨跌 also need the CG entrance, so for them a
                // successful site login is not enough.
                if (AppState.ConfigurationState.Lottery.Name.Contains("涨跌"))
                {
                    //加上CG视讯游戏的入口
                    CgEntranceReq pRequestData = new CgEntranceReq();
                    // The entrance request asks for url_key cg2 and is posted to the same GraphQL
                    // endpoint with the login page as referer.
                    pRequestData.variables.url_key = "cg2";
                    string pRequestText2 = JsonConvert.SerializeObject(pRequestData);
                    string rHtml2 = string.Empty;
                    HttpHelper.GetResponse1(ref rHtml2, GetApiUrl, "POST", pRequestText2, pUrl);
                    CgEntranceRes lrsObject = JsonConvert.DeserializeObject<CgEntranceRes>(rHtml2);
                    // The null-conditional chain means a missing data, User or entrance field, or
                    // an unparsable response, all take the failure branch.
                    if (!string.IsNullOrEmpty(lrsObject?.data?.User?.thirdpart_entrance))
                    {
                        CgHelper.DoCgLogin(lrsObject?.data?.User?.thirdpart_entrance, false);
                    }
                    else
                    {
                        // Without a CG entrance the login as a whole counts as failed, even though
                        // the site token is already stored.
                        rResult = false;
                        pHint = "CG游戏登入失败，请确认";
                    }
                }

            }

            return rResult;

        }


        #region 验证码
        private bool IsCaptchaNeedVerify( ref string captchaId,  ref string captchaBase64)
        {
            var captchaNeedVerify = false;
            // The CaptchaData query sends an empty variables object and asks for the id, the
            // base64 image and the need_verify flag.
            var pRequestData = new
            {
                variables = new { },
                query = "{\n  CaptchaData {\n    captcha_id\n    captcha_base64_string\n    need_verify\n    __typename\n  }\n}\n"
            };
          

            string pRequestText = JsonConvert.SerializeObject(pRequestData);
            string rHtml = string.Empty;
            var url = GetApiUrl;
            var referer = GetLoginLine();
            // The captcha request posts to the GraphQL endpoint with the login page as referer,
            // before any token exists.
            HttpHelper.GetResponse1(ref rHtml, url, "POST", pRequestText, referer);

            try
            {
                // Any parse error, or a missing data or CaptchaData field, ends in the catch,
                // which reports that no captcha is needed.
                Captcha ret = JsonConvert.DeserializeObject<Captcha>(rHtml);
                if (!string.IsNullOrEmpty(rHtml))
                {
                    if (ret.data.CaptchaData.need_verify)
                    {
                        captchaNeedVerify = true;
                        // The data-URI prefix is stripped so that only the base64 payload reaches
                        // the input box.
                        captchaBase64 = ret.data.CaptchaData.captcha_base64_string.Replace("data:image/png;base64,", string.Empty);
                    }
                    // The id is stored whenever the response parses, so InputWeb sends it even
                    // when no code was asked for.
                    captchaId = ret.data.CaptchaData.captcha_id;
                }
            }
            catch (Exception)
            {
                // A failed parse leaves captchaId and captchaBase64 as the caller passed them in.
                captchaNeedVerify = false;
            }

            return captchaNeedVerify;
        }
        #endregion


        public override bool BetsMain(ConfigurationStatus.SCPlan plan, ref string pHint)
        {
            // A single plan is wrapped in a one-item list, so both overloads share one
            // order-building path.
            List<ConfigurationStatus.SCPlan> planList = new List<ConfigurationStatus.SCPlan>() { plan };
            return BetsMain(planList, ref pHint);
        }

        public override bool BetsMain(List<ConfigurationStatus.SCPlan> planList, ref string pHint)
        {
            string rHtml = "";
            bool result = false;
            double funds = 0;
            var bet_info_list = new List<string>();

            // For the UpDown group the list goes to CgHelper.Bet, using the lottery id of the
            // currently configured type, not the plan's type, and the Prize value obtained
            // earlier.
            if (AppState.ConfigurationState.Lottery.Group == ConfigurationStatus.LotteryGroup.UpDown)
            {
                return CgHelper.Bet((GetBetsLotteryID(AppState.ConfigurationState.Lottery.Type)), Prize, planList, ref pHint);
            }
            try
            {
                // An empty plan list throws here; the catch then logs it and returns false. The
                // target URL comes from the first plan only.
                var plan = planList[0];
                string pUrl = GetBetsLine(plan.Type);
                string referer = GetBetsLine(plan.Type);

                string valueTemplate = string.Empty;

                foreach (var betPlan in planList)
                {

                    // Plans flagged IsMNBets add no orders, so a list made only of them reaches
                    // the empty-list success case below.
                    if (betPlan.IsMNBets) continue;

                    // NumberDictionary is walked two levels deep. The inner key decides exclusion,
                    // amount and multiple, and its value holds the numbers.
                    var dic1 = betPlan.NumberDictionary;
                    foreach (var key1 in dic1.Keys)
                    {
                        var dic2 = dic1[key1];
                        foreach (var key2 in dic2.Keys)
                        {
                            // Excluded inner keys are skipped before any number formatting
                            // happens.
                            if (betPlan.IsExcluded(key2, true)) continue;
                            var list1 = betPlan.GetPTNumberList(dic2[key2]);
                            var money1 = betPlan.AutoTotalMoney(key2, true);
                            // bet_mode is built as "One" followed by the plan's UnitFirstString.
                            var currentRebate = "One" + betPlan.UnitFirstString;



                            // bet_percent is fixed at 0 and bet_percent_type at AdjustPercentType.
                            // bet_info sits inside a JSON string, which is why GetNumberList1
                            // returns its quotes already escaped as \".
                            valueTemplate = "(\"game_id\":{0},\"game_type_id\":{1},\"game_cycle_id\":{2},\"bet_info\":\"{3}\",\"bet_mode\":\"{4}\",\"bet_multiple\":{5},\"bet_percent\":{6},\"bet_percent_type\":\"{7}\")";
                            // The play id and number text both come from the plan's own type and
                            // play, so one request can mix plays. The multiple is converted to an
                            // int before it is formatted in.
                            valueTemplate = string.Format(valueTemplate, GetBetsLotteryID(betPlan.Type), GetPlayMethodID(betPlan.Type, betPlan.Play), betPlan.CurrentExpectId, GetNumberList1(list1, betPlan.Play, betPlan.RXWZ), currentRebate, Convert.ToInt32(betPlan.AutoTimes(key2, true)), "0", "AdjustPercentType");

                            // Each order is run through ReplacePostdataChar on its own before
                            // being joined with the others.
                            valueTemplate = ReplacePostdataChar(valueTemplate);

                            bet_info_list.Add(valueTemplate);
                            funds += money1;
                        }
                    }

                }

                // When every plan was skipped or excluded, nothing is sent, and the call reports
                // success with the same 投注成功 text CheckReturn accepts.
                if (bet_info_list.Count == 0)
                {
                    result = true;
                    pHint = "投注成功";
                    return result;

                }

                valueTemplate = string.Join(",", bet_info_list);

                // The orders are placed in a real JSON array with square brackets. The GraphQL
                // parentheses are written as 【 】 so that they can be swapped after
                // ReplacePostdataChar without touching that array.
                string pPostdata = "(\"operationName\":\"AddLotteryOrders\",\"variables\":(\"input\":[{0}]),\"query\":\"mutation AddLotteryOrders【$input: [AddLotteryOrderInputObj]!】 (\n  AddLotteryOrders【orders: $input】 (\n    message\n    order_ids\n    __typename\n  )\n)\n\")";
                pPostdata = string.Format(pPostdata, valueTemplate);
                pPostdata = ReplacePostdataChar(pPostdata).Replace("【", "(").Replace("】", ")");
                // The request uses AppState.BetTimeout and UTF-8 encoding, with the bets URL as
                // both target and referer.
                HttpHelper.GetResponse1(ref rHtml, pUrl, "POST", pPostdata, referer, AppState.BetTimeout, "UTF-8", true, "", true);

                // CheckReturn decides the outcome, while GetReturn supplies the hint shown to the
                // user, which is the first GraphQL error message when there is one.
                result = CheckReturn(rHtml, true);
                pHint = GetReturn(rHtml);
                return result;
            }
            catch (Exception ex)
            {
                // A failure logs the orders built so far together with the stack trace. The
                // returned value is whatever result held when the exception occurred.
                WebLogAgent.Error("投注报错:" + JsonConvert.SerializeObject(bet_info_list) + " " + ex.StackTrace);
                ErrorLogger.LogError(ex.ToString(), "");
                return result;
            }
        }

        public override string GetNumberList1(List<string> pNumberList, string playName, List<int> pRXWZ = null)
        {
            // The builder holds the text so that AppendSplitNumbers can be passed as a method
            // group to ForEach.
            NumberTextBuilder verifyValueContainer = new NumberTextBuilder();
            verifyValueContainer.text = "";
            // The layout is chosen first by lottery group and then by play name. Names are matched
            // with Contains in a fixed order, so an earlier branch wins; a group or play that
            // matches no branch returns an empty string.
            if (AppState.ConfigurationState.Lottery.Group == ConfigurationStatus.LotteryGroup.SSC)
            {
                // In multiple plays each entry holds one position's digits. Entries "12", "*" and
                // "3" give [[\"1\",\"2\"],[],[\"3\"]], because * characters are dropped and an
                // empty position becomes [].
                if (AppHelper.IsMultiplePlay(playName))
                {
                    List<string> list2 = new List<string>();
                    for (int i = 0; i < pNumberList.Count; i++)
                    {
                        string text2 = pNumberList[i];
                        List<string> list3 = new List<string>();
                        foreach (string value in text2.Select(c => c.ToString()))
                        {
                            if (value != "*")
                            {
                                string item3 = "\\\"" + value + "\\\"";
                                list3.Add(item3);
                            }
                        }
                        text2 = AppHelper.JoinStrings(list3, ",");
                        text2 = "[" + text2 + "]";
                        list2.Add(text2);
                    }
                    verifyValueContainer.text = AppHelper.JoinStrings(list2, ",");
                    verifyValueContainer.text = verifyValueContainer.text.Replace("*", "[]");
                    verifyValueContainer.text = "[" + verifyValueContainer.text + "]";
                }
                else if (playName.Contains("定位胆"))
                {
                    // The fourth character of the play name is looked up in PositionIndexMap to
                    // choose one of five positions. With index 2 and numbers 1 and 5 the text is
                    // [[],[],[\"1\",\"5\"],[],[]]; a name shorter than four characters throws.
                    int key = AppState.PositionIndexMap[playName[3].ToString()];
                    List<string> list4 = new List<string>();
                    for (int j = 0; j < 5; j++)
                    {
                        string text3 = "*";
                        if (j == key)
                        {
                            List<string> list5 = new List<string>();
                            foreach (string item4 in pNumberList)
                            {
                                string item5 = "\\\"" + item4 + "\\\"";
                                list5.Add(item5);
                            }
                            text3 = AppHelper.JoinStrings(list5, ",");
                            text3 = "[" + text3 + "]";
                        }
                        list4.Add(text3);
                    }
                    verifyValueContainer.text = AppHelper.JoinStrings(list4, ",");
                    verifyValueContainer.text = verifyValueContainer.text.Replace("*", "[]");
                    verifyValueContainer.text = "[" + verifyValueContainer.text + "]";
                }
                else if (AppHelper.IsDragonTigerPlay(playName))
                {
                    List<string> list6 = new List<string>();
                    // The three outcome names are indexed with the 1-based value from
                    // DragonTigerIndexMap, so a map value of 1 selects dragon. All picks go into
                    // one inner array.
                    List<string> list7 = new List<string>
                    {
                        "dragon",
                        "tiger",
                        "tie"
                    };
                    List<string> list8 = list7;
                    foreach (string key2 in pNumberList)
                    {
                        string item7 = "\\\"" + list8[AppState.DragonTigerIndexMap[key2] - 1] + "\\\"";
                        list6.Add(item7);
                    }
                    verifyValueContainer.text = AppHelper.JoinStrings(list6, ",");
                    verifyValueContainer.text = "[[" + verifyValueContainer.text + "]]";
                }
                else if (playName.Contains("二大小单双"))
                {
                    // Each entry is split at '-' into two character lists and serialized by
                    // Json.NET. The entry 大单-小双 becomes [["大","单"],["小","双"]] before the word
                    // swaps below.
                    pNumberList.ForEach(verifyValueContainer.AppendSplitNumbers);

                    verifyValueContainer.text = verifyValueContainer.text.Replace("大", "big");
                    verifyValueContainer.text = verifyValueContainer.text.Replace("小", "small");
                    verifyValueContainer.text = verifyValueContainer.text.Replace("单", "single");
                    verifyValueContainer.text = verifyValueContainer.text.Replace("双", "double");
                    // After the swaps that example reads [["big","single"],["small","double"]].
                    // Its quotes are then escaped so the text can sit inside the bet_info string.
                    verifyValueContainer.text = verifyValueContainer.text.Replace("\"", "\\\"");
                }
                else if (AppHelper.IsUnorderedPlay(playName) || playName.Contains("组选包胆") || playName.Contains("一帆风顺") || playName.Contains("好事成双"))
                {
                    List<string> list9 = new List<string>();
                    foreach (string item8 in pNumberList)
                    {
                        string item9 = "\\\"" + item8 + "\\\"";
                        list9.Add(item9);
                    }
                    verifyValueContainer.text = AppHelper.JoinStrings(list9, ",");
                    verifyValueContainer.text = "[[" + verifyValueContainer.text + "]]";
                }
                else if (AppHelper.IsGroupPlay(playName))
                {
                    // Group plays that are 复式, or that HasFactorialCode reports, send all entries
                    // as one selection rather than one bet per entry.
                    if (playName.Contains("复式") || AppHelper.HasFactorialCode(playName))
                    {
                        List<string> list10 = new List<string>();
                        foreach (string item10 in pNumberList)
                        {
                            string item11 = "\\\"" + item10 + "\\\"";
                            list10.Add(item11);
                        }
                        verifyValueContainer.text = AppHelper.JoinStrings(list10, ",");
                        verifyValueContainer.text = "[[" + verifyValueContainer.text + "]]";
                        // Any-position plays prepend the five-slot position mask from
                        // GetRXWZString, whose trailing comma separates it from the numbers inside
                        // the outer brackets.
                        if (AppHelper.IsAnyPositionPlay(playName))
                        {
                            verifyValueContainer.text = GetRXWZString(pRXWZ) + verifyValueContainer.text;
                            verifyValueContainer.text = "[" + verifyValueContainer.text + "]";
                        }
                    }
                    else if (AppHelper.IsAnyPositionPlay(playName))
                    {
                        // Any-position single bets split each entry into characters. The entry 123
                        // becomes [\"1\",\"2\",\"3\"], and the set of entries is then wrapped and
                        // prefixed with the mask.
                        List<string> list11 = new List<string>();
                        for (int k = 0; k < pNumberList.Count; k++)
                        {
                            string text4 = pNumberList[k];
                            List<string> list12 = new List<string>();
                            foreach (char c in text4)
                            {
                                string item12 = $"\\\"{c}\\\"";
                                list12.Add(item12);
                            }
                            text4 = AppHelper.JoinStrings(list12, ",");
                            text4 = "[" + text4 + "]";
                            list11.Add(text4);
                        }
                        verifyValueContainer.text = AppHelper.JoinStrings(list11, ",");
                        verifyValueContainer.text = "[" + verifyValueContainer.text + "]";
                        verifyValueContainer.text = GetRXWZString(pRXWZ) + verifyValueContainer.text;
                        verifyValueContainer.text = "[" + verifyValueContainer.text + "]";
                    }
                    else
                    {
                        // Remaining group plays turn each entry into a list of its characters and
                        // let ToNestedJsonArray write the nested array.
                        List<List<string>> list13 = new List<List<string>>();
                        for (int l = 0; l < pNumberList.Count; l++)
                        {
                            string input = pNumberList[l];
                            List<string> item13 = AppHelper.ToCharStringList(input);
                            list13.Add(item13);
                        }
                        verifyValueContainer.text = AppHelper.ToNestedJsonArray(list13);
                    }
                }
                else if (playName.Contains("直选和值") || playName.Contains("组选和值"))
                {
                    // Sum plays are sorted numerically first, so "10" comes after "9"; an entry
                    // that is not an integer makes int.Parse throw.
                    pNumberList = pNumberList.OrderBy((string t) => int.Parse(t)).ToList();
                    List<string> list14 = new List<string>();
                    foreach (string item14 in pNumberList)
                    {
                        list14.Add("\\\"" + item14 + "\\\"");
                    }
                    verifyValueContainer.text = AppHelper.JoinStrings(list14, ",");
                    verifyValueContainer.text = "[[" + verifyValueContainer.text + "]]";
                    // The position prefix is always added here. With a null or empty pRXWZ it is
                    // just "[],", which leaves an empty first array in the text.
                    verifyValueContainer.text = GetRXWZString(pRXWZ) + verifyValueContainer.text;
                    verifyValueContainer.text = "[" + verifyValueContainer.text + "]";
                }
                else if (AppHelper.IsAnyPositionPlay(playName))
                {
                    // Other any-position plays split each entry into characters, wrap the set, and
                    // prefix the position mask as in the group branch.
                    List<string> list15 = new List<string>();
                    for (int m = 0; m < pNumberList.Count; m++)
                    {
                        string text5 = pNumberList[m];
                        List<string> list16 = new List<string>();
                        foreach (char c2 in text5)
                        {
                            string item15 = $"\\\"{c2}\\\"";
                            list16.Add(item15);
                        }
                        text5 = AppHelper.JoinStrings(list16, ",");
                        text5 = string.Format("[{0}]", text5);
                        list15.Add(text5);
                    }
                    verifyValueContainer.text = AppHelper.JoinStrings(list15, ",");
                    verifyValueContainer.text = "[" + verifyValueContainer.text + "]";
                    if (playName.Contains("组选和值"))
                    {
                        verifyValueContainer.text = "[" + verifyValueContainer.text + "]";
                    }
                    verifyValueContainer.text = GetRXWZString(pRXWZ) + verifyValueContainer.text;
                    verifyValueContainer.text = "[" + verifyValueContainer.text + "]";
                }
                else
                {
                    // Any other SSC play is written as one character list per entry.
                    List<List<string>> list17 = new List<List<string>>();
                    for (int n = 0; n < pNumberList.Count; n++)
                    {
                        string input2 = pNumberList[n];
                        List<string> item16 = AppHelper.ToCharStringList(input2);
                        list17.Add(item16);
                    }
                    verifyValueContainer.text = AppHelper.ToNestedJsonArray(list17);
                }
            }
            else if (AppState.ConfigurationState.Lottery.Group == ConfigurationStatus.LotteryGroup.GP11X5)
            {
                // In single-entry plays each entry's numbers are separated by spaces. Each entry
                // becomes one inner list, so "01 02 03" yields one three-item list.
                if (AppHelper.IsSingleEntryPlay(playName))
                {
                    List<List<string>> list18 = new List<List<string>>();
                    for (int num = 0; num < pNumberList.Count; num++)
                    {
                        string input3 = pNumberList[num];
                        List<string> item17 = AppHelper.SplitWithPadding(input3, " ", -1);
                        list18.Add(item17);
                    }
                    verifyValueContainer.text = AppHelper.ToNestedJsonArray(list18);
                }
                else if (AppHelper.IsMultiplePlay(playName))
                {
                    // Multiple plays keep each entry whole and quote it, so entries 01 and 05 give
                    // [[\"01\",\"05\"]]. Other 11X5 plays fall through with an empty string.
                    List<string> list19 = new List<string>();
                    foreach (string item18 in pNumberList)
                    {
                        string item19 = "\\\"" + item18 + "\\\"";
                        list19.Add(item19);
                    }
                    verifyValueContainer.text = AppHelper.JoinStrings(list19, ",");
                    verifyValueContainer.text = "[[" + verifyValueContainer.text + "]]";
                }
            }
            else if (AppState.ConfigurationState.Lottery.Group == ConfigurationStatus.LotteryGroup.GPPK10)
            {
                // Single-entry plays follow the same space-split rule as 11X5.
                if (AppHelper.IsSingleEntryPlay(playName))
                {
                    List<List<string>> list20 = new List<List<string>>();
                    for (int num2 = 0; num2 < pNumberList.Count; num2++)
                    {
                        string input4 = pNumberList[num2];
                        List<string> item20 = AppHelper.SplitWithPadding(input4, " ", -1);
                        list20.Add(item20);
                    }
                    verifyValueContainer.text = AppHelper.ToNestedJsonArray(list20);
                }
                else if (AppHelper.IsMultiplePlay(playName))
                {
                    // In multiple plays each entry is one position, with space-separated numbers;
                    // * pieces are dropped, so a position that held only * is sent as [].
                    List<string> list21 = new List<string>();
                    for (int num3 = 0; num3 < pNumberList.Count; num3++)
                    {
                        string text6 = pNumberList[num3];
                        List<string> list22 = AppHelper.SplitWithPadding(text6, " ", -1);
                        List<string> list23 = new List<string>();
                        foreach (string item21 in list22)
                        {
                            if (!(item21 == "*"))
                            {
                                string item22 = "\\\"" + item21 + "\\\"";
                                list23.Add(item22);
                            }
                        }
                        text6 = AppHelper.JoinStrings(list23, ",");
                        text6 = "[" + text6 + "]";
                        list21.Add(text6);
                    }
                    verifyValueContainer.text = AppHelper.JoinStrings(list21, ",");
                    verifyValueContainer.text = verifyValueContainer.text.Replace("*", "[]");
                    verifyValueContainer.text = "[" + verifyValueContainer.text + "]";
                }
                else
                {
                    int num4 = -1;
                    // The slot index is 0 for 冠军, 1 for 亚军, and otherwise the rank parsed from the
                    // name minus one. A name that contains neither and yields no usable rank
                    // leaves no slot filled.
                    num4 = (playName.Contains("冠军") ? 0 : (playName.Contains("亚军") ? 1 : (AppHelper.ParseRankFromText(playName) - 1)));
                    // Ranks six to ten wrap onto slots 0 to 4, since GetPlayMethodID gives those
                    // ranks a separate id. 第七名 parses to 7, becomes index 6 and ends in slot 1.
                    if (num4 >= 5)
                    {
                        num4 -= 5;
                    }
                    List<string> list24 = new List<string>();
                    // Only the exact play 猜冠军猜冠军 uses a single slot; all other plays here lay out
                    // five.
                    int num5 = (playName == "猜冠军猜冠军") ? 1 : 5;
                    for (int num6 = 0; num6 < num5; num6++)
                    {
                        string text7 = "*";
                        if (num6 == num4)
                        {
                            List<string> list25 = new List<string>();
                            foreach (string item23 in pNumberList)
                            {
                                string item24 = "\\\"" + item23 + "\\\"";
                                list25.Add(item24);
                            }
                            text7 = AppHelper.JoinStrings(list25, ",");
                            text7 = "[" + text7 + "]";
                        }
                        list24.Add(text7);
                    }
                    verifyValueContainer.text = AppHelper.JoinStrings(list24, ",");
                    verifyValueContainer.text = verifyValueContainer.text.Replace("*", "[]");
                    verifyValueContainer.text = "[" + verifyValueContainer.text + "]";
                }
            }
            else if (AppState.ConfigurationState.Lottery.Group == ConfigurationStatus.LotteryGroup.PK6)
            {
                if (AppHelper.IsSingleEntryPlay(playName))
                {
                    List<List<string>> list26 = new List<List<string>>();
                    for (int num7 = 0; num7 < pNumberList.Count; num7++)
                    {
                        string text8 = pNumberList[num7];
                        // An entry that contains spaces is split at them. Otherwise it is cut into
                        // two-character numbers, so "010203" gives 01, 02 and 03, and an odd
                        // length makes Substring throw.
                        if (text8.Contains(" "))
                        {
                            List<string> item25 = AppHelper.SplitWithPadding(text8, " ", -1);
                            list26.Add(item25);
                        }
                        else
                        {
                            List<string> list27 = new List<string>();
                            for (int num8 = 0; num8 < text8.Length; num8 += 2)
                            {
                                string item26 = text8.Substring(num8, 2);
                                list27.Add(item26);
                            }
                            list26.Add(list27);
                        }
                    }
                    verifyValueContainer.text = AppHelper.ToNestedJsonArray(list26);
                }
                else if (playName.Contains("复式") || playName.Equals("定位胆定位胆"))
                {
                    List<string> list28 = new List<string>();
                    for (int num9 = 0; num9 < pNumberList.Count; num9++)
                    {
                        string text9 = pNumberList[num9];
                        List<string> list29 = AppHelper.SplitWithPadding(text9, " ", -1);
                        List<string> list30 = new List<string>();
                        foreach (string text10 in list29)
                        {
                            if (string.IsNullOrEmpty(text10))
                            {
                                // Empty pieces from the split are kept unquoted, and * pieces are
                                // dropped, so a position of only * ends up as [].
                                list30.Add(text10);
                            }
                            else if (!(text10 == "*"))
                            {
                                string item27 = "\\\"" + text10 + "\\\"";
                                list30.Add(item27);
                            }
                        }
                        text9 = AppHelper.JoinStrings(list30, ",");
                        text9 = "[" + text9 + "]";
                        list28.Add(text9);
                    }
                    verifyValueContainer.text = AppHelper.JoinStrings(list28, ",");
                    verifyValueContainer.text = verifyValueContainer.text.Replace("*", "[]");
                    verifyValueContainer.text = "[" + verifyValueContainer.text + "]";
                }
                else if (playName.Contains("定位胆") && playName.Contains("冠军"))
                {
                    // Each of these six branches puts all numbers into one of six slots, chosen by
                    // the rank word in the play name, and leaves the other five slots empty.
                    verifyValueContainer.text = "[[\\\"" + string.Join("\\\",\\\"", pNumberList.ToArray()) + "\\\"],[],[],[],[],[]]";
                }
                else if (playName.Contains("定位胆") && playName.Contains("亚军"))
                {
                    verifyValueContainer.text = "[[],[\\\"" + string.Join("\\\",\\\"", pNumberList.ToArray()) + "\\\"],[],[],[],[]]";
                }
                else if (playName.Contains("定位胆") && playName.Contains("第三名"))
                {
                    verifyValueContainer.text = "[[],[],[\\\"" + string.Join("\\\",\\\"", pNumberList.ToArray()) + "\\\"],[],[],[]]";
                }
                else if (playName.Contains("定位胆") && playName.Contains("第四名"))
                {
                    verifyValueContainer.text = "[[],[],[],[\\\"" + string.Join("\\\",\\\"", pNumberList.ToArray()) + "\\\"],[],[]]";
                }
                else if (playName.Contains("定位胆") && playName.Contains("第五名"))
                {
                    verifyValueContainer.text = "[[],[],[],[],[\\\"" + string.Join("\\\",\\\"", pNumberList.ToArray()) + "\\\"],[]]";
                }
                else if (playName.Contains("定位胆") && playName.Contains("第六名"))
                {
                    verifyValueContainer.text = "[[],[],[],[],[],[\\\"" + string.Join("\\\",\\\"", pNumberList.ToArray()) + "\\\"]]";
                }
            }
            else if (AppState.ConfigurationState.Lottery.Group == ConfigurationStatus.LotteryGroup.UpDown)
            {
                List<string> list31 = new List<string>();
                foreach (string text11 in pNumberList)
                {
                    // Each entry is also printed to the console before it is translated.
                    Console.WriteLine(text11);
                    // 涨 and 跌 are swapped for up and down, and all entries are quoted into one
                    // inner array, so 涨 and 跌 give [[\"up\",\"down\"]].
                    string text12 = text11.Replace("涨", "up");
                    text12 = text12.Replace("跌", "down");
                    string item28 = "\\\"" + text12 + "\\\"";
                    list31.Add(item28);
                }
                verifyValueContainer.text = AppHelper.JoinStrings(list31, ",");
                verifyValueContainer.text = "[[" + verifyValueContainer.text + "]]";
            }
            else if (AppState.ConfigurationState.Lottery.Group == ConfigurationStatus.LotteryGroup.GP3D)
            {
                if (playName.Contains("和值过关"))
                {
                    // The mapping turns each colour and size-or-parity pick into the name the site
                    // expects.
                    Dictionary<string, string> mapping = new Dictionary<string, string>
                    {
                        {
                            "红大",
                            "red_big"
                        },
                        {
                            "红小",
                            "red_small"
                        },
                        {
                            "红单",
                            "red_single"
                        },
                        {
                            "红双",
                            "red_double"
                        },
                        {
                            "黑大",
                            "black_big"
                        },
                        {
                            "黑小",
                            "black_small"
                        },
                        {
                            "黑单",
                            "black_single"
                        },
                        {
                            "黑双",
                            "black_double"
                        }
                    };
                    MappingCollector collector = new MappingCollector();
                    collector.mapping = mapping;
                    collector.list = new List<string>();
                    // Entries that are not in the mapping are dropped without notice, so a list
                    // with no known pick gives [[\"\"]].
                    pNumberList.ForEach(collector.CollectMappedName);
                    verifyValueContainer.text = "[[\\\"" + string.Join("\\\",\\\"", collector.list.ToArray()) + "\\\"]]";
                }
                else if (playName.Contains("胆拖") || playName.Contains("二同号单选复式"))
                {
                    // Only the first entry is read, split at '-'. "12-345" gives
                    // [[\"1\",\"2\"],[\"3\",\"4\",\"5\"]]. An empty list or an entry without '-'
                    // throws.
                    string[] array = pNumberList.FirstOrDefault().Split('-');
                    verifyValueContainer.text = "[[\\\"" + string.Join("\\\",\\\"", array[0].Select((t) => t.ToString()).ToArray()) + "\\\"],[\\\"" + string.Join("\\\",\\\"", array[1].Select((t) => t.ToString()).ToArray()) + "\\\"]]";
                }
                else
                {
                    // Any other 3D play joins the raw entries without quotes, so 3 and 4 give
                    // [[3,4]].
                    verifyValueContainer.text = "[[" + string.Join(",", pNumberList.ToArray()) + "]]";
                }
            }
            return verifyValueContainer.text;
        }

        public override string GetRXWZString(List<int> pRXWZ)
        {
            string result = "";
            // Without positions the mask is empty and the method returns "[],". With positions,
            // each index 0 to 4 is marked present or absent.
            if (pRXWZ != null && pRXWZ.Count > 0)
            {
                List<string> list = new List<string>();
                for (int i = 0; i < 5; i++)
                {
                    // Positions {2,3,4} produce [\"0\",\"0\",\"1\",\"1\",\"1\"], followed by a
                    // comma. Indexes outside 0 to 4 are ignored.
                    string text = pRXWZ.Contains(i) ? "1" : "0";
                    text = "\\\"" + text + "\\\"";
                    list.Add(text);
                }
                result = AppHelper.JoinStrings(list, ",");
            }
            return "[" + result + "],";
        }




        public override string GetPlayMethodID(ConfigurationStatus.LotteryType pType, string playName)
        {
            // Each group region below is a separate if on the configured group, so only the
            // matching one sets the id. A play name not found in any region returns an empty
            // string.
            string text = "";
            #region  SSC

            if (AppState.ConfigurationState.Lottery.Group == ConfigurationStatus.LotteryGroup.SSC)
            {
                // Every 定位胆 play in this group shares one id through the default branch.
                // Dragon-tiger and 不定位 names are looked up only after that test fails.
                switch (playName)
                {
                    case "前三直选单式":
                        text = "36";
                        break;
                    case "前三直选复式":
                        text = "35";
                        break;
                    case "前三组三复式":
                        text = "40";
                        break;
                    case "前三组三单式":
                        text = "41";
                        break;
                    case "前三组六复式":
                        text = "42";
                        break;
                    case "前三组六单式":
                        text = "43";
                        break;
                    case "前三混合组选":
                        text = "44";
                        break;
                    case "后三直选单式":
                        text = "22";
                        break;
                    case "后三直选复式":
                        text = "21";
                        break;
                    case "后三组三复式":
                        text = "26";
                        break;
                    case "后三组三单式":
                        text = "27";
                        break;
                    case "后三组六复式":
                        text = "28";
                        break;
                    case "后三组六单式":
                        text = "29";
                        break;
                    case "后三混合组选":
                        text = "30";
                        break;
                    case "中三直选单式":
                        text = "107";
                        break;
                    case "中三直选复式":
                        text = "106";
                        break;
                    case "中三组三复式":
                        text = "111";
                        break;
                    case "中三组三单式":
                        text = "112";
                        break;
                    case "中三组六复式":
                        text = "113";
                        break;
                    case "中三组六单式":
                        text = "114";
                        break;
                    case "中三混合组选":
                        text = "115";
                        break;
                    case "前二直选单式":
                        text = "58";
                        break;
                    case "前二直选复式":
                        text = "57";
                        break;
                    case "前二组选单式":
                        text = "62";
                        break;
                    case "前二组选复式":
                        text = "61";
                        break;
                    case "后二直选单式":
                        text = "50";
                        break;
                    case "后二直选复式":
                        text = "49";
                        break;
                    case "后二组选单式":
                        text = "54";
                        break;
                    case "后二组选复式":
                        text = "53";
                        break;
                    case "前四直选单式":
                        text = "100";
                        break;
                    case "前四直选复式":
                        text = "99";
                        break;
                    case "前四组选24":
                        text = "102";
                        break;
                    case "后四直选单式":
                        text = "15";
                        break;
                    case "后四直选复式":
                        text = "14";
                        break;
                    case "后四组选24":
                        text = "17";
                        break;
                    case "五星直选单式":
                        text = "2";
                        break;
                    case "五星直选复式":
                        text = "1";
                        break;
                    case "五星组选120":
                        text = "4";
                        break;
                    case "任三直选单式":
                        text = "85";
                        break;
                    case "任三直选复式":
                        text = "84";
                        break;
                    case "任三组三复式":
                        text = "87";
                        break;
                    case "任三组三单式":
                        text = "88";
                        break;
                    case "任三组六复式":
                        text = "89";
                        break;
                    case "任三组六单式":
                        text = "90";
                        break;
                    case "任二直选单式":
                        text = "79";
                        break;
                    case "任二直选复式":
                        text = "78";
                        break;
                    case "任二组选单式":
                        text = "82";
                        break;
                    case "任二组选复式":
                        text = "81";
                        break;
                    case "任四直选单式":
                        text = "94";
                        break;
                    case "任四直选复式":
                        text = "93";
                        break;
                    #region  缺少
                    case "任三混合组选":
                        text = "91";
                        break;
                    case "前三组选包胆":
                        text = "46";
                        break;
                    case "中三组选包胆":
                        text = "117";
                        break;
                    case "后三组选包胆":
                        text = "32";
                        break;
                    case "前二组选包胆":
                        text = "64";
                        break;
                    case "后二组选包胆":
                        text = "56";
                        break;
                    #endregion
                    #region 趣味玩法
                    case "趣味一帆风顺":
                        text = "10";
                        break;
                    case "趣味好事成双":
                        text = "11";
                        break;
                    case "大小单双前二大小单双":
                        text = "74";
                        break;
                    case "大小单双后二大小单双":
                        text = "75";
                        break;
                    #endregion
                    default:
                        {
                            if (playName.Contains("定位胆"))
                            {
                                text = "65";
                            }
                            else
                            {
                                switch (playName)
                                {
                                    case "新龙虎万千":
                                        text = "153";
                                        break;
                                    case "新龙虎万百":
                                        text = "154";
                                        break;
                                    case "新龙虎万十":
                                        text = "155";
                                        break;
                                    case "新龙虎万个":
                                        text = "156";
                                        break;
                                    case "新龙虎千百":
                                        text = "157";
                                        break;
                                    case "新龙虎千十":
                                        text = "158";
                                        break;
                                    case "新龙虎千个":
                                        text = "159";
                                        break;
                                    case "新龙虎百十":
                                        text = "160";
                                        break;
                                    case "新龙虎百个":
                                        text = "161";
                                        break;
                                    case "新龙虎十个":
                                        text = "162";
                                        break;
                                    case "龙虎万千":
                                        text = "120";
                                        break;
                                    case "龙虎万百":
                                        text = "121";
                                        break;
                                    case "龙虎万十":
                                        text = "122";
                                        break;
                                    case "龙虎万个":
                                        text = "123";
                                        break;
                                    case "龙虎千百":
                                        text = "124";
                                        break;
                                    case "龙虎千十":
                                        text = "125";
                                        break;
                                    case "龙虎千个":
                                        text = "126";
                                        break;
                                    case "龙虎百十":
                                        text = "127";
                                        break;
                                    case "龙虎百个":
                                        text = "128";
                                        break;
                                    case "龙虎十个":
                                        text = "129";
                                        break;
                                    case "不定位后三一码":
                                        text = "66";
                                        break;
                                    case "不定位后三二码":
                                        text = "68";
                                        break;
                                    case "不定位前三一码":
                                        text = "67";
                                        break;
                                    case "不定位前三二码":
                                        text = "69";
                                        break;
                                    case "不定位中三一码":
                                        text = "169";
                                        break;
                                    case "不定位中三二码":
                                        text = "170";
                                        break;
                                    case "不定位后四一码":
                                        text = "70";
                                        break;
                                    case "不定位后四二码":
                                        text = "71";
                                        break;
                                    case "不定位前四一码":
                                        text = "171";
                                        break;
                                    case "不定位前四二码":
                                        text = "172";
                                        break;
                                    case "不定位五星一码":
                                        text = "";
                                        break;
                                    case "不定位五星二码":
                                        text = "72";
                                        break;
                                    case "不定位五星三码":
                                        text = "73";
                                        break;
                                }
                            }
                            break;
                        }
                }
                //时时彩
                if (!IsSupportTenThousand(pType, playName))
                {
                    switch (playName)
                    {
                        case "任三组选和值":
                            text = "189";
                            break;
                        case "任三混合组选":
                            text = "188";
                            break;
                        case "任三直选和值":
                            text = "183";
                            break;
                        case "任三直选单式":
                            text = "182";
                            break;
                        case "任三直选复式":
                            text = "181";
                            break;
                        case "任三组三复式":
                            text = "184";
                            break;
                        case "任三组三单式":
                            text = "185";
                            break;
                        case "任三组六复式":
                            text = "186";
                            break;
                        case "任三组六单式":
                            text = "187";
                            break;
                        case "任二直选和值":
                            text = "177";
                            break;
                        case "任二直选单式":
                            text = "176";
                            break;
                        case "任二直选复式":
                            text = "175";
                            break;
                        case "任二组选单式":
                            text = "179";
                            break;
                        case "任二组选复式":
                            text = "178";
                            break;
                        case "任二组选和值":
                            text = "180";
                            break;
                        case "任四直选单式":
                            text = "191";
                            break;
                        case "任四直选复式":
                            text = "190";
                            break;
                    }

                }
                else
                {
                    switch (playName)
                    {
                        case "任三组选和值":
                            text = "92";
                            break;
                        case "任三混合组选":
                            text = "91";
                            break;
                        case "任三直选和值":
                            text = "86";
                            break;
                        case "任三直选单式":
                            text = "85";
                            break;
                        case "任三直选复式":
                            text = "84";
                            break;
                        case "任三组三复式":
                            text = "87";
                            break;
                        case "任三组三单式":
                            text = "88";
                            break;
                        case "任三组六复式":
                            text = "89";
                            break;
                        case "任三组六单式":
                            text = "90";
                            break;
                        case "任二直选和值":
                            text = "80";
                            break;
                        case "任二直选单式":
                            text = "79";
                            break;
                        case "任二直选复式":
                            text = "78";
                            break;
                        case "任二组选单式":
                            text = "82";
                            break;
                        case "任二组选复式":
                            text = "81";
                            break;
                        case "任二组选和值":
                            text = "83";
                            break;
                        case "任四直选单式":
                            text = "94";
                            break;
                        case "任四直选复式":
                            text = "93";
                            break;
                    }
                }
            }
            #endregion

            #region 11X5

            if (AppState.ConfigurationState.Lottery.Group == ConfigurationStatus.LotteryGroup.GP11X5)
            {
                // Only the twelve names listed get an id; any other 11X5 play returns an empty
                // string.
                switch (playName)
                {
                    case "前三直选单式":
                        text = "2";
                        break;
                    case "前二直选单式":
                        text = "7";
                        break;
                    case "任选复式一中一":
                        text = "15";
                        break;
                    case "任选单式一中一":
                        text = "23";
                        break;
                    case "任选复式二中二":
                        text = "16";
                        break;
                    case "任选单式二中二":
                        text = "24";
                        break;
                    case "任选复式三中三":
                        text = "17";
                        break;
                    case "任选单式三中三":
                        text = "25";
                        break;
                    case "任选复式四中四":
                        text = "18";
                        break;
                    case "任选单式四中四":
                        text = "26";
                        break;
                    case "任选复式五中五":
                        text = "19";
                        break;
                    case "任选单式五中五":
                        text = "27";
                        break;
                }
            }
            #endregion

            #region PK10
            if (AppState.ConfigurationState.Lottery.Group == ConfigurationStatus.LotteryGroup.GPPK10)
            {
                switch (playName)
                {
                    case "猜前三单式":
                        text = "5";
                        break;
                    case "猜前三复式":
                        text = "4";
                        break;
                    case "猜前二单式":
                        text = "3";
                        break;
                    case "猜前二复式":
                        text = "2";
                        break;
                    case "猜前四单式":
                        text = "20";
                        break;
                    case "猜前四复式":
                        text = "19";
                        break;
                    case "猜前五单式":
                        text = "22";
                        break;
                    case "猜前五复式":
                        text = "21";
                        break;
                    case "猜冠军猜冠军":
                        text = "1";
                        break;
                    default:
                        {
                            // 定位胆 plays get one id for ranks up to five and another for higher
                            // ranks. This matches the slot wrap in GetNumberList1, where ranks six
                            // to ten reuse slots 0 to 4.
                            if (playName.Contains("定位胆"))
                            {
                                int num = AppHelper.ParseRankFromText(playName);
                                if (num > 5)
                                {
                                    text = "7";
                                }
                                else
                                {
                                    text = "6";
                                }
                            }
                            break;
                        }
                }
            }
            #endregion

            #region PK6
            if (AppState.ConfigurationState.Lottery.Group == ConfigurationStatus.LotteryGroup.PK6)
            {
                // In PK6, 单式 variants return their id at once. The other plays keep text and pass
                // through the remaining regions, which do not match PK6.
                if (playName.Contains("定位胆"))
                {
                    text = "5";
                }
                else if (playName.Contains("猜冠亚"))
                {
                    if (playName.Contains("单式"))
                    {
                        return "11";
                    }
                    text = "1";
                }
                else if (playName.Contains("猜前三"))
                {
                    if (playName.Contains("单式"))
                    {
                        return "12";
                    }
                    text = "2";
                }
                else if (playName.Contains("猜前四"))
                {
                    if (playName.Contains("单式"))
                    {
                        return "13";
                    }
                    text = "3";
                }
                else if (playName.Contains("猜前五"))
                {
                    if (playName.Contains("单式"))
                    {
                        return "14";
                    }
                    text = "4";
                }
            }
            #endregion

            #region CG
            if (AppState.ConfigurationState.Lottery.Group == ConfigurationStatus.LotteryGroup.UpDown)
            {

                // Every UpDown play uses the same id.
                text = "1";
            }
            #endregion
            #region 3D
            if (AppState.ConfigurationState.Lottery.Group == ConfigurationStatus.LotteryGroup.GP3D)
            {

                // Each 3D play name maps to its own id. Names outside the list return an empty
                // string.
                switch (playName)
                {
                    case "和值和值":
                        text = "1"; // 和值
                        break;
                    case "和值大小单双":
                        text = "12"; // 和值大小单双
                        break;
                    case "和值过关":
                        text = "23"; // 和值过关
                        break;
                    case "三同号通选三同号通选":
                        text = "2"; // 三同号通选
                        break;
                    case "三同号单选三同号单选":
                        text = "3"; // 三同号单选
                        break;
                    case "三不同号标准":
                        text = "4"; // 三不同号标准
                        break;
                    case "三不同号胆拖":
                        text = "5"; // 三不同号胆拖
                        break;
                    case "三连号通选三连号通选":
                        text = "6"; // 三连号通选
                        break;
                    case "二不同号标准":
                        text = "9"; // 二不同号标准
                        break;
                    case "二不同号胆拖":
                        text = "10"; // 二不同号胆拖
                        break;
                    case "二同号复选二同号复选":
                        text = "7"; // 二同号复选
                        break;
                    case "二同号单选复式":
                        text = "8"; // 二同号单选复式
                        break;
                    case "二同号单选单式":
                        text = "27"; // 二同号单选单式
                        break;
                    case "三不同号单式":
                        text = "25"; // 三不同号单式
                        break;
                    case "二不同号单式":
                        text = "26"; // 二不同号单式
                        break;
                    case "单号复选单号复选":
                        text = "11"; // 单号复选
                        break;
                }
            }
            #endregion

            return text;
        }

        public override string GetBetsLotteryID(ConfigurationStatus.LotteryType pType)
        {
            string value = "";
            // The type's name is the lookup key. On a miss the empty start value is replaced by
            // what TryGetValue writes, which is null for a standard Dictionary.
            AppState.AccountData.Configuration.LotteryPlatformMapping.TryGetValue(pType.ToString(), out value);
            return value;
        }

        public override bool IsSupportTenThousand(ConfigurationStatus.LotteryType type, string playName)
        {
            // A type named in SscNoTenThousandList switches GetPlayMethodID to its second 任 table.
            // The play name is not used.
            if (AppInfo.SscNoTenThousandList.Contains(type.ToString()))
                return false;


            return true;
        }

        private sealed class PlayNameHolder
        {
            public string playName;

            internal bool MatchesPlayName(string t)
            {
                // The test asks whether the stored play name contains t. So a list entry matches
                // when it is a substring of the play name, not the other way round.
                return playName.Contains(t);
            }
        }

        private sealed class NumberTextBuilder
        {
            public string text;

            internal void AppendSplitNumbers(string t)
            {
                // The entry must contain a '-', or strArray[1] throws. Each side becomes a list of
                // single characters, and text is set to their serialized pair.
                string[] strArray = t.Split('-');
                var firstlist = strArray[0].Select(s => s.ToString()).ToList();
                var secondlist = strArray[1].Select(s => s.ToString()).ToList();

                var resultlist = new List<List<string>> { firstlist, secondlist };
                text = JsonConvert.SerializeObject(resultlist);
            }
        }

        private sealed class MappingCollector
        {
            public Dictionary<string, string> mapping;
            public List<string> list;

            internal void CollectMappedName(string t)
            {
                string value;
                // Picks missing from the mapping are skipped instead of failing, so the list holds
                // only known names in input order.
                if (mapping.TryGetValue(t, out value))
                {
                    list.Add(value);
                }
            }
        }
    }
}
