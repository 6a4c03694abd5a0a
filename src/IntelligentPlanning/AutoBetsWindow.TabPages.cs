/*
 * Keeps the main tab control in line with the saved tab settings: a page whose setting is selected
 * is attached at the position its index implies, an unselected page is detached, and every
 * attached page is then renumbered in its title. Tab settings are looked up by name through a
 * dictionary rebuilt from ShowTaps on each call, so lookups always reflect the current list. A
 * saved scheme is applied by showing only the editing panel that matches its type. The nested
 * context classes carry captured state for predicates, comparers and event handlers that filter
 * plans, sort lottery types, total winnings and report error counts.
 */
using IntelligentPlanning.CustomControls;
using Models;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace IntelligentPlanning
{
	public partial class AutoBetsWindow : Form
	{
		/// <summary>
		/// An unknown tab name does nothing; otherwise the entry's Selected flag is set and bool_3
		/// is handed on to ShowTab to decide whether the settings grid is redrawn.
		/// </summary>
		private void SetTabSelected(string string_7, bool bool_2, bool bool_3 = true)
		{
			Dictionary<string, ConfigurationStatus.ShowTap> dictionary_ = BuildShowTapDictionary();
			if (dictionary_.ContainsKey(string_7))
			{
				ConfigurationStatus.ShowTap showTap = dictionary_[string_7];
				showTap.Selected = bool_2;
				ShowTab(showTap, bool_3);
			}
		}

		/// <summary>
		/// Pages are matched to a setting by comparing the page Tag text with the setting's Name,
		/// and only the first match is handled.
		/// </summary>
		private void ShowTab(ConfigurationStatus.ShowTap showTap_0, bool bool_2 = true)
		{
			foreach (TabPage tabPages_ in AllTabPages)
			{
				if (tabPages_.Tag.ToString() != showTap_0.Name)
				{
					continue;
				}
				if (!showTap_0.Selected)
				{
					// Clearing Parent removes the page from whichever tab control holds it, while
					// AllTabPages still keeps it for a later reattach.
					tabPages_.Parent = null;
				}
				else
				{
					if (tabPages_.Parent == Tab_Main)
					{
						// A page that is already shown returns early, so neither the grid nor the
						// titles are refreshed.
						return;
					}
					Dictionary<string, ConfigurationStatus.ShowTap> dictionary_ = BuildShowTapDictionary();
					// The insert position is the first attached page whose setting Index is larger
					// than this one; if none is larger, num stays at Count - 1, so with three
					// pages attached the page goes in at position 2.
					int num = Tab_Main.TabPages.Count - 1;
					int num2 = 0;
					while (num2 < Tab_Main.TabPages.Count)
					{
						TabPage tabPage = Tab_Main.TabPages[num2];
						string text = tabPage.Tag.ToString();
						if (dictionary_.ContainsKey(text) && dictionary_[text].Index > showTap_0.Index)
						{
							num = num2;
							break;
						}
						num2++;
					}
					Tab_Main.TabPages.Insert(num, tabPages_);
				}
				if (bool_2)
				{
					RefreshShowTapGrid();
				}
				RefreshTabTitles(false);
				break;
			}
		}

		/// <summary>
		/// With bool_2 true, every page is first detached and the pages whose setting is selected
		/// are put back by ShowTab at the position their saved index implies, so they come back in
		/// the order they had rather than the designer's; every Tag must then name an entry in
		/// ShowTaps, or the dictionary lookup throws.
		/// </summary>
		private void RefreshTabTitles(bool bool_2 = true)
		{
			if (bool_2)
			{
				Dictionary<string, ConfigurationStatus.ShowTap> dictionary_ = BuildShowTapDictionary();
				for (int i = AllTabPages.Count - 1; i >= 0; i--)
				{
					TabPage tabPage = AllTabPages[i];
					string text = tabPage.Tag.ToString();
					tabPage.Parent = null;
					if (dictionary_[text].Selected)
					{
						ShowTab(dictionary_[text], false);
					}
				}
			}
			int count = Tab_Main.TabPages.Count;
			for (int j = 0; j < count; j++)
			{
				TabPage tabPage2 = Tab_Main.TabPages[j];
				string text2 = tabPage2.Tag.ToString();
				// Titles become position plus name, so the third attached page with Tag "X" reads
				// "3-X".
				tabPage2.Text = (j + 1) + "-" + text2;
			}
			// Tab width shrinks as the count grows: 13 or more pages get 70, 10 to 12 get 80,
			// fewer get 100.
			if (count >= 13)
			{
				Tab_Main.ItemSize = new Size(70, 30);
			}
			else if (count >= 10)
			{
				Tab_Main.ItemSize = new Size(80, 30);
			}
			else
			{
				Tab_Main.ItemSize = new Size(100, 30);
			}
		}

		private Dictionary<string, ConfigurationStatus.ShowTap> BuildShowTapDictionary()
		{
			Dictionary<string, ConfigurationStatus.ShowTap> dictionary = new Dictionary<string, ConfigurationStatus.ShowTap>();
			foreach (ConfigurationStatus.ShowTap item in ShowTaps)
			{
				// Indexer assignment lets a later entry with a duplicate name replace an earlier
				// one instead of throwing.
				dictionary[item.Name] = item;
			}
			return dictionary;
		}

		private void ApplyScheme(ConfigurationStatus.Scheme scheme_0)
		{
			try
			{
				Txt_FNName.Text = scheme_0.Name;
				AppHelper.SelectComboBoxItem(Cbb_FNCHType, scheme_0.CHType);
				// Each panel is visible only when its type equals FNCHType, so at most one panel
				// shows; a type with no panel here, such as NZJH, leaves all of them hidden.
				FN_DMLH.Visible = (scheme_0.FNCHType == ConfigurationStatus.SchemeCHType.DMLH);
				FN_GJDMLH.Visible = (scheme_0.FNCHType == ConfigurationStatus.SchemeCHType.GJDMLH);
				FN_GJKMTM.Visible = (scheme_0.FNCHType == ConfigurationStatus.SchemeCHType.GJKMTM);
				FN_LRWCH.Visible = (scheme_0.FNCHType == ConfigurationStatus.SchemeCHType.LRWCH);
				FN_WJJH.Visible = (scheme_0.FNCHType == ConfigurationStatus.SchemeCHType.WJJH);
				FN_SJCH.Visible = (scheme_0.FNCHType == ConfigurationStatus.SchemeCHType.SJCH);
				FN_YLCH.Visible = (scheme_0.FNCHType == ConfigurationStatus.SchemeCHType.YLCH);
				FN_ZJCH.Visible = (scheme_0.FNCHType == ConfigurationStatus.SchemeCHType.ZJCH);
				FN_KMTM.Visible = (scheme_0.FNCHType == ConfigurationStatus.SchemeCHType.KMTM);
				FN_GDQM.Visible = (scheme_0.FNCHType == ConfigurationStatus.SchemeCHType.GDQM);
				FN_LHKMTM.Visible = (scheme_0.FNCHType == ConfigurationStatus.SchemeCHType.LHKMTM);
				FN_CJKMTM.Visible = (scheme_0.FNCHType == ConfigurationStatus.SchemeCHType.CJKMTM);
				FN_ZHFNCH.Visible = (scheme_0.FNCHType == ConfigurationStatus.SchemeCHType.ZHFNCH);
				FN_ZHFNLT.Visible = (scheme_0.FNCHType == ConfigurationStatus.SchemeCHType.ZHFNLT);
				WriteSchemeControls(scheme_0);
				// The encrypt label is raised above the panels when the scheme asks for it or is
				// of type NZJH, and pushed behind them otherwise.
				if (scheme_0.IsViewFNEncrypt || scheme_0.FNCHType == ConfigurationStatus.SchemeCHType.NZJH)
				{
					Lbl_FNEncrypt.Visible = true;
					Lbl_FNEncrypt.BringToFront();
				}
				else
				{
					Lbl_FNEncrypt.Visible = false;
					Lbl_FNEncrypt.SendToBack();
				}
			}
			catch
			{
			}
		}

		private sealed class BetsPlanContext
		{
			public ConfigurationStatus.SCPlan plan;

			public AutoBetsWindow Owner;

			/// <summary>
			/// True only for a plan with the same FNName that is also waiting.
			/// </summary>
			internal bool IsWaitingSamePlan(ConfigurationStatus.SCPlan t)
			{
				if (!t.FNName.Equals(plan.FNName))
				{
					return false;
				}
				return t.IsWait;
			}

			/// <summary>
			/// Has the event-handler shape; it passes the grid and the current number of stored
			/// error messages to SetGridRowCount.
			/// </summary>
			internal void UpdateErrorCount(object e, EventArgs k)
			{
				AppHelper.SetGridRowCount(Owner.egv_ExecutionHistory, AppStatus.ErrorMessage.Count());
			}
		}

		private sealed class BalanceTypeContext
		{
			public Dictionary<string, string> res;

			public AutoBetsWindow Owner;

			internal void PopulateBalanceTypes()
			{
				// Keys are parsed as integers before sorting, so "2" comes before "10"; a
				// non-numeric key makes int.Parse throw.
				IEnumerable<string> source = from x in res
					orderby int.Parse(x.Key)
					select x.Value;
				Owner.Cbb_BalanceType.Items.AddRange(source.Cast<object>().ToArray());
				// res must hold at least one entry, since selecting index 0 in an empty list
				// throws.
				Owner.Cbb_BalanceType.SelectedIndex = 0;
			}
		}

		private sealed class LotteryListHolder
		{
			public List<string> list2;

			internal void RemoveUnknownLotteryType(string t)
			{
				// Names that are not members of LotteryType, compared case-sensitively, are
				// dropped from list2.
				if (!Enum.IsDefined(typeof(ConfigurationStatus.LotteryType), t))
				{
					list2.Remove(t);
				}
			}
		}

		private sealed class ExpectCountComparer
		{
			public Dictionary<string, int> pExtendCountDic;

			/// <summary>
			/// Sorts in descending order: a type missing from dictionary_11 counts as 0, and only
			/// on a tie are the pExtendCountDic values added; with both at 5 and lottery1 extended
			/// by 2, the result is 5 - 7 = -2, so lottery1 comes first.
			/// </summary>
			internal int CompareExpectCounts(string lottery1, string lottery2)
			{
				int num = (!AppState.dictionary_11.ContainsKey(lottery1)) ? 0 : AppState.dictionary_11[lottery1];
				int num2 = (!AppState.dictionary_11.ContainsKey(lottery2)) ? 0 : AppState.dictionary_11[lottery2];
				if (num == num2)
				{
					if (pExtendCountDic.ContainsKey(lottery1))
					{
						num += pExtendCountDic[lottery1];
					}
					if (pExtendCountDic.ContainsKey(lottery2))
					{
						num2 += pExtendCountDic[lottery2];
					}
				}
				return num2 - num;
			}
		}

		private sealed class PlanHolder
		{
			public ConfigurationStatus.SCPlan Plan;
		}

		private sealed class PlayMatchContext
		{
			public ConfigurationStatus.SCPlan sCPlan;

			public PlanHolder Holder;

			public Predicate<string> PlayPredicate;

			public Predicate<string> PlayPredicateAlternate;

			/// <summary>
			/// Both predicates perform the same test of whether the plan's Play contains t.
			/// </summary>
			internal bool MatchesPlay(string t)
			{
				return sCPlan.Play.Contains(t);
			}

			internal bool MatchesPlayAlternate(string t)
			{
				return sCPlan.Play.Contains(t);
			}
		}

		private sealed class PrizeCalculator
		{
			public string ExpectKey;

			public double prize;

			public double Total;

			public PlayMatchContext Context;

			internal void ApplyPrizeRatio(string t)
			{
				// The key is the text before the first '|'; keys pair up with a sum of 21 (3 with
				// 18, 4 with 17, and so on) and share a divisor, while any other key leaves prize
				// unchanged.
				string text = t.Split('|')[0];
				if (!string.IsNullOrEmpty(t))
				{
					if (text.Equals("3") || text.Equals("18"))
					{
						// prize is divided in place, so each call divides whatever value the
						// previous call left unless prize is reset in between.
						prize /= 4.6296;
					}
					else if (text.Equals("4") || text.Equals("17"))
					{
						prize /= 13.8889;
					}
					else if (text.Equals("5") || text.Equals("16"))
					{
						prize /= 27.7778;
					}
					else if (text.Equals("6") || text.Equals("15"))
					{
						prize /= 46.2963;
					}
					else if (text.Equals("7") || text.Equals("14"))
					{
						prize /= 69.4444;
					}
					else if (text.Equals("8") || text.Equals("13"))
					{
						prize /= 97.2222;
					}
					else if (text.Equals("9") || text.Equals("12"))
					{
						prize /= 115.74;
					}
					else if (text.Equals("10") || text.Equals("11"))
					{
						prize /= 125.0;
					}
					// The prize is truncated to three decimals: 10 / 4.6296 ≈ 2.160014 becomes
					// 2.160, which is then multiplied by the plan's AutoTimes for ExpectKey and
					// added to Total.
					prize = Math.Truncate(prize * 1000.0) / 1000.0;
					Total += prize * Context.Holder.Plan.AutoTimes(ExpectKey, true);
				}
			}
		}

		private sealed class MixPrizeAccumulator
		{
			public List<string> playList;

			public PrizeCalculator Accumulator;

			internal void AddMixPrize(string t)
			{
				// t must appear in playList, because its index selects the matching ':'-separated
				// entry of mixPrize; a missing t gives -1 and the array access throws.
				int num = playList.IndexOf(t);
				Accumulator.prize = Convert.ToDouble(Accumulator.Context.Holder.Plan.mixPrize.Split(':')[num]);
				Accumulator.prize = Math.Truncate(Accumulator.prize * 1000.0) / 1000.0;
				Accumulator.Total += Accumulator.prize * Accumulator.Context.Holder.Plan.AutoTimes(Accumulator.ExpectKey, true);
			}
		}

		private sealed class CheckedMixPrizeAccumulator
		{
			public List<string> playList;

			public PrizeCalculator Accumulator;

			internal void AddMixPrizeChecked(string t)
			{
				// Same as AddMixPrize, except that empty entries are skipped instead of being
				// looked up.
				if (!string.IsNullOrEmpty(t))
				{
					int num = playList.IndexOf(t);
					Accumulator.prize = Convert.ToDouble(Accumulator.Context.Holder.Plan.mixPrize.Split(':')[num]);
					Accumulator.prize = Math.Truncate(Accumulator.prize * 1000.0) / 1000.0;
					Accumulator.Total += Accumulator.prize * Accumulator.Context.Holder.Plan.AutoTimes(Accumulator.ExpectKey, true);
				}
			}
		}

		private sealed class BetsContext
		{
			public ConfigurationStatus.AutoBets AutoBets;

			public AutoBetsWindow Window;

			public string exepect;

			internal bool NotInExpectListPlan(ConfigurationStatus.SCPlan t)
			{
				// True when the plan's scheme has not yet recorded the current bet's Expect.
				return !t.SchemeInfo.ExpectList.Contains(AutoBets.Expect);
			}

			internal bool NotInExpectListScheme(ConfigurationStatus.BetsScheme t)
			{
				return !t.ExpectList.Contains(AutoBets.Expect);
			}

			internal void UpdateErrorCountFirst(object e, EventArgs k)
			{
				AppHelper.SetGridRowCount(Window.egv_ExecutionHistory, AppStatus.ErrorMessage.Count());
			}

			internal void UpdateErrorCountSecond(object e, EventArgs k)
			{
				AppHelper.SetGridRowCount(Window.egv_ExecutionHistory, AppStatus.ErrorMessage.Count());
			}

			internal void UpdateErrorCountThird(object e, EventArgs k)
			{
				AppHelper.SetGridRowCount(Window.egv_ExecutionHistory, AppStatus.ErrorMessage.Count());
			}

			/// <summary>
			/// Adds exepect only when it is absent, so repeated calls never duplicate an entry in
			/// ExpectList.
			/// </summary>
			internal void AddExpectIfMissing(ConfigurationStatus.BetsScheme t)
			{
				if (!t.ExpectList.Contains(exepect))
				{
					t.ExpectList.Add(exepect);
				}
			}
		}

		private sealed class FollowPlanHolder
		{
			public ConfigurationStatus.SCPlan item2;

			/// <summary>
			/// True when this plan's Play contains t; the test is the same as in PlayFilterPlan.
			/// </summary>
			internal bool PlayContainsItem(string t)
			{
				return item2.Play.Contains(t);
			}
		}

		private sealed class PlayFilterPlan
		{
			public ConfigurationStatus.SCPlan sCPlan;

			internal bool PlayContainsPlan(string t)
			{
				return sCPlan.Play.Contains(t);
			}
		}
	}
}
