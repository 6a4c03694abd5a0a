/*
 * Adapts the shared PTBase betting workflow to one web platform: it builds endpoint URLs, logs in
 * with an MD5-signed credential post, keeps the returned bearer token in HttpHelper's token fields
 * and refreshes it on a timer, opens VR pages with copied cookies, derives prizes from the account
 * rebate and the game's floor odds, and sends every bet entry of a plan list in one JSON request.
 * WebLoginMain has to succeed first, because the later requests rely on the cookies and token it
 * sets. Most methods branch on AppState.ConfigurationState.Lottery.Group, and UpDown games are
 * handed to CgHelper instead.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Games;
using Newtonsoft.Json;

namespace IntelligentPlanning
{
    /// <summary>
    /// Main-site URLs are built on GetLine(), while VR lotteries use VRUrl, which LoadVRPage fills
    /// from the VR page's redirect text.
    /// </summary>
    public class PlanningPlatform : PTBase
    {
        // BetsMain sends the plans it is given in one request, so 合并投注 is offered.
        public PlanningPlatform()
        {
            IsCombinaBets = true;
            IsCgUpDown = true;
        }

        /// <summary>
        /// Default signing key for the AuthCode in InputWeb, read from the account configuration;
        /// GetKey can still replace it for URLs that contain "demo".
        /// </summary>
        protected virtual string Key => AppState.AccountData.Configuration.EncryptKey;

        /// <summary>
        /// Time after which DoRefreshToken calls the refresh endpoint again. It starts at
        /// DateTime.MinValue, so the first DoRefreshToken call after login always refreshes.
        /// </summary>
        private DateTime ExpireTime { get; set; }

        public override string GetLoginLine()
        {
             return GetLine() + "/Login";
        }

        public override string GetIndexLine()
        {
            return GetLine() + "/";
        }

        /// <summary>
        /// Issue-info URL for the lottery ID that GetBetsLotteryID maps from pType. VR lotteries
        /// use the GameInfo endpoint under the VR host's "/v" path instead.
        /// </summary>
        public override string GetIndexCode(ConfigurationStatus.LotteryType pType)
        {
            string str = $"{GetLine()}/api/Bet/IssueInfo/{GetBetsLotteryID(pType)}";
            if (CheckLotteryIsVR(pType))
                str = $"{GetVRBaseLine()}/v/api/Bet/GameInfo";
            return str;
        }

        /// <summary>
        /// The balance endpoint is the same for every lottery, so pType is not used.
        /// </summary>
        public override string GetAccountsMemLine(ConfigurationStatus.LotteryType pType)
        {
            return $"{GetLine()}/api/Wallet/GetWalletAmount";
        }

        /// <summary>
        /// Bets go to /api/Bet/Confirm on the main host. When CheckLotteryIsVR holds, they go to
        /// the same path under "/v" on the VR host.
        /// </summary>
        public override string GetBetsLine(ConfigurationStatus.LotteryType pType)
        {
            string str= $"{GetLine()}/api/Bet/Confirm";
            if (CheckLotteryIsVR(pType))
                str = $"{GetVRBaseLine()}/v/api/Bet/Confirm";
            return str;
        }

        /// <summary>
        /// pAll is ignored. BetsMain sends this page as the Referer of its verification request,
        /// and GetPrize sends it for the GameInfo request. For VR lotteries it is just the VR host
        /// root.
        /// </summary>
        public override string GetLotteryLine(ConfigurationStatus.LotteryType pType, bool pAll = false)
        {
            string str = $"{GetLine()}/Bet/{GetBetsLotteryID(pType)}";
            if (CheckLotteryIsVR(pType))
                str = $"{GetVRBaseLine()}/";
            return str;
        }

        /// <summary>
        /// Logging out is a GET of the same URL GetLoginLine returns.
        /// </summary>
        public override string GetQuitPTLine()
        {
            return GetLine() + "/Login";
        }

        /// <summary>
        /// BetsMain posts here before each bet; the "uid" value in the reply becomes the request's
        /// BetGuid.
        /// </summary>
        public string VerPTLine()
        {
                return GetLine() + "/api/Bet/GetBetVerification";
        }

        /// <summary>
        /// Returns whatever LoadVRPage last stored in VRUrl, so VR URLs depend on that page having
        /// been loaded.
        /// </summary>
        public override string GetVRBaseLine()
        {
            return VRUrl;
        }

        /// <summary>
        /// The response is read into a local and discarded, so the caller gets no signal whether
        /// the session really ended.
        /// </summary>
        public override void QuitPT()
        {
            var pURL = GetQuitPTLine();
            var pReferer = GetIndexLine();
            var pResponseText = "";
            HttpHelper.GetResponse6(ref pResponseText, pURL, "GET", string.Empty, pReferer, 10000, "UTF-8", true);
        }

        /// <summary>
        /// A reply counts as success when it contains "Success":true with no space after the colon,
        /// or when it is exactly 投注成功. pIsChange does not affect the result.
        /// </summary>
        public override bool CheckReturn(string pResponseText, bool pIsChange)
        {
            if (pResponseText.Contains("\"Success\":true"))
                return true;
            return pResponseText == "投注成功";
        }

        /// <summary>
        /// The raw body is returned unchanged, so BetsMain's pHint holds the full server reply
        /// rather than an extracted message.
        /// </summary>
        public override string GetReturn(string pResponseText)
        {
            var str = pResponseText;
            return str;
        }

        /// <summary>
        /// Any text containing 登录 is read as a lost session. GetPrize uses this to re-login before
        /// retrying, and BetsMain uses it to set PrizeService.IsConnectBreak.
        /// </summary>
        public override bool CheckBreakConnect(string pHint)
        {
            return pHint.Contains("登录");
        }

        /// <summary>
        /// The checks run in a fixed order. For an UpDown lottery, a JSON reply yields its
        /// unescaped "message" value. Any other success reply yields 投注成功. Otherwise the
        /// ErrorMessage text is used, and if that comes back empty, the raw ErrorMessageCode text
        /// up to the next comma is used. Example: {"Success":false,"ErrorMessageCode":12,...} has
        /// no ErrorMessage, so the result is "12".
        /// </summary>
        public override string ParseResponseMessage(string pResponseText)
        {
            var str = "";
            if (pResponseText.Contains("{") && AppState.ConfigurationState.Lottery.Group == ConfigurationStatus.LotteryGroup.UpDown)
                return AppHelper.UnescapeUnicode(AppHelper.ExtractBetween(pResponseText, "\"message\":\"", "\"", 0));
            if (CheckReturn(pResponseText, false))
            {
                str = "投注成功";
            }
            else
            {
                str = AppHelper.ExtractBetween(pResponseText, "\"ErrorMessage\":\"", "\"", 0);
                if (str == "")
                    str = AppHelper.ExtractBetween(pResponseText, "\"ErrorMessageCode\":", ",", 0);
            }
            return str;
        }

        /// <summary>
        /// Uses AppHelper.GetLotteryId, not the per-account LotteryPlatformMapping that
        /// GetBetsLotteryID reads.
        /// </summary>
        public override string GetPTLotteryName(ConfigurationStatus.LotteryType pType)
        {
            return AppHelper.GetLotteryId(pType);
        }

        /// <summary>
        /// Derives the prize for one play and caches it. The formula is the floor odds (or a
        /// configured base) plus the user's rebate, less the award's discount, times 20. Some SSC
        /// plays replace this with a composite string from GetMixPrize.
        /// </summary>
        public override string GetPrize(ConfigurationStatus.LotteryType pType, string playName)
        {
            // UpDown lotteries take the prize from CgHelper and skip the cache and the rebate
            // arithmetic entirely.
            if (AppState.ConfigurationState.Lottery.Group == ConfigurationStatus.LotteryGroup.UpDown)
            {
                Prize = CgHelper.GetCgPrize(GetBetsLotteryID(pType));
                return Prize;
            }

            // Cache key per account, lottery type and play. For example, PTID 7, A65FC and 前三直选复式
            // give "7_A65FC_前三直选复式".
            var key = $"{AppState.AccountData.PTID}_{pType}_{playName}";
            try
            {
                if (AppState.ConfigurationState.Lottery.Group != ConfigurationStatus.LotteryGroup.UpDown &&
                    PrizeStorage.TryGetValue(key, out var aliasPrize))
                {
                    // A cached value containing ':' is a composite from GetMixPrize and is
                    // returned as is. A plain value is put back into Prize so that base.GetPrize
                    // works from it, just as on the uncached path.
                    if (aliasPrize.Contains(":"))
                        return aliasPrize;
                    Prize = aliasPrize;
                    return base.GetPrize(pType, playName);
                }

                
                // Fetches the user's game info only to read UserReturnPoint, the rebate used in
                // the prize formula.
                var pURL = $"{GetLine()}/api/Bet/UserGameInfo/{"1"}";
                var pReferer = GetIndexLine();
                var pPostData = "";
                var pResponseText = "";
                HttpHelper.GetResponse(ref pResponseText, pURL, "POST", pPostData, pReferer, 10000, "UTF-8", true);

                if (pResponseText != "")
                {
                    Rebate = AppHelper.ExtractBetween(pResponseText, "\"UserReturnPoint\":", ",", 0);
                    var num3 = Convert.ToDouble(Rebate);
                    // The base prize is decided in steps, with each later source overriding the
                    // earlier one. It starts at the literal 1800. A non-empty configured BasePrize
                    // replaces it. A MaxRebateDic entry for PrizeService.PTID replaces that.
                    // Finally, FloorOdds from GameInfo replaces it if that JSON parses.
                    var basePrize = "1800";
                    if (AppState.AccountData.Configuration.BasePrize != "")
                        basePrize = AppState.AccountData.Configuration.BasePrize;

                    if (AppState.AccountData.Configuration.MaxRebateDic.ContainsKey(AppState.PrizeService.PTID))
                        basePrize = AppState.AccountData.Configuration.MaxRebateDic[AppState.PrizeService.PTID];
                    
                    var id = GetBetsLotteryID(pType);
                    var url1 = $"{GetLine()}/api/Bet/GameInfo/{id}";

                    var referer1 = GetLotteryLine(pType, false);
                    HttpHelper.GetResponse(ref pResponseText, url1, "GET", string.Empty, referer1, 10000, "UTF-8", true);
                    // An empty reply or one asking for login triggers AgainLoginMain, then exactly
                    // one retry of the same GET.
                    if (pResponseText == "" || CheckBreakConnect(pResponseText))
                    {
                        AgainLoginMain(pType, pResponseText, 10, false);
                        HttpHelper.GetResponse(ref pResponseText, url1, "GET", string.Empty, referer1, 10000, "UTF-8", true);
                    }

                    // Any exception in this block is swallowed, for example bad JSON or a
                    // play-method ID missing from BetTypeInfos. In that case basePrize stays at
                    // its configured value and the rebate is left without the discount.
                    try
                    {
                       
                        var playMethodId = GetPlayMethodID(pType, playName);

                        var model = JsonConvert.DeserializeObject<GameInfo>(pResponseText);
                        basePrize = model.FloorOdds.ToString();
                        var playTypeInfo = model.BetTypeInfos[playMethodId];
                        // The discount applies only to an enabled play type. A single award is
                        // taken directly. Otherwise the award keyed by the play-method ID is used,
                        // or the first award if that key is missing.
                        if (playTypeInfo != null && playTypeInfo.State)
                        {
                            var award = new Award();
                            if (playTypeInfo.Awards?.Count == 1)
                                award = playTypeInfo.Awards.FirstOrDefault().Value;
                            else if (!playTypeInfo.Awards.TryGetValue(playMethodId, out  award))
                                award = playTypeInfo.Awards.FirstOrDefault().Value;
                            num3 -= award.PrizeDiscount;
                        }
                    }
                    catch (Exception)
                    {
                    }

                    
                    // Worked example: floor odds 1800 and a rebate of 8.5 with a 0.5 discount give
                    // num3 = 8.0, so Prize = 1800 + 8.0 × 2 × 10 = 1960.
                    Prize = (Convert.ToDouble(basePrize) + num3 * 2 * 10).ToString();
                }
            }
            catch
            {
                // Any failure in the requests or the rebate parsing returns an empty prize and
                // leaves the cache unchanged.
                return "";
            }

            // If the game-info reply above was empty, Prize still holds its earlier value, and
            // that value is what gets cached here. A composite from GetMixPrize is cached and
            // returned directly. A plain Prize is cached and then passed through base.GetPrize.
            if (GetMixPrize(pType, playName, Prize, out var mixPrize))
            {
                PrizeStorage.Add(key, mixPrize);
                return mixPrize;
            }
            else
            {
                PrizeStorage.Add(key, Prize);
            }

            return base.GetPrize(pType, playName);
        }

        /// <summary>
        /// Builds colon-separated composite prizes for a few SSC plays and reports whether it did
        /// so. Every other group or play returns false, leaving mixPrize empty.
        /// </summary>
        private bool GetMixPrize(ConfigurationStatus.LotteryType pType, string playName, string prize, out string mixPrize)
        {
            mixPrize = string.Empty;
            if (AppState.ConfigurationState.Lottery.Group == ConfigurationStatus.LotteryGroup.SSC)
            {
                // Applies to 龙虎 plays whose name lacks 新. The result has three parts: half the
                // base prize twice, then the platform prize scaled down. Example: prize "1960" and
                // a base result of "4.3" give 1960/100/2 = 9.8, so the result is "2.15:2.15:9.8".
                if (playName.Contains("龙虎") && !playName.Contains("新"))
                {
                    var ffcPrize = base.GetPrize(pType, playName);
                    var tmpPrize = Decimal.Parse(prize) / 100 / 2;
                    var ffcDragonTigerPrize = Decimal.Parse(ffcPrize) / 2;
                    mixPrize = $"{ffcDragonTigerPrize}:{ffcDragonTigerPrize}:{tmpPrize}";
                    return true;
                }

                // Applies to 混合组选 and 三组选包胆 plays. The result pairs the base prize with its half;
                // for example, a base result of "640" gives "640:320".
                if (playName.Contains("混合组选") || playName.Contains("三组选包胆"))
                {
                    var ffcPrize = base.GetPrize(pType, playName);
                    var halfPrize = Decimal.Parse(ffcPrize) / 2;
                    mixPrize = $"{ffcPrize}:{halfPrize}";
                    return true;
                }
            }

            return false;

        }

        /// <summary>
        /// The reply body is parsed as a bare number. Any failure, including an empty or
        /// non-numeric body, is swallowed and leaves BankBalance unchanged. pInfo is not used.
        /// </summary>
        public override void GetAccountsMem(ConfigurationStatus.LotteryType pType, ConfigurationStatus.SCAccountData pInfo)
        {
            try
            {
                var url = GetAccountsMemLine(pType);
                var referer = GetIndexLine();
                string data = "";
                var pResponseText = "";
                HttpHelper.GetResponse(ref pResponseText, url, "POST", data, referer, 10000, "UTF-8", true);
                var str3 = pResponseText;
                AppState.AccountData.BankBalance = Convert.ToDouble(str3);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Clearing IsLoginVR forces VRWebLoginMain to load the VR page again under the new
        /// session. The steps must run in order: LoginWeb1 gathers cookies, InputWeb obtains the
        /// bearer token, and then, for lottery names containing 涨跌, an external-game login is done.
        /// </summary>
        public override bool WebLoginMain(string pID, string pW, ref string pHint)
        {
            IsLoginVR = false;
            if (!LoginWeb1()) return false;

            if (!InputWeb(pID, pW, ref pHint)) return false;
            if (AppState.ConfigurationState.Lottery.Name.Contains("涨跌"))
            {
                var responseText = String.Empty;
             // gameType is fixed. gameCode comes from GetCgGameId, which gives an empty string for
             // lottery types it does not map.
             var req = new DdCgLoginRequest()
                {
                    gameType = "68",
                    gameCode = GetCgGameId(AppState.ConfigurationState.Lottery.Type)
                };
                HttpHelper.GetResponse1(ref responseText, $"{GetLine()}/api/ExternalGame/CreateOrLogin",
                    "POST",
                    JsonConvert.SerializeObject(req),
                    GetLine());

                // An empty body deserializes to null, and that fails the login the same way
                // Success = false does. On success, CgHelper continues with the returned LoginUrl.
                var cgLoginResponse = JsonConvert.DeserializeObject<DdCgLoginResponse>(responseText);
                if (cgLoginResponse != null && cgLoginResponse.Success) CgHelper.DoCgLogin(cgLoginResponse.LoginUrl, false);
                else
                {
                    pHint = "CG游戏登入失败，请确认";
                    return false;
                }
            }

            

            return true;
        }

        /// <summary>
        /// Requests the auth page with no Referer only to collect cookies. ConvertCookie then
        /// copies those cookies from that URL to the host line. It always returns true, so
        /// WebLoginMain never stops at this step.
        /// </summary>
        public bool LoginWeb1()
        {
            var str1 = "";
            var url = GetLine()+"/auth?url=%2F";
            var pResponseText = "";
            HttpHelper.GetResponse6(ref pResponseText, url, "GET", string.Empty, str1, 10000, "UTF-8", true);
            HttpHelper.ConvertCookie(url, GetHostLine());
            return true;
        }

        

        /// <summary>
        /// Fetches the login page with no Referer and returns true only when the body contains a
        /// fixed marker string.
        /// </summary>
        public bool LoginWeb()
        {
            var pURL = GetLoginLine();
            var pResponseText = "";
            var data = "";
            var referer = "";
            HttpHelper.GetResponse(ref pResponseText, pURL, "GET", data, referer, 10000, "UTF-8", true);
                return pResponseText.Contains("鼎点");
        }

        /// <summary>
        /// Any URL containing "demo" gets a fixed demo key. Other URLs keep the key passed in.
        /// </summary>
        public virtual string GetKey(string pUrl, string key)
        {
            if (pUrl.Contains("demo"))
                key = "YOUR_DEMO_ENCRYPT_KEY";
            return key;
        }
        
        /// <summary>
        /// Posts the credentials and, on success, installs the bearer token that later requests
        /// send. Returns false on any server rejection or exception, with pHint describing the
        /// failure.
        /// </summary>
        public bool InputWeb(string pID, string pW, ref string pHint)
        {
            var success = false;
            try
            {
                var referer = GetLoginLine();
                var url = GetLine()+"/api/Token/Login";
                var pResponseText = "";
                string key = GetKey(url, Key);
                // AuthCode is the MD5 hex of the lower-cased login ID, the unchanged password and
                // the key joined together. For ID "User1", password "pw" and key K, the hashed
                // text is "user1pwK".
                var pAuthCode = AppHelper.ComputeMd5Hex(pID.ToLower() + pW + key);
                string pPostData =
                    $"(\"LoginId\":\"{pID}\",\"Password\":\"{pW}\",\"AuthCode\":\"" + pAuthCode + "\")";
                // The payload is written with parentheses, and ReplacePostdataChar rewrites it
                // before sending, so the final body depends on that helper.
                pPostData = ReplacePostdataChar(pPostData);
                HttpHelper.GetResponse1(ref pResponseText, url, "POST",
                    pPostData, referer, 10000, "UTF-8", true, pID);
                // "Result":0 marks success. Otherwise the hint is the raw Result value up to the
                // closing brace, with "6" turned into an account-or-password message; for example,
                // {"Result":6} gives 账号或者密码错误.
                if (!(success = pResponseText.Contains("\"Result\":0")))
                {
                    pHint = AppHelper.ExtractBetween(pResponseText, "\"Result\":", "}", 0);
                    if (pHint == "6")
                        pHint = "账号或者密码错误";
                }
                else
                {
                    // The token goes into HttpHelper's BetsTokenKey and BetsTokenValue, which
                    // later requests read. ExpireTime is not set here, so the next DoRefreshToken
                    // call refreshes straight away.
                    HttpHelper.BetsTokenKey = "Authorization";
                    HttpHelper.BetsTokenValue = $"Bearer {AppHelper.ExtractBetween(pResponseText, "\"access_token\":\"", "\"", 0)}";
                }


            }
            catch (Exception ex)
            {
                // pHint is logged before it is overwritten, so the log keeps any hint set before
                // the exception.
                WebLog.WebLogAgent.Error(pHint);
                WebLog.WebLogAgent.Error(ex.ToString());
                pHint = "系统异常(exception)";
            }

            return success;
        }

        /// <summary>
        /// Does nothing until ExpireTime passes. A reply without an access_token, or an exception,
        /// leaves ExpireTime unchanged, so the next call tries again.
        /// </summary>
        public override void DoRefreshToken()
        {
            if (DateTime.Now < ExpireTime) return;
            try
            {
                var url = GetLine() + "/api/Token/Refresh";
                var pResponseText = string.Empty;
                HttpHelper.GetResponse1(ref pResponseText, url, "GET", string.Empty, GetIndexLine());
                if (pResponseText.Contains("\"access_token\":\""))
                {
                    HttpHelper.BetsTokenKey = "Authorization";
                    HttpHelper.BetsTokenValue =$"Bearer {AppHelper.ExtractBetween(pResponseText, "\"access_token\":\"", "\"", 0)}";
                    // The next refresh is due 2599 seconds later, just under 44 minutes.
                    ExpireTime = DateTime.Now.AddSeconds(2599);
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Only a VR lottery that is not yet logged in does any work; every other case returns
        /// true. The steps run in order: load the VR page, copy the main site's cookies to the VR
        /// host, then check the page. IsLoginVR is set only after both checks pass.
        /// </summary>
        public override bool VRWebLoginMain(ConfigurationStatus.LotteryType pType)
        {
            if (CheckLotteryIsVR(pType) && !IsLoginVR)
            {
                var pVRData = "";
                if (!LoadVRPage(pType, ref pVRData)) return false;
                string cookie = HttpHelper.GetHttpHelperCookieString(GetUrlLine(), null);
                HttpHelper.SaveCookies(cookie, GetVRHostLine());
                if (!CheckVRPage(pType, pVRData)) return false;
                this.IsLoginVR = true;
            }

            return true;
        }

        /// <summary>
        /// The VR entry page embeds a "url=" target. For text like url=H/Account/X", pVRData
        /// becomes "H/Account/X" and VRUrl becomes "H", which later becomes the VR base line.
        /// Returns false, leaving both unchanged, when no "url=" appears.
        /// </summary>
        public bool LoadVRPage(ConfigurationStatus.LotteryType pType, ref string pVRData)
        {
            var pReferer = GetIndexLine();
            var url= $"{GetLine()}/Home/VR?id={GetBetsLotteryID(pType)}";
            var pResponseText = "";
            HttpHelper.GetResponse(ref pResponseText, url, "GET", string.Empty, pReferer, AppState.IoTimeout, "UTF-8", true);
            bool flag;
            if ((flag = pResponseText.Contains("url=")))
            {
                pVRData = AppHelper.ExtractBetween(pResponseText, "url=", "\"", 0);
               VRUrl = AppHelper.ExtractBetween(pResponseText, "url=", "/Account", 0);
            }

            return flag;
        }

        /// <summary>
        /// Opens the target found by LoadVRPage with no Referer. The page counts as valid only if
        /// it contains "VR GAMING".
        /// </summary>
        public bool CheckVRPage(ConfigurationStatus.LotteryType pType, string pVRData)
        {
            var referer = "";
            var pResponseText = "";
            HttpHelper.GetResponse(ref pResponseText, pVRData, "GET", string.Empty, referer, AppState.IoTimeout, "UTF-8", true);
          return  pResponseText.Contains("VR GAMING");
        }

        /// <summary>
        /// UpDown lotteries go to CgHelper with the Prize that GetPrize last set. For other groups,
        /// every usable bet in every plan is flattened into one Confirm request.
        /// </summary>
        public override bool BetsMain(List<ConfigurationStatus.SCPlan> planList, ref string pHint)
        {
            if (AppState.ConfigurationState.Lottery.Group == ConfigurationStatus.LotteryGroup.UpDown)
                return CgHelper.Bet(GetBetsLotteryID(AppState.ConfigurationState.Lottery.Type), Prize, planList, ref pHint);

            // The list is declared outside the try so the catch can log the entries built before a
            // failure.
            var paramListObjectList = new List<object>();
            try
            {
                // The first plan chooses the bet URL. An empty planList throws here, and the catch
                // turns that into false.
                var item = planList[0];
                var url = GetBetsLine(item.Type);
                // These hold the values from the last non-MN plan. When no bet entry gets built,
                // the method returns before any of them is used.
                var pType = ConfigurationStatus.LotteryType.A65FC;
                var betsIndexCode = string.Empty;
                var currentExpect = string.Empty;
                foreach (var plan in planList)
                    if (!plan.IsMNBets)
                    {
                        var dictionary = plan.Dictionary_0;
                        foreach (var allKey in dictionary.Keys)
                        {
                            var dictionary2 = dictionary[allKey];
                            foreach (var key in dictionary2.Keys)
                            {
                                // Each inner key of Dictionary_0 becomes one bet entry unless
                                // plan.IsExcluded rejects it.
                                if (plan.IsExcluded(key, true)) continue;
                                var pTNumberList = plan.GetPTNumberList(dictionary2[key]);
                                // Fields of one entry: BetTypeCode comes from GetPlayMethodID,
                                // Number is formatted by GetNumberList1, Position holds the
                                // 1-based positions from GetRXWZString, and Multiple is AutoTimes
                                // converted to an int.
                                object paramList = new
                                {
                                    BetTypeCode = GetPlayMethodID(plan.Type, plan.Play),
                                    Number = GetNumberList1(pTNumberList, plan.Play),
                                    IsCompressed = false,
                                    Position = GetRXWZString(plan.RXWZ),
                                    Unit = plan.Money,
                                    Multiple = Convert.ToInt32(plan.AutoTimes(key, true)),
                                    ReturnRate = 0
                                };
                                paramListObjectList.Add(paramList);
                            }
                        }

                        // Overwritten by each non-MN plan, so the request's LotteryGameID,
                        // SerialNumber and the Referer type come from the last such plan in the
                        // list.
                        pType = plan.Type;
                        betsIndexCode = GetBetsLotteryID(plan.Type);
                        currentExpect = plan.CurrentExpect;
                    }

                // With nothing to send, no request is made and success is reported with the 投注成功
                // hint.
                if (paramListObjectList.Count == 0)
                {
                    pHint = "投注成功";
                    return true;
                }
                var responseText1 = "";
              

                HttpHelper.GetResponse1(ref responseText1, VerPTLine(), "POST", "",
                    GetLotteryLine(pType, true), AppState.IoTimeout, "UTF-8", true);

                // The uid from the verification reply becomes BetGuid. If the reply has no uid,
                // whatever ExtractBetween returns is sent as is.
                var uid= AppHelper.ExtractBetween(responseText1, "uid\":\"", "\"", 0);

                // A fresh Guid is generated on every call, while BetGuid ties the bet to the
                // verification step.
                var postModel = new
                {
                    LotteryGameID = betsIndexCode,
                    SerialNumber = currentExpect,
                    IsLoginByWeChat = false,
                    Guid = Guid.NewGuid().ToString(),
                    BetGuid = uid,
                    BetMode = "0",
                    Bets = paramListObjectList
                };
                var data1 = JsonConvert.SerializeObject(postModel);
               
                var responseText = "";
                // The Referer is the bet URL itself, and the timeout is BetTimeout rather than
                // IoTimeout.
                HttpHelper.GetResponse1(ref responseText, url, "POST", data1, url, AppState.BetTimeout, "UTF-8", true, "", true);
                var pResult = CheckReturn(responseText, true);
                pHint = GetReturn(responseText);
                // A failed reply that asks for login marks PrizeService.IsConnectBreak, so the
                // lost session can be noticed outside this call.
                if (!pResult && CheckBreakConnect(responseText)) AppState.PrizeService.IsConnectBreak = true;
                return pResult;
            }
            catch (Exception ex)
            {
                // Logs the serialized bet entries along with the stack trace, so the failing
                // payload can be seen.
                WebLog.WebLogAgent.Error("投注报错:" + JsonConvert.SerializeObject(paramListObjectList) + " " + ex.StackTrace);
                ErrorLogger.LogError(ex.ToString(), "");
                return false;
            }
        }

        /// <summary>
        /// Wraps a single plan in a list so it takes the same combined-request path.
        /// </summary>
        public override bool BetsMain(ConfigurationStatus.SCPlan plan, ref string pHint)
        {
           
            var planList = new List<ConfigurationStatus.SCPlan> { plan };
            return BetsMain(planList, ref pHint);
        }

        /// <summary>
        /// Formats one bet's numbers as the platform expects, choosing by lottery group and play
        /// name. The first matching branch wins. Groups not handled here, and unmatched GP11X5
        /// plays, return an empty string.
        /// </summary>
        public override string GetNumberList1(List<string> pNumberList, string playName, List<int> pRXWZ = null)
        {
            var str = "";
            if (AppState.ConfigurationState.Lottery.Group == ConfigurationStatus.LotteryGroup.SSC)
            {
                // Multi-position plays join their entries with commas and remove "*" placeholders,
                // so ["12","*","3"] gives "12,,3".
                if (AppHelper.IsMultiplePlay(playName))
                {
                    var strList = new List<string>();
                    for (var index = 0; index < pNumberList.Count; ++index)
                    {
                        var str2 = pNumberList[index];
                        strList.Add(str2);
                    }

                    str = AppHelper.JoinStrings(strList, ",");
                    str = str.Replace("*", "");
                }
                else if (playName.Contains("不定位") || playName.Contains("一帆风顺") || playName.Contains("好事成双"))
                {
                    str = AppHelper.ConcatStrings(pNumberList);
                }
                else if (playName.Contains("组选24") || playName.Contains("组选120"))
                {
                    // 组选24 and 组选120 join with no separator, so ["1","2","3","4"] gives "1234".
                    str = string.Join("", pNumberList.ToArray());
                }
                else if (playName.Contains("二大小单双"))
                {
                    // Only the first entry is used, with "-" turned into ","; for example, "大-单"
                    // gives "大,单".
                    str = pNumberList.FirstOrDefault();
                    str = str.Replace("-", ",");
                }
                else if (playName.Contains("定位胆"))
                {
                    // The fourth character of the play name, looked up in PositionIndexMap, picks
                    // one of five slots. Only that slot holds the numbers, so slot 2 with numbers
                    // X gives ",,X,,".
                    var num = AppState.PositionIndexMap[playName[3].ToString()];
                    var strList = new List<string>();
                    for (var index = 0; index < 5; ++index)
                    {
                        var str2 = "*";
                        if (index == num)
                            str2 = AppHelper.ConcatStrings(pNumberList);
                        strList.Add(str2);
                    }

                    str = AppHelper.JoinStrings(strList, ",");
                    str = str.Replace("*", "");
                }
                else
                {
                    // Fallback: dragon-tiger plays are comma-joined. Group plays are concatenated
                    // when the name contains 复式 and comma-joined otherwise. Everything else is
                    // comma-joined.
                    str = AppHelper.IsDragonTigerPlay(playName) ? AppHelper.JoinStrings(pNumberList, ",")
                        : AppHelper.IsGroupPlay(playName) ? playName.Contains("复式") ? AppHelper.ConcatStrings(pNumberList) : AppHelper.JoinStrings(pNumberList, ",") :
                        AppHelper.JoinStrings(pNumberList, ",");
                }
            }
            else if (AppState.ConfigurationState.Lottery.Group == ConfigurationStatus.LotteryGroup.GP11X5)
            {
                // Single-entry plays use commas, multi-position plays use spaces, and any other
                // GP11X5 play stays empty.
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
                {
                    str = AppHelper.JoinStrings(pNumberList, ",");
                }
                else
                {
                    var index1 = -1;
                    // Slot index: names with 冠军 map to 0, names with 亚军 map to 1, and any other
                    // name uses the rank parsed from its text minus one.
                    index1 = !playName.Contains("冠军") ? playName.Contains("亚军") ? 1 : AppHelper.ParseRankFromText(playName) - 1 : 0;
                    var strList = new List<string>();
                    // 猜冠军猜冠军 uses one slot, so its result has no commas; other plays use ten
                    // slots. Rank 3 with ["01","05"] gives ",,01 05,,,,,,,".
                    var num = playName == "猜冠军猜冠军" ? 1 : 10;
                    for (var index2 = 0; index2 < num; ++index2)
                    {
                        var str1 = "*";
                        if (index2 == index1)
                            str1 = AppHelper.JoinStrings(pNumberList, " ");
                        strList.Add(str1);
                    }

                    str = AppHelper.JoinStrings(strList, ",");
                    str = str.Replace("*", "");
                }
            }
            else if (AppState.ConfigurationState.Lottery.Group == ConfigurationStatus.LotteryGroup.PK6)
            {
                // PK6 follows the GPPK10 rules, except that 定位胆定位胆 is formatted like a
                // multi-position play.
                if (AppHelper.IsSingleEntryPlay(playName))
                {
                    str = AppHelper.JoinStrings(pNumberList, ",");
                }
                else if (AppHelper.IsMultiplePlay(playName) || playName.Equals("定位胆定位胆"))
                {
                    str = AppHelper.JoinStrings(pNumberList, ",");
                    str = str.Replace("*", "");
                }
                else
                {
                    var index1 = -1;
                    index1 = !playName.Contains("冠军") ? playName.Contains("亚军") ? 1 : AppHelper.ParseRankFromText(playName) - 1 : 0;
                    var strList = new List<string>();
                    // Six slots instead of ten, so rank 2 with ["3"] gives ",3,,,,".
                    var num = playName == "猜冠军猜冠军" ? 1 : 6;
                    for (var index2 = 0; index2 < num; ++index2)
                    {
                        var str1 = "*";
                        if (index2 == index1)
                            str1 = AppHelper.JoinStrings(pNumberList, " ");
                        strList.Add(str1);
                    }

                    str = AppHelper.JoinStrings(strList, ",");
                    str = str.Replace("*", "");
                }
            }

            return str;
        }

        /// <summary>
        /// Converts zero-based positions to a 1-based list, so [0,2,4] gives "1,3,5". Null input
        /// gives an empty string.
        /// </summary>
        public override string GetRXWZString(List<int> pRXWZ)
        {
            var str = "";
            if (pRXWZ != null)
            {
                var intList = new List<int>();
                for (var index = 0; index < pRXWZ.Count; ++index)
                    intList.Add(pRXWZ[index] + 1);
                str = AppHelper.JoinInts(intList, ",");
            }

            return str;
        }

        /// <summary>
        /// Maps a play name to the platform's play-method ID through per-group tables. SSC and
        /// GP11X5 need an exact name match, apart from the SSC 定位胆 and 龙虎 fallbacks. A name with no
        /// match gives an empty string, and every UpDown play gets "1".
        /// </summary>
        public override string GetPlayMethodID(ConfigurationStatus.LotteryType pType, string playName)
        {
            var str = "";
            if (AppState.ConfigurationState.Lottery.Group == ConfigurationStatus.LotteryGroup.SSC)
                switch (playName)
                {
                    case "前三直选单式":
                        str = "6";
                        break;
                    case "前三直选复式":
                        str = "5";
                        break;
                    case "前三组三复式":
                        str = "54";
                        break;
                    case "前三组三单式":
                        str = "55";
                        break;
                    case "前三组六复式":
                        str = "56";
                        break;
                    case "前三组六单式":
                        str = "57";
                        break;
                    case "前三混合组选":
                        str = "66";
                        break;
                    case "后三直选单式":
                        str = "10";
                        break;
                    case "后三直选复式":
                        str = "9";
                        break;
                    case "后三组三复式":
                        str = "62";
                        break;
                    case "后三组三单式":
                        str = "63";
                        break;
                    case "后三组六复式":
                        str = "64";
                        break;
                    case "后三组六单式":
                        str = "65";
                        break;
                    case "后三混合组选":
                        str = "68";
                        break;
                    case "中三直选单式":
                        str = "8";
                        break;
                    case "中三直选复式":
                        str = "7";
                        break;
                    case "中三组三复式":
                        str = "58";
                        break;
                    case "中三组三单式":
                        str = "59";
                        break;
                    case "中三组六复式":
                        str = "60";
                        break;
                    case "中三组六单式":
                        str = "61";
                        break;
                    case "中三混合组选":
                        str = "67";
                        break;
                    case "前二直选单式":
                        str = "12";
                        break;
                    case "前二直选复式":
                        str = "11";
                        break;
                    case "前二组选单式":
                        str = "51";
                        break;
                    case "前二组选复式":
                        str = "50";
                        break;
                    case "后二直选单式":
                        str = "14";
                        break;
                    case "后二直选复式":
                        str = "13";
                        break;
                    case "后二组选单式":
                        str = "53";
                        break;
                    case "后二组选复式":
                        str = "52";
                        break;
                    case "后四直选单式":
                        str = "4";
                        break;
                    case "后四直选复式":
                        str = "3";
                        break;
                    case "后四组选24":
                        str = "46";
                        break;
                    case "五星直选单式":
                        str = "2";
                        break;
                    case "五星直选复式":
                        str = "1";
                        break;
                    case "五星组选120":
                        str = "40";
                        break;
                    case "任三直选单式":
                        str = "18";
                        break;
                    case "任三直选复式":
                        str = "17";
                        break;
                    case "任三组三单式":
                        str = "125";
                        break;
                    case "任三组三复式":
                        str = "124";
                        break;
                    case "任三组六单式":
                        str = "127";
                        break;
                    case "任三组六复式":
                        str = "126";
                        break;
                    case "任三混合组选":
                        str = "128";
                        break;
                    case "任二直选单式":
                        str = "20";
                        break;
                    case "任二直选复式":
                        str = "19";
                        break;
                    case "任二组选单式":
                        str = "132";
                        break;
                    case "任二组选复式":
                        str = "131";
                        break;
                    case "任四直选单式":
                        str = "16";
                        break;
                    case "任四直选复式":
                        str = "15";
                        break;
                    case "不定位前四一码":
                        str = "104";
                        break;
                    case "不定位前四二码":
                        str = "105";
                        break;
                    case "不定位后四一码":
                        str = "106";
                        break;
                    case "不定位后四二码":
                        str = "107";
                        break;
                    case "不定位前三一码":
                        str = "108";
                        break;
                    case "不定位前三二码":
                        str = "109";
                        break;
                    case "不定位中三一码":
                        str = "147";
                        break;
                    case "不定位中三二码":
                        str = "148";
                        break;
                    case "不定位后三一码":
                        str = "110";
                        break;
                    case "不定位后三二码":
                        str = "111";
                        break;
                    case "不定位五星一码":
                        str = "101";
                        break;
                    case "不定位五星二码":
                        str = "102";
                        break;
                    case "不定位五星三码":
                        str = "103";
                        break;
                    case "前三组选包胆":
                        str = "80";
                        break;
                    case "中三组选包胆":
                        str = "81";
                        break;
                    case "后三组选包胆":
                        str = "82";
                        break;
                    case "前二组选包胆":
                        str = "83";
                        break;
                    case "后二组选包胆":
                        str = "84";
                        break;
                    case "任二直选和值":
                        str = "133";
                        break;
                    case "任三直选和值":
                        str = "129";
                        break;
                    case "任二组选和值":
                        str = "134";
                        break;
                    case "任三组选和值":
                        str = "130";
                        break;
                    case "趣味一帆风顺":
                        str = "116";
                        break;
                    case "趣味好事成双":
                        str = "117";
                        break;
                    case "大小单双前二大小单双":
                        str = "114";
                        break;
                    case "大小单双后二大小单双":
                        str = "115";
                        break;
                    case "前四直选单式":
                        str = "269";
                        break;
                    case "前四直选复式":
                        str = "268";
                        break;
                    case "前四组选24":
                        str = "372";
                        break;
                    default:
                        // Any SSC name containing 定位胆 that is not listed above shares one ID.
                        if (playName.Contains("定位胆"))
                        {
                            str = "21";
                        }
                        else if (playName.Contains("龙虎"))
                        {
                            // VR lotteries use their own 龙虎 table, which has no 新龙虎 entries, so
                            // those names give an empty ID for VR.
                            if (CheckLotteryIsVR(pType))
                                switch (playName)
                                {
                                    case "龙虎万千":
                                        str = "184";
                                        break;
                                    case "龙虎万百":
                                        str = "185";
                                        break;
                                    case "龙虎万十":
                                        str = "186";
                                        break;
                                    case "龙虎万个":
                                        str = "187";
                                        break;
                                    case "龙虎千百":
                                        str = "188";
                                        break;
                                    case "龙虎千十":
                                        str = "189";
                                        break;
                                    case "龙虎千个":
                                        str = "190";
                                        break;
                                    case "龙虎百十":
                                        str = "191";
                                        break;
                                    case "龙虎百个":
                                        str = "192";
                                        break;
                                    case "龙虎十个":
                                        str = "193";
                                        break;
                                }
                            else
                                switch (playName)
                                {
                                    case "龙虎万千":
                                        str = "149";
                                        break;
                                    case "龙虎万百":
                                        str = "150";
                                        break;
                                    case "龙虎万十":
                                        str = "151";
                                        break;
                                    case "龙虎万个":
                                        str = "152";
                                        break;
                                    case "龙虎千百":
                                        str = "153";
                                        break;
                                    case "龙虎千十":
                                        str = "154";
                                        break;
                                    case "龙虎千个":
                                        str = "155";
                                        break;
                                    case "龙虎百十":
                                        str = "156";
                                        break;
                                    case "龙虎百个":
                                        str = "157";
                                        break;
                                    case "龙虎十个":
                                        str = "158";
                                        break;
                                    case "新龙虎万千":
                                        str = "306";
                                        break;
                                    case "新龙虎万百":
                                        str = "307";
                                        break;
                                    case "新龙虎万十":
                                        str = "308";
                                        break;
                                    case "新龙虎万个":
                                        str = "309";
                                        break;
                                    case "新龙虎千百":
                                        str = "310";
                                        break;
                                    case "新龙虎千十":
                                        str = "311";
                                        break;
                                    case "新龙虎千个":
                                        str = "312";
                                        break;
                                    case "新龙虎百十":
                                        str = "313";
                                        break;
                                    case "新龙虎百个":
                                        str = "314";
                                        break;
                                    case "新龙虎十个":
                                        str = "315";
                                        break;
                                }
                        }

                        break;
                }
            else if (AppState.ConfigurationState.Lottery.Group == ConfigurationStatus.LotteryGroup.GP11X5)
                switch (playName)
                {
                    case "前三直选单式":
                        str = "1002";
                        break;
                    case "前二直选单式":
                        str = "1008";
                        break;
                    case "任选复式二中二":
                        str = "1039";
                        break;
                    case "任选单式二中二":
                        str = "1040";
                        break;
                    case "任选复式三中三":
                        str = "1041";
                        break;
                    case "任选单式三中三":
                        str = "1042";
                        break;
                    case "任选复式四中四":
                        str = "1043";
                        break;
                    case "任选单式四中四":
                        str = "1044";
                        break;
                    case "任选复式五中五":
                        str = "1045";
                        break;
                    case "任选单式五中五":
                        str = "1046";
                        break;
                    case "任选复式一中一":
                        str = "1037";
                        break;
                    case "任选单式一中一":
                        str = "1038";
                        break;
                }
            else if (AppState.ConfigurationState.Lottery.Group == ConfigurationStatus.LotteryGroup.GPPK10)
            {
                switch (playName)
                {
                    case "猜冠军猜冠军":
                        str = "3005";
                        break;
                    case "猜前三单式":
                        str = "3002";
                        break;
                    case "猜前三复式":
                        str = "3001";
                        break;
                    case "猜前三和值":
                        str = "3028";
                        break;
                    case "猜前二单式":
                        str = "3004";
                        break;
                    case "猜前二复式":
                        str = "3003";
                        break;
                    case "猜前二和值":
                        str = "3023";
                        break;
                    case "猜前四单式":
                        str = "3010";
                        break;
                    case "猜前四复式":
                        str = "3009";
                        break;
                    case "猜前五单式":
                        str = "3012";
                        break;
                    case "猜前五复式":
                        str = "3011";
                        break;
                }

                // Checked after the switch, so any GPPK10 name containing 定位胆 gets this ID, even a
                // name the switch matched.
                if (playName.Contains("定位胆"))
                    str = "3007";
            }
            else if (AppState.ConfigurationState.Lottery.Group == ConfigurationStatus.LotteryGroup.UpDown) str = "1";
            else if (AppState.ConfigurationState.Lottery.Group == ConfigurationStatus.LotteryGroup.PK6)
            {
                // PK6 matches on substrings. A 单式 variant returns its own ID at once; otherwise
                // the 复式 ID is kept.
                if (playName.Contains("定位胆"))
                    str = "15009";
                else if (playName.Contains("猜冠亚"))
                {
                    if (playName.Contains("单式"))
                        return "15002";
                    str = "15001";
                }
                else if (playName.Contains("猜前三"))
                {
                    if (playName.Contains("单式"))
                        return "15004";
                    str = "15003";
                }
                else if (playName.Contains("猜前四"))
                {
                    if (playName.Contains("单式"))
                        return "15006";
                    str = "15005";
                }
                else if (playName.Contains("猜前五"))
                {
                    if (playName.Contains("单式"))
                        return "15008";
                    str = "15007";
                }
            }

            return str;
        }

        /// <summary>
        /// Looks up the platform's lottery ID by the enum name in the account's
        /// LotteryPlatformMapping. When the entry is missing, TryGetValue resets the out value, so
        /// the result is null rather than the initial empty string.
        /// </summary>
        public override string GetBetsLotteryID(ConfigurationStatus.LotteryType pType)
        {
            string str5 = string.Empty;
            AppState.AccountData.Configuration.LotteryPlatformMapping.TryGetValue(pType.ToString(), out str5);
            return str5;
        }

        /// <summary>
        /// Only four lottery types have an external game code; every other type gets an empty
        /// string.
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
            }

            return "";
        }
    }
}
