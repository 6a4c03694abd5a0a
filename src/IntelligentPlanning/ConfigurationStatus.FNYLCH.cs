/*
 * 遗漏出号 (YLCH): bets, at each bet position, the numbers whose current 遗漏 (draws since that
 * number was last opened there; 0 when the latest draw opened it) lies between YLMin and YLMax.
 */
using System.Collections.Generic;

namespace IntelligentPlanning
{
    public partial class ConfigurationStatus
    {
        public partial class FNYLCH : FNBase
        {
            /// <summary>
            /// Lower bound of the 遗漏 range a number must reach to be bet; CheckValue requires 0 ≤
            /// YLMin ≤ YLMax.
            /// </summary>
            public int YLMin = 5;
            public int YLMax = 20;

            protected override int GetDataCount()
            {
                // The scan in CountNumber reads up to YLMax + 1 draws (offsets 0 to YLMax) from
                // index, so that many draws are asked for.
                return YLMax + 1;
            }

            public override Dictionary<string, BetsCode> CountNumber(BetsScheme betsScheme, List<OpenData> dataList, int index)
            {
                List<List<string>> numberList = new List<List<string>>();
                foreach (int position in GetPositions())
                {
                    List<string> numbers = new List<string>();
                    foreach (string number in GetAllNumbers())
                    {
                        int yl = 0;
                        // yl stops at the first draw opening this number here, at the list end, or
                        // at YLMax + 1. With YLMin 5 and YLMax 20, a number last opened 7 draws
                        // back gives 7 and is bet; one unseen in 21 draws gives 21 and is not.
                        while ((index + yl < dataList.Count) && (yl <= YLMax) && (GetCode(dataList[index + yl], position) != number))
                        {
                            yl++;
                        }
                        if ((yl >= YLMin) && (yl <= YLMax))
                        {
                            numbers.Add(number);
                        }
                    }
                    numberList.Add(numbers);
                }
                return GetCodeDic(numberList);
            }

            protected override string CheckValue()
            {
                return ((YLMin < 0) || (YLMin > YLMax)) ? "遗漏范围设置不正确！" : "";
            }
        }
    }
}
