/*
 * The draw store of the OpenData mode: one text file per lottery code under OpenCode\OpenData,
 * holding every draw line ("issue<TAB>number") in ascending order. The fetcher keeps only the
 * newest lines in memory and saves each round's new lines here. A lottery without a file has no
 * store yet (count -1); a cleared store is an empty file (count 0).
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace IntelligentPlanning
{
    public static class CodeFileStore
    {
        private static readonly object FileLock = new object();

        private static string GetFilePath(string code)
        {
            string directory = Path.Combine(BetCalculator.GetOpenCodeDirectory(), "OpenData");
            Directory.CreateDirectory(directory);
            return Path.Combine(directory, code + ".txt");
        }

        public static int GetCodeCount(string code)
        {
            lock (FileLock)
            {
                string path = GetFilePath(code);
                return File.Exists(path) ? BetCalculator.ReadFileLines(path).Count : -1;
            }
        }

        /// <summary>
        /// Adds the lines not stored yet and keeps the file in ascending order.
        /// </summary>
        public static void SaveCodes(List<string> codes, string code)
        {
            lock (FileLock)
            {
                string path = GetFilePath(code);
                List<string> stored = File.Exists(path) ? BetCalculator.ReadFileLines(path) : new List<string>();
                List<string> all = stored.Union(codes).ToList();
                all.Sort();
                BetCalculator.WriteFileLines(path, all);
            }
        }

        public static void ClearCodes(string code)
        {
            lock (FileLock)
            {
                BetCalculator.WriteFileLines(GetFilePath(code), new List<string>());
            }
        }

        /// <summary>
        /// The newest count lines, newest first.
        /// </summary>
        public static List<string> LoadLatestCodes(string code, int count)
        {
            lock (FileLock)
            {
                string path = GetFilePath(code);
                List<string> stored = File.Exists(path) ? BetCalculator.ReadFileLines(path) : new List<string>();
                stored.Reverse();
                return stored.Take(count).ToList();
            }
        }
    }
}
