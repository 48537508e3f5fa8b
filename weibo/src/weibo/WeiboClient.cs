using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Newtonsoft.Json.Linq;
using wbjson;

namespace weibo
{
    /// <summary>
    /// The microblog's lists and actions. The loaders run on the thread pool: a list is touched
    /// only through its Invoke, and shows one page, then a pagination item for the next page, with
    /// the page shown in its Tag.
    /// </summary>
    class WeiboClient
    {
        const string api = "https://api.weibo.com/2/";

        private static void showPage(ListBox list, IEnumerable<object> items, pagination shown, pagination next)
        {
            list.Invoke(new Action(() =>
            {
                list.Items.Clear();
                list.Items.AddRange(items.ToArray());
                list.Items.Add(next);
                list.Tag = shown;
                list.SetSelected(0, true);
            }));
        }

        /// <summary>Shows one page of an API list, the array under key; nothing changes when the request fails.</summary>
        private static void showApiPage<T>(ListBox list, string path, string key, long page, string target)
        {
            string json = HttpHelper.get(api + path + (path.Contains("?") ? "&" : "?") + "access_token=" + config.access_token + "&page=" + page + "&count=20");
            JToken items = json == "" ? null : JObject.Parse(json)[key];
            if (items != null)
            {
                showPage(list, items.ToObject<T[]>().Cast<object>(), new pagination(page, "第" + page + "页", target), new pagination(page + 1, "下一页", target));
            }
        }

        /// <summary>Comments: "show" those of post wbid, "to_me" those on the user's posts.</summary>
        public static void loadComments(ListBox list, string target, long page, string wbid)
        {
            showApiPage<Comment>(list, "comments/" + target + ".json?id=" + wbid, "comments", page, target);
        }

        public static void loadReposts(ListBox list, long page, string wbid)
        {
            // Reposts have no target: their pages leave it null.
            showApiPage<Status>(list, "statuses/repost_timeline.json?id=" + wbid, "reposts", page, null);
        }

        public static void loadFavorites(ListBox list, long page)
        {
            showApiPage<Favorite>(list, "favorites.json", "favorites", page, "favorites");
        }

        public static void loadFollowers(ListBox list, long page)
        {
            showApiPage<User>(list, "friendships/followers.json?uid=" + config.uid, "users", page, "followers");
        }

        /// <summary>
        /// The mobile site's lists: "weiboprofile" the posts of uid, "home" the user's feed, "atme"
        /// the posts mentioning the user, "messages" the private conversations.
        /// </summary>
        public static void loadStatusesFromMWeibo(ListBox list, string target, long page, string uid)
        {
            string url;
            switch (target)
            {
                case "weiboprofile":
                    url = "http://m.weibo.cn/page/json?containerid=100505" + uid + "_-_WEIBO_SECOND_PROFILE_WEIBO&page=" + page;
                    break;
                case "atme":
                    url = "http://m.weibo.cn/msg/atme?subtype=allWB&format=cards&page=" + page;
                    break;
                case "messages":
                    url = "http://m.weibo.cn/msg/index?format=cards&page=" + page;
                    break;
                default:
                    url = "http://m.weibo.cn/index/feed?format=cards&page=" + page;
                    break;
            }
            string json = HttpHelper.get(url);
            if (json == "") return;
            // The profile wraps its cards in {"cards":[...]}; the other pages are the list of cards.
            JToken cards = JToken.Parse(json);
            if (cards is JObject) cards = cards["cards"];
            JToken group = cards == null || !cards.Any() ? new JArray() : cards[0]["card_group"];
            IEnumerable<object> items;
            if (target == "atme")
                items = group.ToObject<atmeCardGroup[]>();
            else if (target == "messages")
                items = group.Select(m => new DM((string)m["user"]["screen_name"], (string)m["text"], "http://weibo.cn/im/chat?uid=" + m["user"]["id"] + "&type=record&rl=2"));
            else
                items = group.ToObject<CardGroup[]>();
            showPage(list, items, new pagination(page, "第" + page + "页", target), new pagination(page + 1, "下一页", target));
        }

