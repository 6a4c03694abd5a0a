/*
 * Data part of the odds reply, holding the lottery_detail object.
 */
namespace Models
{
    public class CgPrizeData
    {
        public CgPrizeLotteryDetail lottery_detail { get; set; }
    }
}
