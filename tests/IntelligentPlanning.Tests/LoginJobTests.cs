/*
 * The 自动投注 page's platform jobs, tried through the window as Program builds it, behind the
 * licence login (NoWebLogin set by the test), against the stand-in: choosing a platform and its
 * lines, adding and deleting a line, logging in and out, the draws in the header and the grid,
 * and the error paths. The window runs in a domain of its own based in the bin folder (the
 * runner's shadow copy lies under the temp path, which the install check refuses), with the
 * program's config pointed at the stand-in; one window serves the tests of the class.
 */
using System;
using System.Diagnostics;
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
    /// Lives in the window's domain: starts the window on an STA thread and reads, sets and
    /// clicks its members by name on the UI thread.
    /// </summary>
    public class LoginWindowDriver : MarshalByRefObject
    {
        private AutoBetsWindow window;

        public string Error;

        public void Start()
        {
            // A build whose balance is kept per currency, as the dzyl family's is.
            AppInfo.IsSelectBalanceType = true;
            Clean();
            Thread thread = new Thread(() =>
            {
                try
                {
                    Application.ThreadException += (s, e) => Error = Error ?? e.Exception.ToString();
                    window = new AutoBetsWindow(new string[0]);
                    // Load loads the account configuration, then writes its (empty) app tag here.
                    ((TextBox)Field("Txt_AppName")).Text = "-";
                    ((TextBox)Field("Txt_AppName")).TextChanged += (s, e) =>
                    {
                        AppState.AccountData.Configuration.NoWebLogin = true;
                        AppState.AccountData.Configuration.IsSpeedLine = true;
                        // The stand-in's id of 重庆时时彩, for the platforms that take it from the account.
                        AppState.AccountData.Configuration.LotteryPlatformMapping["CQSSC"] = "1";
                    };
                    Program.MainForm = window;
                    Application.Run(window);
                }
                catch (Exception ex)
                {
                    Error = Error ?? ex.ToString();
                }
            });
            thread.SetApartmentState(ApartmentState.STA);
            thread.IsBackground = true;
            thread.Start();
            for (int i = 0; i < 600 && Error == null && (window == null || !window.IsHandleCreated || !(bool)Field("IsReady")); i++)
                Thread.Sleep(100);
            if (Error == null && !(bool)Field("IsReady"))
                Error = "the window did not start";
        }

        private object Field(string name)
        {
            return typeof(AutoBetsWindow).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(window);
        }

        /// <summary>
        /// The value at a dotted path from a window field, or from AppState or AppStatus when the
        /// path starts with one, as text.
        /// </summary>
        public string Get(string path)
        {
            return (string)window.Invoke(new Func<string>(() => Convert.ToString(Walk(path, null))));
        }

        /// <summary>
        /// Sets the value without waiting, as a change handler may show a dialog; later calls run
        /// after it.
        /// </summary>
        public void Set(string path, object value)
        {
            window.BeginInvoke(new Action(() => Walk(path, value)));
        }

        private object Walk(string path, object value)
        {
            string[] parts = path.Split('.');
            Type type = parts[0] == "AppState" ? typeof(AppState) : parts[0] == "AppStatus" ? typeof(AppStatus) : null;
            object target = type == null ? Field(parts[0]) : null;
            type = type ?? target.GetType();
            for (int i = 1; i < parts.Length; i++)
            {
                BindingFlags flags = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Static | BindingFlags.Instance;
                MemberInfo member = (MemberInfo)type.GetProperty(parts[i], flags) ?? type.GetField(parts[i], flags);
                if (i == parts.Length - 1 && value != null)
                {
                    if (member is PropertyInfo property)
                        property.SetValue(target, value);
                    else
                        ((FieldInfo)member).SetValue(target, value);
                    return null;
                }
                target = member is PropertyInfo p ? p.GetValue(target) : ((FieldInfo)member).GetValue(target);
                type = target?.GetType();
            }
            return target;
        }

        /// <summary>
        /// Runs a window method with a handler's (null, EventArgs.Empty) when it takes two
        /// arguments; it does not wait, as the method may show a dialog.
        /// </summary>
        public void Call(string method)
        {
            MethodInfo info = typeof(AutoBetsWindow).GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
            window.BeginInvoke(new Action(() => info.Invoke(window, info.GetParameters().Length == 2 ? new object[] { null, EventArgs.Empty } : new object[0])));
        }

        /// <summary>
        /// Waits for the message or input box the window shows, answers it (input, then 确定) and
        /// returns its text; "" when none comes.
        /// </summary>
        public string Answer(string input)
        {
            for (int i = 0; i < 100; i++)
            {
                string text = (string)window.Invoke(new Func<string>(() =>
                {
                    Form box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f is FrmMessageBox || f is FrmInputBox);
                    if (box == null)
                        return null;
                    BindingFlags flags = BindingFlags.Instance | BindingFlags.NonPublic;
                    string message = ((Label)box.GetType().GetField(box is FrmInputBox ? "Lbl_Hint" : "Lbl_Message", flags).GetValue(box)).Text;
                    if (box is FrmInputBox)
                        ((TextBox)box.GetType().GetField("Txt_Value", flags).GetValue(box)).Text = input;
                    box.GetType().GetMethod("Ckb_Ok_Click", flags).Invoke(box, new object[] { null, EventArgs.Empty });
                    return message;
                }));
                if (text != null)
                    return text;
                Thread.Sleep(100);
            }
            return "";
        }

        public string Cell(string grid, int row, int column)
        {
            return (string)window.Invoke(new Func<string>(() => Convert.ToString(((DataGridView)Field(grid)).Rows[row].Cells[column].Value)));
        }

        public void Select(string grid, int row)
        {
            window.Invoke(new Action(() => ((DataGridView)Field(grid)).Rows[row].Selected = true));
        }

        /// <summary>
        /// A new user: no saved settings and no cached platform list (with this stand-in's port).
        /// </summary>
        private static void Clean()
        {
            Registry.CurrentUser.DeleteSubKeyTree("software\\GARVERIA\\CXGGJ\\DlgConfig\\" + AppState.AppCnName, false);
            string lines = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "PTLine");
            if (Directory.Exists(lines))
                Directory.Delete(lines, true);
        }

        public void Stop()
        {
            window.Invoke(new Action(() =>
            {
                AppState.BackgroundThreads?.StopAll();
                window.Dispose();
                Application.ExitThread();
            }));
            Clean();
        }
    }

    /// <summary>
    /// The stand-in and one started window in a domain configured for it.
    /// </summary>
    public sealed class LoginWindow : IDisposable
    {
        public readonly StandIn StandIn = new StandIn();
        public readonly LoginWindowDriver Driver;
        private readonly AppDomain domain;

        public LoginWindow()
        {
            domain = AppDomain.CreateDomain("login", null, new AppDomainSetup { ApplicationBase = AppDomain.CurrentDomain.BaseDirectory, ConfigurationFile = StandIn.ConfigFile });
            Driver = (LoginWindowDriver)domain.CreateInstanceAndUnwrap(typeof(LoginWindowDriver).Assembly.FullName, typeof(LoginWindowDriver).FullName);
            Driver.Start();
        }

        public void Dispose()
        {
            try
            {
                Driver.Stop();
            }
            finally
            {
                AppDomain.Unload(domain);
                StandIn.Dispose();
            }
        }
    }

    public class LoginJobTests : IClassFixture<LoginWindow>
    {
        private readonly LoginWindowDriver window;

        public LoginJobTests(LoginWindow fixture)
        {
            window = fixture.Driver;

            Assert.Null(window.Error);
        }

        private static void Until(Func<bool> done, string what)
        {
            Stopwatch watch = Stopwatch.StartNew();
            while (!done())
            {
                Assert.True(watch.ElapsedMilliseconds < 30000, what);
                Thread.Sleep(200);
            }
        }

        private void Choose(string platform)
        {
            window.Set("Cbb_LoginPT.SelectedItem", platform);
            Until(() => window.Get("AppState.PrizeService.PTName") == platform && window.Get("Egv_PTLineList.RowCount") != "0", platform);
        }

        private void LogIn(string id, string password)
        {
            window.Set("Txt_ID.Text", id);
            window.Set("Txt_PW.Text", password);
            window.Call("Ckb_Login_Click");
        }

        [Fact]
        public void ChoosingAPlatformShowsItsTimedLinesAndItsStoredAccount()
        {
            Choose("测试GDYL");
            window.Set("Txt_ID.Text", "gd-user");
            Choose("测试DZYL");
            Assert.Equal("dzyl", window.Get("AppState.PrizeService.PTID"));
            Assert.Equal("", window.Get("Txt_ID.Text"));
            Until(() => window.Cell("Egv_PTLineList", 0, 1).EndsWith("ms"), "the line is timed");
            Choose("测试GDYL");
            Assert.Equal("gd-user", window.Get("Txt_ID.Text"));
        }

        [Fact]
        public void ALineThatDoesNotAnswerIsTimedLastFailsTheLoginAndIsDeleted()
        {
            Choose("测试XBYL");
            window.Call("Ckb_AddLine_Click");
            Assert.Equal("请输入添加平台线路", window.Answer("http://127.0.0.2/x"));
            Until(() => window.Get("Egv_PTLineList.RowCount") == "2", "added");
            Assert.Equal("http://127.0.0.2", window.Cell("Egv_PTLineList", 0, 0));
            // Chosen again, the lines are timed and the one that does not answer goes last.
            Choose("测试GDYL");
            Choose("测试XBYL");
            Until(() => window.Cell("Egv_PTLineList", 1, 1) == "延迟", "timed");
            Assert.Equal("http://127.0.0.2", window.Cell("Egv_PTLineList", 1, 0));
            window.Select("Egv_PTLineList", 1);
            LogIn("test", "123456");
            Until(() => window.Get("Ckb_Login.Enabled") == "True" && window.Get("Lbl_LoginHint.Text") != "", "login ended");
            Assert.Equal("False", window.Get("AppState.PrizeService.PTLoginStatus"));
            window.Select("Egv_PTLineList", 1);
            window.Call("Ckb_DeleteLine_Click");
            Assert.Equal("是否要删除当前选中服务器？", window.Answer(null));
            Until(() => window.Get("Egv_PTLineList.RowCount") == "1", "deleted");
            Assert.NotEqual("延迟", window.Cell("Egv_PTLineList", 0, 1));
            string newLines = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "PTLine", "newlines.txt");
            Assert.Equal("[]", File.ReadAllText(newLines));
            window.Call("Ckb_RrfreshPTLine_Click");
            Assert.Equal("是否要更新所有平台的线路？", window.Answer(null));
            Assert.Equal("平台线路更新成功！", window.Answer(null));
            Assert.False(File.Exists(newLines));
            Assert.Equal("1", window.Get("Egv_PTLineList.RowCount"));
        }

        [Fact]
        public void LoginShowsTheAccountBalanceAndDrawsAndLogoutClearsThem()
        {
            Choose("测试DZYL");
            window.Set("Cbb_Lottery.SelectedItem", "重庆时时彩");
            LogIn("test", "123456");
            Until(() => window.Get("Lbl_IDValue.Text") == "test" && window.Get("Lbl_BankBalanceValue.Text").Contains("10000"), "logged in");
            Assert.Equal("退出登录", window.Get("Ckb_Login.Text"));
            Assert.Equal("True", window.Get("Ckb_Login.Enabled"));
            Until(() => window.Get("Lbl_CurrentExpect.Text").Contains("重庆时时彩 第"), "draws");
            Assert.StartsWith("距第 ", window.Get("Lbl_NextExpect.Text") + "\n");
            Assert.Equal(window.Get("Egv_DataList.RowCount"), window.Get("AppState.FilteredOpenDataList.Count"));
            // The stand-in draws every two seconds: the next round of the runner brings a new one.
            string header = window.Get("Lbl_CurrentExpect.Text");
            Until(() => window.Get("Lbl_CurrentExpect.Text") != header, "a new draw");
            Assert.Equal("重庆时时彩 第 " + window.Cell("Egv_DataList", 0, 0) + " 期开奖号码", window.Get("Lbl_CurrentExpect.Text"));

            // The balance is kept per currency; the ID can be hidden.
            window.Set("Cbb_BalanceType.SelectedItem", "CNY");
            Assert.Equal("是否清空【自动投注】的投注记录？", window.Answer(null));
            Until(() => window.Get("AppStatus.BalanceType") == "15", "CNY");
            window.Call("Ckb_ShowHideUser_Click");
            Until(() => window.Get("Ckb_ShowHideUser.Text") == "显示", "hidden");
            Assert.Equal("False", window.Get("Lbl_IDValue.Visible"));

            window.Call("Ckb_Login_Click");
            Until(() => window.Get("Ckb_Login.Text") == "平台登录", "logged out");
            Assert.Equal("", window.Get("Lbl_CurrentExpect.Text"));
            Assert.Equal("0", window.Get("Lbl_BankBalanceValue.Text"));
            Assert.Equal("False", window.Get("Tab_Main.Enabled"));
        }

        [Fact]
        public void AWrongPasswordShowsThePlatformsMessageAndFreesTheButton()
        {
            Choose("测试GDYL");
            LogIn("test", "wrong");
            Until(() => window.Get("Ckb_Login.Enabled") == "True" && window.Get("Lbl_LoginHint.Text") != "", "login ended");
            Assert.Equal("帐号密码输入错误", window.Get("Lbl_LoginHint.Text"));
            Assert.Equal("平台登录", window.Get("Ckb_Login.Text"));
            Assert.Equal("False", window.Get("AppState.PrizeService.IsLoginRun"));
        }

        [Fact]
        public void TheOfficialFilterKeepsTheScheduledLotteriesAndAChoiceResetsTheLottery()
        {
            window.Set("Cbb_Lottery.SelectedItem", "腾讯分分彩");
            Assert.Equal("TXFFC", window.Get("AppState.ConfigurationState.Lottery.ID"));
            string all = window.Get("Cbb_Lottery.Items.Count");
            window.Set("Ckb_GFCP.Checked", true);
            Assert.Equal("重庆时时彩", window.Get("Cbb_Lottery.Text"));
            Assert.Equal("CQSSC", window.Get("AppState.ConfigurationState.Lottery.ID"));
            Assert.Equal(window.Get("AppState.OfficialLotteryNames.Count"), window.Get("Cbb_Lottery.Items.Count"));
            window.Set("Ckb_GFCP.Checked", false);
            Assert.Equal(all, window.Get("Cbb_Lottery.Items.Count"));
        }

        [Fact]
        public void AnEmptyIdIsRefused()
        {
            LogIn("", "123456");
            Assert.Equal("输入账号不能为空！", window.Answer(null));
            Assert.Equal("False", window.Get("AppState.PrizeService.IsLoginRun"));
        }
    }
}
