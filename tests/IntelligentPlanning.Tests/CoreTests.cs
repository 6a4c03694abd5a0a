/*
 * Checks how ConfigurationStatus is built from lottery ID lists: one configuration per LotteryType
 * name, each with its group, play XML, number range and issue count, while unknown IDs are left
 * out. It also checks the draw countdown, the 任选 position-combination helpers of PlayBase and
 * reading an LZMA-packed local config file. Each test builds its own objects, so none depends on
 * AppState.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using Xunit;

namespace IntelligentPlanning.Tests
{
    public class CoreTests
    {
        [Fact]
        public void DefaultAccountLoadsEveryLotteryWithItsGroupAndPlays()
        {
            ConfigurationStatus.SCAccountData account = new ConfigurationStatus.SCAccountData();
            ConfigurationStatus status = new ConfigurationStatus(account.Configuration.LotteryList);

            // Both key sets are sorted, so only their members are compared, not their order.
            Assert.Equal(Enum.GetNames(typeof(ConfigurationStatus.LotteryType)).OrderBy(t => t), status.LotteryDic.Keys.OrderBy(t => t));
            // The current lottery defaults to the first one in the dictionary.
            Assert.Equal(status.LotteryDic.Values.First(), status.Lottery);
            foreach (ConfigurationStatus.LotteryConfig lottery in status.LotteryDic.Values)
            {
                Assert.Equal(lottery.ID, lottery.Type.ToString());
                Assert.True(lottery.XmlPlayNode.ChildNodes.Count > 0, lottery.ID);
                // Expect must parse as a positive integer; CQSSC's "59" is the count at which
                // CalculatorTests expects the issue to roll over to the next day.
                Assert.True(lottery.Max > lottery.Min && Convert.ToInt32(lottery.Expect) > 0, lottery.ID);
            }
            Assert.Equal(ConfigurationStatus.LotteryGroup.GPSSC, status.LotteryDic["TXFFC"].Group);
            Assert.Equal(ConfigurationStatus.LotteryGroup.GP11X5, status.LotteryDic["GD11X5"].Group);
            Assert.Equal(ConfigurationStatus.LotteryGroup.GPPK10, status.LotteryDic["PK10"].Group);
            Assert.Equal(ConfigurationStatus.LotteryGroup.GP3D, status.LotteryDic["VR1F3D"].Group);
            Assert.Equal("59", status.LotteryDic["CQSSC"].Expect);
            // The five-digit group gets its 组选包胆 and 任 sum plays added to its own copy.
            XmlNode sscPlays = status.LotteryDic["CQSSC"].XmlPlayNode;
            Assert.NotNull(sscPlays.SelectSingleNode("PlayType[@Name='前三']/Play[@Name='组选包胆']"));
            Assert.NotNull(sscPlays.SelectSingleNode("PlayType[@Name='任三']/Play[@Name='组选和值']"));
            // An ID the lottery list does not know is left out.
            Assert.Empty(new ConfigurationStatus(new List<string> { "NOSUCH" }).LotteryDic);
        }

        [Fact]
        public void NextDrawCountdownFollowsTheLotteryTiming()
        {
            ConfigurationStatus status = new ConfigurationStatus(new List<string> { "TXFFC" });
            int relativeDay = -1;
            // The result is time left as TimeSpan text, and relativeDay comes back as 0 or 1,
            // today or the next day.
            TimeSpan left = TimeSpan.Parse(status.CheckTimeInOpenTime(ref relativeDay, 0));
            Assert.True(left <= TimeSpan.FromMinutes(1));
            Assert.True(relativeDay == 0 || relativeDay == 1);
            // Betting closing more seconds before the draw than are left gives no time.
            Assert.Equal("00:00:00", status.CheckTimeInOpenTime(ref relativeDay, 120));
        }

        [Fact]
        public void RenXuanPlaysCoverEveryChoiceOfPositions()
        {
            // Two IndexList entries mark a play that takes two positions.
            ConfigurationStatus.PlayBase play = new ConfigurationStatus.PlayBase { PlayType = "任二", PlayName = "直选复式", IndexList = new List<int> { -1, -1 } };
            Assert.Equal("任二直选复式", play.Play);
            // Picks at 万, 百 and 个 give the pairs (1,3), (1,5) and (3,5).
            List<string> picks = new List<string> { "12", "*", "3", "*", "45" };
            // Positions are 1-based: picks sit at places 1, 3 and 5, and each pair of them is one
            // set.
            Assert.Equal(new[] { "1,3", "1,5", "3,5" }, play.ConvertRXFSWZList(picks).Select(t => string.Join(",", t)));
            // Each set carries the picks at its positions, the same pairing as the line above.
            Assert.Equal(new[] { "12|3", "12|45", "3|45" }, play.ConvertRXFSCodeList(picks).Select(t => string.Join("|", t)));
            // Places marked "*" are dropped, leaving the picked groups in order.
            Assert.Equal(new[] { "12", "3", "45" }, play.GetRXFSCodeList(picks));
            // Chosen positions are 0-based, the position sets 1-based.
            Assert.Equal(new[] { "1,2", "1,4", "2,4" }, play.ConvertRXDSWZList(new List<int> { 3, 0, 1 }).Select(t => string.Join(",", t)));
            // One chosen position is fewer than the two the play takes, so no set is formed.
            Assert.Empty(play.ConvertRXDSWZList(new List<int> { 2 }));
        }

        [Fact]
        public void LzmaPackedConfigFileReadsAsItsSettings()
        {
            // "名称=计划\r\nb=2" packed by xz --format=lzma (size unknown, end marker), as hex text.
            string path = System.IO.Path.GetTempFileName();
            // The file holds the packed bytes written as hex text, not binary, so ReadLocalConfig
            // is expected to turn the hex into bytes, unpack them and split "key=value" lines.
            System.IO.File.WriteAllText(path, "5D00000004FFFFFFFFFFFFFFFF0072A40DAE75C1AD7E6A8E5AFF82DD94C5DB15D0F652A5D0FFFFD8BB0000");
            Dictionary<string, string> config = BetCalculator.ReadLocalConfig(path);
            // The file is deleted before the asserts, so a failing assert does not leave it in the
            // temp folder.
            System.IO.File.Delete(path);
            Assert.Equal("计划", config["名称"]);
            Assert.Equal("2", config["b"]);
        }
    }
}
