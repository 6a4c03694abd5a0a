/*
 * The one HTTP client of the platform classes and the fetchers. Every request shares one cookie
 * jar (CookieContainers), so a login's cookies ride on every later call to that host. The bet
 * token header (BetsTokenKey: BetsTokenValue) goes on every request, or the CG token header on
 * requests to the CG host (CgUrl). A body starting with { or [ is sent as JSON, any other body as
 * a form. The body comes back for every status, 401 and 417 included, since callers act on those
 * codes; only a 403 is thrown on as a WebException after the body is read, because the fetchers
 * report "平台开奖返回403" from the exception. A request that gets no answer throws.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;

namespace IntelligentPlanning
{
    public static class HttpHelper
    {
        public static CookieContainer CookieContainers = new CookieContainer();

        /// <summary>
        /// Every scheme and host asked so far, so GetAllCookies can list the jar.
        /// </summary>
        private static readonly HashSet<string> VisitedHosts = new HashSet<string>();

        public static string BetsTokenKey = "";

        public static string BetsTokenValue = "";

        public static string BetsToken = "";

        public static string CgUrl = "";

        public static string CgTokenKey = "";

        public static string CgTokenValue = "";

        /// <summary>
        /// Sends the request and puts the body in pResponseText. pAuth false leaves the token
        /// header off; pForm true sends the body as a form whatever it starts with. pUserID, the login
        /// name two token logins pass along, is not sent.
        /// </summary>
        public static HttpStatusCode GetResponse(ref string pResponseText, string pUrl, string pMethod, string pData, string pReferer, int pTimeout = 10000, string pEncoding = "UTF-8", bool pAuth = true, bool pForm = false, string pUserID = "")
        {
            return Send(ref pResponseText, pUrl, pMethod, pData, pReferer, pTimeout, pEncoding, pAuth, pForm);
        }

        /// <summary>
        /// As GetResponse; a bet (pIsBets) waits AppState.BetsTimeout when that is set.
        /// </summary>
        public static HttpStatusCode GetResponse1(ref string pResponseText, string pUrl, string pMethod, string pData, string pReferer, int pTimeout = 10000, string pEncoding = "UTF-8", bool pAuth = true, string pUserID = "", bool pIsBets = false)
        {
            if (pIsBets && AppState.BetsTimeout > 0)
            {
                pTimeout = AppState.BetsTimeout;
            }
            return Send(ref pResponseText, pUrl, pMethod, pData, pReferer, pTimeout, pEncoding, pAuth, false);
        }

        /// <summary>
        /// The page loads before and after a login, kept only for the cookies they set.
        /// </summary>
        public static void GetResponse6(ref string pResponseText, string pUrl, string pMethod, string pData, string pReferer, int pTimeout = 10000, string pEncoding = "UTF-8", bool pAuth = true)
        {
            Send(ref pResponseText, pUrl, pMethod, pData, pReferer, pTimeout, pEncoding, pAuth, false);
        }

        public static string GetWebData(string pUrl, string pReferer)
        {
            string text = "";
            Send(ref text, pUrl, "GET", "", pReferer, 10000, "UTF-8", false, false);
            return text;
        }

        private static HttpStatusCode Send(ref string pResponseText, string pUrl, string pMethod, string pData, string pReferer, int pTimeout, string pEncoding, bool pAuth, bool pForm)
        {
            Encoding encoding = Encoding.GetEncoding(string.IsNullOrEmpty(pEncoding) ? "UTF-8" : pEncoding);
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(pUrl);
            lock (VisitedHosts)
            {
                VisitedHosts.Add(request.RequestUri.GetLeftPart(UriPartial.Authority));
            }
            request.Method = pMethod;
            request.ServicePoint.Expect100Continue = false;
            request.Timeout = pTimeout;
            request.ReadWriteTimeout = pTimeout;
            request.CookieContainer = CookieContainers;
            request.AutomaticDecompression = DecompressionMethods.GZip | DecompressionMethods.Deflate;
            request.UserAgent = "Mozilla/5.0 (Windows NT 10.0; Win64; x64)";
            request.Accept = "*/*";
            if (!string.IsNullOrEmpty(pReferer))
            {
                request.Referer = pReferer;
            }
            if (pAuth)
            {
                if (!string.IsNullOrEmpty(CgUrl) && pUrl.StartsWith(CgUrl) && !string.IsNullOrEmpty(CgTokenKey))
                {
                    request.Headers[CgTokenKey] = CgTokenValue;
                }
                else if (!string.IsNullOrEmpty(BetsTokenKey))
                {
                    request.Headers[BetsTokenKey] = BetsTokenValue;
                }
            }
            if (pMethod.ToUpper() != "GET")
            {
                string data = pData ?? "";
                bool isJson = !pForm && (data.StartsWith("{") || data.StartsWith("["));
                request.ContentType = isJson ? "application/json;charset=UTF-8" : "application/x-www-form-urlencoded; charset=UTF-8";
                byte[] bytes = encoding.GetBytes(data);
                request.ContentLength = bytes.Length;
                using (Stream stream = request.GetRequestStream())
                {
                    stream.Write(bytes, 0, bytes.Length);
                }
            }
            HttpWebResponse response;
            try
            {
                response = (HttpWebResponse)request.GetResponse();
            }
            catch (WebException ex) when (ex.Response is HttpWebResponse)
            {
                response = (HttpWebResponse)ex.Response;
                pResponseText = ReadBody(response, encoding);
                if (response.StatusCode == HttpStatusCode.Forbidden)
                {
                    throw;
                }
                return response.StatusCode;
            }
            pResponseText = ReadBody(response, encoding);
            return response.StatusCode;
        }

        private static string ReadBody(HttpWebResponse response, Encoding encoding)
        {
            using (response)
            using (StreamReader reader = new StreamReader(response.GetResponseStream(), encoding))
            {
                return reader.ReadToEnd();
            }
        }

        /// <summary>
        /// Copies the cookies the jar holds for pUrl onto pHost, for the site's other host names.
        /// </summary>
        public static void ConvertCookie(string pUrl, string pHost)
        {
            foreach (Cookie cookie in CookieContainers.GetCookies(new Uri(pUrl)))
            {
                CookieContainers.Add(new Cookie(cookie.Name, cookie.Value, "/", pHost));
            }
        }

        /// <summary>
        /// The cookies for pUrl as one header value, "a=b; c=d".
        /// </summary>
        public static string GetHttpHelperCookieString(string pUrl, object pUnused = null)
        {
            return CookieContainers.GetCookieHeader(new Uri(pUrl));
        }

        /// <summary>
        /// Puts the pairs of a "a=b; c=d" text into the jar for pHost.
        /// </summary>
        public static void SaveCookies(string pCookies, string pHost)
        {
            foreach (string pair in pCookies.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries))
            {
                int index = pair.IndexOf('=');
                if (index > 0)
                {
                    CookieContainers.Add(new Cookie(pair.Substring(0, index).Trim(), pair.Substring(index + 1).Trim(), "/", pHost));
                }
            }
        }

        public static List<Cookie> GetAllCookies(CookieContainer pContainer)
        {
            List<string> hosts;
            lock (VisitedHosts)
            {
                hosts = VisitedHosts.ToList();
            }
            return hosts.SelectMany(h => pContainer.GetCookies(new Uri(h)).Cast<Cookie>()).ToList();
        }
    }
}
