/*
 * Sends blocking HTTP requests with HttpWebRequest and returns the response body as a string. The
 * public get and post overloads all pass through Send, which sets the method, an optional Cookie
 * header and any request body. WebResponseGet then decodes the reply with the named encoding,
 * which is UTF-8 unless another is given. GetCookie works on its own: it makes a bare request only
 * to collect the cookies the server sets.
 */
using System;
using System.IO;
using System.Net;
using System.Windows.Forms;

namespace mibelio
{
    class Request
    {
        public static string get(string url)
        {
            return Send("GET", url, "", "utf-8");
        }
        public static string get(string url,string EncodingBodyName)
        {
            return Send("GET", url, "", EncodingBodyName);
        }
        /// <summary>
        /// A GET that sends the given Cookie header.
        /// </summary>
        public static string get(string url, string EncodingBodyName, string cookies)
        {
            return Send("GET", url, "", EncodingBodyName, cookies);
        }
        /// <summary>
        /// The cookies the server sets for this page, as a Cookie header.
        /// </summary>
        public static string GetCookie(string url)
        {
            // A fresh container stores the response's Set-Cookie values, and GetCookieHeader joins
            // them into one name=value; name=value string that the three-argument get can send
            // back.
            HttpWebRequest webRequest = WebRequest.Create(url) as HttpWebRequest;
            webRequest.CookieContainer = new CookieContainer();
            webRequest.GetResponse().Close();
            return webRequest.CookieContainer.GetCookieHeader(webRequest.RequestUri);
        }
        public static string post(string url, string data)
        {
            return Send("POST", url, data, "utf-8");
        }
        public static string post(string url, string data, string EncodingBodyName)
        {
            return Send("POST", url, data, EncodingBodyName);
        }
        private static string Send(string method, string url, string postData, string EncodingBodyName, string cookies = "")
        {
            HttpWebRequest webRequest = WebRequest.Create(url) as HttpWebRequest;
            webRequest.Method = method;
            // A null or empty cookie string, which is the default, sends no Cookie header.
            if (!string.IsNullOrEmpty(cookies))
            {
                webRequest.Headers[HttpRequestHeader.Cookie] = cookies;
            }
            // Turning off Expect: 100-continue makes the body go out with the headers instead of
            // waiting for an interim reply from the server.
            webRequest.ServicePoint.Expect100Continue = false;
            if (method == "POST" || method == "PUT")
            {
                if (method == "PUT")
                {
                    webRequest.ContentType = "text/xml";
                    webRequest.Method = "PUT";
                }
                else
                {
                    webRequest.ContentType = "application/x-www-form-urlencoded";//声明请求体为表单类型
                }
                // Opening the request stream commits the headers, so the content type has to be
                // set before this line.
                StreamWriter writer = new StreamWriter(webRequest.GetRequestStream());

                try
                {
                    // A write error is shown in a message box, and the request still goes on to
                    // read the response.
                    writer.Write(postData);
                }
                catch (Exception ex)
                {
                   MessageBox.Show(ex.Message);
                }
                finally
                {
                    writer.Close();
                }
            }
            return WebResponseGet(webRequest, EncodingBodyName);
        }
        private static string WebResponseGet(HttpWebRequest webRequest, string EncodingBodyName)
        {
            string text = "";
            // GetEncoding throws for an unknown encoding name, and a failed request surfaces as
            // the WebException thrown by GetResponse.
            using (StreamReader reader = new StreamReader(webRequest.GetResponse().GetResponseStream(), System.Text.Encoding.GetEncoding(EncodingBodyName)))
            {
                text = reader.ReadToEnd();
                webRequest.GetResponse().GetResponseStream().Close();
                reader.Close();
            }
            return text;
        }
    }
}
