/*
 * Holds one direct message's sender screen name, content and url. ToString returns only the
 * content, so a ListBox of DM objects shows just the message text.
 */
namespace weibo
{
    class DM
    {
        private string _url;
        private string _screenname;
        private string _content;

        public string url
        {
            get { return _url; }
            set { _url = value; }
        }
        public string screenname
        {
            get { return _screenname; }
            set { _screenname = value; }
        }
        public string content
        {
            get { return _content; }
            set { _content = value; }
        }

        public DM(string sn, string ct, string Url)
        {
            screenname = sn;
            content = ct;
            url = Url;
        }

        public override string ToString()
        {
            return content;
        }
    }
}
