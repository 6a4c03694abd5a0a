/*
 * One past draw: its cycle id and issue, plus the drawn results as strings.
 */
using System.Collections.Generic;

namespace Models
{
    public class CgOpenCodeDrawResultHistory
    {
        public string cycle_id { get; set; }

        public string cycle_issue { get; set; }

        public IEnumerable<string> draw_result { get; set; }
    }
}
