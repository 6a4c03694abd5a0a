/*
 * Unit tests of the platform layer without the window. They check how several platforms turn a
 * site's reply into the message shown, how PTBase scales one platform prize to each play, the
 * relogin loop over lines, dzyl's balance read from a one-shot local HTTP server, and draw-file
 * writes cut off by Thread.Abort. SetLottery gives the platform code a lottery through the static
 * AppState, and Serve stands up the server for a single request, so each test first sets the
 * shared state it reads.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Runtime.Serialization;
using System.Text;
using System.Threading;
using Xunit;
using static IntelligentPlanning.ConfigurationStatus;

namespace IntelligentPlanning.Tests
{
    public class PlatformTests
    {
        /// <summary>
        /// The lottery the platform code reads through AppState, set without the settings files.
        /// </summary>
        private static void SetLottery(LotteryGroup group)
        {
            // GetUninitializedObject skips the constructors, so no settings file is read; only
            // Lottery's Group, Type and Name are filled, and any other member a platform reads
            // stays at its default.
            ConfigurationStatus config = (ConfigurationStatus)FormatterServices.GetUninitializedObject(typeof(ConfigurationStatus));
            config.Lottery = (LotteryConfig)FormatterServices.GetUninitializedObject(typeof(LotteryConfig));
            config.Lottery.Group = group;
            config.Lottery.Type = LotteryType.CQSSC;
            config.Lottery.Name = "重庆时时彩";
            AppState.ConfigurationState = config;
            AppState.ConfigurationState = config;
        }

        /// <summary>
        /// Serves one request on 127.0.0.1 with the given body.
        /// </summary>
        private static void Serve(string body, Action<string> ask)
        {
            // Binding port 0 lets the system pick a free port, which is read and then released for
            // HttpListener to take.
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            HttpListener listener = new HttpListener();
            listener.Prefixes.Add($"http://127.0.0.1:{port}/");
            listener.Start();
            // The thread answers a single request with the body and then ends.
            Thread server = new Thread(() =>
            {
                HttpListenerContext context = listener.GetContext();
                byte[] bytes = Encoding.UTF8.GetBytes(body);
                context.Response.OutputStream.Write(bytes, 0, bytes.Length);
                context.Response.Close();
            });
            server.Start();
            try
            {
                ask($"http://127.0.0.1:{port}");
                // This waits at most five seconds for the reply to be written, and the finally
                // closes the listener even when ask throws.
                server.Join(5000);
            }
            finally
            {
                listener.Close();
            }
        }

        [Fact]
        public void RefusedBetShowsTheSiteMessageUnderEveryName()
        {
            SetLottery(LotteryGroup.CQ);
            // Each platform's parser gets its own site's reply shape, JSON for most and plain text
            // for TMYL, and returns the message text.
            Assert.Equal("余额不足", new PlanningPlatform().GetStateMessage("{\"Success\":false,\"ErrorMessage\":\"余额不足\",\"ErrorMessageCode\":12,}"));
            Assert.Equal("已封盘", new GDYL().vmethod_3("{\"ErrorMessageCode\":3,\"ErrorMessage\":\"已封盘\"}"));
            Assert.Equal("投注成功", new GDYL().PassResponseText("{\"ErrorMessageCode\":0}"));
            Assert.Equal("余额不足", new QIYI().GetStateMessage("{\"Success\":false,\"ErrorMessage\":\"余额不足\"}"));
            Assert.Equal("余额不足", new FdylBettingPlatform().GetStateMessage("{\"type\":\"BetError\",\"message\":\"余额不足\"}"));
            Assert.Equal("投注额超过余额", new TMYL().GetStateMessage("投注额超过余额"));
        }

        [Fact]
        public void BasePrizeScalesThePlatformPrizeToThePlay()
        {
            SetLottery(LotteryGroup.CQ);
            PTBase platform = new PTBase { Prize = "1960" };
            // From a prize of 1960: 定位胆 gives 1960/100 = 19.6, 五星直选 1960×100 = 196000, 组三 1960/3
            // and 龙虎 1960/450, rounded to four places; with no Prize set the result is empty.
            Assert.Equal("19.6", platform.GetPrize(LotteryType.CQSSC, "定位胆定位胆"));
            Assert.Equal("196000", platform.GetPrize(LotteryType.CQSSC, "五星直选复式"));
            Assert.Equal("653.3333", platform.GetPrize(LotteryType.CQSSC, "后三组三复式"));
            Assert.Equal("4.3556", platform.GetPrize(LotteryType.CQSSC, "龙虎龙虎万千"));
            Assert.Equal("", new PTBase().GetPrize(LotteryType.CQSSC, "定位胆定位胆"));
        }

        /// <summary>
        /// A platform whose login fails the first given number of times.
        /// </summary>
        private class FlakyPlatform : PTBase
        {
            public int Failures, Attempts;

            public override bool WebLoginMain(string pID, string pW, ref string pHint)
            {
                Attempts++;
                // Only u1/p1 is accepted, and only once Attempts passes Failures, so Failures = 1
                // fails the first try alone.
                return pID == "u1" && pW == "p1" && Attempts > Failures;
            }
        }

        [Fact]
        public void ReloginTriesTheNextLineUntilItGetsInAndClearsTheBrokenFlag()
        {
            SetLottery(LotteryGroup.CQ);
            AppState.AccountData = new SCAccountData { PTID = "u1", PTPW = "p1" };
            FlakyPlatform platform = new FlakyPlatform { Failures = 1, LineList = new List<string> { "http://a.example", "http://b.example" }, LineIndex = 0 };
            platform.IsDisconnected = true;
            // The first try, on line a, fails and the second succeeds, leaving the platform on
            // line b, logged in, with NeedRelogin and IsLoginRun off.
            platform.AgainLoginMain(LotteryType.CQSSC, "", 3, true);
            Assert.Equal(2, platform.Attempts);
            Assert.Equal("http://b.example", platform.GetLine());
            Assert.True(platform.PTLoginStatus);
            Assert.False(platform.NeedRelogin);
            Assert.False(platform.IsLoginRun);

            FlakyPlatform locked = new FlakyPlatform { Failures = 5, IsConnectBreak = true };
            // Five failures outlast the 3 passed here: three attempts are made, all fail, and
            // IsConnectBreak stays set.
            locked.AgainLoginMain(LotteryType.CQSSC, "", 3, false);
            Assert.Equal(3, locked.Attempts);
            Assert.True(locked.IsConnectBreak);
            Assert.False(locked.PTLoginStatus);
        }

        [Fact]
        public void DzylBalanceWithNoBalanceTypeChosenIsTheAccountsFirstCurrency()
        {
            AppState.AccountData = new SCAccountData();
            PTBase platform = AppState.SelectPlatform("dzyl");
            // With no balance type chosen, the first entry of data is read: token 11's 12.5, not
            // token 15's 90.
            AppStatus.BalanceType = "";
            Serve("{\"code\":200,\"data\":[{\"token_id\":11,\"money\":12.5},{\"token_id\":15,\"money\":90.0}]}", url =>
            {
                platform.LineList = new List<string> { url };
                // The server's URL is the platform's only line, so the request goes there.
                platform.GetAccountsMem(LotteryType.CQSSC, AppState.AccountData);
            });
            Assert.Equal(12.5, AppState.AccountData.BankBalance);
        }

        [Fact]
        public void ADrawFileWriteAbortedByARunnerStopLeavesTheFileOpenToTheNext()
        {
            string path = Path.GetTempFileName();
            List<string> codes = Enumerable.Range(0, 100).Select(i => "20240101-" + i + "\t12345").ToList();
            for (int i = 0; i < 5; i++)
            {
                // Thread.Abort stops the writer at whatever point of a write it has reached after
                // 37 ms; the next write from the test thread must then open the same file and
                // write all 100 lines, which the read checks, five times over.
                Thread writer = new Thread(() => { while (true) BetCalculator.WriteFileLines(path, codes); });
                writer.Start();
                Thread.Sleep(37);
                writer.Abort();
                writer.Join();
                BetCalculator.WriteFileLines(path, codes);
                Assert.Equal(codes, BetCalculator.ReadFileLines(path));
            }
            File.Delete(path);
        }
    }
}
