/*
 * Keeps one shared websocket to the site and turns its lottery messages into period updates. Each
 * message records the next period per lottery type in expectDic and saves that whole map to v6.txt
 * as JSON. When the message is for the configured lottery, a background worker waits until the
 * current period is absent from AppState.OpenDataList, then sets the new expect and hands
 * "periods<TAB>last5_num" to SetOpenCode. Close and error events retry the connection. Start must
 * run before IsConnected can report true.
 */
using IntelligentPlanning;
using IntelligentPlanning.Models.VELTERIX;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using WebSocketSharp;
using System.ComponentModel;
using System.Web;

namespace Utility
{
    public  class WebSocketHelper
    {

      /// <summary>
      /// Shared by every handler and replaced on each Start; a reconnect loop retries its own
      /// socket only while it is this one.
      /// </summary>
      public static WebSocket ws = null;
        /// <summary>
        /// With 20 attempts, one close or error event can keep retrying for about 20 × 3000 ms,
        /// roughly one minute.
        /// </summary>
        private  static readonly int retryInterval = 3000; // 重试之间的间隔时间（毫秒）
        private   static readonly int maxRetries = 20; // 最大重试次数


        /// <summary>
        /// Keys are LotteryType names as strings and values are next periods; the map is filled on
        /// the socket's message callback and serialized by the file-writing worker.
        /// </summary>
        private static Dictionary<string, string> expectDic = new Dictionary<string, string>();


        private static Dictionary<string, string> openCodeDic = new Dictionary<string, string>();

