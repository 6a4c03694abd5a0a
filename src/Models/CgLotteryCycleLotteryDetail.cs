/*
 * Lottery detail holding the now_cycle entry with its current cycle.
 */
namespace Models
{
    public class CgLotteryCycleLotteryDetail
    {
        public CgLotteryCycleNowCycle now_cycle { get; set; }
    }
}
