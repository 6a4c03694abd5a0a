/*
 * Data part of the lottery list reply: an enumerable of CgLotteryInfo.
 */
using System.Collections.Generic;

namespace Models
{
    public class CgLotteryData
    {
        public IEnumerable<CgLotteryInfo> lotteries { get; set; }
    }
}
