using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;

namespace IntelligentPlanning.Tests
{
    /// <summary>
    /// The window as Program builds it (new AutoBetsWindow(args), Application.Run) on an STA thread
    /// of a domain of its own, behind the licence login (NoWebLogin set by the test). Dialogs are
    /// answered as a user would: the input box with the next queued answer (or its default), a
    /// confirmation with yes; their texts are kept in Messages. A setup step runs in the window's
    /// domain when Load has loaded the account configuration, before the licence login.
    /// </summary>
    public class TestWindow : MarshalByRefObject
    {
        public AutoBetsWindow Window;
        public List<string> Messages = new List<string>();
        public Queue<string> Answers = new Queue<string>();
        public bool Confirm = true;

        private Thread thread;

        public override object InitializeLifetimeService() => null;

        public static T Get<T>(object target, string name)
        {
            for (Type type = target.GetType(); type != null; type = type.BaseType)
            {
                FieldInfo field = type.GetField(name, BindingFlags.Instance | BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public);
                if (field != null)
                    return (T)field.GetValue(target);
                PropertyInfo property = type.GetProperty(name, BindingFlags.Instance | BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public);
                if (property != null)
                    return (T)property.GetValue(target);
            }
            throw new MissingMemberException(target.GetType().Name, name);
        }

        public static object Call(object target, string name, params object[] args)
        {
            return target.GetType().GetMethods(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).First(m => m.Name == name && m.GetParameters().Length == args.Length).Invoke(target, args);
        }

        public void Start(Func<TestWindow, string, string> setup, string arg)
        {
            Exception error = null;
            ManualResetEvent ready = new ManualResetEvent(false);
            thread = new Thread(() =>
            {
                try
                {
                    Application.ThreadException += (s, e) => { Messages.Add(e.Exception.ToString()); };
                    // The error log on, for the timeout messages.
                    AppState.IsSaveLog = true;
                    // The draw engine reads the draws within the stand-in's period, so the issue it
                    // puts on sale is not one drawn already.
                    AppInfo.OpenCodeInterval = 1000;
                    Window = new AutoBetsWindow(new string[0]);
                    TextBox appName = Get<TextBox>(Window, "Txt_AppName");
                    appName.Text = "-";
                    appName.TextChanged += (s, e) =>
                    {
                        AppState.AccountData.Configuration.NoWebLogin = true;
                        setup?.Invoke(this, arg);
                    };
                    Program.MainForm = Window;
                    System.Windows.Forms.Timer dialogs = new System.Windows.Forms.Timer { Interval = 50 };
                    dialogs.Tick += (s, e) => AnswerDialogs();
                    dialogs.Start();
                    Window.Shown += (s, e) => ready.Set();
                    Application.Run(Window);
                    // A window the start gates closed.
                    ready.Set();
                }
                catch (Exception ex)
                {
                    error = ex;
                    ready.Set();
                }
            });
            thread.SetApartmentState(ApartmentState.STA);
            thread.IsBackground = true;
            thread.Start();
            if (!ready.WaitOne(120000) || error != null)
                throw new Exception("the window did not start", error);
        }

        private void AnswerDialogs()
        {
            foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
            {
                if (form is FrmInputBox)
                {
                    Messages.Add(string.Join("|", Texts(form)));
                    if (Answers.Count > 0)
                        FrmInputBox.OutValue = Answers.Dequeue();
                    form.DialogResult = DialogResult.Yes;
                }
                else if (form is FrmTimesInput)
                {
                    // "times,after a hit,after a miss"
                    string[] step = Answers.Dequeue().Split(',');
                    Get<NumericUpDown>(form, "Nm_Times").Value = int.Parse(step[0]);
                    Get<NumericUpDown>(form, "Nm_YesAfter").Value = int.Parse(step[1]);
                    Get<NumericUpDown>(form, "Nm_NoAfter").Value = int.Parse(step[2]);
                    Call(form, "Ckb_Ok_Click", null, EventArgs.Empty);
                }
                else if (form is FrmBatchEdit)
                {
                    // the straight plan for the ticked schemes
                    Get<TextBox>(form, "Txt_BTPlan").Text = Answers.Dequeue();
                    Call(form, "Ckb_Ok_Click", null, EventArgs.Empty);
                }
                else if (form is FrmMessageBox)
                {
                    Messages.Add(string.Join("|", Texts(form)));
                    Call(form, "Ckb_Ok_Click", null, EventArgs.Empty);
                    if (!Confirm)
                        form.DialogResult = DialogResult.No;
                }
                else if (form != Window && form.Modal)
                {
                    // Any other dialog (the folder choice) is cancelled.
                    Messages.Add(form.GetType().Name);
                    form.DialogResult = DialogResult.Cancel;
                }
            }
        }

