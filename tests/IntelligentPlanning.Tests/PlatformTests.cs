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
            ConfigurationStatus config = (ConfigurationStatus)FormatterServices.GetUninitializedObject(typeof(ConfigurationStatus));
            config.Lottery = (LotteryConfig)FormatterServices.GetUninitializedObject(typeof(LotteryConfig));
            config.Lottery.Group = group;
            config.Lottery.Type = LotteryType.CQSSC;
            config.Lottery.Name = "重庆时时彩";
            AppState.ConfigurationState = config;
            AppState.configurationStatus_0 = config;
        }

        /// <summary>
        /// Serves one request on 127.0.0.1 with the given status and body, and hands back what came.
        /// </summary>
        private static string Serve(int status, string body, Action<string> ask, string setCookie = null)
        {
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            HttpListener listener = new HttpListener();
            listener.Prefixes.Add($"http://127.0.0.1:{port}/");
            listener.Start();
            string seen = "";
            Thread server = new Thread(() =>
            {
                HttpListenerContext context = listener.GetContext();
                seen = context.Request.Headers.ToString() + new StreamReader(context.Request.InputStream).ReadToEnd();
                context.Response.StatusCode = status;
                if (setCookie != null)
                {
                    context.Response.Headers.Add("Set-Cookie", setCookie);
                }
                byte[] bytes = Encoding.UTF8.GetBytes(body);
                context.Response.OutputStream.Write(bytes, 0, bytes.Length);
                context.Response.Close();
            });
            server.Start();
            try
            {
                ask($"http://127.0.0.1:{port}");
                server.Join(5000);
            }
            finally
            {
                listener.Close();
            }
            return seen;
        }

        [Fact]
        public void RegistryGivesEachSlotTheClientOfItsProtocol()
        {
            Dictionary<string, Type> expected = new Dictionary<string, Type>
            {
                { "GDYL", typeof(GDYL) }, { "yxyl", typeof(GDYL) }, { "LGZX", typeof(GDYL) }, { "sund", typeof(SUND) },
                { "hryl2", typeof(FdylBettingPlatform) }, { "fbao", typeof(QuickLinePlatform) }, { "wtyl", typeof(WTYL) },
                { "jdyl", typeof(JDYL) }, { "jyyl", typeof(JYYL) }, { "qiyi", typeof(QIYI) }, { "ddyl", typeof(PlanningPlatform) },
                { "xhui", typeof(XHUI) }, { "olyl", typeof(PlanningPlatform) }, { "llyl", typeof(TMYL) }, { "ztyl", typeof(DzylApiClient) },
                { "xbyl", typeof(XBYL) }, { "cyyl", typeof(LotteryPlatform) }, { "VELTERIX", typeof(VELTERIX) }
            };
            foreach (KeyValuePair<string, Type> slot in expected)
            {
                Assert.IsType(slot.Value, AppState.GetPlatform(slot.Key));
            }
            Assert.NotSame(AppState.gdyl_0, AppState.lgzx_0);

            PTBase chosen = AppState.SelectPlatform("LGZX");
            Assert.Same(AppState.lgzx_0, chosen);
            Assert.Same(chosen, AppState.ptbase_0);
            Assert.Same(chosen, AppState.CurrentPlatform);
            Assert.Same(chosen, AppState.SelectPlatform("无此平台"));
        }

        [Fact]
        public void RefusedBetShowsTheSiteMessageUnderEveryName()
        {
            SetLottery(LotteryGroup.CQ);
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
            platform.AgainLoginMain(LotteryType.CQSSC, "", 3, true);
            Assert.Equal(2, platform.Attempts);
            Assert.Equal("http://b.example", platform.GetLine());
            Assert.True(platform.PTLoginStatus);
            Assert.False(platform.NeedRelogin);
            Assert.False(platform.IsLoginRun);

            FlakyPlatform locked = new FlakyPlatform { Failures = 5, IsConnectBreak = true };
            locked.AgainLoginMain(LotteryType.CQSSC, "", 3, false);
            Assert.Equal(3, locked.Attempts);
            Assert.True(locked.bool_0);
            Assert.False(locked.PTLoginStatus);
        }

        [Fact]
        public void LineListDropsBlanksAndRepeatsAndSwitchingWraps()
        {
            PTBase platform = new PTBase();
            platform.LineList = PTBase.GetSkipUrlList(new List<string> { "http://a.example/", "", "http://b.example", "http://a.example" }, platform);
            Assert.Equal(new List<string> { "http://a.example", "http://b.example" }, platform.LineList);
            Assert.Equal("http://a.example", platform.GetLine());
            platform.SwitchNextLine();
            platform.SwitchNextLine();
            Assert.Equal("http://b.example", platform.GetLine());
            Assert.Equal("http://b.example", platform.LoginUrl);
        }

        [Fact]
        public void HttpHelperReturnsTheBodyOfARefusalAndKeepsTheCookies()
        {
            string text = "";
            HttpStatusCode status = HttpStatusCode.OK;
            HttpHelper.CookieContainers = new CookieContainer();
            HttpHelper.CgUrl = "";
            HttpHelper.BetsTokenKey = "Authorization";
            HttpHelper.BetsTokenValue = "Bearer t1";
            string seen = Serve(401, "{\"code\":401,\"msg\":\"请重新登录\"}", url => status = HttpHelper.GetResponse1(ref text, url + "/bet/add", "POST", "{\"bet_no\":\"1\"}", url), "sid=abc; Path=/");
            Assert.Equal(HttpStatusCode.Unauthorized, status);
            Assert.Equal("{\"code\":401,\"msg\":\"请重新登录\"}", text);
            Assert.Contains("Bearer t1", seen);
            Assert.Contains("application/json", seen);
            Assert.Contains("{\"bet_no\":\"1\"}", seen);

            seen = Serve(200, "ok", url => HttpHelper.GetResponse6(ref text, url + "/home", "GET", "", url));
            Assert.Contains("sid=abc", seen);
            HttpHelper.SaveCookies("vr=1; lang=zh", "127.0.0.1");
            Assert.Equal(new[] { "lang=zh", "sid=abc", "vr=1" }, HttpHelper.GetHttpHelperCookieString("http://127.0.0.1/").Split(new[] { "; " }, StringSplitOptions.None).OrderBy(c => c));
            Assert.Contains(HttpHelper.GetAllCookies(HttpHelper.CookieContainers), c => c.Name == "sid" && c.Domain == "127.0.0.1");

            WebException refused = null;
            Serve(403, "forbidden", url => refused = Assert.Throws<WebException>(() => HttpHelper.GetResponse(ref text, url, "GET", "", "")));
            Assert.Equal(HttpStatusCode.Forbidden, ((HttpWebResponse)refused.Response).StatusCode);
            Assert.Equal("forbidden", text);
            HttpHelper.BetsTokenKey = "";
        }

        [Fact]
        public void DzylBalanceWithNoBalanceTypeChosenIsTheAccountsFirstCurrency()
        {
            AppState.AccountData = new SCAccountData();
            PTBase platform = AppState.SelectPlatform("dzyl");
            AppStatus.BalanceType = "";
            Serve(200, "{\"code\":200,\"data\":[{\"token_id\":11,\"money\":12.5},{\"token_id\":15,\"money\":90.0}]}", url =>
            {
                platform.LineList = new List<string> { url };
                platform.GetAccountsMem(LotteryType.CQSSC, AppState.AccountData);
            });
            Assert.Equal(12.5, AppState.AccountData.BankBalance);
        }

        [Fact]
        public void CodeFileStoreKeepsEachDrawOnceAndGivesTheNewestFirst()
        {
            CodeFileStore.ClearCodes("TESTSTORE");
            Assert.Equal(0, CodeFileStore.GetCodeCount("TESTSTORE"));
            CodeFileStore.SaveCodes(new List<string> { "20240101-002\t12345", "20240101-001\t54321" }, "TESTSTORE");
            CodeFileStore.SaveCodes(new List<string> { "20240101-003\t00000", "20240101-002\t12345" }, "TESTSTORE");
            Assert.Equal(3, CodeFileStore.GetCodeCount("TESTSTORE"));
            Assert.Equal(new List<string> { "20240101-003\t00000", "20240101-002\t12345" }, CodeFileStore.LoadLatestCodes("TESTSTORE", 2));
            Assert.Equal(-1, CodeFileStore.GetCodeCount("NOSUCHSTORE"));
        }

        [Fact]
        public void ADrawFileWriteAbortedByARunnerStopLeavesTheFileOpenToTheNext()
        {
            string path = Path.GetTempFileName();
            List<string> codes = Enumerable.Range(0, 100).Select(i => "20240101-" + i + "\t12345").ToList();
            for (int i = 0; i < 5; i++)
            {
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
