/*
 * The TMYL platform client (tmyl and llyl). Its API answers {"success","value"}: the login's
 * value is the token, sent as "Authorization: Bearer", and a lapsed token gets HTTP 417, upon
 * which the tmyl fetcher logs in again. The balance is TmylBalance, the rebate TmylGameInfo and
 * the odds TmylBonusInfo, whose play menus list each play under the program's play name
 * (playCode) with the id a bet sends (playInfoId) and its bonus; a play with several bonuses,
 * as the mixed ones, gives them joined by ":". A bet's value is the site's message.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using static IntelligentPlanning.ConfigurationStatus;

namespace IntelligentPlanning
{
    public class TMYL : PTBase
    {
        public override string GetLoginLine()
        {
            return GetLine() + "/api/auth/login";
        }

        public override string GetIndexCode(LotteryType pType)
        {
            // The history path embeds the lottery id from GetBetsLotteryID, so each lottery has
            // its own URL.
            return $"{GetLine()}/api/lottery/{GetBetsLotteryID(pType)}/history";
        }

        public override string GetAccountsMemLine(LotteryType pType)
        {
            return GetLine() + "/api/user/balance";
        }

        public override string GetBetsLine(LotteryType pType)
        {
            return GetLine() + "/api/lottery/bet";
        }

        public override bool WebLoginMain(string pID, string pW, ref string pHint)
        {
            string responseText = "";
            HttpHelper.GetResponse1(ref responseText, GetLoginLine(), "POST", JsonConvert.SerializeObject(new { username = pID, password = pW }), GetIndexLine(), 10000, "UTF-8", false);
            JObject result = JObject.Parse(responseText);
            // When success is false the login stops and the site's value, here the error text,
            // goes back through pHint.
            if (!(bool)result["success"])
            {
                pHint = (string)result["value"];
                return false;
            }
            // The token is set on HttpHelper's static BetsTokenKey and BetsTokenValue, so the
            // requests after it, starting with the rebate fetch below, are made under this login.
            HttpHelper.BetsTokenKey = "Authorization";
            HttpHelper.BetsTokenValue = "Bearer " + (string)result["value"];
            // The rebate answer overwrites responseText, and only the first entry of its value
            // list is read.
            HttpHelper.GetResponse1(ref responseText, GetLine() + "/api/user/rebate", "GET", "", GetIndexLine());
            TmylGameInfo gameInfo = JsonConvert.DeserializeObject<TmylGameInfo>(responseText);
            // An empty value list gives "0" through the ?. and ??.
            Rebate = gameInfo.value.FirstOrDefault()?.rebateValue ?? "0";
            return true;
        }

        public override void GetAccountsMem(LotteryType pType, SCAccountData pInfo)
        {
            // Any failure is swallowed and a false success is passed over, so pInfo.BankBalance
            // then keeps what it held before.
            try
            {
                string responseText = "";
                HttpHelper.GetResponse1(ref responseText, GetAccountsMemLine(pType), "GET", "", GetIndexLine());
                TmylBalance balance = JsonConvert.DeserializeObject<TmylBalance>(responseText);
                if (balance.success)
                {
                    // The site's sumBalance is cast to double for BankBalance.
                    pInfo.BankBalance = (double)balance.value.sumBalance;
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// The play's menu entry in the lottery's bonus document, or null when the site lacks it.
        /// </summary>
        private TmylBonusInfoMenu GetPlayMenu(LotteryType pType, string playName)
        {
            string responseText = "";
            HttpHelper.GetResponse1(ref responseText, $"{GetLine()}/api/lottery/{GetBetsLotteryID(pType)}/bonus", "GET", "", GetIndexLine());
            TmylBonusInfo bonusInfo = JsonConvert.DeserializeObject<TmylBonusInfo>(responseText);
            // Every call fetches the bonus document afresh; the menus are flattened from groups
            // through subgroups, and the first whose playCode equals the play name wins.
            return bonusInfo.playMenuGroups.SelectMany(g => g.playSubGroups).SelectMany(g => g.playMenus).FirstOrDefault(m => m.playCode == playName);
        }

        public override string GetPrize(LotteryType pType, string playName)
        {
            // The cache key joins the platform account id, lottery type and play, e.g. PTID 7,
            // type A and play B give "7_A_B".
            string key = $"{AppState.AccountData.PTID}_{pType}_{playName}";
            if (PrizeStorage.TryGetValue(key, out string prize))
            {
                return prize;
            }
            try
            {
                TmylBonusInfoMenu menu = GetPlayMenu(pType, playName);
                if (menu == null)
                {
                    // A missing play yields "" and is not cached, so the next call asks the site
                    // again.
                    return "";
                }
                // Several bonuses are joined in menu order, e.g. bonuses 9.8 and 19.6 give
                // "9.8:19.6".
                prize = string.Join(":", menu.playMenuInfos.Select(i => i.bonus));
                PrizeStorage[key] = prize;
                return prize;
            }
            catch
            {
                // A failed fetch or parse also gives "" without caching.
                return "";
            }
        }

        public override string GetPlayMethodID(LotteryType pType, string playName)
        {
            try
            {
                // Only the first playMenuInfos entry's playInfoId is used; a missing menu or entry
                // gives "".
                return GetPlayMenu(pType, playName)?.playMenuInfos.FirstOrDefault()?.playInfoId ?? "";
            }
            catch
            {
                return "";
            }
        }

        public override bool BetsMain(SCPlan plan, ref string pHint)
        {
            return BetsMain(new List<SCPlan> { plan }, ref pHint);
        }

        public override bool BetsMain(List<SCPlan> planList, ref string pHint)
        {
            List<object> bets = new List<object>();
            foreach (SCPlan plan in planList)
            {
                // Resolved once per plan, which costs one bonus-document request each, and shared
                // by all that plan's groups.
                string playId = GetPlayMethodID(plan.Type, plan.Play);
                foreach (Dictionary<string, List<string>> groups in plan.BetNumbers.Values)
                {
                    foreach (string group in groups.Keys)
                    {
                        if (plan.IsPlayGroupSkipped(group, true))
                        {
                            continue;
                        }
                        List<string> numbers = plan.GetPTNumberList(groups[group]);
                        // One bet entry per remaining group; stakes is counted from the same
                        // converted numbers that betNo is built from.
                        bets.Add(new { playId, betNo = GetNumberList1(numbers, plan.Play, plan.RXWZ), multiple = (int)plan.AutoTimes(group, true), unitMoney = GetUnitMoney(plan.UnitType), stakes = AppHelper.GetBetsCodeCount(numbers, plan.Play, plan.RXWZ) });
                    }
                }
            }
            // With no entries no request is made and pHint keeps its old value.
            if (bets.Count == 0)
            {
                return false;
            }
            // Lottery and issue come from the first plan only, so the whole list is posted as one
            // issue of one lottery.
            string data = JsonConvert.SerializeObject(new { gameCode = GetBetsLotteryID(planList[0].Type), numero = planList[0].CurrentExpect, bets });
            string responseText = "";
            HttpHelper.GetResponse1(ref responseText, GetBetsLine(planList[0].Type), "POST", data, GetIndexLine(), 10000, "UTF-8", true, "", true);
            JObject result = JObject.Parse(responseText);
            // pHint gets the site's value whether the bet succeeded or not.
            pHint = (string)result["value"];
            return (bool)result["success"];
        }
    }
}
