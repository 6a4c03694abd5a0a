using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Xunit;
using static IntelligentPlanning.ConfigurationStatus;

namespace IntelligentPlanning.Tests
{
    /// <summary>
    /// The jobs of the 方案, 自动投注 and 高级倍投 pages through the window, betting on the stand-in's
    /// platform (gdyl, 时时彩 as its lottery 1). Draws reach the window through the draw engine's
    /// callback (AppState.RefreshListCallback), taken from the stand-in as the platform lists them.
    /// </summary>
    public class BettingJobTests : IClassFixture<StandIn>, IDisposable
    {
        private readonly StandIn standIn;
        private AppDomain domain;
        private TestWindow w;

        public BettingJobTests(StandIn standIn)
        {
            this.standIn = standIn;
            w = TestWindow.Open(standIn, out domain);
        }

        public void Dispose()
        {
            TestWindow.Close(w, domain);
        }

        /// <summary>
        /// Chooses 重庆时时彩 and the gdyl platform in the window (its lines at the stand-in) and logs
        /// in there as test/123456, then hands the window the stand-in's draws.
        /// </summary>
        private void Login()
        {
            w.Login();
            w.Draws(standIn.Url);
        }

        /// <summary>
        /// The account's balance on the platform, read again.
        /// </summary>
        private string Balance()
        {
            return w.Ui((b, a) => { AppState.PrizeService.GetAccountsMem(LotteryType.CQSSC, AppState.AccountData); return AppState.AccountData.BankBalance.ToString(); });
        }

        private static ConfigurationStatus.AutoBets Bets(TestWindow b)
        {
            return TestWindow.Get<Dictionary<string, ConfigurationStatus.AutoBets>>(b.Window, "AutoBetsByName")["自动投注"];
        }

        /// <summary>
        /// Waits for the automatic betting to have count plans, the last one placed.
        /// </summary>
        private void WaitForPlans(int count)
        {
            // A drawn issue takes no bets: fresh draws keep the window's issue on sale.
            for (int i = 0; i < 100 && w.Ui((b, a) => Bets(b).PlanList.Count < int.Parse(a) ? "wait" : "", count.ToString()) != ""; i++)
            {
                Thread.Sleep(300);
                w.Draws(standIn.Url);
            }
            w.WaitFor((b, a) => Bets(b).PlanList.Count >= int.Parse(a) ? "ok" : "", count.ToString());
        }

        /// <summary>
        /// Hands the window new draws until the plans are settled.
        /// </summary>
        private void Settle()
        {
            for (int i = 0; i < 100 && w.Ui((b, a) => Bets(b).PlanList.Any(p => p.CheckPlanIsWait()) ? "wait" : "") != ""; i++)
            {
                Thread.Sleep(300);
                w.Draws(standIn.Url);
            }
        }

        [Fact]
        public void SchemeMadeSavedAndReloaded()
        {
            w.MakeScheme("测试", "1,2,4");
            string reloaded = w.Ui((b, a) =>
            {
                TestWindow.Call(b.Window, "LoadSchemesFromFolder", TestWindow.Get<string>(b.Window, "SchemePath"), true);
                Scheme scheme = AppState.AccountData.SchemeDic["测试"];
                return scheme.CHType + "|" + scheme.Selected + "|" + scheme.FNBaseInfo.Play + "|" + string.Join(",", scheme.FNBaseInfo.PlanList) + "|" + AppState.TJFNList.Contains("测试");
            });
            Assert.Equal("固定取码|True|定位胆定位胆|1,2,4|True", reloaded);
            // An import whose folder choice is cancelled keeps every scheme.
            Assert.Equal("15|15", w.Ui((b, a) => AppState.TJFNList.Count + "|" + TestWindow.Do(b, "Ckb_ImportScheme_Click") + AppState.TJFNList.Count));
        }

