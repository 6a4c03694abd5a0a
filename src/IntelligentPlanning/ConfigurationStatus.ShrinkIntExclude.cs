/*
 * The numbers a shrink filter excludes (sums, spans or sum tails).
 */
using System.Collections.Generic;

namespace IntelligentPlanning
{
    public partial class ConfigurationStatus
    {
        public class ShrinkIntExclude
        {
            public List<int> RangeList;

            public ShrinkIntExclude(List<int> rangeList)
            {
                this.RangeList = rangeList;
            }
        }
    }
}
