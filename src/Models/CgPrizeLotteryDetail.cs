/*
 * Lottery detail holding the odds entries for each game play.
 */
using System.Collections.Generic;

namespace Models
{
    public class CgPrizeLotteryDetail
    {
        public IEnumerable<CgPrizeGamePlayOdds> lottery_game_play_odds { get; set; }
    }
}
