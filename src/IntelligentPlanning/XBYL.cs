/*
 * Reads the XBYL balance and exchange rates for a DzylApiClient subclass that takes prizes from
 * the API and skips token refresh. The balance call first posts for money, then posts to
 * tokens_price and installs the rates only on code 200. Any failure in either step is swallowed,
 * keeping earlier values. Lottery IDs come only from the configuration mapping.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace IntelligentPlanning
{
    public class XBYL : DzylApiClient
    {
        protected override bool IsPrizeFromApi
        {
            get => true;
        }

        protected override bool IsDoRefreshToken
        {
            get => false;
        }

        public override void GetAccountsMem(ConfigurationStatus.LotteryType pType, ConfigurationStatus.SCAccountData pInfo)
        {
            try
            {
                string uri = GetAccountsMemLine(pType);
                string @ret = GetIndexLine();
                string html = "";
                string param = "";
                HttpHelper.GetResponse1(ref html, uri, "POST", param, @ret, 10000);
                var dz = JsonConvert.DeserializeObject<XbylMoneyResponse>(html);
                // A reply without data throws here, and the catch absorbs it, so neither the
                // balance nor the rates change.
                AppState.AccountData.BankBalance = dz.data.money;
                // The draw fetcher refreshes no rates for XBYL, so its balance call brings them:
                // a bet in another currency than the balance's needs them.
                HttpHelper.GetResponse1(ref html, GetLine() + "/app/tokens_price", "POST", param, @ret, 10000);
                var rates = JsonConvert.DeserializeObject<DzylResponse<Dictionary<string, decimal>>>(html);
                // Rates replace the whole AppStatus.CurrencyExchangeRate dictionary, and any other
                // code keeps the previous rates.
                if (rates.code == 200)
                    AppStatus.CurrencyExchangeRate = rates.data;
            }
            catch
            {
            }
        }

        public override string GetBetsLotteryID(ConfigurationStatus.LotteryType pType)
        {
            string lotteryPlatformMapping;
            AppState.AccountData.Configuration.LotteryPlatformMapping.TryGetValue(pType.ToString(), out lotteryPlatformMapping);
            return lotteryPlatformMapping;
        }
    }
}
