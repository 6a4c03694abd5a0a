/*
 * Turns plans into bet orders for this platform, sends them and reads the reply. BetsMain builds
 * one CyLimitOrder for each play group of each plan it keeps, posts all orders as one JSON body
 * and maps the HTTP status and the reply's success flag to true or false, with a hint in pHint.
 * GetBetsLotteryID, GetNumberList1 and GetPlayMethodID supply each order's lottery ID, number text
 * and play code. The two formatting helpers branch on AppState.ConfigurationState.Lottery.Group,
 * the configured lottery, not on the plan passed in, and give an empty string for a play they do
 * not handle.
 */
namespace IntelligentPlanning
{
    using IntelligentPlanning.Models;
    using IntelligentPlanning.Models.CYYL;
    using Newtonsoft.Json;
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Diagnostics;
    using System.Linq;
    using System.Net;
    using WebLog;

    public partial class LotteryPlatform : PTBase
    {
        /// <summary>
        /// Wraps the single plan in a one-item list, so both overloads share the list version's
        /// request, relogin and error handling.
        /// </summary>
        public override bool BetsMain(ConfigurationStatus.SCPlan plan, ref string pHint)
        {
            List<ConfigurationStatus.SCPlan> mainPlanList = new List<ConfigurationStatus.SCPlan>() { plan };
            return BetsMain(mainPlanList, ref pHint);
        }

        /// <summary>
        /// The platform's reply text is passed back unchanged, with no unwrapping or decoding step.
        /// </summary>
        public override string ParseResponseText(string pResponseText)
        {
            return pResponseText;
        }

