/*
 * The codes the shrink filter keeps (定码).
 */
using System.Collections.Generic;

namespace IntelligentPlanning
{
    public partial class ConfigurationStatus
    {
        public class ShrinkDM
        {
            public List<int> CodeList;

            public ShrinkDM(List<int> codes)
            {
                this.CodeList = codes;
            }
        }
    }
}
