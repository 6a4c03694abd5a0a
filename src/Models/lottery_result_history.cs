/*
 * One past draw in a LotteryGame history: its cycle value, result strings and open time as text.
 */
using System.Collections.Generic;

namespace Models
{
    public class lottery_result_history
    {
        public string cycle_value { get; set; }

        public List<string> game_result { get; set; }

        public string open_time { get; set; }
}
}
