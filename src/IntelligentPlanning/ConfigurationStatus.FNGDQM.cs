/*
 * 固定取码 (GDQM): takes its numbers from fixed positions (QMWZList, 1-based) of the latest QMQS
 * draws, whatever the bet positions are, and bets them at every bet position.
 */
using System.Collections.Generic;

namespace IntelligentPlanning
{
    public partial class ConfigurationStatus
    {
        public partial class FNGDQM : FNBase
        {
            public List<int> QMWZList = new List<int>() { 1 };
            public int QMQS = 1;

            /// <summary>
            /// Reports QMQS, the same count of draws that bounds the loop in CountNumber.
            /// </summary>
            protected override int GetDataCount()
            {
                return QMQS;
            }

            public override Dictionary<string, BetsCode> CountNumber(BetsScheme betsScheme, List<OpenData> dataList, int index)
            {
                List<string> numbers = new List<string>();
                // Walks QMQS draws starting at index and stops early at the end of dataList. For
                // example, index 0, QMQS 3 and two draws read draws 0 and 1 only.
                for (int i = index; (i < index + QMQS) && (i < dataList.Count); i++)
                {
                    foreach (int position in QMWZList)
                    {
                        string code = GetCode(dataList[i], position);
                        // Empty codes are dropped, and a number is kept once in first-seen order.
                        // If position 1 opened "3" in two draws, the bet holds a single "3".
                        if ((code != "") && !numbers.Contains(code))
                        {
                            numbers.Add(code);
                        }
                    }
                }
                // Every taken number goes into one list rather than one per position.
                return GetCodeDic(new List<List<string>>() { numbers });
            }

            protected override string CheckValue()
            {
                if (QMWZList.Count == 0)
                {
                    return "至少要选择一个取码位置！";
                }
                return (QMQS <= 0) ? "取码期数必须大于0！" : "";
            }
        }
    }
}
