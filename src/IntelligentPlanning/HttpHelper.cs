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
    public static partial class HttpHelper { //@HttpHelper
        public static System.Net.HttpStatusCode GetResponse(ref string responseText, string url, string method, string postData, string referer, int timeout = default, string encoding = default, bool p8 = default, bool p9 = default, string p10 = default) => throw null;
        public static string CgUrl;
        public static System.Net.HttpStatusCode GetResponse1(ref string p1, string p2, string p3, string p4, string p5, int p6 = default, string p7 = default, bool p8 = default, string p9 = default, bool p10 = default) => throw null;
        public static string CgTokenKey;
        public static string CgTokenValue;
        public static string GetWebData(string p1, string p2) => throw null;
        public static string BetsTokenKey;
        public static string BetsTokenValue;
        public static List<System.Net.Cookie> GetAllCookies(System.Net.CookieContainer container) => throw null;
        public static System.Net.CookieContainer CookieContainers;
        public static void GetResponse6(ref string p1, string p2, string p3, string p4, string p5, int p6 = default, string p7 = default, bool p8 = default) => throw null;
        public static void ConvertCookie(string url, string host) => throw null;
        public static string GetHttpHelperCookieString(string url, object p2 = null) => throw null;
        public static void SaveCookies(string cookies, string host) => throw null;
        public static string BetsToken;
    }
}
