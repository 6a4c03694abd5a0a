/*
 * XHUI reuses DDYL entirely and only supplies its own key. The other classes describe a draw
 * reply: the server time, the issue now open with its start and close timestamps as text, and a
 * list of earlier issues. Each earlier issue carries a winning number and an original winning
 * number.
 */
using System.Collections.Generic;
using Utility;

namespace IntelligentPlanning
{
    public class XHUI : DDYL
    {
        protected override string Key { get => "YOUR_API_KEY"; }
    }

    public class XhuiOpenCode
    {
        public string DateTimeNow { get; set; }

        public CurrentIssue CurrentIssue { get; set; }

        public List<OldIssue> OldIssues { get; set; }
    }

    public class CurrentIssue
    {
        public string SerialNumber { get; set; }
        public string SequenceNumber { get; set; }
        public string Date { get; set; }
        public string StartTimeStamp { get; set; }
        public string CloseTimeStamp { get; set; }
    }

    public class OldIssue
    {
        public string SerialNumber { get; set; }

        public string WinningNumber { get; set; }

        public string OriginalWinningNumber { get; set; }

        public string SequenceNumber { get; set; }

        public string Date { get; set; }
    }
}
