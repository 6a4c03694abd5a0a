/*
 * One entry of a streak list: the draw, the length of the miss run after it (0 for a hit) and
 * the day the draw belongs to, which the streak tab reads to find a day's longest run.
 */

namespace IntelligentPlanning
{
    public partial class ConfigurationStatus
    {
        public class ExpectCount
        {
            public string Expect;
            public int Count;
            public string Data;

            public ExpectCount(string expect, int count, string data)
            {
                this.Expect = expect;
                this.Count = count;
                this.Data = data;
            }
        }
    }
}
