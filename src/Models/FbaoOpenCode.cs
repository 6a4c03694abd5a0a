/*
 * Draw reply whose data holds one LotteryGame with its current cycle and history.
 */
namespace Models
{
    public class FbaoOpenCode
    {
        public FbaoOpenCodeData data { get; set; }
    }
}

namespace Models
{
    public class FbaoOpenCodeData
    {
        public LotteryGame LotteryGame { get; set; }
    }
}
