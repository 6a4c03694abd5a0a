/*
 * One lottery table: its id, decimal minimum and maximum bet, and an update time kept as text.
 */
namespace Models
{
    public class CgLotteryTableInfo
    {
        public string table_id { get; set; }

        public decimal bet_min { get; set; }

        public decimal bet_max { get; set; }

        public string updated_at { get; set; }
    }
}
