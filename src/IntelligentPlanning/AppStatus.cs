/*
 * Run-time status shared by the window and the platforms: the newly added platform lines, the
 * execution history shown in the history grid with the last warning, the balance and settlement
 * currency chosen, the exchange rates and special rules a platform reports, and its ratios.
 */
using System.Collections.Generic;
using IntelligentPlanning.Models;

namespace IntelligentPlanning
{
    public static class AppStatus
    {
        public static List<string> NewLines = new List<string>();
        public static List<ExecutionHistory> ErrorMessage = new List<ExecutionHistory>();
        public static string WarnMessage = "";
        public static Dictionary<string, string> BalanceTypeDic = new Dictionary<string, string>();
        public static string BalanceType = "";
        public static string SettleCurrencyType = "";
        public static string ProcessLogText = "";
        public static Dictionary<string, decimal> CurrencyExchangeRate = new Dictionary<string, decimal>();
        public static Dictionary<string, Dictionary<string, string>> SpecialRules = new Dictionary<string, Dictionary<string, string>>();
        public static List<global::Models.DzRatio> dzRatios = new List<global::Models.DzRatio>();

        /// <summary>
        /// Adds an entry to the execution history; several threads report at once, so the list is
        /// locked while it grows.
        /// </summary>
        public static void AddErrorMessage(ExecutionHistory entry)
        {
            lock (ErrorMessage)
            {
                ErrorMessage.Add(entry);
            }
        }
    }
}