        /// <summary>
        /// Gathers the orders of all plans first and then makes a single request. On failure pHint
        /// carries the reason and the result is false. A successful send returns true and leaves
        /// pHint unchanged, except when no order was built.
        /// </summary>
        public override bool BetsMain(List<ConfigurationStatus.SCPlan> planList, ref string pHint)
        {
            // An empty list returns false before any request is made or pHint is touched.
            if (planList != null && planList.Count == 0)
                return false;

            try
            {
                // The first plan's lottery type picks the bets URL, so every plan in one call is
                // posted to that one URL.
                ConfigurationStatus.SCPlan plan = planList[0];
                string UrlString = GetBetsLine(plan.Type);
                string responseText = string.Empty;
                // Reassigned for each plan from that plan's own type, so orders in one request can
                // carry different lottery IDs.
                string lotteryId = string.Empty;

                List<CyLimitOrder> limitOrders = new List<CyLimitOrder>();

                foreach (var pPlan in planList)
                {
                    // A plan flagged IsMNBets adds no order to the request.
                    if (pPlan.IsMNBets)
                        continue;
                    lotteryId = GetBetsLotteryID(pPlan.Type);
                    foreach (string tmpItemName in pPlan.BetNumbers.Keys)
                    {
                        Dictionary<string, List<string>> itemDict = pPlan.BetNumbers[tmpItemName];
                        foreach (string tmpPlayGroup in itemDict.Keys)
                        {
                            // Play groups the plan reports as skipped add no order; the rest each
                            // become exactly one order.
                            if (pPlan.IsPlayGroupSkipped(tmpPlayGroup, true))
                                continue;

                            // The stake is times × bet count × unit money, for example 3 times ×
                            // 10 bets × 2 = 60. The unit comes from the plan's UnitType and the
                            // count from AppHelper.GetBetsCodeCount over the numbers, play and
                            // RXWZ positions.
                            decimal unitMoney = GetUnitMoney(pPlan.UnitType);
                            List<string> tmpCodeStrList = pPlan.GetPTNumberList(itemDict[tmpPlayGroup]);
                            int tmpTimes = Convert.ToInt32(pPlan.AutoTimes(tmpPlayGroup, true));
                            var lCount = AppHelper.GetBetsCodeCount(pPlan.GetPTNumberList(itemDict[tmpPlayGroup]), pPlan.Play, pPlan.RXWZ);
                            decimal betMoney = tmpTimes * lCount * unitMoney;

                            string PrizeString = GetPrize(plan.Type, pPlan.Play);
                            // The platform-syntax number text goes into the order twice: as plain
                            // text in orgNum, and LZ-string compressed to Base64 in betNum.
                            string TmpNumberString2 = GetNumberList1(tmpCodeStrList, pPlan.Play, null);
                            // issueNO is the plan's CurrentExpect, so each order is tied to the
                            // draw that plan is on.
                            CyLimitOrder limitOrder = new CyLimitOrder()
                            {
                                betCount = lCount,
                                betAmount = betMoney,
                                lotteryID = lotteryId,
                                gameID = GetPlayMethodID(pPlan.Type, pPlan.Play),
                                orgNum = TmpNumberString2,
                                betNum = Utility.LzStringHelper.CompressToBase64(TmpNumberString2),
                                issueNO = pPlan.CurrentExpect,
                                multiCount = tmpTimes,
                                mode = (int)decimal.Parse(Prize),
                                unit = unitMoney,
                                compress = 2,
                                killDouble = 0,
                            };
                            limitOrders.Add(limitOrder);
                        }
                    }
                }



                // When every plan or group was skipped, nothing is sent and the call still counts
                // as a success with the hint "投注成功".
                if (limitOrders.Count == 0)
                {
                    pHint = "投注成功";
                    return true;
                }

                // pIsBets true makes HttpHelper use AppState.BetsTimeout when that is set. pAuth
                // true adds the token header. HttpHelper sends a body starting with [ or { as
                // JSON. A 403 reply throws and ends in the catch below.
                HttpStatusCode status = HttpHelper.GetResponse1(ref responseText, UrlString, "POST", limitOrders.ToJson(), UrlString, AppState.BetsTimeout, "UTF-8", true, "", true);
                // On 401 the login is redone through AgainLoginMain with the configured lottery
                // type and the reply text. The bets are not resent here, false is returned and
                // pHint is left as it was.
                if (status == HttpStatusCode.Unauthorized)//need relogin
                {
                    AgainLoginMain(AppState.ConfigurationState.Lottery.Type, responseText, 10, false);
                    return false;
                }
                else if (status != HttpStatusCode.OK)
                {
                    // The log line records the current draw from AppState.PrizeService and the raw
                    // reply, for any status other than 200 and 401.
                    pHint = "投注失败";
                    WebLogAgent.Error("投注报错: " + AppState.PrizeService.Expect + " " + responseText);
                    return false;
                }

                // A 200 reply must still parse as CyResult<CyLimitOrderResult>. A success flag of
                // false fails the bet with the platform's own errorMessage as the hint.
                CyResult<CyLimitOrderResult> responseInfo = JsonConvert.DeserializeObject<CyResult<CyLimitOrderResult>>(responseText);
                if (!responseInfo.success)
                {
                    pHint = responseInfo.errorMessage;
                    return false;
                }

                return true;
            }
            catch (Exception ex)
            {
                // Any exception, including a 403 WebException from HttpHelper or a reply that does
                // not parse, is logged to both logs. Its message becomes the hint.
                ErrorLogger.LogError(ex.ToString(), "");
                WebLogAgent.Error("投注报错: " + ex.Message + " " + ex.StackTrace);
                pHint = ex.Message;
                return false;
            }
        }

        /// <summary>
        /// Looks up the platform's lottery ID in the account's LotteryPlatformMapping, keyed by the
        /// enum name of the type. For a type with no entry TryGetValue leaves text null, and null
        /// is returned.
        /// </summary>
        public override string GetBetsLotteryID(ConfigurationStatus.LotteryType pType)
        {
            string text;
            AppState.AccountData.Configuration.LotteryPlatformMapping.TryGetValue(pType.ToString(), out text);
            return text;
        }

