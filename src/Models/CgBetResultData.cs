/*
 * Data part of a bet-order reply, wrapping the addLotteryOrders result.
 */
namespace Models
{
    public class CgBetResultData
    {
        public CgBetResultAddOrder addLotteryOrders { get; set; }
    }
}
