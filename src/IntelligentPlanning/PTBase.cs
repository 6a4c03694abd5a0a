/*
 * The base of every betting-platform client. It holds the state the window, BetCalculator and
 * OpenCodeFetcher read through AppState.PrizeService (login flags, the line list, the next issue,
 * the prize cache) and the defaults each client overrides: URL builders, login, balance, odds and
 * bets. Where one thing goes by several names the names lead to one place: the bet-response
 * message methods each fall through to the next until a client overrides one, the three VR-host
 * methods likewise, and NeedRelogin and IsDisconnected are IsConnectBreak.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using static IntelligentPlanning.ConfigurationStatus;

namespace IntelligentPlanning
{
    public class PTBase
    {
        public bool PTLoginStatus;

        public bool IsLoginRun;

        /// <summary>
        /// True until the window has loaded the bet plans of this login; logout sets it again.
        /// </summary>
        public bool IsLoadBets = true;

        public bool IsCombinaBets;

        public bool IsHTLoginMain;

        public bool IsLoadWebLogin;

        public bool AnalysisVerifyCode;

        public bool LoginMain;

        public bool IsSkipRX;

        public bool IsStopBets;

        public bool IsLoginVR;

        /// <summary>
        /// The issue to bet on next and its site id, written by the fetchers and the WebSocket.
        /// Never null: the fetchers call Expect.Equals.
        /// </summary>
        public string Expect = "";

        public string ExpectID = "";

        public string UserID = "";

        /// <summary>
        /// The line the login used; the line grid marks the row equal to it.
        /// </summary>
        public string LoginUrl = "";

        /// <summary>
        /// Platform id and name from the chosen platform-list entry; PTID keys MaxRebateDic.
        /// </summary>
        public string PTID = "";

        public string PTName = "";

        public List<string> LineList = new List<string>();

        /// <summary>
        /// -1 until a login picks the row selected in the line grid.
        /// </summary>
        public int LineIndex = -1;

        public Dictionary<string, int> SpeedLineDic = new Dictionary<string, int>();

        /// <summary>
        /// Prize cache keyed "PTID_type_play"; the runner replaces it every ten minutes.
        /// </summary>
        public Dictionary<string, string> PrizeStorage = new Dictionary<string, string>();

        /// <summary>
        /// The platform's base prize for a two-unit note with one chance in a thousand, such as
        /// 1960; "" until a client has read it.
        /// </summary>
        public string Prize = "";

        public string Rebate = "0";

        public string Token = "";

        public string VRUrl = "";

        public string PTUserID = "";

        public string BankBalance = "";

        public int ErrorCount;

        public double CSNum;

        /// <summary>
        /// Set when a response shows the session has ended; the fetchers then log in again.
        /// </summary>
        public bool IsConnectBreak;

        public bool NeedRelogin { get => IsConnectBreak; set => IsConnectBreak = value; }

        public bool IsDisconnected { get => IsConnectBreak; set => IsConnectBreak = value; }

        /// <summary>
        /// Set by a client that bets the 涨跌 group through CgHelper.Bet, which stakes 1 a note at
        /// 元 (0.1 at 角), half the usual money.
        /// </summary>
        public bool IsCgUpDown;

        /// <summary>
        /// The active line without a trailing slash: the row chosen at login, else the first.
        /// </summary>
        public string GetLine()
        {
            if (LineList == null || LineList.Count == 0)
            {
                return "";
            }
            int index = (LineIndex >= 0 && LineIndex < LineList.Count) ? LineIndex : 0;
            return LineList[index].TrimEnd('/');
        }

        public void SwitchNextLine()
        {
            if (LineList.Count > 0)
            {
                LineIndex = (LineIndex + 1) % LineList.Count;
                LoginUrl = GetLine();
            }
        }

        /// <summary>
        /// Drops blank and repeated lines and trailing slashes from a platform-list entry.
        /// </summary>
        public static List<string> GetSkipUrlList(List<string> lineList, PTBase platform)
        {
            return lineList.Where(s => !string.IsNullOrWhiteSpace(s)).Select(s => s.Trim().TrimEnd('/')).Distinct().ToList();
        }

        /// <summary>
        /// True when the line answers at all; the window times the call.
        /// </summary>
        public bool SpeedLineMain(string pUrl)
        {
            try
            {
                string text = "";
                HttpHelper.GetResponse(ref text, pUrl, "GET", "", "", AppState.MaxLineDelay > 0 ? AppState.MaxLineDelay : 10000);
                return true;
            }
            catch
            {
                return false;
            }
        }

        public string GetHostLine()
        {
            return new Uri(GetLine()).Host;
        }

        public string GetUrlLine()
        {
            return new Uri(GetLine()).GetLeftPart(UriPartial.Authority);
        }

        public string GetVRHostLine()
        {
            return new Uri(GetVrBetLine()).Host;
        }

        public bool CheckLotteryIsVR(LotteryType pType)
        {
            return pType.ToString().StartsWith("VR");
        }

        /// <summary>
        /// Hand-built request bodies write braces as parentheses; this puts the braces back.
        /// </summary>
        public string ReplacePostdataChar(string pData)
        {
            return pData.Replace("(", "{").Replace(")", "}");
        }

        public bool IsBetsMoney1(SCUnitType pUnitType)
        {
            return IsCgUpDown && (AppState.ConfigurationState.Lottery.Group == LotteryGroup.UpDown);
        }

        /// <summary>
        /// Stake of one note: 2 for Yuan, a tenth less per smaller unit, halved by IsBetsMoney1.
        /// </summary>
        public decimal GetUnitMoney(SCUnitType pUnitType)
        {
            decimal money = 2m;
            for (SCUnitType unit = SCUnitType.Yuan; unit < pUnitType; unit++)
            {
                money /= 10m;
            }
            return IsBetsMoney1(pUnitType) ? money / 2m : money;
        }

        /// <summary>
        /// The site's issue as the program writes it; the same text unless a client differs.
        /// </summary>
        public string GetAppExpect(LotteryType pType, string pExpect, bool pToSite)
        {
            return pExpect;
        }

        /// <summary>
        /// Logs in again with the stored account, up to pCount tries, switching lines between
        /// tries when pSwitch is set. A success clears the connection-broken flag.
        /// </summary>
        public void AgainLoginMain(LotteryType pType, string pResponseText, int pCount, bool pSwitch)
        {
            if (IsLoginRun)
            {
                return;
            }
            IsLoginRun = true;
            try
            {
                for (int i = 0; i < pCount; i++)
                {
                    string pHint = "";
                    if (WebLoginMain(AppState.AccountData.PTID, AppState.AccountData.PTPW, ref pHint))
                    {
                        PTLoginStatus = true;
                        IsConnectBreak = false;
                        IsLoginVR = false;
                        VRWebLoginMain(pType);
                        return;
                    }
                    if (pSwitch)
                    {
                        SwitchNextLine();
                    }
                }
            }
            catch (Exception ex)
            {
                WebLog.WebLogAgent.Error(ex.ToString());
            }
            finally
            {
                IsLoginRun = false;
            }
        }

        /// <summary>
        /// Back to the state before any login, for the window's logout.
        /// </summary>
        public void DefaultOption()
        {
            PTLoginStatus = false;
            IsLoginVR = false;
            IsConnectBreak = false;
            LineIndex = -1;
            Expect = "";
            ExpectID = "";
            Prize = "";
            Token = "";
            VRUrl = "";
            PTUserID = "";
            ErrorCount = 0;
            PrizeStorage = new Dictionary<string, string>();
        }

        public virtual bool WebLoginMain(string pID, string pW, ref string pHint)
        {
            pHint = PTName + "不支持登录";
            return false;
        }

        public virtual bool VRWebLoginMain(LotteryType pType)
        {
            return !CheckLotteryIsVR(pType) || IsLoginVR;
        }

        public virtual void DoRefreshToken()
        {
            if (IsConnectBreak)
            {
                AgainLoginMain(AppState.ConfigurationState.Lottery.Type, "", 3, false);
            }
        }

        public virtual void QuitPT()
        {
            string pResponseText = "";
            HttpHelper.GetResponse6(ref pResponseText, GetQuitPTLine(), "GET", "", GetIndexLine(), 10000, "UTF-8", true);
        }

        /// <summary>
        /// The balance is unknown (-1) until a client reads it.
        /// </summary>
        public virtual void GetAccountsMem(LotteryType pType, SCAccountData pInfo)
        {
            pInfo.BankBalance = -1.0;
        }

        public virtual bool BetsMain(SCPlan plan, ref string pHint)
        {
            pHint = PTName + "不支持投注";
            return false;
        }

        public virtual bool BetsMain(List<SCPlan> planList, ref string pHint)
        {
            bool result = planList.Count > 0;
            foreach (SCPlan plan in planList)
            {
                result &= BetsMain(plan, ref pHint);
            }
            return result;
        }

        /// <summary>
        /// Odds of one note of the play from Prize: Prize per thousand outcomes, times the
        /// outcomes the note covers (1960 gives 19.6 for one position, 196000 for five); a 快3
        /// 和值 note's is the thousand's, which the settlement divides by its sum's share.
        /// </summary>
        public virtual string GetPrize(LotteryType pType, string playName)
        {
            if (string.IsNullOrEmpty(Prize))
            {
                return "";
            }
            double outcomes = Math.Pow(10.0, playName.Contains("五星") ? 5 : playName.Contains("四星") ? 4 : playName.Contains("三") || playName.Contains("和值和值") ? 3 : playName.Contains("二") ? 2 : 1);
            if (AppHelper.IsDragonTigerPlay(playName))
            {
                outcomes = 1000.0 / 450.0;
            }
            else if (playName.Contains("大小") || playName.Contains("单双"))
            {
                outcomes = 2.0;
            }
            else if (playName.Contains("组三") || playName.Contains("混合组选"))
            {
                outcomes /= 3.0;
            }
            else if (playName.Contains("组六"))
            {
                outcomes /= 6.0;
            }
            else if (playName.Contains("组选"))
            {
                outcomes /= 2.0;
            }
            return Math.Round(Convert.ToDouble(Prize) / 1000.0 * outcomes, 4).ToString();
        }

        public virtual string GetBetsLotteryID(LotteryType pType)
        {
            AppState.AccountData.Configuration.LotteryPlatformMapping.TryGetValue(pType.ToString(), out string result);
            return result ?? "";
        }

        /// <summary>
        /// The site's id of the play; "" tells the window the platform lacks the play.
        /// </summary>
        public virtual string GetPlayMethodID(LotteryType pType, string playName)
        {
            return "";
        }

        public virtual string GetPTLotteryName(LotteryType pType)
        {
            return AppHelper.GetLotteryId(pType);
        }

        public virtual string GetNumberList1(List<string> pNumberList, string playName, List<int> pRXWZ = null)
        {
            return string.Join(",", pNumberList);
        }

        public virtual string GetRXWZString(List<int> pRXWZ)
        {
            return string.Join(",", pRXWZ);
        }

        public virtual bool IsSupportTenThousand(LotteryType type, string playName)
        {
            return AppInfo.SscNoTenThousandList == null || !AppInfo.SscNoTenThousandList.Contains(type.ToString());
        }

        /// <summary>
        /// Reads the play's odds ahead of a bet, so PrizeStorage holds them.
        /// </summary>
        public virtual void GetSite(LotteryType pType, string playName = "")
        {
            if (playName != "")
            {
                GetPrize(pType, playName);
            }
        }

        public virtual Dictionary<string, string> GetBalanceTypeDic()
        {
            return new Dictionary<string, string>();
        }

        // Only the dzyl family has an app-base document (currencies, ratios, special rules).
        public virtual DzylAppBaseResponse GetBalanceTypeDicDzyl()
        {
            return null;
        }

        public virtual string GetLineString(string pLine)
        {
            return pLine;
        }

        public virtual string GetIndexLine()
        {
            return GetLine() + "/";
        }

        public virtual string GetLoginLine()
        {
            return GetIndexLine();
        }

        public virtual string GetQuitPTLine()
        {
            return GetIndexLine();
        }

        public virtual string GetIndexCode(LotteryType pType)
        {
            return GetLotteryLine(pType, false);
        }

        public virtual string GetLotteryLine(LotteryType pType, bool pAll = false)
        {
            return GetIndexLine();
        }

        public virtual string GetAccountsMemLine(LotteryType pType)
        {
            return GetIndexLine();
        }

        public virtual string GetBetsLine(LotteryType pType)
        {
            return GetLotteryLine(pType, false);
        }

        // The VR host: GetVrBetLine falls to GetVRBaseLine, which falls to GetVRLine, so each
        // reaches whichever of the three a client overrides.
        public virtual string GetVRLine()
        {
            return VRUrl;
        }

        public virtual string GetVRBaseLine()
        {
            return GetVRLine();
        }

        public virtual string GetVrBetLine()
        {
            return GetVRBaseLine();
        }

        public virtual bool CheckReturn(string pResponseText, bool pIsChange)
        {
            return pResponseText.Contains("投注成功");
        }

        public virtual string GetReturn(string pResponseText)
        {
            return pResponseText;
        }

        public virtual bool CheckBreakConnect(string pHint)
        {
            return pHint.Contains("登录");
        }

        // The bet response as a message: each name falls to the next until a client's override
        // answers; the last gives "投注成功" or the text from GetReturn.
        public string GetStateMessage(string pResponseText)
        {
            return PassResponseText(pResponseText);
        }

        public string vmethod_3(string pResponseText)
        {
            return PassResponseText(pResponseText);
        }

        public virtual string PassResponseText(string pResponseText)
        {
            return ParseResponseText(pResponseText);
        }

        public virtual string ParseResponseText(string pResponseText)
        {
            return ParseResponseMessage(pResponseText);
        }

        public virtual string ParseResponseMessage(string pResponseText)
        {
            return ExtractBetMessage(pResponseText);
        }

        public virtual string ExtractBetMessage(string pResponseText)
        {
            return ParseBetResponse(pResponseText);
        }

        public virtual string ParseBetResponse(string pResponseText)
        {
            return GetResponseHint(pResponseText);
        }

        public virtual string GetResponseHint(string pResponseText)
        {
            return GetBetsResultText(pResponseText);
        }

        public virtual string GetBetsResultText(string pResponseText)
        {
            return CheckReturn(pResponseText, false) ? "投注成功" : GetReturn(pResponseText);
        }
    }
}
