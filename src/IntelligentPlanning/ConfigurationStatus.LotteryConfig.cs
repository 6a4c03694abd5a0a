/*
 * One lottery: its ID (the LotteryType name), display name, group, number range, draw timing and
 * the XML node of its group's plays. Built from the lottery's node in Resources.LotteryList and
 * its group's node in Resources.LotteryData.
 */
using System;
using System.Collections.Generic;
using System.Xml;

namespace IntelligentPlanning
{
    public partial class ConfigurationStatus
    {
        public class LotteryConfig
        {
            public string ID;
            public string Name;
            public LotteryType Type;
            public LotteryGroup Group;
            // The group's name in the lottery data, e.g. 时时彩.
            public string GroupString;
            // The smallest and largest number drawn in one position.
            public int Min;
            public int Max;
            // Draws a day; the last draw's issue ends with it.
            public string Expect;
            public string NextExpect = "";
            // Minutes between draws.
            public double OpenInterval;
            public List<LotteryTimeRange> TimeList = new List<LotteryTimeRange>();
            public int GetInterval;
            // Draws kept in the list, and the count of new draws that marks a gap: below the 20 a
            // fetch asks for, so that a first fetch fills an empty list.
            public int SaveExpect = 3000;
            public int RefreshExpect = 10;
            public bool IsLoadServerData;
            public XmlNode XmlPlayNode;

            /// <summary>
            /// Reads ID, Name, Group, Interval (minutes), Begin (the first draw, 00:00:00 when
            /// absent) and Expect (draws a day, the whole day's worth when absent).
            /// </summary>
            public static LotteryConfig FromNode(XmlNode node)
            {
                LotteryConfig lottery = new LotteryConfig();
                lottery.ID = BetCalculator.GetAttributeText(node, "ID", "");
                lottery.Name = BetCalculator.GetAttributeText(node, "Name", "");
                lottery.Type = (LotteryType)Enum.Parse(typeof(LotteryType), lottery.ID);
                lottery.GroupString = BetCalculator.GetAttributeText(node, "Group", "");
                lottery.XmlPlayNode = BetCalculator.FindLotteryDataNode(lottery.GroupString, "Name");
                lottery.Group = (LotteryGroup)Enum.Parse(typeof(LotteryGroup), BetCalculator.GetAttributeText(lottery.XmlPlayNode, "ID", ""));
                lottery.Min = BetCalculator.GetAttributeInt(lottery.XmlPlayNode, "Min", 0);
                lottery.Max = BetCalculator.GetAttributeInt(lottery.XmlPlayNode, "Max", 9);
                lottery.OpenInterval = Convert.ToDouble(BetCalculator.GetAttributeText(node, "Interval", "1"));
                string begin = BetCalculator.GetAttributeText(node, "Begin", "");
                lottery.TimeList.Add(new LotteryTimeRange { beginOpenTime = begin == "" ? "00:00:00" : begin });
                lottery.Expect = BetCalculator.GetAttributeText(node, "Expect", "");
                if (lottery.Expect == "")
                {
                    lottery.Expect = ((int)Math.Round(1440.0 / lottery.OpenInterval)).ToString();
                }
                return lottery;
            }
        }
    }
}
