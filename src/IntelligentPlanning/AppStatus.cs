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
    public static partial class AppStatus { //@AppStatus
        public static List<string> NewLines;
        public static List<IntelligentPlanning.Models.ExecutionHistory> ErrorMessage;
        public static string WarnMessage;
        public static Dictionary<string, string> BalanceTypeDic;
        public static string BalanceType;
        public static string SettleCurrencyType;
        public static string ProcessLogText;
        public static Dictionary<string, decimal> CurrencyExchangeRate;
        public static Dictionary<string, Dictionary<string, string>> SpecialRules;
        public static List<global::Models.DzRatio> dzRatios;
        public static void AddErrorMessage(IntelligentPlanning.Models.ExecutionHistory entry) => throw null;
    }
}
