/*
 * 冷热温出号 (LRWCH): counts how often each number was opened at a bet position over the latest
 * LRWQS draws. The RCount most frequent are 热, the LCount least frequent 冷 and the rest 温 (ties
 * keep the smaller number first); the chosen kinds are bet at that position.
 */
using System.Collections.Generic;

namespace IntelligentPlanning
{
    public partial class ConfigurationStatus
    {
        public partial class FNLRWCH : FNBase
        {
            public int LRWQS = 10;
            public int RCount = 3;
            public int LCount = 3;
            public bool RSelect = true;
            public bool WSelect;
            public bool LSelect;

            protected override int GetDataCount()
            {
                return LRWQS;
            }

            public override Dictionary<string, BetsCode> CountNumber(BetsScheme betsScheme, List<OpenData> dataList, int index)
            {
                List<List<string>> numberList = new List<List<string>>();
                foreach (int position in GetPositions())
                {
                    // Gives the base number order for this position. Ties and the final result are
                    // both ordered by it.
                    List<string> allList = GetAllNumbers();
                    Dictionary<string, int> countDic = new Dictionary<string, int>();
                    foreach (string number in allList)
                    {
                        // Seeds every number with zero, so numbers never opened in the window are
                        // still ranked and fall to the cold end.
                        countDic[number] = 0;
                    }
                    for (int i = index; (i < index + LRWQS) && (i < dataList.Count); i++)
                    {
                        string code = GetCode(dataList[i], position);
                        // A code outside GetAllNumbers is not counted.
                        if (countDic.ContainsKey(code))
                        {
                            countDic[code]++;
                        }
                    }
                    List<string> sortList = new List<string>(allList);
                    // Sorts by count, highest first, and breaks ties by position in allList. With
                    // counts 1→2, 2→5, 3→2 the order is 2, 1, 3.
                    sortList.Sort((a, b) => (countDic[a] != countDic[b]) ? countDic[b].CompareTo(countDic[a]) : allList.IndexOf(a).CompareTo(allList.IndexOf(b)));
                    List<string> numbers = new List<string>();
                    for (int i = 0; i < sortList.Count; i++)
                    {
                        bool isR = i < RCount;
                        // 热 is tested first, so overlap goes to 热 when RCount plus LCount exceeds
                        // the number count. With 10 numbers, RCount 3 and LCount 3, slots 0–2 are
                        // 热, 7–9 are 冷 and 3–6 are 温.
                        bool isL = !isR && (i >= sortList.Count - LCount);
                        if ((isR && RSelect) || (isL && LSelect) || (!isR && !isL && WSelect))
                        {
                            numbers.Add(sortList[i]);
                        }
                    }
                    // Puts the chosen numbers back in allList order, so the bet does not follow
                    // frequency order.
                    numbers.Sort((a, b) => allList.IndexOf(a).CompareTo(allList.IndexOf(b)));
                    numberList.Add(numbers);
                }
                return GetCodeDic(numberList);
            }

            protected override string CheckValue()
            {
                if (LRWQS <= 0)
                {
                    return "统计期数必须大于0！";
                }
                // A scheme must pick at least one of the three kinds.
                return (RSelect || WSelect || LSelect) ? "" : "至少要选择热号、温号或冷号中的一种！";
            }
        }
    }
}
