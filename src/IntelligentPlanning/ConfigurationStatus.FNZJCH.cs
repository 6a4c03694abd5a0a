/*
 * 足迹出号 (ZJCH): follows the footprints: at each bet position, the numbers opened there in the
 * latest ZJQS draws, newest first.
 */
using System.Collections.Generic;

namespace IntelligentPlanning
{
    public partial class ConfigurationStatus
    {
        public partial class FNZJCH : FNBase
        {
            public int ZJQS = 3;

            protected override int GetDataCount()
            {
                // CountNumber reads at most ZJQS draws starting at index, so that many are asked
                // for.
                return ZJQS;
            }

            public override Dictionary<string, BetsCode> CountNumber(BetsScheme betsScheme, List<OpenData> dataList, int index)
            {
                List<List<string>> numberList = new List<List<string>>();
                foreach (int position in GetPositions())
                {
                    List<string> numbers = new List<string>();
                    // With ZJQS 3, the draws at index, index + 1 and index + 2 are read, fewer
                    // when the list ends. At one position, codes 5, 2, 5 give [5, 2]: repeats keep
                    // their first place.
                    for (int i = index; (i < index + ZJQS) && (i < dataList.Count); i++)
                    {
                        string code = GetCode(dataList[i], position);
                        // An empty code (no number at this position) is not bet.
                        if ((code != "") && !numbers.Contains(code))
                        {
                            numbers.Add(code);
                        }
                    }
                    numberList.Add(numbers);
                }
                return GetCodeDic(numberList);
            }

            protected override string CheckValue()
            {
                // Zero or a negative count would read no draws and bet nothing.
                return (ZJQS <= 0) ? "足迹期数必须大于0！" : "";
            }
        }
    }
}