        [Fact]
        public void BatchEditGivesTheOtherSchemesTheMultipliers()
        {
            // 批量修改 from the scheme shown: every other scheme takes the straight plan typed, kept
            // in its file.
            Assert.Equal("13|1", w.Ui((b, a) =>
            {
                TestWindow.Get<DataGridView>(b.Window, "Egv_SchemeList").Rows[2].Selected = true;
                string shown = AppState.TJFNList[2];
                b.Answers.Enqueue("3,6");
                TestWindow.Do(b, "Ckb_BatchEdit_Click");
                TestWindow.Call(b.Window, "LoadSchemesFromFolder", TestWindow.Get<string>(b.Window, "SchemePath"), true);
                List<Scheme> schemes = AppState.AccountData.SchemeDic.Values.ToList();
                return schemes.Count(s => string.Join(",", s.FNBaseInfo.PlanList) == "3,6") + "|" + schemes.Count(s => s.Name == shown && string.Join(",", s.FNBaseInfo.PlanList) != "3,6");
            }));
        }

        [Fact]
        public void AutoBettingPlacesBetsOnThePlatformAndSettlesThem()
        {
            Login();
            w.MakeScheme("测试", "1");
            // The account's balance moves by the stake (and a hit's prize, once drawn): the bet
            // was placed. Earlier tests' bets are drawn and settled by then.
            string before = Balance();
            w.Bets(false);
            WaitForPlans(1);
            Assert.NotEqual(before, Balance());
            Settle();
            // 固定取码 bets the first number of the draw before on all five places; each place it
            // comes up on pays the prize once.
            string result = w.Ui((b, a) =>
            {
                ConfigurationStatus.SCPlan plan = Bets(b).PlanList[0];
                int index = AppState.OpenDataList.FindIndex(d => d.Expect == plan.CurrentExpect);
                string number = AppState.OpenDataList[index + 1].CodeList[0];
                int hits = AppState.OpenDataList[index].CodeList.Count(c => c == number);
                double gain = Math.Round(hits * plan.Mode - 5 * plan.Money, 4);
                return plan.State + "|" + (plan.IsWin == (hits > 0)) + "|" + (Math.Abs(plan.Gain - gain) < 0.001) + " " + plan.Gain + " " + gain;
            });
            Assert.StartsWith("已开奖|True|True", result);
        }

        [Theory]
        [InlineData("01234567", false, "01234567")]
        [InlineData("0123", true, "456789")]
        public void GroupSixMultiplePlanIsCountedAndSettled(string dm, bool kill, string numbers)
        {
            Login();
            // 定码轮换 on 后三组六复式 with 01234567 (or 投注杀号 on 0123, betting 456789): its
            // C(8,3) = 56 (C(6,3) = 20) notes bet, a hit where the draw's last three are different
            // numbers of them.
            w.MakeScheme("组六", "1", "", "后三|组六复式", dm, kill);
            w.Bets(false);
            WaitForPlans(1);
            w.Bets(false);
            Settle();
            string result = w.Ui((b, a) =>
            {
                SCPlan plan = Bets(b).PlanList[0];
                List<string> last = AppState.OpenDataList.Find(d => d.Expect == plan.CurrentExpect).CodeList.Skip(2).ToList();
                bool hit = last.Distinct().Count() == 3 && last.All(c => a.Contains(c));
                int notes = a.Length * (a.Length - 1) * (a.Length - 2) / 6;
                return plan.ViewFNAutoNumbe + "|" + plan.State + "|" + (plan.IsWin == hit) + "|" + (Math.Abs((hit ? plan.Mode : 0) - notes * plan.Money - plan.Gain) < 0.001) + " " + plan.Gain;
            }, numbers);
            Assert.StartsWith((numbers.Length * (numbers.Length - 1) * (numbers.Length - 2) / 6) + "|已开奖|True|True", result);
        }

