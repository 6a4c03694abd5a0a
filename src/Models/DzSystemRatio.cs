/*
 * Holds a list of integer level ratios and a list of DzRatio entries.
 */
using System.Collections.Generic;

namespace Models
{
    public class DzSystemRatio
    {
        public List<int> level_ratios { get; set; }

        public List<DzRatio> ratios { get; set; }
    }
}
