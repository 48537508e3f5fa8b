namespace wbjson
{
    /// <summary>
    /// One entry of the m.weibo.cn @me page: the post's own fields, or the post in mblog.
    /// </summary>
    public class atmeCardGroup
    {
        public Mblog mblog { get; set; }
        public User user { get; set; }
        public string idstr { get; set; }
        public string text { get; set; }
        public string source { get; set; }
        public string created_at { get; set; }
        public long reposts_count { get; set; }
        public long comments_count { get; set; }
        public bool favorited { get; set; }

        public override string ToString()
        {
            return new CardGroup { mblog = mblog ?? new Mblog { user = user, text = text ?? "", source = source, created_at = created_at } }.ToString();
        }
    }
}