        [Fact]
        public void ACgUpDownNoteIsCountedAtItsStake()
        {
            // DDYL bets 币安比特币涨跌 through CgHelper, which stakes 1 a note at 元 and pays 1.96 a hit;
            // an issue drawn 平 cancels the plan (撤), at money 0 and gain 0.
            w.Login("ddyl", LotteryType.BNBTCUPDOWN.ToString());
            w.Draws(standIn.Url);
            // The header shows the last draw as a rise or fall, in place of the number panels.
            Assert.Equal("False|False|True", w.Ui((b, a) => string.Join("|", new[] { "currentCodePanel", "Pnl_CurrentCode2", "Pnl_CurrentOpenCode" }.Select(p => TestWindow.Get<Panel>(b.Window, p).Visible))));
            w.MakeScheme("涨跌", "1", "", "涨跌|涨跌", "涨");
            w.Bets(false);
            WaitForPlans(1);
            w.Bets(false);
            Settle();
            string[] result = w.Ui((b, a) =>
            {
                SCPlan plan = Bets(b).PlanList[0];
                bool flat = AppState.OpenDataList.First(d => d.Expect == plan.CurrentExpect).CodeList.Contains("平");
                return plan.Money + "|" + Math.Round(plan.Gain, 3) + "|" + (flat ? "0|0" : "1|" + (plan.IsWin ? 0.96 : -1));
            }).Split('|');
            Assert.Equal(result[2] + "|" + result[3], result[0] + "|" + result[1]);
        }

        [Fact]
        public void ADragonTigerHitIsPaidItsPrize()
        {
            Login();
            // 定码轮换 on 龙虎万千 with 龙虎和: one of them is drawn.
            w.MakeScheme("龙虎", "1", "", "龙虎|万千", "龙虎和");
            w.Bets(false);
            WaitForPlans(1);
            w.Bets(false);
            Settle();
            // The hit pays the prize GDYL read for what was drawn (its 龙, 虎 and 和 awards, halved), less the three notes.
            string[] result = w.Ui((b, a) =>
            {
                SCPlan plan = Bets(b).PlanList[0];
                List<string> code = AppState.OpenDataList.First(d => d.Expect == plan.CurrentExpect).CodeList;
                int index = "龙虎和".IndexOf(int.Parse(code[0]) > int.Parse(code[1]) ? '龙' : int.Parse(code[0]) < int.Parse(code[1]) ? '虎' : '和');
                return plan.mixPrize + "|" + plan.IsWin + "|" + Math.Round(plan.Gain, 3) + "|" + Math.Round(new[] { 2.177, 2.177, 9.8 }[index] - 6, 3);
            }).Split('|');
            Assert.Equal("2.177:2.177:9.8|True", result[0] + "|" + result[1]);
            Assert.Equal(result[3], result[2]);
        }

        /// <summary>
        /// Sets a text box and ticks its check box on the 自动投注 page.
        /// </summary>
        private void Setting(string check, string box, string value)
        {
            w.Ui((b, a) =>
            {
                string[] args = a.Split('|');
                if (args[0] != "")
                    TestWindow.Get<CheckBox>(b.Window, args[0]).Checked = true;
                TestWindow.Get<TextBox>(b.Window, args[1]).Text = args[2];
                return "";
            }, check + "|" + box + "|" + value);
        }

        [Fact]
        public void TurnBackRuleFiresOnTheDrawsGain()
        {
            Login();
            w.MakeScheme("测试", "1,2,4");
            Setting("Ckb_DQYLHT", "Txt_DQYLHT", "0.01;-0.01");
            w.Bets(true);
            WaitForPlans(1);
            Settle();
            // 当期盈利回头 fires on any gain of the settled draw: the counter shows it and the
            // scheme's multipliers are back at the first step.
            Assert.Equal("1|True", w.Ui((b, a) => TestWindow.Get<Label>(b.Window, "Lbl_DQYLHTValue").Text + "|" + Bets(b).BetsSchemeDic["测试"].FNBTIndexDic.Values.All(step => step == 0)));
        }

