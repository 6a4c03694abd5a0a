/*
 * The follow-bet side of the vendor's account service (see RandomHelper for the protocol): how
 * many plans the followed user, ranking or master has shared for this issue, fetching them one
 * by one into SCPlans, and the FNPH ranking list.
 */
using System.Collections.Generic;
using Newtonsoft.Json.Linq;
using static IntelligentPlanning.ConfigurationStatus;

namespace IntelligentPlanning
{
    public static class AccountService
    {
        public static string getCJEncrypt(string userID)
        {
            return RandomHelper.getCJEncrypt(userID);
        }

        /// <summary>
        /// Whom this bet set follows, for the issue: the share code, or the ranking or master key.
        /// </summary>
        private static JObject GetFollowData(AutoBets autoBets)
        {
            ShareBets share = autoBets.ShareBetsInfo;
            string code = (share.BetsTypeInfo == BetsType.FollowBets) ? share.ShareCode : ((share.BetsTypeInfo == BetsType.FollowFND) ? share.FNDSKey : share.FNPHKey);
            return new JObject { ["code"] = code, ["expect"] = autoBets.Expect };
        }

        public static bool smethod_33(AutoBets autoBets, ref int count, ref string errorHint)
        {
            JObject result = RandomHelper.Post("followcount", GetFollowData(autoBets));
            if (!RandomHelper.IsOk(result))
            {
                errorHint = (string)result["msg"] ?? "";
                return false;
            }
            count = (int)result["data"];
            return true;
        }

        /// <summary>
        /// Fetches the shared plans at the given indexes into list; an index that fails stays in
        /// FollowErrorIndexList for the next round. FollowYes tells whether all have come.
        /// </summary>
        public static void smethod_35(AutoBets autoBets, List<int> indexes, ref List<SCPlan> list)
        {
            ShareBets share = autoBets.ShareBetsInfo;
            foreach (int index in indexes)
            {
                JObject data = GetFollowData(autoBets);
                data["index"] = index;
                JObject result = RandomHelper.Post("followplan", data);
                string content = RandomHelper.GetText(result);
                if (content != "")
                {
                    // The plan as the sharer bet it; whether it is bet for real is the follower's choice.
                    SCPlan plan = new SCPlan { LoadPlanListData = content, IsMNBets = false };
                    list.Add(plan);
                    share.FollowErrorIndexList.Remove(index);
                }
                else
                {
                    share.FollowErrorHint = (string)result["msg"] ?? "";
                    if (!share.FollowErrorIndexList.Contains(index))
                    {
                        share.FollowErrorIndexList.Add(index);
                    }
                }
            }
            share.FollowYes = share.FollowErrorIndexList.Count == 0;
        }

        /// <summary>
        /// The FNPH ranking for the query as FNPH/Item XML in message; flag is the service's mark
        /// of the list.
        /// </summary>
        public static bool GetFNPHList(ref string flag, ref string message, string query)
        {
            JObject result = RandomHelper.Post("fnphlist", new JObject { ["query"] = query });
            flag = (string)result["msg"] ?? "";
            message = RandomHelper.GetText(result);
            return RandomHelper.IsOk(result);
        }
    }
}
