/*
 * The SUND platform client. Its API wraps every request in "data" and answers {"code","msg",
 * "data"} with short keys, as the sund fetcher reads the draws ({"data":<lotteryId>} posted to
 * GetIndexCode, "n" the issue and "o" the numbers). The login returns the token, sent as the
 * Authorization header, and the base prize "r". The site shows no balance before a bet: the bet
 * answer carries it ("b"), so until then the balance stays unknown (-1) and the window says so.
 * Plays go by the program's own names.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using static IntelligentPlanning.ConfigurationStatus;

namespace IntelligentPlanning
{
    public class SUND : PTBase
    {
        // The balance the last bet's answer gave, unknown (-1) from the login.
        private double betsBalance = -1.0;

        public override string GetLoginLine()
        {
            return GetLine() + "/api/user/login";
        }

        public override string GetIndexCode(LotteryType pType)
        {
            return GetLine() + "/api/lottery/history";
        }

        public override string GetBetsLine(LotteryType pType)
        {
            return GetLine() + "/api/lottery/bet";
        }

        public override bool WebLoginMain(string pID, string pW, ref string pHint)
        {
            string responseText = "";
            string data = JsonConvert.SerializeObject(new { data = new { n = pID, p = pW } });
            HttpHelper.GetResponse1(ref responseText, GetLoginLine(), "POST", data, GetIndexLine(), 10000, "UTF-8", false);
            JObject result = JObject.Parse(responseText);
            if ((int)result["code"] != 0)
            {
                pHint = (string)result["msg"];
                return false;
            }
            HttpHelper.BetsTokenKey = "Authorization";
            HttpHelper.BetsTokenValue = (string)result["data"]["t"];
            Prize = (string)result["data"]["r"];
            betsBalance = -1.0;
            return true;
        }

        public override string GetPlayMethodID(LotteryType pType, string playName)
        {
            return playName;
        }

        public override void GetAccountsMem(LotteryType pType, SCAccountData pInfo)
        {
            pInfo.BankBalance = betsBalance;
        }

        public override bool BetsMain(SCPlan plan, ref string pHint)
        {
            return BetsMain(new List<SCPlan> { plan }, ref pHint);
        }

        /// <summary>
        /// One post per issue with a line per play group; pHint gets "投注成功" or the site's msg.
        /// </summary>
        public override bool BetsMain(List<SCPlan> planList, ref string pHint)
        {
            List<object> bets = new List<object>();
            foreach (SCPlan plan in planList)
            {
                foreach (Dictionary<string, List<string>> groups in plan.BetNumbers.Values)
                {
                    foreach (string group in groups.Keys)
                    {
                        if (plan.IsPlayGroupSkipped(group, true))
                        {
                            continue;
                        }
                        List<string> numbers = plan.GetPTNumberList(groups[group]);
                        bets.Add(new { p = GetPlayMethodID(plan.Type, plan.Play), c = GetNumberList1(numbers, plan.Play, plan.RXWZ), m = (int)plan.AutoTimes(group, true), u = GetUnitMoney(plan.UnitType) });
                    }
                }
            }
            if (bets.Count == 0)
            {
                return false;
            }
            string data = JsonConvert.SerializeObject(new { data = new { i = GetBetsLotteryID(planList[0].Type), n = planList[0].CurrentExpect, b = bets } });
            string responseText = "";
            HttpHelper.GetResponse1(ref responseText, GetBetsLine(planList[0].Type), "POST", data, GetIndexLine(), 10000, "UTF-8", true, "", true);
            JObject result = JObject.Parse(responseText);
            if ((int)result["code"] != 0)
            {
                pHint = (string)result["msg"];
                IsConnectBreak = CheckBreakConnect(pHint);
                return false;
            }
            AppState.AccountData.BankBalance = betsBalance = (double)result["data"]["b"];
            pHint = "投注成功";
            return true;
        }
    }
}
