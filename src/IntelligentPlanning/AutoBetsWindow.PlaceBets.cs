/*
 * PlaceAutoBets submits one expect's bets for an AutoBets. In the follow modes it reuses the
 * shared follow plans, first retrying failed indexes or else pulling in new ones. In the other
 * modes it builds a fresh SCPlan for each eligible BetsScheme and may switch that scheme between
 * MN and real betting by gain thresholds. Each plan gets a prize-derived Mode or mixPrize and is
 * sent alone through TryPlaceBet, or, when IsCombinaBets is set, gathered and sent in one BetsMain
 * call, with failed names in list2 kept out of that batch. LoadBetsPlans and SaveBetsPlans
 * round-trip each AutoBets' PlanList as DES-encrypted lines in one .txt file per AutoBets under
 * BetsPlanListPath.
 */
using static IntelligentPlanning.ConfigurationStatus;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace IntelligentPlanning
{
    public partial class AutoBetsWindow : Form
    {
        private void PlaceAutoBets(AutoBets autoBets_0)
        {
            // Holds the plans handled in this run; in combination mode it also holds the
            // candidates that are filtered into the batch after the loop.
            List<SCPlan> list = new List<SCPlan>();
            // Collects FNName of every plan that was skipped or failed, so the combination batch
            // can exclude it by name.
            List<string> list2 = new List<string>();
            // The expect is read once, so every plan and every log message in this run uses the
            // same value.
            string exepect = autoBets_0.Expect;
            if (autoBets_0.ShareBetsInfo.BetsTypeInfo == BetsType.FollowBets || autoBets_0.ShareBetsInfo.BetsTypeInfo == BetsType.const_3 || autoBets_0.ShareBetsInfo.BetsTypeInfo == BetsType.const_4)
            {
                // This is the same list object as FollowPlanList until it is reassigned further
                // down, so smethod_35 works on the shared list.
                list = autoBets_0.ShareBetsInfo.FollowPlanList;
                //包括了上次投注失败的
                if (autoBets_0.ShareBetsInfo.FollowErrorIndexList.Count != 0)
                {
                    autoBets_0.ShareBetsInfo.FollowErrorHint = "";
                    List<int> list_2 = new List<int>();
                    // Failed indexes are copied last-first, so [2,5,7] becomes [7,5,2] before
                    // being handed to smethod_35.
                    for (int i = autoBets_0.ShareBetsInfo.FollowErrorIndexList.Count - 1; i >= 0; i--)
                    {
                        int num = autoBets_0.ShareBetsInfo.FollowErrorIndexList[i];
                        list_2.Add(num);
                    }
                    AccountService.smethod_35(autoBets_0, list_2, ref list);
                }
                else
                {
                    if (!autoBets_0.ShareBetsInfo.FollowYes)
                    {
                        int num2 = -1;
                        autoBets_0.ShareBetsInfo.FollowErrorHint = "";
                        // When smethod_33 succeeds it yields a count in num2, and the indexes from
                        // num2-1 down to the current list count are gathered; with num2=5 and
                        // three plans held this gives [4,3], and with num2<=3 nothing is gathered
                        // and smethod_35 is not called.
                        if (AccountService.smethod_33(autoBets_0, ref num2, ref autoBets_0.ShareBetsInfo.FollowErrorHint))
                        {
                            int num3 = list.Count;
                            List<int> list_3 = new List<int>();
                            for (int j = num2 - 1; j >= num3; j--)
                            {
                                list_3.Add(j);
                            }
                            if (list_3.Count > 0)
                            {
                                AccountService.smethod_35(autoBets_0, list_3, ref list);
                            }
                        }
                    }
                }
                // ToList makes a new list, so only the local copy is narrowed to IsRightBets plans
                // while the shared FollowPlanList keeps all of them.
                list = list.Where((SCPlan x) => x.SchemeInfo.IsRightBets).ToList<SCPlan>();
                foreach (SCPlan spPlan in list)
                {
                    BetsScheme sCSchemeInfo = spPlan.SchemeInfo;
                    // Cleared each round so the IsBetsYes check after submission only reflects
                    // this round; a second plan sharing the same scheme then finds it true and is
                    // not recorded again.
                    sCSchemeInfo.IsBetsYes = false;
                    // Read on each pass, so a plan added to PlanList earlier in this loop becomes
                    // the source for the FN strings copied below.
                    SCPlan getLastPlan = autoBets_0.GetLastPlan;
                    spPlan.UploadTime = DateTime.Now;
                    spPlan.Gain = 0.0;
                    spPlan.State = spPlan.WaitLottery;
                    spPlan.Rebate = Convert.ToDouble(AppState.PrizeService.Rebate);
                    if (getLastPlan != null)
                    {
                        spPlan.FNGainString = getLastPlan.FNGainString;
                        spPlan.FNMNGainString = getLastPlan.FNMNGainString;
                        spPlan.FNMoneyString = getLastPlan.FNMoneyString;
                        spPlan.FNMNMoneyString = getLastPlan.FNMNMoneyString;
                    }
                    if (autoBets_0.IsSelectMN)
                    {
                        spPlan.IsMNBets = true;
                    }
                    string prize = AppState.PrizeService.GetPrize(spPlan.Type, spPlan.Play);
                    // A missing prize or play method records the reason in ErrorState and skips
                    // the plan; later failures overwrite ErrorState, so only the last reason
                    // remains.
                    if (prize == "")
                    {
                        autoBets_0.ErrorState = "没有找到玩法(" + spPlan.ViewPlay + ")的赔率";
                        list2.Add(spPlan.FNName);
                        continue;
                    }
                    if (AppState.PrizeService.GetPlayMethodID(spPlan.Type, spPlan.Play) == "")
                    {
                        autoBets_0.ErrorState = "平台不支持玩法(" + spPlan.ViewPlay + ")";
                        list2.Add(spPlan.FNName);
                        continue;
                    }

                    spPlan.Money = (double)GetBetMoney(spPlan.UnitType);

                    // Lottery names containing these words, and plays in the group's mixed-prize
                    // list, carry several colon-separated prizes that are each scaled; other plays
                    // carry a single prize that goes into Mode.
                    if (spPlan.LotteryName.Contains("涨跌") || spPlan.LotteryName.Contains("预测") || AppInfo.GetMixPrizeMethodList(AppState.ConfigurationState.Lottery.Group).Exists((string string_0) => string_0.Equals(spPlan.Play)))
                    {
                        string text = string.Empty;
                        string[] array = prize.Split(new char[]
						{
							':'
						});
                        foreach (string value in array)
                        {
                            // The divisor is 10^(Unit-1): Unit 1 leaves the prize as is, Unit 2
                            // divides by 10; "1.9:2.1" at rate 1 and Unit 2 builds ":0.19:0.21",
                            // and the leading colon is trimmed afterwards.
                            text = string.Format("{0}:{1}", text, Convert.ToDouble(value) * (double)GetSettleCurrencyRate() / Math.Pow(10.0, (double)spPlan.Unit - 1.0));
                        }
                        spPlan.mixPrize = text.TrimStart(new char[]
						{
							':'
						});
                    }
                    else
                    {
                        // Example: prize "1950", settle rate 1 and Unit 1 give Mode 1950; Unit 3
                        // would give 19.5.
                        spPlan.Mode = Convert.ToDouble(prize) * (double)GetSettleCurrencyRate() / Math.Pow(10.0, (double)spPlan.Unit - 1.0);
                        // For these Biaoshi values Mode is rounded to three decimals (1.23456
                        // becomes 1.235) and the IsBetsMoney1 halving is not applied; in this
                        // branch the Biaoshi check comes before the halving check.
                        if (AppInfo.Biaoshi.Equals("DZYL") || AppInfo.Biaoshi.Equals("ZTYL") || AppInfo.Biaoshi.Equals("XBYL") || AppInfo.Biaoshi.Equals("XLYL") || AppInfo.Biaoshi.Equals("CYYL"))
                        {
                            decimal d = (decimal)spPlan.Mode;
                            d = decimal.Round(d, 3);
                            spPlan.Mode = (double)d;
                        }
                        else if (AppState.PrizeService.IsBetsMoney1(spPlan.UnitType))
                        {
                            spPlan.Mode /= 2.0;
                        }
                    }
                    spPlan.ReplaceNumberListMode();
                    spPlan.ReplaceTimesDic();
                    // BetsNumber is added before submission, so it also counts plans whose
                    // submission then fails.
                    autoBets_0.BetsNumber += spPlan.Number;
                    if (TryPlaceBet(autoBets_0, spPlan, sCSchemeInfo))
                    {
                        SetPTLoginCountData();
                        // In combination mode nothing is recorded here; the batch section after
                        // the loop records plans once BetsMain succeeds.
                        if (!autoBets_0.IsCombinaBets)
                        {
                            if (!sCSchemeInfo.IsBetsYes)
                            {
                                autoBets_0.PlanList.Add(spPlan);
                                autoBets_0.BetsTimes++;
                                autoBets_0.AddMTTZExpect(spPlan);
                                string key = spPlan.CurrentExpect;
                                // FollowPlanCountDic counts submitted follow plans per
                                // CurrentExpect, starting a key at 1.
                                if (!autoBets_0.ShareBetsInfo.FollowPlanCountDic.ContainsKey(key))
                                {
                                    autoBets_0.ShareBetsInfo.FollowPlanCountDic[key] = 1;
                                }
                                else
                                {
                                    Dictionary<string, int> followPlanCountDic;
                                    (followPlanCountDic = autoBets_0.ShareBetsInfo.FollowPlanCountDic)[key] = followPlanCountDic[key] + 1;
                                }
                                // AutoTotalMoney("0", true) is summed into CurrentBetsMoney for
                                // each plan that is recorded.
                                double num4 = Convert.ToDouble(spPlan.AutoTotalMoney("0", true));
                                autoBets_0.ShareBetsInfo.CurrentBetsMoney += num4;
                            }
                            sCSchemeInfo.IsBetsYes = true;
                            // The expect is added once per scheme; the combination filter below
                            // skips schemes whose ExpectList already holds the plan's BeginExpect.
                            if (!sCSchemeInfo.ExpectList.Contains(autoBets_0.Expect))
                            {
                                sCSchemeInfo.ExpectList.Add(autoBets_0.Expect);
                            }
                        }
                    }
                    else
                    {
                        // A failed IsQQG scheme has its bets for this expect removed through
                        // RemoveBetsForExpect before the plan is counted as failed.
                        if (sCSchemeInfo.IsQQG)
                        {
                            RemoveBetsForExpect(sCSchemeInfo, autoBets_0.Expect);
                        }
                        list2.Add(spPlan.FNName);
                    }
                }
            }
            else
            {
                // Non-follow modes: each IsRightBets scheme in BetsSchemeDic yields one new plan
                // for this expect.
                List<BetsScheme> betSchemes = autoBets_0.BetsSchemeDic.Values.Where((BetsScheme x) => x.IsRightBets).ToList<BetsScheme>();
                // Read once before the loop, so every scheme in this round copies FN strings from
                // the same plan, even after earlier schemes add to PlanList.
                SCPlan getLastPlan2 = autoBets_0.GetLastPlan;
                foreach (BetsScheme sCSchemeInfo2 in betSchemes)
                {
                    sCSchemeInfo2.IsBetsYes = false;
                    SCPlan item = new SCPlan();
                    // Added before any checks, so plans that are skipped later still sit in the
                    // list and are only dropped from the batch through list2.
                    if (autoBets_0.IsCombinaBets)
                    {
                        list.Add(item);
                    }
                    item.SchemeInfo = sCSchemeInfo2;
                    item.FNName = sCSchemeInfo2.String_0;
                    item.ParentFNName = sCSchemeInfo2.ParentFNName;
                    item.IsViewFNEncrypt = sCSchemeInfo2.SchemeInfo.IsViewFNEncrypt;
                    item.FNCHType = sCSchemeInfo2.SchemeInfo.CHType;
                    item.UploadTime = DateTime.Now;
                    item.LotteryName = autoBets_0.LotteryName;
                    item.LotteryID = autoBets_0.LotteryID;
                    // BeginExpect and EndExpect are both the current expect, so each generated
                    // plan covers a single period.
                    SCPlan expect = item;
                    string text10 = exepect;
                    expect.EndExpect = text10;
                    item.BeginExpect = text10;
                    item.CurrentExpectId = AppState.BackgroundThreads.Engine.Platform.ExpectID;
                    item.PlayType = sCSchemeInfo2.PlayType;
                    item.PlayName = sCSchemeInfo2.PlayName;

                    item.RXWZ = sCSchemeInfo2.RXWZ;
                    item.RXZJ = sCSchemeInfo2.RXZJ;

                    item.Gain = 0.0;
                    item.State = item.WaitLottery;
                    item.Rebate = Convert.ToDouble(AppState.PrizeService.Rebate);
                    // MN switching is only evaluated when IsSelectMN is off; with it on, the plan
                    // is forced to MN further down.
                    if (!autoBets_0.IsSelectMN)
                    {
                        FNBase sCBaseInfo = sCSchemeInfo2.SchemeInfo.fnbase_0;
                        // A scheme in MN mode returns to real betting when its MN loss reaches
                        // ZSBetsMoney1 plus MNBetsGainSave, or its MN gain reaches ZSBetsMoney2
                        // plus that saved value; a non-empty scheme value overrides the AutoBets
                        // value, and an empty threshold disables that check.
                        if (sCSchemeInfo2.IsMNBets)
                        {
                            item.IsMNBets = true;
                            double num5 = autoBets_0.Gain(true);

                            if (num5 < 0.0)
                            {
                                string text2 = autoBets_0.ZSBetsMoney1;
                                if (sCBaseInfo.GetZSBetsMoney1 != "")
                                {
                                    text2 = sCBaseInfo.GetZSBetsMoney1;
                                }
                                if (text2 != "")
                                {
                                    // Example: Gain(true) = -120, threshold "100", MNBetsGainSave
                                    // 0; |−120| = 120 >= 100, so the scheme leaves MN and stores
                                    // 120 as MNBetsGainSave, which raises the next threshold to
                                    // 220.
                                    double num6 = Convert.ToDouble(text2) + sCSchemeInfo2.MNBetsGainSave;
                                    num6 = BetCalculator.FormatNumberAsDouble(num6);
                                    num5 = Math.Abs(num5);

                                    if (num5 >= num6)
                                    {
                                        item.IsMNBets = false;
                                        sCSchemeInfo2.IsMNBets = false;
                                        sCSchemeInfo2.MNBetsGainSave = num5;
                                        autoBets_0.DefaultTimes(false);
                                    }
                                }
                            }
                            else
                            {
                                string text3 = autoBets_0.ZSBetsMoney2;
                                if (sCBaseInfo.GetZSBetsMoney2 != "")
                                {
                                    text3 = sCBaseInfo.GetZSBetsMoney2;
                                }
                                if (text3 != "")
                                {
                                    double num7 = Convert.ToDouble(text3) + sCSchemeInfo2.MNBetsGainSave;
                                    num7 = BetCalculator.FormatNumberAsDouble(num7);
                                    if (num5 >= num7)
                                    {
                                        item.IsMNBets = false;
                                        sCSchemeInfo2.IsMNBets = false;
                                        sCSchemeInfo2.MNBetsGainSave = num5;
                                        autoBets_0.DefaultTimes(false);
                                    }
                                }
                            }
                        }
                        else
                        {
                            // The mirror case: a scheme betting for real switches to MN when the
                            // loss from Gain(false) reaches MNBetsMoney2 plus ZSBetsGainSave, or
                            // the gain reaches MNBetsMoney1 plus that saved value.
                            double num8 = autoBets_0.Gain(false);
                            if (num8 < 0.0)
                            {
                                string text4 = autoBets_0.MNBetsMoney2;
                                if (sCBaseInfo.GetMNBetsMoney2 != "")
                                {
                                    text4 = sCBaseInfo.GetMNBetsMoney2;
                                }
                                if (text4 != "")
                                {
                                    double num9 = Convert.ToDouble(text4) + sCSchemeInfo2.ZSBetsGainSave;
                                    num9 = BetCalculator.FormatNumberAsDouble(num9);
                                    num8 = Math.Abs(num8);
                                    if (num8 >= num9)
                                    {
                                        item.IsMNBets = true;
                                        sCSchemeInfo2.IsMNBets = true;
                                        sCSchemeInfo2.ZSBetsGainSave = num8;
                                        autoBets_0.DefaultTimes(false);
                                    }
                                }
                            }
                            else
                            {
                                string text5 = autoBets_0.MNBetsMoney1;
                                if (sCBaseInfo.GetMNBetsMoney1 != "")
                                {
                                    text5 = sCBaseInfo.GetMNBetsMoney1;
                                }
                                if (text5 != "")
                                {
                                    double num10 = Convert.ToDouble(text5) + sCSchemeInfo2.ZSBetsGainSave;
                                    num10 = BetCalculator.FormatNumberAsDouble(num10);
                                    if (num8 >= num10)
                                    {
                                        item.IsMNBets = true;
                                        sCSchemeInfo2.IsMNBets = true;
                                        sCSchemeInfo2.ZSBetsGainSave = num8;
                                        autoBets_0.DefaultTimes(false);
                                    }
                                }
                            }
                        }
                    }

                    // The multiplier settings come from the scheme's Times, and the plan is set to
                    // its first and only cycle.
                    SCTimesCount times = sCSchemeInfo2.Times;
                    item.Unit = times.UnitIndex;
                    item.UnitType = times.Unit;
                    item.Money = (double)GetBetMoney(times.Unit);
                    item.Cycle = 1;
                    item.CurrentCycle = 1;
                    item.TimesType = times.BTType;
                    item.TimesDic = times.GetBetsTimesList;
                    item.FBDic = times.FBList;
                    item.BTFNName = times.FNName;
                    if (getLastPlan2 != null)
                    {
                        item.FNGainString = getLastPlan2.FNGainString;
                        item.FNMNGainString = getLastPlan2.FNMNGainString;
                        item.FNMoneyString = getLastPlan2.FNMoneyString;
                        item.FNMNMoneyString = getLastPlan2.FNMNMoneyString;
                    }
                    // A scheme is skipped while the last plan is still waiting for a draw of a
                    // different expect, except for PlayName containing these words; the MN
                    // switching above has already been applied to the scheme by then.
                    if (!item.SchemeInfo.PlayName.Contains("涨跌") && !item.SchemeInfo.PlayName.Contains("预测") && getLastPlan2 != null && !string.IsNullOrEmpty(getLastPlan2.State) && getLastPlan2.State.Equals(item.WaitLottery) && !getLastPlan2.CurrentExpect.Equals(exepect))
                    {
                        list2.Add(item.FNName);
                        continue;
                    }
                    if (autoBets_0.IsSelectMN)
                    {
                        item.IsMNBets = true;
                    }
                    // The same missing-prize and unsupported-play checks as in the follow branch,
                    // here as else-if branches instead of continue.
                    string prize2 = AppState.PrizeService.GetPrize(item.Type, item.Play);
                    if (prize2 == "")
                    {
                        autoBets_0.ErrorState = "没有找到玩法(" + item.ViewPlay + ")的赔率";
                        list2.Add(item.FNName);
                    }
                    else if (AppState.PrizeService.GetPlayMethodID(item.Type, item.Play) == "")
                    {
                        autoBets_0.ErrorState = "平台不支持玩法(" + item.ViewPlay + ")";
                        list2.Add(item.FNName);
                    }
                    else
                    {
                        if (item.LotteryName.Contains("涨跌") || item.LotteryName.Contains("预测") || AppInfo.GetMixPrizeMethodList(AppState.ConfigurationState.Lottery.Group).Exists((string string_0) => string_0.Equals(item.Play)))
                        {
                            string text6 = string.Empty;
                            string[] array3 = prize2.Split(new char[]
							{
								':'
							});
                            foreach (string value3 in array3)
                            {
                                text6 = string.Format("{0}:{1}", text6, Convert.ToDouble(value3) * (double)GetSettleCurrencyRate() / Math.Pow(10.0, (double)item.Unit - 1.0));
                            }
                            item.mixPrize = text6.TrimStart(new char[]
							{
								':'
							});
                        }
                        else
                        {
                            item.Mode = Convert.ToDouble(prize2) * (double)GetSettleCurrencyRate() / Math.Pow(10.0, (double)item.Unit - 1.0);
                            // Unlike the follow branch, every rounding rule here applies only when
                            // IsBetsMoney1 holds; otherwise Mode keeps the full scaled prize.
                            if (AppState.PrizeService.IsBetsMoney1(item.UnitType))
                            {
                                if (AppInfo.Biaoshi.Equals("LGZX") || AppInfo.Biaoshi.Equals("GAODE"))
                                {
                                    // Halves and truncates to four decimals: 1.23457 / 2 =
                                    // 0.617285, times 10000 is 6172.85, truncated to 6172, giving
                                    // 0.6172.
                                    item.Mode = Math.Truncate(item.Mode / 2.0 * 10000.0) / 10000.0;
                                }
                                else if(AppInfo.Biaoshi.Equals("DZYL") || AppInfo.Biaoshi.Equals("ZTYL") || AppInfo.Biaoshi.Equals("XBYL") || AppInfo.Biaoshi.Equals("XLYL") || AppInfo.Biaoshi.Equals("CYYL"))
                                {
                                    decimal d = (decimal)item.Mode;
                                    d = decimal.Round(d, 3);
                                    item.Mode = (double)d;
                                }
                                else {
                                    item.Mode /= 2.0;
                                }
                            }
                        }
                        List<string> list4 = new List<string>();
                        // TryBuildBetNumbers fills list4 with the numbers to bet; on false the
                        // scheme counts as failed and is not submitted.
                        if (!TryBuildBetNumbers(autoBets_0, item, sCSchemeInfo2, ref list4))
                        {
                            list2.Add(item.FNName);
                        }
                        else
                        {
                            item.NumberList = list4;
                            // The bet count is taken from the platform number list for the play
                            // and the RXWZ positions.
                            item.Number = BetCalculator.GetBetsCodeCount(item.GetPTNumberList(null), item.Play, item.RXWZ);
                            autoBets_0.BetsNumber += item.Number;

                            if (TryPlaceBet(autoBets_0, item, sCSchemeInfo2))
                            {
                                SetPTLoginCountData();
                                if (!autoBets_0.IsCombinaBets)
                                {
                                    if (!sCSchemeInfo2.IsBetsYes)
                                    {
                                        autoBets_0.PlanList.Add(item);
                                        autoBets_0.BetsTimes++;
                                        autoBets_0.AddMTTZExpect(item);

                                        // In SendBets mode only plans whose AutoTotalMoney is
                                        // non-zero are added to SendPlanList.
                                        if (autoBets_0.ShareBetsInfo.BetsTypeInfo == BetsType.SendBets && item.AutoTotalMoney("0", true) != 0.0)
                                        {
                                            //跟踪 单金额不等于0 
                                            autoBets_0.ShareBetsInfo.SendPlanList.Add(item);
                                        }
                                    }
                                    sCSchemeInfo2.IsBetsYes = true;
                                    if (!sCSchemeInfo2.ExpectList.Contains(exepect))
                                    {
                                        sCSchemeInfo2.ExpectList.Add(exepect);
                                    }
                                }
                            }
                            else
                            {
                                if (sCSchemeInfo2.IsQQG)
                                {
                                    RemoveBetsForExpect(sCSchemeInfo2, exepect);
                                }
                                list2.Add(item.FNName);
                            }
                        }
                    }
                }
            }
            // Combination mode sends every remaining plan in one BetsMain call instead of
            // recording each one after TryPlaceBet.
            if (autoBets_0.IsCombinaBets)
            {
                List<SCPlan> list3 = new List<SCPlan>();
                for (int k = 0; k < list.Count; k++)
                {
                    SCPlan spPlan = list[k];
                    BetsScheme betsSchemeInfo = spPlan.SchemeInfo;
                    // A plan joins the batch only if its scheme has no entry for the plan's
                    // BeginExpect, was not marked IsBetsYes this round, and its name is not in
                    // list2.
                    if (!betsSchemeInfo.ExpectList.Contains(spPlan.BeginExpect) && !betsSchemeInfo.IsBetsYes && !list2.Contains(spPlan.FNName))
                    {
                        list3.Add(spPlan);
                    }
                }
                if (list3.Count > 0)
                {
                    // Execution-history messages are added only when an identical text is not
                    // already present, so repeated runs for the same expect log once.
                    string text7 = string.Format("第{0}期开始{1}个方案投注", exepect, list3.Count);
                    if (!AppStatus.ErrorMessage.Select(t => t.Message).Contains(text7))
                    {
                        AppStatus.AddErrorMessage(new Models.ExecutionHistory { Type = "自动投注", Message = text7 });
                        // Control.Invoke runs the grid refresh on the UI thread and waits for it
                        // to finish.
                        Invoke(new EventHandler(delegate (object sender, EventArgs arg)
                        {
                            AppHelper.SetGridRowCount(egv_ExecutionHistory, AppStatus.ErrorMessage.Count());
                        }));
                    }
                }
                // BetsMain is not called for an empty batch, and an empty batch falls to the
                // failure message just like a rejected one; PTState is written through ref.
                if (list3.Count > 0 && AppState.PrizeService.BetsMain(list3, ref autoBets_0.PTState))
                {
                    using (List<SCPlan>.Enumerator enumerator5 = list3.GetEnumerator())
                    {
                        while (enumerator5.MoveNext())
                        {
                            SCPlan spPlan = enumerator5.Current;
                            BetsScheme betsSchemeInfo = spPlan.SchemeInfo;
                            autoBets_0.PlanList.Add(spPlan);
                            autoBets_0.BetsTimes++;
                            autoBets_0.AddMTTZExpect(spPlan);
                            // Follow modes count each batched plan per expect and add its money;
                            // SendBets mode adds only plans with non-zero money to SendPlanList.
                            if (autoBets_0.ShareBetsInfo.BetsTypeInfo == BetsType.FollowBets || autoBets_0.ShareBetsInfo.BetsTypeInfo == BetsType.const_3 || autoBets_0.ShareBetsInfo.BetsTypeInfo == BetsType.const_4)
                            {
                                string key2 = spPlan.CurrentExpect;
                                if (!autoBets_0.ShareBetsInfo.FollowPlanCountDic.ContainsKey(key2))
                                {
                                    autoBets_0.ShareBetsInfo.FollowPlanCountDic[key2] = 1;
                                }
                                else
                                {
                                    Dictionary<string, int> followPlanCountDic2;
                                    (followPlanCountDic2 = autoBets_0.ShareBetsInfo.FollowPlanCountDic)[key2] = followPlanCountDic2[key2] + 1;
                                }
                                double num12 = Convert.ToDouble(spPlan.AutoTotalMoney("0", true));
                                autoBets_0.ShareBetsInfo.CurrentBetsMoney += num12;
                            }
                            else if (autoBets_0.ShareBetsInfo.BetsTypeInfo == BetsType.SendBets && spPlan.AutoTotalMoney("0", true) != 0.0)
                            {
                                //跟踪 单金额不等于0 
                                autoBets_0.ShareBetsInfo.SendPlanList.Add(spPlan);
                            }
                            betsSchemeInfo.IsBetsYes = true;
                        }
                    }
                    // After a successful batch the expect is appended to every scheme in
                    // BetsSchemeDic, batched or not, so the next pass for this expect finds it in
                    // their ExpectList.
                    autoBets_0.BetsSchemeDic.Values.ToList().ForEach(delegate (BetsScheme betsSchemeInfo_0)
                    {
                        betsSchemeInfo_0.ExpectList.Add(exepect);
                    });
                }
                else
                {
                    // The failure text includes vmethod_3's reading of the PTState returned by
                    // BetsMain.
                    string text8 = "第" + exepect + "期投注失败(" + AppState.PrizeService.vmethod_3(autoBets_0.PTState) + ")";
                    if (!AppStatus.ErrorMessage.Select(t => t.Message).Contains(text8))
                    {
                        AppStatus.AddErrorMessage(new Models.ExecutionHistory { Type = "自动投注", Message = text8 });
                        Invoke(new EventHandler(delegate (object sender, EventArgs arg)
                        {
                            AppHelper.SetGridRowCount(egv_ExecutionHistory, AppStatus.ErrorMessage.Count());
                        }));
                    }
                }
            }
            else
            {
                // Outside combination mode each plan was already sent in the loop, so only a start
                // message is logged here.
                string text9 = "第" + exepect + "期开始方案投注";
                if (!AppStatus.ErrorMessage.Select(t => t.Message).Contains(text9))
                {
                    AppStatus.AddErrorMessage(new Models.ExecutionHistory { Type = "自动投注", Message = text9 });
                    Invoke(new EventHandler(delegate (object sender, EventArgs arg)
                    {
                        AppHelper.SetGridRowCount(egv_ExecutionHistory, AppStatus.ErrorMessage.Count());
                    }));
                }
            }
        }

        /// <summary>
        /// Rebuilds AutoBetsByName from the plan files on disk, one AutoBets per matching file.
        /// </summary>
        private void LoadBetsPlans()
        {
            // When no lottery is configured, SelectLottery is called before any plans are read.
            if (AppState.ConfigurationState.Lottery == null)
            {
                SelectLottery();
            }
            string text = BetsPlanListPath;
            // Without the directory nothing is loaded and AutoBetsByName is left as it was.
            if (!Directory.Exists(text))
            {
                return;
            }
            DirectoryInfo directoryInfo = new DirectoryInfo(text);
            FileInfo[] files = directoryInfo.GetFiles("*.txt");
            FileInfo[] array = files;
            for (int i = 0; i < array.Length; i++)
            {
                FileInfo fileInfo = array[i];
                string fileNameWithoutExtension = Path.GetFileNameWithoutExtension(fileInfo.FullName);
                // Only files whose names contain "投注" are read; the name without extension is both
                // the AutoBets name and its dictionary key.
                if (!fileNameWithoutExtension.Contains("投注"))
                {
                    continue;
                }
                AutoBets autoBets = new AutoBets(fileNameWithoutExtension);
                List<string> list = BetCalculator.ReadFileLines(fileInfo.FullName);
                foreach (string value5 in list)
                {
                    try
                    {
                        // Each non-empty line is decrypted with FNEncryptKey and parsed through
                        // the LoadPlanListData setter; plans left without a LotteryName are
                        // dropped, and any exception skips just that line.
                        if (value5 != "")
                        {
                            string st2 = BetCalculator.DecryptDes(value5, AppState.AccountData.Configuration.FNEncryptKey);
                            SCPlan sCPlan0 = new SCPlan();
                            sCPlan0.LoadPlanListData = st2;
                            if (sCPlan0.LotteryName != null)
                            {
                                autoBets.PlanList.Add(sCPlan0);
                            }
                        }
                    }
                    catch
                    {
                    }
                }
                // The schemes' runs go on from the plans counted, the longest as 最大连中/最大连挂.
                foreach (SCPlan counted in autoBets.PlanList.Where(p => p.WinStreak != ""))
                {
                    // The dictionaries are keyed by FNName, so the last counted plan of each
                    // scheme in file order sets its streaks, while LZMax and LGMax keep the
                    // largest streak over all plans.
                    autoBets.winStreakDic[counted.FNName] = Convert.ToInt32(counted.WinStreak);
                    autoBets.loseStreakDic[counted.FNName] = Convert.ToInt32(counted.LossStreak);
                    autoBets.LZMax = Math.Max(autoBets.LZMax, autoBets.winStreakDic[counted.FNName]);
                    autoBets.LGMax = Math.Max(autoBets.LGMax, autoBets.loseStreakDic[counted.FNName]);
                }
                // Assigning through the indexer replaces any AutoBets already loaded under the
                // same name.
                AutoBetsByName[fileNameWithoutExtension] = autoBets;
            }
        }

        /// <summary>
        /// 保存自动投注数据
        /// </summary>
        private void SaveBetsPlans(bool saveAll = false)
        {
            // The path is joined with the file name by plain concatenation, so BetsPlanListPath is
            // expected to end with a directory separator.
            string text = BetsPlanListPath;
            BetCalculator.EnsureDirectory(text);
            foreach (string current in AutoBetsByName.Keys)
            {
                AutoBets autoBets = AutoBetsByName[current];
                // By default only running AutoBets are written; saveAll writes every entry.
                if (saveAll || autoBets.PlanRun)
                {
                    string path = text + autoBets.Name + ".txt";
                    List<string> list = new List<string>();
                    foreach (SCPlan sCPlan0 in autoBets.PlanList)
                    {
                        string item = sCPlan0.LoadPlanListData;
                        // Uses the same FNEncryptKey as LoadBetsPlans, so the lines written here
                        // can be read back line by line there.
                        item = BetCalculator.EncryptDes(item, AppState.AccountData.Configuration.FNEncryptKey);
                        list.Add(item);
                    }
                    // The whole file is rewritten from PlanList on each save.
                    BetCalculator.WriteFileLines(path, list);
                }
            }
        }
    }
}
