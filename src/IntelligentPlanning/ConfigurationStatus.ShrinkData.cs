/*
 * The filters of the two-digit shrink tab (ShrinkSX): the codes kept, and the sum, 012-way, size,
 * parity, prime, span, sum-tail and position exclusions.
 */

namespace IntelligentPlanning
{
    public partial class ConfigurationStatus
    {
        public class ShrinkData
        {
            public ShrinkDM DM;
            public ShrinkIntExclude AndExclude;
            public ShrinkStringExclude L012Exclude;
            public ShrinkStringExclude DXExclude;
            public ShrinkStringExclude JOExclude;
            public ShrinkStringExclude ZHExclude;
            public ShrinkIntExclude OutExclude;
            public ShrinkIntExclude AndEndExclude;
            public ShrinkDWExclude DWExclude;
        }
    }
}
