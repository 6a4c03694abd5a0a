/*
 * Drives one betting site's JSON web API: it builds endpoint URLs from the base line, logs in,
 * reads the wallet balance, works out prize odds per play, formats bet content and posts bets.
 * Login must come first, because it fills the shared HttpHelper cookie container and sets
 * BetsTokenKey and BetsTokenValue, and later requests rely on them. Prize results are cached in
 * PrizeStorage under a platform, lottery and play key. Prize holds the base prize worked out at
 * login. BetPassword is prompted for when the site first asks for it and is then kept. When the
 * lottery group is UpDown, prize lookup and betting go through CgHelper instead of the site's own
 * bet endpoints.
 */
using Games;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Runtime.InteropServices;
using System.Security.Authentication;
using System.Security.Cryptography.X509Certificates;
using System.Windows.Forms;
using WebSocketSharp;

namespace IntelligentPlanning
{
	public class FdylBettingPlatform : PTBase
	{
		// BetsMain sends the plans it is given in one request, so 合并投注 is offered.
		public FdylBettingPlatform()
		{
			IsCombinaBets = true;
			IsCgUpDown = true;
		}

		/// <summary>
		/// Sent as "password" in every bet body. It stays null until a bet is rejected with code
		/// 888.007.422, at which point BetsMain asks the user for it and reuses the answer on later
		/// bets.
		/// </summary>
		public string BetPassword { get; set; }

		public override string GetLoginLine()
		{
			// Also passed as the referer on most GETs below, and as both URL and referer for the
			// login POST.
			return base.GetLine() + "/api/v1/login";
		}

        public override string GetIndexLine()
        {
            return base.GetLine() + "/";
        }
        public override string GetIndexCode(ConfigurationStatus.LotteryType pType)
		{
			// If the lottery type has no entry in the platform mapping, the id segment comes out
			// empty.
			return string.Format("{0}/api/v1/lotteries/id={1}/drawings", base.GetLine(), this.GetBetsLotteryID(pType));
		}

		public override string GetAccountsMemLine(ConfigurationStatus.LotteryType pType)
		{
			return base.GetLine() + "/api/v1/wallets";
		}

		public override string GetBetsLine(ConfigurationStatus.LotteryType pType)
		{
			// The "#" is a placeholder for the issue number; BetsMain replaces it with the first
			// plan's CurrentExpect just before posting.
			return base.GetLine() + "/api/v1/lotteries/id=" + this.GetBetsLotteryID(pType) + "/drawings/issue=#/bettings";
		}
		public override string GetReturn(string pResponseText)
		{
			return pResponseText;
		}

		public override void GetAccountsMem(ConfigurationStatus.LotteryType pType, ConfigurationStatus.SCAccountData pInfo)
		{
			try
			{
				// The wallet list is fetched with the index line as referer and the session cookie
				// left by WebLoginMain.
				string accountsMemLine = this.GetAccountsMemLine(pType);
				string indexLine = GetIndexLine();
				string text = "";
                HttpHelper.GetResponse1(ref text, accountsMemLine, "GET",string.Empty, indexLine, 10000, "UTF-8", true, "", false);
				List<FdylWallet> list = JsonConvert.DeserializeObject<List<FdylWallet>>(text);
				// Only the wallet with code "100" is read, which is the same walletCode that
				// BetsMain sends with bets. If no such wallet exists, or the body is not a JSON
				// list, the exception is logged to the console and BankBalance keeps its old
				// value.
				AppState.AccountData.BankBalance = list.FirstOrDefault((FdylWallet t) => t.code.Equals("100")).balance;
			}
			catch (Exception pEx)
			{
				Console.WriteLine(string.Format("GetAccountsMem ex: {0}", pEx));
			}
		}

