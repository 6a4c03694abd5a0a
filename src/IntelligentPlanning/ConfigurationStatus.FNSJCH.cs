/*
 * 随机出号 (SJCH): SJCount different numbers drawn at random for each bet position of a 复式/定位
 * play, or once for any other play. The draw is seeded from the latest draw's 期号 and the play, so
 * the same draw always gives the same codes (a backtest or streak replay bets what the live run
 * bet).
 */
using System;
using System.Collections.Generic;

namespace IntelligentPlanning
{
    public partial class ConfigurationStatus
    {
        public partial class FNSJCH : FNBase
        {
            public int SJCount = 5;

            public override Dictionary<string, BetsCode> CountNumber(BetsScheme betsScheme, List<OpenData> dataList, int index)
            {
                int seed = 17;
                foreach (char c in dataList[index].Expect + Play)
                {
                    seed = unchecked(seed * 31 + c);
                }
                Random random = new Random(seed);
                List<List<string>> numberList = new List<List<string>>();
                int count = BetCalculator.IsMultiplePlay(Play) ? GetPositions().Count : 1;
                for (int i = 0; i < count; i++)
                {
                    List<string> allList = GetAllNumbers();
                    List<string> numbers = new List<string>();
                    while ((numbers.Count < SJCount) && (allList.Count > 0))
                    {
                        int n = random.Next(allList.Count);
                        numbers.Add(allList[n]);
                        allList.RemoveAt(n);
                    }
                    numbers.Sort(string.CompareOrdinal);
                    numberList.Add(numbers);
                }
                return GetCodeDic(numberList);
            }

            protected override string CheckValue()
            {
                return (SJCount <= 0) ? "随机号码个数必须大于0！" : "";
            }
        }
    }
}
