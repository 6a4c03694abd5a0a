/*
 * Cycle reply whose data leads to the lottery's current cycle.
 */
namespace Models
{
    public class CgLotteryCycle
    {
        public CgLotteryCycleData data { get; set; }
    }
}
