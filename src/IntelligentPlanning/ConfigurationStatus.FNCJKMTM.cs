/*
 * 超级开某投某 (CJKMTM): 开某投某 for every bet position at once. Each position's own number in the
 * latest draw picks, from the one "开=投" list, the numbers bet at that position.
 */
using System.Collections.Generic;

namespace IntelligentPlanning
{
    public partial class ConfigurationStatus
    {
        public partial class FNCJKMTM : FNBase
        {
            public List<string> KMTMList = new List<string>();

            public override Dictionary<string, BetsCode> CountNumber(BetsScheme betsScheme, List<OpenData> dataList, int index)
            {
                Dictionary<string, string> pairDic = GetPairDic(KMTMList);
                List<List<string>> numberList = new List<List<string>>();
                foreach (int position in GetPositions())
                {
                    string code = GetCode(dataList[index], position);
                    numberList.Add(pairDic.ContainsKey(code) ? SplitNumbers(pairDic[code]) : new List<string>());
                }
                return GetCodeDic(numberList);
            }

            protected override string CheckValue()
            {
                return (GetPairDic(KMTMList).Count == 0) ? "至少要输入一组开某投某！" : "";
            }
        }
    }
}