        [Fact]
        public void StopLossAndStopGainStopTheBets()
        {
            Login();
            w.MakeScheme("测试", "1");
            Setting("", "Txt_KSStopBets", "0.01");
            Setting("", "Txt_YLStopBets", "0.01");
            w.Bets(true);
            WaitForPlans(1);
            Settle();
            w.Draws(standIn.Url);
            // After the first settled bet the account is at a loss or a gain, and either stops it.
            string stopped = w.WaitFor((b, a) => Bets(b).ErrorState.Contains("不在设定的投注范围内") ? Bets(b).ErrorState + "|" + (Bets(b).Gain(true) < 0) : "");
            Assert.True(stopped == "目前总亏损不在设定的投注范围内|True" || stopped == "目前总盈利不在设定的投注范围内|False", stopped);
            Thread.Sleep(2500);
            w.Draws(standIn.Url);
            Thread.Sleep(1000);
            Assert.Equal("1", w.Ui((b, a) => Bets(b).PlanList.Count.ToString()));
        }

        [Fact]
        public void SimulationReplaysTheStoredDrawsAndStops()
        {
            Login();
            w.MakeScheme("测试", "1");
            // The draw engine stops, so no new draw moves the stored ones under the replay. It
            // runs from the oldest draw the start list offers to the newest (最新一期).
            w.Ui((b, a) => { AppState.BackgroundThreads.StopAll(); return ""; });
            string count = w.Ui((b, a) =>
            {
                TestWindow.Get<CheckBox>(b.Window, "Ckb_MNYZ").Checked = true;
                TestWindow.Get<ComboBox>(b.Window, "Cbb_MNYZExpect1").SelectedIndex = 0;
                TestWindow.Get<ComboBox>(b.Window, "Cbb_MNYZExpect2").SelectedIndex = 0;
                return ((ConfigurationStatus.MNYZ)TestWindow.Call(b.Window, "CountMNYZExpect")).Count.ToString();
            });
            w.Bets(false);
            w.WaitFor((b, a) => !Bets(b).PlanRun && Bets(b).PlanList.Count > 0 ? "done" : "");
            // Each draw of the range bet virtually and settled against its stored draw, the last one
            // the end of the range.
            Assert.Equal(count + "|" + count + "|True", w.Ui((b, a) => Bets(b).PlanList.Count + "|" + Bets(b).PlanList.Count(p => p.IsMNBets && p.State == p.AlreadLottery) + "|" + (Bets(b).PlanList.Last().CurrentExpect == AppState.OpenDataList[0].Expect)));
            // 最大连中 and 最大连挂 stay after the end: the longest runs of the plans shown.
            string[] runs = w.Ui((b, a) => Bets(b).PlanList.Max(p => int.Parse(p.WinStreak)) + "," + Bets(b).PlanList.Max(p => int.Parse(p.LossStreak)) + "|" + TestWindow.Get<Label>(b.Window, "Lbl_LZMaxValue").Text + "," + TestWindow.Get<Label>(b.Window, "Lbl_LGMaxValue").Text).Split('|');
            Assert.Equal(runs[0], runs[1]);
            // A plan settled after the stop goes on with its scheme's run: one more like the last
            // makes that run one longer.
            Func<TestWindow, string, string> goesOn = (b, a) =>
            {
                SCPlan last = Bets(b).PlanList.Last(), next = new SCPlan { FNName = last.FNName, IsWin = last.IsWin };
                Bets(b).CountAutoTimes(next);
                return int.Parse(last.IsWin ? last.WinStreak : last.LossStreak) + 1 + "|" + (next.IsWin ? next.WinStreak : next.LossStreak);
            };
            string[] run = w.Ui(goesOn).Split('|');
            Assert.Equal(run[0], run[1]);
            // 期数盈亏 shows a row a settled draw, their gains adding up to the total.
            Assert.Equal(count + "|True", w.Ui((b, a) =>
            {
                TestWindow.Do(b, "Ckb_QSGain_Click");
                DataGridView grid = TestWindow.Get<DataGridView>(AppState.QSGainForm, "Egv_QSGain");
                double sum = grid.Rows.Cast<DataGridViewRow>().Sum(r => double.Parse(r.Cells[2].Value.ToString()));
                return grid.RowCount + "|" + (Math.Abs(sum - Bets(b).Gain(true)) < 0.05);
            }));
            // The stop saved the plans; they load again as they were (as after a restart), with
            // 最大连中/最大连挂 and the runs: the last one goes on.
            Assert.Equal(count + "|True|" + runs[0], w.Ui((b, a) =>
            {
                double gain = Bets(b).Gain(true);
                TestWindow.Call(b.Window, "LoadBetsPlans");
                TestWindow.Call(b.Window, "RefreshPlanStatus", true);
                return Bets(b).PlanList.Count + "|" + (Math.Abs(Bets(b).Gain(true) - gain) < 0.001) + "|" + TestWindow.Get<Label>(b.Window, "Lbl_LZMaxValue").Text + "," + TestWindow.Get<Label>(b.Window, "Lbl_LGMaxValue").Text;
            }));
            run = w.Ui(goesOn).Split('|');
            Assert.Equal(run[0], run[1]);
            // 清空 drops them, their file with them.
            Assert.Equal("0", w.Ui((b, a) =>
            {
                TestWindow.Do(b, "Ckb_ClearBetsList_Click");
                TestWindow.Call(b.Window, "LoadBetsPlans");
                return Bets(b).PlanList.Count.ToString();
            }));
        }

