/*
 * Holds the shapes of several platform replies as plain get/set classes: a balance result, a
 * nested bonus tree, rebate settings per product and a page of past draws. The bonus tree has four
 * levels. It runs from TmylBonusInfo through menu groups and subgroups down to menus, whose
 * entries carry the bonus figures. The result wrappers pair a success flag with their payload in
 * value, so a reader should check success before using the payload.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace IntelligentPlanning
{
    public class TmylBalance
    {
        public bool success { get; set; }

        public TmylBalanceValue value { get; set; }
    }

    public class TmylBalanceValue
    {
        public string currency { get; set; }

        public string currencySymbol { get; set; }

        /// <summary>
        /// The total balance is a decimal. Most other numeric-looking fields here, such as bonuses,
        /// stake limits and rebates, are strings that a reader must parse.
        /// </summary>
        public decimal sumBalance { get; set; }
    }

    public class TmylBonusInfo
    {
        public List<TmylPlayMenuGroups> playMenuGroups { get; set; }

        public string prizeModeId { get; set; }
    }

    public class TmylPlayMenuGroups
    {
        public string playCode { get; set; }

        public string playId { get; set; }

        public List<TmylPlaySubGroups> playSubGroups { get; set; }
    }

    public class TmylPlayMenuInfos
    {
        public string bonus { get; set; }

        public string maxBonus { get; set; }

        public string standardBonus { get; set; }

        public string playInfoId { get; set; }

        public string playInfoName { get; set; }
    }

    public class TmylPlaySubGroups
    {
        public string playCode { get; set; }

        public string playId { get; set; }

        public List<TmylBonusInfoMenu> playMenus { get; set; }
    }

    public class TmylBonusInfoMenu
    {
        public string maxBetStakes { get; set; }

        public string playCode { get; set; }

        public string playId { get; set; }

        public List<TmylPlayMenuInfos> playMenuInfos { get; set; }

        public string totalBetNum { get; set; }
    }

    public class TmylGameInfo
    {
        public bool success { get; set; }

        /// <summary>
        /// Here value is a list with one entry per product rebate setting, unlike TmylBalance,
        /// whose value is a single object.
        /// </summary>
        public List<TmylGameInfoValue> value { get; set; }
    }

    public class TmylGameInfoValue
    {
        public string minRebate { get; set; }

        public string productType { get; set; }

        public string rebateSettId { get; set; }

        public string rebateSubordinateLimit { get; set; }

        public string rebateValue { get; set; }

        public string type { get; set; }
    }

    public class TmylOpenCodeHistory
    {
        public List<TmylOpenCode> content { get; set; }
    }

    public class TmylOpenCode
    {
        public string gameCode { get; set; }

        public string numero { get; set; }

        public string winningTime { get; set; }

        public string winNo { get; set; }
    }
}
