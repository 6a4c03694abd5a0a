/*
 * Current cycle of a lottery, given as an id and an issue string.
 */
namespace Models
{
    public class CgLotteryCycleNowCycle
    {
        public string cycle_id { get; set; }

        public string cycle_issue { get; set; }
    }
}