		public override string GetPrize(ConfigurationStatus.LotteryType pType, string playName)
		{
			// num is the divisor applied to the summed bonus, and num2 is the extra divisor used
			// by the multi-part plays (组三/组六 and 龙虎/和).
			int num = 1000;
			int num2 = 2;
			// UpDown lotteries take their prize from CgHelper, store it in Prize and skip the
			// cache and all site requests.
			if (AppState.ConfigurationState.Lottery.Group == ConfigurationStatus.LotteryGroup.UpDown)
			{
				Prize = CgHelper.GetCgPrize(GetBetsLotteryID(pType));
				return Prize;
			}
			// Cache key of platform id, lottery type and play name, so each play's odds are
			// fetched at most once per key.
			string key = string.Format("{0}_{1}_{2}", AppState.AccountData.PTID, pType, playName);
			string text = string.Empty;
			checked
			{
				try
				{
					FdylBettingPlatform.GameIdFilter cv = new FdylBettingPlatform.GameIdFilter();
					string prize;
					if (AppState.ConfigurationState.Lottery.Group != ConfigurationStatus.LotteryGroup.UpDown && PrizeStorage.TryGetValue(key, out prize))
					{
						return prize;
					}
					string text2 = string.Empty;
					// Platform settings supply bonus.max. If the response or its bonus is missing,
					// num3 is null and every nullable result below becomes null, so the play's
					// prize ends up empty.
					HttpHelper.GetResponse1(ref text2, base.GetLine() + "/api/v1/platform", "GET", string.Empty, GetLoginLine(), 10000, "UTF-8", true, "", false);
					PlatformResponse platformResponse = JsonConvert.DeserializeObject<PlatformResponse>(text2);
					int? num3 = platformResponse?.bonus?.max;
					text2 = string.Empty;
					// The current user's first commission value is added to bonus.max in every
					// formula below.
					HttpHelper.GetResponse1(ref text2, base.GetLine() + "/api/v1/users/id=me", "GET", string.Empty, GetLoginLine(), 10000, "UTF-8", true, "", false);
					FdUser fdUser = JsonConvert.DeserializeObject<FdUser>(text2);
					string text3;
					if (fdUser == null)
					{
						text3 = null;
					}
					else
					{
						List<FdCommission> commissions = fdUser.commissions;
						text3 = ((commissions != null) ? commissions.FirstOrDefault()?.value : null);
					}
					// If the user has no commission entry, text3 is null and decimal.Parse throws.
					// The catch then returns an empty string and nothing is cached, so the next
					// call tries the requests again.
					decimal num4 = decimal.Parse(text3);
					text2 = string.Empty;
					string text4 = this.GetBetsLotteryID(pType);
					// The play id from GetPlayMethodID selects the matching entry in the lottery's
					// /plays list through GameIdFilter. An unmatched id leaves fdylOdds null, and
					// the first award lookup throws into the catch.
					cv.gameId = this.GetPlayMethodID(pType, playName);
					HttpHelper.GetResponse1(ref text2, string.Concat(new string[]
					{
						base.GetLine(),
						"/api/v1/lotteries/id=",
						text4,
						"/plays"
					}), "GET", string.Empty, GetLoginLine(), 10000, "UTF-8", true, "", false);
					List<FdylOdds> source = JsonConvert.DeserializeObject<List<FdylOdds>>(text2);
					FdylOdds fdylOdds = source.FirstOrDefault(cv.MatchesGameId);
					// Two-part plays produce "组三:组六". Each part is (max + commission + deltaBonus)
					// / 1000 × denominator / numerator / 2, formatted with four decimals. For
					// example, max 1900, commission 0, deltaBonus 0, denominator 1000 and
					// numerator 1 give 1900 / 1000 × 1000 / 1 / 2 = "950.0000". If either award is
					// absent, text stays empty.
					if (playName.Contains("混合组选") || playName.Contains("三组选包胆"))
					{
						string text5 = "";
						string text6 = "";
						Awards awards;
						if (fdylOdds.awards.TryGetValue("组三", out awards))
						{
							int? num5 = num3;
							decimal? num6 = (decimal?)((num5 != null) ? new decimal?((decimal)num5.GetValueOrDefault()) : null);
							decimal num7 = num4;
							decimal? num8 = (decimal?)((num6 != null) ? new decimal?(num6.GetValueOrDefault() + num7) : null);
							decimal num9 = decimal.Parse(awards.deltaBonus);
							decimal? num10 = (decimal?)((num8 != null) ? new decimal?(num8.GetValueOrDefault() + num9) : null);
							decimal num11 = (decimal)num;
							decimal? num12 = (decimal?)((num10 != null) ? new decimal?(num10.GetValueOrDefault() / num11) : null);
							decimal num13 = decimal.Parse(awards.denominator);
							decimal? num14 = (decimal?)((num12 != null) ? new decimal?(num12.GetValueOrDefault() * num13) : null);
							decimal number = decimal.Parse(awards.numerator);
							decimal? num15 = (decimal?)((num14 != null) ? new decimal?(num14.GetValueOrDefault() / number) : null);
							decimal num16 = (decimal)num2;
							decimal? num17 = (decimal?)((num15 != null) ? new decimal?(num15.GetValueOrDefault() / num16) : null);
							text5 = ((num17 != null) ? num17.Value.ToString("F4") : null);
						}
						Awards awards2;
						if (fdylOdds.awards.TryGetValue("组六", out awards2))
						{
							int? num18 = num3;
							decimal? num19 = (decimal?)((num18 != null) ? new decimal?((decimal)num18.GetValueOrDefault()) : null);
							decimal num20 = num4;
							decimal? num21 = (decimal?)((num19 != null) ? new decimal?(num19.GetValueOrDefault() + num20) : null);
							decimal num22 = decimal.Parse(awards2.deltaBonus);
							decimal? num23 = (decimal?)((num21 != null) ? new decimal?(num21.GetValueOrDefault() + num22) : null);
							decimal num24 = (decimal)num;
							decimal? num25 = (decimal?)((num23 != null) ? new decimal?(num23.GetValueOrDefault() / num24) : null);
							decimal num26 = decimal.Parse(awards2.denominator);
							decimal? num27 = (decimal?)((num25 != null) ? new decimal?(num25.GetValueOrDefault() * num26) : null);
							decimal number2 = decimal.Parse(awards2.numerator);
							decimal? num28 = (decimal?)((num27 != null) ? new decimal?(num27.GetValueOrDefault() / number2) : null);
							decimal num29 = (decimal)num2;
							decimal? num30 = (decimal?)((num28 != null) ? new decimal?(num28.GetValueOrDefault() / num29) : null);
							text6 = ((num30 != null) ? num30.Value.ToString("F4") : null);
						}
						if (!string.IsNullOrEmpty(text5) && !string.IsNullOrEmpty(text6))
						{
							text = text5 + ":" + text6;
						}
					}
					else if (playName.Contains("龙虎"))
					{
						string text7 = "";
						string text8 = "";
						string text9 = "";
						Awards awards3;
						Awards awards4;
						Awards awards5;
						if (fdylOdds.awards.TryGetValue("龙", out awards3))
						{
							int? num31 = num3;
							decimal? num32 = (decimal?)((num31 != null) ? new decimal?((decimal)num31.GetValueOrDefault()) : null);
							decimal num33 = num4;
							decimal? num34 = (decimal?)((num32 != null) ? new decimal?(num32.GetValueOrDefault() + num33) : null);
							decimal num35 = decimal.Parse(awards3.deltaBonus);
							decimal? num36 = (decimal?)((num34 != null) ? new decimal?(num34.GetValueOrDefault() + num35) : null);
							decimal num37 = (decimal)num;
							decimal? num38 = (decimal?)((num36 != null) ? new decimal?(num36.GetValueOrDefault() / num37) : null);
							decimal num39 = decimal.Parse(awards3.denominator);
							decimal? num40 = (decimal?)((num38 != null) ? new decimal?(num38.GetValueOrDefault() * num39) : null);
							decimal number3 = decimal.Parse(awards3.numerator);
							decimal? num41 = (decimal?)((num40 != null) ? new decimal?(num40.GetValueOrDefault() / number3) : null);
							decimal num42 = (decimal)num2;
							decimal? num43 = (decimal?)((num41 != null) ? new decimal?(num41.GetValueOrDefault() / num42) : null);
							text8 = num43.ToString();
						}
						if (fdylOdds.awards.TryGetValue("虎", out awards4))
						{
							int? num44 = num3;
							decimal? num45 = (decimal?)((num44 != null) ? new decimal?((decimal)num44.GetValueOrDefault()) : null);
							decimal num46 = num4;
							decimal? num47 = (decimal?)((num45 != null) ? new decimal?(num45.GetValueOrDefault() + num46) : null);
							decimal num48 = decimal.Parse(awards4.deltaBonus);
							decimal? num49 = (decimal?)((num47 != null) ? new decimal?(num47.GetValueOrDefault() + num48) : null);
							decimal num50 = (decimal)num;
							decimal? num51 = (decimal?)((num49 != null) ? new decimal?(num49.GetValueOrDefault() / num50) : null);
							decimal num52 = decimal.Parse(awards4.denominator);
							decimal? num53 = (decimal?)((num51 != null) ? new decimal?(num51.GetValueOrDefault() * num52) : null);
							decimal number4 = decimal.Parse(awards4.numerator);
							decimal? num54 = (decimal?)((num53 != null) ? new decimal?(num53.GetValueOrDefault() / number4) : null);
							decimal num55 = (decimal)num2;
							decimal? num56 = (decimal?)((num54 != null) ? new decimal?(num54.GetValueOrDefault() / num55) : null);
							text7 = num56.ToString();
						}
						if (fdylOdds.awards.TryGetValue("和", out awards5))
						{
							int? num57 = num3;
							decimal? num58 = (decimal?)((num57 != null) ? new decimal?((decimal)num57.GetValueOrDefault()) : null);
							decimal num59 = num4;
							decimal? num60 = (decimal?)((num58 != null) ? new decimal?(num58.GetValueOrDefault() + num59) : null);
							decimal num61 = decimal.Parse(awards5.deltaBonus);
							decimal? num62 = (decimal?)((num60 != null) ? new decimal?(num60.GetValueOrDefault() + num61) : null);
							decimal num63 = (decimal)num;
							decimal? num64 = (decimal?)((num62 != null) ? new decimal?(num62.GetValueOrDefault() / num63) : null);
							decimal num65 = decimal.Parse(awards5.denominator);
							decimal? num66 = (decimal?)((num64 != null) ? new decimal?(num64.GetValueOrDefault() * num65) : null);
							decimal number5 = decimal.Parse(awards5.numerator);
							decimal? num67 = (decimal?)((num66 != null) ? new decimal?(num66.GetValueOrDefault() / number5) : null);
							decimal num68 = (decimal)num2;
							decimal? num69 = (decimal?)((num67 != null) ? new decimal?(num67.GetValueOrDefault() / num68) : null);
							text9 = num69.ToString();
						}
						if (!string.IsNullOrEmpty(text7) && !string.IsNullOrEmpty(text8) && !string.IsNullOrEmpty(text9))
						{
							text = text8 + ":" + text7 + ":" + text9;
						}
					}
					else if (playName.Contains("三组选和值"))
					{
						string text10 = "";
						string text11 = "";
						KeyValuePair<string, Awards> keyValuePair = (from t in fdylOdds.awards
						where t.Key.Contains("组三")
						select t).FirstOrDefault<KeyValuePair<string, Awards>>();
						if (keyValuePair.Value != null)
						{
							int? num70 = num3;
							decimal? num71 = (decimal?)((num70 != null) ? new decimal?((decimal)num70.GetValueOrDefault()) : null);
							decimal num72 = num4;
							decimal? num73 = (decimal?)((num71 != null) ? new decimal?(num71.GetValueOrDefault() + num72) : null);
							decimal num74 = decimal.Parse(keyValuePair.Value.deltaBonus);
							decimal? num75 = (decimal?)((num73 != null) ? new decimal?(num73.GetValueOrDefault() + num74) : null);
							decimal num76 = (decimal)num;
							decimal? num77 = (decimal?)((num75 != null) ? new decimal?(num75.GetValueOrDefault() / num76) : null);
							decimal num78 = decimal.Parse(keyValuePair.Value.denominator);
							decimal? num79 = (decimal?)((num77 != null) ? new decimal?(num77.GetValueOrDefault() * num78) : null);
							decimal number6 = decimal.Parse(keyValuePair.Value.numerator);
							decimal? num80 = (decimal?)((num79 != null) ? new decimal?(num79.GetValueOrDefault() / number6) : null);
							decimal num81 = (decimal)num2;
							decimal? num82 = (decimal?)((num80 != null) ? new decimal?(num80.GetValueOrDefault() / num81) : null);
							text10 = ((num82 != null) ? num82.Value.ToString("F4") : null);
						}
						keyValuePair = (from t in fdylOdds.awards
						where t.Key.Contains("组六")
						select t).FirstOrDefault<KeyValuePair<string, Awards>>();
						if (keyValuePair.Value != null)
						{
							int? num83 = num3;
							decimal? num84 = (decimal?)((num83 != null) ? new decimal?((decimal)num83.GetValueOrDefault()) : null);
							decimal num85 = num4;
							decimal? num86 = (decimal?)((num84 != null) ? new decimal?(num84.GetValueOrDefault() + num85) : null);
							decimal num87 = decimal.Parse(keyValuePair.Value.deltaBonus);
							decimal? num88 = (decimal?)((num86 != null) ? new decimal?(num86.GetValueOrDefault() + num87) : null);
							decimal num89 = (decimal)num;
							decimal? num90 = (decimal?)((num88 != null) ? new decimal?(num88.GetValueOrDefault() / num89) : null);
							decimal num91 = decimal.Parse(keyValuePair.Value.denominator);
							decimal? num92 = (decimal?)((num90 != null) ? new decimal?(num90.GetValueOrDefault() * num91) : null);
							decimal number7 = decimal.Parse(keyValuePair.Value.numerator);
							decimal? num93 = (decimal?)((num92 != null) ? new decimal?(num92.GetValueOrDefault() / number7) : null);
							decimal num94 = (decimal)num2;
							decimal? num95 = (decimal?)((num93 != null) ? new decimal?(num93.GetValueOrDefault() / num94) : null);
							text11 = ((num95 != null) ? num95.Value.ToString("F4") : null);
						}
						if (!string.IsNullOrEmpty(text10) && !string.IsNullOrEmpty(text11))
						{
							text = text10 + ":" + text11;
						}
					}
					else if (playName.Contains("组选和值") || playName.Contains("直选和值"))
					{
						KeyValuePair<string, Awards> keyValuePair = fdylOdds.awards.FirstOrDefault<KeyValuePair<string, Awards>>();
						if (keyValuePair.Value != null)
						{
							int? num96 = num3;
							decimal? num97 = (decimal?)((num96 != null) ? new decimal?((decimal)num96.GetValueOrDefault()) : null);
							decimal num98 = num4;
							decimal? num99 = (decimal?)((num97 != null) ? new decimal?(num97.GetValueOrDefault() + num98) : null);
							decimal num100 = decimal.Parse(keyValuePair.Value.deltaBonus);
							decimal? num101 = (decimal?)((num99 != null) ? new decimal?(num99.GetValueOrDefault() + num100) : null);
							decimal num102 = (decimal)num;
							decimal? num103 = (decimal?)((num101 != null) ? new decimal?(num101.GetValueOrDefault() / num102) : null);
							decimal num104 = decimal.Parse(keyValuePair.Value.denominator);
							decimal? num105 = (decimal?)((num103 != null) ? new decimal?(num103.GetValueOrDefault() * num104) : null);
							decimal number8 = decimal.Parse(keyValuePair.Value.numerator);
							decimal? num106 = (decimal?)((num105 != null) ? new decimal?(num105.GetValueOrDefault() / number8) : null);
							text = ((num106 != null) ? num106.Value.ToString() : null);
						}
					}
					else
					{
						Awards awards6;
						if (fdylOdds.awards.TryGetValue("中奖", out awards6))
						{
							int? num107 = num3;
							decimal? num108 = (decimal?)((num107 != null) ? new decimal?((decimal)num107.GetValueOrDefault()) : null);
							decimal num109 = num4;
							decimal? num110 = (decimal?)((num108 != null) ? new decimal?(num108.GetValueOrDefault() + num109) : null);
							decimal num111 = decimal.Parse(awards6.deltaBonus);
							decimal? num112 = (decimal?)((num110 != null) ? new decimal?(num110.GetValueOrDefault() + num111) : null);
							decimal num113 = (decimal)num;
							decimal? num114 = (decimal?)((num112 != null) ? new decimal?(num112.GetValueOrDefault() / num113) : null);
							decimal num115 = decimal.Parse(awards6.denominator);
							decimal? num116 = (decimal?)((num114 != null) ? new decimal?(num114.GetValueOrDefault() * num115) : null);
							decimal number9 = decimal.Parse(awards6.numerator);
							decimal? num117 = (decimal?)((num116 != null) ? new decimal?(num116.GetValueOrDefault() / number9) : null);
							text = num117.ToString();
						}
					}
				}
				catch (Exception ex)
				{
					ErrorLogger.LogError(ex.ToString(), "");
					return string.Empty;
				}
				if (AppState.ConfigurationState.Lottery.Group == ConfigurationStatus.LotteryGroup.UpDown)
				{
					return string.Empty;
				}
				// Empty results are cached as well, so a play whose awards did not match returns
				// an empty string from the cache for the rest of the run.
				PrizeStorage.Add(key, text);
				return text;
			}
		}

