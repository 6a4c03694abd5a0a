/*
 * The VELTERIX ("V6" hash lottery) JSON shapes: login and refresh, member info, lotteries and
 * rules, bets, the issue history and the WebSocket push.
 */
using System.Collections.Generic;

namespace IntelligentPlanning.Models.VELTERIX
{
    public partial class V6BetContent
    {
        /// <summary>
        /// rule_id, bet_content and multiple are strings and bets_nums an int, while amount_unit
        /// and bet_amount are decimal.
        /// </summary>
        public string rule_id;
        public string bet_content;
        public decimal amount_unit;
        public int bets_nums;
        public string multiple;
        public decimal bet_amount;
        public bool solo;
    }
    public partial class V6BetInput
    {
        public string auto_type;
        public int game_id;
        public int currency;
        /// <summary>
        /// Bet lines go in bet_contents, while game_id and currency are ints set once for the whole
        /// input.
        /// </summary>
        public List<IntelligentPlanning.Models.VELTERIX.V6BetContent> bet_contents;
        public List<IntelligentPlanning.Models.VELTERIX.V6BetMultiple> bet_multiple;
    }
    public partial class V6BetMultiple
    {
    }
    public partial class V6BetResult
    {
        public string message;
    }
    public partial class V6LoginInput
    {
        public string username;
        public string password;
    }
    public partial class V6LoginResult
    {
        /// <summary>
        /// A login answer carries a success flag alongside a string code and message, with the
        /// tokens under data.
        /// </summary>
        public string message;
        public string code;
        public V6LoginResult_data data;
        public bool success;
    }
    public partial class V6MemberInfo
    {
        public V6MemberInfo_account account;
    }
    public partial class V6NewLottery
    {
        public List<V6NewLottery_item> data;
    }
    public partial class V6Rules
    {
        public List<V6Rules_item> data;
    }
    public partial class V6RefreshToken
    {
        public string refresh_token;
    }
    public partial class V6RuleDetail
    {
        /// <summary>
        /// Rule details are reached through the data items, then team, then rule; odds and id are
        /// strings, solo_bets an int.
        /// </summary>
        public int solo_bets;
        public string odds;
        public string id;
    }
    public partial class V6RuleTeam
    {
        public List<V6RuleDetail> rule;
    }
    public partial class V6LoginResult_data
    {
        public string token;
        public string token_type;
        /// <summary>
        /// token_type is kept apart from token, and refresh_token has the same name as the single
        /// field of V6RefreshToken.
        /// </summary>
        public string refresh_token;
    }
    public partial class V6MemberInfo_account
    {
        /// <summary>
        /// Three decimal balances sit side by side on the account.
        /// </summary>
        public decimal balance;
        public decimal balance_trx;
        public decimal balance_cny;
    }
    public partial class V6NewLottery_item
    {
        public string id;
        /// <summary>
        /// Each lottery entry pairs a string id with a decimal pump_rate.
        /// </summary>
        public decimal pump_rate;
    }
    public partial class V6Rules_item
    {
        public List<V6RuleTeam> team;
    }
    public partial class V6IssueResult
    {
        public List<V6Issue_item> data;
    }
    public partial class V6Issue_item
    {
        /// <summary>
        /// id is a long, while periods and last5_num are strings.
        /// </summary>
        public long id;
        public string last5_num;
        public string periods;
    }
    public partial class V6WebSocketMessage
    {
        public V6WebSocketMessage_message message;
    }
    public partial class V6WebSocketMessage_message
    {
        /// <summary>
        /// The push carries type, periods, next_periods and last5_num at its top, plus five
        /// lottery_log fields of one shared type, each with its own periods and next_periods.
        /// </summary>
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
    public partial class V6WebSocketLotteryLog
    {
        public string next_periods;
        public string periods;
    }
}
