/*
 * Stands in for Update\AutoUpdatePlus.exe, the outside updater the install check wants beside the
 * program and BetCalculator.RestartAutoUpdater starts when a new version is announced. The real one
 * fetches the new build; this one only does the restart part: it waits until no process named
 * IntelligentPlanning runs any more (under Mono every copy reports the host's folder, so the name
 * is all there is to go by), then starts the IntelligentPlanning.exe of the folder above it again.
 * Arguments (the app name) are accepted and not used.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Threading;

internal static class Program
{
    private static int Main(string[] args)
    {
        string appDir = Path.GetDirectoryName(AppDomain.CurrentDomain.BaseDirectory.TrimEnd(Path.DirectorySeparatorChar));
        string exe = Path.Combine(appDir, "IntelligentPlanning.exe");
        if (!File.Exists(exe))
        {
            Console.WriteLine("not found: " + exe);
            return 1;
        }
        while (Process.GetProcessesByName(Path.GetFileNameWithoutExtension(exe)).Length > 0)
            Thread.Sleep(500);
        Process.Start(exe);
        return 0;
    }
}
