/*
 * Odds reply whose data leads to the per-play odds.
 */
namespace Models
{
    public class CgPrize
    {
        public CgPrizeData data { get; set; }
    }
}
