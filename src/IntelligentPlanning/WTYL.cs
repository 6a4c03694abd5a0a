/*
 * Resolves the platform's lottery ID for a lottery type, letting the account configuration
 * override a built-in table. The configuration mapping is tried first under the enum name. Only
 * when it has no entry does the switch supply a fixed ID, and a type found in neither yields null.
 */
namespace IntelligentPlanning
{
    public class WTYL : QuickLinePlatform
    {
        protected override string App_Key
        {
            get => "YOUR_APP_KEY";
        }

        /// <summary>
        /// For example, TX5FC gives the configured value when the mapping has a TX5FC entry and 191
        /// otherwise; a type missing from both sources comes back null.
        /// </summary>
        public override string GetBetsLotteryID(ConfigurationStatus.LotteryType pType)
        {
            string lotteryId;
            // A mapping hit returns at once, so a configured ID wins over the table even for types
            // that the switch below lists.
            if (AppState.AccountData.Configuration.LotteryPlatformMapping.TryGetValue(pType.ToString(), out lotteryId))
            {
                return lotteryId;
            }

            // Fallback table for the built-in types. The failed TryGetValue has already set
            // lotteryId to null, so a type the switch does not list keeps that null.
            switch (pType)
            {
                case ConfigurationStatus.LotteryType.TXFFC:
                    lotteryId = "190";
                    break;
                case ConfigurationStatus.LotteryType.TX5FC:
                    lotteryId = "191";
                    break;
                case ConfigurationStatus.LotteryType.TXTFC:
                    lotteryId = "192";
                    break;
                case ConfigurationStatus.LotteryType.LFDJSSC:
                    lotteryId = "227";
                    break;
                case ConfigurationStatus.LotteryType.MD2FC:
                    lotteryId = "228";
                    break;
                case ConfigurationStatus.LotteryType.TWSSC:
                    lotteryId = "235";
                    break;
                case ConfigurationStatus.LotteryType.QQFFC:
                    lotteryId = "218";
                    break;
                case ConfigurationStatus.LotteryType.HN5FC:
                    lotteryId = "271";
                    break;
                case ConfigurationStatus.LotteryType.SUNDGGFFC:
                    lotteryId = "251";
                    break;
                case ConfigurationStatus.LotteryType.SUNDSGFFC:
                    lotteryId = "250";
                    break;
                case ConfigurationStatus.LotteryType.XYFTPK10:
                    lotteryId = "169";
                    break;
                case ConfigurationStatus.LotteryType.SUND5FPK10:
                    lotteryId = "232";
                    break;
                case ConfigurationStatus.LotteryType.SUNDCA5:
                    lotteryId = "312";
                    break;
                case ConfigurationStatus.LotteryType.SUNDMLT5:
                    lotteryId = "314";
                    break;
                case ConfigurationStatus.LotteryType.SUNDUS4:
                    lotteryId = "306";
                    break;
                case ConfigurationStatus.LotteryType.SUNDSL5:
                    lotteryId = "307";
                    break;
                case ConfigurationStatus.LotteryType.SUNDGR5:
                    lotteryId = "308";
                    break;
                case ConfigurationStatus.LotteryType.SUNDMXG:
                    lotteryId = "309";
                    break;
                case ConfigurationStatus.LotteryType.SUNDKT4:
                    lotteryId = "310";
                    break;
                case ConfigurationStatus.LotteryType.BALFC:
                    lotteryId = "343";
                    break;
                case ConfigurationStatus.LotteryType.HBLFC:
                    lotteryId = "345";
                    break;
                case ConfigurationStatus.LotteryType.BA5FC:
                    lotteryId = "344";
                    break;
                case ConfigurationStatus.LotteryType.HB5FC:
                    lotteryId = "346";
                    break;
                case ConfigurationStatus.LotteryType.BAETHLFC:
                    lotteryId = "347";
                    break;
                case ConfigurationStatus.LotteryType.BABTCLFC:
                    lotteryId = "349";
                    break;
                case ConfigurationStatus.LotteryType.BAETH5FC:
                    lotteryId = "348";
                    break;
                case ConfigurationStatus.LotteryType.BABTC5FC:
                    lotteryId = "350";
                    break;
                case ConfigurationStatus.LotteryType.VR1FC:
                    lotteryId = "288";
                    break;
                case ConfigurationStatus.LotteryType.VR5FC:
                    lotteryId = "287";
                    break;
                case ConfigurationStatus.LotteryType.VR1F3D:
                    lotteryId = "289";
                    break;
                case ConfigurationStatus.LotteryType.VR5F3D:
                    lotteryId = "293";
                    break;
                case ConfigurationStatus.LotteryType.VR1F11X5:
                    lotteryId = "291";
                    break;
                case ConfigurationStatus.LotteryType.VR5F11X5:
                    lotteryId = "295";
                    break;
                case ConfigurationStatus.LotteryType.VR1FPK10:
                    lotteryId = "292";
                    break;
                case ConfigurationStatus.LotteryType.VR5FPK10:
                    lotteryId = "296";
                    break;
                case ConfigurationStatus.LotteryType.SHYLFFC:
                    lotteryId = "20";
                    break;
                case ConfigurationStatus.LotteryType.SHYL3FC:
                    lotteryId = "22";
                    break;
                case ConfigurationStatus.LotteryType.SHYL3FPK10:
                    lotteryId = "149";
                    break;
                case ConfigurationStatus.LotteryType.SHYLFF11X5:
                    lotteryId = "25";
                    break;
                case ConfigurationStatus.LotteryType.SHYL5F11X5:
                    lotteryId = "28";
                    break;
            }

            // Null here means neither the configuration nor the table knows the type, and callers
            // receive it unchanged.
            return lotteryId;
        }

    }
}