        /// <summary>
        /// Holds only the latest draw worker, because each matching message creates a new one.
        /// </summary>
        private static BackgroundWorker backgroundWorker;
        public static void Start(string line)
        { //启动之前 更新

            // Both expects are cleared before connecting; only the message handler sets them
            // again.
            AppState.PrizeService.Expect = string.Empty;
            BetCalculator.NextExpect = string.Empty;
            // The old socket is let go before it closes, so its handlers, which retry only the
            // socket still current, leave it closed and the restart uses the new one.
            WebSocket old = ws;
            ws = null;
            if (old != null && old.ReadyState == WebSocketState.Open)
                old.Close();


           

            // The first host label is replaced, so "a.b.c" becomes "ws.b.c", or "hash-game-ws.b.c"
            // when the line contains "dev".
            string[] label = line.Split('.');

            label[0] = "hash-game-ws";

            if (!line.Contains("dev"))
                label[0] = "ws";

            string webUrl = string.Join(".", label);


            // The token from HttpHelper.BetsToken goes into the query string exactly as it is. The
            // VelterixWsUrl setting, when present, names the socket server in place of the one
            // derived from the line.
            string wsHost = System.Configuration.ConfigurationManager.AppSettings["VelterixWsUrl"];
            string wssUrl = string.IsNullOrEmpty(wsHost) ? $"wss://{webUrl}/?token={HttpHelper.BetsToken}" : $"{wsHost.TrimEnd('/')}/?token={HttpHelper.BetsToken}";

            ws = new WebSocket(wssUrl);



            // Runs once per incoming frame; the draw check and the file save both happen on
            // background workers so this callback returns quickly.
            ws.OnMessage += (sender, e) =>
            {
               

                var messaage = JsonConvert.DeserializeObject<V6WebSocketMessage>(e.Data);


                // Frames whose type does not contain "lottery" are dropped before any state
                // changes.
                if (!messaage.message.type.Contains("lottery"))
                {
                    return;
                }


                string lotteryType = string.Empty;

                string periods = string.Empty;
                //标识是否是开奖还是预开奖
                if (!string.IsNullOrEmpty(messaage.message.next_periods))
                {
                    switch (messaage.message.type)
                    {
                        case "lottery1_wsds":
                            lotteryType = IntelligentPlanning.ConfigurationStatus.LotteryType.V6HASHFFC.ToString();
                            break;
                        case "lottery3_wsds":
                            lotteryType = IntelligentPlanning.ConfigurationStatus.LotteryType.V6HASH3FC.ToString();
                            break;
                        case "lottery5_wsds":
                            lotteryType = IntelligentPlanning.ConfigurationStatus.LotteryType.V6HASH5FC.ToString();
                            break;
                    }

                    expectDic[lotteryType] = messaage.message.next_periods;
                    periods = messaage.message.periods;
                }

                // Each nested log block that is present overwrites lotteryType and periods, so if
                // several arrive together the last one decides which lottery is compared below.
                if (messaage.message.lottery_log05 != null)
                {
                    lotteryType = IntelligentPlanning.ConfigurationStatus.LotteryType.V6HASHHFC.ToString();
                    expectDic[lotteryType] = messaage.message.lottery_log05.next_periods;
                    periods = messaage.message.lottery_log05.periods;
                }
                if (messaage.message.lottery_log033 != null)
                {
                    lotteryType = IntelligentPlanning.ConfigurationStatus.LotteryType.V6TRXHFC.ToString();
                    expectDic[lotteryType] = messaage.message.lottery_log033.next_periods;
                    periods = messaage.message.lottery_log033.periods;
                }
                if (messaage.message.lottery_log103 != null)
                {
                    lotteryType = IntelligentPlanning.ConfigurationStatus.LotteryType.V6TRXFFC.ToString();
                    expectDic[lotteryType] = messaage.message.lottery_log103.next_periods;
                    periods = messaage.message.lottery_log103.periods;
                }
                if (messaage.message.lottery_log303 != null)
                {
                    lotteryType = IntelligentPlanning.ConfigurationStatus.LotteryType.V6TRX3FC.ToString();
                    expectDic[lotteryType] = messaage.message.lottery_log303.next_periods;
                    periods = messaage.message.lottery_log303.periods;
                }
                if (messaage.message.lottery_log503 != null)
                {
                    lotteryType = IntelligentPlanning.ConfigurationStatus.LotteryType.V6TRX5FC.ToString();
                    expectDic[lotteryType] = messaage.message.lottery_log503.next_periods;
                    periods = messaage.message.lottery_log503.periods;
                }

                // Only a message for the lottery currently configured in AppState, with a stored
                // next period, can advance the planner.
                if (lotteryType.Equals(AppState.ConfigurationState.Lottery.Type.ToString()) && expectDic.TryGetValue(AppState.ConfigurationState.Lottery.Type.ToString(), out var expect))
                {
                    backgroundWorker = new BackgroundWorker();
                    backgroundWorker.DoWork += (obj, args) =>
                    {
                        // Polls up to 100 times, 500 ms apart, giving roughly 50 seconds for the
                        // condition below to hold.
                        var dueTime = 0;
                        var maxWaitTime = 100;

                        while (dueTime < maxWaitTime)
                        {
                            try
                            {
                                // 检测是否尚未包含开奖
                                if (!AppState.OpenDataList.Where(t => t.Expect.Equals(AppState.PrizeService.Expect)).Any())
                                {
                                    // For example, periods "1001" and last5_num "1,2,3,4,5" give
                                    // "1001\t1,2,3,4,5".
                                    var result = $"{periods}\t{messaage.message.last5_num}";

                                    Console.WriteLine(result);

                                    // Both expects are set before SetOpenCode runs, so the planner
                                    // already sees the next period when it receives the result.
                                    AppState.PrizeService.Expect = expect;

                                    BetCalculator.NextExpect = AppState.PrizeService.Expect;

                                    AppState.BackgroundThreads.Engine.SetOpenCode(result);

                                    break;
                                }
                            }
                            catch (Exception ex)
                            {
                                Console.WriteLine(ex.StackTrace);
                            }
                            dueTime++;
                            Thread.Sleep(500);
                        }
                    };
                    backgroundWorker.RunWorkerAsync();

                }
                // Started for every lottery message; it retries every 500 ms, up to 100 times,
                // while the write throws, and stops after the first successful write.
                BackgroundWorker timer = new BackgroundWorker();
                timer.DoWork += (obj, args) =>
                {
                    var dueTime = 0;
                    var maxWaitTime = 100;

                    while (dueTime < maxWaitTime)
                    {
                        try
                        {

                            BetCalculator.WriteFileText("v6.txt", JsonConvert.SerializeObject(expectDic));
                            break;
                        }
                        catch (Exception)
                        {

                        }


                        dueTime++;

                        Thread.Sleep(500);
                    }
                };
                timer.RunWorkerAsync();

            };

            // Reconnects the same socket instance up to maxRetries times, pausing retryInterval
            // between tries, and stops as soon as IsAlive is true; the sleeps block the thread
            // that raised the event.
            ws.OnClose += (sender, e) =>
          {

              int retryCount = 0;
              while (retryCount < maxRetries && sender == ws && !ws.IsAlive)
              {
                  try
                  {
                      Console.WriteLine($"Attempting to connect, attempt {retryCount + 1}/{maxRetries}...");
                      ws.Connect();

                      if (ws.IsAlive)
                      {
                          Console.WriteLine("WebSocket connected successfully.");
                          break; // Exit the loop if connected
                      }
                  }
                  catch (Exception ex)
                  {
                      Console.WriteLine($"Connection attempt failed: {ex.Message}");
                  }

                  retryCount++;
                  Thread.Sleep(retryInterval); // Wait before retrying
              }


          };


            // Same retry loop as OnClose, started by an error event.
            ws.OnError += (sender, e) =>
           {


               int retryCount = 0;
               while (retryCount < maxRetries && sender == ws && !ws.IsAlive)
               {
                   try
                   {
                       Console.WriteLine($"Attempting to connect, attempt {retryCount + 1}/{maxRetries}...");
                       ws.Connect();

                       if (ws.IsAlive)
                       {
                           Console.WriteLine("WebSocket connected successfully.");
                           break; // Exit the loop if connected
                       }
                   }
                   catch (Exception ex)
                   {
                       Console.WriteLine($"Connection attempt failed: {ex.Message}");
                   }

                   retryCount++;
                   Thread.Sleep(retryInterval); // Wait before retrying
               }


           };


            // websocket-sharp's Connect blocks until the handshake ends or fails.
            ws.Connect(); // 连接到服务器

        }


        /// <summary>
        /// True only when a socket exists and reports IsAlive; before the first Start it is false.
        /// </summary>
        public static bool IsConnected()
        {
          
            if (ws!=null)
                return ws.IsAlive;

            return false;
        }
}
}
