/*
 * Reads the cookies stored for a URL from the WinINet cookie store through P/Invoke. The HttpOnly
 * flag makes the lookup include cookies that a plain InternetGetCookie call leaves out.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;

namespace weibo
{
    class cookie
    {
        const int INTERNET_COOKIE_HTTPONLY = 0x00002000;

        [DllImport("wininet.dll", CharSet = CharSet.Auto, SetLastError = true)]
        public static extern bool InternetGetCookieEx(
            string pchURL,
            string pchCookieName,
            StringBuilder pchCookieData,
            ref uint pcchCookieData,
            int dwFlags,
            IntPtr lpReserved);

        [DllImport("wininet.dll", CharSet = CharSet.Auto, SetLastError = true)]
        public static extern int InternetSetCookieEx(
            string lpszURL,
            string lpszCookieName,
            string lpszCookieData,
            int dwFlags,
            IntPtr dwReserved);
        
        /// <summary>
        /// Tries a 256-character buffer first. If that call fails, datasize as updated by WinINet
        /// sizes a new buffer and the call is repeated once. A second failure returns null, and on
        /// success the cookie string is returned.
        /// </summary>
        public static string GetCookies(string url)
        {
            uint datasize = 256;
            StringBuilder cookieData = new StringBuilder((int)datasize);
            if (!InternetGetCookieEx(url, null, cookieData, ref datasize, INTERNET_COOKIE_HTTPONLY, IntPtr.Zero))
            {
                if (datasize < 0)
                    return null;
                cookieData = new StringBuilder((int)datasize);
                if (!InternetGetCookieEx(url, null, cookieData, ref datasize, INTERNET_COOKIE_HTTPONLY, IntPtr.Zero))
                    return null;
            }
            return cookieData.ToString();
        }
    }
}
