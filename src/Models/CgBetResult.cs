/*
 * Bet-order reply: a list of error messages plus data holding the order outcome.
 */
using System.Collections.Generic;

namespace Models
{
    public class CgBetResult
    {
        public IEnumerable<CgBetResultError> errors { get; set; }

        public CgBetResultData data { get; set; }
    }
}
