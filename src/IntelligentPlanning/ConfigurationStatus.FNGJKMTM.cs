/*
 * 高级开某投某 (GJKMTM): watches several positions (KMWZList) over the latest KMQS draws. An entry
 * "开=投" of the list fires when every number on its 开 side was opened there ("12=579": a 1 and a 2
 * both among the watched numbers), and the numbers of all entries that fire are bet.
 */
using System.Collections.Generic;

namespace IntelligentPlanning
{
    public partial class ConfigurationStatus
    {
        public partial class FNGJKMTM : FNBase
        {
            public List<int> KMWZList = new List<int>() { 1 };
            public int KMQS = 1;
            public List<string> KMTMList = new List<string>();

            protected override int GetDataCount()
            {
                return KMQS;
            }

            public override Dictionary<string, BetsCode> CountNumber(BetsScheme betsScheme, List<OpenData> dataList, int index)
            {
                List<string> openList = new List<string>();
                for (int i = index; (i < index + KMQS) && (i < dataList.Count); i++)
                {
                    foreach (int position in KMWZList)
                    {
                        openList.Add(GetCode(dataList[i], position));
                    }
                }
                List<string> numbers = new List<string>();
                foreach (KeyValuePair<string, string> pair in GetPairDic(KMTMList))
                {
                    if (SplitNumbers(pair.Key).TrueForAll(t => openList.Contains(t)))
                    {
                        foreach (string number in SplitNumbers(pair.Value))
                        {
                            if (!numbers.Contains(number))
                            {
                                numbers.Add(number);
                            }
                        }
                    }
                }
                return GetCodeDic(new List<List<string>>() { numbers });
            }

            protected override string CheckValue()
            {
                if (KMWZList.Count == 0)
                {
                    return "至少要选择一个开某位置！";
                }
                return (GetPairDic(KMTMList).Count == 0) ? "至少要输入一组开某投某！" : "";
            }
        }
    }
}