		/// <summary>
		/// Builds the login JSON, adding "totp" only when a code was entered, POSTs it to the login
		/// URL, and returns the raw response body for WebLoginMain to inspect.
		/// </summary>
		private string doLogin(string account, string passowrd, string otp = "")
		{
			string text;
			if (string.IsNullOrEmpty(otp))
			{
				text = JsonConvert.SerializeObject(new
				{
					username = account,
					password = passowrd
				});
			}
			else
			{
				text = JsonConvert.SerializeObject(new
				{
					username = account,
					password = passowrd,
					totp = otp
				});
			}
			string text2 = string.Empty;
            HttpHelper.GetResponse1(ref text2, GetLoginLine(), "POST", text, GetLoginLine(), 10000, "UTF-8", true, "", false);
			return text2;
		}
		/// <summary>
		/// 登录
		/// </summary>
		public override bool WebLoginMain(string pID, string pW, ref string pHint)
		{
			string text = string.Empty;
			// The guest lookup tells whether this username needs a Google TOTP code. Any failure
			// here is swallowed, and login is attempted without a code.
			string url = base.GetLine() + "/api/v1/guests/username=" + pID;
            HttpHelper.GetResponse1(ref text, url,"GET", null, GetLoginLine(), 10000, "UTF-8", true, "", false);
			string pVal = string.Empty;
			try
			{
				FdylLoginStatus fdylLoginStatus = JsonConvert.DeserializeObject<FdylLoginStatus>(text);
				if (fdylLoginStatus.isEnableLoginGoogleTOTPValidation)
				{
					string pMessage = "请输入谷歌验证码";
					pVal = AppHelper.ShowInputBox(pMessage, "", "", false, "");
				}
			}
			catch
			{
			}
			text = this.doLogin(pID, pW, pVal);
			// Either error type ends the login with the server's message in pHint. If that message
			// cannot be parsed, pHint is left unchanged.
			if (text.Contains("AuthenticationError") || text.Contains("RequestValidationError"))
			{
				checked
				{
					try
					{
						LoginError loginError = JsonConvert.DeserializeObject<LoginError>(text);
						pHint = loginError.message;
					}
					catch
					{
					}
					return false;
				}
			}
			// Success is recognised only by these fields appearing in the body. A body with
			// neither the error markers nor these fields falls through to false without setting
			// pHint.
			if (text.Contains("loginAt") || text.Contains("loginPassword"))
			{
				// Takes the first stored cookie whose domain equals the base line's host exactly.
				// Later requests send it as a single "cookie" header of name=value through
				// BetsTokenKey and BetsTokenValue.
				FdylBettingPlatform.CookieDomainFilter cw = new FdylBettingPlatform.CookieDomainFilter();
				cw.uri = new Uri(base.GetLine());
				List<Cookie> allCookies = HttpHelper.GetAllCookies(HttpHelper.CookieContainers);
				Cookie cookie = allCookies.FirstOrDefault(cw.MatchesDomain);
				HttpHelper.BetsTokenKey = "cookie";
				HttpHelper.BetsTokenValue = cookie.Name + "=" + cookie.Value;
				try
				{
					FdylLoginResult fdylLoginResult = JsonConvert.DeserializeObject<FdylLoginResult>(text);
					// text is reused for the platform response. Prize becomes bonus.max plus the
					// first commission from the login result. Any failure here leaves Prize
					// unchanged without failing the login.
					HttpHelper.GetResponse1(ref text, base.GetLine() + "/api/v1/platform", "GET", "", base.GetLine(), 10000, "UTF-8", true, "", false);
					FdylBonus fdylBonus = JsonConvert.DeserializeObject<FdylBonus>(text);
					Prize = (fdylBonus.bonus.max + decimal.Parse(fdylLoginResult.commissions.FirstOrDefault().value)).ToString();
				}
				catch
				{
				}
				// For 涨跌 lotteries, a landing URL for third-party platform 5003 is fetched and
				// handed to CgHelper.DoCgLogin. If no URL comes back, the whole login reports
				// failure even though the site session was created.
				if (AppState.ConfigurationState.Lottery.Name.Contains("涨跌"))
				{
					text = string.Empty;
                    HttpHelper.GetResponse1(ref text, string.Concat(new string[]
					{
						base.GetLine(),
						"/api/v1/3rd-platforms/id=5003/3rd-games/code=",
						GetBetsLotteryID(AppState.ConfigurationState.Lottery.Type),
						"/landing"
					}), "GET",null,  base.GetLine(), 10000, "UTF-8", true, "", false);
					FdCgLoginResponse fdCgLoginResponse = JsonConvert.DeserializeObject<FdCgLoginResponse>(text);
					if (!string.IsNullOrEmpty(fdCgLoginResponse?.url))
					{
						CgHelper.DoCgLogin(fdCgLoginResponse?.url, true);
					}
					else
					{
						pHint = "CG游戏登入失败，请确认";
						return false;
					}
				}
				return true;
			}
			return false;
		}

