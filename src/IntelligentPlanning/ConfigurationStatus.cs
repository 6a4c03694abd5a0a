/*
 * The lottery configuration: the lotteries the account offers, each with its group, draw timing
 * and plays read from the lottery data shipped with the program (Resources.LotteryList and
 * Resources.LotteryData), and the one being played (Lottery). The class also holds the program's
 * data types and enums as nested types, one file each (ConfigurationStatus.*.cs).
 * CheckTimeInOpenTime gives the time left until the current lottery's next draw.
 */
using System;
using System.Collections.Generic;
using System.Xml;

namespace IntelligentPlanning
{
    public partial class ConfigurationStatus
    {
        public LotteryConfig Lottery;
        public Dictionary<string, LotteryConfig> LotteryDic = new Dictionary<string, LotteryConfig>();

        /// <summary>
        /// Builds one LotteryConfig for each lottery ID the list names and the lottery list knows;
        /// an ID it doesn't know is left out. The first one becomes the current Lottery.
        /// </summary>
        public ConfigurationStatus(List<string> lotteryIds)
        {
            foreach (string id in lotteryIds)
            {
                XmlNode node = BetCalculator.FindLotteryListNode(id, "ID");
                if (node != null && Enum.IsDefined(typeof(LotteryType), id) && !LotteryDic.ContainsKey(id))
                {
                    LotteryDic[id] = LotteryConfig.FromNode(node);
                }
            }
            foreach (LotteryConfig lotteryConfig in LotteryDic.Values)
            {
                Lottery = lotteryConfig;
                break;
            }
        }

        /// <summary>
        /// Returns the time left until the next draw of the current lottery as "HH:mm:ss", taking
        /// fixSeconds off it so betting ends that much before the draw. A day's draws start at
        /// the first TimeList entry and follow every OpenInterval minutes, Expect of them, so they
        /// may run past midnight; after the last one the next is the first of the following day,
        /// and relativeDay tells whether that draw falls tomorrow (1) or today (0).
        /// </summary>
        public string CheckTimeInOpenTime(ref int relativeDay, int fixSeconds)
        {
            DateTime now = DateTime.Now;
            DateTime begin = DateTime.Today + TimeSpan.Parse(Lottery.TimeList[0].beginOpenTime);
            if (now < begin)
            {
                // Still within the draws that began yesterday, or before today's first draw.
                begin = begin.AddDays(-1.0);
            }
            double interval = Lottery.OpenInterval * 60.0;
            int count = (int)Math.Floor((now - begin).TotalSeconds / interval) + 1;
            DateTime next = begin.AddSeconds(count * interval);
            if (count >= Convert.ToInt32(Lottery.Expect))
            {
                next = begin.AddDays(1.0);
            }
            relativeDay = next.Date > now.Date ? 1 : 0;
            TimeSpan left = next - now - TimeSpan.FromSeconds(fixSeconds);
            if (left < TimeSpan.Zero)
            {
                left = TimeSpan.Zero;
            }
            return string.Format("{0:00}:{1:00}:{2:00}", left.Hours, left.Minutes, left.Seconds);
        }

        public enum LotteryType
        {
            LSWJSOTXFFC, TXFFC, WMTWSSC, JNDSSC, GEO35, SUNDGR5, A65FC, CQSSC, XJSSC, TJSSC, YNSSC, TX5FC, TXTFC, GDYLFFC, GDYL3FC, LFDJSSC, MD2FC, const_2427, QQFFC, HN5FC, BJSSC, TWSSC, SUNDGGFFC, SUNDSGFFC, GDYLZSFFC, SD11X5, GD11X5, JX11X5, SH11X5, XJ11X5, JS11X5, LN11X5, HEB11X5, HLJ11X5, GDYLFF11X5, GDYL3F11X5, PK10, XYFTPK10, GDYLPK10, VRSSC, VRSXFFC, VR3FC, VRPK10, SUNDCA5, SUNDMLT5, SUNDUS4, SUNDSL5, SUNDMXG, SUNDKT4, SUNDAZ3, BABTLINE1FC, BAETHLINE1FC, BABTLINE5FC, BAETHLINE5FC, V6HASHHFC, V6HASHFFC, V6HASH3FC, V6HASH5FC, V6TRXHFC, V6TRXFFC, V6TRX3FC, V6TRX5FC, VR1FC, VR5FC, VR1F3D, VR5F3D, VR1F11X5, VR5F11X5, VR1FPK10, VR5FPK10, SHYLFFC, SHYL3FC, SHYL3FPK10, SHYLFF11X5, SHYL5F11X5, SUND5FPK10, BALFC, HBLFC, BA5FC, HB5FC, BAETHLFC, BABTCLFC, BAETH5FC, BABTC5FC, BNBTCUPDOWN, TJ360FFC, JNYLHL30M, TJ360FFFT
        }

