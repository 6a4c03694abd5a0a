/*
 * Draw documents of the fetchers: the shared open-code service's pages (OpenCode), the fdyl
 * drawings (OpenCodeData) and the GDYL/LGZX game info (GdylOpenCode).
 */
using System.Collections.Generic;

namespace Models
{
    public partial class OpenCode
    {
        public int current;
        public int total;
        public List<OpenCode_item> Data;
    }
    public partial class OpenCodeData
    {
        public string opencode;
        public OpenCodeData_next next;
        public string issue;
    }
    public partial class GdylOpenCode
    {
        public GdylOpenCode_OddsRestrict OddsRestrict;
        public List<GdylOpenCode_OldIssue> OldIssues;
    }
    public partial class OpenCodeData_next
    {
        public string issue;
    }
    public partial class OpenCode_item
    {
        public string issue;
        public string code;
    }
    public partial class GdylOpenCode_OddsRestrict
    {
        public string SerialNumber;
    }
    public partial class GdylOpenCode_OldIssue
    {
        public string GameSerialNumber;
        public string GameWinningNumber;
    }
}
