/*
 * Writes errors to a dated text file in the Log folder beside the program, one time-stamped line
 * per entry, while the 保存日志 option (AppState.IsSaveLog) is on. LogError and WriteLog are the same
 * call under the names the files use; LogException and LogBetsFailure format what they are given
 * and go through it. RemoveOldLogs runs at start-up and removes log files older than a week.
 */
using System;
using System.IO;
using IntelligentPlanning.Models;

namespace IntelligentPlanning
{
    public static class ErrorLogger
    {
        private static readonly object locker = new object();

        public static string LogFolder => BetCalculator.GetAppDirectory() + "\\Log\\";

        /// <summary>
        /// Appends the message to Log\yyyyMMdd{name}.txt. A failure to write is swallowed, so
        /// logging never stops the caller.
        /// </summary>
        public static void LogError(string message, string name)
        {
            if (!AppState.IsSaveLog)
            {
                return;
            }
            try
            {
                lock (locker)
                {
                    Directory.CreateDirectory(LogFolder);
                    File.AppendAllText(LogFolder + DateTime.Now.ToString("yyyyMMdd") + name + ".txt", DateTime.Now.ToString("HH:mm:ss") + " " + message + "\r\n");
                }
            }
            catch
            {
            }
        }

        public static void WriteLog(string message, string name) => LogError(message, name);

        public static void LogException(Exception ex, string message)
        {
            LogError((message == "" ? "" : message + " ") + ex.ToString(), "");
        }

        /// <summary>
        /// Records a failed bet in the log and in the execution history.
        /// </summary>
        public static void LogBetsFailure(ConfigurationStatus.AutoBets autoBets)
        {
            string message = autoBets.LotteryName + " 第" + autoBets.Expect + "期投注失败：" + autoBets.ErrorState;
            LogError(message, "Bets");
            AppStatus.AddErrorMessage(new ExecutionHistory { Type = "投注失败", Message = message });
        }

        /// <summary>
        /// Deletes log files written more than seven days ago.
        /// </summary>
        public static void RemoveOldLogs()
        {
            try
            {
                if (!Directory.Exists(LogFolder))
                {
                    return;
                }
                foreach (string file in Directory.GetFiles(LogFolder, "*.txt"))
                {
                    if (File.GetLastWriteTime(file) < DateTime.Now.AddDays(-7))
                    {
                        File.Delete(file);
                    }
                }
            }
            catch
            {
            }
        }
    }
}
