using System;
using System.Collections.Generic;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using IntelligentPlanning;
using IntelligentPlanning.CustomControls;
using static IntelligentPlanning.ConfigurationStatus;

namespace Models.CYYL
{
    public partial class CyResult<T> { //@Models.CYYL::CyResult<T>
        public bool success;
        public T items;
    }
    public partial class CyIssue { //@CyIssue
        public List<CyOpenCode> openCodes;
        public CyNextIssue nextIssue;
    }
    public partial class CyOpenCode { //@CyOpenCode
        public string issueNO;
        public string openCode;
    }
    public partial class CyNextIssue { //@CyNextIssue
        public string issueNO;
    }
}