		public override string ParseBetResponse(string pResponseText)
		{
			if (pResponseText.Contains("{") && AppState.ConfigurationState.Lottery.Group == ConfigurationStatus.LotteryGroup.UpDown)
			{
				return AppHelper.UnescapeUnicode(AppHelper.ExtractBetween(pResponseText, "\"message\":\"", "\"", 0));
			}
			if ("投注成功".Equals(pResponseText))
			{
				return pResponseText;
			}
			try
			{
				FdylBetResult fdylBetResult = JsonConvert.DeserializeObject<FdylBetResult>(pResponseText);
				// A JSON body with no message counts as success. Bodies that are not JSON, or that
				// deserialize to null, fall to the catch and are returned unchanged.
				if (string.IsNullOrEmpty(fdylBetResult.message))
				{
					return "投注成功";
				}
				return fdylBetResult.message;
			}
			catch
			{
			}
			return pResponseText;
		}

		public override bool CheckReturn(string pResponseText, bool pIsChange)
		{
			// Exact match only, so success means ParseBetResponse returned its own "投注成功" or the
			// server sent that text as the message.
			return pResponseText.Equals("投注成功");
		}

		public override bool CheckBreakConnect(string pHint)
		{
			// A hint containing 立即登录 (log in now) is taken as a lost session.
			return pHint.Contains("立即登录");
		}

