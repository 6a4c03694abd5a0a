using System;
using System.Collections.Generic;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using IntelligentPlanning;
using IntelligentPlanning.CustomControls;
using static IntelligentPlanning.ConfigurationStatus;

namespace IntelligentPlanning.Models.VELTERIX
{
    public partial class V6BetContent { //@V6BetContent
        public string rule_id;
        public string bet_content;
        public decimal amount_unit;
        public int bets_nums;
        public string multiple;
        public decimal bet_amount;
        public bool solo;
    }
    public partial class V6BetInput { //@V6BetInput
        public string auto_type;
        public int game_id;
        public int currency;
        public List<IntelligentPlanning.Models.VELTERIX.V6BetContent> bet_contents;
        public List<IntelligentPlanning.Models.VELTERIX.V6BetMultiple> bet_multiple;
        public string ToJson() => throw null;
    }
    public partial class V6BetMultiple { //@V6BetMultiple
    }
    public partial class V6BetResult { //@V6BetResult
        public string message;
    }
    public partial class V6LoginInput { //@V6LoginInput
        public string username;
        public string password;
        public string ToJson() => throw null;
    }
    public partial class V6LoginResult { //@V6LoginResult
        public string message;
        public string code;
        public V6LoginResult_data data;
        public bool success;
    }
    public partial class V6MemberInfo { //@V6MemberInfo
        public V6MemberInfo_account account;
    }
    public partial class V6NewLottery { //@V6NewLottery
        public List<V6NewLottery_item> data;
    }
    public partial class V6Rules { //@V6Rules
        public List<V6Rules_item> data;
    }
    public partial class V6RefreshToken { //@V6RefreshToken
        public string refresh_token;
        public string ToJson() => throw null;
    }
    public partial class V6RuleDetail { //@V6RuleDetail
        public int solo_bets;
        public string odds;
        public string id;
    }
    public partial class V6RuleTeam { //@V6RuleTeam
        public List<V6RuleDetail> rule;
    }
    public partial class V6LoginResult_data { //@V6LoginResult_data
        public string token;
        public string token_type;
        public string refresh_token;
    }
    public partial class V6MemberInfo_account { //@V6MemberInfo_account
        public decimal balance;
        public decimal balance_trx;
        public decimal balance_cny;
    }
    public partial class V6NewLottery_item { //@V6NewLottery_item
        public string id;
        public int pump_rate;
    }
    public partial class V6Rules_item { //@V6Rules_item
        public List<V6RuleTeam> team;
    }
}
