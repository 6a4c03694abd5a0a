/*
 * The JSON shapes the dzyl, fdyl, GDYL/DDYL/QIYI and QuickLine clients post and read, with the
 * fields they use: dzyl logins, balances, odds, draws and bets; fdyl odds, users, wallets and bet
 * results; GDYL and DDYL award data; QuickLine captcha, odds and bet errors; the CG logins.
 */
using System.Collections.Generic;

namespace IntelligentPlanning
{
    public partial class DzylAppBaseResponse
    {
        /// <summary>
        /// The dzyl app-base payload; as a reference field it stays null unless set.
        /// </summary>
        public DzylAppBase_data data;
    }
    public partial class DzylResponse<T>
    {
        /// <summary>
        /// Typed by T, so one wrapper serves every dzyl answer that pairs a code with data of a
        /// given shape.
        /// </summary>
        public T data;
        /// <summary>
        /// An int, so left unset it holds 0.
        /// </summary>
        public int code;
    }
    public partial class DzylMoney
    {
        public double money;
    }
    public partial class DzylAddBet
    {
        public string bet_no;
        public int game_id;
        /// <summary>
        /// Each entry carries its own rule, issue, numbers, multiple and amounts, so one DzylAddBet
        /// can hold several plays under one bet_no and token_id.
        /// </summary>
        public List<IntelligentPlanning.DzylBetNumber> bet_numbers;
        public int source;
        public int token_id;
    }
    public partial class DzylAddBetResponse
    {
        public int code;
        /// <summary>
        /// Here data is a plain string, not a typed payload as in DzylResponse&lt;T&gt;.
        /// </summary>
        public string data;
        public string msg;
    }
    public partial class DzylBetNumber
    {
        public int rule_id;
        public string bet_no;
        public string bet_number;
        /// <summary>
        /// money_unit and money are decimal, while DzylMoney and DzylMoney_item hold money as
        /// double, so moving a value between bet and balance shapes changes its type.
        /// </summary>
        public decimal money_unit;
        public int zhushu;
        public int multiple;
        public decimal money;
    }
    public partial class DzylMoneyResponse
    {
        /// <summary>
        /// A list with one money figure per token_id rather than a single balance.
        /// </summary>
        public List<DzylMoney_item> data;
    }
    public partial class DzylOpenCodeResponse
    {
        public int code;
        /// <summary>
        /// Each item gives an issue (bet_no), its drawn numbers and two money figures, all as
        /// strings.
        /// </summary>
        public List<DzylOpenCode_item> data;
    }
    public partial class DzylOpenTimeResponse
    {
        public DzylOpenTime_data data;
    }
    public partial class DzylPrize
    {
        /// <summary>
        /// Odds nest three levels: groups, then teams, then rules, each rule giving an int id with
        /// its peilv and discount as strings.
        /// </summary>
        public List<DzylPrize_group> groups;
    }
    public partial class DzylPrizeResponse
    {
        /// <summary>
        /// Keyed by string, so one answer can hold several DzylPrize entries.
        /// </summary>
        public Dictionary<string, DzylPrize> data;
    }
    public partial class DzylUserResponse
    {
        public int code;
        public DzylUserResponse_data data;
    }
    public partial class XlzyBetNumber : DzylBetNumber
    {
        /// <summary>
        /// XlzyBetNumber inherits every DzylBetNumber field and adds only mode, so an instance can
        /// also go into a List&lt;DzylBetNumber&gt; such as DzylAddBet.bet_numbers.
        /// </summary>
        public int mode;
    }
    public partial class LoginInput
    {
        public string username;
        public string password;
        public string key;
        public string valid;
    }
    public partial class LoginResponse
    {
        public int code;
        public string msg;
        public string data;
    }
    public partial class FdylOdds
    {
        /// <summary>
        /// Each key maps to an Awards entry whose bonus figures are strings, so any arithmetic on
        /// them needs a parse first.
        /// </summary>
        public Dictionary<string, Awards> awards;
        public string id;
    }
    public partial class FdCgLoginResponse
    {
        public string url;
    }
    public partial class FdCommission
    {
        public string value;
    }
    public partial class FdUser
    {
        /// <summary>
        /// FdUser and FdylLoginResult both carry commissions as a list of FdCommission, whose value
        /// is a string.
        /// </summary>
        public List<IntelligentPlanning.FdCommission> commissions;
    }
    public partial class FdylBetResult
    {
        public string message;
        public string code;
        public string type;
        /// <summary>
        /// The print block holds only an id string and stays null unless set.
        /// </summary>
        public FdylBetResult_print print;
    }
    public partial class FdylBonus
    {
        public FdylBonus_bonus bonus;
    }
    public partial class FdylLoginResult
    {
        public List<FdCommission> commissions;
    }
    public partial class FdylLoginStatus
    {
        /// <summary>
        /// A bool, so when left unset it reads false.
        /// </summary>
        public bool isEnableLoginGoogleTOTPValidation;
    }
    public partial class FdylWallet
    {
        public string code;
        /// <summary>
        /// Here code is a string and balance a double, unlike the int codes of the dzyl shapes.
        /// </summary>
        public double balance;
    }
    public partial class LoginError
    {
        public string message;
    }
    public partial class PlatformResponse
    {
        /// <summary>
        /// bonus.max is int? here, so an absent max stays null and is told apart from 0, whereas
        /// FdylBonus_bonus.max is a plain int that defaults to 0.
        /// </summary>
        public PlatformResponse_bonus bonus;
    }
    public partial class Awards
    {
        public string deltaBonus;
        public string denominator;
        public string numerator;
    }
    public partial class Award
    {
        /// <summary>
        /// PrizeDiscount is a double here but a decimal in AllAward_LotteryAwardDetail.
        /// </summary>
        public double PrizeDiscount;
    }
    public partial class AllAward
    {
        public AllAward_AwardData AwardData;
    }
    public partial class BetType
    {
        /// <summary>
        /// Each string key maps to a ConfigurationStatus.NewGdAward.
        /// </summary>
        public Dictionary<string, ConfigurationStatus.NewGdAward> Awards;
    }
    public partial class GameInfo
    {
        public decimal FloorOdds;
        /// <summary>
        /// Bet types map by string key to GameInfo_BetTypeInfo, each with a State flag and its own
        /// Awards dictionary of Award entries.
        /// </summary>
        public Dictionary<string, GameInfo_BetTypeInfo> BetTypeInfos;
    }
    public partial class CgLoginResponse
    {
        /// <summary>
        /// These members are lowercase state and url, while DdCgLoginResponse names its pair
        /// Success and LoginUrl.
        /// </summary>
        public bool state;
        public string url;
    }
    public partial class DdCgLoginRequest
    {
        public string gameType;
        public string gameCode;
    }
    public partial class DdCgLoginResponse
    {
        public bool Success;
        public string LoginUrl;
    }
    public partial class Captcha
    {
        public Captcha_data data;
    }
    public partial class CgEntranceReq
    {
        /// <summary>
        /// variables is created with the object, so url_key can be set at once without a null
        /// check.
        /// </summary>
        public CgEntranceReq_variables variables = new CgEntranceReq_variables();
    }
    public partial class CgEntranceRes
    {
        public CgEntranceRes_data data;
    }
    public partial class KrBetResult
    {
        /// <summary>
        /// Errors come as a list, each entry holding only a message string.
        /// </summary>
        public List<KrBetResult_error> errors;
    }
    public partial class LotteryInfo
    {
        /// <summary>
        /// A user's bonuses sit at data.User.lottery_game_bonus_v2: one user_max_bonus plus a list
        /// of items, each with its own max_bonus.
        /// </summary>
        public LotteryInfo_data data;
    }
    public partial class DzylUserResponse_data
    {
        public int mode;
    }
    public partial class DzylPrize_group
    {
        public List<DzylPrize_team> teams;
    }
    public partial class DzylMoney_item
    {
        public int token_id;
        public double money;
    }
    public partial class DzylAppBase_data
    {
        public Dictionary<string, string> tokens;
        public DzylAppBase_system_config system_config;
        /// <summary>
        /// Each outer key maps to its own string-to-string dictionary.
        /// </summary>
        public Dictionary<string, Dictionary<string, string>> game_special_rules;
    }
    public partial class FdylBonus_bonus
    {
        public int max;
    }
    public partial class FdylBetResult_print
    {
        public string id;
    }
    public partial class PlatformResponse_bonus
    {
        public int? max;
    }
    public partial class AllAward_AwardData
    {
        /// <summary>
        /// A figure is reached by a detail's CategoryID, then a BetTypes key, then that BetType's
        /// Awards key.
        /// </summary>
        public List<AllAward_LotteryAwardDetail> lotteryAwardDetail;
    }
    public partial class GameInfo_BetTypeInfo
    {
        public bool State;
        public Dictionary<string, Award> Awards;
    }
    public partial class LotteryInfo_data
    {
        public LotteryInfo_User User;
    }
    public partial class CgEntranceReq_variables
    {
        public string url_key;
    }
    public partial class CgEntranceRes_data
    {
        public CgEntranceRes_User User;
    }
    public partial class Captcha_data
    {
        public Captcha_CaptchaData CaptchaData;
    }
    public partial class KrBetResult_error
    {
        public string message;
    }
    public partial class DzylOpenCode_item
    {
        public string bet_no;
        /// <summary>
        /// Both money figures are strings, unlike the numeric money in DzylMoney.
        /// </summary>
        public string begin_money;
        public string end_money;
        public string bet_open_number;
    }
    public partial class DzylOpenTime_data
    {
        /// <summary>
        /// ratio is a string, as is systemRatio in DzylAppBase_system_config.
        /// </summary>
        public string ratio;
        public string bet_no;
    }
    public partial class DzylPrize_team
    {
        public List<DzylPrize_rule> rules;
    }
    public partial class DzylAppBase_system_config
    {
        public string systemRatio;
    }
    public partial class AllAward_LotteryAwardDetail
    {
        public int CategoryID;
        public decimal ReturnPoint;
        public decimal PrizeDiscount;
        public int CategoryFloorOdds;
        public Dictionary<string, BetType> BetTypes;
    }
    public partial class LotteryInfo_User
    {
        public LotteryGameBonusV2 lottery_game_bonus_v2;
    }
    public partial class CgEntranceRes_User
    {
        public string thirdpart_entrance;
    }
    public partial class Captcha_CaptchaData
    {
        public bool need_verify;
        /// <summary>
        /// The image comes as a base64 string paired with its captcha_id, and need_verify is a bool
        /// that reads false when unset.
        /// </summary>
        public string captcha_base64_string;
        public string captcha_id;
    }
    public partial class DzylPrize_rule
    {
        public int id;
        public string peilv;
        public string discount;
    }
    public partial class LotteryGameBonusV2
    {
        /// <summary>
        /// user_max_bonus and each item's max_bonus are doubles.
        /// </summary>
        public double user_max_bonus;
        public List<LotteryBonusItem> lottery_bonus_list;
    }
    public partial class LotteryBonusItem
    {
        public double max_bonus;
    }
}