		public override bool BetsMain(ConfigurationStatus.SCPlan plan, ref string pHint)
		{
			// Wraps the single plan so both overloads share the combined-bet path.
			List<ConfigurationStatus.SCPlan> planList = new List<ConfigurationStatus.SCPlan>
			{
				plan
			};
			return this.BetsMain(planList, ref pHint);
		}

		public override bool BetsMain(List<ConfigurationStatus.SCPlan> planList, ref string pHint)
		{
			if (AppState.ConfigurationState.Lottery.Group == ConfigurationStatus.LotteryGroup.UpDown)
			{
				// UpDown bets go entirely through CgHelper, using the Prize set at login or by
				// GetPrize.
				return CgHelper.Bet(GetBetsLotteryID(AppState.ConfigurationState.Lottery.Type), Prize, planList, ref pHint);
			}
			bool result = false;
			List<object> o3 = new List<object>();
			try
			{
				// The first plan decides the bet URL and the issue number for the whole batch. An
				// empty planList throws here, is logged, and returns false.
				ConfigurationStatus.SCPlan sCPlan = planList[0];
				string betsLine = this.GetBetsLine(sCPlan.Type);
				string line = this.GetLine();
				string text = "";
				// One bet item is built for each number group that is not excluded, within each
				// non-IsMNBets plan. All items go to the site in a single POST.
				foreach (ConfigurationStatus.SCPlan sCPlan2 in planList)
				{
					if (!sCPlan2.IsMNBets)
					{
						Dictionary<string, Dictionary<string, List<string>>> dictionary_ = sCPlan2.Dictionary_0;
						foreach (string key in dictionary_.Keys)
						{
							Dictionary<string, List<string>> dictionary = dictionary_[key];
							foreach (string text2 in dictionary.Keys)
							{
								if (!sCPlan2.IsExcluded(text2, true))
								{
									List<string> pPTNumberList = sCPlan2.GetPTNumberList(dictionary[text2]);
									sCPlan2.FNNumber(text2);
									string rxwzString = this.GetRXWZString(sCPlan2.RXWZ);
									// For dragon-tiger on this group, the positions come from the
									// play name rather than RXWZ. For example, "龙虎万千" becomes "万千"
									// and then "万,千".
									if (AppState.ConfigurationState.Lottery.Group == ConfigurationStatus.LotteryGroup.FuckSSC && sCPlan2.Play.StartsWith("龙虎"))
									{
										string text3 = sCPlan2.Play.Replace("龙虎", string.Empty);
										char[] array = text3.ToArray<char>();
										rxwzString = string.Join(",", array.Select((char t) => t.ToString()).ToArray<string>());
									}
									// multiple comes from AutoTimes for this number group and is
									// converted to int. amountPerBet is the plan's Money, and
									// rebate is always 0.
									object item = new
									{
										playId = this.GetPlayMethodID(sCPlan2.Type, sCPlan2.Play),
										betcontent = this.GetNumberList1(pPTNumberList, sCPlan2.Play, null),
										weizhi = rxwzString,
										multiple = Convert.ToInt32(sCPlan2.AutoTimes(text2, true)),
										amountPerBet = sCPlan2.Money,
										rebate = 0
									};
									o3.Add(item);
								}
							}
						}
					}
				}
				// If every plan was skipped or excluded, no request is sent and the batch is
				// reported as a success.
				if (o3.Count == 0)
				{
					result = true;
					pHint = "投注成功";
				}
				else
				{
					// walletCode 100 is the same wallet whose balance GetAccountsMem reads.
					var obj = new
					{
						walletCode = 100,
						data = o3,
						password = this.BetPassword
					};
					HttpHelper.GetResponse1(ref text, betsLine.Replace("#", sCPlan.CurrentExpect), "POST", JsonConvert.SerializeObject(obj), line, AppState.IoTimeout, "UTF-8", true, "", true);
					FdylBetResult fdylBetResult = JsonConvert.DeserializeObject<FdylBetResult>(text);
					// Code 888.007.422 means a bet password is required. The user is prompted, the
					// answer is stored in BetPassword, and false is returned with pHint unchanged,
					// so the bet goes through only when it is placed again.
					if ("RequestValidationError".Equals(fdylBetResult.type) && "888.007.422".Equals(fdylBetResult.code))
					{
						this.BetPassword = AppHelper.ShowInputBox("请输入投注密码, " + fdylBetResult.message, "", "", false, "");
						result = false;
					}
					else
					{
						// Success requires a print record with a non-empty id. pHint gets the
						// parsed server message whether or not that holds.
						result = (fdylBetResult.print != null && fdylBetResult.print.id.Length > 0);
						pHint = this.ParseBetResponse(text);
					}
				}
			}
			catch (Exception ex)
			{
				// Logs the serialized items together with the stack trace. result stays false.
				WebLog.WebLogAgent.Error("投注报错:" + JsonConvert.SerializeObject(o3) + " " + ex.StackTrace);
				ErrorLogger.LogError(ex.ToString(), "");
			}
			return result;
		}

