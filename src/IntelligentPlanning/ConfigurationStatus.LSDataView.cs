/*
 * One row of the streak tab: the next bet, the current and previous hit and miss runs, and the
 * longest miss runs of today, yesterday and the week. LastLZExpect (上次连中) is the hit run before
 * the newest miss, the value the calculation stores as LXExpect.
 */

namespace IntelligentPlanning
{
    public partial class ConfigurationStatus
    {
        public class LSDataView
        {
            public string Value = "";
            public bool IsBJ;
            public string LZExpect = "";
            public string LGExpect = "";
            public string PerExpect = "";
            public string TodayExpect = "";
            public string YesterdayExpect = "";
            public string WeekExpect = "";
            public string ZuKey = "";
            public string LXExpect = "";

            public string LastLZExpect
            {
                get { return this.LXExpect; }
                set { this.LXExpect = value; }
            }

            /// <summary>
            /// The leading number of a run text, 0 when there is none: "12" gives 12 and "" gives 0.
            /// </summary>
            public static int GetNum(string text)
            {
                int num = 0;
                foreach (char c in text ?? "")
                {
                    if (!char.IsDigit(c))
                    {
                        break;
                    }
                    num = (num * 10) + (c - '0');
                }
                return num;
            }
        }
    }
}
