using System;
using System.Collections.Generic;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using IntelligentPlanning;
using IntelligentPlanning.CustomControls;
using static IntelligentPlanning.ConfigurationStatus;

namespace IntelligentPlanning.Models.CYYL
{
    public partial class CyResult<T> { //@CyResult<T>
        public bool success;
        public string errorMessage;
        public T items;
    }
    public partial class CyGroupConfig { //@CyGroupConfig
        public decimal maxMode;
    }
    public partial class CyLimitOrder { //@CyLimitOrder
        public int betCount;
        public decimal betAmount;
        public string lotteryID;
        public string gameID;
        public string orgNum;
        public string betNum;
        public string issueNO;
        public int multiCount;
        public int mode;
        public decimal unit;
        public int compress;
        public int killDouble;
    }
    public partial class CyLimitOrderResult { //@CyLimitOrderResult
    }
    public partial class CyLoginInput { //@CyLoginInput
        public string username;
        public string password;
        public string equip;
        public string deviceID;
        public string ToJson() => throw null;
    }
    public partial class CyLoginResult { //@CyLoginResult
        public string token;
    }
    public partial class CyMemberInfo { //@CyMemberInfo
        public decimal balanceAmount;
    }
}
