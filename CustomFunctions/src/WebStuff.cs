/*
 * Fetches a web page as UTF-8 text with a fixed User-Agent header. Any failure is logged and
 * returned as an empty string, and the two-argument form also hands back the exception message.
 */
using System;
using System.Net;
using System.Text;

namespace CustomFunctions
{
    public static class WebStuff
    {
        /// <summary>The page at url as text, or "" when it cannot be fetched.</summary>
        public static string GetWebContent(string url)
        {
            string errMsg;
            return GetWebContent(url, out errMsg);
        }

        public static string GetWebContent(string url, out string errMsg)
        {
            errMsg = "";
            try
            {
                using (WebClient wc = new WebClient())
                {
                    wc.Encoding = Encoding.UTF8;
                    wc.Headers.Add("User-Agent", "muso");
                    // A null download still yields "", so callers only need to test for empty.
                    return wc.DownloadString(url) ?? "";
                }
            }
            catch (Exception ex)
            {
                errMsg = ex.Message;
                LogDebug.WriteLine("GetWebContent " + url + " " + ex.Message);
                return "";
            }
        }
    }
}
