/*
 * 开某投某 (KMTM): the number the latest draw opened at one position (KMWZ, 1-based) picks the
 * numbers to bet on the next draw from the "开=投" list ("3=1357": after a 3, bet 1, 3, 5 and 7).
 * An opened number with no entry bets nothing.
 */
using System.Collections.Generic;

namespace IntelligentPlanning
{
    public partial class ConfigurationStatus
    {
        public partial class FNKMTM : FNBase
        {
            public int KMWZ = 1;
            public List<string> KMTMList = new List<string>();

            public override Dictionary<string, BetsCode> CountNumber(BetsScheme betsScheme, List<OpenData> dataList, int index)
            {
                Dictionary<string, string> pairDic = GetPairDic(KMTMList);
                string code = GetCode(dataList[index], KMWZ);
                List<string> numbers = pairDic.ContainsKey(code) ? SplitNumbers(pairDic[code]) : new List<string>();
                return GetCodeDic(new List<List<string>>() { numbers });
            }

            protected override string CheckValue()
            {
                return (GetPairDic(KMTMList).Count == 0) ? "至少要输入一组开某投某！" : "";
            }
        }
    }
}
