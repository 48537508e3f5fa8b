// Stand-in for the microblog's servers: the https API on api.weibo.com (OAuth login, posts, reposts,
// comments, favourites, follows, topic search, short URLs, emotions, unread counts), the weibo.cn
// OAuth login on open.weibo.cn and the JSON pages of the mobile site m.weibo.cn (feed, a user's
// posts, mentions, private messages). One small store in memory, seeded from data/weibo.json: what is
// posted is listed back. API calls need a token from data/weibo.json or from the login; the mobile
// pages need the cookie SUB=<token>, which the weibo.cn login sets for .weibo.cn.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace WebStandIn
{
	public static class Microblog
	{
		public class Account
		{
			public long id;
			public string screen_name, location, password;
			public List<long> favorites = new List<long>();
			/// <summary>The newest id the user has seen of each kind, for the unread counts.</summary>
			public Dictionary<string, long> seen = new Dictionary<string, long>();
		}

		public class Post
		{
			public long id, uid, repost_of, retweeted;
			public string text, created_at, source = "微博 weibo.com";
			public bool deleted;
		}

		public class Reply
		{
			public long id, status, uid;
			public string text, created_at;
		}

		public class Message
		{
			public long id, from, to;
			public string text;
		}

		public class Follow
		{
			public long id, from, to;
		}

		public class Store
		{
			public int pageSize;
			public List<Account> users;
			public Dictionary<string, long> tokens;
			public List<Post> statuses;
			public List<Reply> comments;
			public List<Message> messages;
			public List<Follow> follows;
			public List<string> emotions;
			public Dictionary<string, long> codes = new Dictionary<string, long>();
			public List<string> shortUrls = new List<string>();
			public long next;
		}

		/// <summary>The store, read from data/weibo.json once, when the type is first used (which is thread-safe).</summary>
		public static readonly Store Data = Load();

		static Store Load()
		{
			var data = JsonConvert.DeserializeObject<Store>(File.ReadAllText(WebServer.DataPath("weibo.json"), Encoding.UTF8));
			data.next = data.statuses.Select(s => s.id).Concat(data.comments.Select(c => c.id)).Concat(data.messages.Select(m => m.id)).Concat(data.follows.Select(f => f.id)).Max() + 1;
			return data;
		}

		static string Now()
		{
			return DateTime.Now.ToString("yyyy-MM-dd HH:mm");
		}

		static WebResponseData Json(JToken token, int status = 200)
		{
			var response = WebResponseData.Text(token.ToString(Formatting.None), "application/json; charset=utf-8");
			response.Status = status;
			return response;
		}

		static WebResponseData Error(string error, int code, int status = 400)
		{
			return Json(new JObject { { "error", error }, { "error_code", code } }, status);
		}

		static long Long(WebRequestData request, string name)
		{
			long value;
			return long.TryParse(request.Form(name), out value) ? value : 0;
		}

		static IEnumerable<T> Page<T>(IEnumerable<T> items, WebRequestData request)
		{
			long count = Long(request, "count");
			int size = (int)Math.Min(count > 0 ? count : Data.pageSize, Data.pageSize);
			return items.Skip((int)(Math.Max(1, Long(request, "page")) - 1) * size).Take(size);
		}

		static JObject UserJson(Account user, Account viewer)
		{
			return new JObject {
				{ "id", user.id }, { "idstr", user.id.ToString() }, { "screen_name", user.screen_name }, { "location", user.location },
				{ "following", Follows(viewer, user) }, { "follow_me", Follows(user, viewer) },
			};
		}

		static bool Follows(Account from, Account to)
		{
			return Data.follows.Any(f => f.from == from.id && f.to == to.id);
		}

		static Account User(long id)
		{
			return Data.users.FirstOrDefault(u => u.id == id);
		}

		static Post Status(long id)
		{
			return Data.statuses.FirstOrDefault(s => s.id == id && !s.deleted);
		}

		static JObject StatusJson(Post post, Account viewer)
		{
			var json = new JObject {
				{ "id", post.id }, { "idstr", post.id.ToString() }, { "text", post.text }, { "created_at", post.created_at }, { "source", post.source },
				{ "user", UserJson(User(post.uid), viewer) }, { "favorited", viewer.favorites.Contains(post.id) },
				{ "reposts_count", Data.statuses.Count(s => s.repost_of == post.id && !s.deleted) },
				{ "comments_count", Data.comments.Count(c => c.status == post.id) },
			};
			var original = post.retweeted == 0 ? null : Status(post.retweeted);
			if (original != null) {
				json["retweeted_status"] = StatusJson(original, viewer);
			}
			return json;
		}

		static JObject CommentJson(Reply comment, Account viewer)
		{
			return new JObject {
				{ "id", comment.id }, { "idstr", comment.id.ToString() }, { "text", comment.text }, { "created_at", comment.created_at },
				{ "user", UserJson(User(comment.uid), viewer) }, { "status", StatusJson(Data.statuses.First(s => s.id == comment.status), viewer) },
			};
		}

		static Post AddPost(Account user, string text, Post repostOf = null)
		{
			var post = new Post { id = Data.next++, uid = user.id, text = text, created_at = Now() };
			if (repostOf != null) {
				post.repost_of = repostOf.id;
				post.retweeted = repostOf.retweeted != 0 ? repostOf.retweeted : repostOf.id;
			}
			Data.statuses.Add(post);
			return post;
		}

		static Reply AddComment(Account user, Post post, string text)
		{
			var comment = new Reply { id = Data.next++, status = post.id, uid = user.id, text = text, created_at = Now() };
			Data.comments.Add(comment);
			return comment;
		}

		static IEnumerable<Post> Newest(Func<Post, bool> filter)
		{
			return Data.statuses.Where(s => !s.deleted && filter(s)).OrderByDescending(s => s.id);
		}

		static IEnumerable<Post> Mentions(Account user)
		{
			return Newest(s => s.text.Contains("@" + user.screen_name));
		}

		/// <summary>The comments on the user's posts, the user's own replies there among them.</summary>
		static IEnumerable<Reply> CommentsToMe(Account user)
		{
			return Data.comments.Where(c => Data.statuses.Any(s => s.id == c.status && s.uid == user.id)).OrderByDescending(c => c.id);
		}

		static IEnumerable<Message> MessagesToMe(Account user)
		{
			return Data.messages.Where(m => m.to == user.id).OrderByDescending(m => m.id);
		}

		static IEnumerable<Follow> Followers(Account user)
		{
			return Data.follows.Where(f => f.to == user.id).OrderByDescending(f => f.id);
		}

		static long SeenId(Account user, string kind)
		{
			long seen;
			return user.seen.TryGetValue(kind, out seen) ? seen : 0;
		}

		/// <summary>Marks the newest of a kind as seen by the user.</summary>
		static void Seen(Account user, string kind, IEnumerable<long> ids)
		{
			user.seen[kind] = Math.Max(SeenId(user, kind), ids.DefaultIfEmpty(0).Max());
		}

		static int Unread(Account user, string kind, IEnumerable<long> ids)
		{
			long seen = SeenId(user, kind);
			return ids.Count(id => id > seen);
		}

		static IEnumerable<Post> Feed(Account user)
		{
			return Newest(s => s.uid == user.id || Follows(user, User(s.uid)));
		}

		public static WebResponseData Api(WebRequestData request)
		{
			lock (Data) {
				var path = request.Url.AbsolutePath;
				if (path == "/oauth2/authorize") {
					return Authorize(request);
				}
				if (path == "/oauth2/access_token") {
					long uid;
					// Only the code is checked. client_id, client_secret, grant_type and
					// redirect_uri are never read, though the OAuth 2.0 authorization-code grant
					// requires them.
					if (request.Method != "POST" || !Data.codes.TryGetValue(request.Form("code") ?? "", out uid)) {
						return Error("invalid_grant", 21325);
					}
					Data.codes.Remove(request.Form("code"));
					string token = "token-" + Guid.NewGuid().ToString("N");
					// The token stays valid as long as the store lives, whatever expires_in says,
					// although in OAuth 2.0 expires_in is the token's lifetime in seconds.
					Data.tokens[token] = uid;
					return Json(new JObject { { "access_token", token }, { "expires_in", 157679999 }, { "remind_in", "157679999" }, { "uid", uid.ToString() } });
				}
				long me;
				if (!Data.tokens.TryGetValue(request.Form("access_token") ?? "", out me)) {
					return Error("invalid_access_token", 21332, 403);
				}
				return Call(request, path.Substring("/2/".Length), User(me));
			}
		}

		static WebResponseData Call(WebRequestData request, string call, Account me)
		{
			var post = Status(Long(request, "id"));
			var other = User(Long(request, "uid"));
			var text = request.Form("status") ?? request.Form("comment");
			// The API refuses a text over 140, counted as the client counts (a character 1, an ASCII one ½).
			if (text != null && Math.Ceiling(text.Sum(c => c < 128 ? 0.5 : 1)) > 140) {
				return Error("Text too long, please input text less than 140 characters!", 20012);
			}
			switch (call) {
				case "users/show.json":
					return other == null ? Error("User does not exists!", 20003) : Json(UserJson(other, me));
				case "statuses/update.json":
					return string.IsNullOrWhiteSpace(text) ? Error("content is null!", 20008) : Json(StatusJson(AddPost(me, text), me));
				case "statuses/repost.json":
					if (post == null) {
						return Error("target weibo does not exist!", 20101);
					}
					var repost = AddPost(me, string.IsNullOrWhiteSpace(text) ? "转发微博" : text, post);
					if ((Long(request, "is_comment") & 1) != 0 && !string.IsNullOrWhiteSpace(text)) {
						AddComment(me, post, text);
					}
					if ((Long(request, "is_comment") & 2) != 0 && post.retweeted != 0 && !string.IsNullOrWhiteSpace(text)) {
						AddComment(me, Status(post.retweeted), text);
					}
					return Json(StatusJson(repost, me));
				case "statuses/destroy.json":
					if (post == null || post.uid != me.id) {
						return Error("permission denied!", 20112, 403);
					}
					post.deleted = true;
					return Json(StatusJson(post, me));
				case "statuses/repost_timeline.json":
					var reposts = Newest(s => post != null && s.repost_of == post.id);
					return Json(new JObject { { "reposts", new JArray(Page(reposts, request).Select(s => StatusJson(s, me))) }, { "total_number", reposts.Count() } });
				case "comments/create.json":
				case "comments/reply.json":
					if (post == null || string.IsNullOrWhiteSpace(text)) {
						return Error("target weibo does not exist!", 20101);
					}
					var replyTo = Data.comments.FirstOrDefault(c => c.id == Long(request, "cid"));
					if (call == "comments/reply.json") {
						if (replyTo == null) {
							return Error("target comment does not exist!", 20201);
						}
						text = "回复@" + User(replyTo.uid).screen_name + ":" + text;
					} else if (request.Form("comment_ori") == "1" && post.retweeted != 0) {
						AddComment(me, Status(post.retweeted), text);
					}
					return Json(CommentJson(AddComment(me, post, text), me));
				case "comments/show.json":
					var comments = Data.comments.Where(c => post != null && c.status == post.id).OrderByDescending(c => c.id);
					return Json(new JObject { { "comments", new JArray(Page(comments, request).Select(c => CommentJson(c, me))) }, { "total_number", comments.Count() } });
				case "comments/to_me.json":
					var toMe = CommentsToMe(me);
					Seen(me, "cmt", toMe.Select(c => c.id));
					return Json(new JObject { { "comments", new JArray(Page(toMe, request).Select(c => CommentJson(c, me))) }, { "total_number", toMe.Count() } });
				case "comments/destroy.json":
					var comment = Data.comments.FirstOrDefault(c => c.id == Long(request, "cid"));
					if (comment == null || comment.uid != me.id) {
						return Error("permission denied!", 20112, 403);
					}
					Data.comments.Remove(comment);
					return Json(CommentJson(comment, me));
				case "favorites.json":
					var favorites = me.favorites.Select(Status).Where(s => s != null).Reverse();
					return Json(new JObject { { "favorites", new JArray(Page(favorites, request).Select(s => new JObject { { "status", StatusJson(s, me) } })) }, { "total_number", favorites.Count() } });
				case "favorites/create.json":
				case "favorites/destroy.json":
					if (post == null || me.favorites.Contains(post.id) == (call == "favorites/create.json")) {
						return Error(call == "favorites/create.json" ? "already favorited!" : "not your favorite!", 20704);
					}
					if (call == "favorites/create.json") {
						me.favorites.Add(post.id);
					} else {
						me.favorites.Remove(post.id);
					}
					return Json(new JObject { { "status", StatusJson(post, me) } });
				case "friendships/create.json":
				case "friendships/destroy.json":
					if (other == null || other == me || Follows(me, other) == (call == "friendships/create.json")) {
						return Error(call == "friendships/create.json" ? "already followed" : "not followed", 20506);
					}
					if (call == "friendships/create.json") {
						Data.follows.Add(new Follow { id = Data.next++, from = me.id, to = other.id });
					} else {
						Data.follows.RemoveAll(f => f.from == me.id && f.to == other.id);
					}
					return Json(UserJson(other, me));
				case "friendships/friends.json":
					return Json(new JObject { { "users", new JArray(Data.follows.Where(f => f.from == (other ?? me).id).Select(f => UserJson(User(f.to), me))) } });
				case "friendships/followers.json":
					var followers = Followers(other ?? me);
					Seen(me, "follower", followers.Select(f => f.id));
					return Json(new JObject { { "users", new JArray(Page(followers, request).Select(f => UserJson(User(f.from), me))) }, { "total_number", followers.Count() } });
				case "search/topics.json":
					var found = Newest(s => s.text.Contains(request.Form("q") ?? "\0"));
					return Json(new JObject { { "statuses", new JArray(Page(found, request).Select(s => StatusJson(s, me))) }, { "total_number", found.Count() } });
				case "short_url/shorten.json":
					var longUrl = request.Form("url_long");
					Uri parsed;
					if (!Uri.TryCreate(longUrl, UriKind.Absolute, out parsed)) {
						return Error("invalid url", 21506);
					}
					if (!Data.shortUrls.Contains(longUrl)) {
						Data.shortUrls.Add(longUrl);
					}
					var shortUrl = "http://t.cn/R" + (Data.shortUrls.IndexOf(longUrl) + 100000).ToString().PadLeft(6, '0');
					return Json(new JObject { { "urls", new JArray(new JObject { { "url_short", shortUrl }, { "url_long", longUrl }, { "type", 0 }, { "result", true } }) } });
				case "emotions.json":
					return Json(new JArray(Data.emotions.Select(e => new JObject { { "phrase", e }, { "category", "" } })));
				case "remind/unread_count.json":
					return Json(new JObject {
						{ "status", Unread(me, "status", Feed(me).Where(s => s.uid != me.id).Select(s => s.id)) },
						{ "follower", Unread(me, "follower", Followers(me).Select(f => f.id)) },
						{ "cmt", Unread(me, "cmt", CommentsToMe(me).Where(c => c.uid != me.id).Select(c => c.id)) },
						{ "dm", Unread(me, "dm", MessagesToMe(me).Select(m => m.id)) },
						{ "mention_status", Unread(me, "mention", Mentions(me).Select(s => s.id)) },
					});
			}
			return WebResponseData.NotFound();
		}

		/// <summary>The weibo.cn OAuth page (open.weibo.cn): the API's login, whose session also covers the mobile site.</summary>
		public static WebResponseData MobileLogin(WebRequestData request)
		{
			lock (Data) {
				return request.Url.AbsolutePath == "/oauth2/authorize" ? Authorize(request) : WebResponseData.NotFound();
			}
		}

		/// <summary>The login page; a right name and password go back to redirect_uri with a code for access_token.
		/// On weibo.cn the session cookie SUB of a new token is set for the mobile site too.</summary>
		static WebResponseData Authorize(WebRequestData request)
		{
			var redirect = request.Form("redirect_uri") ?? "";
			var user = Data.users.FirstOrDefault(u => u.screen_name == request.Form("userId") && u.password == request.Form("passwd"));
			// client_id and redirect_uri are not matched against any registered client. An OAuth
			// 2.0 server must verify the redirect URI before sending a code to it.
			if (request.Method == "POST" && user != null) {
				string code = Guid.NewGuid().ToString("N");
				Data.codes[code] = user.id;
				var response = WebResponseData.Text("");
				response.Status = 302;
				// A state parameter is not passed back, though OAuth 2.0 requires the redirect to
				// carry it when the request did.
				response.Headers["Location"] = redirect + (redirect.Contains("?") ? "&" : "?") + "code=" + code;
				if (request.Url.Host.EndsWith("weibo.cn")) {
					string session = "token-" + Guid.NewGuid().ToString("N");
					Data.tokens[session] = user.id;
					response.Headers["Set-Cookie"] = "SUB=" + session + "; domain=.weibo.cn; path=/; HttpOnly";
				}
				return response;
			}
			return WebResponseData.Text("<html><body><form method=\"post\" action=\"/oauth2/authorize\">"
				+ (request.Method == "POST" ? "<p>用户名或密码错误</p>" : "")
				+ "<input type=\"hidden\" name=\"client_id\" value=\"" + Uri.EscapeDataString(request.Form("client_id") ?? "") + "\"/>"
				+ "<input type=\"hidden\" name=\"redirect_uri\" value=\"" + redirect.Replace("\"", "&quot;") + "\"/>"
				+ "<input name=\"userId\"/><input type=\"password\" name=\"passwd\"/><input type=\"submit\" value=\"登录\"/></form></body></html>");
		}

		/// <summary>The mobile site's JSON pages, for the user whose token is in the SUB cookie.</summary>
		public static WebResponseData Mobile(WebRequestData request)
		{
			lock (Data) {
				string cookie;
				request.Headers.TryGetValue("Cookie", out cookie);
				var token = Regex.Match(cookie ?? "", @"SUB=([^;\s]+)").Groups[1].Value;
				long id;
				if (!Data.tokens.TryGetValue(token, out id)) {
					return Json(new JObject { { "ok", 0 }, { "msg", "请先登录" } }, 403);
				}
				var me = User(id);
				var path = request.Url.AbsolutePath;
				if (path == "/index/feed") {
					Seen(me, "status", Feed(me).Select(s => s.id));
					return Json(new JArray(Cards(Feed(me), request, me)));
				}
				var profile = Regex.Match(request.Form("containerid") ?? "", @"^100505(\d+)_-_WEIBO_SECOND_PROFILE_WEIBO$");
				if (path == "/page/json" && profile.Success) {
					return Json(new JObject { { "cards", new JArray(Cards(Newest(s => s.uid.ToString() == profile.Groups[1].Value), request, me)) } });
				}
				if (path == "/msg/atme") {
					Seen(me, "mention", Mentions(me).Select(s => s.id));
					// Mentions carry the post's fields themselves, not in an mblog.
					return Json(new JArray(new JObject { { "card_group", new JArray(Page(Mentions(me), request).Select(s => {
						var json = StatusJson(s, me);
						json.Remove("retweeted_status");
						return json;
					})) } }));
				}
				if (path == "/msg/index") {
					Seen(me, "dm", MessagesToMe(me).Select(m => m.id));
					var conversations = Data.messages.Where(m => m.to == me.id || m.from == me.id).OrderByDescending(m => m.id)
						.GroupBy(m => m.to == me.id ? m.from : m.to).Select(g => g.First());
					return Json(new JArray(new JObject { { "card_group", new JArray(Page(conversations, request).Select(m => new JObject {
						{ "user", UserJson(User(m.to == me.id ? m.from : m.to), me) }, { "text", m.text } })) } }));
				}
				return WebResponseData.NotFound();
			}
		}

		static JObject Cards(IEnumerable<Post> posts, WebRequestData request, Account me)
		{
			int pages = (posts.Count() + Data.pageSize - 1) / Data.pageSize;
			return new JObject {
				{ "mod_type", "mod/pagelist" }, { "maxPage", pages }, { "page", Math.Max(1, Long(request, "page")) },
				{ "card_group", new JArray(Page(posts, request).Select(s => new JObject { { "card_type", 9 }, { "mblog", StatusJson(s, me) } })) },
			};
		}
	}
}
