/*
 * Unit tests of the betting plan model, driven directly without a window. They cover advanced and
 * normal progressions of multiples stepped by settled bets, the 盈利回头 rule and TurnBack, and an
 * SCPlan's grouping of number lines, money totals, gain carry-over and saved-form round trip. They
 * also check AutoBets.DefaultOption on a restart against a new start. BetAndSettle is the shared
 * path: it turns a scheme's codes into a plan, reads the multiple, marks the hit count and hands
 * the plan to CountAutoTimes, so the scheme's step moves before the next bet is read.
 */
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.Serialization;
using Xunit;
using static IntelligentPlanning.ConfigurationStatus;

namespace IntelligentPlanning.Tests
{
    public class PlanTests
    {
        /// <summary>
        /// Shorthand for a step of an advanced progression: the multiple bet at this step and the
        /// step ids to go to after a hit (YesAfter) and after a miss (NoAfter); the tests number
        /// steps from 1.
        /// </summary>
        private static TimesScheme Step(int id, int times, int yesAfter, int noAfter)
        {
            return new TimesScheme(id) { Times = times, YesAfter = yesAfter, NoAfter = noAfter };
        }

        // Bets the scheme's current codes, settles them with the given hit count and returns the
        // multiple that was bet.
        private static double BetAndSettle(AutoBets autoBets, BetsScheme scheme, int hits)
        {
            // A fresh plan is built for each call; its multiples come from the scheme's Times, and
            // 等待开奖 keeps it unsettled until State is changed below.
            SCPlan plan = new SCPlan { FNName = "A", Mode = 9.8, TimesDic = scheme.Times.GetBetsTimesList, State = "等待开奖" };
            scheme.PTBetsCodeDic = scheme.ConvertFNBetsCode(autoBets, plan, scheme, scheme.FNBetsCodeDic);
            plan.NumberList = scheme.GetPTNumberList;
            // The multiple is read here, before the hit counts are appended and before
            // CountAutoTimes moves the step, so the returned value is the one this bet was placed
            // at.
            double times = plan.AutoTimes("0", true);
            // Each number line gets its hit count as a trailing |field, the form the settling
            // reads.
            plan.NumberList = plan.NumberList.ConvertAll(line => line + "|" + hits);
            plan.IsWin = hits > 0;
            plan.State = plan.AlreadLottery;
            // Settling moves the scheme's step on, or back, from this plan's result.
            autoBets.CountAutoTimes(plan);
            return times;
        }

        [Fact]
        public void AdvancedProgressionRoundTripsAndStepsOnHitsAndMisses()
        {
            GJBTScheme saved = new GJBTScheme(null, true, false, "S1", "");
            saved.TimesSchemeList.AddRange(new[] { Step(1, 1, 1, 2), Step(2, 3, 1, 3), Step(3, 9, 1, 1) });
            // The progression is saved to its file form and read back, so everything below uses
            // the loaded copy.
            GJBTScheme plan = GJBTScheme.GetBTFNByFileValue(saved.GetFileValue());
            Assert.True(plan.IsViewFNEncrypt);
            Assert.Equal(new[] { "1", "1", "1" }, plan.TimesSchemeList.ConvertAll(t => t.AppYesAfter));
            // A value not in the saved form reads back as null.
            Assert.Null(GJBTScheme.GetBTFNByFileValue("1|2|3"));

            SCTimesCount times = new SCTimesCount { BTType = SCTimesType.FN, TimesSchemeList = plan.TimesSchemeList };
            // The multiples are built from the steps and stored under group "0", the key that
            // BetAndSettle and FNBTIndexDic use.
            times.TimesList["0"] = times.GetFNTimesList;
            BetsScheme scheme = new BetsScheme { Times = times, SchemeInfo = new Scheme(true, "A", "随机出号", "", false, false, false, "", "", "") };
            scheme.FNBetsCodeDic["0"] = new BetsCode { CodeList = new List<string> { "123", "456" } };
            AutoBets autoBets = new AutoBets("自动投注");
            autoBets.BetsSchemeDic["A"] = scheme;

            // Miss, miss, miss at the last step (不倒) back to step 1, then hit: bets 1, 3, 9, 1.
            List<double> bet = new List<double>();
            // Step 1 bets 1 and misses to step 2; step 2 bets 3 and misses to step 3; step 3 bets
            // 9 and its miss goes to step 1, where the hit bets 1.
            foreach (int hits in new[] { 0, 0, 0, 1 })
            {
                bet.Add(BetAndSettle(autoBets, scheme, hits));
            }
            Assert.Equal(new List<double> { 1, 3, 9, 1 }, bet);
            // After the miss on the last step IsBD is set, and LGMax is expected to be 3, matching
            // the three misses before the hit.
            Assert.True(scheme.IsBD);
            Assert.Equal(3, autoBets.LGMax);

            // The scheme's own 盈利回头: 10 gained since the last turn-back sends it to step 2.
            FNBase rule = scheme.SchemeInfo.FNBaseInfo;
            rule.YLHTSelect = true;
            rule.YLHTMoney = "10";
            rule.YLHTID = 2;
            SCPlan last = new SCPlan();
            // The gain recorded under the scheme's name is 12, over the 10 of YLHTMoney, so the
            // scheme turns back to step 2, which is index 1.
            last.dictionary_0["A"] = 12;
            autoBets.PlanList.Add(last);
            autoBets.YLHTMain(scheme, "A");
            Assert.Equal(1, scheme.FNBTIndexDic["0"]);
            scheme.FNBTIndexDic["0"] = 0;
            // The index is reset by hand; 20 is only 8 above the 12 at which it last turned back,
            // under 10, so the index stays 0.
            last.dictionary_0["A"] = 20;
            autoBets.YLHTMain(scheme, "A");
            Assert.Equal(0, scheme.FNBTIndexDic["0"]);
            // TurnBack clears the 不倒 flag and every step index.
            autoBets.TurnBack();
            Assert.False(scheme.IsBD);
            Assert.Empty(scheme.FNBTIndexDic);
        }