        /// <summary>
        /// Formats the numbers in the platform's syntax for the configured lottery group. A group
        /// or play that none of the branches handle gives an empty string.
        /// </summary>
        public override string GetNumberList1(List<string> pNumberList, string playName, List<int> pRXWZ = null)
        {
            string result = "";
            if (AppState.ConfigurationState.Lottery.Group == ConfigurationStatus.LotteryGroup.SSC)
            {
                // For a multiple play, each entry's characters are separated by commas and the
                // entries are joined with "|", then every "*" is removed. For example "12" and
                // "345" give "1,2|3,4,5".
                if (AppHelper.IsMultiplePlay(playName))
                {
                    List<string> list = new List<string>();
                    for (int i = 0; i < pNumberList.Count; i++)
                    {
                        string text = pNumberList[i];
                        text = string.Join(",", text.ToCharArray().Select((char t) => t.ToString()).ToArray<string>());
                        list.Add(text);
                    }
                    result = AppHelper.JoinStrings(list, "|");
                    result = result.Replace("*", "");
                }
                else if (playName.Contains("定位胆"))
                {
                    if (playName.Contains("万"))
                    {
                        result = string.Join(",", pNumberList.ToArray()) + "||||";
                    }
                    else if (playName.Contains("千"))
                    {
                        result = "|" + string.Join(",", pNumberList.ToArray()) + "|||";
                    }
                    else if (playName.Contains("百"))
                    {
                        result = "||" + string.Join(",", pNumberList.ToArray()) + "||";
                    }
                    else if (playName.Contains("十"))
                    {
                        result = "|||" + string.Join(",", pNumberList.ToArray()) + "|";
                    }
                    else if (playName.Contains("个"))
                    {
                        result = "||||" + string.Join(",", pNumberList.ToArray());
                    }
                }
                else
                {
                    // Any other SSC play sends its entries joined with commas, as they are.
                    result = string.Join(",", pNumberList.ToArray());
                }
            }
            else if (AppState.ConfigurationState.Lottery.Group == ConfigurationStatus.LotteryGroup.GPPK10)
            {
                string[] array = pNumberList.ToArray();
                // PK10 复式 turns each entry's space-separated numbers into a comma list and joins
                // the entries with "|". For example "01 02" and "03" give "01,02|03". 单式 strips
                // the spaces and joins with commas, 和值 joins with commas, and any other PK10 play
                // gives "".
                if (playName.Contains("复式"))
                {
                    result = string.Join("|", (from t in pNumberList
                                               select string.Join(",", t.Split(new char[]
                                               {
                                                ' '
                                               }).ToArray<string>())).ToArray<string>());
                }
                else if (playName.Contains("单式"))
                {
                    result = string.Join(",", (from t in pNumberList
                                               select t.Replace(" ", "")).ToArray<string>());
                }
                else if (playName.Contains("和值"))
                {
                    result = string.Join(",", array);
                }
            }
            else if (AppState.ConfigurationState.Lottery.Group == ConfigurationStatus.LotteryGroup.GP3D)
            {
                string[] array = pNumberList.ToArray();
                // The two 通选 plays send "全" whatever numbers the plan holds.
                if (playName.Contains("三同号通选三同号通选") || playName.Contains("三连号通选三连号通选"))
                {
                    return "全";
                }
                else if (playName.Contains("胆拖"))
                {
                    // 胆拖 uses only the first entry. It splits the entry on '-', comma-separates
                    // the digits of each part and joins the parts with "|". For example "1-23"
                    // gives "1|2,3".
                    string text = pNumberList.FirstOrDefault<string>();
                    array = text.Split(new char[] { '-' });
                    array = array.Select((string t) => string.Join(",", t.ToCharArray().Select((char x) => x.ToString()).ToArray<string>())).ToArray<string>();
                    result = string.Join("|", array.ToArray<string>());
                    return result;
                }
                else if (playName.Contains("二同号单选复式"))
                {
                    // The first entry, such as "12-34", becomes the doubled digits of its first
                    // part and the single digits of its second, here "11,22|3,4".
                    string text2 = pNumberList.FirstOrDefault<string>();
                    array = text2.Split(new char[] { '-' });
                    array[0] = string.Join(",", from t in array.FirstOrDefault<string>().ToArray<char>() select string.Format("{0}{1}", t, t));
                    array[1] = string.Join(",", (from t in array[1].ToArray<char>() select t.ToString()).ToArray<string>());
                    result = string.Join("|", array.ToArray<string>());
                    return result;
                }
                else if (playName.Contains("二同号复选二同号复选"))
                {
                    // Each entry is doubled and suffixed with "*", so "1" becomes "11*". These, or
                    // any other 3D play's entries as they stand, are joined with commas below.
                    array = (from t in pNumberList
                             select t + t + "*").ToArray<string>();
                }
                result = string.Join(",", array.ToArray<string>());
            }
            return result;
        }

