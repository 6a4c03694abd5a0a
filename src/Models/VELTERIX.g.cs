using System;
using System.Collections.Generic;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using IntelligentPlanning;
using IntelligentPlanning.CustomControls;
using static IntelligentPlanning.ConfigurationStatus;

namespace Models.VELTERIX
{
    public partial class V6IssueResult { //@V6IssueResult
        public List<V6Issue_item> data;
    }
    public partial class V6Issue_item { //@V6Issue_item
        public long id;
        public string last5_num;
        public string periods;
    }
    public partial class V6WebSocketMessage { //@V6WebSocketMessage
        public V6WebSocketMessage_message message;
    }
    public partial class V6WebSocketMessage_message { //@V6WebSocketMessage_message
        public string type;
        public string next_periods;
        public string periods;
        public string last5_num;
        public V6WebSocketLotteryLog lottery_log05;
        public V6WebSocketLotteryLog lottery_log033;
        public V6WebSocketLotteryLog lottery_log103;
        public V6WebSocketLotteryLog lottery_log303;
        public V6WebSocketLotteryLog lottery_log503;
    }
    public partial class V6WebSocketLotteryLog { //@V6WebSocketLotteryLog
        public string next_periods;
        public string periods;
    }
}
