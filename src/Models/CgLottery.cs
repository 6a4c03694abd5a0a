/*
 * Lottery list reply whose data holds the available lotteries.
 */
namespace Models
{
    public class CgLottery
    {
        public CgLotteryData data { get; set; }
    }
}
