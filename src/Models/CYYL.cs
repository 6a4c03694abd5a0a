/*
 * The CYYL platform's JSON shapes (LotteryPlatform and the cyyl fetcher): the result wrapper, the
 * login, member, group-config and issue documents, and the limit order a bet posts.
 */
using System.Collections.Generic;

namespace IntelligentPlanning.Models.CYYL
{
    public partial class CyResult<T>
    {
        /// <summary>
        /// success decides the outcome; errorMessage carries the reason when it is false, and items
        /// holds the payload typed by T.
        /// </summary>
        public bool success;
        public string errorMessage;
        public T items;
    }
    public partial class CyGroupConfig
    {
        public decimal maxMode;
    }
    public partial class CyLimitOrder
    {
        /// <summary>
        /// betCount, multiCount and mode are ints, while betAmount and unit are decimal.
        /// </summary>
        public int betCount;
        public decimal betAmount;
        public string lotteryID;
        public string gameID;
        /// <summary>
        /// The numbers go in two string fields, orgNum and betNum, beside the issueNO they are bet
        /// on.
        /// </summary>
        public string orgNum;
        public string betNum;
        public string issueNO;
        public int multiCount;
        public int mode;
        public decimal unit;
        public int compress;
        public int killDouble;
    }
    public partial class CyLimitOrderResult
    {
    }
    public partial class CyLoginInput
    {
        public string username;
        public string password;
        public string equip;
        public string deviceID;
    }
    public partial class CyLoginResult
    {
        public string token;
    }
    public partial class CyMemberInfo
    {
        /// <summary>
        /// The balance is a decimal, not the double used by the dzyl and fdyl balances.
        /// </summary>
        public decimal balanceAmount;
    }
    public partial class CyIssue
    {
        /// <summary>
        /// One issue document gives both the past draws, each an issueNO with its openCode, and the
        /// next issue's number.
        /// </summary>
        public List<CyOpenCode> openCodes;
        public CyNextIssue nextIssue;
    }
    public partial class CyOpenCode
    {
        public string issueNO;
        public string openCode;
    }
    public partial class CyNextIssue
    {
        public string issueNO;
    }
}
