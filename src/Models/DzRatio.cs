/*
 * Pairs an integer multiple with its decimal ratio, as listed in DzSystemRatio.ratios.
 */
namespace Models
{
    public class DzRatio
    {
        public int multiple { get; set; }

        // 返回1万的赔率
        public decimal ten_thousand_ratio { get; set; }
    }
}
