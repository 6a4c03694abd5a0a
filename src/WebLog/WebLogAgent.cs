/*
 * Sends diagnostic messages to a remote log collector as JSON, one background thread per message,
 * so callers never block. Error, Info and Warn differ only in the level string they pass to
 * SendLog.
 */
using System;
using System.Text;
using System.Windows.Forms;
using Newtonsoft.Json;
using System.Net;
using System.Web;
using System.Threading;
using System.Security.Cryptography;

namespace WebLog
{ 
     public  class  WebLogAgent
    {
        private static readonly string LOG_URL = IntelligentPlanning.AppInfo.Setting("LogUrl", "http://127.0.0.1:8080/log");
        private const string PROJECT_NAME = "pcbot";
        public static string ProductName { get; set; }
        /// <summary>
        /// Formatted with ProductName: "X" gives "pcbot-X", and an unset ProductName gives
        /// "pcbot-".
        /// </summary>
        private const string TAG = "pcbot-{0}";

        public static void Error(string message)
        {
            SendLog("error", message);
        }

        public static void Info(string message)
        {
            SendLog("info", message);
        }

        public static void SendLog(string sLevel, string sMessage)
        {
            new Thread(() =>
            {
                // A null or empty message is dropped inside the thread, so a thread still starts
                // but sends nothing.
                if (string.IsNullOrEmpty(sMessage)) return;
                // The message text is prefixed with the app version and the account's PTID. Both
                // are read at send time inside the thread.
                var request = new
                {
                    projectName = PROJECT_NAME,
                    level = sLevel,
                    tag = string.Format(TAG, ProductName),
                    msg = "v" + IntelligentPlanning.AppInfo.AppVer + " " + AppState.AccountData.PTID + " " + sMessage
                };
                try
                {
                    var content = JsonConvert.SerializeObject(request);
                    using (WebClient webclient = new WebClient())
                    {
                        webclient.Encoding = System.Text.Encoding.UTF8;
                        webclient.Headers.Add("User-Agent", "Mozilla/5.0 (Windows NT 10.0; WOW64) AppleWebKit/537.36 (KHTML, like Gecko) Chrome/45.0.2454.101 Safari/537.36");
                        webclient.Headers[HttpRequestHeader.ContentType] = "application/json";
                        // The response is not used; any network or serialization failure is
                        // swallowed, so logging never surfaces an error to callers.
                        string source = webclient.UploadString(LOG_URL, content);
                    }
                }
                catch (Exception)
                {
                }
            })
            { IsBackground = true }.Start();
        }

        public static void Warn(string message)
        {
            SendLog("warn", message);
        }
    }
}