        [Fact]
        public void ProgressionSchemeSavedAndUsedByAScheme()
        {
            Login();
            w.Ui((b, a) =>
            {
                b.Answers.Enqueue("倍投A");
                b.Answers.Enqueue("3,1,2");
                b.Answers.Enqueue("5,1,1");
                TestWindow.Do(b, "Ckb_AddBTFN_Click");
                TestWindow.Do(b, "Ckb_AddTimes_Click");
                TestWindow.Do(b, "Ckb_AddTimes_Click");
                return TestWindow.Do(b, "Ckb_SaveTimes_Click");
            });
            w.MakeScheme("测试", "1", "倍投A");
            w.Bets(true);
            WaitForPlans(1);
            Assert.Equal("True|FN|3", w.Ui((b, a) =>
            {
                ConfigurationStatus.SCPlan plan = Bets(b).PlanList[0];
                return File.Exists(AutoBetsWindow.BTFNPath + "倍投A.txt") + "|" + plan.TimesType + "|" + plan.AutoTimes("0", true);
            }));
        }

        [Fact]
        public void TimedStartAndStopOfTheBets()
        {
            Login();
            w.MakeScheme("测试", "1");
            // A begin time passed (midnight, passed at any hour) starts the betting on the
            // countdown's tick, without the start prompt, once: the next tick finds it starting
            // (its first pass waits for this thread) and leaves it be.
            Assert.Equal("1False", w.Ui((b, a) =>
            {
                AppState.AccountData.Configuration.BetsBeginHint = "开启？";
                TestWindow.Get<DateTimePicker>(b.Window, "Dtp_BetsBeginTime").Value = DateTime.Today;
                TestWindow.Get<CheckBox>(b.Window, "Ckb_BetsBeginTime").Checked = true;
                TestWindow.Do(b, "countdownTimer_Tick");
                TestWindow.Do(b, "countdownTimer_Tick");
                return AppStatus.ErrorMessage.Count(m => m.Message == "开启自动投注").ToString() + b.Messages.Any(m => m.Contains("开启？"));
            }));
            WaitForPlans(1);
            // An end time passed with 停止新增方案 only stops new plans; with 停止投注 the
            // countdown stops the betting (its thread aborted).
            Assert.Equal("True|True", w.Ui((b, a) =>
            {
                TestWindow.Get<ComboBox>(b.Window, "Cbb_BetsEndType").SelectedIndex = 1;
                TestWindow.Get<DateTimePicker>(b.Window, "Dtp_BetsEndTime").Value = DateTime.Today;
                TestWindow.Get<CheckBox>(b.Window, "Ckb_BetsEndTime").Checked = true;
                TestWindow.Do(b, "countdownTimer_Tick");
                TestWindow.Call(b.Window, "ApplyBetsSettings", Bets(b));
                return Bets(b).PlanRun + "|" + Bets(b).IsStopAddFN;
            }));
            w.Ui((b, a) => { TestWindow.Get<ComboBox>(b.Window, "Cbb_BetsEndType").SelectedIndex = 0; return ""; });
            w.WaitFor((b, a) => Bets(b).PlanRun ? "" : "stopped");
        }

