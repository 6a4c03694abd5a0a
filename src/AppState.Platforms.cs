/*
 * The platform registry: one client for each slot OpenCodeFetcher dispatches on, each of the
 * class that speaks that slot's protocol (brands without a class of their own take their
 * family's). PrizeService is the platform the user chose; CurrentPlatform is another name for it.
 * SelectPlatform points them at the slot a platform-list entry names by its ID, such as "GDYL" for
 * gdyl_0.
 */
using System;
using System.Collections.Generic;
using IntelligentPlanning;

public static partial class AppState
{
    public static PTBase gdyl_0 = new GDYL(), yxyl = new GDYL(), lgzx_0 = new GDYL();

    public static PTBase sund_0 = new SUND();

    public static PTBase fdyl = new FdylBettingPlatform(), hryl = new FdylBettingPlatform(), hryl2 = new FdylBettingPlatform(), xoyl = new FdylBettingPlatform();

    public static PTBase fbao_0 = new QuickLinePlatform(), shyl = new QuickLinePlatform(), wtyl = new WTYL(), sjyl = new QuickLinePlatform(), mtyl = new QuickLinePlatform(), ysyl = new QuickLinePlatform(), jdyl = new JDYL(), jyyl = new JYYL(), ndyl = new QuickLinePlatform();

    public static PTBase qiyi_0 = new QIYI(), ddyl_0 = new DDYL(), xhui = new XHUI(), lszx = new DDYL(), olyl = new DDYL();

    public static PTBase tmyl = new TMYL(), llyl = new TMYL();

    public static PTBase dzyl = new DzylApiClient(), ztyl = new DzylApiClient(), xbyl = new XBYL(), xlyl = new DzylApiClient();

    public static PTBase cyyl = new LotteryPlatform();

    public static PTBase velterix = new VELTERIX();

    /// <summary>
    /// The platform whose password is a hang-up token; none of the slots is one.
    /// </summary>
    public static PTBase TokenPt;

    public static PTBase SundPlatform => sund_0;

    /// <summary>
    /// A plain PTBase until a platform is chosen, so the window can fill in its lines.
    /// </summary>
    public static PTBase PrizeService = new PTBase();

    public static PTBase CurrentPlatform { get => PrizeService; set => PrizeService = value; }

    internal static AutoBetRunner BackgroundThreads;

    /// <summary>
    /// The slot for a platform ID, matched without case and without the "_0" some slots carry.
    /// </summary>
    public static PTBase GetPlatform(string ptID)
    {
        Dictionary<string, PTBase> slots = new Dictionary<string, PTBase>(StringComparer.OrdinalIgnoreCase)
        {
            { "gdyl", gdyl_0 }, { "yxyl", yxyl }, { "sund", sund_0 }, { "fdyl", fdyl }, { "hryl", hryl }, { "hryl2", hryl2 }, { "xoyl", xoyl },
            { "fbao", fbao_0 }, { "shyl", shyl }, { "wtyl", wtyl }, { "sjyl", sjyl }, { "mtyl", mtyl }, { "ysyl", ysyl }, { "jdyl", jdyl },
            { "jyyl", jyyl }, { "ndyl", ndyl }, { "qiyi", qiyi_0 }, { "ddyl", ddyl_0 }, { "xhui", xhui }, { "lszx", lszx }, { "olyl", olyl },
            { "lgzx", lgzx_0 }, { "tmyl", tmyl }, { "llyl", llyl }, { "dzyl", dzyl }, { "ztyl", ztyl }, { "xbyl", xbyl }, { "xlyl", xlyl },
            { "cyyl", cyyl }, { "velterix", velterix }
        };
        slots.TryGetValue((ptID ?? "").Trim().Replace("_0", ""), out PTBase platform);
        return platform;
    }

    /// <summary>
    /// Makes the named slot the current platform, and the draw engine's, for the window's
    /// ApplyCurrentPt; an unknown ID keeps the current one. Returns the current platform.
    /// </summary>
    public static PTBase SelectPlatform(string ptID)
    {
        PTBase platform = GetPlatform(ptID);
        if (platform != null)
        {
            PrizeService = platform;
            if (BackgroundThreads != null)
            {
                BackgroundThreads.Engine.Platform = platform;
            }
        }
        return PrizeService;
    }
}