        private static IEnumerable<string> Texts(Control control)
        {
            foreach (Control child in control.Controls)
            {
                if (child is Label && child.Text != "")
                    yield return child.Text;
                foreach (string text in Texts(child))
                    yield return text;
            }
        }

        /// <summary>
        /// Runs a step on the window's thread; the step is a lambda without captures, so it crosses
        /// into this domain.
        /// </summary>
        public string Ui(Func<TestWindow, string, string> step, string arg = "")
        {
            if (Window.IsDisposed)
                return step(this, arg);
            return (string)Window.Invoke(new Func<string>(() => step(this, arg)));
        }

        /// <summary>
        /// Waits until the step, run on the window's thread, gives a non-empty answer.
        /// </summary>
        public string WaitFor(Func<TestWindow, string, string> step, string arg = "", int seconds = 60)
        {
            for (int i = 0; i < seconds * 10; i++)
            {
                string answer = Ui(step, arg);
                if (!string.IsNullOrEmpty(answer))
                    return answer;
                Thread.Sleep(100);
            }
            throw new TimeoutException(Ui((w, a) => string.Join("\n", w.Messages.Concat(AppStatus.ErrorMessage.Select(m => m.Message))) + (Directory.Exists(ErrorLogger.LogFolder) ? string.Join("\n", Directory.GetFiles(ErrorLogger.LogFolder).Select(File.ReadAllText)) : "")));
        }

        /// <summary>
        /// Starts the window in a domain of its own based in the bin folder (the runner's shadow
        /// copy lies under the temp path, which the install check refuses), with the program's
        /// config pointed at the stand-in, after clearing the folders a previous window left.
        /// </summary>
        public static TestWindow Open(StandIn standIn, out AppDomain domain, Func<TestWindow, string, string> setup = null, string arg = "")
        {
            string bin = Path.GetDirectoryName(new Uri(typeof(TestWindow).Assembly.CodeBase).LocalPath);
            foreach (string folder in new[] { "Scheme", "GJBTScheme", "BetsPlanList", "PTLine", "Log" })
                if (Directory.Exists(Path.Combine(bin, folder)))
                    Directory.Delete(Path.Combine(bin, folder), true);
            // A display opened while another test class opens one can fail; the start is tried again.
            for (int i = 0; ; i++)
            {
                domain = AppDomain.CreateDomain("window", null, new AppDomainSetup { ApplicationBase = bin, ConfigurationFile = standIn.ConfigFile });
                TestWindow w = (TestWindow)domain.CreateInstanceAndUnwrap(typeof(TestWindow).Assembly.FullName, typeof(TestWindow).FullName);
                try
                {
                    w.Start(setup, arg);
                    return w;
                }
                catch (Exception) when (i < 2)
                {
                    AppDomain.Unload(domain);
                }
            }
        }

        /// <summary>
        /// Stops the draw engine's threads, disposes the window and, once the window's thread has
        /// left its message loop (an unload that aborts it there can bring the runtime down), unloads
        /// its domain.
        /// </summary>
        public static void Close(TestWindow w, AppDomain domain)
        {
            try
            {
                w.Ui((b, a) => { AppState.BackgroundThreads?.StopAll(); b.Window.Dispose(); return ""; });
            }
            catch
            {
            }
            w.Join();
            AppDomain.Unload(domain);
        }

        public void Join() => thread.Join(60000);

        public static string Do(TestWindow b, string method)
        {
            Call(b.Window, method, null, EventArgs.Empty);
            return "";
        }

        /// <summary>
        /// Chooses 重庆时时彩 (or the lottery given) and the gdyl platform (or the one given) in the
        /// window (its lines at the stand-in) and logs in there as test/123456.
        /// </summary>
        public void Login(string slot = "gdyl", string type = "CQSSC")
        {
            Ui((b, a) =>
            {
                string[] args = a.Split('|');
                ComboBox lottery = Get<ComboBox>(b.Window, "Cbb_Lottery");
                lottery.SelectedItem = lottery.Items.Cast<object>().First(x => AppState.ConfigurationState.LotteryDic.Values.Any(l => l.Name == x.ToString() && l.Type.ToString() == args[1]));
                AppState.AccountData.Configuration.LotteryPlatformMapping[args[1]] = "1";
                ComboBox pt = Get<ComboBox>(b.Window, "Cbb_LoginPT");
                pt.SelectedItem = pt.Items.Cast<object>().First(x => x.ToString().ToLower().Contains(args[0]));
                Get<TextBox>(b.Window, "Txt_ID").Text = "test";
                Get<TextBox>(b.Window, "Txt_PW").Text = "123456";
                return Do(b, "Ckb_Login_Click");
            }, slot + "|" + type);
            WaitFor((b, a) => AppState.PrizeService.PTLoginStatus ? "ok" : "");
        }

