/*
 * How a run shares or follows bets: the mode (BetsTypeInfo), the plans to send or follow and
 * their counts per draw, the follow settings read from the registry and the money already followed.
 * A share code is the superior's user id as "S" + Base64 of its UTF-8 text; ShareUser is the user a
 * share code names, "" for a code that is not one. The ranking (FNPHKey) and master (FNDSKey) keys are
 * "AppName|PTID|UserID|LotteryID" (FNPH.FNPHKey); the superior, platform and lottery are read from
 * the key of the mode in use, and a key without a platform id follows on any platform.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace IntelligentPlanning
{
    public partial class ConfigurationStatus
    {
        public class ShareBets
        {
            public BetsType BetsTypeInfo = BetsType.FNBets;
            public List<SCPlan> SendPlanList = new List<SCPlan>();
            public List<SCPlan> FollowPlanList = new List<SCPlan>();
            public List<int> FollowErrorIndexList = new List<int>();
            public Dictionary<string, int> SendPlanCountDic = new Dictionary<string, int>();
            public Dictionary<string, int> FollowPlanCountDic = new Dictionary<string, int>();
            public string SendErrorHint = "";
            public string FollowErrorHint = "";
            public bool FollowYes;
            public bool JoinFNPH;
            public double CurrentBetsMoney;
            public string ShareCode = "";
            public string FNPHKey = "";
            public string FNDSKey = "";
            public string MaxBetsMoney = "";
            public string FNDSMaxBetsMoney = "";

            public static string GetEncodeShareCode(string userId)
            {
                return "S" + Convert.ToBase64String(Encoding.UTF8.GetBytes(userId ?? ""));
            }

            public static string GetDecodeShareCode(string shareCode)
            {
                try
                {
                    return shareCode.StartsWith("S") ? Encoding.UTF8.GetString(Convert.FromBase64String(shareCode.Substring(1))) : "";
                }
                catch
                {
                    return "";
                }
            }

            public string ShareUser
            {
                get { return GetDecodeShareCode(this.ShareCode ?? ""); }
            }

            private string GetKeyPart(int index)
            {
                string[] parts = ((this.BetsTypeInfo == BetsType.FollowFND) ? this.FNDSKey : this.FNPHKey).Split('|');
                return (parts.Length == 4) ? parts[index] : "";
            }

            public string PlatformName
            {
                get { return this.GetKeyPart(0); }
            }

            public bool IsAnyPlatform
            {
                get { return this.GetKeyPart(1) == ""; }
            }

            public string SuperiorUser
            {
                get { return this.GetKeyPart(2); }
            }

            public string FNPHLotteryID
            {
                get { return this.GetKeyPart(3); }
            }
        }
    }
}
