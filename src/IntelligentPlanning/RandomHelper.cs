/*
 * The client of the vendor's account service, whose address is the AccountServiceUrl setting.
 * Every call posts JSON to {AccountServiceUrl}/api/<action> with the app name and the user's ID
 * (a sharer's call, the share ID SendUserID), and the service answers
 * {"ok":true|false,"msg":"...","data":...}. It keeps the login counts per platform and lottery,
 * the super-encryption (CJEncrypt) keys, the schemes a user shares with the accounts below him,
 * and the plans shared for following and the FNPH ranking. A call that gets no answer counts as
 * refused. AccountService holds the calls of the follow-bet side.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using static IntelligentPlanning.ConfigurationStatus;

namespace IntelligentPlanning
{
    public static class RandomHelper
    {
        public static string GetServiceUrl()
        {
            return (ConfigurationManager.AppSettings["AccountServiceUrl"] ?? "").TrimEnd('/');
        }

        /// <summary>
        /// Posts the call, the sharer's by the share ID; an unreachable service or an unreadable
        /// answer gives ok false.
        /// </summary>
        internal static JObject Post(string action, JObject data, bool sharer = false)
        {
            try
            {
                data["app"] = AppState.AccountData?.AppName;
                data["user"] = sharer ? AppState.AccountData?.SendUserID : AppState.AccountData?.ID;
                string text = "";
                HttpHelper.GetResponse(ref text, GetServiceUrl() + "/api/" + action, "POST", data.ToString(Formatting.None), "", 10000, "UTF-8", false);
                return JObject.Parse(text);
            }
            catch (Exception ex)
            {
                return new JObject { ["ok"] = false, ["msg"] = ex.Message };
            }
        }

        internal static bool IsOk(JObject result)
        {
            return (bool?)result["ok"] ?? false;
        }

        /// <summary>
        /// The text the call answered with, or "" when it failed.
        /// </summary>
        internal static string GetText(JObject result)
        {
            return IsOk(result) ? (string)result["data"] ?? "" : "";
        }

        public static Dictionary<string, int> GetPtLoginCounts()
        {
            JObject result = Post("ptlogincounts", new JObject());
            return IsOk(result) ? result["data"].ToObject<Dictionary<string, int>>() : new Dictionary<string, int>();
        }

        public static Dictionary<string, int> GetLotteryLoginCounts(string ptName)
        {
            JObject result = Post("lotterylogincounts", new JObject { ["pt"] = ptName });
            return IsOk(result) ? result["data"].ToObject<Dictionary<string, int>>() : new Dictionary<string, int>();
        }

        /// <summary>
        /// Counts a login of this platform account for the statistics above.
        /// </summary>
        public static void RecordUserID(string ptUserID)
        {
            Post("recorduser", new JObject { ["pt"] = AppState.PrizeService.PTName, ["ptuser"] = ptUserID, ["lottery"] = AppState.ConfigurationState?.Lottery?.Name });
        }

        /// <summary>
        /// The super-encryption key of the given user, or the sharer's own for "".
        /// </summary>
        public static string getCJEncrypt(string userID)
        {
            JObject result = Post("getcjencrypt", new JObject { ["of"] = userID }, userID == "");
            return GetText(result);
        }

        public static bool updateCJEncrypt(string value)
        {
            return IsOk(Post("updatecjencrypt", new JObject { ["value"] = value }, true));
        }

        /// <summary>
        /// The number the service hands this account at start-up.
        /// </summary>
        public static string smethod_24()
        {
            JObject result = Post("randomnum", new JObject());
            return GetText(result);
        }

        public static bool DeleteUploadedSchemes()
        {
            return IsOk(Post("deleteschemes", new JObject(), true));
        }

        public static bool UploadScheme(string group, string name, string chType, string play, string value)
        {
            return IsOk(Post("uploadscheme", new JObject { ["group"] = group, ["name"] = name, ["chtype"] = chType, ["play"] = play, ["value"] = value }, true));
        }

        public static bool FinishUpload(int schemeCount, int btfnCount)
        {
            return IsOk(Post("finishupload", new JObject { ["schemes"] = schemeCount, ["btfn"] = btfnCount }, true));
        }

        /// <summary>
        /// The IDs, comma-separated, the sharing user lets download his schemes.
        /// </summary>
        public static string GetFollowUserList(string shareUser)
        {
            JObject result = Post("followusers", new JObject { ["of"] = shareUser });
            return GetText(result);
        }

        public static bool GetSharedSchemeCount(string shareUser, string shareCode, ref string msg, ref int schemeCount, ref int btfnCount)
        {
            JObject result = Post("schemecount", new JObject { ["of"] = shareUser, ["code"] = shareCode });
            msg = (string)result["msg"] ?? "";
            if (!IsOk(result))
            {
                return false;
            }
            schemeCount = (int)result["data"]["schemes"];
            btfnCount = (int)result["data"]["btfn"];
            return true;
        }

        /// <summary>
        /// The index-th shared scheme of the group as Scheme/Item/{FNName,Value} XML.
        /// </summary>
        public static bool DownloadScheme(string group, string shareUser, int index, ref string msg, ref string xml)
        {
            JObject result = Post("downloadscheme", new JObject { ["group"] = group, ["of"] = shareUser, ["index"] = index });
            msg = (string)result["msg"] ?? "";
            xml = GetText(result);
            return IsOk(result);
        }

        /// <summary>
        /// Sends this plans for the followers, each as its LoadPlanListData, and marks the
        /// plans the service took as shared (addShare).
        /// </summary>
        public static bool SendSharePlans(AutoBets autoBets, List<SCPlan> plans, ref string errorHint)
        {
            JArray items = new JArray();
            plans.ForEach(p => items.Add(p.LoadPlanListData));
            JObject result = Post("sendplans", new JObject { ["expect"] = autoBets.Expect, ["plans"] = items }, true);
            if (!IsOk(result))
            {
                errorHint = (string)result["msg"] ?? "";
                return false;
            }
            plans.ForEach(p => p.addShare = true);
            return true;
        }

        public static void UpdateShareCount(AutoBets autoBets, int sendCount, bool isBetsYes)
        {
            Post("sharecount", new JObject { ["expect"] = autoBets.Expect, ["count"] = sendCount, ["bets"] = isBetsYes }, true);
        }

        public static void UploadFNPH(FNPH fnph)
        {
            Post("uploadfnph", new JObject { ["fnph"] = JObject.FromObject(fnph) }, true);
        }
    }
}
