/*
 * Data part of the cycle reply, holding the lottery_detail object.
 */
namespace Models
{
    public class CgLotteryCycleData
    {
        public CgLotteryCycleLotteryDetail lottery_detail { get; set; }
    }
}
