/*
 * The shapes a shrink filter excludes (012-way, size, parity or prime patterns).
 */
using System.Collections.Generic;

namespace IntelligentPlanning
{
    public partial class ConfigurationStatus
    {
        public class ShrinkStringExclude
        {
            public List<string> RangeList;

            public ShrinkStringExclude(List<string> rangeList)
            {
                this.RangeList = rangeList;
            }
        }
    }
}
