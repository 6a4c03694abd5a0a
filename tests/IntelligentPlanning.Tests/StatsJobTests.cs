using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Win32;
using Xunit;

namespace IntelligentPlanning.Tests
{
    /// <summary>
    /// Starts the window as Program.Main does, in a domain of its own (fresh statics, based in the
    /// bin folder), passes the licence login by NoWebLogin, then runs one job of StatsJobTests on
    /// the UI thread once Load has ended. Message boxes are answered Yes/OK and their texts kept.
    /// </summary>
    public class StatsRunner : MarshalByRefObject
    {
        public static List<string> Messages = new List<string>();

        public static T Get<T>(AutoBetsWindow w, string name)
        {
            return (T)typeof(AutoBetsWindow).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(w);
        }

        public static void Call(AutoBetsWindow w, string name, params object[] args)
        {
            typeof(AutoBetsWindow).GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).Invoke(w, args);
        }

        /// <summary>
        /// Pumps messages until the condition holds (at most 60 s).
        /// </summary>
        public static void WaitFor(Func<bool> done)
        {
            for (int i = 0; i < 6000 && !done(); i++)
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }
        }

        public string Run(string job)
        {
            string result = null, error = null;
            Thread thread = new Thread(() =>
            {
                try
                {
                    System.Windows.Forms.Timer answer = new System.Windows.Forms.Timer { Interval = 50 };
                    answer.Tick += (s, e) =>
                    {
                        foreach (FrmMessageBox box in Application.OpenForms.OfType<FrmMessageBox>().ToList())
                        {
                            Messages.Add(string.Join(" ", box.Controls.OfType<Label>().Select(l => l.Text)));
                            box.DialogResult = DialogResult.Yes;
                        }
                    };
                    answer.Start();
                    AutoBetsWindow window = new AutoBetsWindow(new string[0]);
                    TextBox appName = Get<TextBox>(window, "Txt_AppName");
                    appName.Text = "-";
                    appName.TextChanged += (s, e) => AppState.AccountData.Configuration.NoWebLogin = true;
                    Program.MainForm = window;
                    window.Load += (s, e) => window.BeginInvoke(new Action(() =>
                    {
                        try
                        {
                            result = (string)typeof(StatsJobTests).GetMethod(job).Invoke(null, new object[] { window });
                        }
                        catch (Exception ex)
                        {
                            error = ex.ToString();
                        }
                        AppState.BackgroundThreads?.StopAll();
                        if (!window.IsDisposed)
                            window.Dispose();
                        Application.ExitThread();
                    }));
                    Application.Run(window);
                }
                catch (Exception ex)
                {
                    error = error ?? ex.ToString();
                }
            });
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            if (!thread.Join(180000))
                throw new Exception("the window did not finish");
            if (error != null)
                throw new Exception(error);
            return result;
        }
    }

    public class StatsJobTests : IClassFixture<StandInServer>
    {
        private readonly StandInServer server;

        public StatsJobTests(StandInServer server)
        {
            this.server = server;
        }

        private string Start(string job)
        {
            string bin = Path.GetDirectoryName(new Uri(typeof(StatsJobTests).Assembly.CodeBase).LocalPath);
            AppDomain domain = AppDomain.CreateDomain("stats", null, new AppDomainSetup { ApplicationBase = bin, ConfigurationFile = server.ConfigFile });
            try
            {
                StatsRunner runner = (StatsRunner)domain.CreateInstanceAndUnwrap(typeof(StatsRunner).Assembly.FullName, typeof(StatsRunner).FullName);
                return runner.Run(job);
            }
            finally
            {
                AppDomain.Unload(domain);
            }
        }

        private static readonly DateTime Day2 = DateTime.Today, Day1 = Day2.AddDays(-1);

        /// <summary>
        /// Ten draws of 腾讯奇趣分分彩, five yesterday and five today, whose last digits (oldest
        /// first) are 4 | 1 7 8 9 | 2 3 9 0 1: the first one only gives the others a draw before
        /// them. The scheme LSDM bets 01234 on 个位, so a draw hits when its last digit is below 5.
        /// </summary>
        private string StartWithDraws(string job)
        {
            string bin = Path.GetDirectoryName(new Uri(typeof(StatsJobTests).Assembly.CodeBase).LocalPath);
            List<string> lines = new List<string>();
            string digits = "4178923901";
            for (int i = 0; i < 10; i++)
                lines.Add((i < 5 ? Day1 : Day2).ToString("yyMMdd") + "-" + (i % 5 + 1).ToString("0000") + "\t1234" + digits[i]);
            Directory.CreateDirectory(Path.Combine(bin, "OpenCode"));
            Directory.CreateDirectory(Path.Combine(bin, "Scheme", "时时彩"));
            string codes = Path.Combine(bin, "OpenCode", "LSWJSOTXFFC.txt"), scheme = Path.Combine(bin, "Scheme", "时时彩", "LSDM-定码轮换.txt");
            File.WriteAllLines(codes, lines);
            File.WriteAllText(scheme, "CHType=定码轮换\r\nFN.PlayType=定位胆\r\nFN.PlayName=个位\r\nFN.DMList=01234\r\nFN.PlanList=1\r\n", System.Text.Encoding.GetEncoding("GB2312"));
            try
            {
                return Start(job);
            }
            finally
            {
                File.Delete(codes);
                File.Delete(scheme);
            }
        }

        private static string Row(DataGridView grid, int row)
        {
            return string.Join(",", grid.Columns.Cast<DataGridViewColumn>().Select(c => grid.Rows[row].Cells[c.Index].Value));
        }

        private static void Pick(AutoBetsWindow w, string combo, string item)
        {
            ComboBox box = StatsRunner.Get<ComboBox>(w, combo);
            box.SelectedIndex = box.Items.IndexOf(item);
        }

        /// <summary>
        /// Clicks the button and waits for the worker thread to hand the tab back.
        /// </summary>
        private static void Run(AutoBetsWindow w, string button)
        {
            Button b = StatsRunner.Get<Button>(w, button);
            Control page = b;
            while (!(page is TabPage))
                page = page.Parent;
            ((TabControl)page.Parent).SelectedTab = (TabPage)page;
            b.PerformClick();
            StatsRunner.WaitFor(() => b.Enabled);
        }

        public static string Streaks(AutoBetsWindow w)
        {
            AppState.bool_1 = true;
            StatsRunner.WaitFor(() => AppState.OpenDataList.Count == 10);
            DataGridView grid = StatsRunner.Get<DataGridView>(w, "Egv_LSDataList");
            Pick(w, "Cbb_LSFN", "LSDM");
            DateTimePicker date = StatsRunner.Get<DateTimePicker>(w, "Dtp_LSDataRange");
            date.Value = Day1;
            Run(w, "Btn_LSRefresh");
            string yesterday = grid.RowCount + ":" + Row(grid, 0);
            date.Value = Day2;
            Run(w, "Btn_LSRefresh");
            string today = grid.RowCount + ":" + Row(grid, 0);
            // A combination scheme is refused with a message and no thread.
            Pick(w, "Cbb_LSFN", "方案1");
            Run(w, "Btn_LSRefresh");
            return yesterday + "|" + today + "|" + string.Join(";", StatsRunner.Messages);
        }

        [Fact]
        public void StreaksOfASchemeOverWrittenDraws()
        {
            string[] result = StartWithDraws("Streaks").Split('|');
            // Up to yesterday: 1 7 8 9 -> a miss run of 3 after one hit; that hit is the oldest
            // entry, so 上次开出 stays blank.
            Assert.Equal(new[] { "1:LSDM", "", "1", "3", "", "3", "", "" }, result[0].Split(',').Where((f, i) => i != 1));
            // Up to today: 2 3 9 0 1 -> 2 hits now, 2 hits before the last miss, 上次开出 1, longest
            // miss 1 today, 3 yesterday and over the week.
            string[] today = result[1].Split(',');
            Assert.Equal(new[] { "2", "2", "", "1", "1", "3", "3" }, today.Skip(2));
            Assert.Contains("0", today[1]);
            Assert.Contains("属于组合方案类型，无法计算", result[2]);
        }
    }
}
