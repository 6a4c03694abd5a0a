/*
 * Drives a betting platform's JSON HTTP API through the inherited HttpHelper. WebLoginMain posts
 * the credentials, sometimes with an RSA-encrypted key and a code the user types in, and stores
 * the returned token as an Authorization header. Later requests rely on that header, and
 * DoRefreshToken logs in again once the static expiry time has passed. GetPrize builds per-play
 * odds from the account mode and the server's rule table and caches them in PrizeStorage. BetsMain
 * turns plans into bet rows through GetPlayMethodID, GetNumberList1 and GetRXWZString and posts
 * them in one request. Most choices branch on the globally configured lottery group rather than on
 * the pType argument.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Web;
using System.Net;
using System.Security.Cryptography;
using IntelligentPlanning.Models;
namespace IntelligentPlanning
{
    /// <summary>
    /// Platform client whose URL builders, login, odds lookup, balance lookup and bet submission
    /// override the PTBase hooks; subclasses adjust it through the virtual IsXl, SignKey,
    /// publicKey, IsPrizeFromApi and IsDoRefreshToken members.
    /// </summary>
    public class DzylApiClient : PTBase
    {
        // BetsMain sends the plans it is given in one request, so 合并投注 is offered.
        public DzylApiClient()
        {
            IsCombinaBets = true;
        }

        /// <summary>
        /// When true, GetPrize reads the account's mode from /user/info and uses it as the prize
        /// base; an override returning false uses the fixed 1980/1966 bases chosen by lottery type
        /// instead.
        /// </summary>
        protected virtual bool IsPrizeFromApi
        {
            get
            {
                return true;
            }
        }
        /// <summary>
        /// Token lifetime in seconds: 10800 is three hours, so a login at 09:00 sets ExpireTime to
        /// 12:00. Being static, it is shared by every instance.
        /// </summary>
        private static int TokenExpireTime { get; set; } = 10800;
        /// <summary>
        /// Static and shared by all instances. Until a login succeeds it holds DateTime.MinValue,
        /// so the first DoRefreshToken call always falls through to a login. Each successful login
        /// path in WebLoginMain resets it to now plus TokenExpireTime.
        /// </summary>
        private static DateTime ExpireTime { get; set; }
        /// <summary>
        /// Account mode copied from /user/info in GetPrize; it stays 0 until GetPrize has read it
        /// successfully, and it is sent only in the XlzyBetNumber rows built when IsXl is true.
        /// </summary>
        public int Mode { get; set; }

        /// <summary>
        /// Get-only with no initializer, so it is false in this class. A subclass returning true
        /// adds the encrypted key to the login body and switches bets to XlzyBetNumber rows that
        /// carry Mode.
        /// </summary>
        protected virtual bool IsXl { get; }
        /// <summary>
        /// Used only when IsXl is true: WebLoginMain appends "#" and the current Unix seconds to
        /// this value and RSA-encrypts the result.
        /// </summary>
        protected virtual string SignKey
        {
            get
            {
                return "YOUR_SIGN_KEY";
            }
        }
        /// <summary>
        /// RSA public key in the XML form that RSACryptoServiceProvider.FromXmlString reads; only
        /// the encrypting side is needed, so no private parameters are present.
        /// </summary>
        protected virtual string publicKey
        {
            get
            {
                return @"<RSAKeyValue>
  <Modulus>nfSfhb7V0b7l/0o9PnBF9VD7FFejIlWGJfuZUq3zHADaUL+twFtwn7GQykEPuqKSxKUojd8W1yM37Tj0J0K2mtH6Iue/Q/z+jvej9Yho0Zrem7aRLi1c547TfZRHr3DrGNQ4KxlmPqwof9Zbbq2RVZOuNnSES6hFx408ELrwp68=</Modulus>
  <Exponent>AQAB</Exponent>
</RSAKeyValue>";
            }
        }

        public override string GetLoginLine()
        {
            // Also used as the referer of the login request itself.
            return this.GetLine() + "/public/login";
        }

        public override string GetIndexLine()
        {
            return this.GetLine() + "/homepage";
        }

        /// <summary>
        /// The endpoint depends on the globally configured lottery group, not on pType; the UpDown
        /// group reads its own prediction open-log path.
        /// </summary>
        public override string GetIndexCode(ConfigurationStatus.LotteryType pType)
        {
            if (AppState.ConfigurationState.Lottery.Group == ConfigurationStatus.LotteryGroup.UpDown)
                return this.GetLine() + "/game/prediction_open_logs";

            return this.GetLine() + "/game/open_logs";
        }

        public override string GetAccountsMemLine(ConfigurationStatus.LotteryType pType)
        {
            return this.GetLine() + "/user/money";
        }

        public override string GetBetsLine(ConfigurationStatus.LotteryType pType)
        {
            return this.GetLine() + "/bet/add";
        }

        /// <summary>
        /// pType and pAll are ignored; the lottery page is the site root with a trailing slash.
        /// </summary>
        public override string GetLotteryLine(ConfigurationStatus.LotteryType pType, bool pAll = false)
        {
            return this.GetLine() + "/";
        }

        /// <summary>
        /// A plain substring test for the success text; pIsChange is ignored. BetsMain does not
        /// call this and decides success from the response code instead.
        /// </summary>
        public override bool CheckReturn(string pResponseText, bool pIsChange)
        {
            return pResponseText.Contains("投注成功");
        }

        public override string GetReturn(string pResponseText)
        {
            return pResponseText;
        }

        /// <summary>
        /// Treats any hint containing the login word as a broken session, which covers hints such
        /// as "登录失败" that WebLoginMain writes.
        /// </summary>
        public override bool CheckBreakConnect(string pHint)
        {
            return pHint.Contains("登录");
        }

        /// <summary>
        /// Collapses any response containing the success text to exactly that text; everything else
        /// is passed through unchanged.
        /// </summary>
        public override string GetBetsResultText(string pResponseText)
        {
            if (this.CheckReturn(pResponseText, false))
            {
                return "投注成功";
            }
            return pResponseText;
        }

        /// <summary>
        /// Setting this to false in a subclass turns DoRefreshToken into a no-op, so the token is
        /// renewed only by explicit logins or the 401 path in BetsMain.
        /// </summary>
        protected virtual bool IsDoRefreshToken { get; } = true;

        /// <summary>
        /// Result is either one decimal odds value or several values joined by ":" for plays with
        /// several odds. Results are cached in PrizeStorage per account, lottery type and play. Any
        /// exception, or a rule id absent from the server's table, falls back to base.GetPrize.
        /// </summary>
        public override string GetPrize(ConfigurationStatus.LotteryType pType, string playName)
        {
            // The UpDown group first checks a cache key made of account and lottery type only,
            // without the play name; a hit also updates Prize before returning.
            if (AppState.ConfigurationState.Lottery.Group == ConfigurationStatus.LotteryGroup.UpDown)
            {
                string key = $"{AppState.AccountData.PTID}_{pType}";
                if (PrizeStorage.TryGetValue(key, out string value))
                {
                    Prize = value;
                    return value;
                }
            }

            string line = GetLine() + "/user/info";
            string responseText = string.Empty;
            try
            {
                string gameId;
                string key = $"{AppState.AccountData.PTID}_{pType}_{playName}";
                // A hit on the play-specific key returns without touching Prize, so Prize keeps
                // whatever the last uncached call left in it.
                if (PrizeStorage.TryGetValue(key, out string value))
                    return value;

                if (this.IsPrizeFromApi)
                {
                    // Empty POST body; the token header set at login identifies the account. A
                    // non-200 code leaves Prize and Mode at their previous values, and the odds
                    // below are then scaled by that older Prize.
                    HttpHelper.GetResponse1(ref responseText, line, "POST", string.Empty, this.GetIndexLine());
                    var model = Newtonsoft.Json.JsonConvert.DeserializeObject<DzylUserResponse>(responseText);
                    if (model.code == 200)
                    {
                        // Prize holds the prize base as text because the formulas below parse it
                        // again with decimal.Parse; a non-numeric value makes them throw and ends
                        // in the fallback.
                        Prize = model.data.mode.ToString();
                        Mode = model.data.mode;
                    }
                }
                else
                {
                    // Fixed bases used when the API is not consulted: 1980 for the four listed
                    // lottery types and 1966 for every other type.
                    switch (pType)
                    {
                        case ConfigurationStatus.LotteryType.WMTWSSC:
                        case ConfigurationStatus.LotteryType.JNDSSC:
                        case ConfigurationStatus.LotteryType.GEO35:
                        case ConfigurationStatus.LotteryType.SUNDGR5:
                            this.Prize = "1980";
                            break;
                        default:
                            this.Prize = "1966";
                            break;
                    }
                }

                // Platform game id for the lottery type, used here only as the key into the
                // SpecialRules discount overrides.
                string methodName = GetBetsLotteryID(pType);
                // Rule id for the play; an empty id means the play is not mapped, and the rules
                // request is skipped so the fallback at the end is used.
                gameId = GetPlayMethodID(pType, playName);

                if (!string.IsNullOrEmpty(gameId))
                {
                    // The first digit of the rule id selects the section of the rules table: for
                    // example "1044" reads section "1" and "3011" reads section "3". The ids from
                    // GetPlayMethodID start with 1 for SSC, 3 for 11x5, 4 for PK10 and 5 for 3D,
                    // and UpDown uses "0".
                    var numberType = gameId[0];
                    string rulesLine = GetLine() + "/game/rules";
                    // Unlike the other calls, the referer here is the bare base line. The response
                    // text replaces the /user/info text held in the same variable.
                    HttpHelper.GetResponse1(ref responseText, rulesLine, "POST", string.Empty, this.GetLine());
                    var responseModel = Newtonsoft.Json.JsonConvert.DeserializeObject<DzylPrizeResponse>(responseText);
                    // The dictionary indexer throws when the section is missing; the empty catch
                    // below turns that into the base fallback.
                    DzylPrize prizeModel = responseModel.data[numberType.ToString()];

                    string rulesDiscount = string.Empty;
                    // SpecialRules maps a game id to rule ids and then to a discount string; when
                    // an entry exists it replaces the server's discount for every odds value of
                    // this rule.
                    if (AppStatus.SpecialRules.Count() > 0 && AppStatus.SpecialRules.TryGetValue(methodName, out Dictionary<string, string> rules))
                        rules.TryGetValue(gameId, out rulesDiscount);
                    foreach (var group in prizeModel.groups)
                    {
                        foreach (var team in group.teams)
                        {
                            // Rules are matched by comparing the numeric id as text with the rule
                            // id string; the first match across all groups and teams decides the
                            // result.
                            var data = team.rules.FirstOrDefault(t => t.id.ToString().Equals(gameId));
                            if (data != null)
                            {
                                // Several odds values are separated by "|", and the discount
                                // string is split the same way so that values pair up by index.
                                if (data.peilv.Contains("|"))
                                {
                                    var array1 = data.peilv.Split('|');
                                    var array2 = data.discount.Split('|');
                                    var al = new List<string>();
                                    if (!string.IsNullOrEmpty(rulesDiscount))
                                        array2 = rulesDiscount.Split('|');
                                    for (var i = 0; i < array1.Length; i++)
                                    {
                                        // Odds equal Prize / 2000 times the listed odds times the
                                        // discount; for example Prize 1980, odds 2 and discount
                                        // 0.98 give 0.99 × 2 × 0.98 = 1.9404, stored as "1.940". A
                                        // discount list shorter than the odds list throws
                                        // IndexOutOfRange and ends in the fallback.
                                        decimal v1 = decimal.Parse(this.Prize) / 2000 * decimal.Parse(array1[i]) * decimal.Parse(array2[i]);
                                        // Rounded to four places first; the text form then keeps
                                        // three decimals.
                                        v1 = decimal.Round(v1, 4);
                                        al.Add(v1.ToString("0.000"));
                                    }
                                    // For dragon-tiger plays whose name lacks "新", the first odds
                                    // value is repeated at the front, so "1.940:9.000" becomes
                                    // "1.940:1.940:9.000".
                                    if (playName.Contains("龙虎") && !playName.Contains("新"))
                                        al.Insert(0, al[0]);
                                    string playValue = string.Join(":", al.ToArray());
                                    // Cached under the play-specific key, so the next call for the
                                    // same account, type and play returns at the early cache
                                    // check.
                                    PrizeStorage.Add(key, playValue);
                                    return playValue.ToString();
                                }
                                else
                                {
                                    string a1 = data.peilv;
                                    // A discount that is missing, unparsable or zero counts as 1,
                                    // so the odds are then only scaled by Prize / 2000.
                                    decimal.TryParse(data.discount, out decimal v2);
                                    if (v2 == 0) v2 = 1;
                                    // The override is parsed strictly; a non-numeric SpecialRules
                                    // value throws and ends in the fallback.
                                    if (!string.IsNullOrEmpty(rulesDiscount)) v2 = decimal.Parse(rulesDiscount);
                                    // Same formula as the multi-odds branch with one value: Prize
                                    // 1966 and odds 9.8 with discount 1 give 0.983 × 9.8 = 9.6334.
                                    decimal v1 = decimal.Parse(this.Prize) / 2000 * decimal.Parse(a1) * v2;
                                    v1 = decimal.Round(v1, 4);
                                    // The cache keeps the three-decimal text while this call
                                    // returns the four-decimal value, so a first call may return
                                    // 9.6334 and later cached calls return 9.633.
                                    PrizeStorage.Add(key, v1.ToString("0.000"));
                                    return v1.ToString();
                                }
                            }
                        }
                    }
                }
            }
            catch
            { }
            // Reached on any exception, on an unmapped play, or when no rule in the table carries
            // the id.
            return base.GetPrize(pType, playName);
        }

        /// <summary>
        /// Posts an empty body to the money endpoint and copies the chosen currency's balance into
        /// AppState.AccountData.BankBalance; pInfo is not read.
        /// </summary>
        public override void GetAccountsMem(ConfigurationStatus.LotteryType pType, ConfigurationStatus.SCAccountData pInfo)
        {
            try
            {
                string line = GetAccountsMemLine(pType);
                string referer = this.GetIndexLine();
                string responseText = "";
                string postText = "";
                {
                    HttpHelper.GetResponse1(ref responseText, line, "POST", postText, referer);
                    // data is a list of per-currency entries, each carrying a token_id and a money
                    // amount.
                    var responseModel = Newtonsoft.Json.JsonConvert.DeserializeObject<DzylMoneyResponse>(responseText);
                    // With no balance type chosen (a build that offers none), the account's first currency, which a bet without token_id spends.
                    var model = responseModel.data.FirstOrDefault(t => t.token_id.ToString().Equals(AppStatus.BalanceType) || AppStatus.BalanceType == "");
                    // If no entry matches the selected balance type, model is null and this line
                    // throws; the empty catch then leaves the previous balance in place.
                    AppState.AccountData.BankBalance = model.money;
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Reads the /app/base data. The returned status code is captured but not checked; only a
        /// throwing request or parse falls back to the base implementation.
        /// </summary>
        public override DzylAppBaseResponse GetBalanceTypeDicDzyl()
        {
            try
            {
                string referer = this.GetIndexLine();
                string responseText = "";
                string line = GetLine() + "/app/base";
                HttpStatusCode statusCode = HttpHelper.GetResponse1(ref responseText, line, "POST", string.Empty, referer);
                var responseModel = Newtonsoft.Json.JsonConvert.DeserializeObject<DzylAppBaseResponse>(responseText);
                return responseModel;
            }
            catch (Exception)
            {
            }
            return base.GetBalanceTypeDicDzyl();
        }
        public override Dictionary<string, string> GetBalanceTypeDic()
        {
            var responseModel = GetBalanceTypeDicDzyl();
            // Returns the tokens map from the /app/base data. Exceptions here, such as a null data
            // part, are not caught and reach the caller.
            return responseModel.data.tokens;
        }


        /// <summary>
        /// Returns true only after a token has been stored. On failure pHint carries the server
        /// message or a fixed Chinese hint. When the server asks for a code, the user is prompted
        /// once through ShowInputBox and the login is posted a second time.
        /// </summary>
        public override bool WebLoginMain(string pID, string pW, ref string pHint)
        {
            string responseText1 = string.Empty;
            LoginInput li = new LoginInput() { username = pID, password = pW };
            if (this.IsXl)
            {
                // Plaintext is SignKey, "#", and the current Unix time in seconds, so each login
                // produces a fresh key value.
                string time = SignKey + "#" + Utility.DateTimeUtility.GetUnixTimeSecs();
                using (RSACryptoServiceProvider rsaProvider = new RSACryptoServiceProvider())
                {
                    rsaProvider.FromXmlString(publicKey);
                    byte[] plaintextData = Encoding.UTF8.GetBytes(time);
                    // The false argument selects PKCS#1 v1.5 padding; the ciphertext is
                    // Base64-encoded into the key field of the login body.
                    byte[] ciphertextData = rsaProvider.Encrypt(plaintextData, false);
                    li.key = Convert.ToBase64String(ciphertextData);
                }
            }
            // The login URL is used as its own referer. Any status other than 200 fails at once
            // without the body being read.
            var hs = HttpHelper.GetResponse1(ref responseText1, this.GetLoginLine(), "POST", li.ToJson(), this.GetLoginLine());
            if (hs != HttpStatusCode.OK)
            {
                pHint = "登录失败";
                return false;
            }
            LoginResponse model;
            try
            {
                // A body that is not valid login JSON is logged with the username and raw text,
                // and the login fails.
                model = Newtonsoft.Json.JsonConvert.DeserializeObject<LoginResponse>(responseText1);
            }
            catch
            {
                pHint = "登录失败";
                WebLog.WebLogAgent.Warn("登录失败, " + li.username + " - " + responseText1);
                return false;
            }
            try
            {
                // Sites identified as "XLYL" use stricter success rules: the message must be
                // exactly "success", and a token containing "异地" is sent to the verification
                // prompt instead of being stored.
                if (AppInfo.Biaoshi.Equals("XLYL"))
                {
                    try
                    {
                        if (model.code == 200 && model.msg.Equals("success") && !model.data.Contains("异地"))
                        {
                            // The token becomes the Authorization header that HttpHelper adds to
                            // later requests, which is how balance, odds and bet calls are
                            // authenticated.
                            HttpHelper.BetsTokenKey = "Authorization";
                            HttpHelper.BetsTokenValue = model.data;
                            ExpireTime = DateTime.Now.AddSeconds(TokenExpireTime);
                            return true;
                        }
                        else if (model.msg.Contains("异地登陆") || (model.code == 200 && string.IsNullOrEmpty(model.data.Trim())) || model.data.Contains("请使用谷歌验证器进行验证！") || model.data.Contains("异地"))
                        {
                            string msg1 = model.msg;
                            // When the request text sits in data rather than msg, data is shown to
                            // the user so the prompt matches what the server asked for.
                            if (model.data.Contains("请使用谷歌验证器进行验证！") || model.data.Contains("异地"))
                                msg1 = model.data;
                            // A cancelled or empty input stops the login with a hint asking for
                            // correct information; no request is sent.
                            var result1 = BetCalculator.ShowInputBox(msg1, "", "", false, "");
                            if (string.IsNullOrEmpty(result1))
                            {
                                pHint = "请输入正确资讯";
                                return false;
                            }
                            // The entered code goes in the valid field and the same body,
                            // including any encrypted key, is posted again. The second reply is
                            // accepted with any non-empty token, without the text checks of the
                            // first reply, and there is no third attempt.
                            li.valid = result1;
                            HttpHelper.GetResponse1(ref responseText1, this.GetLoginLine(), "POST", li.ToJson(), this.GetLoginLine());
                            model = Newtonsoft.Json.JsonConvert.DeserializeObject<LoginResponse>(responseText1);
                            if (model.code == 200 && !string.IsNullOrEmpty(model.data))
                            {
                                HttpHelper.BetsTokenKey = "Authorization";
                                HttpHelper.BetsTokenValue = model.data;
                                ExpireTime = DateTime.Now.AddSeconds(TokenExpireTime);
                                return true;
                            }
                        }
                        // Reached when neither branch stores a token, including a rejected second
                        // attempt; the server's message becomes the hint.
                        pHint = model.msg;
                    }
                    catch
                    {
                        WebLog.WebLogAgent.Warn("登录失败, " + li.username + " - " + responseText1);
                        // A null data or msg in the reply makes the checks above throw; the hint
                        // then falls back to the message or a fixed failure text.
                        pHint = model?.msg ?? "登录失败";
                    }
                }
                else
                {
                    // Outside "XLYL", any non-empty token is accepted on a 200 reply unless it
                    // holds the authenticator request; the "异地" text in data is not checked here.
                    if (model.code == 200 && !string.IsNullOrEmpty(model.data) && !model.data.Contains("请使用谷歌验证器进行验证！"))
                    {
                        HttpHelper.BetsTokenKey = "Authorization";
                        HttpHelper.BetsTokenValue = model.data;
                        ExpireTime = DateTime.Now.AddSeconds(TokenExpireTime);
                        return true;
                    }
                    else if (model.msg.Contains("异地登陆") || (model.code == 200 && string.IsNullOrEmpty(model.data.Trim())) || model.data.Contains("请使用谷歌验证器进行验证！"))
                    {
                        string msg1 = model.msg;
                        if (model.data.Contains("请使用谷歌验证器进行验证！"))
                            msg1 = model.data;
                        // Same prompt-and-retry flow as the "XLYL" branch, showing data only when
                        // it holds the authenticator request.
                        var result1 = BetCalculator.ShowInputBox(msg1, "", "", false, "");
                        if (string.IsNullOrEmpty(result1))
                        {
                            pHint = "请输入正确资讯";
                            return false;
                        }
                        li.valid = result1;
                        HttpHelper.GetResponse1(ref responseText1, this.GetLoginLine(), "POST", li.ToJson(), this.GetLoginLine());
                        model = Newtonsoft.Json.JsonConvert.DeserializeObject<LoginResponse>(responseText1);
                        if (model.code == 200 && !string.IsNullOrEmpty(model.data))
                        {
                            HttpHelper.BetsTokenKey = "Authorization";
                            HttpHelper.BetsTokenValue = model.data;
                            ExpireTime = DateTime.Now.AddSeconds(TokenExpireTime);
                            return true;
                        }
                    }
                    // Any non-successful reply ends here with the server's message as the hint.
                    pHint = model.msg;
                }
            }
            catch
            {
                WebLog.WebLogAgent.Warn("登录失败, " + li.username + " - " + responseText1);
                pHint = model?.msg ?? "登录失败";
            }
            // Reached only after a failure was recorded in pHint.
            return false;
        }

        /// <summary>
        /// Meant to be called before requests: it does nothing until the shared ExpireTime has
        /// passed, then logs in again with the stored account credentials. Success moves ExpireTime
        /// forward inside WebLoginMain. A failure leaves ExpireTime unchanged, so the next call
        /// tries again, and records an ExecutionHistory entry and an error log.
        /// </summary>
        public override void DoRefreshToken()
        {
            if (!IsDoRefreshToken)
                return;
            if (DateTime.Now < ExpireTime) return;
            try
            {
                string vd1 = String.Empty;
                if (!this.WebLoginMain(AppState.AccountData.PTID, AppState.AccountData.PTPW, ref vd1))
                {
                    AppStatus.AddErrorMessage(new ExecutionHistory()
                    {
                        Type = "登入展延失败",
                        Message = "无法自动重新登入(" + vd1 + ")"
                    });
                    WebLog.WebLogAgent.Error("无法自动重新登入(" + vd1 + ")");
                }
            }
            catch (Exception ex)
            {
                AppStatus.AddErrorMessage(new ExecutionHistory()
                {
                    Type = "登入展延失败",
                    Message = "无法自动重新登入(" + ex.Message + ")"
                });
                WebLog.WebLogAgent.Error("无法自动重新登入(" + ex.Message + ") " + ex.StackTrace);
            }
        }

        /// <summary>
        /// Wraps a single plan in a list so both overloads share the batch path below.
        /// </summary>
        public override bool BetsMain(ConfigurationStatus.SCPlan plan, ref string pHint)
        {
            List<ConfigurationStatus.SCPlan> list = new List<ConfigurationStatus.SCPlan>() { plan };
            return this.BetsMain(list, ref pHint);
        }

        /// <summary>
        /// Builds one bet row per non-excluded entry of every plan that is not a simulated bet and
        /// posts all rows in a single request; only a response code of 200 counts as success. Any
        /// exception is logged and its message returned as the hint with false.
        /// </summary>
        public override bool BetsMain(List<ConfigurationStatus.SCPlan> planList, ref string pHint)
        {
            if (planList != null && planList.Count == 0)
                return false;
            try
            {
                // The first plan decides only the bet URL; the game id and issue number of the
                // request come from the last plan processed in the loop.
                ConfigurationStatus.SCPlan scplan = planList[0];
                string line = GetBetsLine(scplan.Type);
                string responseText = "";
                // Placeholder type; it is overwritten by every non-simulated plan, and when none
                // exist the method returns before the type is used.
                ConfigurationStatus.LotteryType type = ConfigurationStatus.LotteryType.A65FC;
                string betsLotteryID = string.Empty;
                string currentExpect = string.Empty;
                List<DzylBetNumber> betList = new List<DzylBetNumber>();
                foreach (ConfigurationStatus.SCPlan scplan2 in planList)
                {
                    // Plans marked IsMNBets contribute no rows; when every plan is such a plan,
                    // the method reports success without sending anything.
                    if (!scplan2.IsMNBets)
                    {
                        // Dictionary_0 nests number lists under two levels of keys; each inner key
                        // that is not excluded becomes one bet row.
                        Dictionary<string, Dictionary<string, List<string>>> dictionary_ = scplan2.Dictionary_0;
                        foreach (string key in dictionary_.Keys)
                        {
                            Dictionary<string, List<string>> dictionary = dictionary_[key];
                            foreach (string key2 in dictionary.Keys)
                            {
                                if (!scplan2.IsExcluded(key2, true))
                                {
                                    List<string> numberList = scplan2.GetPTNumberList(dictionary[key2]);
                                    // Multiplier for this entry, from the plan's AutoTimes,
                                    // truncated to an int.
                                    int io = Convert.ToInt32(scplan2.AutoTimes(key2, true));
                                    // Number of bets (zhushu) the numbers form for this play and
                                    // the selected positions.
                                    int betsCodeCount1 = BetCalculator.GetBetsCodeCount(scplan2.GetPTNumberList(dictionary[key2]), scplan2.Play, scplan2.RXWZ);
                                    // Unit stake kept to nine decimals, so the currency
                                    // conversions below can be done without losing small amounts.
                                    decimal money = decimal.Round((decimal)scplan2.Money, 9);
                                    // Balance type "15" converts the unit stake only when the
                                    // settle type is "1". Balance type "11" always divides by its
                                    // own rate and multiplies back by rate "15" when the settle
                                    // type is "15". Other types leave the stake unchanged. A
                                    // missing rate key throws and fails the whole batch.
                                    if (AppStatus.BalanceType.Equals("15"))
                                    {
                                        if (AppStatus.SettleCurrencyType.Equals("1"))
                                            money = decimal.Round(money / AppStatus.CurrencyExchangeRate["15"], 9);
                                    }
                                    else if (AppStatus.BalanceType.Equals("11"))
                                    {
                                        // For example a unit stake of 2 with rate "11" equal to 7
                                        // becomes 0.285714286 after rounding to nine places.
                                        money = decimal.Round(money / AppStatus.CurrencyExchangeRate["11"], 9);
                                        if (AppStatus.SettleCurrencyType.Equals("15"))
                                        {
                                            money *= AppStatus.CurrencyExchangeRate["15"];
                                            money = decimal.Round(money, 9);
                                        }
                                    }
                                    // Row total is multiplier × unit stake × bet count; for
                                    // example 3 × 2 × 10 gives 60.
                                    decimal num1 = io * money * betsCodeCount1;
                                    string numberText = GetNumberList1(numberList, scplan2.Play, null);
                                    // For plays on chosen positions, the position characters from
                                    // GetRXWZString come first, followed by "|" and the numbers,
                                    // as in "万百个|123".
                                    int rxwzCount = scplan2.RXWZ?.Count ?? 0;
                                    if (rxwzCount > 0)
                                    {
                                        string rxwzar = GetRXWZString(scplan2.RXWZ);
                                        numberText = rxwzar + "|" + numberText;
                                    }
                                    var bn = new DzylBetNumber();
                                    // Rows built when IsXl is true add the account's mode; all
                                    // other fields are the same in both row types.
                                    if (IsXl)
                                    {
                                        bn = new XlzyBetNumber()
                                        {
                                            rule_id = int.Parse(GetPlayMethodID(scplan2.Type, scplan2.Play)),
                                            bet_no = scplan2.CurrentExpect,
                                            bet_number = numberText,
                                            money_unit = money,
                                            zhushu = betsCodeCount1,
                                            multiple = io,
                                            money = num1,
                                            mode = Mode
                                        };
                                    }
                                    else
                                    {
                                         bn = new DzylBetNumber()
                                         {
                                             rule_id = int.Parse(GetPlayMethodID(scplan2.Type, scplan2.Play)),
                                             bet_no = scplan2.CurrentExpect,
                                             bet_number = numberText,
                                             money_unit = money,
                                             zhushu = betsCodeCount1,
                                             multiple = io,
                                             money = num1
                                         };
                                    }
                                    
                                    betList.Add(bn);
                                }
                            }
                        }
                        // Set once per non-simulated plan, so with mixed plans the request head
                        // uses the last plan's game and issue while each row keeps its own bet_no.
                        type = scplan2.Type;
                        betsLotteryID = GetBetsLotteryID(type);
                        currentExpect = scplan2.CurrentExpect;
                    }
                }
                // Only when no rows were built is success reported without a request, which keeps
                // fully excluded or simulated batches from being treated as failures.
                if (betList.Count == 0)
                {
                    pHint = "投注成功";
                    return true;
                }
                DzylAddBet requestModel = new DzylAddBet()
                {
                    bet_no = currentExpect,
                    game_id = int.Parse(betsLotteryID),
                    bet_numbers = betList,
                    source = 1
                };
                if (!string.IsNullOrEmpty(AppStatus.BalanceType))
                    requestModel.token_id = int.Parse(AppStatus.BalanceType);
                // Sent with the JSON body, the bet URL as referer, and AppState.BetTimeout as the
                // timeout.
                HttpHelper.GetResponse1(ref responseText, line, "POST", requestModel.ToJson(), line, AppState.BetTimeout, "UTF-8", true, "", true);
                var responseModel = Newtonsoft.Json.JsonConvert.DeserializeObject<DzylAddBetResponse>(responseText);
                // Success depends only on code 200; the reply text is not checked with CheckReturn
                // here.
                var returnRM = responseModel?.code == 200;
                if (responseModel?.code == 401)
                    AgainLoginMain(type, responseText, 10, false);
                // The hint prefers data over msg and is null when the reply could not be parsed
                // into an object.
                pHint = responseModel?.data ?? responseModel?.msg;
                return returnRM;
            }
            catch (Exception ex)
            {
                ErrorLogger.LogError(ex.ToString(), "");
                WebLog.WebLogAgent.Error($"投注报错: {ex.Message} {ex.StackTrace}");
                pHint = ex.Message;
            }
            return false;
        }

        /// <summary>
        /// Converts zero-based positions to one-based digits and then to place characters: [0, 2,
        /// 4] becomes "135" and then "万百个". A null list returns an empty string.
        /// </summary>
        public override string GetRXWZString(List<int> pRXWZ)
        {
            string text = "";
            if (pRXWZ != null)
            {
                var newPRXWZ = new List<int>();
                for (var i = 0; i < pRXWZ.Count; i++)
                    newPRXWZ.Add(pRXWZ[i] + 1);
                text = BetCalculator.JoinInts(newPRXWZ, string.Empty);
            }
            Dictionary<string, string> dictionary = new Dictionary<string, string>
            {
                { "1", "万" },
                { "2", "千" },
                { "3", "百" },
                { "4", "十" },
                { "5", "个" }
            };
            // The replacement characters are not digits, so replacing one digit never creates
            // another, and the order of the map does not change the result.
            foreach (KeyValuePair<string, string> keyValuePair in dictionary)
                text = text.Replace(keyValuePair.Key, keyValuePair.Value);
            return text;
        }

        /// <summary>
        /// Formats numbers as the platform expects for the configured lottery group. Positions left
        /// empty in multi-position plays keep their commas, so the slot index stays readable. Any
        /// group or play not handled yields an empty string.
        /// </summary>
        public override string GetNumberList1(List<string> pNumberList, string playName, List<int> pRXWZ = null)
        {
            string result = "";
            if (AppState.ConfigurationState.Lottery.Group == ConfigurationStatus.LotteryGroup.GPSSC)
            {
                // Multiple plays give one entry per position; blank positions arrive as "*", so
                // ["12", "*", "3"] becomes "12,,3".
                if (BetCalculator.IsMultiplePlay(playName))
                {
                    List<string> list = new List<string>();
                    for (int i = 0; i < pNumberList.Count; i++)
                    {
                        string text = pNumberList[i];
                        list.Add(text);
                    }
                    result = BetCalculator.JoinStrings(list, ",");
                    result = result.Replace("*", "");
                }
                else if (playName.Contains("不定位") || playName.Contains("一帆风顺") || playName.Contains("好事成双"))
                {
                    result = BetCalculator.ConcatStrings(pNumberList);
                }
                else if (playName.Contains("组选24") || playName.Contains("组选120"))
                {
                    result = string.Join("", pNumberList);
                }
                else if (playName.Contains("二大小单双"))
                {
                    // Only the first entry is used, with "-" turned into ",", so "大-单" becomes
                    // "大,单". An empty list gives null here and Replace then throws.
                    result = pNumberList.FirstOrDefault();
                    result = result.Replace("-", ",");
                }
                else if (playName.Contains("定位胆"))
                {
                    // The position comes from the fourth character of the play name via
                    // PositionIndexMap. The chosen numbers fill that one of five slots and the
                    // rest stay empty; for index 2 the result is ",,123,,". The rule id for every
                    // such play is the same 1044, so this text carries the position.
                    int position = AppState.PositionIndexMap[playName[3].ToString()];
                    List<string> list = new List<string>();
                    for (int i = 0; i < 5; i++)
                    {
                        string text = "*";
                        if (i == position)
                        {
                            text = BetCalculator.ConcatStrings(pNumberList);
                        }
                        list.Add(text);
                    }
                    result = BetCalculator.JoinStrings(list, ",");
                    result = result.Replace("*", "");
                }
                else
                {
                    // Only group plays whose name contains "复式" have their numbers concatenated;
                    // dragon-tiger, non-group and other group plays are comma-joined.
                    result = BetCalculator.IsDragonTigerPlay(playName) ? BetCalculator.JoinStrings(pNumberList, ",") : (!BetCalculator.IsGroupPlay(playName) ? BetCalculator.JoinStrings(pNumberList, ",") : (!playName.Contains("复式") ? BetCalculator.JoinStrings(pNumberList, ",") : BetCalculator.ConcatStrings(pNumberList)));
                }
            }
            else if (AppState.ConfigurationState.Lottery.Group == ConfigurationStatus.LotteryGroup.GP11X5)
            {
                if (BetCalculator.IsSingleEntryPlay(playName))
                {
                    result = BetCalculator.JoinStrings(pNumberList, ",");
                }
                else if (playName.Contains("定位胆定位胆"))
                {
                    var list = new List<string>();
                    pNumberList.ForEach(t =>
                    {
                        string[] ls = t.Split(' ');
                        list.Add(string.Join("", ls));
                    });
                    result = string.Join(",", list.ToArray());
                }
                else if (playName.Contains("定位胆"))
                {
                    // The numeral in the name picks the slot among five: a "三" name with ["01",
                    // "05"] gives ",,0105,,". A name without any of the five numerals gives an
                    // empty string.
                    string format = "";
                    if (playName.Contains("一"))
                        format = "[bet],,,,";
                    else if (playName.Contains("二"))
                        format = ",[bet],,,";
                    else if (playName.Contains("三"))
                        format = ",,[bet],,";
                    else if (playName.Contains("四"))
                        format = ",,,[bet],";
                    else if (playName.Contains("五"))
                        format = ",,,,[bet]";
                    result = string.Join("", pNumberList.ToArray());
                    result = format.Replace("[bet]", result);
                }
                else if (BetCalculator.IsMultiplePlay(playName))
                {
                    // Joined with spaces, but the removal at the end of the group strips them, so
                    // multiple plays end up concatenated, as in "0102".
                    result = BetCalculator.JoinStrings(pNumberList, " ");
                }
                // Every 11x5 result loses its spaces, so numbers within one position are sent back
                // to back.
                result = result.Replace(" ", "");
            }
            else if (AppState.ConfigurationState.Lottery.Group == ConfigurationStatus.LotteryGroup.GPPK10)
            {
                if (BetCalculator.IsSingleEntryPlay(playName))
                {
                    result = BetCalculator.JoinStrings(pNumberList, ",");
                }
                else if (BetCalculator.IsMultiplePlay(playName))
                {
                    result = BetCalculator.JoinStrings(pNumberList, ",");
                    result = result.Replace("*", "");
                }
                else if (BetCalculator.IsSumValuePlay(playName))
                {
                    var list = new List<string>();
                    pNumberList.ForEach(t =>
                    {
                        // Sum values are padded to two digits and concatenated: ["3", "12"]
                        // becomes "0312".
                        list.Add(t.PadLeft(2, '0'));
                    });
                    result = string.Join("", list.ToArray());
                }
                else
                {
                    // The slot index is 0 for champion names, 1 for runner-up names and otherwise
                    // the rank parsed from the name minus one.
                    int num = -1;
                    if (playName.Contains("冠军"))
                    {
                        num = 0;
                    }
                    else if (playName.Contains("亚军"))
                    {
                        num = 1;
                    }
                    else
                    {
                        num = BetCalculator.ParseRankFromText(playName) - 1;
                    }
                    List<string> list = new List<string>();
                    // Only the exact guess-champion play uses a single slot; every other play uses
                    // ten, so the runner-up with ["01", "02"] gives ",0102,,,,,,,,".
                    int num2 = (playName == "猜冠军猜冠军") ? 1 : 10;
                    for (int i = 0; i < num2; i++)
                    {
                        string text = "*";
                        if (i == num)
                        {
                            text = BetCalculator.JoinStrings(pNumberList, " ");
                        }
                        list.Add(text);
                    }
                    result = BetCalculator.JoinStrings(list, ",");
                    result = result.Replace("*", "");
                }
                result = result.Replace(" ", "");
            }
            else if (AppState.ConfigurationState.Lottery.Group == ConfigurationStatus.LotteryGroup.GP3D)
            {
                // Works on a copy so that padding never changes the caller's list.
                string[] array = new string[pNumberList.Count];
                pNumberList.CopyTo(array);
                if (playName.Contains("和值"))
                {
                    // Sum plays pad each value to two digits, so ["3", "15"] becomes "0315".
                    array = array.Select(t => t.PadLeft(2, '0')).ToArray();
                }
                result = string.Join("", array);
                // Remaining "-" separators inside entries become commas.
                result = result.Replace("-", ",");
            }
            else if (AppState.ConfigurationState.Lottery.Group == ConfigurationStatus.LotteryGroup.UpDown)
            {
                // An up entry wins over a down entry; a list containing neither yields an empty
                // string.
                if (pNumberList.Exists(t => t.Contains("涨")))
                {
                    result = "1";
                }
                else if (pNumberList.Exists(t => t.Contains("跌")))
                {
                    result = "0";
                }
            }
            return result;
        }

        /// <summary>
        /// Maps a play name to the platform's rule id within the configured lottery group; names
        /// not listed give an empty string, which GetPrize treats as unmapped and BetsMain fails
        /// on.
        /// </summary>
        public override string GetPlayMethodID(ConfigurationStatus.LotteryType pType, string playName)
        {
            string result = "";
            if (AppState.ConfigurationState.Lottery.Group == ConfigurationStatus.LotteryGroup.GPSSC)
            {
                switch (playName)
                {
                    case "前三直选单式":
                        result = "1015";
                        break;
                    case "前三直选复式":
                        result = "1014";
                        break;
                    case "前三组三复式":
                        result = "1019";
                        break;
                    case "前三组六复式":
                        result = "1020";
                        break;
                    case "前三混合组选":
                        result = "1023";
                        break;
                    case "后三直选单式":
                        result = "1001";
                        break;
                    case "后三直选复式":
                        result = "1000";
                        break;
                    case "后三组三复式":
                        result = "1005";
                        break;
                    case "后三组六复式":
                        result = "1006";
                        break;
                    case "后三混合组选":
                        result = "1009";
                        break;
                    case "中三直选单式":
                        result = "1093";
                        break;
                    case "中三直选复式":
                        result = "1092";
                        break;
                    case "中三组三复式":
                        result = "1097";
                        break;
                    case "中三组六复式":
                        result = "1098";
                        break;
                    case "中三混合组选":
                        result = "1101";
                        break;
                    case "前二直选单式":
                        result = "1029";
                        break;
                    case "前二直选复式":
                        result = "1028";
                        break;
                    case "前二组选单式":
                        result = "1037";
                        break;
                    case "前二组选复式":
                        result = "1036";
                        break;
                    case "后二直选单式":
                        result = "1033";
                        break;
                    case "后二直选复式":
                        result = "1032";
                        break;
                    case "后二组选单式":
                        result = "1041";
                        break;
                    case "后二组选复式":
                        result = "1040";
                        break;
                    case "后四直选单式":
                        result = "1065";
                        break;
                    case "后四直选复式":
                        result = "1064";
                        break;
                    case "后四组选24":
                        result = "1067";
                        break;
                    case "五星直选单式":
                        result = "1078";
                        break;
                    case "五星直选复式":
                        result = "1077";
                        break;
                    case "五星组选120":
                        result = "1080";
                        break;
                    case "任三直选单式":
                        result = "1056";
                        break;
                    case "任三直选复式":
                        result = "1055";
                        break;
                    case "任三组三复式":
                        result = "1058";
                        break;
                    case "任三组三单式":
                        result = "1059";
                        break;
                    case "任三组六复式":
                        result = "1060";
                        break;
                    case "任三组六单式":
                        result = "1061";
                        break;
                    case "任二直选单式":
                        result = "1050";
                        break;
                    case "任二直选复式":
                        result = "1049";
                        break;
                    case "任二组选单式":
                        result = "1053";
                        break;
                    case "任二组选复式":
                        result = "1052";
                        break;
                    case "任四直选单式":
                        result = "1075";
                        break;
                    case "任四直选复式":
                        result = "1076";
                        break;
                    case "任三混合组选":
                        result = "1062";
                        break;
                    case "前三组选包胆":
                        result = "1022";
                        break;
                    case "中三组选包胆":
                        result = "1100";
                        break;
                    case "后三组选包胆":
                        result = "1008";
                        break;
                    case "前二组选包胆":
                        result = "1039";
                        break;
                    case "后二组选包胆":
                        result = "1043";
                        break;
                    case "趣味一帆风顺":
                        result = "1088";
                        break;
                    case "趣味好事成双":
                        result = "1089";
                        break;
                    case "大小单双前二大小单双":
                        result = "1047";
                        break;
                    case "大小单双后二大小单双":
                        result = "1045";
                        break;
                    case "任二直选和值":
                        result = "1051";
                        break;
                    case "任三直选和值":
                        result = "1057";
                        break;
                    case "任二组选和值":
                        result = "1054";
                        break;
                    case "任三组选和值":
                        result = "1063";
                        break;
                    default:
                        // Every name containing "定位胆" shares id 1044 whatever the position,
                        // because GetNumberList1 puts the position into the number text.
                        if (playName.Contains("定位胆"))
                        {
                            result = "1044";
                            break;
                        }
                        else
                        switch (playName)
                        {
                            case "新龙虎万千":
                                result = "1146";
                                break;
                            case "新龙虎万百":
                                result = "1147";
                                break;
                            case "新龙虎万十":
                                result = "1148";
                                break;
                            case "新龙虎万个":
                                result = "1149";
                                break;
                            case "新龙虎千百":
                                result = "1150";
                                break;
                            case "新龙虎千十":
                                result = "1151";
                                break;
                            case "新龙虎千个":
                                result = "1152";
                                break;
                            case "新龙虎百十":
                                result = "1153";
                                break;
                            case "新龙虎百个":
                                result = "1154";
                                break;
                            case "新龙虎十个":
                                result = "1155";
                                break;
                            case "龙虎万千":
                                result = "1104";
                                break;
                            case "龙虎万百":
                                result = "1105";
                                break;
                            case "龙虎万十":
                                result = "1106";
                                break;
                            case "龙虎万个":
                                result = "1107";
                                break;
                            case "龙虎千百":
                                result = "1108";
                                break;
                            case "龙虎千十":
                                result = "1109";
                                break;
                            case "龙虎千个":
                                result = "1110";
                                break;
                            case "龙虎百十":
                                result = "1111";
                                break;
                            case "龙虎百个":
                                result = "1112";
                                break;
                            case "龙虎十个":
                                result = "1113";
                                break;
                            case "不定位后三一码":
                                result = "1114";
                                break;
                            case "不定位后三二码":
                                result = "1115";
                                break;
                            case "不定位前三一码":
                                result = "1116";
                                break;
                            case "不定位前三二码":
                                result = "1117";
                                break;
                            case "不定位中三一码":
                                result = "1118";
                                break;
                            case "不定位中三二码":
                                result = "1119";
                                break;
                            case "不定位后四一码":
                                result = "1122";
                                break;
                            case "不定位后四二码":
                                result = "1123";
                                break;
                            case "不定位前四一码":
                                result = "1120";
                                break;
                            case "不定位前四二码":
                                result = "1121";
                                break;
                            case "不定位五星一码":
                                result = "1124";
                                break;
                            case "不定位五星二码":
                                result = "1125";
                                break;
                            case "不定位五星三码":
                                result = "1126";
                                break;
                        }
                        break;

                }
            }
            else if (AppState.ConfigurationState.Lottery.Group == ConfigurationStatus.LotteryGroup.GP11X5)
            {
                // Narrows by name length and one character before comparing the full name, so only
                // the exact names listed map to an id.
                switch (playName?.Length)
                {
                    case 6:
                        switch (playName[1])
                        {
                            case '三':
                                switch (playName)
                                {
                                    case "前三直选单式":
                                        result = "3001";
                                        break;
                                }
                                break;
                            case '二':
                                switch (playName)
                                {
                                    case "前二直选单式":
                                        result = "3006";
                                        break;
                                }
                                break;
                        }
                        break;
                    case 7:
                        switch (playName[4])
                        {
                            case '一':
                                switch (playName)
                                {
                                    case "任选复式一中一":
                                        result = "3014";
                                        break;
                                    case "任选单式一中一":
                                        result = "3022";
                                        break;
                                }
                                break;
                            case '三':
                                switch (playName)
                                {
                                    case "任选复式三中三":
                                        result = "3016";
                                        break;
                                    case "任选单式三中三":
                                        result = "3024";
                                        break;
                                }
                                break;
                            case '二':
                                switch (playName)
                                {
                                    case "任选复式二中二":
                                        result = "3015";
                                        break;
                                    case "任选单式二中二":
                                        result = "3023";
                                        break;
                                }
                                break;
                            case '五':
                                switch (playName)
                                {
                                    case "任选复式五中五":
                                        result = "3018";
                                        break;
                                    case "任选单式五中五":
                                        result = "3026";
                                        break;
                                }
                                break;
                            case '四':
                                switch (playName)
                                {
                                    case "任选复式四中四":
                                        result = "3017";
                                        break;
                                    case "任选单式四中四":
                                        result = "3025";
                                        break;
                                }
                                break;
                        }
                        break;

                }
                // Applied after the switch, so any name containing "定位胆", including the combined
                // "定位胆定位胆" play, maps to 3011.
                if (playName.Contains("定位胆"))
                {
                    result = "3011";
                }
            }
            else if (AppState.ConfigurationState.Lottery.Group == ConfigurationStatus.LotteryGroup.GPPK10)
            {
                // Same length-then-character narrowing as the 11x5 table; the exact guess-champion
                // play has its own id, 4000.
                switch (playName?.Length)
                {
                    case 5:
                        switch (playName[2])
                        {
                            case '三':
                                switch (playName)
                                {
                                    case "猜前三单式":
                                        result = "4004";
                                        break;
                                    case "猜前三复式":
                                        result = "4003";
                                        break;
                                    case "猜前三和值":
                                        result = "4036";
                                        break;
                                }
                                break;
                            case '二':
                                switch (playName)
                                {
                                    case "猜前二单式":
                                        result = "4002";
                                        break;
                                    case "猜前二复式":
                                        result = "4001";
                                        break;
                                    case "猜前二和值":
                                        result = "4033";
                                        break;
                                }
                                break;
                            case '四':
                                switch (playName)
                                {
                                    case "猜前四单式":
                                        result = "4006";
                                        break;
                                    case "猜前四复式":
                                        result = "4005";
                                        break;
                                }
                                break;
                            case '五':
                                switch (playName)
                                {
                                    case "猜前五单式":
                                        result = "4008";
                                        break;
                                    case "猜前五复式":
                                        result = "4007";
                                        break;
                                }
                                break;
                        }
                        break;
                    case 6:
                        switch (playName)
                        {
                            case "猜冠军猜冠军":
                                result = "4000";
                                break;
                        }
                        break;

                }
                // Any positional play name maps to 4011; GetNumberList1 carries the rank in the
                // slot layout.
                if (playName.Contains("定位胆"))
                {
                    result = "4011";
                }
            }
            else if (AppState.ConfigurationState.Lottery.Group == ConfigurationStatus.LotteryGroup.GP3D)
            {
                // 3D names are matched by length first, then by one character, then by the exact
                // name.
                switch (playName?.Length)
                {
                    case 10:
                        switch (playName[3])
                        {
                            case '单':
                                switch (playName)
                                {
                                    case "三同号单选三同号单选":
                                        result = "5004";
                                        break;
                                }
                                break;
                            case '通':
                                switch (playName)
                                {
                                    case "三连号通选三连号通选":
                                        result = "5007";
                                        break;
                                }
                                break;
                            case '复':
                                switch (playName)
                                {
                                    case "二同号复选二同号复选":
                                        result = "5002";
                                        break;
                                }
                                break;
                        }
                        break;
                    case 6:
                        switch (playName[0])
                        {
                            case '三':
                                switch (playName)
                                {
                                    case "三不同号标准":
                                        result = "5005";
                                        break;
                                    case "三不同号单式":
                                        result = "5006";
                                        break;
                                }
                                break;
                            case '二':
                                switch (playName)
                                {
                                    case "二不同号标准":
                                        result = "5003";
                                        break;
                                }
                                break;
                        }
                        break;
                    case 4:
                        switch (playName)
                        {
                            case "和值和值":
                                result = "5000";
                                break;
                        }
                        break;
                    case 7:
                        switch (playName)
                        {
                            case "二同号单选复式":
                                result = "5001";
                                break;
                        }
                        break;
                    case 8:
                        switch (playName)
                        {
                            case "单号复选单号复选":
                                result = "5008";
                                break;
                        }
                        break;
                }
            }
            else if (AppState.ConfigurationState.Lottery.Group == ConfigurationStatus.LotteryGroup.UpDown)
            {
                // UpDown bets all use rule 0; the direction is sent as the "1" or "0" text built
                // by GetNumberList1.
                result = "0";
            }

            result = ReplaceMethodId(AppState.ConfigurationState.Lottery.ID, result);

            return result;
        }

        private string ReplaceMethodId(string lotteryName, string methodId)
        {
            var list = new List<string>()
            {   
               "ETHLFFC",
               "ETHL3FC",
               "TRXFFC",
               "TRX3FC",
               "BALFC",
            };
            return methodId;
        }

        /// <summary>
        /// Looks up the platform game id by the enum name in the account configuration; an unmapped
        /// type returns null, which BetsMain's int.Parse rejects.
        /// </summary>
        public override string GetBetsLotteryID(ConfigurationStatus.LotteryType pType)
        {
            AppState.AccountData.Configuration.LotteryPlatformMapping.TryGetValue(pType.ToString(), out string result);
            return result;
        }
    }
}