        [Fact]
        public void ProgressButtonStopsTheWorker()
        {
            // The 加载中 window's button ends the worker it shows (the settings load) and closes.
            Assert.Equal("False|True", w.Ui((b, a) =>
            {
                TestWindow.Call(b.Window, "ThreadStart");
                TestWindow.Call(b.Window, "StopWorkerOnClose", null, EventArgs.Empty);
                return AppState.BackgroundThreads.ThreadSpare5.IsAlive + "|" + AutoBetsWindow.runProgress.IsDisposed;
            }));
        }

        [Fact]
        public void CalculatorsImportTheirMultipliers()
        {
            // 倍投计算 hands a straight plan to a scheme and to a new 高级倍投 scheme, 推波计算 its
            // rounds (two rounds of two draws) to another.
            string imported = w.Ui((b, a) =>
            {
                List<ConfigurationStatus.TimesData> times = new[] { 1.0, 2.0, 4.0, 8.0 }.Select(t => new ConfigurationStatus.TimesData { Times = t }).ToList();
                TestWindow.Call(b.Window, "ImportFollowBets", AppState.TJFNList[0], new List<string> { "1", "3" });
                b.Answers.Enqueue("直线");
                TestWindow.Call(b.Window, "ImportLinearTimes", times);
                b.Answers.Enqueue("推波");
                TestWindow.Call(b.Window, "ImportCycleTimes", times, new ConfigurationStatus.TimesCount { Cycle = 2, TBCycle = 2 });
                Func<string, string> steps = n => string.Join(";", AppState.BTFNSchemes[n].TimesSchemeList.Select(t => t.Times + "," + t.YesAfter + "," + t.NoAfter));
                return string.Join(",", AppState.AccountData.SchemeDic[AppState.TJFNList[0]].FNBaseInfo.PlanList) + "|" + steps("直线") + "|" + steps("推波");
            });
            Assert.Equal("1,3|1,1,2;2,1,3;4,1,4;8,1,1|100,2,3;200,1,3;400,4,1;800,1,1", imported);
        }

        [Fact]
        public void VirtualBetsTurnRealOnTheirGainOrLoss()
        {
            Login();
            w.MakeScheme("测试", "1");
            // 虚拟1 and 虚拟3: the scheme bets virtually until its virtual loss or gain reaches 0.01.
            Setting("Ckb_MN1", "Txt_MN1", "0.01");
            Setting("Ckb_MN3", "Txt_MN3", "0.01");
            w.Bets(false);
            WaitForPlans(1);
            Settle();
            WaitForPlans(2);
            Assert.Equal("True|False", w.Ui((b, a) => Bets(b).PlanList[0].IsMNBets + "|" + Bets(b).PlanList[1].IsMNBets));
        }

        [Fact]
        public void NoSchemeTickedIsRefused()
        {
            Login();
            w.Bets(false);
            Assert.Equal("投注失败-当前没有可投注的方案！", w.WaitFor((b, a) => TestWindow.Get<Label>(b.Window, "Lbl_BetsValue").Text.Contains("失败") ? TestWindow.Get<Label>(b.Window, "Lbl_BetsValue").Text : ""));
        }

        [Fact]
        public void BetThePlatformRefusesIsReported()
        {
            Login();
            w.MakeScheme("测试", "100000");
            w.Bets(false);
            string failed = w.WaitFor((b, a) => string.Join("", AppStatus.ErrorMessage.Select(m => m.Message).Where(m => m.Contains("投注失败"))));
            Assert.Contains("方案【测试】第", failed);
            Assert.Equal("0", w.Ui((b, a) => Bets(b).PlanList.Count.ToString()));
        }

        // ---- Error paths found in the check of issues 7-9 ----

