/*
 * One game's draw state: the current cycle and a list of past results.
 */
using System.Collections.Generic;

namespace Models
{
    public class LotteryGame
    {
        public lottery_cycle_now lottery_cycle_now { get; set; }

        public List<lottery_result_history> lottery_result_history { get; set; }
    }

    
}
