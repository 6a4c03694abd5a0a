/*
 * Lottery detail holding the history of draw results as an enumerable.
 */
using System.Collections.Generic;

namespace Models
{
    public class CgOpenCodeLotteryDetail
    {
        public IEnumerable<CgOpenCodeDrawResultHistory> draw_result_history { get; set; }
    }
}
