/*
 * One step (局) of a 高级倍投 plan: its number, the multiple it bets and the step it goes to
 * after a hit (YesAfter) or a miss (NoAfter). With 盈利跳转 (IsYLTZ) or 亏损跳转 (IsKSTZ) a list of
 * steps replaces the single jump. AppYesAfter and AppNoAfter are the jumps as the step grid shows them.
 */
using System.Collections.Generic;

namespace IntelligentPlanning
{
    public partial class ConfigurationStatus
    {
        public class TimesScheme
        {
            public int ID;
            public int Times = 1;
            public int YesAfter = 1;
            public int NoAfter = 1;
            public bool IsYLTZ;
            public List<int> GetYLAfterList = new List<int>();
            public bool IsKSTZ;
            public List<int> GetKSAfterList = new List<int>();

            /// <summary>
            /// A new step bets 1, goes back to step 1 after a hit and on to the next step after a
            /// miss.
            /// </summary>
            public TimesScheme(int id)
            {
                this.ID = id;
                this.NoAfter = id + 1;
            }

            public string AppYesAfter
            {
                get { return this.IsYLTZ ? ("盈利跳转" + string.Join(",", this.GetYLAfterList)) : this.YesAfter.ToString(); }
            }

            public string AppNoAfter
            {
                get { return this.IsKSTZ ? ("亏损跳转" + string.Join(",", this.GetKSAfterList)) : this.NoAfter.ToString(); }
            }
        }
    }
}
