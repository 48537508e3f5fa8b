/*
 * Static settings shared by the whole process: OAuth app credentials and endpoint addresses, plus
 * session fields (token, expiry, uid, username, cookie) left unset here. CommentDialog reads
 * access_token and uid from them.
 */
namespace weibo
{
    class config
    {
        public static string client_id = "YOUR_CLIENT_ID";      // 新浪app的client_id
        public static string client_secret = "YOUR_CLIENT_SECRET";
        public static string callback_url = "http://www.callback-host.example/weibo/";
        public static string authorize_url = "https://api.weibo.com/oauth2/authorize";
        public static string mauthorize_url = "https://open.weibo.cn/oauth2/authorize";
        public static string access_token_url = "https://api.weibo.com/oauth2/access_token";
        public static string access_token;
        public static long expires_in;
        public static string uid;
        public static string username;
        public static string cookie;
    }
}
