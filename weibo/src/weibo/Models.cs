/*
 * Holds plain classes that JSON responses are deserialized into by property name, which is why the
 * properties keep the API's snake_case spelling. Each ToString builds the one-line text a ListBox
 * shows for that item, guarding against a missing user or source. Status nests a User and, for a
 * repost, the original Status. Comment and Favorite wrap a Status, and the lowercase wrapper
 * classes match responses whose arrays sit under a statuses or urls key.
 */
using System.Text.RegularExpressions;

namespace weibo
{
    /// <summary>The API's user; ToString is what the lists show.</summary>
    public class User
    {
        /// <summary>
        /// The id as a string. The repost dialog compares it with config.uid and sends it to follow
        /// actions.
        /// </summary>
        public string idstr { get; set; }
        public string screen_name { get; set; }
        public string location { get; set; }
        public bool following { get; set; }
        public bool follow_me { get; set; }

        public override string ToString()
        {
            // Both flags true gives the mutual label and one flag gives its own label. Neither
            // gives an empty string, which Trim removes along with the spaces around it.
            string relation = following && follow_me ? "互相关注" : following ? "已关注" : follow_me ? "关注了我" : "";
            // Example: screen_name "abc" with a null location and no relation formats as "abc  "
            // and trims to "abc".
            return string.Format("{0} {1} {2}", screen_name, location, relation).Trim();
        }
    }

    public class Status
    {
        public string idstr { get; set; }
        public string text { get; set; }
        public string created_at { get; set; }
        public string source { get; set; }
        public User user { get; set; }
        public long reposts_count { get; set; }
        public long comments_count { get; set; }
        public bool favorited { get; set; }
        /// <summary>
        /// Kept as a string. The repost menu compares it with "1".
        /// </summary>
        public string deleted { get; set; }
        public Status retweeted_status { get; set; }

        public override string ToString()
        {
            string body = "";
            if (retweeted_status != null)
            {
                // Only one level is shown; the original's own retweeted_status is not read.
                body = "原文： " + (retweeted_status.user == null ? retweeted_status.text : retweeted_status.user.screen_name + "： " + retweeted_status.text);
            }
            // The lazy pattern removes each tag on its own, so "<a href=x>Web</a>" becomes "Web".
            // A null text or created_at formats as empty.
            return string.Format("{0}： {1} {2} 来源： {3} 时间： {4}", user == null ? "no username" : user.screen_name, text,
                body, source == null ? "no source" : Regex.Replace(source, "<.*?>", ""), created_at);
        }
    }

    public class Comment
    {
        public string idstr { get; set; }
        public string text { get; set; }
        public string created_at { get; set; }
        public User user { get; set; }
        public Status status { get; set; }

        public override string ToString()
        {
            return string.Format("{0}： {1} 时间： {2}", user == null ? "no username" : user.screen_name, text, created_at);
        }
    }

    public class Favorite
    {
        public Status status { get; set; }

        public override string ToString()
        {
            // A favorite without a status still gets a line, so the list never shows a blank entry
            // for it.
            return status == null ? "内容为空" : status.ToString();
        }
    }

    public class wbstatuses
    {
        public Status[] statuses { get; set; }
    }

    public class wbShortUrl
    {
        public ShortUrl[] urls { get; set; }
    }

    public class ShortUrl
    {
        public string url_short { get; set; }
        public string url_long { get; set; }
    }
}
