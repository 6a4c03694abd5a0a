/*
 * The 自动投注 page's platform jobs, tried through the window as Program builds it, behind the
 * licence login (NoWebLogin set by the test), against the stand-in: choosing a platform and its
 * lines, adding and deleting a line, logging in and out, the draws in the header and the grid,
 * and the error paths. One window (TestWindow) serves the tests of the class.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Win32;
using Xunit;

namespace IntelligentPlanning.Tests
{
    /// <summary>
    /// The stand-in and one window started for it as a new user: no saved settings and no cached
    /// platform list; a build whose balance is kept per currency, as the dzyl family's is, with
    /// the lines timed.
    /// </summary>
    public sealed class LoginWindow : IDisposable
    {
        public readonly StandIn StandIn = new StandIn();
        public readonly TestWindow W;
        private readonly AppDomain domain;

        public LoginWindow()
        {
            Registry.CurrentUser.DeleteSubKeyTree("software\\GARVERIA\\CXGGJ\\DlgConfig\\" + AppState.AppCnName, false);
            // A build with balance types, started as its config file says.
            File.WriteAllText(StandIn.ConfigFile, File.ReadAllText(StandIn.ConfigFile).Replace("\"IsSelectBalanceType\" value=\"false\"", "\"IsSelectBalanceType\" value=\"true\""));
            W = TestWindow.Open(StandIn, out domain, (b, a) =>
            {
                AppState.AccountData.Configuration.IsSpeedLine = true;
                // The stand-in's id of 重庆时时彩, for the platforms that take it from the account.
                AppState.AccountData.Configuration.LotteryPlatformMapping["CQSSC"] = "1";
                return "";
            });
        }

        public void Dispose()
        {
            TestWindow.Close(W, domain);
            StandIn.Dispose();
            Registry.CurrentUser.DeleteSubKeyTree("software\\GARVERIA\\CXGGJ\\DlgConfig\\" + AppState.AppCnName, false);
        }
    }

    public class LoginJobTests : IClassFixture<LoginWindow>
    {
        private readonly TestWindow w;

        public LoginJobTests(LoginWindow fixture)
        {
            w = fixture.W;
        }

        /// <summary>
        /// The member at a dotted path from a window field, or from AppState or AppStatus when the
        /// path starts with one; with a value given, it is set (converted to the member's type).
        /// </summary>
        private static object Walk(AutoBetsWindow window, string path, string value)
        {
            string[] parts = path.Split('.');
            Type type = parts[0] == "AppState" ? typeof(AppState) : parts[0] == "AppStatus" ? typeof(AppStatus) : null;
            object target = type == null ? TestWindow.Get<object>(window, parts[0]) : null;
            type = type ?? target.GetType();
            for (int i = 1; i < parts.Length; i++)
            {
                BindingFlags flags = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Static | BindingFlags.Instance;
                PropertyInfo property = type.GetProperty(parts[i], flags);
                FieldInfo field = property == null ? type.GetField(parts[i], flags) : null;
                if (i == parts.Length - 1 && value != null)
                {
                    Type to = property?.PropertyType ?? field.FieldType;
                    object converted = to == typeof(object) ? value : Convert.ChangeType(value, to);
                    if (property != null)
                        property.SetValue(target, converted);
                    else
                        field.SetValue(target, converted);
                    return null;
                }
                target = property != null ? property.GetValue(target) : field.GetValue(target);
                type = target?.GetType();
            }
            return target;
        }

        private string Get(string path) => w.Ui((b, a) => Convert.ToString(Walk(b.Window, a, null)), path);

        /// <summary>
        /// Sets the value on the window's thread; a dialog its handler shows is answered.
        /// </summary>
        private void Set(string path, object value) => w.Ui((b, a) => { int i = a.IndexOf('='); Walk(b.Window, a.Substring(0, i), a.Substring(i + 1)); return ""; }, path + "=" + value);

        /// <summary>
        /// Runs a handler of the window as a click does.
        /// </summary>
        private void Call(string method) => w.Ui((b, a) => { TestWindow.Call(b.Window, a, null, EventArgs.Empty); return ""; }, method);

        /// <summary>
        /// The answer the next input box gets.
        /// </summary>
        private void Answer(string input) => w.Ui((b, a) => { b.Answers.Enqueue(a); return ""; }, input);

        /// <summary>
        /// Whether a message or input box with the text was shown (and answered).
        /// </summary>
        private bool Shown(string text) => w.Ui((b, a) => b.Messages.Any(m => m.Contains(a)) ? "ok" : "", text) == "ok";

        private string Cell(string grid, int row, int column) => w.Ui((b, a) => { string[] at = a.Split(','); return Convert.ToString(TestWindow.Get<DataGridView>(b.Window, at[0]).Rows[int.Parse(at[1])].Cells[int.Parse(at[2])].Value); }, grid + "," + row + "," + column);

        private void Select(string grid, int row) => w.Ui((b, a) => { string[] at = a.Split(','); TestWindow.Get<DataGridView>(b.Window, at[0]).Rows[int.Parse(at[1])].Selected = true; return ""; }, grid + "," + row);

        private void Until(Func<bool> done, string what)
        {
            for (int i = 0; !done(); i++)
            {
                Assert.True(i < 150, what);
                Thread.Sleep(200);
            }
        }

        private void Choose(string platform)
        {
            Set("Cbb_LoginPT.SelectedItem", platform);
            Until(() => Get("AppState.PrizeService.PTName") == platform && Get("Egv_PTLineList.RowCount") != "0", platform);
        }

        private void LogIn(string id, string password)
        {
            Set("Txt_ID.Text", id);
            Set("Txt_PW.Text", password);
            Call("Ckb_Login_Click");
        }

        [Fact]
        public void ChoosingAPlatformShowsItsTimedLinesAndItsStoredAccount()
        {
            Choose("测试GDYL");
            Set("Txt_ID.Text", "gd-user");
            Choose("测试DZYL");
            Assert.Equal("dzyl", Get("AppState.PrizeService.PTID"));
            Assert.Equal("", Get("Txt_ID.Text"));
            Until(() => Cell("Egv_PTLineList", 0, 1).EndsWith("ms"), "the line is timed");
            Choose("测试GDYL");
            Assert.Equal("gd-user", Get("Txt_ID.Text"));
        }

        [Fact]
        public void ALineThatDoesNotAnswerIsTimedLastFailsTheLoginAndIsDeleted()
        {
            Choose("测试XBYL");
            Answer("127.0.0.2");
            Answer("http://127.0.0.2/x");
            Call("Ckb_AddLine_Click");
            Assert.True(Shown("请输入添加平台线路") && Shown("线路【127.0.0.2】格式不正确"));
            Until(() => Get("Egv_PTLineList.RowCount") == "2", "added");
            Assert.Equal("http://127.0.0.2", Cell("Egv_PTLineList", 0, 0));
            // Chosen again, the lines are timed and the one that does not answer goes last.
            Choose("测试GDYL");
            Choose("测试XBYL");
            Until(() => Cell("Egv_PTLineList", 1, 1) == "延迟", "timed");
            Assert.Equal("http://127.0.0.2", Cell("Egv_PTLineList", 1, 0));
            Select("Egv_PTLineList", 1);
            LogIn("test", "123456");
            Until(() => Get("Ckb_Login.Enabled") == "True" && Get("Lbl_LoginHint.Text") != "", "login ended");
            Assert.Equal("False", Get("AppState.PrizeService.PTLoginStatus"));
            Select("Egv_PTLineList", 1);
            Call("Ckb_DeleteLine_Click");
            Assert.True(Shown("是否要删除当前选中服务器？"));
            Until(() => Get("Egv_PTLineList.RowCount") == "1", "deleted");
            Assert.NotEqual("延迟", Cell("Egv_PTLineList", 0, 1));
            string newLines = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "PTLine", "newlines.txt");
            Assert.Equal("[]", File.ReadAllText(newLines));
            Call("Ckb_RrfreshPTLine_Click");
            Assert.True(Shown("是否要更新所有平台的线路？") && Shown("平台线路更新成功！"));
            Assert.False(File.Exists(newLines));
            Assert.Equal("1", Get("Egv_PTLineList.RowCount"));
        }

        [Fact]
        public void LoginShowsTheAccountBalanceAndDrawsAndLogoutClearsThem()
        {
            Choose("测试DZYL");
            Set("Cbb_Lottery.SelectedItem", "重庆时时彩");
            LogIn("test", "123456");
            Until(() => Get("Lbl_IDValue.Text") == "test" && Get("Lbl_BankBalanceValue.Text").Contains("10000"), "logged in");
            Assert.Equal("退出登录", Get("Ckb_Login.Text"));
            // The line grid paints the login's line 使用 again (in the normal colour its painting sets).
            Until(() => w.Ui((b, a) => TestWindow.Get<DataGridView>(b.Window, "Egv_PTLineList").Rows[AppState.PrizeService.LineList.IndexOf(AppState.PrizeService.LoginUrl)].Cells[1].Style.ForeColor == AppState.GetNormalColor() ? "ok" : "") == "ok", "the line repainted");
            Assert.Equal("True", Get("Ckb_Login.Enabled"));
            Until(() => Get("Lbl_CurrentExpect.Text").Contains("重庆时时彩 第"), "draws");
            // The window starts settling in 美元: a 元 note is staked at the site's rate of the dollar.
            Until(() => w.Ui((b, a) => AppStatus.CurrencyExchangeRate.Count > 0 ? AppStatus.SettleCurrencyType + "|" + b.Window.GetBetMoney(ConfigurationStatus.SCUnitType.Yuan) : "", "") == "1|14.40", "priced in 美元");
            Assert.StartsWith("距第 ", Get("Lbl_NextExpect.Text") + "\n");
            // The 加载中... boxes of the draw refreshes are gone.
            Assert.Equal("0", w.Ui((b, a) => Application.OpenForms.OfType<FrmRunProgress>().Count().ToString()));
            // The login sets the header; the grid is sized by the runner's first refresh, which may come later.
            Until(() => Get("Egv_DataList.RowCount") != "0" && Get("Egv_DataList.RowCount") == Get("AppState.FilteredOpenDataList.Count"), "the draws in the grid");
            // The stand-in draws every two seconds: the next round of the runner brings a new one,
            // told in the tray with 开奖提示 ticked.
            Set("Ckb_OpenHint.Checked", true);
            string header = Get("Lbl_CurrentExpect.Text");
            Until(() => Get("Lbl_CurrentExpect.Text") != header, "a new draw");
            Assert.Equal("重庆时时彩 第 " + Cell("Egv_DataList", 0, 0) + " 期开奖号码", Get("Lbl_CurrentExpect.Text"));
            Assert.StartsWith("重庆时时彩 第" + Cell("Egv_DataList", 0, 0) + "期开奖号码为：", Get("TrayIcon.Text"));

            // The balance is kept per currency; the ID can be hidden.
            Set("Cbb_BalanceType.SelectedItem", "CNY");
            Assert.True(Shown("是否清空【自动投注】的投注记录？"));
            Until(() => Get("AppStatus.BalanceType") == "15", "CNY");
            Call("Ckb_ShowHideUser_Click");
            Until(() => Get("Ckb_ShowHideUser.Text") == "显示", "hidden");
            Assert.Equal("False", Get("Lbl_IDValue.Visible"));

            Call("Ckb_Login_Click");
            Until(() => Get("Ckb_Login.Text") == "平台登录", "logged out");
            Assert.Equal("", Get("Lbl_CurrentExpect.Text"));
            Assert.Equal("0", Get("Lbl_BankBalanceValue.Text"));
            Assert.Equal("False", Get("Tab_Main.Enabled"));
        }

        /// <summary>
        /// Settled in 美元 with the balance kept in yuan, a note is staked and wins at the dollar's
        /// rate (the stand-in's 7.2 on its prize of 19.6): the balance moves by the gain shown.
        /// </summary>
        [Fact]
        public void ADollarBetIsStakedAndWonAtTheDollarsRate()
        {
            Choose("测试DZYL");
            Set("Cbb_Lottery.SelectedItem", "重庆时时彩");
            LogIn("test", "123456");
            Until(() => Get("Lbl_IDValue.Text") == "test" && Get("AppStatus.CurrencyExchangeRate.Count") != "0", "logged in");
            Set("Cbb_BalanceType.SelectedItem", "CNY");
            Until(() => Get("AppStatus.BalanceType") == "15", "CNY");
            Set("rb_currency_usd.Checked", true);
            w.MakeScheme("美元", "1");
            double before = double.Parse(Get("Lbl_BankBalanceValue.Text"));
            w.Bets(false);
            string plan = w.WaitFor((b, a) =>
            {
                List<ConfigurationStatus.SCPlan> plans = TestWindow.Get<Dictionary<string, ConfigurationStatus.AutoBets>>(b.Window, "AutoBetsByName")["自动投注"].PlanList;
                return plans.Count > 0 && plans[0].State == plans[0].AlreadLottery ? plans[0].Money + "|" + plans[0].Mode + "|" + plans[0].Gain : "";
            });
            w.Bets(false);
            Assert.StartsWith("14.4|141.12|", plan);
            double gain = double.Parse(plan.Split('|')[2]);
            Until(() => { Call("Ckb_RefreshUser_Click"); return Math.Abs(double.Parse(Get("Lbl_BankBalanceValue.Text")) - before - gain) < 0.001; }, "the balance moved by " + gain);
            Call("Ckb_Login_Click");
            Until(() => Get("Ckb_Login.Text") == "平台登录", "logged out");
        }

        [Fact]
        public void AWrongPasswordShowsThePlatformsMessageAndFreesTheButton()
        {
            Choose("测试GDYL");
            LogIn("test", "wrong");
            Until(() => Get("Ckb_Login.Enabled") == "True" && Get("Lbl_LoginHint.Text") != "", "login ended");
            Assert.Equal("帐号密码输入错误", Get("Lbl_LoginHint.Text"));
            Assert.Equal("平台登录", Get("Ckb_Login.Text"));
            Assert.Equal("False", Get("AppState.PrizeService.IsLoginRun"));
        }

        /// <summary>
        /// The runner's login thread may take the login up as soon as it is asked for, before the
        /// window has handed over the account and the line: the login still goes through.
        /// </summary>
        [Fact]
        public void ALoginTakenUpAtOnceByTheRunnerGoesThrough()
        {
            Choose("测试GDYL");
            w.Ui((b, a) =>
            {
                Label hint = TestWindow.Get<Label>(b.Window, "Lbl_LoginHint");
                EventHandler early = null;
                early = (s, e) =>
                {
                    hint.TextChanged -= early;
                    Thread runner = new Thread(() => { int n = 0; AppState.analysisVerifyCodeDelegate_0("", ref n); });
                    runner.Start();
                    runner.Join(1000);
                };
                hint.TextChanged += early;
                return "";
            });
            LogIn("test", "123456");
            Until(() => Get("Ckb_Login.Enabled") == "True", "login ended");
            Assert.Equal("True", Get("AppState.PrizeService.PTLoginStatus"));
            Call("Ckb_Login_Click");
            Until(() => Get("Ckb_Login.Text") == "平台登录", "logged out");
        }

        [Fact]
        public void ALoginCancelledAtOnceIsNotMade()
        {
            Choose("测试GDYL");
            w.Ui((b, a) =>
            {
                TestWindow.Get<TextBox>(b.Window, "Txt_ID").Text = "test";
                TestWindow.Get<TextBox>(b.Window, "Txt_PW").Text = "123456";
                TestWindow.Call(b.Window, "Ckb_Login_Click", null, EventArgs.Empty);
                TestWindow.Call(b.Window, "Ckb_RefreshUser_Click", null, EventArgs.Empty);
                return "";
            });
            Until(() => Get("Ckb_Login.Enabled") == "True", "login ended");
            Assert.Equal("登录已取消", Get("Lbl_LoginHint.Text"));
            Assert.Equal("False", Get("AppState.PrizeService.PTLoginStatus"));
        }

        [Fact]
        public void TheOfficialFilterKeepsTheScheduledLotteriesAndAChoiceResetsTheLottery()
        {
            Set("Cbb_Lottery.SelectedItem", "腾讯分分彩");
            Assert.Equal("TXFFC", Get("AppState.ConfigurationState.Lottery.ID"));
            string all = Get("Cbb_Lottery.Items.Count");
            Set("Ckb_GFCP.Checked", true);
            Assert.Equal("重庆时时彩", Get("Cbb_Lottery.Text"));
            Assert.Equal("CQSSC", Get("AppState.ConfigurationState.Lottery.ID"));
            Assert.Equal(Get("AppState.OfficialLotteryNames.Count"), Get("Cbb_Lottery.Items.Count"));
            Set("Ckb_GFCP.Checked", false);
            Assert.Equal(all, Get("Cbb_Lottery.Items.Count"));
        }

        [Fact]
        public void ACXGLotteryOffersTheDrawImport()
        {
            // 导入数据 shows on the backtest page for the lotteries of CXG draws only.
            string before = Get("Cbb_Lottery.Text"), page = Get("Tab_Main.SelectedIndex");
            w.Ui((b, a) => { TestWindow.Get<TabControl>(b.Window, "Tab_Main").SelectedTab = TestWindow.Get<TabPage>(b.Window, "tjBetsTab"); return ""; });
            Set("Cbb_Lottery.SelectedItem", "TJ360FFC");
            string shown = Get("Ckb_ImportCXG.Visible");
            Set("Cbb_Lottery.SelectedItem", before);
            shown += "|" + Get("Ckb_ImportCXG.Visible");
            Set("Tab_Main.SelectedIndex", page);
            Assert.Equal("True|False", shown);
        }

        /// <summary>
        /// VELTERIX keeps a balance per currency, its draws pushed by its socket: the login lists
        /// its types and shows the first one's balance.
        /// </summary>
        [Fact]
        public void AVelterixLoginListsItsBalanceTypes()
        {
            Choose("测试VELTERIX");
            Set("Cbb_Lottery.SelectedItem", "哈希分分彩");
            LogIn("test", "123456");
            Until(() => Get("Lbl_IDValue.Text") == "test" && Get("Lbl_BankBalanceValue.Text").Contains("10000"), "logged in");
            Assert.Equal("USDT|TRX|CNY", w.Ui((b, a) => string.Join("|", TestWindow.Get<ComboBox>(b.Window, "Cbb_BalanceType").Items.Cast<object>()), ""));
            Assert.Equal("0", Get("AppStatus.BalanceType"));
            Call("Ckb_Login_Click");
            Until(() => Get("Ckb_Login.Text") == "平台登录", "logged out");
        }

        [Fact]
        public void AnEmptyIdIsRefused()
        {
            LogIn("", "123456");
            Assert.True(Shown("输入账号不能为空！"));
            Assert.Equal("False", Get("AppState.PrizeService.IsLoginRun"));
        }
    }
}
