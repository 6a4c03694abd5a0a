/*
 * What this build of the program is: its brand mark (Biaoshi), whether it offers balance types
 * (IsSelectBalanceType), version, keys, intervals and the addresses of the services it reads from.
 * The mark, the switch and the addresses come from the program's config file
 * (IntelligentPlanning.exe.config, appSettings), so they can point at any host; the shipped
 * config points them at this machine. GetMixPrizeMethodList names the plays of a lottery group
 * whose prize depends on the drawn code.
 */
using System.Collections.Generic;
using System.Configuration;
using static IntelligentPlanning.ConfigurationStatus;

namespace IntelligentPlanning
{
    public static class AppInfo
    {
        public static string Biaoshi = Setting("Biaoshi", "");
        public static string AppVer = "1.0";
        public static bool IsSelectBalanceType = Setting("IsSelectBalanceType", "false") == "true";
        // DES key of the cached platform-line list: "PTLINE" padded with zero bytes to the eight
        // bytes DES takes.
        public static string PtKey = "PTLINE\0\0";
        // Milliseconds between two bets.
        public static int BetInterval = 1000;
        public static int OpenCodeInterval = 10000;
        public static int UserStateInterval = 60000;
        public static List<string> SscNoTenThousandList = new List<string>();
        public static string FirstPriorityLineKeyword = "";
        public static string OpenCodeUrl = Setting("OpenCodeUrl", "http://127.0.0.1:8080");
        public static string OpenDataUrl = Setting("OpenDataUrl", "http://127.0.0.1:8080/");
        public static string PtLineUrl = Setting("PtLineUrl", "http://127.0.0.1:8080/PTLine.txt");
        public static string ImageUrl = Setting("ImageUrl", "http://127.0.0.1:8080/Image/");

        /// <summary>
        /// A value from the config file's appSettings, or defaultValue when it has none.
        /// </summary>
        public static string Setting(string key, string defaultValue)
        {
            try
            {
                return ConfigurationManager.AppSettings[key] ?? defaultValue;
            }
            catch (ConfigurationErrorsException)
            {
                return defaultValue;
            }
        }

        /// <summary>
        /// 龙虎 pays more on a tie, 组选包胆 and 混合组选 pay by 组三 or 组六, and 快3's 和值 pays by
        /// the sum drawn; every play listed here is settled with the prize for what was drawn.
        /// </summary>
        public static List<string> GetMixPrizeMethodList(LotteryGroup group)
        {
            List<string> list = new List<string>();
            switch (group)
            {
                case LotteryGroup.SSC:
                    foreach (string pair in new[] { "万千", "万百", "万十", "万个", "千百", "千十", "千个", "百十", "百个", "十个" })
                    {
                        list.Add("龙虎" + pair);
                        list.Add("新龙虎" + pair);
                    }
                    foreach (string part in new[] { "前三", "中三", "后三" })
                    {
                        list.Add(part + "组选包胆");
                        list.Add(part + "混合组选");
                    }
                    list.Add("任三混合组选");
                    break;
                case LotteryGroup.GP3D:
                    list.Add("和值和值");
                    list.Add("和值过关");
                    list.Add("三同号通选三同号通选");
                    break;
            }
            return list;
        }
    }
}
