/*
 * Holds one pagination entry: a page number, the text shown for it and an optional target;
 * ToString returns the display text, so a list control shows that name.
 */
using System.Windows.Forms;

namespace weibo
{
    class pagination
    {
        /// <summary>
        /// 所引页码
        /// </summary>
        public long page { get; set; }

        /// <summary> 显示名称 </summary>
        public string displayName { get; set; }

        /// <summary> 链接 </summary>
        public string target { get; set; }

        public pagination(long p, string d, string t)
        {
            page = p;
            displayName = d;
            target = t;
        }

        /// <summary>
        /// This constructor leaves target null.
        /// </summary>
        public pagination(long p, string d)
        {
            page = p;
            displayName = d;
        }

        public override string ToString()
        {
            return displayName;
        }
    }
}
