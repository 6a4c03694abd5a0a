/*
 * The account's configuration: which platforms and lotteries it offers, the texts, links and
 * images the window shows, the switches that hide or open parts of it, limits, keys and the
 * platforms' lottery mappings. A new one holds the defaults: every lottery of the lottery list,
 * no platform filter (EnabledLineNames null), empty texts and no limits.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Xml;
using IntelligentPlanning.Properties;

namespace IntelligentPlanning
{
    public partial class ConfigurationStatus
    {
        public class AccountConfiguration
        {
            public string FNEncryptKey = "CXGFN";
            public string EncryptKey = "";
            public double TieMultiplier = 1.0;
            public List<string> PTNameList = new List<string>();
            public List<string> SkipPTNameList = new List<string>();
            public List<string> TJPTNameList = new List<string>();
            public List<string> XYPTNameList = new List<string>();
            public List<string> PTImageNameList = new List<string>();
            public List<string> CXGLMNameList = new List<string>();
            // Null means every line is enabled.
            public List<string> EnabledLineNames;
            public List<string> LotteryList = GetDefaultLotteryList();
            public List<string> SkipLotteryNameList = new List<string>();
            public bool IsSendUserID, QuickOpen, DownMore, NoWebLogin, ViewAppName, HideLSTJ, FixAppText, IsHideMNBets, bool_2;
            public bool StopLogin, OpenXYPT, OpenHMBG, MustUpdate, LotteryLoginCountSort, IsSpeedLine, PTLoginCountSort, CanJoinFNPH, IsHideFNPHSearch;
            public string FollowFNDSHint = "", ScrollText = "", QQ = "", QQHint = "", QQGroup = "", BetsHint = "", ZBJUrl = "";
            public string SwitchHint = "", SwitchUrl = "", StopLoginHint = "", ImageLink = "", AppTag = "", UpdateHint = "", WebUrl = "";
            public string BetsBeginHint = "", BetsEndHint = "", BasePrize = "", RefreshAccountsTime = "";
            public string OpenDataUrl = AppInfo.OpenDataUrl;
            public List<MoreAppData> MoreAppList = new List<MoreAppData>();
            public Dictionary<string, string> ImageLinkDic = new Dictionary<string, string>();
            public List<Image> ImageList = new List<Image>();
            public Dictionary<string, string> FNPHImageLinkDic = new Dictionary<string, string>();
            public List<Image> FNPHImageList = new List<Image>();
            // Platforms shown only after this many logins; 0 shows them all.
            public int HidePTLoginCount;
            // Schemes that may bet at once, 0 for any number; plans a shared bet may carry, -1 for any.
            public int FNUsed;
            public int MaxSharePlanCount = -1;
            public Dictionary<string, string> LotteryPlatformMapping = new Dictionary<string, string>();
            public Dictionary<string, string> MaxRebateDic = new Dictionary<string, string>();
            public Dictionary<string, string> LotteryMapping = new Dictionary<string, string>();

            /// <summary>
            /// The DES key for shared content: the sharer's password, or the scheme key when the
            /// password is empty.
            /// </summary>
            public string method_0(string password)
            {
                return string.IsNullOrEmpty(password) ? FNEncryptKey : password;
            }

            /// <summary>
            /// The ID of every lottery in the lottery list.
            /// </summary>
            public static List<string> GetDefaultLotteryList()
            {
                List<string> list = new List<string>();
                XmlDocument xmlDocument = new XmlDocument();
                xmlDocument.LoadXml(Resources.LotteryList);
                foreach (XmlNode xmlNode in xmlDocument.SelectSingleNode("Lotterys").SelectNodes("Lottery"))
                {
                    list.Add(BetCalculator.GetAttributeText(xmlNode, "ID", ""));
                }
                return list;
            }
        }
    }
}
