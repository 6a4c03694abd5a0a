/*
 * Returns the platform's lottery ID from the account configuration mapping under the lottery
 * type's enum name, and null when the mapping has no entry for that name.
 */
using Utility;

namespace IntelligentPlanning
{
    public class JYYL : QuickLinePlatform
    {
        protected override string App_Key { get => "YOUR_APP_KEY"; }

        public override string GetBetsLotteryID(ConfigurationStatus.LotteryType pType)
        {
            string lotteryPlatformMapping;
            AppState.AccountData.Configuration.LotteryPlatformMapping.TryGetValue(pType.ToString(), out lotteryPlatformMapping);
            return lotteryPlatformMapping;
        }
    }
}
