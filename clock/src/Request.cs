/*
 * A synchronous HTTP helper. Each overload builds a request, blocks until the whole response body
 * has been read, and returns the body as text decoded with the named encoding, which defaults to
 * UTF-8. POST bodies are sent form-encoded. Errors from GetRequestStream and GetResponse reach the
 * caller; only a failure while writing the body is shown in a message box.
 */
using System;
using System.IO;
using System.Net;
using System.Windows.Forms;

namespace clock
{
    class Request
    {
        /// <summary>
        /// The @ prefix lets the method be named get.
        /// </summary>
        public static string @get(string url) { return Send("GET", url, "", "utf-8"); }
        public static string @get(string url, string EncodingBodyName) { return Send("GET", url, "", EncodingBodyName); }
        public static string post(string url, string data) { return Send("POST", url, data, "utf-8"); }
        public static string post(string url, string data, string EncodingBodyName) { return Send("POST", url, data, EncodingBodyName); }

        private static string Send(string method, string url, string postData, string EncodingBodyName)
        {
            HttpWebRequest webRequest = WebRequest.Create(url) as HttpWebRequest;
            webRequest.Method = method;
            // Turning off Expect100Continue sends the body with the headers instead of waiting
            // first for a 100 Continue reply.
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
                    webRequest.ContentType = "application/x-www-form-urlencoded";
                }


                // The writer must be closed before GetResponse runs, since closing it flushes the
                // buffered body into the request stream.
                StreamWriter swRequestWriter = new StreamWriter(webRequest.GetRequestStream());

                try
                {
                    swRequestWriter.Write(postData);
                }
                catch (Exception exp)
                {
                    MessageBox.Show(exp.Message);
                }
                finally
                {
                    swRequestWriter.Close();
                }
            }
            return WebResponseGet(webRequest, EncodingBodyName);
        }


        private static string WebResponseGet(HttpWebRequest webRequest, string EncodingBodyName)
        {
            string strResult = "";
            // The encoding name goes to Encoding.GetEncoding, so a name it does not know throws an
            // exception before any of the body is read.
            using (StreamReader sr = new StreamReader(webRequest.GetResponse().GetResponseStream(), System.Text.Encoding.GetEncoding(EncodingBodyName)))
            {
                strResult = sr.ReadToEnd();
                webRequest.GetResponse().GetResponseStream().Close();
                sr.Close();
            }
            return strResult;
        }



    }
}
