/*
 * Draw reply whose data leads to the draw result history.
 */
namespace Models
{
    public class CgOpenCode
    {
        public CgOpenCodeData data { get; set; }
    }
}
