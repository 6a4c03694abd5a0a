/*
 * Adapts the shared PTBase betting client to one web platform. It builds the site's endpoint URLs
 * from GetLine, or from the VR base URL captured during VR login, logs in, keeps a Bearer token in
 * HttpHelper, works out prize values and turns plans into one JSON bet order. Login must run
 * first: WebLoginMain fetches the auth page, then InputWeb posts a hashed credential and stores
 * the token. For the UpDown group, prize lookup and betting go to Games.CgHelper after InputWeb
 * has opened the external game session. Prizes are cached in PrizeStorage per account, lottery and
 * play, and mixed prizes are stored as colon-separated strings that GetPrize returns unchanged.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Linq;
using System.Net;
using System.Text.RegularExpressions;
using System.Web;
using Microsoft.Win32;

namespace IntelligentPlanning
{
    public class QIYI : PTBase
    {
        // BetsMain sends the plans it is given in one request, so 合并投注 is offered.
        public QIYI()
        {
            IsCombinaBets = true;
            IsCgUpDown = true;
        }

        /// <summary>
        /// Time after which DoRefreshToken asks for a new token. It stays at DateTime.MinValue
        /// until the first refresh succeeds, so the first DoRefreshToken call after login always
        /// contacts the server.
        /// </summary>
        public DateTime ExpireTime { get; set; }

        #region 必须重写的函数

        public override string GetLoginLine()
        {
            // Login and logout both target the same /Login page, and GetLoginLine is also the
            // Referer for the token login post in InputWeb.
            string str = this.GetLine() + "/Login";
            return str;
        }

        public override string GetIndexLine()
        {
            // The site root with a trailing slash, used across this class as the Referer for API
            // calls.
            string testUrl = this.GetLine() + "/";
            return testUrl;

        }

        public override string GetIndexCode(ConfigurationStatus.LotteryType pType)
        {
            // GetBetsLotteryID returns null for an unmapped lottery, and concatenating null adds
            // nothing, so such a lottery gives a URL ending in /IssueInfo/. VR lotteries use the
            // game-info endpoint under the VR base URL instead, which is only known after
            // LoadVRPage has run.
            string macthUrl = this.GetLine() + "/api/Bet/IssueInfo/" + GetBetsLotteryID(pType);
            if (CheckLotteryIsVR(pType))
                macthUrl = GetVRLine() + "/v/api/Bet/GameInfo";
            return macthUrl;
        }

        public override string GetAccountsMemLine(ConfigurationStatus.LotteryType pType)
        {
            // The balance is fetched with a POST and an empty body, and GetAccountsMem expects the
            // reply to be the bare number.
            string accountsMemUrl = this.GetLine() + "/api/Wallet/GetWalletAmount";
            return accountsMemUrl;
        }

        public override string GetBetsLine(ConfigurationStatus.LotteryType pType)
        {
            // Normal and VR bets go to different hosts. BetsMain picks this line from the first
            // plan's type only, so a combined request relies on all plans sharing it.
            string betsUrl = this.GetLine() + "/api/Bet/Confirm";
            if (CheckLotteryIsVR(pType))
                betsUrl = GetVRLine() + "/v/api/Bet/Confirm";
            return betsUrl;
        }

        public override string GetLotteryLine(ConfigurationStatus.LotteryType pType, bool pAll = false)
        {
            // Used as the Referer when GetPrize fetches game info. For VR lotteries it is just the
            // VR base URL.
            string lotteryUrl = this.GetLine() + "/Bet/" + GetBetsLotteryID(pType);
            if (CheckLotteryIsVR(pType))
                lotteryUrl = GetVRLine() + "/";
            return lotteryUrl;
        }

        public override string GetQuitPTLine()
        {
            string str = this.GetLine() + "/Login";
            return str;
        }

        public override string GetVRLine()
        {
            // VRUrl is written by LoadVRPage from the VR bridge page. Until that runs it keeps
            // whatever value it held before.
            return VRUrl;
        }
        #endregion

        #region 可能重写的函数
        public override string GetPrize(ConfigurationStatus.LotteryType pType, string playName)
        {

            // Up/down games get their prize from Games.CgHelper on every call, and this path skips
            // both the PrizeStorage cache and GetMixPrize.
            if (AppState.ConfigurationState.Lottery.Group == ConfigurationStatus.LotteryGroup.UpDown)
            {
                Prize = Games.CgHelper.GetCgPrize(GetBetsLotteryID(pType));
                return Prize;
            }

            // The cache key joins the platform id, lottery type and play name with underscores, so
            // a PTID of 5 with play 前三直选复式 gives a key of the form 5_<type>_前三直选复式.
            var pCode = string.Format("{0}_{1}_{2}", AppState.AccountData.PTID, pType, playName);
            string str;
            try
            {
                string str1;
                string str2;
                string str3;
                string str4;
                // A cached value containing a colon is a mixed prize string from GetMixPrize and
                // is returned untouched. A plain value is put back into Prize so base.GetPrize can
                // produce the result exactly as on the first call.
                if (AppState.ConfigurationState.Lottery.Group != ConfigurationStatus.LotteryGroup.UpDown && PrizeStorage.TryGetValue(pCode, out str1))
                {
                    if (str1.Contains(":"))
                        return str1;
                    this.Prize = str1;
                    return base.GetPrize(pType, playName);
                }
                else
                {
                    // The first request asks for user game info with the fixed id 1, POSTed with
                    // an empty body, and supplies the account's return point (rebate).
                    str2 = string.Format("{0}/api/Bet/UserGameInfo/{1}", this.GetLine(), "1");

                    str3 = this.GetIndexLine();
                    str4 = "";
                    str1 = "";
                    HttpHelper.GetResponse(ref str1, str2, "POST", str4, str3, 10000, "UTF-8", true, false, "");
                    if (str1 != "")
                    {
                        this.Rebate = AppHelper.ExtractBetween(str1, "\"UserReturnPoint\":", ",", 0);
                        var num = Convert.ToDouble(this.Rebate);
                        // The fallback base prize is 1800, overridden first by the configured
                        // BasePrize and then by a per-platform entry in MaxRebateDic. These values
                        // only count when reading the game info below fails before FloorOdds is
                        // read, because FloorOdds replaces bp otherwise.
                        string bp = "1800";
                        if (AppState.AccountData.Configuration.BasePrize != "")
                            bp = AppState.AccountData.Configuration.BasePrize;

                        if (AppState.AccountData.Configuration.MaxRebateDic.ContainsKey(AppState.PrizeService.PTID))
                            bp = AppState.AccountData.Configuration.MaxRebateDic[AppState.PrizeService.PTID];
                        var id = GetBetsLotteryID(pType);
                        var line = string.Format("{0}/api/Bet/GameInfo/{1}", this.GetLine(), id);
                        string reqUrl = GetLotteryLine(pType, false);
                        // The second request fetches the game info for this lottery, with the
                        // lottery page as Referer.
                        HttpHelper.GetResponse(ref str1, line, "GET", string.Empty, reqUrl, 10000, "UTF-8", true, false, "");
                        // An empty reply, or one containing 登录 (see CheckBreakConnect), means the
                        // session was lost. The code logs in again through AgainLoginMain and
                        // retries the request once.
                        if (str1 == "" || CheckBreakConnect(str1))
                        {
                            AgainLoginMain(pType, str1, 10, false);
                            HttpHelper.GetResponse(ref str1, line, "GET", string.Empty, reqUrl, 10000, "UTF-8", true, false, "");
                        }
                        // Any exception while reading the game info is swallowed, and bp and num
                        // keep whatever they held when it was thrown. The prize is then still
                        // computed from them.
                        try
                        {
                            string playMethodID = GetPlayMethodID(pType, playName);
                            var gameInfo = Newtonsoft.Json.JsonConvert.DeserializeObject<GameInfo>(str1);
                            bp = gameInfo.FloorOdds.ToString();
                            var bet = gameInfo.BetTypeInfos[playMethodID];
                            if (bet != null && bet.State == true)
                            {
                                Award award = new Award();
                                // A single award is used whatever its key. Otherwise the award
                                // keyed by the play id is preferred, with the first entry as
                                // fallback.
                                if (bet.Awards?.Count == 1)
                                    award = bet.Awards.FirstOrDefault().Value;
                                else if (!bet.Awards.TryGetValue(playMethodID, out award))
                                    award = bet.Awards.FirstOrDefault().Value;

                                // The award's PrizeDiscount is taken off the rebate, which lowers
                                // the premium added to the base prize below.
                                num = num - award.PrizeDiscount;
                            }
                        }
                        catch (Exception)
                        {
                        }
                        // The prize is base + rebate × 20. Example: FloorOdds 1800,
                        // UserReturnPoint 8 and PrizeDiscount 0.5 give num = 7.5 and a prize of
                        // 1800 + 7.5 × 2 × 10 = 1950.
                        this.Prize = (Convert.ToDouble(bp) + num * 2 * 10).ToString();
                    }
                }
            }

            catch
            {
                // Any failure in the requests or in parsing the rebate returns an empty prize and
                // caches nothing, so the next call asks the server again.
                return "";
            }
           
            // Mixed-prize plays are cached as their colon-separated string and returned directly.
            // That stored form is what the colon test on a cache hit recognises.
            if (this.GetMixPrize(pType, playName, Prize,out str))
            {
                PrizeStorage.Add(pCode, str);
                return str;
            }
            // Other plays cache the raw Prize and let base.GetPrize produce the returned value,
            // matching the cache-hit path.
            PrizeStorage.Add(pCode, Prize);
            return base.GetPrize(pType, playName);
        }

        /// <summary>
        /// Builds the colon-separated prize string for two SSC play families and returns false for
        /// everything else, leaving mixPrize empty. The prize argument is the raw value computed in
        /// GetPrize, while p is whatever base.GetPrize returns for the current Prize.
        /// </summary>
        private bool GetMixPrize(ConfigurationStatus.LotteryType pType, string playName, string prize, out string mixPrize)
        {
            mixPrize = string.Empty;
            if (AppState.ConfigurationState.Lottery.Group == ConfigurationStatus.LotteryGroup.SSC)
            {
                // Old-style dragon-tiger plays (names with 龙虎 but not 新) give three parts: two
                // halves of the base value, then the raw prize divided by 200. Example: prize 1950
                // with a base value of 4.4 produces 2.2:2.2:9.75.
                if (playName.Contains("龙虎") && !playName.Contains("新"))
                {
                    string p = base.GetPrize(pType, playName);
                    decimal sProfit = decimal.Parse(prize) / 100 / 2;
                    decimal wProfit = decimal.Parse(p) / 2;
                    mixPrize = string.Format("{0}:{1}:{2}", wProfit, wProfit, sProfit);
                    return true;
                }
                else if (playName.Contains("混合组选") || playName.Contains("三组选包胆"))
                {
                    string p = base.GetPrize(pType, playName);
                    decimal zProfit = decimal.Parse(p) / 2;
                    mixPrize = string.Format("{0}:{1}", p, zProfit);
                    return true;
                }
            }
            return false;
        }

        public override void QuitPT()
        {
            // Logging out is a GET of the /Login page with the site root as Referer. The reply is
            // read into pText and not inspected.
            string quitLine = this.GetQuitPTLine();
            string indexLine = this.GetIndexLine();
            string pText = "";
            HttpHelper.GetResponse6(ref pText, quitLine, "GET", string.Empty, indexLine, 10000, "UTF-8", true);
        }

        public override bool CheckReturn(string pResponseText, bool pIsChange)
        {
            // A bet counts as accepted when the JSON contains "Success":true or when the whole
            // reply is exactly 投注成功.
            return pResponseText.Contains("\"Success\":true") || pResponseText == "投注成功";
        }

        public override string GetReturn(string pResponseText)
        {
            // The raw response is handed back unchanged, so BetsMain's pHint carries the full
            // server reply.
            return pResponseText;
        }

        public override bool CheckBreakConnect(string pHint)
        {
            // Any text containing 登录 is treated as a lost session. GetPrize logs in again on it
            // and BetsMain sets PrizeService.IsConnectBreak.
            return pHint.Contains("登录");
        }

        public override string GetResponseHint(string pResponseText)
        {
            // For up/down games, the message field of a JSON reply is extracted and its unicode
            // escapes are decoded.
            if (pResponseText.Contains("{") && AppState.ConfigurationState.Lottery.Group == ConfigurationStatus.LotteryGroup.UpDown)
                return AppHelper.UnescapeUnicode(AppHelper.ExtractBetween(pResponseText, "\"message\":\"", "\"", 0));

            string str = "";
            if (this.CheckReturn(pResponseText, false))
            {
                str = "投注成功";
            }
            else
            {
                // Failure text comes from ErrorMessage. When that yields an empty string, the
                // numeric ErrorMessageCode is used instead.
                str = AppHelper.ExtractBetween(pResponseText, "\"ErrorMessage\":\"", "\"", 0);
                if (str == "")
                    str = AppHelper.ExtractBetween(pResponseText, "\"ErrorMessageCode\":", ",", 0);
            }
            return str;
        }

        public override string GetPTLotteryName(ConfigurationStatus.LotteryType pType)
        {
            // The lottery name comes from AppHelper.GetLotteryId, not from the per-account
            // platform mapping used by GetBetsLotteryID.
            string str = AppHelper.GetLotteryId(pType);
            return str;
        }

        public override void GetAccountsMem(ConfigurationStatus.LotteryType pType, ConfigurationStatus.SCAccountData pInfo)
        {
            try
            {
                string accountsMemUrl = this.GetAccountsMemLine(pType);
                string gotoURL = this.GetIndexLine();

                string pText = "";
                string itemValue = "";
                // The wallet endpoint is POSTed with an empty body and the reply is parsed
                // directly as a double into AppState.AccountData.BankBalance. Any failure in the
                // request or the parse is swallowed and leaves the balance as it was.
                HttpHelper.GetResponse(ref pText, accountsMemUrl, "POST", itemValue, gotoURL, 10000, "UTF-8", true, false, "");
                string accountsMemUrl1 = pText;
                AppState.AccountData.BankBalance = Convert.ToDouble(accountsMemUrl1);
            }
            catch
            {

            }
        }

        public override bool WebLoginMain(string pID, string pW, ref string pHint)
        {
            // Login takes two steps in order: LoginWeb1 loads the auth page, then InputWeb posts
            // the credentials and stores the token.
            if (!this.LoginWeb1())
                return false;

            if (!InputWeb(pID, pW, ref pHint))
                return false;
            // Clearing IsLoginVR makes VRWebLoginMain redo the VR page login after each new web
            // login.
            IsLoginVR = false;
            return true;
        }

        public bool LoginWeb1()
        {
            string gotoURL = "";
            // The auth page is fetched with no Referer, and its url parameter is the
            // percent-encoded root path /.
            string macthUrl = GetLine() + "/auth?url=%2F";
            string pText = "";
            HttpHelper.GetResponse6(ref pText, macthUrl, "GET", string.Empty, gotoURL, 10000, "UTF-8", true);
            // Cookies from the auth page are passed to HttpHelper.ConvertCookie for the host line
            // before any credentials are posted. LoginWeb1 reports success whatever the response.
            HttpHelper.ConvertCookie(macthUrl, GetHostLine());
            return true;
        }

        public bool InputWeb(string pID, string pW, ref string pHint)
        {
            bool r = false;
            try
            {
                string gotoURL = this.GetLoginLine();
                string str1 = GetLine() + "/api/Token/Login";

                string pText1 = "";
                // The salt appended before hashing changes when the login URL contains demo.
                string str = "LOGIN_SALT_PLACEHOLDER";
                if (str1.Contains("demo"))
                    str = "DEMO_LOGIN_SALT_PLACEHOLDER";
                // AuthCode is the MD5 hex digest of the lower-cased login id, the password as
                // typed and the salt. For an id of User1 the hashed text starts with user1, while
                // the LoginId field still sends User1.
                string authCode = AppHelper.ComputeMd5Hex(pID.ToLower() + pW + str);

                var accountData = new { LoginId = pID, Password = pW, AuthCode = authCode };

                string itemValue = Newtonsoft.Json.JsonConvert.SerializeObject(accountData);
                HttpHelper.GetResponse1(ref pText1, str1, "POST", itemValue, gotoURL, 10000, "UTF-8", true, pID, false);
                // "Result":0 in the reply means success. Any other Result value becomes the hint,
                // and code 6 is shown as a wrong account or password message.
                r = pText1.Contains("\"Result\":0");
                if (!r)
                {
                    pHint = AppHelper.ExtractBetween(pText1, "\"Result\":", "}", 0);
                    if (pHint == "6")
                        pHint = "账号或者密码错误";
                }
                else
                {
                    // The access token is kept in HttpHelper's static BetsTokenKey and
                    // BetsTokenValue as an Authorization: Bearer value. ExpireTime is not set
                    // here, so the first DoRefreshToken call refreshes at once.
                    HttpHelper.BetsTokenKey = "Authorization";
                    HttpHelper.BetsTokenValue = string.Format("Bearer {0}", AppHelper.ExtractBetween(pText1, "\"access_token\":\"", "\"", 0));
                    // Lotteries whose name contains 涨跌 also need an external game session.
                    // CreateOrLogin is called with the game code from GetCgGameId and game type
                    // 68, and the returned LoginUrl goes to Games.CgHelper.DoCgLogin. A failed
                    // response fails the whole login with a CG hint.
                    if (AppState.ConfigurationState.Lottery.Name.Contains("涨跌"))
                    {
                        pText1=string.Empty;
                        var reqBody = new DdCgLoginRequest
                        {
                            gameCode = GetCgGameId(AppState.ConfigurationState.Lottery.Type),
                            gameType = "68"
                        };
                        HttpHelper.GetResponse1(ref pText1,
                            GetLine() + "/api/ExternalGame/CreateOrLogin",
                            "POST",
                            Newtonsoft.Json.JsonConvert.SerializeObject(reqBody),
                            GetLine(),
                            10000, "UTF-8", true, "", false
                           );
                        var cgResp = Newtonsoft.Json.JsonConvert.DeserializeObject<DdCgLoginResponse>(pText1);
                        if (cgResp.Success)
                        {
                            Games.CgHelper.DoCgLogin(cgResp.LoginUrl, false);
                        }
                        else
                        {
                            pHint = "CG游戏登入失败，请确认";
                            return false;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception, including one from the external game login, reports failure with
                // a generic hint and logs the full exception text.
                r = false;
                pHint = "系统异常(exception)";
                WebLog.WebLogAgent.Error("系统异常(exception) " + ex.ToString());
            }
            return r;
        }

        public override void DoRefreshToken()
        {
            // A refresh runs only once ExpireTime has passed. Calls before that return without any
            // request.
            if (DateTime.Now < ExpireTime)
                return;
            try
            {
                string urlStr = GetLine() + "/api/Token/Refresh";

                string pText = string.Empty;
                HttpHelper.GetResponse1(ref pText, urlStr, "GET", string.Empty, GetIndexLine(), 10000, "UTF-8", true, "", false);
                if (pText.Contains("\"access_token\":\""))
                {
                    HttpHelper.BetsTokenKey = "Authorization";
                    HttpHelper.BetsTokenValue = string.Format("Bearer {0}", AppHelper.ExtractBetween(pText, "\"access_token\":\"", "\"", 0));
                    // A new token is treated as valid for 2599 seconds. A reply without
                    // access_token keeps the old token and ExpireTime, so the next call tries
                    // again; swallowed exceptions have the same effect.
                    ExpireTime = DateTime.Now.AddSeconds(2599);
                }
            }
            catch (Exception)
            {
            }
        }

        public override bool VRWebLoginMain(ConfigurationStatus.LotteryType pType)
        {
            // VR login is done lazily, only for VR lotteries and only once per web login, because
            // WebLoginMain clears IsLoginVR.
            if (CheckLotteryIsVR(pType) && !IsLoginVR)
            {
                string pVRData = "";
                if (!this.LoadVRPage(pType, ref pVRData))
                    return false;

                // The main site's cookie string is read for the URL line and saved under the VR
                // host line before the VR login address is requested.
                string cookie = HttpHelper.GetHttpHelperCookieString(GetUrlLine(), null);
                HttpHelper.SaveCookies(cookie, GetVRHostLine());
                // IsLoginVR is set only when the VR page loaded and the login check matched. A
                // failure leaves it false, so the next call retries.
                if (!this.CheckVRLogin(pType, pVRData))
                    return false;
                IsLoginVR = true;
            }
            return true;
        }

        public bool LoadVRPage(ConfigurationStatus.LotteryType pType, ref string pVRData)
        {
            string reqUrl = GetIndexLine();
            // The VR bridge page is requested with the lottery's platform id, and its body is
            // expected to contain a url= link.
            string line = GetLine() + "/Home/VR?id=" + GetBetsLotteryID(pType);
            string pText = "";
            HttpHelper.GetResponse(ref pText, line, "GET", string.Empty, reqUrl, AppState.IoTimeout, "UTF-8", true, false, "");
            bool success;

            // The assignment inside the condition makes success mean that url= appears. pVRData
            // takes the text after url= up to the next double quote, which CheckVRLogin opens.
            // VRUrl takes the part before /Account and becomes the base for GetVRLine, and so for
            // every VR endpoint.
            if (success = pText.Contains("url="))
            {
                pVRData = AppHelper.ExtractBetween(pText, "url=", "\"", 0);
                VRUrl = AppHelper.ExtractBetween(pText, "url=", "/Account", 0);
            }
            return success;

        }

        public bool CheckVRLogin(ConfigurationStatus.LotteryType pType, string pVRData)
        {
            string reqUrl = "";
            string pText = "";
            // The VR login address is opened with no Referer. Success is judged only by the page
            // containing the text VR GAMING.
            HttpHelper.GetResponse(ref pText, pVRData, "GET", string.Empty, reqUrl, AppState.IoTimeout, "UTF-8", true, false, "");
            return pText.Contains("VR GAMING");
        }

        /// <summary>
        /// A single plan is wrapped in a list so it follows the same combined-order path.
        /// </summary>
        public override bool BetsMain(ConfigurationStatus.SCPlan plan, ref string pHint)
        {
            List<ConfigurationStatus.SCPlan> scplan = new List<ConfigurationStatus.SCPlan>();
            scplan.Add(plan);
            return BetsMain(scplan, ref pHint);
        }

        public override bool BetsMain(List<ConfigurationStatus.SCPlan> planList, ref string pHint)
        {
            List<object> objList = new List<object>();
            try
            {
                // Up/down games bet through Games.CgHelper with the cached Prize and skip the
                // order built below.
                if (AppState.ConfigurationState.Lottery.Group == ConfigurationStatus.LotteryGroup.UpDown)
                {
                    return Games.CgHelper.Bet( GetBetsLotteryID(AppState.ConfigurationState.Lottery.Type),  Prize,  planList, ref pHint);
                }

                // The endpoint, normal or VR, is chosen from the first plan's type. An empty list
                // throws here and the catch returns false.
                string betsLine = GetBetsLine(planList[0].Type);
                string pText = "";
                string lotteryCode = string.Empty;
                string issue = string.Empty;

                foreach (ConfigurationStatus.SCPlan sCPlan in planList)
                {
                    // Plans flagged IsMNBets add nothing to the order and do not set the lottery
                    // code or issue.
                    if (!sCPlan.IsMNBets)
                    {
                        // Dictionary_0 maps each code to number groups keyed by name. Every group
                        // not excluded by IsExcluded becomes one sub-order, with its own multiple
                        // from AutoTimes.
                        foreach (string pcode in sCPlan.Dictionary_0.Keys)
                        {
                            var gpNumberDic = sCPlan.Dictionary_0[pcode];
                            foreach (string gpName in gpNumberDic.Keys)
                            {
                                if (!sCPlan.IsExcluded(gpName, true))
                                {
                                    List<string> numberList = sCPlan.GetPTNumberList(gpNumberDic[gpName]);

                                    // Each sub-order carries the play's method id, the number text
                                    // from GetNumberList1, the 1-based positions from
                                    // GetRXWZString, the unit amount and an integer multiple.
                                    // ReturnRate is always sent as 0.
                                    var subOrder = new
                                    {
                                        BetTypeCode = GetPlayMethodID(sCPlan.Type, sCPlan.Play),
                                        Number = GetNumberList1(numberList, sCPlan.Play, null),
                                        IsCompressed = false,
                                        Position = GetRXWZString(sCPlan.RXWZ),
                                        Unit = sCPlan.Money,
                                        Multiple = Convert.ToInt32(sCPlan.AutoTimes(gpName, true)),
                                        ReturnRate = 0
                                    };
                                    objList.Add(subOrder);

                                }
                            }
                        }
                        // The lottery code and issue are overwritten for each plan taken, so the
                        // order carries those of the last non-MN plan.
                        lotteryCode = GetBetsLotteryID(sCPlan.Type);
                        issue = sCPlan.CurrentExpect;
                    }
                }
                // When nothing is left to send (all plans are MN or every group is excluded), no
                // request is made and the usual success hint is returned.
                if (objList.Count == 0)
                {
                    pHint = "投注成功";
                    return true;
                }

                // All sub-orders go out in one order, and a fresh GUID is generated on every call.
                var order = new
                {
                    LotteryGameID = lotteryCode,
                    SerialNumber = issue,
                    IsLoginByWeChat = false,
                    Guid = System.Guid.NewGuid().ToString(),
                    BetMode = "0",
                    Bets = objList
                };
                // The bet uses the bet timeout, with the bet URL itself as Referer.
                HttpHelper.GetResponse1(ref pText, betsLine, "POST", Newtonsoft.Json.JsonConvert.SerializeObject(order), betsLine, AppState.BetTimeout, "UTF-8", true, "", true);

                bool success = CheckReturn(pText, true);
                pHint = GetReturn(pText);
                // A failed bet whose reply mentions 登录 marks the shared PrizeService as
                // disconnected. The hint is the raw reply either way.
                if (!success && CheckBreakConnect(pText))
                {
                    AppState.PrizeService.IsConnectBreak = true;
                }

                return success;
            }
            catch (Exception ex)
            {
                // On an exception, the sub-orders are logged as JSON with the stack trace and
                // failure is returned, leaving pHint as it was.
                WebLog.WebLogAgent.Error("投注报错:" + Newtonsoft.Json.JsonConvert.SerializeObject(objList) + " " + ex.StackTrace);
                ErrorLogger.LogError(ex.ToString(), "");
                return false;
            }
        }

        /// <summary>
        /// Formats the number list into the text the site expects, chosen by lottery group and then
        /// play name, with tests taken in order so the first match wins. Groups other than SSC,
        /// 11x5 and PK10 give an empty string, as do 11x5 plays that are neither single-entry nor
        /// multiple.
        /// </summary>
        public override string GetNumberList1(List<string> pNumberList, string playName, List<int> pRXWZ = null)
        {
            string str = "";
            if (AppState.ConfigurationState.Lottery.Group == ConfigurationStatus.LotteryGroup.SSC)
            {
                // These plays send all numbers run together with no separator, so 1, 2 and 3
                // become 123.
                if (playName.Contains("后四组选24") || playName.Contains("五星组选120") || playName.Contains("不定位") || playName.Contains("一帆风顺") || playName.Contains("好事成双"))
                    str = string.Join("", pNumberList.ToArray());
                else if (playName.Contains("二大小单双"))
                {
                    // Only the first entry is sent, with each dash turned into a comma, so 1-3
                    // becomes 1,3.
                    str= pNumberList.FirstOrDefault<string>();
                    str = str.Replace("-",",");
                }
                else if (AppHelper.IsMultiplePlay(playName))
                {
                    // Multiple plays join the entries with commas and strip every *, so
                    // placeholder positions remain as empty slots between commas.
                    List<string> strs = new List<string>();
                    for (int i = 0; i < pNumberList.Count; i++)
                    {
                        string item = pNumberList[i];
                        strs.Add(item);
                    }
                    str = AppHelper.JoinStrings(strs, ",");
                    str = str.Replace("*", "");
                }
                else if (!playName.Contains("定位胆"))
                {
                    // Dragon-tiger plays, non-group plays and group plays without 复式 join with
                    // commas. Only group 复式 plays run the numbers together via ConcatStrings.
                    str = AppHelper.IsDragonTigerPlay(playName) ? AppHelper.JoinStrings(pNumberList, ",") : (!AppHelper.IsGroupPlay(playName) ? AppHelper.JoinStrings(pNumberList, ",") : (!playName.Contains("复式") ? AppHelper.JoinStrings(pNumberList, ",") : AppHelper.ConcatStrings(pNumberList)));
                }
                else
                {
                    // 定位胆 takes its position from the fourth character of the play name, looked up
                    // in PositionIndexMap. A name shorter than four characters, or a character
                    // missing from the map, throws.
                    int d = AppState.PositionIndexMap[playName[3].ToString()];
                    List<string> strs1 = new List<string>();
                    // Five slots are built: the chosen one holds the concatenated numbers and the
                    // rest hold *. After the * are removed, position 2 with numbers 1 and 5 gives
                    // ,,15,,.
                    for (int i = 0; i < 5; i++)
                    {
                        string str1 = "*";
                        if (i == d)
                            str1 = AppHelper.ConcatStrings(pNumberList);
                        strs1.Add(str1);
                    }
                    str = AppHelper.JoinStrings(strs1, ",");
                    str = str.Replace("*", "");
                }
            }
            else if (AppState.ConfigurationState.Lottery.Group == ConfigurationStatus.LotteryGroup.GP11X5)
            {
                // 11x5 single-entry plays separate numbers with commas, and multiple plays
                // separate them with spaces.
                if (AppHelper.IsSingleEntryPlay(playName))
                    str = AppHelper.JoinStrings(pNumberList, ",");
                else if (AppHelper.IsMultiplePlay(playName))
                    str = AppHelper.JoinStrings(pNumberList, " ");
            }
            else if (AppState.ConfigurationState.Lottery.Group == ConfigurationStatus.LotteryGroup.GPPK10)
            {
                if (AppHelper.IsSingleEntryPlay(playName))
                    str = AppHelper.JoinStrings(pNumberList, ",");
                else if (AppHelper.IsMultiplePlay(playName))
                {
                    str = AppHelper.JoinStrings(pNumberList, ",");
                    str = str.Replace("*", "");
                }
                else if (AppHelper.IsSumValuePlay(playName))
                    str = AppHelper.JoinStrings(pNumberList, ",");
                else
                {
                    int num = -1;
                    // The rank index is 0 for 冠军 and 1 for 亚军; otherwise it is the rank parsed
                    // from the name minus one, so a parsed 3 gives index 2.
                    num = !playName.Contains("冠军") ? (playName.Contains("亚军") ? 1 : AppHelper.ParseRankFromText(playName) - 1) : 0;
                    List<string> strs2 = new List<string>();
                    // Only 猜冠军猜冠军 uses a single slot; other positional PK10 plays use ten, one per
                    // rank. Index 2 with numbers 01 and 02 gives ,,01 02,,,,,,,.
                    int num1 = (playName == "猜冠军猜冠军" ? 1 : 10);
                    for (int i = 0; i < num1; i++)
                    {
                        string str2 = "*";
                        if (i == num)
                            str2 = AppHelper.JoinStrings(pNumberList, " ");
                        strs2.Add(str2);
                    }
                    str = AppHelper.JoinStrings(strs2, ",");
                    str = str.Replace("*", "");
                }
            }
            return str;
        }

        public override string GetRXWZString(List<int> pRXWZ)
        {
            // Positions arrive 0-based and are sent 1-based through AppHelper.JoinInts with a
            // comma separator, so 0, 2 and 4 become 1,3,5. A null list gives an empty string.
            string gPRXWZIndependent = "";
            if (pRXWZ != null)
            {
                List<int> nums = new List<int>();
                for (int i = 0; i < pRXWZ.Count; i++)
                {
                    nums.Add(pRXWZ[i] + 1);
                }
                gPRXWZIndependent = AppHelper.JoinInts(nums, ",");
            }
            return gPRXWZIndependent;
        }

        /// <summary>
        /// Maps a play name to the site's bet type code for each lottery group. An unmatched name
        /// gives an empty string and every UpDown play uses code 1. In SSC the exact-name table is
        /// checked first, then any name containing 定位胆 maps to 21, and only then the dragon-tiger
        /// and 不定位 names.
        /// </summary>
        public override string GetPlayMethodID(ConfigurationStatus.LotteryType pType, string playName)
        {
            string str = "";
            if (AppState.ConfigurationState.Lottery.Group == ConfigurationStatus.LotteryGroup.SSC)
            {
                switch (playName)
                {
                    case "前三直选单式":
                        {
                            str = "6";
                            return str;
                        }
                    case "前三直选复式":
                        {
                            str = "5";
                            return str;
                        }
                    case "前三组三复式":
                        {
                            str = "54";
                            return str;
                        }
                    case "前三组三单式":
                        {
                            str = "55";
                            return str;
                        }
                    case "前三组六复式":
                        {
                            str = "56";
                            return str;
                        }
                    case "前三组六单式":
                        {
                            str = "57";
                            return str;
                        }
                    case "前三混合组选":
                        {
                            str = "66";
                            return str;
                        }
                    case "后三直选单式":
                        {
                            str = "10";
                            return str;
                        }
                    case "后三直选复式":
                        {
                            str = "9";
                            return str;
                        }
                    case "后三组三复式":
                        {
                            str = "62";
                            return str;
                        }
                    case "后三组三单式":
                        {
                            str = "63";
                            return str;
                        }
                    case "后三组六复式":
                        {
                            str = "64";
                            return str;
                        }
                    case "后三组六单式":
                        {
                            str = "65";
                            return str;
                        }
                    case "后三混合组选":
                        {
                            str = "68";
                            return str;
                        }
                    case "中三直选单式":
                        {
                            str = "8";
                            return str;
                        }
                    case "中三直选复式":
                        {
                            str = "7";
                            return str;
                        }
                    case "中三组三复式":
                        {
                            str = "58";
                            return str;
                        }
                    case "中三组三单式":
                        {
                            str = "59";
                            return str;
                        }
                    case "中三组六复式":
                        {
                            str = "60";
                            return str;
                        }
                    case "中三组六单式":
                        {
                            str = "61";
                            return str;
                        }
                    case "中三混合组选":
                        {
                            str = "67";
                            return str;
                        }
                    case "前二直选单式":
                        {
                            str = "12";
                            return str;
                        }
                    case "前二直选复式":
                        {
                            str = "11";
                            return str;
                        }
                    case "前二组选单式":
                        {
                            str = "51";
                            return str;
                        }
                    case "前二组选复式":
                        {
                            str = "50";
                            return str;
                        }
                    case "后二直选单式":
                        {
                            str = "14";
                            return str;
                        }
                    case "后二直选复式":
                        {
                            str = "13";
                            return str;
                        }
                    case "后二组选单式":
                        {
                            str = "53";
                            return str;
                        }
                    case "后二组选复式":
                        {
                            str = "52";
                            return str;
                        }
                    case "后四直选单式":
                        {
                            str = "4";
                            return str;
                        }
                    case "后四直选复式":
                        {
                            str = "3";
                            return str;
                        }
                    case "后四组选24":
                        {
                            str = "46";
                            return str;
                        }
                    case "五星直选单式":
                        {
                            str = "2";
                            return str;
                        }
                    case "五星直选复式":
                        {
                            str = "1";
                            return str;
                        }
                    case "任三直选单式":
                        {
                            str = "18";
                            return str;
                        }
                    case "任三直选复式":
                        {
                            str = "17";
                            return str;
                        }
                    case "任三组三单式":
                        {
                            str = "125";
                            return str;
                        }
                    case "任三组三复式":
                        {
                            str = "124";
                            return str;
                        }
                    case "任三组六单式":
                        {
                            str = "127";
                            return str;
                        }
                    case "任三组六复式":
                        {
                            str = "126";
                            return str;
                        }
                    case "任二直选单式":
                        {
                            str = "20";
                            return str;
                        }
                    case "任二直选复式":
                        {
                            str = "19";
                            return str;
                        }
                    case "任二组选单式":
                        {
                            str = "132";
                            return str;
                        }
                    case "任二组选复式":
                        {
                            str = "131";
                            return str;
                        }
                    case "任四直选单式":
                        {
                            str = "16";
                            return str;
                        }
                    case "任四直选复式":
                        {
                            str = "15";
                            return str;
                        }
                    case "任三混合组选":
                        {
                            str = "128";
                            return str;
                        }
                    case "前三组选包胆":
                        {
                            str = "80";
                            return str;
                        }
                    case "中三组选包胆":
                        {
                            str = "81";
                            return str;
                        }
                    case "后三组选包胆":
                        {
                            str = "82";
                            return str;
                        }
                    case "前二组选包胆":
                        {
                            str = "83";
                            return str;
                        }
                    case "后二组选包胆":
                        {
                            str = "84";
                            return str;
                        }
                    case "五星组选120":
                        {
                            str = "40";
                            return str;
                        }
                    case "趣味一帆风顺":
                        {
                            str = "116";
                            return str;
                        }
                    case "趣味好事成双":
                        {
                            str = "117";
                            return str;
                        }
                    case "大小单双前二大小单双":
                        {
                            str = "114";
                            return str;
                        }
                    case "大小单双后二大小单双":
                        {
                            str = "115";
                            return str;
                        }
                    case "前四直选单式":
                        {
                            str = "269";
                            return str;
                        }
                    case "前四直选复式":
                        {
                            str = "268";
                            return str;
                        }
                    case "前四组选24":
                        {
                            str = "372";
                            return str;
                        }
                }
                if (playName.Contains("定位胆"))
                {

                    str = "21";
                    return str;
                }
                switch (playName)
                {
                    // 新龙虎 and plain 龙虎 names map to separate code ranges, and GetMixPrize treats
                    // only the plain ones as mixed prizes.
                    case "新龙虎万千":
                        {
                            str = "306";
                            return str;
                        }
                    case "新龙虎万百":
                        {
                            str = "307";
                            return str;
                        }
                    case "新龙虎万十":
                        {
                            str = "308";
                            return str;
                        }
                    case "新龙虎万个":
                        {
                            str = "309";
                            return str;
                        }
                    case "新龙虎千百":
                        {
                            str = "310";
                            return str;
                        }
                    case "新龙虎千十":
                        {
                            str = "311";
                            return str;
                        }
                    case "新龙虎千个":
                        {
                            str = "312";
                            return str;
                        }
                    case "新龙虎百十":
                        {
                            str = "313";
                            return str;
                        }
                    case "新龙虎百个":
                        {
                            str = "314";
                            return str;
                        }
                    case "新龙虎十个":
                        {
                            str = "315";
                            return str;
                        }
                    case "龙虎万千":
                        {
                            str = "149";
                            return str;
                        }
                    case "龙虎万百":
                        {
                            str = "150";
                            return str;
                        }
                    case "龙虎万十":
                        {
                            str = "151";
                            return str;
                        }
                    case "龙虎万个":
                        {
                            str = "152";
                            return str;
                        }
                    case "龙虎千百":
                        {
                            str = "153";
                            return str;
                        }
                    case "龙虎千十":
                        {
                            str = "154";
                            return str;
                        }
                    case "龙虎千个":
                        {
                            str = "155";
                            return str;
                        }
                    case "龙虎百十":
                        {
                            str = "156";
                            return str;
                        }
                    case "龙虎百个":
                        {
                            str = "157";
                            return str;
                        }
                    case "龙虎十个":
                        {
                            str = "158";
                            return str;
                        }
                    case "不定位后三一码":
                        {
                            str = "110";
                            return str;
                        }
                    case "不定位后三二码":
                        {
                            str = "111";
                            return str;
                        }
                    case "不定位后四一码":
                        {
                            str = "106";
                            return str;
                        }
                    case "不定位后四二码":
                        {
                            str = "107";
                            return str;
                        }
                    case "不定位前三一码":
                        {
                            str = "108";
                            return str;
                        }
                    case "不定位前三二码":
                        {
                            str = "109";
                            return str;
                        }
                    case "不定位前四一码":
                        {
                            str = "104";
                            return str;
                        }
                    case "不定位前四二码":
                        {
                            str = "105";
                            return str;
                        }
                    case "不定位中三一码":
                        {
                            str = "147";
                            return str;
                        }
                    case "不定位中三二码":
                        {
                            str = "148";
                            return str;
                        }
                }
            }
            else if (AppState.ConfigurationState.Lottery.Group == ConfigurationStatus.LotteryGroup.GP11X5)
            {
                switch (playName)
                {
                    // Only these twelve 11x5 plays have codes, and any other 11x5 play gives an
                    // empty string.
                    case "前三直选单式":
                        {
                            str = "1002";
                            return str;
                        }
                    case "前二直选单式":
                        {
                            str = "1008";
                            return str;
                        }
                    case "任选复式一中一":
                        {
                            str = "1037";
                            return str;
                        }
                    case "任选单式一中一":
                        {
                            str = "1038";
                            return str;
                        }
                    case "任选复式二中二":
                        {
                            str = "1039";
                            return str;
                        }
                    case "任选单式二中二":
                        {
                            str = "1040";
                            return str;
                        }
                    case "任选复式三中三":
                        {
                            str = "1041";
                            return str;
                        }
                    case "任选单式三中三":
                        {
                            str = "1042";
                            return str;
                        }
                    case "任选复式四中四":
                        {
                            str = "1043";
                            return str;
                        }
                    case "任选单式四中四":
                        {
                            str = "1044";
                            return str;
                        }
                    case "任选复式五中五":
                        {
                            str = "1045";
                            return str;
                        }
                    case "任选单式五中五":
                        {
                            str = "1046";
                            return str;
                        }
                }
            }
            else if (AppState.ConfigurationState.Lottery.Group == ConfigurationStatus.LotteryGroup.GPPK10)
            {
                switch (playName)
                {
                    case "猜前三单式":
                        {
                            str = "3002";
                            return str;
                        }
                    case "猜前三复式":
                        {
                            str = "3001";
                            return str;
                        }
                    case "猜前三和值":
                        {
                            str = "3028";
                            return str;
                        }
                    case "猜前二单式":
                        {
                            str = "3004";
                            return str;
                        }
                    case "猜前二复式":
                        {
                            str = "3003";
                            return str;
                        }
                    case "猜前二和值":
                        {
                            str = "3023";
                            return str;
                        }
                    case "猜前四单式":
                        {
                            str = "3010";
                            return str;
                        }
                    case "猜前四复式":
                        {
                            str = "3009";
                            return str;
                        }
                    case "猜前五单式":
                        {
                            str = "3012";
                            return str;
                        }
                    case "猜前五复式":
                        {
                            str = "3011";
                            return str;
                        }
                    case "猜冠军猜冠军":
                        {
                            str = "3005";
                            return str;
                        }
                }
                // PK10 定位胆 plays for every position share code 3007. Unlike the SSC branch, this
                // one falls through to the final return.
                if (playName.Contains("定位胆"))
                    str = "3007";
            }
            else if (AppState.ConfigurationState.Lottery.Group == ConfigurationStatus.LotteryGroup.UpDown)
            {
                str = "1";
            }
            return str;
        }

        public override string GetBetsLotteryID(ConfigurationStatus.LotteryType pType)
        {
            string str;
            // The platform lottery id comes from the account's LotteryPlatformMapping, keyed by
            // the enum name. An unmapped type returns null, which the URL builders concatenate as
            // nothing.
            AppState.AccountData.Configuration.LotteryPlatformMapping.TryGetValue(pType.ToString(), out str);
            return str;
        }

        /// <summary>
        /// Maps the four listed up/down lottery types to the game codes sent to CreateOrLogin, and
        /// gives an empty string for any other type.
        /// </summary>
        private static string GetCgGameId(ConfigurationStatus.LotteryType type)
        {
            switch (type)
            {
                case ConfigurationStatus.LotteryType.BABTLINE1FC:
                    return "bakline1fc";
                case ConfigurationStatus.LotteryType.BAETHLINE1FC:
                    return "baethkline1fc";
                case ConfigurationStatus.LotteryType.BABTLINE5FC:
                    return "bakline5fc";
                case ConfigurationStatus.LotteryType.BAETHLINE5FC:
                    return "baethkline5fc";
                default:
                    return "";
            }
        }        
        
        #endregion
    }
}
