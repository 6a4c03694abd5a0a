/*
 * Result of adding lottery orders, reduced to a single success flag.
 */
namespace Models
{
    public class CgBetResultAddOrder
    {
        public bool success { get; set; }
    }
}