        /// <summary>
        /// CQ, SSC, GPSSC and FuckSSC are four names of the one five-digit group (时时彩), so
        /// counting, scoring and the platforms all see the same group.
        /// </summary>
        public enum LotteryGroup
        {
            CQ, SSC = CQ, GPSSC = CQ, FuckSSC = CQ, GP11X5, GPPK10, PK6, GP3D, UpDown
        }

        public enum SCTimesType
        {
            FN, Normal, Plan = Normal
        }

        public enum CombinaType
        {
            Z3, ZX, Z6, PX, HHZX, ZXDS11X5
        }

        public enum SchemeCHType
        {
            NZJH, DMLH, GJDMLH, GJKMTM, LRWCH, WJJH, SJCH, YLCH, ZJCH, KMTM, GDQM, LHKMTM, CJKMTM, ZHFNCH, ZHFNLT
        }

        public enum BetsType
        {
            None, SendBets, FollowBets, FNBets, FollowFNPH, FollowFND, Normal = FNBets, RankingFollow = FollowFNPH, const_3 = FollowFNPH, LimitTotal = FollowFNPH, MasterFollow = FollowFND, const_4 = FollowFND, LimitScheme = FollowFND
        }

        public enum FBType
        {
            BZFB, ZFB
        }

        public enum AppType
        {
            CTXGJ, KXYLGJ, JCXGJ, ZLJGJ, HCYLGJ, SSHCGJ, HCZXGJ, BHGJ, XDBGJ, DYGJ, HONDGJ, QFGJ, XINCGJ, CYYLGJ, BLGJ, WCGJ, XHHCGJ, MCGJ, YHSGGJ, QQGJ, XGLLGJ, HENDGJ, XTYLGJ, TYGJ, XWYLGJ, TIYUGJ, ZBYLGJ, FNYXGJ, QFZXGJ, ZBEIGJ, JXINGJ, XQYLGJ, JLGJ, VBYLGJ, DF2GJ, HTXGJ, FXYLGJ, NHMEIGJ, MSYLGJ, FCGJ, TTYGJ, GNYLGJ, BHYLGJ, JDYLGJ, CHYLGJ, BYYLGJ, HHYLGJ, JCZXGJ, GJUEGJ, ZDZXGJ, HYUNGJ, HMEIGJ, TAIYGJ, CXCPGJ, LYYLGJ, LINDGJ, XGANGJ, JBPGJ, JINDGJ, HCAIGJ, BLMGJ, YGYLGJ, EHZGJ, BMYXGJ, FHYLGJ, HMIGJ, MJYLGJ, WFYLGJ, SYAOGJ, CSCGJ, ZZJT, LHLM, NRLM, HRCP, MDLM, JDGJ, SIJIGJ, JCLM3, YDGJ, BNGJ, BMGJ, YFENG, DPCGJ, YHGJ, YBGJ, CXGGJ, QQTGJ, NBGJ, YSENGJ, YRYLGJ, TAGJ, BKCGJ, HZGJ, ZXGJ, UT8GJ, MZCGJ, DQGJ, FEICGJ, OEGJ, LMHGJ, HANYGJ, HUIY2GJ, CAIHGJ, SLTHGJ, LYSGJ, HENRGJ, RDYLGJ, FLCGJ, CAITTGJ, QJCGJ, BWTGJ, WHCGJ, ZYLGJ, CBLGJ, CLYLGJ, LDYLGJ, HKCGJ, SYYLGJ, MTYLGJ, DAZGJ, HDYLGJ, ALGJGJ, KYYLGJ, GJYLGJ, HUIZGJ, JHC2GJ, HDGJ, ASHCGJ, ZCMGJ, LDZXGJ, JFYLGJ, TCYLGJ, TYUEGJ, SKYGJ, TEST, OpenData
        }

        public enum StopBetsType
        {
            StopBets, AddFN
        }

        public enum TimeType
        {
            TJSJ, DJS
        }

        public enum BetsYKZS
        {
            AppGain
        }

        public enum SCUnitType
        {
            Yuan, Jiao, Fen, Li, Hao
        }

        // 0 is a scheme not yet submitted for audit (未提交).
        public enum SchemeAuditState
        {
            AuditRun = 1, AuditYes, AuditNo
        }

        public delegate void RefreshFNPHLaterDelegate();
    }
}
