/*
 * Holds one entry of Mblog.url_struct, pairing short_url with ori_url, its title and type, and
 * page_id is a string here while Card.page_id is a long.
 */
namespace wbjson
{
    public class UrlStruct
    {
        public string short_url { get; set; }
        public string ori_url { get; set; }
        public string url_title { get; set; }
        public string url_type_pic { get; set; }
        public long position { get; set; }
        public long url_type { get; set; }
        public bool result { get; set; }
        public string log { get; set; }
        public long need_save_obj { get; set; }
        public string page_id { get; set; }
        public string scheme { get; set; }
    }
}
