using System;
using System.Collections.Generic;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using IntelligentPlanning;
using IntelligentPlanning.CustomControls;
using static IntelligentPlanning.ConfigurationStatus;

namespace Models
{
    public partial class OpenCode { //@OpenCode
        public int current;
        public int total;
        public List<OpenCode_item> Data;
    }
    public partial class OpenCodeData { //@OpenCodeData
        public string opencode;
        public OpenCodeData_next next;
        public string issue;
    }
    public partial class GdylOpenCode { //@GdylOpenCode
        public GdylOpenCode_OddsRestrict OddsRestrict;
        public List<GdylOpenCode_OldIssue> OldIssues;
    }
    public partial class OpenCodeData_next { //@OpenCodeData_next
        public string issue;
    }
    public partial class OpenCode_item { //@OpenCode_item
        public string issue;
        public string code;
    }
    public partial class GdylOpenCode_OddsRestrict { //@GdylOpenCode_OddsRestrict
        public string SerialNumber;
    }
    public partial class GdylOpenCode_OldIssue { //@GdylOpenCode_OldIssue
        public string GameSerialNumber;
        public string GameWinningNumber;
    }
}
