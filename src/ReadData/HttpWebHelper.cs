/*
 * Sends a GET whose query string is built from the dictionary and returns the body decoded as
 * UTF-8.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Text;

namespace ReadData
{
    public class HttpWebHelper
    {
        //GET请求，参数拼成查询串，返回UTF-8文本
        public string HttpGetWeb(string url, Dictionary<string, string> paras)
        {
            StringBuilder Query = new StringBuilder();
            foreach (KeyValuePair<string, string> Para in paras)
            {
                // The first pair gets "?" and the rest get "&", so the url must not already hold a
                // query. For example, {AppCode: APP01} gives url?AppCode=APP01.
                Query.Append(Query.Length == 0 ? "?" : "&");
                // Keys and values are escaped, and a null value is sent as empty.
                Query.Append(Uri.EscapeDataString(Para.Key) + "=" + Uri.EscapeDataString(Para.Value ?? ""));
            }
            using (WebClient Client = new WebClient())
            {
                Client.Encoding = Encoding.UTF8;
                return Client.DownloadString(url + Query);
            }
        }
    }
}