        [Fact]
        public void BatchEditWithNoSchemeShownTicksEveryScheme()
        {
            // No row selected: 批量修改 starts from no scheme and gives them all the plan.
            Assert.Equal("True", w.Ui((b, a) =>
            {
                TestWindow.Get<DataGridView>(b.Window, "Egv_SchemeList").ClearSelection();
                b.Answers.Enqueue("3,6");
                TestWindow.Do(b, "Ckb_BatchEdit_Click");
                return AppState.AccountData.SchemeDic.Values.All(s => string.Join(",", s.FNBaseInfo.PlanList) == "3,6").ToString();
            }));
        }

        [Fact]
        public void SchemeCopiedDeletedAndCleared()
        {
            Assert.Equal("16|2|True|15|1|0|0", w.Ui((b, a) =>
            {
                DataGridView grid = TestWindow.Get<DataGridView>(b.Window, "Egv_SchemeList");
                string path = TestWindow.Get<string>(b.Window, "SchemePath");
                grid.Rows[0].Selected = true;
                // 副本 saved after 副本-甲 keeps its file, and both load under their own names.
                b.Answers.Enqueue("副本-甲");
                TestWindow.Do(b, "Ckb_CopyScheme_Click");
                b.Answers.Enqueue("副本");
                TestWindow.Do(b, "Ckb_CopyScheme_Click");
                AppState.TJFNList.Clear();
                TestWindow.Call(b.Window, "LoadSchemesFromFolder", path, false);
                string copied = AppState.TJFNList.Count + "|" + Directory.GetFiles(path, "副本-*").Length + "|" + AppState.TJFNList.Contains("副本-甲");
                grid.ClearSelection();
                grid.Rows[AppState.TJFNList.IndexOf("副本")].Selected = true;
                TestWindow.Do(b, "Ckb_DeleteScheme_Click");
                string deleted = AppState.TJFNList.Count + "|" + Directory.GetFiles(path, "副本-*").Length;
                TestWindow.Do(b, "Ckb_ClearScheme_Click");
                return copied + "|" + deleted + "|" + AppState.TJFNList.Count + "|" + Directory.GetFiles(path).Length;
            }));
        }

        [Fact]
        public void CombinedBetsArePlacedOnThePlatform()
        {
            Login();
            w.MakeScheme("测试", "1");
            // gdyl sends several plans in one request: the login shows 合并投注, and it is ticked.
            Assert.Equal("True", w.Ui((b, a) =>
            {
                CheckBox combined = TestWindow.Get<CheckBox>(b.Window, "Ckb_CombinaBets");
                combined.Checked = true;
                return combined.Visible.ToString();
            }));
            // An earlier test's last bet is drawn (and paid) before the balance is read; betting
            // starts once the platform has put the next issue on sale.
            standIn.AtPeriodStart();
            string before = Balance();
            w.WaitFor((b, a) => AppState.PrizeService.Expect != a ? "ok" : "", w.Ui((b, a) => AppState.PrizeService.Expect));
            w.Bets(false);
            WaitForPlans(1);
            Assert.True(double.Parse(Balance()) < double.Parse(before), before);
            Assert.Equal("True", w.Ui((b, a) => Bets(b).IsCombinaBets + ""));
        }

        [Fact]
        public void ProgressionStepsEditedDeletedScaledAndTheSchemeDeleted()
        {
            Assert.Equal("21,1,2|False|False", w.Ui((b, a) =>
            {
                DataGridView steps = TestWindow.Get<DataGridView>(b.Window, "Egv_BTFNTimesList");
                foreach (string answer in new[] { "倍投C", "3,1,2", "5,1,1", "7,1,2" })
                    b.Answers.Enqueue(answer);
                TestWindow.Do(b, "Ckb_AddBTFN_Click");
                TestWindow.Do(b, "Ckb_AddTimes_Click");
                TestWindow.Do(b, "Ckb_AddTimes_Click");
                TestWindow.Do(b, "Ckb_SaveTimes_Click");
                steps.ClearSelection();
                steps.Rows[0].Selected = true;
                TestWindow.Do(b, "Ckb_EditTimes_Click");
                steps.ClearSelection();
                steps.Rows[1].Selected = true;
                TestWindow.Do(b, "Ckb_DeleteTimes_Click");
                TestWindow.Get<ComboBox>(b.Window, "Cbb_BTFNEdit").Text = "*";
                TestWindow.Get<NumericUpDown>(b.Window, "Nm_BTFNEdit").Value = 3;
                TestWindow.Do(b, "Ckb_BTFNEdit_Click");
                string result = string.Join(";", AppState.BTFNSchemes["倍投C"].TimesSchemeList.Select(t => t.Times + "," + t.YesAfter + "," + t.NoAfter));
                TestWindow.Do(b, "Ckb_DeleteBTFN_Click");
                return result + "|" + AppState.BTFNSchemes.ContainsKey("倍投C") + "|" + File.Exists(AutoBetsWindow.BTFNPath + "倍投C.txt");
            }));
        }

