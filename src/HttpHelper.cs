/*
 * Sends HTTP requests and returns the response body as a string, or an empty string when anything
 * fails. Post sends a form-encoded UTF-8 body, attaches the shared cookie container and strips one
 * pair of surrounding quotes from the reply. GetTxt sends a request with browser-like headers and
 * no cookie container, and decodes the reply as GB2312.
 */
using System;
using System.Text;
using System.IO;
using System.Net;

class HttpHelper
{
    #region cookes

    private static CookieContainer _clientCookie;
    /// <summary>
    /// Created on first read and shared by every Post, so cookies set by one response, such as a
    /// login, are sent with later posts.
    /// </summary>
    public static CookieContainer ClientCookie
    {
        get
        {
            if (null == _clientCookie)
            {
                //初始cookie
                _clientCookie = new CookieContainer();
            }
            return _clientCookie;
        }
        set
        {
            _clientCookie = value;
        }
    }
    #endregion

    //发送POST请求 
    public static string Post(string url, string indata)
    {
        try
        {
            string strResult = "";

            HttpWebRequest req = (HttpWebRequest)WebRequest.Create(url);

            UTF8Encoding encoding = new UTF8Encoding();
            byte[] bs = encoding.GetBytes(indata);

            req.ContentType = "application/x-www-form-urlencoded";

            // The length is the UTF-8 byte count, not the character count: "a=中" is 3 characters
            // but 5 bytes.
            req.ContentLength = bs.Length;
            req.Method = "POST";
            req.CookieContainer = ClientCookie;

            // 写参数
            using (Stream reqStream = req.GetRequestStream())
                reqStream.Write(bs, 0, bs.Length);

            // 接收返回值
            using (WebResponse rsp = req.GetResponse())
            using (StreamReader reader = new StreamReader(rsp.GetResponseStream(), Encoding.UTF8))
                strResult = reader.ReadToEnd();
            // "\"ok\"" becomes ok. A reply that is a single quote character makes Substring throw,
            // and the catch then returns an empty string.
            if (strResult.StartsWith("\"") && strResult.EndsWith("\""))
                strResult = strResult.Substring(1, strResult.Length - 2);
            return strResult;
        }
        catch (Exception)
        {
            // A network error and a genuinely empty reply both come back as an empty string.
            return string.Empty;
        }
    }


    //获取
    public static HttpWebRequest GetHttpWebRequest(string uri)
    {
        HttpWebRequest httpWebRequest = (HttpWebRequest)WebRequest.Create(uri);
        httpWebRequest.UserAgent = "Mozilla/4.0 (compatible; MSIE 6.0; Windows NT 5.2; SV1; .NET CLR 1.1.4322; .NET CLR 2.0.50727)";
        httpWebRequest.ContentType = "application/x-www-form-urlencoded";
        httpWebRequest.Accept = "text/html,application/xhtml+xml,application/xml;q=0.9,*/*;q=0.8";
        httpWebRequest.KeepAlive = true;
        httpWebRequest.Headers.Set("Accept-Language", "zh-cn");
        return httpWebRequest;
    }

    public static string GetTxt(string url)
    {
        try
        {
            HttpWebRequest request = GetHttpWebRequest(url);
            using (WebResponse webResponse = request.GetResponse())
            using (StreamReader sr = new StreamReader(webResponse.GetResponseStream(), Encoding.GetEncoding("gb2312")))
            {
                string txt = sr.ReadToEnd();
                return txt;
            }
        }
        catch
        {
            return string.Empty;
        }

    }
}
