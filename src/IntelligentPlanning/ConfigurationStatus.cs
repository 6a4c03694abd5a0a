using System;
using System.Collections.Generic;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using IntelligentPlanning;
using IntelligentPlanning.CustomControls;
using static IntelligentPlanning.ConfigurationStatus;

namespace IntelligentPlanning
{
        public partial class ConfigurationStatus { //@ConfigurationStatus
            public LotteryConfig Lottery;
            public Dictionary<string, LotteryConfig> LotteryDic;
            public string CheckTimeInOpenTime(ref int relativeDay, int fixSeconds) => throw null;
            public ConfigurationStatus(List<string> p1) => throw null;
            public enum LotteryType { //@ConfigurationStatus.LotteryType
                LSWJSOTXFFC, TXFFC, WMTWSSC, JNDSSC, GEO35, SUNDGR5, A65FC, CQSSC, XJSSC, TJSSC, YNSSC, TX5FC, TXTFC, GDYLFFC, GDYL3FC, LFDJSSC, MD2FC, const_2427, QQFFC, HN5FC, BJSSC, TWSSC, SUNDGGFFC, SUNDSGFFC, GDYLZSFFC, SD11X5, GD11X5, JX11X5, SH11X5, XJ11X5, JS11X5, LN11X5, HEB11X5, HLJ11X5, GDYLFF11X5, GDYL3F11X5, PK10, XYFTPK10, GDYLPK10, VRSSC, VRSXFFC, VR3FC, VRPK10, SUNDCA5, SUNDMLT5, SUNDUS4, SUNDSL5, SUNDMXG, SUNDKT4, SUNDAZ3, BABTLINE1FC, BAETHLINE1FC, BABTLINE5FC, BAETHLINE5FC, V6HASHHFC, V6HASHFFC, V6HASH3FC, V6HASH5FC, V6TRXHFC, V6TRXFFC, V6TRX3FC, V6TRX5FC, VR1FC, VR5FC, VR1F3D, VR5F3D, VR1F11X5, VR5F11X5, VR1FPK10, VR5FPK10, SHYLFFC, SHYL3FC, SHYL3FPK10, SHYLFF11X5, SHYL5F11X5, SUND5FPK10, BALFC, HBLFC, BA5FC, HB5FC, BAETHLFC, BABTCLFC, BAETH5FC, BABTC5FC, BNBTCUPDOWN
            }
            public enum LotteryGroup { //@ConfigurationStatus.LotteryGroup
                GP11X5, GPPK10, CQ, PK6, GP3D, UpDown, GPSSC, FuckSSC, SSC
            }
            public enum SCTimesType { //@ConfigurationStatus.SCTimesType
                FN, Normal, Plan
            }
            public enum CombinaType { //@ConfigurationStatus.CombinaType
                Z3, ZX, Z6, PX, HHZX, ZXDS11X5
            }
            public enum SchemeCHType { //@ConfigurationStatus.SchemeCHType
                NZJH, DMLH, GJDMLH, GJKMTM, LRWCH, WJJH, SJCH, YLCH, ZJCH, KMTM, GDQM, LHKMTM, CJKMTM, ZHFNCH, ZHFNLT
            }
            public enum BetsType { //@ConfigurationStatus.BetsType
                None, SendBets, RankingFollow, MasterFollow, FollowBets, FNBets, FollowFNPH, FollowFND, const_3, const_4, Normal, LimitScheme, LimitTotal
            }
            public enum FBType { //@ConfigurationStatus.FBType
                BZFB, ZFB
            }
            public enum AppType { //@ConfigurationStatus.AppType
                CTXGJ, KXYLGJ, JCXGJ, ZLJGJ, HCYLGJ, SSHCGJ, HCZXGJ, BHGJ, XDBGJ, DYGJ, HONDGJ, QFGJ, XINCGJ, CYYLGJ, BLGJ, WCGJ, XHHCGJ, MCGJ, YHSGGJ, QQGJ, XGLLGJ, HENDGJ, XTYLGJ, TYGJ, XWYLGJ, TIYUGJ, ZBYLGJ, FNYXGJ, QFZXGJ, ZBEIGJ, JXINGJ, XQYLGJ, JLGJ, VBYLGJ, DF2GJ, HTXGJ, FXYLGJ, NHMEIGJ, MSYLGJ, FCGJ, TTYGJ, GNYLGJ, BHYLGJ, JDYLGJ, CHYLGJ, BYYLGJ, HHYLGJ, JCZXGJ, GJUEGJ, ZDZXGJ, HYUNGJ, HMEIGJ, TAIYGJ, CXCPGJ, LYYLGJ, LINDGJ, XGANGJ, JBPGJ, JINDGJ, HCAIGJ, BLMGJ, YGYLGJ, EHZGJ, BMYXGJ, FHYLGJ, HMIGJ, MJYLGJ, WFYLGJ, SYAOGJ, CSCGJ, ZZJT, LHLM, NRLM, HRCP, MDLM, JDGJ, SIJIGJ, JCLM3, YDGJ, BNGJ, BMGJ, YFENG, DPCGJ, YHGJ, YBGJ, CXGGJ, QQTGJ, NBGJ, YSENGJ, YRYLGJ, TAGJ, BKCGJ, HZGJ, ZXGJ, UT8GJ, MZCGJ, DQGJ, FEICGJ, OEGJ, LMHGJ, HANYGJ, HUIY2GJ, CAIHGJ, SLTHGJ, LYSGJ, HENRGJ, RDYLGJ, FLCGJ, CAITTGJ, QJCGJ, BWTGJ, WHCGJ, ZYLGJ, CBLGJ, CLYLGJ, LDYLGJ, HKCGJ, SYYLGJ, MTYLGJ, DAZGJ, HDYLGJ, ALGJGJ, KYYLGJ, GJYLGJ, HUIZGJ, JHC2GJ, HDGJ, ASHCGJ, ZCMGJ, LDZXGJ, JFYLGJ, TCYLGJ, TYUEGJ, SKYGJ, TEST, OpenData
            }
            public enum StopBetsType { //@ConfigurationStatus.StopBetsType
                AddFN
            }
            public enum TimeType { //@ConfigurationStatus.TimeType
                TJSJ, DJS
            }
            public enum BetsYKZS { //@ConfigurationStatus.BetsYKZS
                AppGain
            }
            public enum SCUnitType { //@ConfigurationStatus.SCUnitType
                Yuan, Jiao, Fen, Li, Hao
            }
            public enum SchemeAuditState { //@ConfigurationStatus.SchemeAuditState
                AuditRun, AuditYes, AuditNo
            }
            public delegate void RefreshFNPHLaterDelegate();
        }
}