        /// <summary>
        /// 组装投注内容
        /// </summary>
        public override string GetNumberList1(List<string> pNumberList, string playName, List<int> pRXWZ = null)
		{
			string text = "";
			// Formats numbers per lottery group and play. Branch order matters within each group:
			// earlier name checks win, and groups not listed here return an empty string.
			if (AppState.ConfigurationState.Lottery.Group == ConfigurationStatus.LotteryGroup.FuckSSC)
			{
				if (AppHelper.IsMultiplePlay(playName))
				{
					List<string> list = new List<string>();
					for (int i = 0; i < pNumberList.Count; i++)
					{
						string item = pNumberList[i];
						list.Add(item);
					}
					text = AppHelper.JoinStrings(list, ",");
					// Removing "*" here, and after each slot layout below, also strips any "*"
					// inside the numbers themselves.
					text = text.Replace("*", "");
				}
				else if (playName.Contains("一帆风顺") || playName.Contains("好事成双"))
				{
					text = string.Join(",", pNumberList.ToArray());
				}
				else if (playName.Contains("二大小单双"))
				{
					// Takes only the first entry and turns "-" into ",".
					text = pNumberList.FirstOrDefault();
					text = text.Replace("-", ",");
				}
				else if (((playName.Contains("组三") || playName.Contains("组六") || playName.Contains("组选")) && playName.Contains("复式")) || playName.Contains("不定位"))
				{
					text = AppHelper.JoinStrings(pNumberList, ",");
				}
				else if (!playName.Contains("定位胆"))
				{
					if (AppHelper.IsDragonTigerPlay(playName))
					{
						text = AppHelper.JoinStrings(pNumberList, ",");
					}
					else if (AppHelper.IsUnorderedPlay(playName))
					{
						text = AppHelper.ConcatStrings(pNumberList);
					}
					else if (AppHelper.IsMixedGroupPlay(playName))
					{
						text = AppHelper.JoinStrings(pNumberList, ",");
					}
					else if (AppHelper.IsGroupPlay(playName))
					{
						if (playName.Contains("复式"))
						{
							text = AppHelper.ConcatStrings(pNumberList);
						}
						else
						{
							text = AppHelper.JoinStrings(pNumberList, ",");
						}
					}
					else
					{
						text = AppHelper.JoinStrings(pNumberList, ",");
					}
				}
				else
				{
					// The fourth character of the play name is looked up in PositionIndexMap to
					// get a slot from 0 to 4. Five comma-joined slots are built, with only that
					// slot filled. For example, slot 2 holding X gives "*,*,X,*,*" and then
					// ",,X,,".
					int num = AppState.PositionIndexMap[playName[3].ToString()];
					List<string> list2 = new List<string>();
					for (int j = 0; j < 5; j++)
					{
						string text2 = "*";
						if (j == num)
						{
							text2 = AppHelper.ConcatStrings(pNumberList);
						}
						list2.Add(text2);
					}
					text = AppHelper.JoinStrings(list2, ",");
					text = text.Replace("*", "");
				}
			}
			else if (AppState.ConfigurationState.Lottery.Group == ConfigurationStatus.LotteryGroup.GP11X5)
			{
				if (AppHelper.IsSingleEntryPlay(playName))
				{
					text = AppHelper.JoinStrings(pNumberList, ",");
				}
				else if (AppHelper.IsMultiplePlay(playName))
				{
					// Multiple plays on this group join numbers with spaces rather than commas.
					// Plays that are neither single-entry nor multiple get an empty string.
					text = AppHelper.JoinStrings(pNumberList, " ");
				}
			}
			else if (AppState.ConfigurationState.Lottery.Group == ConfigurationStatus.LotteryGroup.GPPK10)
			{
				if (AppHelper.IsSingleEntryPlay(playName))
				{
					text = AppHelper.JoinStrings(pNumberList, ",");
				}
				else if (AppHelper.IsMultiplePlay(playName))
				{
					text = AppHelper.JoinStrings(pNumberList, ",");
					text = text.Replace("*", "");
				}
				else if (AppHelper.IsSumValuePlay(playName))
				{
					text = AppHelper.JoinStrings(pNumberList, ",");
				}
				else
				{
					int num2 = -1;
					// The slot is 0 for 冠军, 1 for 亚军, and otherwise ParseRankFromText minus 1. The
					// layout has 10 slots (1 for 猜冠军猜冠军), and numbers within the slot are
					// space-joined. For example, rank 3 holding X gives ",,X,,,,,,,".
					num2 = ((!playName.Contains("冠军")) ? (playName.Contains("亚军") ? 1 : (AppHelper.ParseRankFromText(playName) - 1)) : 0);
					List<string> list3 = new List<string>();
					int num3 = (playName == "猜冠军猜冠军") ? 1 : 10;
					for (int k = 0; k < num3; k++)
					{
						string text3 = "*";
						if (k == num2)
						{
							text3 = AppHelper.JoinStrings(pNumberList, " ");
						}
						list3.Add(text3);
					}
					text = AppHelper.JoinStrings(list3, ",");
					text = text.Replace("*", "");
				}
			}
			else if (AppState.ConfigurationState.Lottery.Group == ConfigurationStatus.LotteryGroup.PK6)
			{
				if (AppHelper.IsSingleEntryPlay(playName))
				{
					text = AppHelper.JoinStrings(pNumberList, ",");
				}
				else if (AppHelper.IsMultiplePlay(playName) || playName.Equals("定位胆定位胆"))
				{
					text = AppHelper.JoinStrings(pNumberList, ",");
					text = text.Replace("*", "");
				}
				else
				{
					int num4 = -1;
					// Same slot rules as the previous group, but with 6 slots.
					num4 = ((!playName.Contains("冠军")) ? (playName.Contains("亚军") ? 1 : (AppHelper.ParseRankFromText(playName) - 1)) : 0);
					List<string> list4 = new List<string>();
					int num5 = (playName == "猜冠军猜冠军") ? 1 : 6;
					for (int l = 0; l < num5; l++)
					{
						string text4 = "*";
						if (l == num4)
						{
							text4 = AppHelper.JoinStrings(pNumberList, " ");
						}
						list4.Add(text4);
					}
					text = AppHelper.JoinStrings(list4, ",");
					text = text.Replace("*", "");
				}
			}
			return text;
		}

