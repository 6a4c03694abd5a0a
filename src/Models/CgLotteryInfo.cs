/*
 * One lottery with its id, code and name, plus the tables carrying its betting limits.
 */
using System.Collections.Generic;

namespace Models
{
    public class CgLotteryInfo
    {
        public string id { get; set; }

        public string code { get; set; }

        public string name { get; set; }

        public IEnumerable<CgLotteryTableInfo> tables { get; set; }
    }
}