        [Fact]
        public void NormalProgressionDoublesOnMissesAndRestartsOnHit()
        {
            SCTimesCount times = new SCTimesCount { BTType = SCTimesType.Normal };
            // Multiples 1, 2, 4 under BZFB: each miss moves one along and a hit goes back to the
            // first, so the hit on 4 is followed by 1.
            times.TimesList["0"] = new List<double> { 1, 2, 4 };
            times.FBList["0"] = FBType.BZFB;
            BetsScheme scheme = new BetsScheme { Times = times, SchemeInfo = new Scheme(true, "A", "随机出号", "", false, false, false, "", "", "") };
            scheme.FNBetsCodeDic["0"] = new BetsCode { CodeList = new List<string> { "1" } };
            AutoBets autoBets = new AutoBets("自动投注");
            autoBets.BetsSchemeDic["A"] = scheme;
            List<double> bet = new List<double>();
            foreach (int hits in new[] { 0, 0, 1, 0 })
            {
                bet.Add(BetAndSettle(autoBets, scheme, hits));
            }
            Assert.Equal(new List<double> { 1, 2, 4, 1 }, bet);
        }

        [Fact]
        public void PlanGroupsItsLinesKeepsTotalsAndRoundTripsThroughItsSavedForm()
        {
            AppState.ConfigurationState = new ConfigurationStatus(new List<string> { "CQSSC" });
            // The method is run on a window created without its constructor, so no form is built.
            typeof(AutoBetsWindow).GetMethod("LoadPlayConfig", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(FormatterServices.GetUninitializedObject(typeof(AutoBetsWindow)), null);
            SCPlan plan = new SCPlan { FNName = "A", PlayType = "前三", PlayName = "直选复式", LotteryName = "重庆时时彩", BeginExpect = "20240101-001", State = "等待开奖", Money = 2 };
            plan.TimesDic["0"] = new List<double> { 1, 2, 4 };
            plan.NumberList = new List<string> { "0|9.8|2|12", "0|9.8|2|345", "0|9.8|2|6", "1|9.8|0|1", "1|9.8|0|2", "1|9.8|0|3" };
            plan.dictionary_0["A"] = 12.5;
            Assert.Equal(4, plan.AutoTimes("0", true));
            Assert.Equal(1, plan.AutoTimes("1", true));
            Assert.Equal(new[] { "12", "345", "6" }, plan.GetPTNumberList(plan.BetNumbers["A"]["0"]));
            // Group 0 is 2×3×1 = 6 notes at money 2 and multiple 4, so 6×2×4 = 48; group 1's
            // single note at multiple 1 adds 2, giving 50.
            Assert.Equal(48, plan.AutoTotalMoney("0", true));
            Assert.Equal(50, plan.FNAutoTotalMoney);
            // Both dictionaries hand back the same line objects, not copies.
            Assert.Same(plan.NumberDictionary["A"]["1"][0], plan.Dictionary["A"]["1"][0]);
            Assert.Equal(new[] { "0", "1" }, plan.ZuKeyDic.Keys);
            Assert.True(plan.CheckPlanIsWait());
            Assert.Equal(12.5m, plan.GetSingleFNGain);

            SCPlan next = new SCPlan { FNName = "A" };
            // FNGainString carries the per-name gains into the next plan, which then adds its own
            // 1.0: 12.5 becomes 13.5 there, while the first plan keeps 12.5.
            next.FNGainString = plan.FNGainString;
            next.dictionary_0["A"] += 1.0;
            Assert.Equal(12.5, plan.GetTotalFNGain(false));
            Assert.Equal(13.5, next.GetTotalFNGain(false));

            SCPlan loaded = new SCPlan();
            // LoadPlanListData is the saved form; read into a blank plan, it restores the lines,
            // play, multiples, gain and a SchemeInfo.
            loaded.LoadPlanListData = plan.LoadPlanListData;
            Assert.Equal(plan.NumberList, loaded.NumberList);
            Assert.Equal("前三直选复式", loaded.Play);
            Assert.Equal(4, loaded.AutoTimes("0", true));
            Assert.Equal(12.5m, loaded.GetSingleFNGain);
            Assert.NotNull(loaded.SchemeInfo);

            plan.IsMNBets = true;
            Assert.True(plan.IsExcluded("0", true));
        }

        [Fact]
        public void RestartKeepsTheRuleSettingsAndANewStartTurnsThemOff()
        {
            // A restart by 关闭清空重开 keeps the settings and saved gain; a new start turns the rules off.
            AutoBets autoBets = new AutoBets("自动投注");
            autoBets.ZTYLHTMoney = "200";
            autoBets.YLStopBets = "1000";
            autoBets.MTTZExpect = 30;
            autoBets.ZTYLHTCount = 1;
            autoBets.GBQKCKGainSave = 80;
            // IsRestarting decides what DefaultOption keeps: true keeps the rule settings and
            // GBQKCKGainSave, while false clears the rules, and MTTZExpect goes to -1.
            autoBets.IsRestarting = true;
            autoBets.DefaultOption(true);
            Assert.Equal("200", autoBets.ZTYLHTMoney);
            Assert.Equal(80, autoBets.GBQKCKGainSave);
            autoBets.IsRestarting = false;
            autoBets.DefaultOption(true);
            Assert.Equal("", autoBets.YLStopBets);
            Assert.Equal(-1, autoBets.MTTZExpect);
            Assert.Equal(0, autoBets.ZTYLHTCount);
        }
    }
}
