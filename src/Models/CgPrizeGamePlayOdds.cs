/*
 * One game play, given by its name and its decimal odds.
 */
namespace Models
{
    public class CgPrizeGamePlayOdds
    {
        public string name { get; set; }

        public decimal odds { get; set; }
    }
}
