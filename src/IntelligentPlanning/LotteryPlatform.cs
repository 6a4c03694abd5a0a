/*
 * Implements a client for one betting platform's web API on top of PTBase: it builds endpoint URLs
 * from GetLine, logs in and keeps a token, reads the account balance and resolves prize values.
 * WebLoginMain stores the returned token in HttpHelper's static BetsTokenKey and BetsTokenValue
 * and sets a static expiry three hours ahead. DoRefreshToken checks that expiry and logs in again
 * with the saved credentials once it has passed. GetPrize reads the group config and caches its
 * results in PrizeStorage per account, lottery type and play name, building a colon-joined prize
 * through GetMixPrize for some SSC play names.
 */
namespace IntelligentPlanning
{
    using IntelligentPlanning.Models;
    using IntelligentPlanning.Models.CYYL;
    using Newtonsoft.Json;
    using System;
    using System.Diagnostics;
    using System.Linq;
    using System.Net;
    using WebLog;

    public partial class LotteryPlatform : PTBase
    {
        /// <summary>
        /// Sent as the equip field of the login request; subclasses can override it.
        /// </summary>
        protected virtual string Key { get { return "00000000-0000-0000-0000-000000000000"; } }

        private static int TokenExpireTime { get; set; } = 10800;// 3hr

        /// <summary>
        /// Shared by all instances; it stays at DateTime.MinValue until a login succeeds, so the
        /// first DoRefreshToken call always logs in.
        /// </summary>
        private static DateTime ExpireTime { get; set; }

        private int BasePrize { get; set; }

        public override string GetIndexCode(ConfigurationStatus.LotteryType pType)
        {
            return GetLine() + "/web/cty/issue/" + GetBetsLotteryID(pType);
        }

        public override string GetLoginLine()
        {
            return GetLine() + "/web/login?ga=1";
        }

        public override string GetAccountsMemLine(ConfigurationStatus.LotteryType pType)
        {
            return GetLine() + "/web/member/info";
        }

        public override string GetBetsLine(ConfigurationStatus.LotteryType pType)
        {
            return GetLine() + "/web/limit_order";
        }

        public override bool WebLoginMain(string pID, string pW, ref string pHint)
        {
            try
            {
                CyLoginInput RequestInput = new CyLoginInput()
                {
                    username = pID,
                    password = pW,
                    equip = Key,
                    deviceID = Utility.DateTimeUtility.GetUnixTime(),
                };
                string control = string.Empty;

                string LoginUrl = GetLoginLine();
                string responseText = string.Empty;
                // The HTTP status is checked only after the body parses, so a non-JSON error page
                // ends in the catch below with the generic hint.
                var status = HttpHelper.GetResponse1(ref responseText, LoginUrl, "POST", RequestInput.ToJson(), control, 10000, "UTF-8", true, "", false);
                CyResult<CyLoginResult> toJObject;
                try
                {
                    toJObject = JsonConvert.DeserializeObject<CyResult<CyLoginResult>>(responseText);
                }
                catch (Exception ex)
                {
                    pHint = "登录失败";
                    WebLogAgent.Warn("登录失败, " + RequestInput.username + " - " + responseText);
                    return false;
                }

                // Either a non-OK status or success set to false fails the login; the server's
                // errorMessage is appended to the hint.
                if (status != HttpStatusCode.OK || !toJObject.success)
                {
                    string message = toJObject == null ? string.Empty : toJObject.errorMessage;
                    pHint = "登录失败 - " + message;
                    return false;
                }

                // The token goes into HttpHelper's static header fields, and the expiry restarts
                // from now.
                HttpHelper.BetsTokenKey = "Authorization";
                HttpHelper.BetsTokenValue = toJObject.items.token;
                ExpireTime = DateTime.Now.AddSeconds(TokenExpireTime);
                return true;
            }
            catch (Exception)
            {
                // Any other exception, such as a network failure, is reported through the hint
                // rather than rethrown.
                pHint = "登录失败 - 网络异常";
            }

            return false;
        }

        public override void GetAccountsMem(ConfigurationStatus.LotteryType pType, ConfigurationStatus.SCAccountData pInfo)
        {
            try
            {
                string UrlString = GetAccountsMemLine(pType);
                string referer = GetIndexLine();

                string responseText = string.Empty;
                // Uses the index line as referer; any failure is swallowed and the balance keeps
                // its previous value.
                var res1 = HttpHelper.GetResponse1(ref responseText, UrlString, "GET", string.Empty, referer, 10000, "UTF-8", true, "", false);
                CyResult<CyMemberInfo> CurrentAccountInfo = JsonConvert.DeserializeObject<CyResult<CyMemberInfo>>(responseText);
                // Only a success response updates the shared AppState balance, converting
                // balanceAmount to double.
                if (CurrentAccountInfo.success)
                    AppState.AccountData.BankBalance = (double)CurrentAccountInfo.items.balanceAmount;
            }
            catch
            {

            }
        }