        /// <summary>
        /// The stand-in's latest draws, newest first, given to the window as the draw engine does;
        /// another lottery's are read by the draw engine's fetcher.
        /// </summary>
        public void Draws(string url)
        {
            if (Ui((b, a) => AppState.ConfigurationState.Lottery.Type == ConfigurationStatus.LotteryType.CQSSC ? "" : new OpenCodeFetcher(null, AppState.ConfigurationState.Lottery.Type, AppState.PrizeService, 5, 100) { Codes = new List<string>() }.PublishCodes().ToString()) != "")
                return;
            Newtonsoft.Json.Linq.JObject info = Newtonsoft.Json.Linq.JObject.Parse(new System.Net.WebClient().UploadString(url + "/Bet/GameInfo", "lotteryGameId=1"));
            Ui((b, a) =>
            {
                List<string> codes = a.Split('\n').ToList();
                b.Window.Invoke(AppState.RefreshListCallback, codes, ConfigurationStatus.LotteryType.CQSSC, codes.Count);
                return "";
            }, string.Join("\n", info["OldIssues"].Select(d => d["GameSerialNumber"] + "\t" + d["GameWinningNumber"].ToString().Replace(",", ""))));
        }

        /// <summary>
        /// A 固定取码 scheme (or, given its 定码, a 定码轮换 one) made on the 方案 page: added, edited
        /// (play 定位胆 or the one given, the multipliers given as a 直线倍投 list or a 高级倍投 name),
        /// saved and ticked for betting; kill bets the numbers its 定码 leaves out (投注杀号).
        /// </summary>
        public void MakeScheme(string name, string plan, string btfn = "", string play = "定位胆|定位胆", string dm = "", bool kill = false)
        {
            Ui((b, a) =>
            {
                string[] args = a.Split('|');
                Get<ComboBox>(b.Window, "Cbb_FNCHType").Text = args[5] == "" ? "固定取码" : "定码轮换";
                b.Answers.Enqueue(args[0]);
                Do(b, "Ckb_AddScheme_Click");
                Do(b, "Ckb_EditScheme_Click");
                Control editor = Get<Control>(b.Window, args[5] == "" ? "FN_GDQM" : "FN_DMLH");
                ComboBox playType = Get<ComboBox>(editor, "Cbb_PlayType");
                playType.SelectedItem = playType.Items.Cast<object>().First(x => x.ToString() == args[3]);
                ComboBox playName = Get<ComboBox>(editor, "Cbb_PlayName");
                playName.SelectedItem = playName.Items.Cast<object>().First(x => x.ToString() == args[4]);
                if (args[5] != "")
                    Get<TextBox>(editor, "Txt_DMList").Text = args[5];
                Get<TextBox>(editor, "Txt_BTPlan").Text = args[1];
                Get<RadioButton>(editor, args[2] == "" ? "Rdb_BTPlan" : "Rdb_BTFN").Checked = true;
                Get<ComboBox>(editor, "Cbb_BTFN").Text = args[2];
                Get<ComboBox>(editor, "Cbb_BetsZJ").SelectedIndex = args[6] == "True" ? 1 : 0;
                Do(b, "Ckb_SaveScheme_Click");
                int row = AppState.TJFNList.IndexOf(args[0]);
                Call(b.Window, "Egv_SchemeList_CellValuePushed", null, new DataGridViewCellValueEventArgs(0, row) { Value = true });
                return "";
            }, name + "|" + plan + "|" + btfn + "|" + play + "|" + dm + "|" + kill);
        }

        /// <summary>
        /// Starts (or stops) the automatic betting, virtual (虚拟) or real.
        /// </summary>
        public void Bets(bool virtualBets)
        {
            Ui((b, a) =>
            {
                Get<CheckBox>(b.Window, "Ckb_MNBets").Checked = a == "True";
                return Do(b, "Btn_Bets_Click");
            }, virtualBets.ToString());
        }
    }
}
