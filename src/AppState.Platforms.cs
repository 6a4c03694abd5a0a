using System;
using System.Collections.Generic;
using IntelligentPlanning;

public static partial class AppState
{
    public static PTBase PrizeService;
    public static PTBase ptbase_0;
    public static PTBase CurrentPlatform;
    public static PTBase TokenPt, SundPlatform;
    public static PTBase xbyl, ztyl, xlyl, dzyl, cyyl, velterix, tmyl, llyl, fdyl, hryl, hryl2, xoyl, fbao_0, shyl, wtyl, sjyl, mtyl, ysyl, jdyl, jyyl, ndyl, gdyl_0, yxyl, sund_0, qiyi_0, ddyl_0, xhui, lszx, olyl, lgzx_0;
    internal static AutoBetRunner BackgroundThreads;
    internal static AutoBetRunner class24_0;
}
