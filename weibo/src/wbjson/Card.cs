/*
 * Plain data holder for a page link's id, URL, picture, title and description.
 */
namespace wbjson
{
    public class Card
    {
        public long page_id { get; set; }
        public string page_url { get; set; }
        public string page_pic { get; set; }
        public string page_title { get; set; }
        public string page_desc { get; set; }
    }
}
