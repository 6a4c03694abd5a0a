/*
 * Connects the planning engine to one betting site's web API, to a VR host reached through it, and
 * to CG games for the UpDown group. Login runs LoginWeb1 and then InputWeb. InputWeb stores a
 * bearer token and its refresh token, and DoRefreshToken renews the access token once ExpireTime
 * has passed. VR lotteries also need VRWebLoginMain, which copies the main site's cookies to the
 * VR host and captures a form token. GetPrize reads the site's award table and caches per-play
 * prizes in PrizeStorage. BetsMain turns plans into one JSON bet using GetPlayMethodID,
 * GetNumberList1, GetRXWZString and GetBetsLotteryID, while UpDown lotteries are handed to
 * CgHelper for prize, login follow-up and betting.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using static IntelligentPlanning.ConfigurationStatus;
using System.IO;
using System.Net;
using Games;
using WebLog;
using Newtonsoft.Json;

namespace IntelligentPlanning
{
    /// <summary>
    /// Platform adapter whose overrides supply URLs, response checks, id tables and the login,
    /// refresh and betting flows. Most branches test the lottery group held in
    /// AppState.ConfigurationState rather than the pType argument, so the global selection must
    /// match the type being processed.
    /// </summary>
    public class GDYL : PTBase
    {
        // BetsMain sends the plans it is given in one request, so 合并投注 is offered.
        public GDYL()
        {
            IsCombinaBets = true;
            // Turned on here. The UpDown-group branches in GetPrize, InputWeb and BetsMain handle
            // that group entirely through CgHelper.
            IsCgUpDown = true;
        }

        /// <summary>
        /// Taken from the password login response. DoRefreshToken sends it but only replaces the
        /// access token, so this value stays the one issued at login.
        /// </summary>
        public string RefreshToken { get; set; }
        /// <summary>
        /// DoRefreshToken does nothing before this local time. It is set 2599 seconds (about 43
        /// minutes) after each successful login or refresh. Before any login it is
        /// default(DateTime), so the first refresh call goes ahead.
        /// </summary>
        public DateTime ExpireTime { get; set; }
        public string HTLotteryLine1 = "";
        public string HTLotteryLine2 = "";

        /// <summary>
        /// Returns the prize text for a play. UpDown lotteries are answered by CgHelper. Otherwise
        /// a cached value under the PTID_type_play key wins; if there is none, the full award table
        /// is fetched, a category is chosen, Rebate and a formula Prize are set, and a
        /// play-specific backend award is preferred. Only backend-award results are cached. Every
        /// other path, including any exception, ends at base.GetPrize.
        /// </summary>
        public override string GetPrize(ConfigurationStatus.LotteryType pType, string playName)
        {
            if (AppState.ConfigurationState.Lottery.Group == LotteryGroup.UpDown)
            {
                // Prize is stored on the instance as well as returned, because BetsMain passes
                // this field to CgHelper.Bet for the UpDown group.
                Prize = CgHelper.GetCgPrize(GetBetsLotteryID(pType));
                return Prize;
            }

            // Example: PTID 7, type CQSSC and play 前三直选复式 give "7_CQSSC_前三直选复式". Different
            // accounts, lotteries and plays therefore never share a cached prize.
            string prizeKey = string.Format(@"{0}_{1}_{2}", AppState.AccountData.PTID, pType, playName);
            try
            {
                string prizeText;
                if (AppState.ConfigurationState.Lottery.Group != LotteryGroup.UpDown)
                {
                    //如果该奖金已经存在 则直接返回
                    if (PrizeStorage.TryGetValue(prizeKey, out prizeText))
                    {
                        return prizeText;
                    }
                }

                //调用网站接口 获取奖金
                var queryLine = string.Format(@"{0}/AwardDetail/GetAllAwardData", GetLine());
                var referer = GetIndexLine();
                var responseText = "";
                var postData = "";
                // The POST has an empty body. The reply is the whole award table, so one request
                // covers every category and play method.
                HttpHelper.GetResponse(ref responseText, queryLine, "POST", postData, referer);
                if (responseText != string.Empty)
                {
                    var firstOrDefault = JsonConvert.DeserializeObject<AllAward>(responseText);
                    var categoryId = 0;
                    // The 币安 name check takes precedence over the group mapping. A group outside
                    // the four listed leaves categoryId at 0, and when no detail carries the
                    // chosen id, tlAwardDetail stays null.
                    if (AppState.ConfigurationState.Lottery.Name.Contains("币安"))
                    {
                        categoryId = 85;
                    }
                    else
                    {
                        switch (AppState.ConfigurationState.Lottery.Group)
                        {
                            case LotteryGroup.SSC:
                                categoryId = 1;
                                break;
                            case LotteryGroup.GP11X5:
                                categoryId = 2;
                                break;
                            case LotteryGroup.GP3D:
                                categoryId = 4;
                                break;
                            case LotteryGroup.GPPK10:
                                categoryId = 5;
                                break;
                        }
                    }
                    // firstOrDefault holds the whole deserialized reply, not a single item. The
                    // category detail is picked from its lotteryAwardDetail list by CategoryID.
                    var tlAwardDetail = firstOrDefault.AwardData.lotteryAwardDetail.FirstOrDefault(t => t.CategoryID == categoryId);
                    var dec = new decimal(0);
                    var basePrize = 0;
                    if (tlAwardDetail != null)
                    {
                        // Rebate is set before the backend lookup, so it keeps the category's
                        // return point even when the method later falls back to the base prize.
                        Rebate = tlAwardDetail.ReturnPoint.ToString();
                        // Worked example: ReturnPoint 8.5, PrizeDiscount 0.5 and CategoryFloorOdds
                        // 1800 give dec 8 and Prize 1800 + 8 × 2 × 10 = 1960.
                        dec = (tlAwardDetail.ReturnPoint - tlAwardDetail.PrizeDiscount); //退水
                        basePrize = tlAwardDetail.CategoryFloorOdds; //基础赔率
                        Prize = (basePrize + dec * 2.0m * 10.0m).ToString();
                    }
                    //------------------------后台设置的赔率-----------------------
                    try
                    {
                        // The play's method id keys the category's BetTypes dictionary. If
                        // tlAwardDetail is null or anything here throws, the empty catch below
                        // lets control reach the base fallback at the end.
                        var playMethodId = GetPlayMethodID(pType, playName);
                        BetType betType;
                        if (tlAwardDetail.BetTypes.TryGetValue(playMethodId, out betType))
                        {
                            // A single award leaves no choice, so its prize is used as is and
                            // cached. Later calls with the same key return it from PrizeStorage
                            // without a request.
                            if (betType.Awards.Count == 1)
                            {
                                Prize = betType.Awards.FirstOrDefault().Value.Prize.ToString();
                                PrizeStorage.Add(prizeKey, Prize);
                                return Prize;
                            }

                            string mixPrize;
                            // Multi-award bet types are resolved only when the play name contains
                            // one of the group's mix-play markers from AppInfo. GetMixPrize then
                            // builds a colon-separated prize list.
                            if (AppInfo.GetMixPrizeMethodList(AppState.ConfigurationState.Lottery.Group).Exists(t => playName.Contains(t)))
                            {
                                if (GetMixPrize(pType, playName, betType.Awards, out mixPrize))
                                {
                                    PrizeStorage.Add(prizeKey, mixPrize);
                                    return mixPrize;
                                }
                            }

                        }
                    }
                    catch
                    {
                    }
                }
            }
            catch
            {
                // Reached on any exception in the fetch or parse, so a failure yields the base
                // prize instead of propagating.
                return base.GetPrize(pType, playName);
            }
            // Also reached when no backend bet type matched or a multi-award play was not handled.
            // These results are not cached, so the award table is fetched again on the next call.
            return base.GetPrize(pType, playName);
        }

        /// <summary>
        /// Builds a colon-joined prize string from a multi-award bet type, and only for SSC
        /// lotteries. It returns false for every other group or play, so GetPrize falls back to the
        /// base prize.
        /// </summary>
        private bool GetMixPrize(ConfigurationStatus.LotteryType pType, string playName, Dictionary<string, NewGdAward> prize, out string mixPrize)
        {
            mixPrize = string.Empty;
            if (AppState.ConfigurationState.Lottery.Group == LotteryGroup.SSC)
            {
                // The 新 check keeps the 新龙虎 plays out of this three-part split.
                if (playName.Contains(@"龙虎") && !playName.Contains(@"新"))
                {
                    // Each award is halved. For example, 龙 4.4, 虎 4.4 and 和 18 yield "2.2:2.2:9".
                    // If no award name contains the marker, FirstOrDefault gives null, and the
                    // exception from the .Prize access ends in GetPrize's inner catch.
                    decimal zhPrize = prize.Values.FirstOrDefault(t => t.Name.Contains(@"龙")).Prize / 2;
                    decimal zmPrize = prize.Values.FirstOrDefault(t => t.Name.Contains(@"虎")).Prize / 2;
                    decimal hzPrize = prize.Values.FirstOrDefault(t => t.Name.Contains(@"和")).Prize / 2;
                    mixPrize = string.Format(@"{0}:{1}:{2}", zhPrize, zmPrize, hzPrize);
                    return true;
                }
                else
                {
                    // Two-part case, 组三 first and 组六 second, each halved. For example, 346 and 173
                    // give "173:86.5".
                    if (playName.Contains(@"混合组选") || playName.Contains(@"三组选包胆"))
                    {
                        decimal zhPrize = prize.Values.FirstOrDefault(t => t.Name.Contains(@"组三")).Prize / 2;
                        decimal zmPrize = prize.Values.FirstOrDefault(t => t.Name.Contains(@"组六")).Prize / 2;
                        mixPrize = string.Format(@"{0}:{1}", zhPrize, zmPrize);
                        return true;
                    }
                }
            }
            return false;
        }

        public override string GetLoginLine()
        {
            // Every site URL builds on GetLine(). This login page is also the referer for the
            // token request and the CreateOrLogin call in InputWeb.
            var url = GetLine() + @"/Account/Login";
            return url;
        }

        public override string GetIndexLine()
        {
            var url = GetLine() + @"/";
            return url;
        }

        public override string GetIndexCode(ConfigurationStatus.LotteryType pType)
        {
            // VR lotteries use the VR host's lottery page instead of GameInfo.
            var url = GetLine() + @"/Bet/GameInfo";
            if (CheckLotteryIsVR(pType))
            {
                url = GetLotteryLine(pType);
            }
            return url;
        }

        public override string GetAccountsMemLine(ConfigurationStatus.LotteryType pType)
        {
            var url = GetLine() + @"/Home/GetWalletAmount";
            return url;
        }

        public override string GetBetsLine(ConfigurationStatus.LotteryType pType)
        {
            // Both hosts use the same Bet/Confirm path; only the base URL differs for VR
            // lotteries.
            string url = string.Format("{0}/Bet/Confirm", GetLine());
            if (CheckLotteryIsVR(pType))
            {
                url = string.Format("{0}/Bet/Confirm", GetVrBetLine());
            }
            return url;
        }

        public override string GetLotteryLine(ConfigurationStatus.LotteryType pType, bool pAll = false)
        {
            // Example: a bets id of "19" gives "<line>/Bet/Index/19". The id comes from
            // GetBetsLotteryID, so a platform mapping override changes this URL as well.
            string url = string.Format("{0}/Bet/Index/{1}", GetLine(), GetBetsLotteryID(pType));

            if (CheckLotteryIsVR(pType))
            {
                url = string.Format("{0}/Bet/Index/{1}", GetVrBetLine(), GetBetsLotteryID(pType));
            }
            return url;
        }

        public override string GetQuitPTLine()
        {
            return GetLine() + @"/Account/LogOff";
        }

        public override string GetVrBetLine()
        {
            // The host comes from the GdylVrUrl app setting, with the built-in default used when
            // the key is absent.
            return System.Configuration.ConfigurationManager.AppSettings["GdylVrUrl"] ?? @"https://gamehost.example";
        }

        /// <summary>
        /// Logs off by posting Token as the form's anti-forgery field. In this class Token is
        /// filled by ValidateVRLogin.
        /// </summary>
        public override void QuitPT()
        {
            var url = GetQuitPTLine();
            var referer = GetIndexLine();
            var responseText = "";
            string code = string.Format("__RequestVerificationToken={0}", Token);
            HttpHelper.GetResponse(ref responseText, url, "POST", code, referer);
        }

        public override bool CheckReturn(string pResponseText, bool pIsChange)
        {
            // Success is either a body containing the zero error code or the exact plain text
            // 投注成功.
            if (pResponseText.Contains("\"ErrorMessageCode\":0"))
                return true;
            return (pResponseText == "投注成功");
        }

        public override string GetReturn(string pResponseText)
        {
            return pResponseText;
        }

        /// <summary>
        /// A hint that mentions 登录 is treated as a lost session. BetsMain uses this to set
        /// PrizeService.IsConnectBreak.
        /// </summary>
        public override bool CheckBreakConnect(string pHint)
        {
            return (pHint.Contains("登录"));
        }

        public override string ParseBetResponse(string pResponseText)
        {
            if (pResponseText.Contains("{") && AppState.ConfigurationState.Lottery.Group == LotteryGroup.UpDown)
            {
                var message = AppHelper.ExtractBetween(pResponseText, "\"message\":\"", "\"", 0);
                return AppHelper.UnescapeUnicode(message);
            }
            if (CheckReturn(pResponseText, false))
                return "投注成功";
            return AppHelper.ExtractBetween(pResponseText, "\"ErrorMessage\":\"", "\"", 0);
        }

        public override string GetPTLotteryName(ConfigurationStatus.LotteryType pType)
        {
            return AppHelper.GetLotteryId(pType);
        }

        /// <summary>
        /// The wallet endpoint's body is parsed as a bare number. Any request or parse failure is
        /// swallowed, and BankBalance keeps its previous value.
        /// </summary>
        public override void GetAccountsMem(ConfigurationStatus.LotteryType pType, ConfigurationStatus.SCAccountData pInfo)
        {
            try
            {
                var url = GetAccountsMemLine(pType);
                var referer = GetIndexLine();
                var responseText = "";
                var postData = "";
                HttpHelper.GetResponse(ref responseText, url, "POST", postData, referer);
                var balance = responseText;
                AppState.AccountData.BankBalance = Convert.ToDouble(balance);
            }
            catch { }
        }

        /// <summary>
        /// Chooses the key mixed into the login authCode; URLs containing "staging1" use the test
        /// key. The method is virtual, so a derived platform can supply its own key.
        /// </summary>
        public virtual string GetKey(string pUrl)
        {
            string key = @"YOUR_AUTH_KEY";
            if (pUrl.Contains("staging1"))
                key = @"YOUR_TEST_AUTH_KEY";
            return key;
        }

        /// <summary>
        /// Two steps in fixed order: LoginWeb1 collects cookies, then InputWeb exchanges the
        /// credentials for a token. IsLoginVR is cleared after a fresh login, so VRWebLoginMain
        /// repeats the VR handshake for the next VR lottery.
        /// </summary>
        public override bool WebLoginMain(string pID, string pW, ref string pHint)
        {
            var bRet = LoginWeb1();
            if (!bRet) return false;
            bRet = InputWeb(pID, pW, ref pHint);
            if (!bRet) return false;
            IsLoginVR = false;
            return true;
        }
        public bool LoginWeb1()
        {
            var code = "";
            var refererLine = GetLine() + "/auth?url=%2F";
            var responseText = "";
            // The page body is ignored; the GET is there only to collect cookies. ConvertCookie
            // then carries them from this URL to the host line. The method always reports success.
            HttpHelper.GetResponse6(ref responseText, refererLine, "GET", string.Empty, code);
            HttpHelper.ConvertCookie(refererLine, GetHostLine());
            return true;
        }
        public bool InputWeb(string pID, string pW, ref string pHint)
        {
            bool bRet = false;
            try
            {
                var refererLine = GetLoginLine();
                var queryLine = GetLine() + @"/Token";
                var responseText = "";

                var key = GetKey(queryLine);
                // authCode example: user "Abc", password "pw" and key K give the MD5 hex of
                // "abcpw" followed by K. The same lowercased name is sent as username, so the hash
                // input matches the submitted fields.
                var rId = AppHelper.ComputeMd5Hex(pID.ToLower() + pW + key);
                var code = string.Format(@"username={0}&Password={1}&authCode={2}&grant_type=password", pID.ToLower(), pW, rId);
                HttpHelper.GetResponse(ref responseText, queryLine, "POST", code, refererLine, 10000, "UTF-8", true, true, pID);

                // The reply is tested by substring only, not parsed. Success means an access_token
                // field is present.
                bRet = responseText.Contains(@"""access_token"":""");
                if (!bRet)
                {
                    // Only these three error codes produce a hint. Other failures return false and
                    // leave pHint unchanged.
                    if (responseText.Contains(@"forbidden_client") || responseText.Contains(@"invalid_password") || responseText.Contains(@"invalid_data"))
                        pHint = "帐号密码输入错误";
                }
                else
                {
                    // The bearer header name and value are stored on HttpHelper, not on this
                    // instance.
                    HttpHelper.BetsTokenKey = @"Authorization";
                    HttpHelper.BetsTokenValue = string.Format(@"Bearer {0}", AppHelper.ExtractBetween(responseText, @"""access_token"":""", "\"", 0));
                    ExpireTime = DateTime.Now.AddSeconds(2599);
                    RefreshToken = AppHelper.ExtractBetween(responseText, @"""refresh_token"":""", "\"", 0);

                    if (AppState.ConfigurationState.Lottery.Group == LotteryGroup.UpDown)
                    {
                        // For UpDown lotteries the site creates or logs into the external CG
                        // account for the mapped game code, and result.url is handed to CgHelper.
                        // GetCgGameId sends an empty code for unmapped types.
                        string code1 = "gameCode=" + GetCgGameId(AppState.ConfigurationState.Lottery.Type) + "&gameType=59";
                        responseText = string.Empty;
                        HttpHelper.GetResponse(ref responseText, GetLine() + "/ExternalGame/CreateOrLogin", "POST", code1, refererLine);
                        var result = JsonConvert.DeserializeObject<CgLoginResponse>(responseText);
                        if (result.state)
                        {
                            CgHelper.DoCgLogin(result.url, false);
                        }
                        else
                        {
                            bRet = false;
                            pHint = "CG游戏登入失败，请确认";
                        }
                    }
                }
            }
            catch (Exception)
            {
                // Any exception fails the login without a hint, including a CreateOrLogin reply
                // that does not deserialize.
                bRet = false;
            }
            return bRet;
        }

        /// <summary>
        /// Cheap to call often: it returns at once while the token is valid. After expiry it posts
        /// the refresh token to /Token on a new HttpWebRequest outside HttpHelper. On success it
        /// swaps in the new access token and resets ExpireTime. Failures are silent and leave
        /// ExpireTime unchanged, so the next call tries again.
        /// </summary>
        public override void DoRefreshToken()
        {
            if (DateTime.Now < ExpireTime)
                return;
            try
            {
                var queryLine = GetLine() + @"/Token";
                HttpWebRequest webRequest = (HttpWebRequest)WebRequest.Create(queryLine);
                var postData = "refresh_token=" + RefreshToken + @"&grant_type=refresh_token";
                webRequest.Method = "POST";
                byte[] buffer = Encoding.UTF8.GetBytes(postData);
                // ContentLength must be set before GetRequestStream. It is the UTF-8 byte count,
                // which can exceed the character count.
                webRequest.ContentLength = buffer.Length;
                webRequest.ContentType = "application/x-www-form-urlencoded; charset=UTF-8";
                Stream postDataStream = webRequest.GetRequestStream();
                postDataStream.Write(buffer, 0, buffer.Length);
                postDataStream.Close();
                string pageContent = string.Empty;
                using (HttpWebResponse webResponse = (HttpWebResponse)webRequest.GetResponse())
                using (Stream responseStream = webResponse.GetResponseStream())
                {
                    StreamReader streamReader = new StreamReader(responseStream, Encoding.UTF8);
                    pageContent = streamReader.ReadToEnd();
                }
                // The response has already been read inside the using block, so Abort only
                // releases the request.
                webRequest.Abort();

                // The refresh token itself is not replaced here, so later refreshes keep sending
                // the one issued at login.
                if (pageContent.Contains(@"""access_token"":"""))
                {
                    HttpHelper.BetsTokenKey = @"Authorization";
                    HttpHelper.BetsTokenValue = string.Format(@"Bearer {0}", AppHelper.ExtractBetween(pageContent, @"""access_token"":""", "\"", 0));
                    ExpireTime = DateTime.Now.AddSeconds(2599);
                }
            }
            catch (Exception)
            {
                return;
            }

        }

        #region VR

        /// <summary>
        /// Runs the VR handshake once per login for VR lotteries. Non-VR lotteries and an existing
        /// VR session return true immediately. The order matters: the data value is fetched first,
        /// the main site's cookies are copied to the VR host, and only then is the VR validation
        /// page requested.
        /// </summary>
        public override bool VRWebLoginMain(ConfigurationStatus.LotteryType pType)
        {
            if (CheckLotteryIsVR(pType) && !IsLoginVR)
            {
                var vrData = "";
                if (!TryFetchVRData(pType, ref vrData)) return false;

                var cookiesStr = HttpHelper.GetHttpHelperCookieString(GetUrlLine());
                HttpHelper.SaveCookies(cookiesStr, GetVRHostLine());

                if (!ValidateVRLogin(pType, vrData)) return false;
                IsLoginVR = true;
            }
            return true;
        }
        /// <summary>
        /// The VR entry page embeds a data= parameter. The text up to the next double quote is
        /// returned through pVRData, which is left untouched when the marker is absent.
        /// </summary>
        public bool TryFetchVRData(ConfigurationStatus.LotteryType pType, ref string pVRData)
        {
            var refererLine = GetIndexLine();
            var url = string.Format(@"{0}/Home/VR?id={1}", GetLine(), GetBetsLotteryID(pType));
            var responseText = "";
            HttpHelper.GetResponse(ref responseText, url, "GET", string.Empty, refererLine, AppState.IoTimeout);

            bool bRet = responseText.Contains(@"data=");
            if (bRet) pVRData = AppHelper.ExtractBetween(responseText, @"data=", @"""", 0);
            return bRet;
        }
        /// <summary>
        /// Success is judged by either of two title markers in the VR page. The anti-forgery value
        /// is then read from the first value="..." at or after __RequestVerificationToken and kept
        /// in Token for later posts such as QuitPT.
        /// </summary>
        public bool ValidateVRLogin(ConfigurationStatus.LotteryType pType, string pVRData)
        {
            var refererLine = "";
            var url = string.Format(@"{0}/Account/LoginValidate?version=1.0&id=GD&data={1}", GetVrBetLine(), pVRData);
            var responseText = "";
            HttpHelper.GetResponse(ref responseText, url, "GET", string.Empty, refererLine, AppState.IoTimeout);

            bool bRet = responseText.Contains("竞速娱乐 VR") || responseText.Contains("<title> VR");
            if (bRet)
                Token = AppHelper.ExtractBetween(responseText, @"value=""", "\"", responseText.IndexOf("__RequestVerificationToken"));
            return bRet;
        }
        #endregion

        /// <summary>
        /// Wraps a single plan in a list so both overloads share one request builder.
        /// </summary>
        public override bool BetsMain(ConfigurationStatus.SCPlan plan, ref string pHint)
        {
            List<ConfigurationStatus.SCPlan> pList = new List<ConfigurationStatus.SCPlan>() { plan };

            return BetsMain(pList, ref pHint);
        }

        /// <summary>
        /// Builds one JSON bet covering every non-empty play of the given plans and posts it to
        /// Bet/Confirm. UpDown lotteries are handed to CgHelper with the cached Prize. The result
        /// is judged by CheckReturn, and a login-related failure flags the connection as broken.
        /// Exceptions are logged and return false.
        /// </summary>
        public override bool BetsMain(List<ConfigurationStatus.SCPlan> planList, ref string pHint)
        {
            if (AppState.ConfigurationState.Lottery.Group == LotteryGroup.UpDown)
            {
                return CgHelper.Bet(GetBetsLotteryID(AppState.ConfigurationState.Lottery.Type), Prize, planList, ref pHint);
            }

            List<object> betsNumberList = new List<object>();
            try
            {
                // The first plan supplies the URLs and the period number sent as SerialNumber. An
                // empty list throws here, is caught below, and returns false.
                var plan = planList[0];
                var queryLine = GetBetsLine(plan.Type);
                var refererLine = GetLotteryLine(plan.Type, true);
                var responseText = "";

                var unitData = string.Empty;

                foreach (var p in planList)
                {
                    // Plans flagged IsMNBets are left out of the request entirely.
                    if (p.IsMNBets)
                        continue;
                    var betsDict = p.Dictionary;
                    foreach (var keyName in betsDict.Keys)
                    {
                        var playDict = betsDict[keyName];
                        foreach (var playName in playDict.Keys)
                        {
                            //【跳过不投】
                            if (p.IsAllEmptyPlan(playName, true))
                                continue;

                            var numberList = p.GetPTNumberList(playDict[playName]);
                            // BetTypeCode and Number use the plan's Play, while the empty check
                            // and Multiple use the dictionary's playName. Multiple is converted
                            // with Convert.ToInt32.
                            var b = new
                            {
                                BetTypeCode = GetPlayMethodID(p.Type, p.Play),
                                BetTypeName = "",
                                Number = GetNumberList1(numberList, p.Play),
                                Position = GetRXWZString(p.RXWZ),
                                Unit = p.Money,
                                Multiple = Convert.ToInt32(p.AutoTimes(playName, true)),
                                ReturnRate = 0,
                                IsCompressed = false,
                                CompressedNumber = ""
                            };
                            betsNumberList.Add(b);
                        }
                    }

                    // Assigned once per non-skipped plan, so the last such plan decides
                    // LotteryGameID.
                    unitData = GetBetsLotteryID(p.Type);
                }
                // When every play was skipped, nothing is posted and the usual success text is
                // reported.
                if (betsNumberList.Count == 0)
                {
                    pHint = @"投注成功";
                    return true;
                }
                // Each call sends a freshly generated Guid alongside the period number and the bet
                // list.
                var data = new
                {
                    LotteryGameID = unitData,
                    SerialNumber = plan.CurrentExpect,
                    Guid = System.Guid.NewGuid().ToString(),
                    StopIfWin = false,
                    Bets = betsNumberList
                };
                // Posted as a JSON body, with the bet URL doubling as the referer.
                HttpHelper.GetResponse1(ref responseText, queryLine, "POST", JsonConvert.SerializeObject(data), queryLine, AppState.IoTimeout, "UTF-8", true, "", true);

                bool bRet = CheckReturn(responseText, true);
                pHint = GetReturn(responseText);
                // Only a failed bet whose text mentions login marks the connection as broken.
                if (!bRet && CheckBreakConnect(responseText))
                    AppState.PrizeService.IsConnectBreak = true;
                return bRet;
            }
            catch (Exception ex)
            {
                // Logs the bets built so far together with the stack trace, which helps trace
                // which play failed to format.
                WebLogAgent.Error(@"投注报错:" + JsonConvert.SerializeObject(betsNumberList) + @" " + ex.StackTrace);
                ErrorLogger.WriteLog(ex.ToString(), "");
                return false;
            }
        }

        /// <summary>
        /// Formats the Number field by lottery group and play name. The first matching branch wins,
        /// so the order of the checks matters. Groups other than SSC, GP11X5 and GPPK10, and GP11X5
        /// plays matching neither test, return an empty string.
        /// </summary>
        public override string GetNumberList1(List<string> pNumberList, string playName, List<int> pRXWZ = null)
        {
            var numberList = "";
            if (AppState.ConfigurationState.Lottery.Group == LotteryGroup.SSC)
            {
                // Joined with no separator, e.g. ["0","1","2","3"] becomes "0123".
                if (playName.Contains("组选24") || playName.Contains("组选120"))
                    numberList = string.Join("", pNumberList.ToArray());
                else if (playName.Contains("一帆风顺") || playName.Contains("好事成双"))
                    numberList = AppHelper.FormatWithOther(pNumberList);
                else if (playName.Contains("二大小单双"))
                {
                    // Only the first entry is used, with '-' turned into ','. For example, "大-单"
                    // becomes "大,单".
                    numberList = pNumberList.FirstOrDefault();
                    numberList = numberList.Replace("-", ",");
                }
                else if (AppHelper.IsMultiplePlay(playName))
                {
                    var numList = new List<string>();
                    for (int i = 0; i < pNumberList.Count; i++)
                    {
                        var num = pNumberList[i];
                        numList.Add(num);
                    }
                    numberList = AppHelper.JoinStrings(numList, ",");
                    numberList = numberList.Replace("*", "");//去掉号码的点号
                }
                else if (playName.Contains("定位胆"))
                {
                    // The play name's fourth character selects the position through
                    // PositionIndexMap. Five slots hold '*' except the chosen one, and removing
                    // '*' afterwards leaves unchosen positions empty between the commas.
                    var pos = AppState.PositionIndexMap[playName[3].ToString()];
                    var nums = new List<string>();
                    for (int i = 0; i < 5; i++)
                    {
                        var num = "*";
                        if (i == pos)
                            num = AppHelper.FormatWithOther(pNumberList);
                        nums.Add(num);
                    }

                    numberList = AppHelper.JoinStrings(nums, ",");
                    numberList = numberList.Replace("*", "");
                }
                else if (AppHelper.IsDragonTigerPlay(playName))
                    numberList = AppHelper.JoinStrings(pNumberList, ",");
                else if (AppHelper.IsUnorderedPlay(playName))
                    numberList = AppHelper.FormatWithOther(pNumberList);
                else if (AppHelper.IsMixedGroupPlay(playName))
                    numberList = AppHelper.JoinStrings(pNumberList, ",");
                else if (AppHelper.IsGroupPlay(playName) && playName.Contains("复式"))
                    numberList = AppHelper.FormatWithOther(pNumberList);
                else numberList = AppHelper.JoinStrings(pNumberList, ",");
            }
            else
                if (AppState.ConfigurationState.Lottery.Group == LotteryGroup.GP11X5)
                {
                    // GP11X5 uses commas for single-entry plays and spaces for multiple plays.
                    if (AppHelper.IsSingleEntryPlay(playName))
                        numberList = AppHelper.JoinStrings(pNumberList, ",");
                    else if (AppHelper.IsMultiplePlay(playName))
                        numberList = AppHelper.JoinStrings(pNumberList, " ");
                }
                else
                    if (AppState.ConfigurationState.Lottery.Group == LotteryGroup.GPPK10)
                    {
                        if (AppHelper.IsSingleEntryPlay(playName))
                            numberList = AppHelper.JoinStrings(pNumberList, ",");
                        else if (AppHelper.IsMultiplePlay(playName))
                        {
                            numberList = AppHelper.JoinStrings(pNumberList, ",");
                            numberList = numberList.Replace("*", "");//去掉号码的点号
                        }
                        else if (AppHelper.IsSumValuePlay(playName))
                            numberList = AppHelper.JoinStrings(pNumberList, ",");
                        else
                        {
                            // Example: 猜冠军猜冠军 contains 冠军, so pos 0 and count 1 give only the
                            // space-joined numbers. A play ranked third gives pos 2 and ten slots,
                            // with only the third filled. If pos matches no slot, every slot ends
                            // empty.
                            var pos = -1;
                            if (playName.Contains("冠军"))
                            {
                                pos = 0;
                            }
                            else if (playName.Contains("亚军"))
                            {
                                pos = 1;
                            }
                            else
                            {
                                // ParseRankFromText's rank minus one makes the index zero-based.
                                pos = AppHelper.ParseRankFromText(playName) - 1;
                            }
                            var nums = new List<string>();
                            //冠军为1个号码  其他都是十个号码
                            var count = playName == "猜冠军猜冠军" ? 1 : 10;
                            for (int i = 0; i < count; i++)
                            {
                                var num = "*";
                                if (i == pos)
                                    num = AppHelper.JoinStrings(pNumberList, " ");
                                nums.Add(num);
                            }
                            numberList = AppHelper.JoinStrings(nums, ",");
                            numberList = numberList.Replace("*", "");
                        }
                    }

            return numberList;

        }

        /// <summary>
        /// Converts zero-based optional positions to the site's one-based list, e.g. [0, 2, 4]
        /// becomes "1,3,5". A null list gives an empty string.
        /// </summary>
        public override string GetRXWZString(List<int> pRXWZ)
        {
            var rxwz = "";
            if (pRXWZ != null)
            {
                var rxData = new List<int>();
                for (int i = 0; i < pRXWZ.Count; i++)
                    rxData.Add(pRXWZ[i] + 1);

                rxwz = AppHelper.JoinInts(rxData, ",");
            }

            return rxwz;
        }

        /// <summary>
        /// Maps a play name to the site's bet type code for the current group. Exact names are
        /// tried first, then SSC falls through to pattern checks. Unknown names give an empty
        /// string, which GetPrize's BetTypes lookup then misses. pType matters only for SSC 龙虎
        /// plays.
        /// </summary>
        public override string GetPlayMethodID(ConfigurationStatus.LotteryType pType, string playName)
        {
            var id = "";
            if (AppState.ConfigurationState.Lottery.Group == LotteryGroup.SSC)
            {
                switch (playName)
                {
                    case "前二组选单式":
                        id = "51";
                        break;
                    case "前二组选复式":
                        id = "50";
                        break;
                    case "后二组选单式":
                        id = "53";
                        break;
                    case "后二组选复式":
                        id = "52";
                        break;
                    case "前四直选单式":
                        id = "269";
                        break;
                    case "前四直选复式":
                        id = "268";
                        break;
                    case "前四组选24":
                        id = "389";
                        break;
                    case "任二组选复式":
                        id = "131";
                        break;
                    case "前三直选单式":
                        id = "6";
                        break;
                    case "前三直选复式":
                        id = "5";
                        break;
                    case "前三组三复式":
                        id = "54";
                        break;
                    case "前三组三单式":
                        id = "55";
                        break;
                    case "前三组六复式":
                        id = "56";
                        break;
                    case "前三组六单式":
                        id = "57";
                        break;
                    case "前三混合组选":
                        id = "66";
                        break;
                    case "后三直选单式":
                        id = "10";
                        break;
                    case "后三直选复式":
                        id = "9";
                        break;
                    case "后三组三复式":
                        id = "62";
                        break;
                    case "后三组三单式":
                        id = "63";
                        break;
                    case "后三组六复式":
                        id = "64";
                        break;
                    case "后三组六单式":
                        id = "65";
                        break;
                    case "后三混合组选":
                        id = "68";
                        break;
                    case "中三直选单式":
                        id = "8";
                        break;
                    case "中三直选复式":
                        id = "7";
                        break;
                    case "中三组三复式":
                        id = "58";
                        break;
                    case "中三组三单式":
                        id = "59";
                        break;
                    case "中三组六复式":
                        id = "60";
                        break;
                    case "中三组六单式":
                        id = "61";
                        break;
                    case "中三混合组选":
                        id = "67";
                        break;
                    case "前二直选单式":
                        id = "12";
                        break;
                    case "前二直选复式":
                        id = "11";
                        break;
                    case "后二直选单式":
                        id = "14";
                        break;
                    case "后二直选复式":
                        id = "13";
                        break;
                    case "后四直选单式":
                        id = "4";
                        break;
                    case "后四直选复式":
                        id = "3";
                        break;
                    case "五星直选单式":
                        id = "2";
                        break;
                    case "五星直选复式":
                        id = "1";
                        break;
                    case "任三直选单式":
                        id = "18";
                        break;
                    case "任三直选复式":
                        id = "17";
                        break;
                    case "任三组三单式":
                        id = "125";
                        break;
                    case "任三组三复式":
                        id = "124";
                        break;
                    case "任三组六单式":
                        id = "127";
                        break;
                    case "任三组六复式":
                        id = "126";
                        break;
                    case "任三混合组选":
                        id = "128";
                        break;
                    case "任二直选单式":
                        id = "20";
                        break;
                    case "任二直选复式":
                        id = "19";
                        break;
                    case "任二直选和值":
                        id = "133";
                        break;
                    case "任四直选单式":
                        id = "16";
                        break;
                    case "任四直选复式":
                        id = "15";
                        break;
                    case "前三组选包胆":
                        id = "80";
                        break;
                    case "中三组选包胆":
                        id = "81";
                        break;
                    case "后三组选包胆":
                        id = "82";
                        break;
                    case "前二组选包胆":
                        id = "83";
                        break;
                    case "后二组选包胆":
                        id = "84";
                        break;
                    case "五星组选120":
                        id = "40";
                        break;
                    case "后四组选24":
                        id = "46";
                        break;
                    case "趣味一帆风顺":
                        id = "116";
                        break;
                    case "趣味好事成双":
                        id = "117";
                        break;
                    case "大小单双前二大小单双":
                        id = "114";
                        break;
                    case "大小单双后二大小单双":
                        id = "115";
                        break;
                    default:
                        // Every 定位胆 variant shares one code, and this check runs before the 龙虎
                        // check.
                        if (playName.Contains("定位胆"))
                        {
                            id = "21";
                            break;
                        }

                        if (playName.Contains("龙虎"))
                        {
                            // VR lotteries have their own dragon-tiger codes and no 新龙虎 entries,
                            // so a 新龙虎 play on a VR lottery gets an empty id.
                            if (CheckLotteryIsVR(pType))
                            {
                                switch (playName)
                                {
                                    case "龙虎万千":
                                        id = "184";
                                        break;
                                    case "龙虎万百":
                                        id = "185";
                                        break;
                                    case "龙虎万十":
                                        id = "186";
                                        break;
                                    case "龙虎万个":
                                        id = "187";
                                        break;
                                    case "龙虎千百":
                                        id = "188";
                                        break;
                                    case "龙虎千十":
                                        id = "189";
                                        break;
                                    case "龙虎千个":
                                        id = "190";
                                        break;
                                    case "龙虎百十":
                                        id = "191";
                                        break;
                                    case "龙虎百个":
                                        id = "192";
                                        break;
                                    case "龙虎十个":
                                        id = "193";
                                        break;
                                }
                            }
                            else
                            {
                                switch (playName)
                                {
                                    case "龙虎万千":
                                        id = "149";
                                        break;
                                    case "龙虎万百":
                                        id = "150";
                                        break;
                                    case "龙虎万十":
                                        id = "151";
                                        break;
                                    case "龙虎万个":
                                        id = "152";
                                        break;
                                    case "龙虎千百":
                                        id = "153";
                                        break;
                                    case "龙虎千十":
                                        id = "154";
                                        break;
                                    case "龙虎千个":
                                        id = "155";
                                        break;
                                    case "龙虎百十":
                                        id = "156";
                                        break;
                                    case "龙虎百个":
                                        id = "157";
                                        break;
                                    case "龙虎十个":
                                        id = "158";
                                        break;
                                    case "新龙虎万千":
                                        id = "306";
                                        break;
                                    case "新龙虎万百":
                                        id = "307";
                                        break;
                                    case "新龙虎万十":
                                        id = "308";
                                        break;
                                    case "新龙虎万个":
                                        id = "309";
                                        break;
                                    case "新龙虎千百":
                                        id = "310";
                                        break;
                                    case "新龙虎千十":
                                        id = "311";
                                        break;
                                    case "新龙虎千个":
                                        id = "312";
                                        break;
                                    case "新龙虎百十":
                                        id = "313";
                                        break;
                                    case "新龙虎百个":
                                        id = "314";
                                        break;
                                    case "新龙虎十个":
                                        id = "315";
                                        break;
                                }
                            }
                            break;
                        }

                        // Remaining SSC names are tried against the 不定位 table; any other name
                        // stays empty.
                        switch (playName)
                        {
                            case "不定位后三一码":
                                id = "110";
                                break;
                            case "不定位后三二码":
                                id = "111";
                                break;
                            case "不定位前三一码":
                                id = "108";
                                break;
                            case "不定位前三二码":
                                id = "109";
                                break;
                            case "不定位中三一码":
                                id = "147";
                                break;
                            case "不定位中三二码":
                                id = "148";
                                break;
                            case "不定位后四一码":
                                id = "106";
                                break;
                            case "不定位后四二码":
                                id = "107";
                                break;
                            case "不定位前四一码":
                                id = "104";
                                break;
                            case "不定位前四二码":
                                id = "105";
                                break;
                            case "不定位五星一码":
                                id = "101";
                                break;
                            case "不定位五星二码":
                                id = "102";
                                break;
                            case "不定位五星三码":
                                id = "103";
                                break;
                        }
                        break;
                }
            }
            else
                if (AppState.ConfigurationState.Lottery.Group == LotteryGroup.GP11X5)
                {
                    // Only exact play names are mapped for GP11X5; there is no pattern fallback.
                    switch (playName)
                    {

                        case "前三直选单式":
                            id = "1002";
                            break;
                        case "前二直选单式":
                            id = "1008";
                            break;
                        case "任选复式一中一":
                            id = "1037";
                            break;
                        case "任选单式一中一":
                            id = "1038";
                            break;
                        case "任选复式二中二":
                            id = "1039";
                            break;
                        case "任选单式二中二":
                            id = "1040";
                            break;
                        case "任选复式三中三":
                            id = "1041";
                            break;
                        case "任选单式三中三":
                            id = "1042";
                            break;
                        case "任选复式四中四":
                            id = "1043";
                            break;
                        case "任选单式四中四":
                            id = "1044";
                            break;
                        case "任选复式五中五":
                            id = "1045";
                            break;
                        case "任选单式五中五":
                            id = "1046";
                            break;
                    }
                }
                else
                    if (AppState.ConfigurationState.Lottery.Group == LotteryGroup.GPPK10)
                    {
                        // PK10 exact names come first, and 定位胆 variants fall through to the
                        // default.
                        switch (playName)
                        {

                            case "猜前三单式":
                                id = "3002";
                                break;
                            case "猜前三复式":
                                id = "3001";
                                break;
                            case "猜前三和值":
                                id = "3028";
                                break;
                            case "猜前二单式":
                                id = "3004";
                                break;
                            case "猜前二复式":
                                id = "3003";
                                break;
                            case "猜前二和值":
                                id = "3023";
                                break;
                            case "猜前四单式":
                                id = "3010";
                                break;
                            case "猜前四复式":
                                id = "3009";
                                break;
                            case "猜前五单式":
                                id = "3012";
                                break;
                            case "猜前五复式":
                                id = "3011";
                                break;
                            case "猜冠军猜冠军":
                                id = "3005";
                                break;
                            default:
                                if (playName.Contains("定位胆")) id = "3007";
                                break;
                        }

                    }
                    else if (AppState.ConfigurationState.Lottery.Group == LotteryGroup.UpDown)
                        id = "1";

            return id;
        }

        /// <summary>
        /// The account configuration's LotteryPlatformMapping, keyed by the enum name, overrides
        /// the built-in table. For a type in neither, the failed TryGetValue has already set id to
        /// null and no case replaces it, so null is returned. VR ids repeat numbers used by other
        /// lotteries (VRSSC and CQSSC are both "1"); GetLotteryLine and GetBetsLine pair them with
        /// the VR host.
        /// </summary>
        public override string GetBetsLotteryID(ConfigurationStatus.LotteryType pType)
        {
            var id = string.Empty;
            if (AppState.AccountData.Configuration.LotteryPlatformMapping.TryGetValue(pType.ToString(), out id))
                return id;

            switch (pType)
            {
                case LotteryType.CQSSC:
                    id = "1";
                    break;
                case LotteryType.XJSSC:
                    id = "4";
                    break;
                case LotteryType.TJSSC:
                    id = "5";
                    break;
                case LotteryType.YNSSC:
                    id = "25";
                    break;
                case LotteryType.TXFFC:
                    id = "60";
                    break;
                case LotteryType.TX5FC:
                    id = "127";
                    break;
                case LotteryType.TXTFC:
                    id = "128";
                    break;
                case LotteryType.GDYLFFC:
                    id = "6";
                    break;
                case LotteryType.GDYL3FC:
                    id = "16";
                    break;
                case LotteryType.LFDJSSC:
                    id = "55";
                    break;
                case LotteryType.MD2FC:
                    id = "56";
                    break;
                case LotteryType.const_2427:
                    id = "145";
                    break;
                case LotteryType.QQFFC:
                    id = "59";
                    break;
                case LotteryType.HN5FC:
                    id = "129";
                    break;
                case LotteryType.BJSSC:
                    id = "31";
                    break;
                case LotteryType.TWSSC:
                    id = "32";
                    break;
                case LotteryType.JNDSSC:
                    id = "42";
                    break;
                case LotteryType.SUNDGGFFC:
                    id = "150";
                    break;
                case LotteryType.SUNDSGFFC:
                    id = "151";
                    break;
                case LotteryType.GDYLZSFFC:
                    id = "149";
                    break;
                case LotteryType.SD11X5:
                    id = "13";
                    break;
                case LotteryType.GD11X5:
                    id = "10";
                    break;
                case LotteryType.JX11X5:
                    id = "11";
                    break;
                case LotteryType.SH11X5:
                    id = "12";
                    break;
                case LotteryType.XJ11X5:
                    id = "38";
                    break;
                case LotteryType.JS11X5:
                    id = "51";
                    break;
                case LotteryType.LN11X5:
                    id = "53";
                    break;
                case LotteryType.HEB11X5:
                    id = "54";
                    break;
                case LotteryType.HLJ11X5:
                    id = "65";
                    break;
                case LotteryType.GDYLFF11X5:
                    id = "14";
                    break;
                case LotteryType.GDYL3F11X5:
                    id = "17";
                    break;
                case LotteryType.PK10:
                    id = "19";
                    break;
                case LotteryType.XYFTPK10:
                    id = "158";
                    break;
                case LotteryType.GDYLPK10:
                    id = "20";
                    break;
                case LotteryType.VRSSC:
                    id = "1";
                    break;
                case LotteryType.VRSXFFC:
                    id = "34";
                    break;
                case LotteryType.VR3FC:
                    id = "11";
                    break;
                case LotteryType.VRPK10:
                    id = "2";
                    break;
                case LotteryType.SUNDCA5:
                    id = "85";
                    break;
                case LotteryType.SUNDMLT5:
                    id = "179";
                    break;
                case LotteryType.SUNDUS4:
                    id = "163";
                    break;
                case LotteryType.SUNDSL5:
                    id = "178";
                    break;
                case LotteryType.SUNDGR5:
                    id = "157";
                    break;
                case LotteryType.SUNDMXG:
                    id = "161";
                    break;
                case LotteryType.SUNDKT4:
                    id = "159";
                    break;
                case LotteryType.SUNDAZ3:
                    id = "181";
                    break;
            }
            return id;
        }

        /// <summary>
        /// Supplies the game code for CreateOrLogin in InputWeb. Only four types are mapped, and
        /// any other type yields an empty code.
        /// </summary>
        private static string GetCgGameId(ConfigurationStatus.LotteryType type)
        {
            switch (type)
            {
                case LotteryType.BABTLINE1FC:
                    return "bakline1fc";
                case LotteryType.BAETHLINE1FC:
                    return "baethkline1fc";
                case LotteryType.BABTLINE5FC:
                    return "bakline5fc";
                case LotteryType.BAETHLINE5FC:
                    return "baethkline5fc";
                default:
                    {
                        return "";
                    }
            }
        }
    }
}