        public override string GetPrize(ConfigurationStatus.LotteryType pType, string playName)
        {
            string betsLotteryID = GetBetsLotteryID(pType);
            string url = GetLine() + "/web/cty/group/config/" + betsLotteryID;
            string responseText = string.Empty;
            try
            {
                // The key combines account, lottery type and play name, so a cached value is
                // returned without any request.
                string key = $"{AppState.AccountData.PTID}_{pType}_{playName}";
                if (PrizeStorage.TryGetValue(key, out string tmpPrize))
                    return tmpPrize;
                var res1 = HttpHelper.GetResponse1(ref responseText, url, "GET", string.Empty, GetIndexLine(), 10000, "UTF-8", true, "", false);
                CyResult<CyGroupConfig> CurrentAccountInfo = JsonConvert.DeserializeObject<CyResult<CyGroupConfig>>(responseText);
                // maxMode is formatted with "#.#", so a whole value such as 1960 becomes "1960".
                Prize = CurrentAccountInfo.items.maxMode.ToString("#.#");

                if (GetMixPrize(pType, playName, Prize, out string mixPrize))
                {
                    PrizeStorage.Add(key, mixPrize);
                    return mixPrize;
                }

                // Play names without a mixed form fall back to the base prize, which is cached as
                // well.
                string BaseupPrize = base.GetPrize(pType, playName);

                PrizeStorage.Add(key, BaseupPrize);
                return BaseupPrize;
            }
            catch
            {

            }
            // Reached only after an exception; this fallback is not cached, so the next call sends
            // the request again.
            return base.GetPrize(pType, playName);
        }

        /// <summary>
        /// Returns true with a colon-joined prize only for SSC lotteries with a matching play name;
        /// otherwise mixPrize stays empty and false is returned.
        /// </summary>
        private bool GetMixPrize(ConfigurationStatus.LotteryType pType, string playName, string prize, out string mixPrize)
        {
            mixPrize = string.Empty;
            if (AppState.ConfigurationState.Lottery.Group == ConfigurationStatus.LotteryGroup.SSC)
            {
                if (playName.Contains("龙虎") && !playName.Contains("新"))
                {
                    string BaseupPrize = base.GetPrize(pType, playName);
                    // Example: prize "1960" and base "4.4" give 1960/100/2 = 9.8 and 4.4/2 = 2.2,
                    // so mixPrize is "2.2:2.2:9.8".
                    decimal prizemix = (decimal.Parse(prize) / 100) / 2;
                    decimal BaseupPrize2 = decimal.Parse(BaseupPrize) / 2;
                    mixPrize = $"{BaseupPrize2}:{BaseupPrize2}:{prizemix}";
                    return true;
                }
                else if (playName.Contains("混合组选") || playName.Contains("三组选包胆"))
                {
                    string BaseupPrize = base.GetPrize(pType, playName);
                    decimal prizemix = decimal.Parse(BaseupPrize);
                    decimal BaseupPrize2 = prizemix / 2;
                    // Example: base "320" gives "320:160", the base prize followed by its half.
                    mixPrize = $"{BaseupPrize}:{BaseupPrize2}";
                    return true;
                }
            }
            return false;
        }

        public override void DoRefreshToken()
        {
            // Until the stored expiry passes this returns at once, so frequent calls send no
            // request.
            if (DateTime.Now < ExpireTime)
                return;

            try
            {
                string pHint = string.Empty;
                // A failed re-login leaves ExpireTime in the past, so the next call tries again;
                // each failure goes to both the error history and the log.
                if (!WebLoginMain(AppState.AccountData.PTID, AppState.AccountData.PTPW, ref pHint))
                {
                    AppStatus.AddErrorMessage(new ExecutionHistory() { Type = "登入展延失败", Message = "无法自动重新登入(" + pHint + ")" });
                    WebLogAgent.Error("无法自动重新登入(" + pHint + ")");
                }
            }
            catch (Exception ex)
            {
                AppStatus.AddErrorMessage(new ExecutionHistory() { Type = "登入展延失败", Message = "无法自动重新登入(" + ex.Message + ")" });
                WebLogAgent.Error("无法自动重新登入(" + ex.Message + ") " + ex.StackTrace);
            }
        }
    }
}