        /// <summary>
        /// The post an item of any list stands for: a comment's or a favourite's post, or a card
        /// of the mobile site read as the API's post. Null for other items.
        /// </summary>
        internal static Status status(object item)
        {
            Comment comment = item as Comment;
            Favorite favorite = item as Favorite;
            CardGroup card = item as CardGroup;
            atmeCardGroup atme = item as atmeCardGroup;
            if (comment != null) return comment.status;
            if (favorite != null) return favorite.status;
            Mblog mblog = card != null ? card.mblog : atme != null ? atme.mblog : null;
            if (mblog != null)
            {
                return new Status()
                {
                    idstr = mblog.idstr, text = mblog.text, created_at = mblog.created_at, source = mblog.source, user = user(mblog.user),
                    reposts_count = mblog.reposts_count, comments_count = mblog.comments_count, favorited = mblog.favorited,
                    retweeted_status = mblog.retweeted_status == null ? null : new Status()
                    {
                        idstr = mblog.retweeted_status.idstr, text = mblog.retweeted_status.text, user = user(mblog.retweeted_status.user)
                    }
                };
            }
            if (atme != null)
            {
                return new Status()
                {
                    idstr = atme.idstr, text = atme.text, created_at = atme.created_at, source = atme.source, user = user(atme.user),
                    reposts_count = atme.reposts_count, comments_count = atme.comments_count, favorited = atme.favorited
                };
            }
            return item as Status;
        }

        private static User user(wbjson.User u)
        {
            return u == null ? null : new User() { idstr = u.id.ToString(), screen_name = u.screen_name, following = u.following == true, follow_me = u.follow_me == true };
        }

        /// <summary>Comments on the selected post; on a comment, replies to it.</summary>
        public static void showCommentDialog(ListBox list)
        {
            Comment comment = list.SelectedItem as Comment;
            Status s = status(list.SelectedItem);
            if (s == null) return;
            CommentDialog dialog = new CommentDialog() { wbid = s.idstr, uid = s.user == null ? null : s.user.idstr, Text = "评论" };
            if (comment != null)
            {
                dialog.type = "reply";
                dialog.cid = comment.idstr;
                dialog.username = comment.user == null ? null : comment.user.screen_name;
                dialog.Text = "回复 " + dialog.username;
            }
            dialog.CommentOri.Visible = s.retweeted_status != null && comment == null;
            dialog.Show();
        }

        public static void showRepostDialog(ListBox list)
        {
            Status s = status(list.SelectedItem);
            if (s == null) return;
            RepostDialog dialog = new RepostDialog() { wbid = s.idstr, uid = s.user == null ? "" : s.user.idstr, Text = "转发" };
            dialog.IsCommentToOri.Visible = s.retweeted_status != null;
            dialog.Show();
        }

        public static void showStatusDetailDialog(Status s)
        {
            if (s == null) return;
            DetailDialog dialog = new DetailDialog() { Text = "微博详情" };
            dialog.listBox1.Visible = false;
            dialog.detailRichTextBox.Visible = true;
            dialog.detailRichTextBox.Enabled = true;
            dialog.detailRichTextBox.Text = string.Format("{0}\n转发：{1} 评论：{2}", s, s.reposts_count, s.comments_count);
            dialog.Show();
        }

        public static void showUserDetailDialog(User u)
        {
            if (u == null) return;
            new WebBrowserDialog() { Text = u.screen_name + " 的资料", WebBrowserURL = "http://weibo.cn/" + u.idstr + "/info" }.Show();
        }

        /// <summary>A private message to a user, as the lists' 给TA发私信 opens it.</summary>
        public static void showMessageDialog(string uid, string screenName)
        {
            new SendMessageDialog()
            {
                Text = "发私信给 " + screenName,
                nickTextBox = { Text = screenName, ReadOnly = true, TabStop = false },
                MessageType = "reply",
                MessageURL = "http://weibo.cn/im/chat?uid=" + uid + "&type=record&rl=2"
            }.Show();
        }

        /// <summary>Posts an action to the API; the success sound when it answers.</summary>
        private static void act(string path, string data)
        {
            if (HttpHelper.post(api + path, "access_token=" + config.access_token + "&" + data) != "")
            {
                Sounds.success();
            }
        }

        public static void createFavorite(string wbid)
        {
            act("favorites/create.json", "id=" + wbid);
        }

        public static void destroyFavorite(string wbid)
        {
            act("favorites/destroy.json", "id=" + wbid);
        }

        public static void createFriend(string uid)
        {
            act("friendships/create.json", "uid=" + uid);
        }

        public static void destroyFriend(string uid)
        {
            act("friendships/destroy.json", "uid=" + uid);
        }

        public static void destroyStatus(string wbid)
        {
            act("statuses/destroy.json", "id=" + wbid);
        }

        public static void destroyComment(string cid)
        {
            act("comments/destroy.json", "cid=" + cid);
        }

        /// <summary>
        /// The length as the screen reader reads it; canPublish while within 140, a CJK character
        /// counting 1 and an ASCII one ½.
        /// </summary>
        public static string GetContentLength(string text, out bool canPublish)
        {
            int length = (int)Math.Ceiling(text.Sum(c => c < 128 ? 0.5 : 1));
            canPublish = length <= 140;
            return canPublish ? string.Format("已输入{0}字，还可输入{1}字", length, 140 - length) : string.Format("已超出{0}字", length - 140);
        }
    }
}
