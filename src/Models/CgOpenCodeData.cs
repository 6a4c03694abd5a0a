/*
 * Data part of the draw reply, holding the lottery_detail object.
 */
namespace Models
{
    public class CgOpenCodeData
    {
        public CgOpenCodeLotteryDetail lottery_detail { get; set; }
    }
}
