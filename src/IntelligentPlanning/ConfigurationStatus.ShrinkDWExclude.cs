/*
 * The digits a shrink filter excludes in each of three positions.
 */
using System.Collections.Generic;

namespace IntelligentPlanning
{
    public partial class ConfigurationStatus
    {
        public class ShrinkDWExclude
        {
            public List<int> RangeList1;
            public List<int> RangeList2;
            public List<int> RangeList3;

            public ShrinkDWExclude(List<int> r1, List<int> r2, List<int> r3)
            {
                this.RangeList1 = r1;
                this.RangeList2 = r2;
                this.RangeList3 = r3;
            }
        }
    }
}
