/*
 * The names the window gives the draw runner of AutoBetRunner.cs: Engine is its Monitor, ThreadDic
 * its threadsByKey, StopAll its Stop, and the window's own worker threads are its spare slots
 * (WorkerThread the settings load of the 加载中 window).
 */
using System.Collections.Generic;
using System.Threading;

internal partial class AutoBetRunner
{
    public OpenCodeFetcher Engine { get => Monitor; set => Monitor = value; }

    public Dictionary<string, Thread> ThreadDic => threadsByKey;

    public Thread LSThread { get => ThreadSpare6; set => ThreadSpare6 = value; }

    public Thread TJThread { get => ThreadSpare7; set => ThreadSpare7 = value; }

    public Thread FNPHThread { get => ThreadSpare8; set => ThreadSpare8 = value; }

    public Thread WorkerThread { get => ThreadSpare5; set => ThreadSpare5 = value; }

    public void StopAll()
    {
        Stop();
    }
}
