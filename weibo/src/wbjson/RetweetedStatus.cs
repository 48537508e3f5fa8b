/*
 * Holds the post that an Mblog reposts, with the same text cleaning as Mblog.text on every
 * assignment. It mirrors Mblog but uses Visible2, Pic2 and PageInfo2 and adds biz_ids. It has no
 * retweeted_status of its own, so CardGroup.ToString shows at most one quoted level.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace wbjson
{
    public class RetweetedStatus
    {
        public string created_at
        {
            get; set;
        }
        public object id { get; set; }
        public string mid { get; set; }
        public string idstr { get; set; }
        private string _text;
        public string text
        {
            get
            {
                return this._text;
            }
            // Same passes as Mblog.text: a, span and i tags are replaced by their inner text and
            // img tags are dropped, while a null value throws ArgumentNullException from
            // Regex.Replace.
            set
            {
                //文本中如果有超链 只取它显示的内容 不取具体的http场
                Regex a = new Regex("<a.*?>(.*?)</a>");
                value = a.Replace(value, "$1");
                Regex span = new Regex("<span.*?>(.*?)</span>");
                value = span.Replace(value, "$1");
                // \b keeps <img> tags out of this pass.
                Regex i = new Regex("<i\\b.*?>(.*?)</i>");
                value = i.Replace(value, "$1");
                Regex img = new Regex("<img.*?>");
                value = img.Replace(value, "");
                this._text = value;

            }
        }
        public long source_allowclick { get; set; }
        public long source_type { get; set; }
        public string source { get; set; }
        public bool favorited { get; set; }
        public IList<string> pic_ids
        {
            get; set;
        }
        public string thumbnail_pic
        {
            get; set;
        }
        public string bmiddle_pic
        {
            get; set;
        }
        public string original_pic
        {
            get; set;
        }
        public User user { get; set; }
        public long reposts_count { get; set; }
        public long comments_count { get; set; }
        public long attitudes_count { get; set; }
        public bool isLongText { get; set; }
        public long mlevel { get; set; }
        public Visible2 visible { get; set; }
        public long biz_feature { get; set; }
        public long userType { get; set; }
        public long created_timestamp { get; set; }
        public string bid { get; set; }
        public IList<Pic2> pics { get; set; }
        /// <summary>
        /// Nullable here, unlike Mblog.like_count, so an unset count reads as null instead of 0.
        /// </summary>
        public Nullable<long> like_count { get; set; }
        public long attitudes_status { get; set; }
        public IList<long> biz_ids { get; set; }
        public PageInfo2 page_info { get; set; }
    }
}
