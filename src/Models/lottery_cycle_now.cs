/*
 * Current cycle of a LotteryGame: its value and id, plus the previous cycle's value and result
 * strings.
 */
using System.Collections.Generic;

namespace Models
{
    public class lottery_cycle_now
    {
        public string now_cycle_value { get; set; }

        public string now_cycle_id { get; set; }

        public List<string> last_cycle_game_result { get; set; }

        public string last_cycle_value { get; set; }
}
}
