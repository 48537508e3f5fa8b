/*
 * Pairs a card type with its post and turns that post into one readable line of text.
 */
namespace wbjson
{
    public class CardGroup
    {
        public long card_type { get; set; }
        public Mblog mblog { get; set; }
        public override string ToString()
        {
            if(this.mblog!=null)
            {
                string username = this.mblog.user == null ? "no username" : this.mblog.user.screen_name;
                string content = this.mblog.text == null ? "no content" : this.mblog.text;
                string source = this.mblog.source == null ? "no source" : this.mblog.source;
                string time = this.mblog.created_at == null ? "no time" : this.mblog.created_at;
                // body stays empty when nothing is reposted, which leaves two spaces between
                // content and source; e.g. user A, text hi, source S, time T gives "A： hi  来源： S
                // 时间： T".
                string body = "";
                if(this.mblog.retweeted_status!=null)
                {
                    // Unlike the outer fields, the quoted text gets no placeholder, and a missing
                    // quoted user drops only the name prefix.
                    body="原文： "+(this.mblog.retweeted_status.user==null?this.mblog.retweeted_status.text:this.mblog.retweeted_status.user.screen_name+"： "+this.mblog.retweeted_status.text);
                }
                return string.Format("{0}： {1} {2} 来源： {3} 时间： {4}", username, content,body,source, time);
            }
            else
            {
                return  "内容为空";
            }
        }
    }
}
