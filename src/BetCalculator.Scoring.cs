/*
 * Scores one draw against a player's picks and returns how many bets hit. pCodeList holds the
 * drawn codes and prize.pNumberList holds the picks. The lottery group in AppState.Configuration
 * and keywords inside playName choose the rule. Each entry of indexList is a group of draw
 * positions, scored in turn, and the hits from all groups add up in one shared PrizeContext. Some
 * branches also rewrite the ref pMode multiplier, set mixPrizeKeyWord or tally combination types
 * in matchDic. Draw codes outside the group's valid range set ext to "撤" and stop the scoring.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using Utility;

internal partial class BetCalculator
  {
    public static int VerificationCode(string playName, List<List<int>> indexList, List<string> pCodeList, List<string> pNumberList, ref string pMode, out string mixPrizeKeyWord, out string ext, out Dictionary<string, int> matchDic)
    {
      // One PrizeContext serves every index group, so prize.num keeps counting across iterations.
      // Branches that assign prize.num instead of incrementing it replace the count from earlier
      // groups.
      BetCalculator.PrizeContext prize = new BetCalculator.PrizeContext();
      prize.pNumberList = pNumberList;
      prize.num = 0;
      // flag is also shared across groups and is never reset at the top of an iteration. Its value
      // is only an intermediate match result and does not affect the return value.
      bool flag = false;
      ext = string.Empty;
      mixPrizeKeyWord = string.Empty;
      matchDic = new Dictionary<string, int>();
      // Each indexList1 is a set of draw positions for one bet shape. The 1-based use at the "任"
      // sum branch shows the positions start at 1.
      foreach (List<int> indexList1 in indexList)
      {
        if (AppState.Configuration.Lottery.Group == IntelligentPlanning.ConfigurationStatus.LotteryGroup.GPSSC)
        {
          BetCalculator.BetContext bet = new BetCalculator.BetContext();
          bet.Prize = prize;
          // list1 holds the draw codes for this group's positions. Every branch below compares the
          // picks against it or against the full pCodeList.
          List<string> list1 = SelectCodesByIndex(pCodeList, indexList1, playName);
          bool flag2 = false;
          // The check covers the whole draw, not just the selected positions. If it fails, it
          // fails on the first iteration, so a cancelled draw returns 0.
          foreach (string str in pCodeList)
          {
            int result;
            if (!int.TryParse(str, out result))
            {
              flag2 = true;
              break;
            }
            if (result < 0 || result > 9)
            {
              flag2 = true;
              break;
            }
          }
          if (flag2)
          {
            ext = "撤";
            // break leaves the outer loop entirely, so no further index group is scored once ext
            // marks the draw as cancelled.
            break;
          }
          bet.text = JoinCodes(list1);
          // Guard on the draw shape. When a play name matches one of the group, plain-group or
          // 好事成双 predicates, bet.text must have the corresponding character pattern or the group
          // scores nothing. A 混合组选 play bypasses the all-distinct requirement of the plain-group
          // test.
          if ((!IsGroupThreePlay(playName) || HasExactlyTwoDistinctChars(bet.text)) && (!IsGroupSixPlay(playName) || HasAllDistinctChars(bet.text)) && ((!IsGroupPlainPlay(playName) || HasAllDistinctChars(bet.text)) || playName.Contains("混合组选")) && (!playName.Contains("好事成双") || !HasAllDistinctChars(bet.text)))
          {
            if (IsMultiplePlay(playName))
            {
              if (IsPositionFixedPlay(playName))
              {
                // Each position scores on its own. Example: picks ["13","*","5"] against draw
                // codes ["3","4","5"] give two hits, at positions 0 and 2, because "*" skips a
                // position.
                for (int index = 0; index < list1.Count; ++index)
                {
                  string str1 = list1[index];
                  string str2 = bet.Prize.pNumberList[index];
                  if (!(str2 == "*") && str2.Contains(str1))
                  {
                    flag = true;
                    ++bet.Prize.num;
                  }
                }
              }
              else if (IsRenXuanMultiplePlay(playName))
              {
                flag = true;
                for (int index = 0; index < list1.Count; ++index)
                {
                  string str1 = list1[index];
                  // indexList1[index] - 1 turns the 1-based position paired with list1[index] into
                  // an index into the picks. A single miss voids the whole group.
                  if (!bet.Prize.pNumberList[indexList1[index] - 1].Contains(str1))
                  {
                    flag = false;
                    break;
                  }
                }
                if (flag)
                  ++bet.Prize.num;
              }
              else
              {
                // Every position must contain its drawn code, and a "*" pick counts as a pass. The
                // group adds at most one hit.
                flag = true;
                for (int index = 0; index < list1.Count; ++index)
                {
                  string str1 = list1[index];
                  string str2 = bet.Prize.pNumberList[index];
                  if (!(str2 == "*") && !str2.Contains(str1))
                  {
                    flag = false;
                    break;
                  }
                }
                if (flag)
                  ++bet.Prize.num;
              }
            }
            else if (IsDragonTigerPlay(playName))
            {
              BetCalculator.MixPrizeHelper mixHelper = new BetCalculator.MixPrizeHelper();
              string str1 = list1[0];
              string str2 = list1[1];
              // The first two selected draw codes give the keyword text3. A "和" result on a play
              // whose name contains "新" cancels the draw instead of scoring.
              mixHelper.text3 = GetDragonTiger(str1, str2);
              if (mixHelper.text3 == "和" && playName.Contains("新"))
                ext = "撤";
              else if (flag = bet.Prize.pNumberList.Exists(new System.Predicate<string>(mixHelper.MatchesKeyWord)))
              {
                // A tie win multiplies pMode by the account's TieMultiplier. An empty pMode is
                // left untouched here.
                if (pMode != "" && mixHelper.text3 == "和")
                  pMode = (Convert.ToDouble(pMode) * AppState.AccountData.Configuration.TieMultiplier).ToString();
                mixPrizeKeyWord = mixHelper.text3;
                ++bet.Prize.num;
              }
            }
            else if (IsGroupFixedTotalPlay(playName))
            {
              // Every selected draw code must appear as a whole element of the picks. Order does
              // not matter.
              flag = true;
              for (int index = 0; index < list1.Count; ++index)
              {
                string str = list1[index];
                if (!bet.Prize.pNumberList.Contains(str))
                {
                  flag = false;
                  break;
                }
              }
              if (flag)
                ++bet.Prize.num;
            }
            else
            {
              if (IsMixedGroupPlay(playName))
              {
                // bet.text and each pick are compared after SortedDigitKey, so "213" and "123" can
                // match. A pick containing '|' is compared by its part before the first '|', and
                // that part is not passed through SortedDigitKey.
                bet.text = SortedDigitKey(bet.text);
                foreach (string text in bet.Prize.pNumberList)
                {
                  string str = SortedDigitKey(text);
                  if (text.Contains("|"))
                    str = text.Split(new char[1]{ '|' })[0];
                  if (str.Equals(bet.text))
                  {
                    // Each matching pick adds a hit and doubles pMode. Two matches therefore
                    // multiply it by four.
                    ++bet.Prize.num;
                    pMode = (Convert.ToDouble(pMode) * 2.0).ToString();
                    if (HasExactlyTwoDistinctChars(bet.text))
                    {
                      // matchDic counts Z3 and Z6 hits under the CombinaType names, starting at 1
                      // on the first hit.
                      if (matchDic.Any(t => t.Key == IntelligentPlanning.ConfigurationStatus.CombinaType.Z3.ToString()))
                        ++matchDic[IntelligentPlanning.ConfigurationStatus.CombinaType.Z3.ToString()];
                      else
                        matchDic[IntelligentPlanning.ConfigurationStatus.CombinaType.Z3.ToString()] = 1;
                    }
                    else if (HasAllDistinctChars(bet.text))
                    {
                      if (matchDic.Any(t => t.Key == IntelligentPlanning.ConfigurationStatus.CombinaType.Z6.ToString()))
                        ++matchDic[IntelligentPlanning.ConfigurationStatus.CombinaType.Z6.ToString()];
                      else
                        matchDic[IntelligentPlanning.ConfigurationStatus.CombinaType.Z6.ToString()] = 1;
                    }
                    else if (HasSingleDistinctChar(bet.text))
                      --bet.Prize.num;
                  }
                }
                // continue moves on to the next index group. Nothing after this branch in the loop
                // body would run for this play anyway.
                continue;
              }
              if (IsGroupSingleEntryPlay(playName))
              {
                bet.text = SortedDigitKey(bet.text);
                // An exact match through bet.MatchesText is tried first. The loop below is the
                // fallback and compares each pick after SortedDigitKey.
                if (!(flag = bet.Prize.pNumberList.Exists(new System.Predicate<string>(bet.MatchesText))))
                {
                  foreach (string str2 in bet.Prize.pNumberList)
                  {
                    if (SortedDigitKey(str2).Equals(bet.text))
                    {
                      flag = true;
                      break;
                    }
                  }
                }
                if (flag)
                {
                  // The doubling applies only to a mixed-group play that is not an any-position
                  // play and whose text has exactly two distinct characters.
                  if (!IsAnyPositionPlay(playName) && IsMixedGroupPlay(playName) && HasExactlyTwoDistinctChars(bet.text))
                    pMode = (Convert.ToDouble(pMode) * 2.0).ToString();
                  ++bet.Prize.num;
                }
              }
              else
              {
                if (IsUnorderedPlay(playName))
                {
                  int count = GetCodeCountFromPlay(playName);
                  // Each combination of count picks returned by GetCodeCombinations counts as a hit
                  // when every one of its characters occurs somewhere in bet.text. The check is
                  // per character, not per whole pick.
                  List<string> selected_list = GetCodeCombinations(bet.Prize.pNumberList, count, "");
                  foreach (string str in selected_list)
                  {
                    bool flag3 = true;
                    foreach (char ch in str)
                    {
                      if (!bet.text.Contains(ch.ToString()))
                      {
                        flag3 = false;
                        break;
                      }
                    }
                    if (flag3)
                      ++bet.Prize.num;
                  }
                  continue;
                }
                if (playName.Contains("组选包胆"))
                {
                  if (playName.Contains("二"))
                  {
                    // The two-digit form needs two different drawn digits. Then any pick found as
                    // a substring of bet.text gives one hit for the group.
                    if (bet.text[0] != bet.text[1])
                    {
                      bool flag3 = false;
                      foreach (string str in bet.Prize.pNumberList)
                      {
                        if (bet.text.Contains(str))
                        {
                          flag3 = true;
                          break;
                        }
                      }
                      if (flag3)
                        ++bet.Prize.num;
                    }
                  }
                  else if (playName.Contains("三"))
                  {
                    List<string> list2 = bet.text.Select(t => t.ToString()).ToList();
                    // num counts the drawn digits that pass PrizeContext.IsInNumbers. The delegate
                    // is built once, stored in CountFilter and reused by later groups.
                    int num = list2.Count(bet.Prize.CountFilter ?? (bet.Prize.CountFilter = new System.Func<string, bool>(bet.Prize.IsInNumbers)));
                    if (num == 2)
                    {
                      mixPrizeKeyWord = IntelligentPlanning.ConfigurationStatus.CombinaType.Z3.ToString();
                      pMode = (Convert.ToDouble(pMode) * 2.0).ToString();
                      // The branches below assign prize.num = 1 instead of incrementing it, which
                      // replaces any hits from earlier groups.
                      bet.Prize.num = 1;
                    }
                    else if (num == 1)
                    {
                      // Scans the drawn digits for a repeat. Example: "3","3","5" gives 3 new,
                      // then 3 repeated, which sets the Z3 keyword and doubles pMode, then 5 new.
                      // The group ends with prize.num = 1.
                      Dictionary<string, int> dictionary1 = new Dictionary<string, int>();
                      foreach (string item_0 in list2)
                      {
                        int value;
                        if (dictionary1.TryGetValue(item_0, out value))
                        {
                          dictionary1[item_0] = value + 1;
                          mixPrizeKeyWord = IntelligentPlanning.ConfigurationStatus.CombinaType.Z3.ToString();
                          pMode = (Convert.ToDouble(pMode) * 2.0).ToString();
                          bet.Prize.num = 1;
                        }
                        else
                        {
                          dictionary1[item_0] = 0;
                          bet.Prize.num = 1;
                        }
                      }
                    }
                  }
                }
                else if (playName.Contains("任") && playName.Contains("和值"))
                {
                  int num = 0;
                  Dictionary<string, int> dictionary1 = new Dictionary<string, int>();
                  // Sums the draw codes at this group's 1-based positions and counts repeats.
                  // Example: positions [1,3] with draw codes "4", "0" and "7" give 11, which hits
                  // if "11" is among the picks. int.Parse cannot fail because the range check
                  // already passed.
                  foreach (int index in indexList1)
                  {
                    string text = pCodeList[index - 1];
                    int result;
                    if (dictionary1.TryGetValue(text, out result))
                      ++dictionary1[text];
                    else
                      dictionary1[text] = 1;
                    num += int.Parse(text);
                  }
                  bool flag3 = true;
                  // For 任二组选, a repeated digit among the chosen positions disqualifies the sum.
                  if (playName.Contains("任二组选") && dictionary1.Any(t => t.Value > 1))
                    flag3 = false;
                  if (bet.Prize.pNumberList.Contains(num.ToString()) & flag3)
                    ++bet.Prize.num;
                }
                else if (playName.Contains("一帆风顺"))
                {
                  BetCalculator.DistinctCodeRunner runner = new BetCalculator.DistinctCodeRunner();
                  runner.Bet = bet;
                  // The distinct draw codes are kept as a lazy sequence on the runner.
                  // runner.CountNumber then runs once per pick and reaches the shared prize
                  // through runner.Bet.
                  runner.distinctCodeList = pCodeList.Distinct();
                  runner.Bet.Prize.pNumberList.ForEach(new System.Action<string>(runner.CountNumber));
                }
                else
                {
                  if (playName.Contains("好事成双"))
                  {
                    BetCalculator.DoubleMatchCounter counter = new BetCalculator.DoubleMatchCounter();
                    counter.dictionary = new Dictionary<string, int>();
                    // counter.CountCode fills counter.dictionary from the draw codes. A key with a
                    // value above 1 that is also a pick adds one hit per such key.
                    pCodeList.ForEach(new System.Action<string>(counter.CountCode));
                    foreach (KeyValuePair<string, int> current in counter.dictionary)
                    {
                      if (current.Value > 1 && bet.Prize.pNumberList.Contains(current.Key))
                        ++bet.Prize.num;
                    }
                    continue;
                  }
                  else if (playName.Contains("二大小单双"))
                  {
                    BetCalculator.BigSmallOddEvenChecker checker = new BetCalculator.BigSmallOddEvenChecker();
                    checker.Bet = bet;
                    checker.codeDic = new Dictionary<int, string>();
                    // The keys of codeDic are the 0-based indices into list1 to classify: 0 and 1
                    // for 前二, 3 and 4 for 后二. With neither name part, codeDic stays empty and
                    // nothing is checked. 后二 needs list1 to hold at least five codes.
                    if (playName.Contains("前二"))
                    {
                      checker.codeDic.Add(0, "");
                      checker.codeDic.Add(1, "");
                    }
                    else if (playName.Contains("后二"))
                    {
                      checker.codeDic.Add(3, "");
                      checker.codeDic.Add(4, "");
                    }
                    // The keys are copied into a separate list first, because writing
                    // codeDic[index] while enumerating codeDic itself would invalidate that
                    // enumeration.
                    List<int> indexList2 = JsonConvert.DeserializeObject<List<int>>(JsonConvert.SerializeObject(checker.codeDic.Select(t => t.Key)));
                    foreach (int index in indexList2)
                    {
                      int num = int.Parse(list1[index]);
                      // Each digit gets a size mark, then a parity mark. Example: 7 becomes "大单"
                      // and 2 becomes "小双". checker.CheckNumber then tests every pick against
                      // these labels.
                      if (num > 4)
                        checker.codeDic[index] += "大";
                      else
                        checker.codeDic[index] += "小";
                      if (num % 2 == 0)
                        checker.codeDic[index] += "双";
                      else
                        checker.codeDic[index] += "单";
                    }
                    checker.Bet.Prize.pNumberList.ForEach(new System.Action<string>(checker.CheckNumber));
                  }
                  else if (flag = bet.Prize.pNumberList.Contains(bet.text))
                    ++bet.Prize.num;
                }
              }
            }
          }
        }
        else if (AppState.Configuration.Lottery.Group == IntelligentPlanning.ConfigurationStatus.LotteryGroup.GP11X5)
        {
          List<int> list = indexList1;
          // 定位胆 always uses all five positions, whatever this group lists.
          if (playName.Contains("定位胆"))
            list = new List<int>() { 1, 2, 3, 4, 5 };
          List<string> list1 = SelectCodesByIndex(pCodeList, list, playName);
          bool flag2 = false;
          // Draw codes for this group must be integers 1 to 11, otherwise the draw is cancelled.
          foreach (string str in pCodeList)
          {
            int result;
            if (!int.TryParse(str, out result))
            {
              flag2 = true;
              break;
            }
            if (result < 1 || result > 11)
            {
              flag2 = true;
              break;
            }
          }
          if (flag2)
          {
            ext = "撤";
            break;
          }
          // num1 is the number of matches that plays scored against it require, as read from the
          // play name.
          int num1 = ParseRankFromText(playName);
          if (IsSingleEntryPlay(playName))
          {
            if (playName.Contains("任"))
            {
              // Each pick is a space-separated ticket. Its numbers are counted wherever they
              // appear in the selected draw codes. Example: num1 = 3 with "01 03 05 07" against a
              // draw containing 01, 05 and 07 gives 3, so one hit.
              for (int index = 0; index < prize.pNumberList.Count; ++index)
              {
                string pNumber = prize.pNumberList[index];
                List<string> list2 = SplitWithPadding(pNumber, " ", -1);
                int num2 = 0;
                for (int index2 = 0; index2 < list2.Count; ++index2)
                {
                  string str = list2[index2];
                  if (list1.Contains(str))
                    ++num2;
                }
                if (num2 >= num1)
                {
                  ++prize.num;
                }
              }
            }
            else
            {
              // Positional form: token index2 of the ticket must equal list1[index2], and the
              // ticket hits only when the number of equal positions is exactly num1. list1 must be
              // at least as long as the ticket.
              for (int index = 0; index < prize.pNumberList.Count; ++index)
              {
                string str1 = prize.pNumberList[index];
                List<string> list2 = SplitWithPadding(str1, " ", -1);
                int num2 = 0;
                for (int index2 = 0; index2 < list2.Count; ++index2)
                {
                  string str2 = list2[index2];
                  if (list1[index2] == str2)
                    ++num2;
                }
                if (num2 == num1)
                {
                  ++prize.num;
                }
              }
            }
          }
          else
          {
            // num2 is the number of picks that appear among the selected draw codes. The branches
            // below that do not recount use it.
            int num2 = 0;
            for (int index = 0; index < prize.pNumberList.Count; ++index)
            {
              string text = prize.pNumberList[index];
              if (list1.Contains(text))
                ++num2;
            }
            // num3 is the required match size read from the play name. It stays 0 when none of the
            // listed names occurs.
            if (playName.Contains("任") && playName.Contains("复式"))
            {
              int num3 = 0;
              if (playName.Contains("一中一"))
                num3 = 1;
              else if (playName.Contains("二中二"))
                num3 = 2;
              else if (playName.Contains("三中三"))
                num3 = 3;
              else if (playName.Contains("四中四"))
                num3 = 4;
              else if (playName.Contains("五中五"))
                num3 = 5;
              // list2 keeps the picks found anywhere in the full draw. prize.num is then assigned,
              // not added, from CommonUtility.Combination over that count, and it is 0 when fewer
              // than num3 picks were drawn.
              List<string> list2 = new List<string>();
              foreach (string str in prize.pNumberList)
              {
                if (pCodeList.Contains(str))
                  list2.Add(str);
              }
              if (list2.Count<string>() < num3)
                prize.num = 0;
              else
                prize.num = CommonUtility.Combination(list2.Count<string>(), num3);
            }
            else if (playName.Contains("任"))
            {
              if (num2 >= num1)
              {
                ++prize.num;
              }
            }
            else if (playName.Contains("定位胆") && playName.Contains("位"))
            {
              // Maps the named position to a 0-based draw index. Any other name, including 第一位,
              // uses index 0.
              int num3 = 0;
              if (playName.Contains("第二位"))
                num3 = 1;
              else if (playName.Contains("第三位"))
                num3 = 2;
              else if (playName.Contains("第四位"))
                num3 = 3;
              else if (playName.Contains("第五位"))
                num3 = 4;
              string str = pCodeList[num3];
              if (prize.pNumberList.Contains(str))
              {
                ++prize.num;
              }
            }
            else if (num2 > 0)
            {
              ++prize.num;
            }
          }
        }
        else
        {
          List<string> list;
          bool flag2;
          if (AppState.Configuration.Lottery.Group == IntelligentPlanning.ConfigurationStatus.LotteryGroup.UpDown)
          {
            list = SelectCodesByIndex(pCodeList, indexList1, playName);
            flag2 = false;
            foreach (string str in pCodeList)
            {
              // Any "平" in the draw cancels it. The whole list is scanned even after a match.
              if (str.Equals("平"))
                flag2 = true;
            }
            if (flag2)
            {
              ext = "撤";
              break;
            }
            List<string> list1 = pCodeList;
            System.Action<string> action;
            // prize.ApplyCode runs once per draw code. The delegate is cached on prize.CodeAction
            // so later groups reuse it.
            action = prize.CodeAction ?? (prize.CodeAction = new System.Action<string>(prize.ApplyCode));
            list1.ForEach(action);
          }
          else if (AppState.Configuration.Lottery.Group == IntelligentPlanning.ConfigurationStatus.LotteryGroup.GP3D)
          {
            BetCalculator.ThreeDiceSumChecker diceChecker = new BetCalculator.ThreeDiceSumChecker();
            List<string> list1 = SelectCodesByIndex(pCodeList, indexList1, playName);
            bool flag3 = false;
            // Dice values must be integers 1 to 6.
            foreach (string str in pCodeList)
            {
              int result;
              if (!int.TryParse(str, out result))
              {
                flag3 = true;
                break;
              }
              if (result < 1 || result > 6)
              {
                flag3 = true;
                break;
              }
            }
            if (flag3)
            {
              ext = "撤";
              break;
            }
            diceChecker.dic = new Dictionary<string, int>();
            List<string> list2 = new List<string>();
            diceChecker.sum = 0;
            // diceChecker.AddCode fills dic and sum from each die. The distinct-key count then
            // gives the colour prefix: two keys give "红", three give "黑", and one key gives no
            // prefix.
            pCodeList.ForEach(new System.Action<string>(diceChecker.AddCode));
            string str1 = string.Empty;
            if (diceChecker.dic.Count<KeyValuePair<string, int>>() == 2)
              str1 = "红";
            else if (diceChecker.dic.Count<KeyValuePair<string, int>>() == 3)
              str1 = "黑";
            // Example: with dic holding two keys and sum 9, list2 becomes "红小" and "红单". A sum of
            // 11 or more is "大", and an odd sum is "单".
            string str3 = diceChecker.sum >= 11 ? "大" : "小";
            string str4 = diceChecker.sum % 2 != 0 ? "单" : "双";
            list2.Add(str1 + str3);
            list2.Add(str1 + str4);
            if (playName.Contains("和值过关"))
            {
              // Picks are compared by their text before '|'. Intersect removes duplicates, so each
              // label counts once. The matched labels become the comma-joined keyword, and
              // prize.num is assigned from their count.
              IEnumerable<string> source = prize.pNumberList.Select(t => t.Split(new char[1]{ '|' })[0]).Intersect(list2);
              prize.num = source.Count();
              mixPrizeKeyWord = string.Join(",", source.ToArray());
            }
            else if (playName.Contains("和值和值"))
            {
              // Picks passing diceChecker.MatchesSum are counted and joined into the keyword.
              // prize.num is assigned, not added.
              IEnumerable<string> source = prize.pNumberList.Where(diceChecker.MatchesSum).Select(t => t);
              prize.num = source.Count();
              mixPrizeKeyWord = string.Join(",", source.ToArray());
            }
            else if (playName.Contains("三同号通选"))
            {
              // Any triple wins, whatever the picks are.
              if (diceChecker.dic.Count<KeyValuePair<string, int>>() == 1)
              {
                ++prize.num;
              }
            }
            else if (playName.Contains("三同号单选"))
            {
              // The dice must form a triple and one pick, cut at '|', must pass
              // diceChecker.MatchesTriple.
              if (diceChecker.dic.Count<KeyValuePair<string, int>>() == 1 && prize.pNumberList.Select(t => t.Split(new char[1]{ '|' })[0]).ToList().Exists(diceChecker.MatchesTriple))
              {
                ++prize.num;
              }
            }
            else if (playName.Contains("三不同号标准"))
            {
              // All three dice must differ ("黑"), and at least three picks, cut at '|', must equal
              // draw codes.
              if (str1.Equals("黑") && prize.pNumberList.Select(t => t.Split(new char[1]{ '|' })[0]).Intersect(pCodeList).Count() >= 3)
              {
                ++prize.num;
              }
            }
            else if (playName.Contains("三不同号胆拖"))
            {
              BetCalculator.ThreeDifferentDragChecker dragChecker = new BetCalculator.ThreeDifferentDragChecker();
              dragChecker.bet = new List<List<string>>();
              // Only the first pick is read. The text before '-' gives the fixed codes and the
              // text after it gives the drag codes, one character each.
              string[] strArray = prize.pNumberList.Select(t => t.Split(new char[1]{ '|' })[0]).FirstOrDefault().Split(new char[1]{ '-' });
              dragChecker.front = strArray[0].Select(s => s.ToString());
              List<string> dragList = strArray[1].Select(s => s.ToString()).ToList();
              // With two fixed codes, dragChecker.AddPair is applied to each drag code. Otherwise
              // the loops below build lists that start with the fixed codes.
              if (dragChecker.front.Count() == 2)
              {
                dragList.ToList().ForEach(new System.Action<string>(dragChecker.AddPair));
              }
              else
              {
                for (int index1 = 0; index1 < dragList.Count(); ++index1)
                {
                  List<string> list3 = dragChecker.front.ToList();
                  list3.Add(dragList[index1]);
                  for (int index2 = index1 + 1; index2 < dragList.Count(); ++index2)
                  {
                    dragChecker.bet.Add(new List<string>(list3) { dragList[index2] });
                  }
                }
              }
              if (dragChecker.bet.Exists(t => t.OrderBy(c => c).SequenceEqual(pCodeList.OrderBy(c => c))))
              {
                ++prize.num;
              }
            }
            else if (playName.Contains("三连号通选"))
            {
              List<string> consecutiveList = new List<string>() { "123", "234", "345", "456" };
              // Sorting pCodeList reorders the caller's list, so later groups and the caller see
              // the dice in ascending order.
              pCodeList.Sort();
              // The sorted dice joined into one string must be one of the four consecutive runs
              // listed above.
              if (consecutiveList.Contains(string.Join(string.Empty, pCodeList.ToArray())))
              {
                ++prize.num;
              }
            }
            else if (playName.Contains("二同号复选"))
            {
              // Exactly two distinct dice. The key whose value is 2 must be among the picks, cut
              // at '|'.
              if (diceChecker.dic.Count == 2)
              {
                KeyValuePair<string, int> number = diceChecker.dic.FirstOrDefault(t => t.Value == 2);
                if (prize.pNumberList.Select(t => t.Split(new char[1]{ '|' })[0]).Contains(number.Key))
                {
                  ++prize.num;
                }
              }
            }
            else if (playName.Contains("二同号单选复式"))
            {
              // The first pick is split on '-'. Its front part must contain the key with value 2
              // and its back part the key with value 1.
              if (diceChecker.dic.Count == 2)
              {
                string key1 = diceChecker.dic.Where(t => t.Value == 2).FirstOrDefault().Key;
                string key2 = diceChecker.dic.Where(t => t.Value == 1).FirstOrDefault().Key;
                string[] strArray = prize.pNumberList.Select(t => t.Split(new char[1]{ '|' })[0]).FirstOrDefault().Split(new char[1]{ '-' });
                if (strArray[0].Contains(key1) && strArray[1].Contains(key2))
                {
                  ++prize.num;
                }
              }
            }
            else if (playName.Contains("二不同号标准"))
            {
              // Maps the number of drawn dice among the picks to the hit count. For example, 4
              // matched gives prize.num = 6. Counts of 0 or 1 are absent, so prize.num is left
              // unchanged.
              Dictionary<int, int> dictionary = new Dictionary<int, int>()
                {
                  {
                    2,
                    1
                  },
                  {
                    3,
                    3
                  },
                  {
                    4,
                    6
                  },
                  {
                    5,
                    10
                  },
                  {
                    6,
                    15
                  }
                };
              // At least two distinct dice are needed. The picks, cut at '|', are intersected with
              // the distinct drawn values.
              if (diceChecker.dic.Count<KeyValuePair<string, int>>() > 1)
              {
                int key1 = prize.pNumberList.Select(t => t.Split(new char[1]{ '|' })[0]).Intersect(
                from t in diceChecker.dic
                select t.Key).Count();
                int num;
                if (dictionary.TryGetValue(key1, out num))
                  prize.num = num;
              }
            }
            else if (playName.Contains("二不同号胆拖"))
            {
              if (diceChecker.dic.Count<KeyValuePair<string, int>>() > 1)
              {
                List<string> source = diceChecker.dic.Select(t => t.Key).ToList();
                // The first pick is split on '-'. The whole front part must equal a drawn value,
                // and prize.num then becomes the number of back-part characters that were also
                // drawn.
                string[] strArray = prize.pNumberList.Select(t => t.Split(new char[1]{ '|' })[0]).FirstOrDefault().Split(new char[1]{ '-' });
                if (source.Contains(strArray[0]))
                  prize.num = source.Intersect(strArray[1].Select(t => t.ToString()).ToList()).Count();
              }
            }
            else if (playName.Contains("单号复选"))
            {
              // prize.ApplySingleCode runs once per distinct drawn value. The delegate is cached
              // on prize.SingleCodeAction across groups.
              diceChecker.dic.Select(t => t.Key).ToList().ForEach(prize.SingleCodeAction ?? (prize.SingleCodeAction = new System.Action<string>(prize.ApplySingleCode)));
            }
          }
          else if (AppState.Configuration.Lottery.Group == IntelligentPlanning.ConfigurationStatus.LotteryGroup.PK6)
          {
            flag = false;
            List<string> selected = SelectCodesByIndex(pCodeList, indexList1, playName);
            bool flag3 = false;
            // Codes must be integers 1 to 10.
            foreach (string str in pCodeList)
            {
              int result;
              if (!int.TryParse(str, out result))
              {
                flag3 = true;
                break;
              }
              if (result < 1 || result > 10)
              {
                flag3 = true;
                break;
              }
            }
            if (flag3)
            {
              ext = "撤";
              break;
            }
            // Single-position plays only check whether the first selected code is among the picks.
            if (playName.Contains("定位胆冠军") || playName.Contains("定位胆亚军") || (playName.Contains("定位胆第三名") || playName.Contains("定位胆第四名")) || (playName.Contains("定位胆第五名") || playName.Contains("定位胆第六名")))
            {
              if (prize.pNumberList.Contains(selected[0]))
              {
                ++prize.num;
              }
            }
            else if (playName.Contains("定位胆"))
            {
              // Per-position scoring as in the five-digit game: each position whose pick contains
              // the code adds a hit, and "*" positions are skipped.
              for (int index = 0; index < selected.Count; ++index)
              {
                string str1 = selected[index];
                string str2 = prize.pNumberList[index];
                if (!(str2 == "*") && str2.Contains(str1))
                {
                  ++prize.num;
                }
              }
            }
            else
            {
              if (playName.Contains("单式"))
              {
                // The selected codes are joined with spaces, and each pick containing that text as
                // a substring adds a hit.
                string str = string.Join(" ", selected.ToArray());
                foreach (string pNumber in prize.pNumberList)
                {
                  if (pNumber.Contains(str))
                  {
                    ++prize.num;
                  }
                }
                continue;
              }
              // All positions must match or be "*". The loop keeps going after a miss, but any
              // miss still leaves flag false.
              flag = true;
              for (int index = 0; index < selected.Count; ++index)
              {
                string str1 = selected[index];
                string str2 = prize.pNumberList[index];
                if (!(str2 == "*") && !str2.Contains(str1))
                  flag = false;
              }
              if (flag)
              {
                ++prize.num;
              }
            }
          }
          else
          {
            // Groups not handled above reach this branch, but only GPPK10 is scored. Any other
            // group adds nothing.
            List<string> selected = SelectCodesByIndex(pCodeList, indexList1, playName);
            if (AppState.Configuration.Lottery.Group == IntelligentPlanning.ConfigurationStatus.LotteryGroup.GPPK10)
            {
              bool flag3 = false;
              foreach (string str in pCodeList)
              {
                int result;
                if (!int.TryParse(str, out result))
                {
                  flag3 = true;
                  break;
                }
                if (result < 1 || result > 10)
                {
                  flag3 = true;
                  break;
                }
              }
              if (flag3)
              {
                ext = "撤";
                break;
              }
              if (IsSingleEntryPlay(playName))
              {
                for (int index = 0; index < prize.pNumberList.Count; ++index)
                {
                  string pNumber = prize.pNumberList[index];
                  List<string> parts = new List<string>();
                  bool matched;
                  if (pNumber.Contains(" "))
                  {
                    parts = SplitWithPadding(pNumber, " ", -1);
                  }
                  else
                  {
                    for (int startIndex = 0; startIndex < pNumber.Length; startIndex += 2)
                      parts.Add(pNumber.Substring(startIndex, 2));
                  }
                  matched = true;
                  // Token index2 must equal selected[index2]. A pick with more tokens than
                  // selected codes would index past the end of selected.
                  for (int index2 = 0; index2 < parts.Count; ++index2)
                  {
                    string str = parts[index2];
                    if (selected[index2] != str)
                    {
                      matched = false;
                      break;
                    }
                  }
                  if (matched)
                  {
                    ++prize.num;
                  }
                }
              }
              else if (IsMultiplePlay(playName))
              {
                // Each matching position adds its own hit, and "*" positions are skipped.
                if (IsPositionFixedPlay(playName))
                {
                  for (int index = 0; index < selected.Count; ++index)
                  {
                    string str1 = selected[index];
                    string str2 = prize.pNumberList[index];
                    if (!(str2 == "*") && str2.Contains(str1))
                    {
                      flag = true;
                      ++prize.num;
                    }
                  }
                }
                else
                {
                  // Every position must contain its code or be "*". The group adds at most one
                  // hit.
                  flag = true;
                  for (int index = 0; index < selected.Count; ++index)
                  {
                    string str1 = selected[index];
                    string str2 = prize.pNumberList[index];
                    if (!(str2 == "*") && !str2.Contains(str1))
                    {
                      flag = false;
                      break;
                    }
                  }
                  if (flag)
                  {
                    ++prize.num;
                  }
                }
              }
              else if (IsSumValuePlay(playName))
              {
                BetCalculator.SumValueHolder sumHolder = new BetCalculator.SumValueHolder();
                // The selected codes are added through SumStrings. A pick that passes MatchesSum
                // records that sum as the keyword and adds one hit.
                sumHolder.text2 = SumStrings(selected).ToString();
                if (prize.pNumberList.Exists(new System.Predicate<string>(sumHolder.MatchesSum)))
                {
                  flag = true;
                  mixPrizeKeyWord = sumHolder.text2;
                  ++prize.num;
                }
              }
              else
              {
                // Each selected code found among the picks adds a separate hit.
                for (int index = 0; index < selected.Count; ++index)
                {
                  string str = selected[index];
                  if (prize.pNumberList.Contains(str))
                  {
                    flag = true;
                    ++prize.num;
                  }
                }
              }
            }
          }
        }
      }
      // The total over all scored groups. When a draw is cancelled, this is whatever was counted
      // before the break, which is 0 because the range checks run on the first group.
      return prize.num;
    }
  }
