using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace IntelligentPlanning.Tests
{
    /// <summary>
    /// Starts the window as Program.Main does (new AutoBetsWindow(args), then Application.Run) on
    /// an STA thread, and reports its state once Load has ended. It runs in a domain of its own
    /// based in the test's bin folder: the runner's shadow copy lies under the temp path, which the
    /// install check refuses, and each start gets fresh AppState statics.
    /// </summary>
    public class WindowRunner : MarshalByRefObject
    {
        private static T Field<T>(object window, string name)
        {
            return (T)typeof(AutoBetsWindow).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(window);
        }

        public Dictionary<string, string> Start(bool noWebLogin)
        {
            Dictionary<string, string> state = new Dictionary<string, string>();
            string error = null;
            Thread thread = new Thread(() =>
            {
                try
                {
                    Application.ThreadException += (s, e) => { error = error ?? e.Exception.ToString(); Application.ExitThread(); };
                    AutoBetsWindow window = new AutoBetsWindow(new string[0]);
                    // Load loads the account Configuration afresh and then writes its app tag into
                    // Txt_AppName, before the licence login: there the test sets NoWebLogin.
                    TextBox appName = Field<TextBox>(window, "Txt_AppName");
                    appName.Text = "-";
                    appName.TextChanged += (s, e) => AppState.AccountData.Configuration.NoWebLogin = noWebLogin;
                    Program.MainForm = window;
                    window.Load += (s, e) =>
                    {
                        state["disposed"] = window.IsDisposed.ToString();
                        state["ready"] = Field<bool>(window, "IsReady").ToString();
                        state["login"] = AppState.AccountData.LoginStatus.ToString();
                        if (window.IsDisposed)
                            return;
                        window.BeginInvoke(new Action(() =>
                        {
                            try
                            {
                                TabControl tabs = Field<TabControl>(window, "Tab_Main");
                                state["platforms"] = Field<ComboBox>(window, "Cbb_LoginPT").Items.Count.ToString();
                                state["lotteries"] = Field<ComboBox>(window, "Cbb_Lottery").Items.Count.ToString();
                                state["schemes"] = AppState.TJFNList.Count.ToString();
                                state["pages"] = string.Join(",", tabs.TabPages.Cast<TabPage>().Select(p => p.Name));
                                state["allPages"] = string.Join(",", Field<List<TabPage>>(window, "AllTabPages").Select(p => p.Name));
                                // Selecting a page runs the tab handler, which records its title.
                                tabs.SelectedTab = Field<TabPage>(window, "Tap_Scheme");
                                state["tabRefresh"] = (Field<string>(window, "LastTitle") == tabs.SelectedTab.Text).ToString();
                                // With 关闭最小化 ticked, closing only hides the window to the tray.
                                Field<CheckBox>(window, "Ckb_CloseMin").Checked = true;
                                window.Close();
                                state["closeToTray"] = (!window.IsDisposed && !window.Visible).ToString();
                            }
                            catch (Exception ex)
                            {
                                error = ex.ToString();
                            }
                            AppState.BackgroundThreads?.StopAll();
                            window.Dispose();
                            Application.ExitThread();
                        }));
                    };
                    Application.Run(window);
                }
                catch (Exception ex)
                {
                    error = error ?? ex.ToString();
                }
            });
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            if (!thread.Join(120000))
                throw new Exception("the window did not finish starting");
            if (error != null)
                throw new Exception(error);
            return state;
        }
    }

    public class WindowTests : IClassFixture<StandIn>
    {
        private readonly StandIn standIn;

        public WindowTests(StandIn standIn)
        {
            this.standIn = standIn;
        }

        /// <summary>
        /// Starts the window in a domain of its own, with the program's config file pointed at the
        /// stand-in.
        /// </summary>
        private Dictionary<string, string> StartWindow(bool noWebLogin)
        {
            string bin = Path.GetDirectoryName(new Uri(typeof(WindowTests).Assembly.CodeBase).LocalPath);
            string config = Path.GetTempFileName();
            File.WriteAllText(config, File.ReadAllText(Path.Combine(bin, "IntelligentPlanning.exe.config"))
                .Replace("127.0.0.1:8080", "127.0.0.1:" + standIn.Port).Replace("127.0.0.1:8081", "127.0.0.1:" + (standIn.Port + 1))
                .Replace("127.0.0.1:8082", "127.0.0.1:" + (standIn.Port + 2)));
            AppDomain domain = AppDomain.CreateDomain("window", null, new AppDomainSetup { ApplicationBase = bin, ConfigurationFile = config });
            try
            {
                WindowRunner runner = (WindowRunner)domain.CreateInstanceAndUnwrap(typeof(WindowRunner).Assembly.FullName, typeof(WindowRunner).FullName);
                return runner.Start(noWebLogin);
            }
            finally
            {
                AppDomain.Unload(domain);
                File.Delete(config);
            }
        }

        [Fact]
        public void StartPassesTheGatesAndFillsTheWindow()
        {
            Dictionary<string, string> state = StartWindow(true);
            Assert.Equal("False", state["disposed"]);
            Assert.Equal("True", state["ready"]);
            Assert.Equal("True", state["login"]);
            Assert.NotEqual("0", state["platforms"]);
            Assert.NotEqual("0", state["lotteries"]);
            Assert.NotEqual("0", state["schemes"]);
            foreach (string page in new[] { "Tap_ZDBets", "Tap_Scheme", "Tap_LSData", "tjBetsTab", "Tap_TrendView", "Tap_Setting", "Tap_ExecutionHistory" })
                Assert.Contains(page, state["pages"].Split(','));
            Assert.Equal("Tap_TrendView,Tap_BTCount,Tap_BTFN,Tap_TBCount,Tap_HJFG,Tap_ShrinkEX,Tap_ShrinkSX,Tap_FNPH,Tap_Setting", state["allPages"]);
            Assert.Equal("True", state["tabRefresh"]);
            Assert.Equal("True", state["closeToTray"]);
        }

        [Fact]
        public void StartStopsAtTheLicenceLoginWithoutNoWebLogin()
        {
            Dictionary<string, string> state = StartWindow(false);
            Assert.Equal("True", state["disposed"]);
            Assert.Equal("False", state["ready"]);
            Assert.Equal("False", state["login"]);
        }
    }
}
