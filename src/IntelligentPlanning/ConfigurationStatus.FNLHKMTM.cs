/*
 * 龙虎开某投某 (LHKMTM): the latest draw's 龙虎 result between two positions (LHWZ1 against LHWZ2:
 * 龙 when the first is larger, 虎 when smaller, 和 when equal) picks the numbers to bet from the
 * "龙=…", "虎=…", "和=…" entries of the list.
 */
using System;
using System.Collections.Generic;

namespace IntelligentPlanning
{
    public partial class ConfigurationStatus
    {
        public partial class FNLHKMTM : FNBase
        {
            public int LHWZ1 = 1;
            public int LHWZ2 = 5;
            public List<string> KMTMList = new List<string>();

            public override Dictionary<string, BetsCode> CountNumber(BetsScheme betsScheme, List<OpenData> dataList, int index)
            {
                int first = Convert.ToInt32(GetCode(dataList[index], LHWZ1));
                int second = Convert.ToInt32(GetCode(dataList[index], LHWZ2));
                string lh = (first > second) ? "龙" : ((first < second) ? "虎" : "和");
                Dictionary<string, string> pairDic = GetPairDic(KMTMList);
                List<string> numbers = pairDic.ContainsKey(lh) ? SplitNumbers(pairDic[lh]) : new List<string>();
                return GetCodeDic(new List<List<string>>() { numbers });
            }

            protected override string CheckValue()
            {
                if (LHWZ1 == LHWZ2)
                {
                    return "龙虎的两个位置不能相同！";
                }
                return (GetPairDic(KMTMList).Count == 0) ? "至少要输入一组龙虎开某投某！" : "";
            }
        }
    }
}
