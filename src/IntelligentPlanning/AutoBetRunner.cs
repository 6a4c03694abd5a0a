using System;
using System.Collections.Generic;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using IntelligentPlanning;
using IntelligentPlanning.CustomControls;
using static IntelligentPlanning.ConfigurationStatus;

namespace IntelligentPlanning
{
    internal partial class AutoBetRunner { //@AutoBetRunner
        public AutoBetRunner(string lotteryId, PTBase platform) => throw null;
        public Thread LSThread, TJThread, ThreadSpare5, WorkerThread, FNPHThread;
        public Dictionary<string, Thread> ThreadDic;
        public OpenCodeFetcher Engine;
        public OpenCodeFetcher class14_0;
        public void StopAll() => throw null;
    }
}