        /// <summary>
        /// Maps the app's play name to the platform's play code for the configured lottery group.
        /// An unknown name, or a group other than SSC, PK10 and 3D, gives "".
        /// </summary>
        public override string GetPlayMethodID(ConfigurationStatus.LotteryType pType, string playName)
        {
            string result = "";
            if (AppState.ConfigurationState.Lottery.Group == ConfigurationStatus.LotteryGroup.SSC)
            {
                // Named plays match the outer cases directly. Everything else falls to default,
                // where the inner lookups run in order: the 趣味 and 和值 names, then any name
                // containing 定位胆, then the 龙虎 and 不定位 names. A name matching none of them leaves
                // result empty.
                switch (playName)
                {
                    default:
                        switch (playName)
                        {
                            case "趣味一帆风顺":
                                result = "sscqw1yffs";
                                return result;
                            case "趣味好事成双":
                                result = "sscqw2hscs";
                                return result;
                            case "任二直选和值":
                                result = "ssc2rixhz";
                                return result;
                            case "任三直选和值":
                                result = "ssc3rixhz";
                                return result;
                            case "任二组选和值":
                                result = "ssc2ruxhz";
                                return result;
                        }

                        if (playName.Contains("定位胆"))
                        {
                            result = "ssc1xdwd";
                            return result;
                        }
                        switch (playName)
                        {
                            case "龙虎万千":
                                result = "sscqw2wqlh";
                                return result;
                            case "龙虎万百":
                                result = "sscqw2wblh";
                                return result;
                            case "龙虎万十":
                                result = "sscqw2wslh";
                                return result;
                            case "龙虎万个":
                                result = "sscqw2wglh";
                                return result;
                            case "龙虎千百":
                                result = "sscqw2qblh";
                                return result;
                            case "龙虎千十":
                                result = "sscqw2qslh";
                                return result;
                            case "龙虎千个":
                                result = "sscqw2qglh";
                                return result;
                            case "龙虎百十":
                                result = "sscqw2bslh";
                                return result;
                            case "龙虎百个":
                                result = "sscqw2bglh";
                                return result;
                            case "龙虎十个":
                                result = "sscqw2sglh";
                                return result;
                            case "不定位后三一码":
                                result = "ssc3x001111mbdw";
                                return result;
                            case "不定位前三一码":
                                result = "ssc3x111001mbdw";
                                return result;
                            case "不定位中三一码":
                                result = "ssc3x011101mbdw";
                                return result;
                            case "不定位五星一码":
                                result = "ssc5x111111mbdw";
                                return result;
                            case "不定位后三二码":
                                result = "ssc3x001112mbdw";
                                return result;
                            case "不定位前三二码":
                                result = "ssc3x111002mbdw";
                                return result;
                            case "不定位中三二码":
                                result = "ssc3x011102mbdw";
                                return result;
                            case "不定位五星二码":
                                result = "ssc5x111112mbdw";
                                return result;
                            case "不定位五星三码":
                                result = "ssc5x111113mbdw";
                                return result;
                        }
                        break;
                    case "前三直选单式":
                        result = "ssc3x11100ixds";
                        return result;
                    case "前三直选复式":
                        result = "ssc3x11100ixfs";
                        return result;
                    case "前三组三复式":
                        result = "ssc3x11100u3fs";
                        return result;
                    case "前三组三单式":
                        result = "ssc3x11100u3ds";
                        return result;
                    case "前三组六复式":
                        result = "ssc3x11100u6fs";
                        return result;
                    case "前三组六单式":
                        result = "ssc3x11100u6ds";
                        return result;
                    case "前三混合组选":
                        result = "ssc3x11100uxhh";
                        return result;
                    case "后三直选单式":
                        result = "ssc3x00111ixds";
                        return result;
                    case "后三直选复式":
                        result = "ssc3x00111ixfs";
                        return result;
                    case "后三组三复式":
                        result = "ssc3x00111u3fs";
                        return result;
                    case "后三组三单式":
                        result = "ssc3x00111u3ds";
                        return result;
                    case "后三组六复式":
                        result = "ssc3x00111u6fs";
                        return result;
                    case "后三组六单式":
                        result = "ssc3x00111u6ds";
                        return result;
                    case "后三混合组选":
                        result = "ssc3x00111uxhh";
                        return result;
                    case "中三直选单式":
                        result = "ssc3x01110ixds";
                        return result;
                    case "中三直选复式":
                        result = "ssc3x01110ixfs";
                        return result;
                    case "中三组三复式":
                        result = "ssc3x01110u3fs";
                        return result;
                    case "中三组三单式":
                        result = "ssc3x01110u3ds";
                        return result;
                    case "中三组六复式":
                        result = "ssc3x01110u6fs";
                        return result;
                    case "中三组六单式":
                        result = "ssc3x01110u6ds";
                        return result;
                    case "中三混合组选":
                        result = "ssc3x01110uxhh";
                        return result;
                    case "前二直选单式":
                        result = "ssc2x11000ixds";
                        return result;
                    case "前二直选复式":
                        result = "ssc2x11000ixfs";
                        return result;
                    case "前二组选单式":
                        result = "ssc2x11000uxds";
                        return result;
                    case "前二组选复式":
                        result = "ssc2x11000uxfs";
                        return result;
                    case "后二直选单式":
                        result = "ssc2x00011ixds";
                        return result;
                    case "后二直选复式":
                        result = "ssc2x00011ixfs";
                        return result;
                    case "后二组选单式":
                        result = "ssc2x00011uxds";
                        return result;
                    case "后二组选复式":
                        result = "ssc2x00011uxfs";
                        return result;
                    case "后四直选单式":
                        result = "ssc4x01111ixds";
                        return result;
                    case "后四直选复式":
                        result = "ssc4x01111ixfs";
                        return result;
                    case "后四组选24":
                        result = "ssc4x01111ux24";
                        return result;
                    case "任三直选单式":
                        result = "ssc3rixds";
                        return result;
                    case "任三直选复式":
                        result = "ssc3rixfs";
                        return result;
                    case "任三组三复式":
                        result = "ssc3ru3fs";
                        return result;
                    case "任三组六复式":
                        result = "ssc3ru6fs";
                        return result;
                    case "任二直选单式":
                        result = "ssc2rixds";
                        return result;
                    case "任二直选复式":
                        result = "ssc2rixfs";
                        return result;
                    case "任二组选单式":
                        result = "ssc2ruxds";
                        return result;
                    case "任二组选复式":
                        result = "ssc2ruxfs";
                        return result;
                    case "任三混合组选":
                        result = "ssc3ruxhh";
                        return result;
                    case "前三组选包胆":
                        result = "ssc3x11100uxbd";
                        return result;
                    case "中三组选包胆":
                        result = "ssc3x01110uxbd";
                        return result;
                    case "后三组选包胆":
                        result = "ssc3x00111uxbd";
                        return result;
                    case "前二组选包胆":
                        result = "ssc2x11000uxbd";
                        return result;
                    case "后二组选包胆":
                        result = "ssc2x00011uxbd";
                        return result;
                }
            }
            else
            {
                if (AppState.ConfigurationState.Lottery.Group == ConfigurationStatus.LotteryGroup.GPPK10)
                {
                    if (playName != null)
                    {
                        // Only five-character names are considered; the fourth character picks the
                        // 复式, 单式 or 和值 table before the exact name is compared. A null name also
                        // returns "".
                        int length = playName.Length;
                        if (length != 5)
                        {
                            return result;
                        }
                        switch (playName[3])
                        {
                            case '复':
                                switch (playName)
                                {
                                    case "猜前三复式":
                                        result = "pk10q3ixfs";
                                        return result;
                                    case "猜前二复式":
                                        result = "pk10q2ixfs";
                                        return result;
                                    case "猜前四复式":
                                        result = "pk10q4ixfs";
                                        return result;
                                    case "猜前五复式":
                                        result = "pk10q5ixfs";
                                        return result;
                                }
                                break;
                            case '单':
                                switch (playName)
                                {
                                    case "猜前三单式":
                                        result = "pk10q3ixds";
                                        return result;
                                    case "猜前二单式":
                                        result = "pk10q2ixds";
                                        return result;
                                    case "猜前四单式":
                                        result = "pk10q4ixds";
                                        return result;
                                    case "猜前五单式":
                                        result = "pk10q5ixds";
                                        return result;
                                }
                                break;
                            case '和':
                                switch (playName)
                                {
                                    case "猜前二和值":
                                        result = "pk10q2hz";
                                        return result;
                                }
                                break;
                        }
                    }
                    return result;
                }
                if (AppState.ConfigurationState.Lottery.Group == ConfigurationStatus.LotteryGroup.GP3D && playName != null)
                {
                    // The 3D names are split by length first: four characters for 和值, six with the
                    // first character for the 不同号 plays, and ten with the fourth character for the
                    // 同号 and 连号 plays. Any other length or a null name returns "".
                    switch (playName.Length)
                    {
                        case 4:
                            switch (playName)
                            {
                                case "和值和值":
                                    result = "k33xhz";
                                    return result;
                            }
                            break;
                        case 6:
                            switch (playName[0])
                            {
                                case '二':
                                    switch (playName)
                                    {
                                        case "二不同号标准":
                                            result = "k32btbz";
                                            return result;
                                        case "二不同号胆拖":
                                            result = "k32btdt";
                                            return result;
                                    }
                                    break;
                                case '三':
                                    switch (playName)
                                    {
                                        case "三不同号标准":
                                            result = "k33btbz";
                                            return result;
                                        case "三不同号胆拖":
                                            result = "k33btdt";
                                            return result;
                                    }
                                    break;
                            }
                            break;
                        case 10:
                            switch (playName[3])
                            {
                                case '单':
                                    switch (playName)
                                    {
                                        case "三同号单选三同号单选":
                                            result = "k33thbz";
                                            return result;
                                    }
                                    break;
                                case '复':
                                    switch (playName)
                                    {
                                        case "二同号复选二同号复选":
                                            result = "k32thfs";
                                            return result;
                                    }
                                    break;
                                case '通':
                                    switch (playName)
                                    {
                                        case "三同号通选三同号通选":
                                            result = "k33thtx";
                                            return result;
                                        case "三连号通选三连号通选":
                                            result = "k33lhtx";
                                            return result;
                                    }
                                    break;
                            }
                            break;
                    }
                }
            }
            return result;
        }

        // BetsMain sends the plans it is given in one request, so 合并投注 is offered.
        public LotteryPlatform()
        {
            IsCombinaBets = true;
        }
    }
}
