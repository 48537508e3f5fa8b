using System.Text;
using System.Web;

namespace ixvabex
{
    public static class qthkmethodex
    {
        /// <summary>
        /// Form encoding: letters, digits and -_.!*() stay, a space becomes +, every other byte of
        /// the text in the given encoding becomes %xx in lowercase.
        /// </summary>
        public static string UrlEncode(string text, Encoding enc)
        {
            return HttpUtility.UrlEncode(text, enc);
        }

        /// <summary>
        /// The text through GB2312 and back to UTF-8: the same text, with the characters GB2312
        /// lacks turned into ?.
        /// </summary>
        public static string gb2312_utf8(string text)
        {
            Encoding gb2312 = Encoding.GetEncoding("gb2312");
            return Encoding.UTF8.GetString(Encoding.Convert(gb2312, Encoding.UTF8, gb2312.GetBytes(text)));
        }
    }
}