        [Fact]
        public void GainPerIssueShowsTheSettledPlan()
        {
            Login();
            w.MakeScheme("测试", "1");
            w.Bets(true);
            WaitForPlans(1);
            Settle();
            // 期数盈亏: one row for the issue of the settled plan, its gain and stake (5 notes of 2 元).
            string[] shown = w.Ui((b, a) =>
            {
                TestWindow.Do(b, "Ckb_QSGain_Click");
                ConfigurationStatus.SCPlan plan = Bets(b).PlanList[0];
                DataGridView grid = TestWindow.Get<DataGridView>(AppState.QSGainForm, "Egv_QSGain");
                return plan.CurrentExpect + ",1," + plan.Gain.ToString("0.###") + ",10|" + string.Join(",", grid.Rows[grid.RowCount - 1].Cells.Cast<DataGridViewCell>().Take(4).Select(c => c.Value));
            }).Split('|');
            Assert.Equal(shown[0], shown[1]);
        }

        [Fact]
        public void TheEditorsCalculatorLinkHandsTheMultipliersBack()
        {
            // 计算倍投 while editing: the calculator opens on the scheme from its first multiple,
            // and its import fills the editor's plan back on the scheme page.
            w.MakeScheme("测试", "3");
            Assert.StartsWith("Tap_BTCount|Tap_Scheme|3,3,", w.Ui((b, a) =>
            {
                TestWindow.Do(b, "Ckb_EditScheme_Click");
                Control editor = TestWindow.Get<Control>(b.Window, "FN_GDQM");
                typeof(CustomControls.FNLineBase).GetMethod("Ckb_BTCount_Click", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(editor, new object[] { null, EventArgs.Empty });
                TabControl tabs = TestWindow.Get<TabControl>(b.Window, "Tab_Main");
                string shown = tabs.SelectedTab.Name;
                TestWindow.Call(TestWindow.Get<Control>(b.Window, "BT_Main"), "Ckb_ImportFN_Click", null, EventArgs.Empty);
                return shown + "|" + tabs.SelectedTab.Name + "|" + TestWindow.Get<TextBox>(editor, "Txt_BTPlan").Text;
            }));
        }

        [Fact]
        public void OnlyTheLastIssuesPlansAreKept()
        {
            Login();
            w.MakeScheme("测试", "1");
            w.Ui((b, a) => "" + (TestWindow.Get<NumericUpDown>(b.Window, "Nm_DeleteExpect").Value = 1) + (TestWindow.Get<CheckBox>(b.Window, "Ckb_DeleteExpect").Checked = true));
            w.Bets(true);
            WaitForPlans(1);
            // New draws until the first issue's plan is dropped: the plans of one issue stay.
            string first = w.Ui((b, a) => Bets(b).PlanList[0].CurrentExpect);
            for (int i = 0; i < 100 && w.Ui((b, a) => Bets(b).PlanList.Any(p => p.CurrentExpect == a) ? "kept" : "", first) != ""; i++)
            {
                Thread.Sleep(300);
                w.Draws(standIn.Url);
            }
            Assert.Equal("1", w.Ui((b, a) => Bets(b).PlanList.Select(p => p.CurrentExpect).Distinct().Count().ToString()));
        }
    }
}
