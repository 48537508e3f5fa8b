/*
 * Root of one page of results: paging and cursor fields plus card_group, whose CardGroup entries
 * each render as one line through ToString.
 */
using System.Collections.Concurrent;

namespace wbjson
{
    public class weiboJSON
    {
        public string mod_type { get; set; }
        public long maxPage { get; set; }
        public long page { get; set; }
        public string url { get; set; }
        public object previous_cursor { get; set; }
        public object next_cursor { get; set; }
        public bool loadMore { get; set; }
        public CardGroup[] card_group { get; set; }
    }


}
