/*
 * Settles the automated betting plans against draw results, then applies each account's turn-back
 * and withdrawal rules, and also handles the option switches, play-type loading and the scheme
 * grid. ProcessAutoBets walks every AutoBets in AutoBetsByName and calls SettlePlanCycle on each
 * waiting plan. SettlePlanCycle writes gains into the plan and into per-scheme totals on the
 * account's last plan, and the rules that follow read those totals and the per-expect counters.
 * AppState.SelectMN, set by the 虚拟模式 checkbox, decides whether virtual or real totals are read.
 * InitSchemeGrid must run before the virtual-mode grid asks CellValueNeeded for values.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Win32;
using System.IO;
using System.Security.Cryptography;
using System.Text.RegularExpressions;
using System.Xml;
namespace IntelligentPlanning
{
    public partial class AutoBetsWindow : System.Windows.Forms.Form
    {
        #region 重复代码
        /// <summary>
        /// 对账户处理
        /// </summary>
        private void ProcessAutoBets()
        {
            // Without a valid account id the whole pass is skipped, so no plan is settled and no
            // rule fires.
            if (!this.CheckAccountId(false))
            {
                return;
            }
            // totalGain is only assigned in the 高倍取款撤卡 step; it carries the gain of the account
            // that tripped that rule out of the loop so it can be saved after the loop.
            double totalGain = 0;
            // flag marks that a 高倍取款撤卡 threshold was reached and flag1 that 不倒取消 was requested;
            // either one ends the account loop early with break.
            bool flag = false;
            bool flag1 = false;

            // Per account the order is: settle plans, settle combination schemes, balance schemes,
            // run the turn-back rules, prune old expects, then check withdrawal. The later steps
            // read counters that the earlier steps fill.
            foreach (string accountName in AutoBetsByName.Keys)
            {
                ConfigurationStatus.AutoBets autoBets = this.AutoBetsByName[accountName];
                // Both per-expect counters are zeroed here because SettlePlanCycle and the
                // combination loop below add to them. LastExpectFNZJCount counts winning schemes
                // in the latest opened expect, and double_0 sums that expect's gains.
                autoBets.LastExpectFNZJCount = 0;
                autoBets.double_0 = 0;
                for (int x = 0; x < autoBets.PlanList.Count; x++)
                {
                    ConfigurationStatus.SCPlan plan = autoBets.PlanList[x];

                    // A plan whose FNName is null or no longer in BetsSchemeDic is still settled,
                    // with a null scheme passed along.
                    ConfigurationStatus.BetsScheme scheme = (plan.FNName != null && autoBets.BetsSchemeDic.ContainsKey(plan.FNName)) ? autoBets.BetsSchemeDic[plan.FNName] : null;
                    // Because of the && chain, SettlePlanCycle runs only for plans still waiting.
                    // The count is taken only if settling returned true and the plan passes
                    // neither the no-open check nor the TXFFCCH check.
                    if (plan.CheckPlanIsWait() && this.SettlePlanCycle(autoBets, scheme, plan, false) && !plan.CheckPlanStringIsNoOpen() && !plan.CheckPlanStringIsTXFFCCH())
                    {
                        //自动投注次数统计数据
                        autoBets.CountAutoTimes(plan);
                    }
                }

                //处理组合方案开奖数据
                List<string> keyList = BetCalculator.GetDictionaryKeys<ConfigurationStatus.BetsScheme>(autoBets.BetsZHFNSchemeDic);
                // The keys are copied into a separate list first, so the loop does not enumerate
                // BetsZHFNSchemeDic itself while CountAutoTimes works on it.
                foreach (string key in keyList)
                {
                    ConfigurationStatus.BetsScheme scheme = autoBets.BetsZHFNSchemeDic.ContainsKey(key) ? autoBets.BetsZHFNSchemeDic[key] : null;
                    if (scheme != null)
                    {
                        //更新最新包赢情况
                        string expect = GetOpenDataFirstExpectString;
                        bool alreadWay;
                        scheme.ExpectCountDic.TryGetValue(expect, out alreadWay);
                        // dictionary_0 holds, per expect, how many child plans of this scheme won.
                        // SettlePlanCycle creates the entry at 0 and raises it on each win, so a
                        // missing key means no child was settled for that expect yet.
                        if (scheme.dictionary_0.ContainsKey(expect) && !alreadWay)
                        {
                            scheme.ExpectCountDic[expect] = true;
                            //当期中奖号角类型
                            int zjndex = scheme.dictionary_0[expect];
                            // The scheme's fnbase_0 supplies the win counts that count as a hit.
                            // For example, if it returns {2, 3} and two children won this expect,
                            // zjndex is 2 and the scheme counts as a win.
                            List<int> zjList = scheme.SchemeInfo.fnbase_0.GetZHFNZJList(scheme);
                            bool isZj = zjList.Contains(zjndex);
                            if (zjList.Contains(zjndex))
                            {
                                // A combination scheme that hits adds one to the same counter that
                                // single plans raise in SettlePlanCycle, so 方案中奖回头 below sees both
                                // together.
                                autoBets.LastExpectFNZJCount++;
                            }
                            //自动投注次数统计数据
                            scheme.CountAutoTimes(autoBets, isZj);
                            //当方案被删除时，退出循环
                            if (autoBets.BetsZHFNSchemeDic.Count == 0)
                            {
                                // CountAutoTimes can remove schemes; once the dictionary is empty
                                // there is nothing left to look up, so the loop stops.
                                break;
                            }
                        }
                    }
                }

                //平衡统筹处理代码
                foreach (string s in autoBets.BetsSchemeDic.Keys)
                {
                    ConfigurationStatus.BetsScheme scheme = autoBets.BetsSchemeDic[s];
                    // Children of a combination scheme are skipped here because their parent is
                    // balanced in the next loop over BetsZHFNSchemeDic.
                    if (!scheme.IsZHFNChildren)
                    {
                        // YLHTMain gets each top-level scheme together with its key, after all of
                        // this pass's settlement is done.
                        autoBets.YLHTMain(scheme, s);
                    }
                }

                //平衡统筹处理代码
                foreach (string s in autoBets.BetsZHFNSchemeDic.Keys)
                {
                    ConfigurationStatus.BetsScheme scheme = autoBets.BetsZHFNSchemeDic[s];
                    autoBets.YLHTMain(scheme, s);
                }

                #region 追投以利回头
                // The rule is on only when ZTYLHTMoney parses as a number. Gain reads virtual or real
                // totals according to AppState.SelectMN, so the mode switch changes which money is
                // compared.
                if (BetCalculator.IsNumeric(autoBets.ZTYLHTMoney))
                {
                    //追投盈利：金额
                    double ztylhtMoney = autoBets.GetZTYLHTMoney;
                    //利回头
                    double totalGain1 = autoBets.Gain(AppState.SelectMN);
                    //利回头判断
                    bool isProfitReturn = false;
                    // A threshold fires only when it shares a sign with the gain; the sign is
                    // taken from GetZTYLHTMoney, while the amount compared is NextZTYLHTGain. For
                    // example, with a target of 200, a gain of 250 fires, while a gain of -50
                    // never fires against a positive setting.
                    if (totalGain1 >= 0 && ztylhtMoney >= 0)
                    {
                        double LHTMoney = autoBets.NextZTYLHTGain;
                        if (totalGain1 >= LHTMoney)
                        {
                            isProfitReturn = true;
                        }
                    }
                    // The negative branch mirrors the positive one using absolute values. For
                    // example, a target of -400 and a gain of -420 fire because 420 >= 400.
                    if (totalGain1 < 0 && ztylhtMoney < 0)
                    {
                        double LHTMoney = autoBets.NextZTYLHTGain;
                        if (Math.Abs(totalGain1) >= Math.Abs(LHTMoney))
                        {
                            isProfitReturn = true;
                        }
                    }

                    //进行追投以利回头
                    if (isProfitReturn)
                    {
                        // After the account-wide reset through TurnBack, the current gain is saved
                        // as the new reference and ZTYLHTCount counts how often this rule fired.
                        autoBets.TurnBack();
                        autoBets.ZTYLHTGainSave = totalGain1;
                        autoBets.ZTYLHTCount++;
                    }
                    else
                    {
                        //检测是否启用追投才盈回头
                        if (BetCalculator.IsNumeric(autoBets.ZTCJHTMoney) && autoBets.ZTYLHTGainSave > 0)
                        {
                            // The 追才回头 fallback applies only when ZTCJHTMoney is numeric and a profit
                            // turn-back has already saved a positive gain.
                            double ztcjhtMoney = autoBets.GetZTCJHTMoney;
                            // NextLHTGain is how far the gain still falls short of the next
                            // target. For example, a target of 500 and a gain of 200 give 300,
                            // which fires when GetZTCJHTMoney is 300 or less; ZTCJHTCount counts these.
                            double NextLHTGain = autoBets.NextZTYLHTGain - totalGain1;
                            if (NextLHTGain >= ztcjhtMoney)
                            {
                                autoBets.TurnBack();
                                autoBets.ZTYLHTGainSave = totalGain1;
                                autoBets.ZTCJHTCount++;
                            }
                        }
                    }
                }

                #endregion
                #region 方案中奖回头
                // Fires when the number of winning schemes in the latest expect is one of the
                // configured counts, for example FNZJHTCounts {2} with exactly two wins. A null FNZJHTCounts
                // turns the rule off.
                if (autoBets.FNZJHTCounts != null && autoBets.FNZJHTCounts.Contains(autoBets.LastExpectFNZJCount))
                {
                    autoBets.TurnBack();
                    autoBets.FNZJHTCount++;
                }
                #endregion
                #region 当期盈利回头
                // double_0 holds only the latest expect's gains. The first threshold met with a
                // matching sign fires the rule and ends the scan, so the rule fires at most once
                // per pass and DQYLHTCount counts it.
                if (autoBets.DQYLHTMoneyList.Count > 0)
                {
                    bool isDQYLHTMoney = false;
                    // For example, with thresholds {100, -80}, a latest-expect gain of -90 passes
                    // over 100 and fires on -80, since 90 >= 80.
                    double lastExpectZJB = autoBets.double_0;
                    foreach (double ylhtMoneyZJB in autoBets.DQYLHTMoneyList)
                    {
                        //当前盈利判断
                        if (lastExpectZJB >= 0 && ylhtMoneyZJB >= 0)
                        {
                            double LHTMoney = ylhtMoneyZJB;
                            if (lastExpectZJB >= LHTMoney)
                            {
                                isDQYLHTMoney = true;
                                break;
                            }
                        }
                        else if (lastExpectZJB < 0 && ylhtMoneyZJB < 0)
                        {
                            double LHTMoney = ylhtMoneyZJB;
                            if (Math.Abs(lastExpectZJB) >= Math.Abs(LHTMoney))
                            {
                                isDQYLHTMoney = true;
                                break;
                            }
                        }
                    }
                    //当前盈利回头
                    if (isDQYLHTMoney)
                    {
                        autoBets.TurnBack();
                        autoBets.DQYLHTCount++;
                    }
                }
                #endregion
                #region 大方案盈利回头
                if (BetCalculator.IsNumeric(autoBets.DFNYLHTMoney) && autoBets.GetLastPlan != null)
                {
                    // The per-scheme totals that SettlePlanCycle gathers on the last plan are read
                    // from dictionary_1 when AppState.SelectMN is set and from dictionary_0
                    // otherwise.
                    Dictionary<string, double> dictionaryDic = AppState.SelectMN ? autoBets.GetLastPlan.dictionary_1 : autoBets.GetLastPlan.dictionary_0;
                    // ManagerList groups totals by top-level scheme. Children of a combination
                    // scheme add into their parent's name, so children with 30 and -10 under
                    // parent A give A = 20, while plain schemes keep their own name.
                    Dictionary<string, double> ManagerList = new Dictionary<string, double>();
                    //整理数据
                    foreach (string schemeStr in autoBets.BetsSchemeDic.Keys)
                    {
                        // A scheme with no entry in the chosen dictionary yet counts as 0.
                        ConfigurationStatus.BetsScheme tempScheme = autoBets.BetsSchemeDic[schemeStr];
                        //计算后的数据
                        double tempDFNYLHTGain = dictionaryDic.ContainsKey(schemeStr) ? dictionaryDic[schemeStr] : 0;
                        //组合方案子方案数据整理到对应的父节点
                        if (tempScheme.IsZHFNChildren)
                        {
                            string parentFNName = tempScheme.ParentFNName;
                            if (!ManagerList.ContainsKey(parentFNName))
                            {
                                ManagerList[parentFNName] = tempDFNYLHTGain;
                            }
                            else
                            {
                                ManagerList[parentFNName] += tempDFNYLHTGain;
                            }
                        }
                        else
                        {
                            ManagerList[schemeStr] = tempDFNYLHTGain;
                        }
                    }
                    foreach (string schemeStr in ManagerList.Keys)
                    {
                        bool isDFNYLHTMoney = false;
                        // Each top-level scheme is checked on its own. The sign rule uses the
                        // shared GetDFNYLHTMoney, while the amount compared comes from
                        // NextDFNYLHTGain for that scheme.
                        double dfnylhtMoney = autoBets.GetDFNYLHTMoney;
                        double dfnGain = ManagerList[schemeStr];
                        //大方案盈利判断
                        if (dfnGain >= 0 && dfnylhtMoney >= 0)
                        {
                            double LHTMoney = autoBets.NextDFNYLHTGain(schemeStr);
                            if (dfnGain >= LHTMoney)
                            {
                                isDFNYLHTMoney = true;
                            }
                        }
                        else if (dfnGain < 0 && dfnylhtMoney < 0)
                        {
                            double LHTMoney = autoBets.NextDFNYLHTGain(schemeStr);
                            if (Math.Abs(dfnGain) >= Math.Abs(LHTMoney))
                            {
                                isDFNYLHTMoney = true;
                            }
                        }
                        //大方案盈利回头
                        if (isDFNYLHTMoney)
                        {
                            // Only this scheme is reset, through TurnBackScheme, unlike the account-wide
                            // TurnBack. Its gain is stored per scheme in DFNYLHTGainSaveDic.
                            autoBets.TurnBackScheme(schemeStr);

                            autoBets.DFNYLHTGainSaveDic[schemeStr] = dfnGain;
                            autoBets.DFNYLHTCount++;
                        }
                    }
                }
                #endregion
                #region 不倒回头
                //检测被投注的方案中是否存在不倒方案
                if (autoBets.BDHT || autoBets.BDQKCK)
                {
                    // This step is active when either BDHT or BDQKCK is set. MNBets becomes true
                    // if any plain scheme or any combination scheme is marked IsBD.
                    bool MNBets = false;
                    foreach (string s in autoBets.BetsSchemeDic.Keys)
                    {
                        // Children are not checked here; only their parent's IsBD counts, and that
                        // is checked in the next loop.
                        ConfigurationStatus.BetsScheme scheme = autoBets.BetsSchemeDic[s];
                        //非组合方案或组合方案中有不倒方案
                        if (!scheme.IsZHFNChildren && scheme.IsBD)
                        {
                            MNBets = true;
                            break;
                        }
                    }
                    if (!MNBets)
                    {
                        foreach (string s in autoBets.BetsZHFNSchemeDic.Keys)
                        {
                            ConfigurationStatus.BetsScheme scheme = autoBets.BetsZHFNSchemeDic[s];
                            if (scheme.IsBD)
                            {
                                MNBets = true;
                                break;
                            }
                        }
                    }
                    if (MNBets)
                    {
                        // BDQKCK takes precedence over BDHT. It sets flag1 and breaks out of the
                        // account loop, which skips the remaining accounts and this account's
                        // later steps; the reset after the loop then runs.
                        if (autoBets.BDQKCK)
                        {
                            flag1 = true;   //不倒取消方案
                            break;
                        }
                        else if (autoBets.BDHT)
                        {
                            // With only BDHT set, the account is reset through TurnBack and BDHTCount
                            // counts it.
                            autoBets.TurnBack();
                            autoBets.BDHTCount++;
                        }
                    }
                }
                #endregion

                #region 删除期投方案
                // Keeps only the plans from the newest Nm_DeleteExpect distinct expects. Scanning
                // from the end means RemoveAt(x) never shifts an index still to be visited.
                if (Ckb_DeleteExpect.Checked)
                {
                    //保留期数
                    int expectNum = Convert.ToInt32(this.Nm_DeleteExpect.Value);
                    // For example, with a value of 2 and expects 101,102,102,103, the scan keeps
                    // 103 and both 102 plans. Then 101 makes three distinct expects and is
                    // removed, as is every plan met after that, since the count never drops.
                    List<string> expectList = new List<string>();
                    //从后往前删
                    for (int x = autoBets.PlanList.Count - 1; x >= 0; x--)
                    {
                        string expect = autoBets.PlanList[x].CurrentExpect;
                        if (!expectList.Contains(expect))
                        {
                            expectList.Add(expect);
                        }
                        if (expectList.Count > expectNum)
                        {
                            autoBets.PlanList.RemoveAt(x);
                        }
                    }
                }
                #endregion

                #region 高倍取款撤卡
                // The total gain is compared with each withdrawal threshold using the same sign
                // rule as above, and the first match sets flag.
                if (autoBets.GBQKCKMoneyList.Count > 0)
                {
                    totalGain = autoBets.Gain(AppState.SelectMN);
                    foreach (double height in autoBets.GBQKCKMoneyList)
                    {
                        if (totalGain >= 0 && height >= 0)
                        {
                            double hei = height;
                            if (totalGain >= hei)
                            {
                                flag = true;    //破产取款撤卡
                                break;
                            }
                        }
                        if (totalGain < 0 && height < 0)
                        {
                            double hei = height;
                            if (System.Math.Abs(totalGain) >= System.Math.Abs(hei))
                            {
                                flag = true;    //破产取款撤卡
                                break;
                            }
                        }
                    }
                    // Leaves the account loop so no further account is processed once a withdrawal
                    // is due.
                    if (flag)
                    {
                        break;
                    }
                }
                #endregion
            }

            // IsRestarting is true only while DefaultOption runs and both plan lists are cleared. The
            // object comes from GetOrCreateAutoBets, the same call that ClearBetRecords uses, not
            // from the loop variable.
            if (flag || flag1)
            {
                //取款撤卡和不倒取消切换方案除盈利全部切换外，盈利方案额保留
                ConfigurationStatus.AutoBets autoBets = this.GetOrCreateAutoBets("");
                autoBets.IsRestarting = true;
                autoBets.DefaultOption(true);
                autoBets.PlanList.Clear();
                autoBets.PlanViewList.Clear();
                if (flag)
                {
                    // Only the withdrawal case stores the gain and counts GBQKCKCount; 不倒取消 resets
                    // without recording either.
                    autoBets.GBQKCKGainSave = totalGain;
                    autoBets.GBQKCKCount++;
                }
                autoBets.IsRestarting = false;
            }
        }
        /// <summary>
        /// What a plan of mixed prizes wins on the draw: each key's winning keywords (龙, 虎 or 和,
        /// 组三 or 组六, the 快3 sum, the 涨跌 drawn) pick their prize from mixPrize by their place
        /// in the play's keywords, times the key's multiple. A single prize serves every keyword,
        /// a 快3 和值 sum's divided by its share.
        /// </summary>
        private double GetMixPrizeTotal(ConfigurationStatus.SCPlan scPlan, List<string> pCodeList)
        {
            PlayMatchContext context = new PlayMatchContext { sCPlan = scPlan, Holder = new PlanHolder { Plan = scPlan } };
            bool isUpDown = scPlan.LotteryName.Contains("涨跌") || scPlan.LotteryName.Contains("预测");
            List<string> playList = isUpDown ? BetCalculator.ToCharStringList("涨跌") : context.MatchesPlay("龙虎") ? BetCalculator.ToCharStringList("龙虎和") : new List<string> { ConfigurationStatus.CombinaType.Z3.ToString(), ConfigurationStatus.CombinaType.Z6.ToString() };
            double total = 0.0;
            foreach (Dictionary<string, List<string>> keyDic in scPlan.Dictionary_0.Values)
            {
                foreach (string key in keyDic.Keys)
                {
                    List<string> pNumberList = scPlan.GetPTNumberList(keyDic[key]);
                    string pMode = "0", keyWord, ext;
                    Dictionary<string, int> matchDic;
                    int num = BetCalculator.VerificationCode(scPlan.Play, BetCalculator.GetPlayIndexLists(scPlan.PlayType, scPlan.PlayName, scPlan.RXWZ, pNumberList), pCodeList, pNumberList, ref pMode, out keyWord, out ext, out matchDic);
                    // 混合组选 counts its 组三 and 组六 hits; a 组选包胆 组六 hit and a 涨跌 hit name no keyword.
                    List<string> keyWords = matchDic.Count > 0 ? matchDic.SelectMany(t => Enumerable.Repeat(t.Key, t.Value)).ToList() : keyWord != "" ? keyWord.Split(',').ToList() : Enumerable.Repeat(isUpDown ? pCodeList[0] : ConfigurationStatus.CombinaType.Z6.ToString(), num).ToList();
                    PrizeCalculator calculator = new PrizeCalculator { ExpectKey = key, Context = context };
                    if (scPlan.mixPrize.Contains(":"))
                    {
                        keyWords.ForEach(new MixPrizeAccumulator { playList = playList, Accumulator = calculator }.AddMixPrize);
                    }
                    else
                    {
                        foreach (string t in keyWords)
                        {
                            calculator.prize = Convert.ToDouble(scPlan.mixPrize);
                            calculator.ApplyPrizeRatio(t);
                        }
                    }
                    total += calculator.Total;
                }
            }
            return total;
        }
        /// <summary>
        /// 检测投注是否中奖
        /// </summary>
        /// <returns></returns>
        private bool SettlePlanCycle(ConfigurationStatus.AutoBets autoBets, ConfigurationStatus.BetsScheme betsScheme, ConfigurationStatus.SCPlan scPlan, bool option)
        {
            // lastPlan is the account's latest plan, where per-scheme totals across settled plans
            // are gathered. When it is null, those totals and the summary strings are left
            // untouched.
            ConfigurationStatus.SCPlan lastPlan = autoBets.GetLastPlan;
            // Returns true when the plan was settled, voided as a TXFFC CH expect, or marked not
            // opened; ProcessAutoBets only counts the plan in that case. It returns false once
            // currentCycle passes Cycle or when there is no draw data at all.
            int currentCycle = scPlan.CurrentCycle;
            while (true)
            {
                if (currentCycle <= scPlan.Cycle)
                {
                    string expect;
                    // Draw data is looked up by the plan's CurrentExpect, and a missing draw
                    // leaves code empty.
                    ConfigurationStatus.OpenData openData = this.GetOpenDataByExpect(expect = scPlan.CurrentExpect, null);
                    string code = (openData == null) ? "" : openData.Code;
                    // A TXFFC CH expect is closed with zero gain and zero money and still counts
                    // as settled.
                    if (this.CheckTXFFCIsCH(expect, null))
                    {
                        scPlan.IsTXFFCCH = true;
                        double num = 0;
                        scPlan.Gain = 0;
                        scPlan.Money = num;
                        scPlan.State = scPlan.AlreadLottery;
                        scPlan.Code = code;
                        break;
                    }
                    if (code != "")
                    {
                        // With a draw, the plan is settled against its code list. CollectSubPlans then
                        // fills plans, and the Gain and FNAutoTotalMoney of those entries are
                        // summed into num2 and num3.
                        BetCalculator.SettlePlanAgainstCodes(betsScheme, scPlan, openData.CodeList);
                        // Each key pays its written prize per multiple for each winning bet (a
                        // plan given mixPrize, the prize of what was drawn); the gain is that less
                        // the stake.
                        if (!scPlan.IsCancel)
                        {
                            scPlan.Gain = BetCalculator.FormatNumberAsDouble((scPlan.mixPrize != "" ? this.GetMixPrizeTotal(scPlan, openData.CodeList) : scPlan.NumberList.Select(line => line.Split('|')).GroupBy(f => f[0]).Sum(g => Convert.ToDouble(g.First()[1]) * scPlan.AutoTimes(g.Key, true) * Convert.ToInt32(g.First()[4]))) - scPlan.FNAutoTotalMoney);
                        }
                        List<ConfigurationStatus.SCPlan> plans = new List<ConfigurationStatus.SCPlan>();
                        scPlan.Code = code;
                        this.CollectSubPlans(scPlan, plans, null);
                        double num2 = 0;
                        double num3 = 0;
                        foreach (ConfigurationStatus.SCPlan plan in plans)
                        {
                            num2 += plan.Gain;
                            num3 += plan.FNAutoTotalMoney;
                        }

                        #region 方案连中数据统计
                        // The counters behind 方案中奖回头 and 当期盈利回头 are only touched for the latest
                        // opened expect, so older plans settled late do not affect them.
                        if (expect == this.GetOpenDataFirstExpectString)
                        {
                            string pfn = scPlan.ParentFNName;
                            if (scPlan.IsZHFNChildren && autoBets.BetsZHFNSchemeDic.ContainsKey(pfn))
                            {
                                ConfigurationStatus.BetsScheme scheme = autoBets.BetsZHFNSchemeDic[pfn];
                                // The parent's entry is created at 0 even when no child wins,
                                // which lets the combination loop in ProcessAutoBets treat the
                                // expect as settled.
                                if (!scheme.dictionary_0.ContainsKey(expect))
                                {
                                    scheme.dictionary_0[expect] = 0;
                                }
                            }
                            if (scPlan.IsWin && !scPlan.IsCancel)
                            {
                                if (scPlan.IsZHFNChildren)
                                {
                                    if (autoBets.BetsZHFNSchemeDic.ContainsKey(pfn))
                                    {
                                        ConfigurationStatus.BetsScheme scheme = autoBets.BetsZHFNSchemeDic[pfn];
                                        scheme.dictionary_0[expect]++;
                                    }
                                }
                                else
                                {
                                    autoBets.LastExpectFNZJCount++;
                                }
                            }

                            // double_0 only collects gains from plans whose IsExcluded result
                            // matches AppState.SelectMN, so 当期盈利回头 compares money from the current
                            // mode only.
                            if (AppState.SelectMN)
                            {
                                if (scPlan.IsExcluded("", true))
                                {
                                    autoBets.double_0 += num2;
                                }
                            }
                            else
                            {
                                if (!scPlan.IsExcluded("", true))
                                {
                                    autoBets.double_0 += num2;
                                }
                            }
                        }
                        #endregion

                        // Gain and TotalMoney are written first because the totals below read them
                        // back as lastGain and lastTotalMoney.
                        scPlan.Gain = num2;
                        scPlan.TotalMoney = num3;

                        #region 计算当前方案真实盈利和计算后盈利数据
                        if (lastPlan != null)
                        {
                            string fnName = scPlan.FNName;
                            double lastGain = scPlan.Gain;
                            double lastTotalMoney = scPlan.TotalMoney;
                            // Plans for which IsExcluded returns true add into dictionary_1 and
                            // FNMNMoneyDic, and the rest add into dictionary_0 and dictionary_2.
                            // Settlements of the same FNName accumulate, so gains of 50 then -20
                            // leave 30.
                            if (scPlan.IsExcluded("", true))
                            {
                                if (!lastPlan.dictionary_1.ContainsKey(fnName))
                                {
                                    lastPlan.dictionary_1[fnName] = lastGain;
                                }
                                else
                                {
                                    lastPlan.dictionary_1[fnName] += lastGain;
                                }

                                if (!lastPlan.FNMNMoneyDic.ContainsKey(fnName))
                                {
                                    lastPlan.FNMNMoneyDic[fnName] = lastTotalMoney;
                                }
                                else
                                {
                                    lastPlan.FNMNMoneyDic[fnName] += lastTotalMoney;
                                }
                            }
                            else
                            {
                                if (!lastPlan.dictionary_0.ContainsKey(fnName))
                                {
                                    lastPlan.dictionary_0[fnName] = lastGain;
                                }
                                else
                                {
                                    lastPlan.dictionary_0[fnName] += lastGain;
                                }

                                if (!lastPlan.dictionary_2.ContainsKey(fnName))
                                {
                                    lastPlan.dictionary_2[fnName] = lastTotalMoney;
                                }
                                else
                                {
                                    lastPlan.dictionary_2[fnName] += lastTotalMoney;
                                }
                            }
                            // The plan copies the last plan's summary strings after the totals
                            // change, so it shows the totals as they stood when it was settled.
                            scPlan.FNGainString = lastPlan.FNGainString;
                            scPlan.FNMNGainString = lastPlan.FNMNGainString;
                            scPlan.FNMoneyString = lastPlan.FNMoneyString;
                            scPlan.FNMNMoneyString = lastPlan.FNMNMoneyString;
                        }
                        #endregion
                        break;
                    }
                    // Without any draw data the plan cannot be judged and stays waiting.
                    if (this.GetOpenDataFirstExpect == null)
                    {
                        return false;
                    }
                    // A later expect has already opened, so this plan's draw was skipped and it is
                    // closed with zero gain. For equal-length digit expects such as a latest 050
                    // against a plan's 048, Compare gives a positive result.
                    if (string.Compare(this.GetOpenDataFirstExpect.Expect, expect) > 0)
                    {
                        scPlan.IsNoOpen = true;
                        scPlan.Gain = 0;
                        scPlan.State = scPlan.AlreadLottery;
                        break;
                    }
                    // The draw is still pending, so the cycle count advances and the loop checks
                    // the same CurrentExpect again until currentCycle passes Cycle.
                    currentCycle++;
                }
                else
                {
                    return false;
                }
            }
            return true;
        }
        #endregion
        #region 投注模式

        private void Ckb_ClearBetsList_Click(object sender, EventArgs e)
        {
            this.ClearBetRecords(true);
        }

        private void Ckb_QSGain_Click(object sender, EventArgs e)
        {
            this.RefreshQSGain(false);
        }
        /// <summary>
        /// 清空投注编辑
        /// </summary>
        /// <returns></returns>
        private bool ClearBetRecords(bool confirm = true)
        {
            // The confirmation names the account; passing confirm as false deletes without asking,
            // and the method returns true only when records were cleared.
            string str = "";
            ConfigurationStatus.AutoBets autoBets_ = this.GetOrCreateAutoBets(str);
            if (!confirm || BetCalculator.ShowConfirm("是否清空【" + autoBets_.Name + "】的投注记录？", true, MessageBoxIcon.Asterisk, ""))
            {
                // The in-memory record is removed before the saved file. The file name is appended
                // straight to BetsPlanListPath, so that path must already end with a separator.
                // File.Delete ignores a missing file, but it throws for a missing folder, which
                // the Directory.Exists check guards against.
                this.AutoBetsByName.Remove(autoBets_.Name);
                string autoBetsDir = this.BetsPlanListPath;
                if (Directory.Exists(autoBetsDir))
                {
                    //投注记录路径
                    string betsListFile = autoBetsDir + autoBets_.Name + ".txt";
                    File.Delete(betsListFile);
                }
                // RefreshPlanStatus(true) redraws the plan view after the account's records are
                // gone.
                this.RefreshPlanStatus(true);
                return true;
            }
            return false;
        }
        #endregion
        #region 投注方式
        /// <summary>
        /// 虚拟模式
        /// </summary>
        private void Ckb_MNBets_CheckedChanged(object sender, EventArgs e)
        {
            // AppState.SelectMN is the mode flag read by SettlePlanCycle and Gain. The right-side
            // panel is locked in virtual mode, and SortPlans re-runs so views follow the new mode.
            this.Pnl_BetsInfoMNRight.Enabled = !this.Ckb_MNBets.Checked;
            AppState.SelectMN = this.Ckb_MNBets.Checked;
            this.SortPlans();
        }
        /// <summary>
        /// 虚拟1
        /// </summary>
        private void Ckb_MN1_CheckedChanged(object sender, EventArgs e)
        {
            this.Txt_MN1.Enabled = this.Ckb_MN1.Checked;
            this.UpdateMNBetsComboState();
        }
        /// <summary>
        /// 虚拟2
        /// </summary>
        private void Ckb_MN2_CheckedChanged(object sender, EventArgs e)
        {
            this.Txt_MN2.Enabled = this.Ckb_MN2.Checked;
            this.UpdateMNBetsComboState();
        }
        /// <summary>
        /// 虚拟3
        /// </summary>
        private void Ckb_MN3_CheckedChanged(object sender, EventArgs e)
        {
            this.Txt_MN3.Enabled = this.Ckb_MN3.Checked;
            this.UpdateMNBetsComboState();
        }
        /// <summary>
        /// 虚拟4
        /// </summary>
        private void Ckb_MN4_CheckedChanged(object sender, EventArgs e)
        {
            this.Txt_MN4.Enabled = this.Ckb_MN4.Checked;
            this.UpdateMNBetsComboState();
        }
        /// <summary>
        /// 虚拟总开关
        /// </summary>
        private void UpdateMNBetsComboState()
        {
            // The combo is usable only when at least one of 虚拟1/虚拟3 and at least one of 虚拟2/虚拟4
            // are checked. For example, 1 and 4 enable it, while 1 and 3 alone do not.
            this.Cbb_MNBets.Enabled = (this.Ckb_MN1.Checked || this.Ckb_MN3.Checked) && (this.Ckb_MN2.Checked || this.Ckb_MN4.Checked);
        }
        /// <summary>
        /// 提示音
        /// </summary>
        private void Ckb_PlaySound_CheckedChanged(object sender, EventArgs e)
        {
            // This and the next few handlers only copy their checkbox into a global AppState flag
            // that is read elsewhere.
            AppState.IsPlaySound = this.Ckb_PlaySound.Checked;
        }
        /// <summary>
        /// 保存投注日志
        /// </summary>
        private void Ckb_SaveLog_CheckedChanged(object sender, EventArgs e)
        {
            AppState.IsSaveLog = this.Ckb_SaveLog.Checked;
        }

        /// <summary>
        /// 智能编辑
        /// </summary>
        private void Ckb_BQKJ_CheckedChanged(object sender, EventArgs e)
        {
            AppState.IsBQKJ = this.Ckb_BQKJ.Checked;
        }
        /// <summary>
        /// 多窗口投注
        /// </summary>
        private void Ckb_MultiDevice_CheckedChanged(object sender, EventArgs e)
        {
            AppState.IsMultiDevice = this.Ckb_MultiDevice.Checked;
        }
        /// <summary>
        /// 共享方案
        /// </summary>
        private void Rdb_ShareBets_CheckedChanged(object sender, EventArgs e)
        {
            // Ckb_ShareBetsManage can only be used while the sharing option is selected.
            this.Ckb_ShareBetsManage.Enabled = this.Rdb_ShareBets.Checked;
        }
        /// <summary>
        /// 追投盈利回头
        /// </summary>
        private void Ckb_ZTYLHT_CheckedChanged(object sender, EventArgs e)
        {
            // The chained assignment shows the profit turn-back labels, the 追才回头 checkbox and
            // expectTextBox together. Calling the 追才回头 handler with nulls then hides its labels
            // too when this box is cleared; this works because that handler ignores its arguments.
            Lbl_ZTYLHTValue.Visible = this.Lbl_ZTYLHTKey.Visible = Lbl_ZTYLHTGainValue.Visible = this.Lbl_ZTYLHTGainKey.Visible = this.Ckb_ZTCJHT.Visible = this.expectTextBox.Visible = Ckb_ZTYLHT.Checked;
            Ckb_ZTCJHT_CheckedChanged(null, null);
        }
        /// <summary>
        /// 追才回头
        /// </summary>
        private void Ckb_ZTCJHT_CheckedChanged(object sender, EventArgs e)
        {
            // Its labels need both boxes checked, because 追才回头 is only shown inside 追投盈利回头.
            this.Lbl_ZTCJHTValue.Visible = this.Lbl_ZTCJHTKey.Visible = Ckb_ZTYLHT.Checked && Ckb_ZTCJHT.Checked;
        }
        /// <summary>
        /// 追投次数
        /// </summary>
        private void Ckb_ZTTimes_CheckedChanged(object sender, EventArgs e)
        {
            // The checkbox, the number and the combo all go through the same GetZTTimesInfo call
            // on any change.
            this.GetZTTimesInfo();
        }
        /// <summary>
        /// 追投次数
        /// </summary>
        private void Nm_ZTTimes_ValueChanged(object sender, EventArgs e)
        {
            this.GetZTTimesInfo();
        }
        /// <summary>
        /// 追投次数
        /// </summary>
        private void Cbb_ZTTimes_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.GetZTTimesInfo();
        }
        /// <summary>
        /// 方案中奖回头
        /// </summary>
        private void Ckb_FNZJHT_CheckedChanged(object sender, EventArgs e)
        {
            // This and the following turn-back handlers only show or hide their own key and value
            // labels.
            this.Lbl_FNZJHTValue.Visible = this.Lbl_FNZJHTKey.Visible = this.Ckb_FNZJHT.Checked;
        }
        /// <summary>
        /// 高倍取款撤卡
        /// </summary>
        private void Ckb_GBQKCK_CheckedChanged(object sender, EventArgs e)
        {
            this.Lbl_GBQKCKValue.Visible = this.Lbl_GBQKCKKey.Visible = Lbl_GBQKCKGainValue.Visible = this.Lbl_GBQKCKGainKey.Visible = this.Ckb_GBQKCK.Checked;
        }
        /// <summary>
        /// 大方案盈利回头
        /// </summary>
        private void Ckb_DFNYLHT_CheckedChanged(object sender, EventArgs e)
        {
            this.Lbl_DFNYLHTValue.Visible = this.Lbl_DFNYLHTKey.Visible = this.Ckb_DFNYLHT.Checked;
        }
        /// <summary>
        /// 当期盈利回头
        /// </summary>
        private void Ckb_DQYLHT_CheckedChanged(object sender, EventArgs e)
        {
            this.Lbl_DQYLHTValue.Visible = this.Lbl_DQYLHTKey.Visible = this.Ckb_DQYLHT.Checked;
        }
        /// <summary>
        /// 不倒回头
        /// </summary>
        private void Ckb_BDHT_CheckedChanged(object sender, EventArgs e)
        {
            this.Lbl_BDHTValue.Visible = this.Lbl_BDHTKey.Visible = this.Ckb_BDHT.Checked;
        }
        #endregion
        /// <summary>
        /// 加载玩法配置
        /// </summary>
        private void LoadPlayConfig()
        {
            // PlayDic is cleared first so a reload keeps no stale play types; when there is
            // no XmlPlayNode it stays empty.
            AppState.PlayDic.Clear();
            XmlNode xmlNode = AppState.ConfigurationState.Lottery.XmlPlayNode;
            if (xmlNode == null)
            {
                return;
            }
            foreach (XmlNode node in xmlNode)
            {
                string playType = BetCalculator.GetAttributeText(node, "Name", "");
                // A play type is skipped only when it is an any-position play and
                // PrizeService.IsSkipRX is set.
                if (!BetCalculator.IsAnyPositionPlay(playType) || !AppState.PrizeService.IsSkipRX)
                {
                    List<ConfigurationStatus.PlayBase> playBaseList = new List<ConfigurationStatus.PlayBase>();
                    // Each child node becomes one PlayBase built from its Name, its Code count and
                    // its comma-separated Index list.
                    foreach (XmlNode childNode in node.ChildNodes)
                    {
                        ConfigurationStatus.PlayBase play = new ConfigurationStatus.PlayBase();
                        play.PlayType = playType;
                        play.PlayName = BetCalculator.GetAttributeText(childNode, "Name", "");
                        play.CodeCount = BetCalculator.GetAttributeInt(childNode, "Code", 0);
                        play.IndexList = BetCalculator.SplitToIntList(BetCalculator.GetAttributeText(childNode, "Index", ""), ",");
                        playBaseList.Add(play);
                    }
                    // A later node with the same Name replaces the earlier list.
                    AppState.PlayDic[playType] = playBaseList;
                }
            }
            //PK十的和值另外定义2
            if (AppState.ConfigurationState.Lottery.Group != 0 && AppState.ConfigurationState.Lottery.Group != ConfigurationStatus.LotteryGroup.GP11X5)
            {
                // Only the GPPK10 group reaches this block, where dictionary_7 is cleared and
                // given 和值2 and 和值3 from range strings; other groups leave dictionary_7 unchanged.
                if (AppState.ConfigurationState.Lottery.Group == ConfigurationStatus.LotteryGroup.GPPK10)
                {
                    AppState.dictionary_7.Clear();
                    AppState.dictionary_7["和值2"] = BetCalculator.SplitToStringList("3-19");
                    AppState.dictionary_7["和值3"] = BetCalculator.SplitToStringList("6-27");
                }
            }
        }
        /// <summary>
        /// 获取方案UI上的方案编辑数据
        /// </summary>
        private bool ReadSchemeControls(ref ConfigurationStatus.Scheme scheme)
        {
            // Picks the editor control matching FNCHType and stores its value in fnbase_0. A null
            // value leaves fnbase_0 as it was, and a type with no branch leaves the scheme
            // untouched and returns true.
            string message = "";
            if (scheme.FNCHType == ConfigurationStatus.SchemeCHType.DMLH)
            {
                ConfigurationStatus.FNBase rValue = this.FN_DMLH.GetControlValue(ref message);
                if (rValue != null)
                {
                    scheme.fnbase_0 = rValue;
                }
            }
            else if (scheme.FNCHType == ConfigurationStatus.SchemeCHType.GJDMLH)
            {
                ConfigurationStatus.FNBase rValue = this.FN_GJDMLH.GetControlValue(ref message);
                if (rValue != null)
                {
                    scheme.fnbase_0 = rValue;
                }
            }
            else if (scheme.FNCHType == ConfigurationStatus.SchemeCHType.GJKMTM)
            {
                ConfigurationStatus.FNBase rValue = this.FN_GJKMTM.GetControlValue(ref message);
                if (rValue != null)
                {
                    scheme.fnbase_0 = rValue;
                }
            }
            else if (scheme.FNCHType == ConfigurationStatus.SchemeCHType.LRWCH)
            {
                ConfigurationStatus.FNBase rValue = this.FN_LRWCH.GetControlValue(ref message);
                if (rValue != null)
                {
                    scheme.fnbase_0 = rValue;
                }
            }
            else if (scheme.FNCHType == ConfigurationStatus.SchemeCHType.WJJH)
            {
                ConfigurationStatus.FNBase rValue = this.FN_WJJH.GetControlValue(ref message);
                if (rValue != null)
                {
                    scheme.fnbase_0 = rValue;
                }
            }
            else if (scheme.FNCHType == ConfigurationStatus.SchemeCHType.SJCH)
            {
                ConfigurationStatus.FNBase rValue = this.FN_SJCH.GetControlValue(ref message);
                if (rValue != null)
                {
                    scheme.fnbase_0 = rValue;
                }
            }
            else if (scheme.FNCHType == ConfigurationStatus.SchemeCHType.YLCH)
            {
                ConfigurationStatus.FNBase rValue = this.FN_YLCH.GetControlValue(ref message);
                if (rValue != null)
                {
                    scheme.fnbase_0 = rValue;
                }
            }
            else if (scheme.FNCHType == ConfigurationStatus.SchemeCHType.KMTM)
            {
                ConfigurationStatus.FNBase rValue = this.FN_KMTM.GetControlValue(ref message);
                if (rValue != null)
                {
                    scheme.fnbase_0 = rValue;
                }
            }
            else if (scheme.FNCHType == ConfigurationStatus.SchemeCHType.GDQM)
            {
                ConfigurationStatus.FNBase rValue = this.FN_GDQM.GetControlValue(ref message);
                if (rValue != null)
                {
                    scheme.fnbase_0 = rValue;
                }
            }
            else if (scheme.FNCHType == ConfigurationStatus.SchemeCHType.LHKMTM)
            {
                ConfigurationStatus.FNBase rValue = this.FN_LHKMTM.GetControlValue(ref message);
                if (rValue != null)
                {
                    scheme.fnbase_0 = rValue;
                }
            }
            else if (scheme.FNCHType == ConfigurationStatus.SchemeCHType.CJKMTM)
            {
                ConfigurationStatus.FNBase rValue = this.FN_CJKMTM.GetControlValue(ref message);
                if (rValue != null)
                {
                    scheme.fnbase_0 = rValue;
                }
            }
            else if (scheme.FNCHType == ConfigurationStatus.SchemeCHType.ZHFNCH)
            {
                ConfigurationStatus.FNBase rValue = this.FN_ZHFNCH.GetControlValue(ref message);
                if (rValue != null)
                {
                    scheme.fnbase_0 = rValue;
                }
            }
            else if (scheme.FNCHType == ConfigurationStatus.SchemeCHType.ZHFNLT)
            {
                ConfigurationStatus.FNBase rValue = this.FN_ZHFNLT.GetControlValue(ref message);
                if (rValue != null)
                {
                    scheme.fnbase_0 = rValue;
                }
            }
            else if (scheme.FNCHType == ConfigurationStatus.SchemeCHType.ZJCH)
            {
                ConfigurationStatus.FNBase rValue = this.FN_ZJCH.GetControlValue(ref message);
                if (rValue != null)
                {
                    scheme.fnbase_0 = rValue;
                }
            }
            // Any message from the editor is shown and makes the read fail, even when a value was
            // already stored in fnbase_0.
            if (message != "")
            {
                BetCalculator.ShowMessageBox(message, true, MessageBoxIcon.Asterisk, "");
                return false;
            }
            return true;
        }
        /// <summary>
        /// 设置UI上相对应的倍投计划
        /// </summary>
        private void SetSchemeBTPlan(ConfigurationStatus.Scheme scheme, string btPlan)
        {
            // Sends btPlan to the editor for the scheme's FNCHType. Each branch returns at once
            // because the types are exclusive, and a type with no branch does nothing.
            if (scheme.FNCHType == ConfigurationStatus.SchemeCHType.DMLH)
            {
                this.FN_DMLH.SetBTPlanValue(btPlan);
                return;
            }
            if (scheme.FNCHType == ConfigurationStatus.SchemeCHType.GJDMLH)
            {
                this.FN_GJDMLH.SetBTPlanValue(btPlan);
                return;
            }
            if (scheme.FNCHType == ConfigurationStatus.SchemeCHType.GJKMTM)
            {
                this.FN_GJKMTM.SetBTPlanValue(btPlan);
                return;
            }
            if (scheme.FNCHType == ConfigurationStatus.SchemeCHType.LRWCH)
            {
                this.FN_LRWCH.SetBTPlanValue(btPlan);
                return;
            }
            if (scheme.FNCHType == ConfigurationStatus.SchemeCHType.WJJH)
            {
                this.FN_WJJH.SetBTPlanValue(btPlan);
                return;
            }
            if (scheme.FNCHType == ConfigurationStatus.SchemeCHType.SJCH)
            {
                this.FN_SJCH.SetBTPlanValue(btPlan);
                return;
            }
            if (scheme.FNCHType == ConfigurationStatus.SchemeCHType.YLCH)
            {
                this.FN_YLCH.SetBTPlanValue(btPlan);
                return;
            }
            if (scheme.FNCHType == ConfigurationStatus.SchemeCHType.ZJCH)
            {
                this.FN_ZJCH.SetBTPlanValue(btPlan);
                return;
            }
            if (scheme.FNCHType == ConfigurationStatus.SchemeCHType.KMTM)
            {
                this.FN_KMTM.SetBTPlanValue(btPlan);
                return;
            }
            if (scheme.FNCHType == ConfigurationStatus.SchemeCHType.GDQM)
            {
                this.FN_GDQM.SetBTPlanValue(btPlan);
                return;
            }
            if (scheme.FNCHType == ConfigurationStatus.SchemeCHType.LHKMTM)
            {
                this.FN_LHKMTM.SetBTPlanValue(btPlan);
                return;
            }
            if (scheme.FNCHType == ConfigurationStatus.SchemeCHType.CJKMTM)
            {
                this.FN_CJKMTM.SetBTPlanValue(btPlan);
                return;
            }
            if (scheme.FNCHType == ConfigurationStatus.SchemeCHType.ZHFNCH)
            {
                this.FN_ZHFNCH.SetBTPlanValue(btPlan);
                return;
            }
            if (scheme.FNCHType == ConfigurationStatus.SchemeCHType.ZHFNLT)
            {
                this.FN_ZHFNLT.SetBTPlanValue(btPlan);
                return;
            }
        }
        /// <summary>
        /// 设置UI内容
        /// </summary>
        /// <param name="scheme"></param>
        private void WriteSchemeControls(ConfigurationStatus.Scheme scheme)
        {
            // Loads fnbase_0 into the editor of the scheme's FNCHType, the reverse of
            // ReadSchemeControls; an unmatched type leaves every editor as it is.
            if (scheme.FNCHType == ConfigurationStatus.SchemeCHType.DMLH)
            {
                this.FN_DMLH.SetControlValue(scheme.fnbase_0);
                return;
            }
            if (scheme.FNCHType == ConfigurationStatus.SchemeCHType.GJDMLH)
            {
                this.FN_GJDMLH.SetControlValue(scheme.fnbase_0);
                return;
            }
            if (scheme.FNCHType == ConfigurationStatus.SchemeCHType.GJKMTM)
            {
                this.FN_GJKMTM.SetControlValue(scheme.fnbase_0);
                return;
            }
            if (scheme.FNCHType == ConfigurationStatus.SchemeCHType.LRWCH)
            {
                this.FN_LRWCH.SetControlValue(scheme.fnbase_0);
                return;
            }
            if (scheme.FNCHType == ConfigurationStatus.SchemeCHType.WJJH)
            {
                this.FN_WJJH.SetControlValue(scheme.fnbase_0);
                return;
            }
            if (scheme.FNCHType == ConfigurationStatus.SchemeCHType.SJCH)
            {
                this.FN_SJCH.SetControlValue(scheme.fnbase_0);
                return;
            }
            if (scheme.FNCHType == ConfigurationStatus.SchemeCHType.YLCH)
            {
                this.FN_YLCH.SetControlValue(scheme.fnbase_0);
                return;
            }
            if (scheme.FNCHType == ConfigurationStatus.SchemeCHType.ZJCH)
            {
                this.FN_ZJCH.SetControlValue(scheme.fnbase_0);
                return;
            }
            if (scheme.FNCHType == ConfigurationStatus.SchemeCHType.KMTM)
            {
                this.FN_KMTM.SetControlValue(scheme.fnbase_0);
                return;
            }
            if (scheme.FNCHType == ConfigurationStatus.SchemeCHType.GDQM)
            {
                this.FN_GDQM.SetControlValue(scheme.fnbase_0);
                return;
            }
            if (scheme.FNCHType == ConfigurationStatus.SchemeCHType.LHKMTM)
            {
                this.FN_LHKMTM.SetControlValue(scheme.fnbase_0);
                return;
            }
            if (scheme.FNCHType == ConfigurationStatus.SchemeCHType.CJKMTM)
            {
                this.FN_CJKMTM.SetControlValue(scheme.fnbase_0);
                return;
            }
            if (scheme.FNCHType == ConfigurationStatus.SchemeCHType.ZHFNCH)
            {
                this.FN_ZHFNCH.SetControlValue(scheme.fnbase_0);
                return;
            }
            if (scheme.FNCHType == ConfigurationStatus.SchemeCHType.ZHFNLT)
            {
                this.FN_ZHFNLT.SetControlValue(scheme.fnbase_0);
                return;
            }
        }
        /// <summary>
        /// Egv_SchemeList控件初始化
        /// </summary>
        private void InitSchemeGrid()
        {
            // The lists hold one entry per column in the order marked by their inline notes, and
            // they are passed together to BuildColumns.
            List<int> items = new List<int>
            {
                0,  //选
                1,  //方案
                1,  //玩法
                1   //投注位置
            };
            List<string> items2 = new List<string>
            {
                "方案",
                "类别",
                "玩法"
            };
            List<int> items3 = new List<int>
            {
                21, //选
                60, //方案
                120,//玩法
                120 //投注位置
            };
            List<bool> items4 = new List<bool>
            {
                false,  //选
                true,   //方案
                true,   //玩法
                true,   //投注位置
            };
            List<bool> items5 = new List<bool>
            {
                true,   //选
                true,   //方案
                true,   //玩法
                true,   //投注位置
            };
            this.Egv_SchemeList.BuildColumns(items, items2, items3, items4, items5, null);
            this.Egv_SchemeList.MultiSelect = false;
            // In virtual mode the grid stores no cell values. It asks CellValueNeeded for each
            // visible cell and hands edits to CellValuePushed, both of which are hooked below.
            this.Egv_SchemeList.VirtualMode = true;
            BetCalculator.ApplyGridStyle(this.Egv_SchemeList, 9);
            // Column 1 takes whatever width the other columns leave.
            this.Egv_SchemeList.Columns[1].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            this.Egv_SchemeList.CellValueNeeded += new DataGridViewCellValueEventHandler(this.Egv_SchemeList_CellValueNeeded);
            this.Egv_SchemeList.CellValuePushed += new DataGridViewCellValueEventHandler(this.Egv_SchemeList_CellValuePushed);
            //排序取消
            for (int i = 0; i < this.Egv_SchemeList.ColumnCount; i++)
            {
                // Sorting is turned off because rows map by index to AppState.TJFNList, and a
                // header click cannot reorder that list.
                this.Egv_SchemeList.Columns[i].SortMode = DataGridViewColumnSortMode.NotSortable;
            }
        }
        /// <summary>
        /// Egv_SchemeList控件数据绑定
        /// </summary>
        private void Egv_SchemeList_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            // Any exception while reading leaves e.Value unset, so the cell shows blank instead of
            // the error reaching the grid.
            try
            {
                // Row e.RowIndex reads the scheme whose name sits at the same index of TJFNList in
                // AccountData.SchemeDic, so the grid's RowCount has to match that list.
                if (this.Egv_SchemeList.RowCount != 0 && AppState.TJFNList.Count != 0)
                {
                    string s = AppState.TJFNList[e.RowIndex];
                    ConfigurationStatus.Scheme scheme = AppState.AccountData.SchemeDic[s];
                    DataGridViewCell cell = this.Egv_SchemeList.Rows[e.RowIndex].Cells[e.ColumnIndex];
                    // Column 0 gives the Selected flag, column 1 ViewName, column 2 String_0 and
                    // column 3 ViewPlay.
                    if (e.ColumnIndex == 0)
                    {
                        e.Value = scheme.Selected;
                    }
                    else if (e.ColumnIndex == 1)
                    {
                        e.Value = scheme.ViewName;
                    }
                    else if (e.ColumnIndex == 2)
                    {
                        e.Value = scheme.String_0;
                    }
                    else if (e.ColumnIndex == 3)
                    {
                        e.Value = scheme.ViewPlay;
                    }
                    // Every filled cell gets the same tooltip.
                    cell.ToolTipText = "双击可编辑修改方案";
                }
            }
            catch
            {
            }
        }
    }
}