		public override string GetRXWZString(List<int> pRXWZ)
		{
			string text = "";
			// Positions are 0-based and shifted to 1–5, then each digit is replaced by a position
			// name. For example, [0, 3] gives "1,4" and then "万,十". A null list gives "". Values
			// outside 0–4 are not mapped to names.
			if (pRXWZ != null)
			{
				List<int> list = new List<int>();
				for (int i = 0; i < pRXWZ.Count; i++)
				{
					list.Add(pRXWZ[i] + 1);
				}
				text = AppHelper.JoinInts(list, ",");
			}
			text = text.Replace("1", "万");
			text = text.Replace("2", "千");
			text = text.Replace("3", "百");
			text = text.Replace("4", "十");
			return text.Replace("5", "个");
		}

		public override string GetBetsLotteryID(ConfigurationStatus.LotteryType pType)
		{
			string result = string.Empty;
			// On a miss, TryGetValue sets result to null, so callers get null rather than the
			// empty string it started as.
			AppState.AccountData.Configuration.LotteryPlatformMapping.TryGetValue(pType.ToString(), out result);
			return result;
		}

		public override string GetPlayMethodID(ConfigurationStatus.LotteryType pType, string playName)
		{
			// Maps a play name to the site's play id for the current lottery group. Names that are
			// not listed give an empty string. GetPrize uses the same id to find the play's
			// awards.
			string text = "";
			if (AppState.ConfigurationState.Lottery.Group == ConfigurationStatus.LotteryGroup.FuckSSC)
			{
				switch (playName)
				{
				case "前三直选单式": text = "50"; break;
				case "前三直选复式": text = "49"; break;
				case "前三组三复式": text = "54"; break;
				case "前三组三单式": text = "55"; break;
				case "前三组六复式": text = "56"; break;
				case "前三组六单式": text = "57"; break;
				case "前三混合组选": text = "58"; break;
				case "后三直选单式": text = "22"; break;
				case "后三直选复式": text = "21"; break;
				case "后三组三复式": text = "26"; break;
				case "后三组三单式": text = "27"; break;
				case "后三组六复式": text = "28"; break;
				case "后三组六单式": text = "29"; break;
				case "后三混合组选": text = "30"; break;
				case "中三直选单式": text = "36"; break;
				case "中三直选复式": text = "35"; break;
				case "中三组三复式": text = "40"; break;
				case "中三组三单式": text = "41"; break;
				case "中三组六复式": text = "42"; break;
				case "中三组六单式": text = "43"; break;
				case "中三混合组选": text = "44"; break;
				case "前二直选单式": text = "72"; break;
				case "前二直选复式": text = "71"; break;
				case "前二组选单式": text = "76"; break;
				case "前二组选复式": text = "75"; break;
				case "后二直选单式": text = "64"; break;
				case "后二直选复式": text = "63"; break;
				case "后二组选单式": text = "68"; break;
				case "后二组选复式": text = "67"; break;
				case "后四直选单式": text = "15"; break;
				case "后四直选复式": text = "14"; break;
				case "五星直选单式": text = "2"; break;
				case "五星直选复式": text = "1"; break;
				case "任三直选单式": text = "99"; break;
				case "任三直选复式": text = "98"; break;
				case "任三组三单式": text = "102"; break;
				case "任三组三复式": text = "101"; break;
				case "任三组六单式": text = "104"; break;
				case "任三组六复式": text = "103"; break;
				case "任三混合组选": text = "105"; break;
				case "任二直选单式": text = "93"; break;
				case "任二直选复式": text = "92"; break;
				case "任二组选单式": text = "96"; break;
				case "任二组选复式": text = "95"; break;
				case "任四直选单式": text = "108"; break;
				case "任四直选复式": text = "107"; break;
				case "不定位前四一码": text = "51002"; break;
				case "不定位前四二码": text = "51003"; break;
				case "不定位后四一码": text = "84"; break;
				case "不定位后四二码": text = "85"; break;
				case "不定位五星二码": text = "86"; break;
				case "不定位五星三码": text = "87"; break;
				case "不定位前三一码": text = "81"; break;
				case "不定位前三二码": text = "83"; break;
				case "不定位后三一码": text = "80"; break;
				case "不定位后三二码": text = "82"; break;
				case "不定位中三一码": text = "51004"; break;
				case "不定位中三二码": text = "51005"; break;
				case "前三组选包胆": text = "60"; break;
				case "中三组选包胆": text = "46"; break;
				case "后三组选包胆": text = "32"; break;
				case "前二组选包胆": text = "78"; break;
				case "后二组选包胆": text = "70"; break;
				case "任二直选和值": text = "94"; break;
				case "任三直选和值": text = "100"; break;
				case "任二组选和值": text = "97"; break;
				case "任三组选和值": text = "106"; break;
				case "趣味一帆风顺": text = "10"; break;
				case "趣味好事成双": text = "11"; break;
				case "大小单双前二大小单双": text = "88"; break;
				case "大小单双后二大小单双": text = "89"; break;
				case "前四直选单式": text = "121"; break;
				case "前四直选复式": text = "120"; break;
				case "前四组选24": text = "123"; break;
				case "后四组选24": text = "17"; break;
				// Every dragon-tiger pair shares one id. The positions travel in weizhi instead.
				case "龙虎万千":
				case "龙虎万百":
				case "龙虎万十":
				case "龙虎万个":
				case "龙虎千百":
				case "龙虎千十":
				case "龙虎千个":
				case "龙虎百十":
				case "龙虎百个":
				case "龙虎十个":
					text = "119";
					break;
				default:
					// Any other name containing 定位胆 maps to one id, and the digit position is
					// carried in the bet content.
					if (playName.Contains("定位胆"))
					{
						text = "79";
					}
					break;
				}
			}
			else if (AppState.ConfigurationState.Lottery.Group == ConfigurationStatus.LotteryGroup.GP11X5)
			{
				switch (playName)
				{
				case "前三直选单式": text = "202"; break;
				case "前二直选单式": text = "207"; break;
				case "任选复式一中一": text = "215"; break;
				case "任选单式一中一": text = "223"; break;
				case "任选复式二中二": text = "216"; break;
				case "任选单式二中二": text = "224"; break;
				case "任选复式三中三": text = "217"; break;
				case "任选单式三中三": text = "225"; break;
				case "任选复式四中四": text = "218"; break;
				case "任选单式四中四": text = "226"; break;
				case "任选复式五中五": text = "219"; break;
				case "任选单式五中五": text = "227"; break;
				}
			}
			else if (AppState.ConfigurationState.Lottery.Group == ConfigurationStatus.LotteryGroup.GPPK10)
			{
				switch (playName)
				{
				case "猜前三单式": text = "606"; break;
				case "猜前三复式": text = "605"; break;
				case "猜前二单式": text = "604"; break;
				case "猜前二复式": text = "603"; break;
				case "猜前四单式": text = "608"; break;
				case "猜前四复式": text = "607"; break;
				case "猜前五单式": text = "610"; break;
				case "猜前五复式": text = "609"; break;
				case "猜冠军猜冠军": text = "602"; break;
				default:
					if (playName.Contains("定位胆"))
					{
						text = "601";
					}
					break;
				}
			}
			else if (AppState.ConfigurationState.Lottery.Group == ConfigurationStatus.LotteryGroup.PK6)
			{
				// Checks run in this order, and only on substrings. Within each 猜 family, a name
				// containing 单式 gets the odd id and any other name gets the even one.
				if (playName.Contains("定位胆"))
				{
					text = "160001";
					return text;
				}
				if (playName.Contains("猜冠亚"))
				{
					if (playName.Contains("单式"))
					{
						return "160003";
					}
					return "160002";
				}
				else if (playName.Contains("猜前三"))
				{
					if (playName.Contains("单式"))
					{
						return "160005";
					}
					return "160004";
				}
				else if (playName.Contains("猜前四"))
				{
					if (playName.Contains("单式"))
					{
						return "160007";
					}
					return "160006";
				}
				else if (playName.Contains("猜前五"))
				{
					if (playName.Contains("单式"))
					{
						return "160009";
					}
					return "160008";
				}
			}
			else if (AppState.ConfigurationState.Lottery.Group == ConfigurationStatus.LotteryGroup.UpDown)
			{
				// UpDown always returns "1".
				text = "1";
				return text;
			}
			return text;
		}

		/// <summary>
		/// Holds the play id for the FirstOrDefault predicate in GetPrize. Matching is exact,
		/// case-sensitive string equality on FdylOdds.id.
		/// </summary>
		private sealed class GameIdFilter
		{
			public string gameId;

			internal bool MatchesGameId(FdylOdds t)
			{
				return t.id.Equals(this.gameId);
			}
		}

		/// <summary>
		/// Holds the site URI for the cookie search in WebLoginMain. The cookie's Domain must equal
		/// the host exactly, so a cookie stored with a leading-dot domain does not match.
		/// </summary>
		private sealed class CookieDomainFilter
		{
			public Uri uri;

			internal bool MatchesDomain(Cookie t)
			{
				return t.Domain.Equals(this.uri.Host);
			}
		}
	}
}
