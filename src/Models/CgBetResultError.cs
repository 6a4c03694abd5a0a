/*
 * One error message from a bet-order reply, held in CgBetResult.errors.
 */
namespace Models
{
    public class CgBetResultError
    {
        public string message { get; set; }
    }
}
