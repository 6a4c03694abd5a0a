/*
 * The local stand-in for the platforms and the vendor's services (stubs/standin.py), started on a
 * free port for the tests of one class (IClassFixture<StandIn>) and stopped after them. Url is its
 * base; the GDYL VR host answers on the next port (VrUrl), the VELTERIX socket on the one after
 * (WsUrl). Setting points a config key of the program at it for the tests.
 */
using System;
using System.Configuration;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;

namespace IntelligentPlanning.Tests
{
    public class StandIn : IDisposable
    {
        private readonly Process process;

        private readonly ConfigurationStatus configuration = AppState.ConfigurationState;

        private readonly ConfigurationStatus.SCAccountData account = AppState.AccountData;

        public int Port { get; }

        /// <summary>
        /// Seconds between the stand-in's draws.
        /// </summary>
        public int Period { get; }

        public string Url => $"http://127.0.0.1:{Port}";

        public string VrUrl => $"http://127.0.0.1:{Port + 1}";

        public string WsUrl => $"ws://127.0.0.1:{Port + 2}";

        /// <summary>
        /// The program's config file with its hosts at this stand-in, for a program started in
        /// an AppDomain of its own.
        /// </summary>
        public readonly string ConfigFile = Path.GetTempFileName();

        public StandIn() : this(2)
        {
        }

        protected StandIn(int period)
        {
            Period = period;
            Port = FreePort();
            string root = AppDomain.CurrentDomain.BaseDirectory;
            while (!File.Exists(Path.Combine(root, "stubs", "standin.py")))
            {
                root = Path.GetDirectoryName(root.TrimEnd(Path.DirectorySeparatorChar));
            }
            process = Process.Start(new ProcessStartInfo("python3", $"stubs/standin.py --port {Port} --period {Period}")
            {
                WorkingDirectory = root,
                UseShellExecute = false,
                RedirectStandardOutput = true
            });
            process.StandardOutput.ReadLine();
            File.WriteAllText(ConfigFile, File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "IntelligentPlanning.exe.config")).Replace("127.0.0.1:8080", "127.0.0.1:" + Port)
                .Replace("127.0.0.1:8081", "127.0.0.1:" + (Port + 1)).Replace("127.0.0.1:8082", "127.0.0.1:" + (Port + 2)));
            Setting("AccountServiceUrl", Url);
            Setting("GdylVrUrl", VrUrl);
            Setting("VelterixWsUrl", WsUrl);
        }

        /// <summary>
        /// A port free now, with the two after it free as well.
        /// </summary>
        private static int FreePort()
        {
            while (true)
            {
                TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
                probe.Start();
                int port = ((IPEndPoint)probe.LocalEndpoint).Port;
                probe.Stop();
                try
                {
                    for (int i = 1; i <= 2; i++)
                    {
                        TcpListener next = new TcpListener(IPAddress.Loopback, port + i);
                        next.Start();
                        next.Stop();
                    }
                    return port;
                }
                catch (SocketException)
                {
                }
            }
        }

        /// <summary>
        /// Waits for the stand-in's next draw, so that the issue then on sale stays on sale for
        /// nearly a whole period.
        /// </summary>
        public void AtPeriodStart()
        {
            Thread.Sleep(Period * 1000 + 100 - (int)(DateTimeOffset.UtcNow.ToUnixTimeMilliseconds() % (Period * 1000)));
        }

        /// <summary>
        /// Sets an appSettings value of the running program, as its config file would: in the
        /// configuration Mono's ConfigurationManager holds, from which it builds AppSettings.
        /// </summary>
        public static void Setting(string key, string value)
        {
            string loaded = ConfigurationManager.AppSettings[key];
            object system = typeof(ConfigurationManager).GetField("configSystem", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
            Configuration config = (Configuration)system.GetType().GetField("cfg", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(system);
            config.AppSettings.Settings.Remove(key);
            config.AppSettings.Settings.Add(key, value);
        }

        /// <summary>
        /// Leaves the VELTERIX socket first, without its reconnect handlers, which would
        /// otherwise keep retrying the stopped stand-in for a minute; the stand-in's cookies
        /// and token go with it, and the lottery and account are those from before the tests.
        /// </summary>
        public void Dispose()
        {
            WebSocketSharp.WebSocket socket = Utility.WebSocketHelper.ws;
            if (socket != null)
            {
                typeof(WebSocketSharp.WebSocket).GetField("OnClose", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(socket, null);
                typeof(WebSocketSharp.WebSocket).GetField("OnError", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(socket, null);
                socket.Close();
            }
            if (!process.HasExited)
            {
                process.Kill();
            }
            process.WaitForExit(5000);
            File.Delete(ConfigFile);
            HttpHelper.CookieContainers = new CookieContainer();
            HttpHelper.BetsTokenKey = HttpHelper.CgUrl = "";
            AppState.ConfigurationState = configuration;
            AppState.AccountData = account;
        }
    }
}
