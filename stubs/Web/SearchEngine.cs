// Stand-in for the search engine (www, baike, jingyan, zhidao and v.baidu.com): searches its small
// corpus (data/search.json) for the word the request carries, pages the hits by pn/rn, and answers
// in the page shapes the client's parsers read; it also serves the articles. jingyan sets a
// BAIDUID cookie on its home page and answers searches and articles only to requests carrying one.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using Newtonsoft.Json.Linq;

namespace WebStandIn
{
	public static class SearchEngine
	{
		static JObject Data {
			get { return JObject.Parse(File.ReadAllText(WebServer.DataPath("search.json"), Encoding.UTF8)); }
		}

		static string H(string text)
		{
			return WebUtility.HtmlEncode(text);
		}

		static string Page(string body, string title = "")
		{
			return "<!DOCTYPE html><html><head><meta charset=\"utf-8\"><title>" + H(title) + "</title></head><body>" + body + "</body></html>";
		}

		/// <summary>The entries of a kind whose title or abstract holds every word of the query; "site:host" keeps one host's entries.</summary>
		static List<JObject> Hits(string kind, string query)
		{
			var words = (query ?? "").Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
			var site = words.Where(w => w.StartsWith("site:")).Select(w => w.Substring(5)).FirstOrDefault();
			words = words.Where(w => !w.StartsWith("site:")).ToArray();
			return Data[kind].Children<JObject>().Where(e =>
				words.Length > 0
				&& words.All(w => ((string)e["title"] + (string)e["abstract"]).IndexOf(w, StringComparison.OrdinalIgnoreCase) >= 0)
				&& (site == null || new Uri((string)e["url"]).Host == site)).ToList();
		}

		static int Number(WebRequestData request, string name, int otherwise)
		{
			int n;
			return int.TryParse(request.Form(name), out n) ? n : otherwise;
		}

		/// <summary>Links to the other pages: previous, each page number, next.</summary>
		static string Pager(int count, int pn, int rn, Func<int, string> href)
		{
			var links = new StringBuilder();
			if (pn > 0) {
				links.Append("<a href=\"" + H(href(Math.Max(0, pn - rn))) + "\">&lt;上一页</a>");
			}
			for (int start = 0, page = 1; start < count; start += rn, page++) {
				if (start != pn) {
					links.Append("<a href=\"" + H(href(start)) + "\">" + page + "</a>");
				}
			}
			if (pn + rn < count) {
				links.Append("<a href=\"" + H(href(pn + rn)) + "\">下一页&gt;</a>");
			}
			return links.ToString();
		}

		public static WebResponseData Web(WebRequestData request)
		{
			if (request.Url.AbsolutePath != "/s") {
				return WebResponseData.NotFound();
			}
			string wd = request.Form("wd");
			int pn = Number(request, "pn", 0), rn = Number(request, "rn", 10);
			var hits = Hits("web", wd);
			var results = string.Concat(hits.Skip(pn).Take(rn).Select(e =>
				"<div class=\"result c-container\"><h3 class=\"t\"><a href=\"" + H((string)e["url"]) + "\">" + H((string)e["title"]) + "</a></h3><div class=\"c-abstract\">" + H((string)e["abstract"]) + "</div></div>"));
			string pager = Pager(hits.Count, pn, rn, n => "/s?wd=" + Uri.EscapeDataString(wd) + "&pn=" + n + "&rn=" + rn);
			return WebResponseData.Text(Page("<div id=\"content_left\">" + results + "</div><div id=\"page\">" + pager + "</div>", wd + "_百度搜索"));
		}

		public static WebResponseData Baike(WebRequestData request)
		{
			if (request.Url.AbsolutePath == "/search") {
				string word = request.Form("word");
				int pn = Number(request, "pn", 0), rn = Number(request, "rn", 10);
				var hits = Hits("baike", word);
				var list = string.Concat(hits.Skip(pn).Take(rn).Select(e =>
					"<dd><a href=\"http://baike.baidu.com/view/" + e["id"] + ".htm\">" + H((string)e["title"]) + "_百度百科</a><p>" + H((string)e["abstract"]) + "</p></dd>"));
				string data = "<script>var data = {\"total\":" + hits.Count + ",\"pn\":" + pn + ",\"rn\":" + rn + ",\"list\":[]};</script>";
				return WebResponseData.Text(Page("<input id=\"query\" value=\"" + H(word) + "\"><dl class=\"search-list\">" + list + "</dl>" + data, word + "_百度百科"));
			}
			var article = Article("baike", request, @"^/view/(\d+)\.htm$");
			if (article == null) {
				return WebResponseData.NotFound();
			}
			string paragraphs = string.Concat(article["content"].Select(p => "<p>" + H((string)p) + "</p>"));
			return WebResponseData.Text(Page("<div class=\"top-tool\">编辑 收藏</div><div class=\"main-content\"><div class=\"lemma-catalog\">目录</div>" + paragraphs + "<a class=\"j-edit-link\">编辑</a></div>", (string)article["title"] + "_百度百科"));
		}

		public static WebResponseData Jingyan(WebRequestData request)
		{
			if (request.Url.AbsolutePath == "/") {
				var home = WebResponseData.Text(Page("经验首页"));
				home.Headers["Set-Cookie"] = "BAIDUID=" + Guid.NewGuid().ToString("N").ToUpper() + ":FG=1; path=/";
				return home;
			}
			string cookie;
			if (!request.Headers.TryGetValue("Cookie", out cookie) || !Regex.IsMatch(cookie, @"(^|;\s*)BAIDUID=[^;]+")) {
				return WebResponseData.Text(Page("请开启 cookie 后访问"));
			}
			if (request.Url.AbsolutePath == "/search") {
				string word = request.Form("word");
				int pn = Number(request, "pn", 0), rn = 10;
				var hits = Hits("jingyan", word);
				var list = string.Concat(hits.Skip(pn).Take(rn).Select(e =>
					"<dl><dt><a href=\"/article/" + e["id"] + ".html\">" + H((string)e["title"]) + "</a></dt><dd class=\"abstract\">" + H((string)e["abstract"]) + "</dd></dl>"));
				string pager = Pager(hits.Count, pn, rn, n => "/search?word=" + Uri.EscapeDataString(word) + "&pn=" + n);
				return WebResponseData.Text(Page("<div id=\"search-list\">" + list + "</div><div id=\"pg\">" + pager + "</div>", word + "_百度经验"));
			}
			var article = Article("jingyan", request, @"^/article/(\d+)\.html$");
			if (article == null) {
				return WebResponseData.NotFound();
			}
			string steps = string.Concat(article["steps"].Select(p => "<p>" + H((string)p) + "</p>"));
			return WebResponseData.Text(Page("<div class=\"exp-title\"><h1>" + H((string)article["title"]) + "</h1></div><div class=\"exp-content-block\"><a class=\"exp-image-wraper\">查看大图</a>" + steps + "</div>"));
		}

		public static WebResponseData Zhidao(WebRequestData request)
		{
			string html;
			if (request.Url.AbsolutePath == "/search") {
				string word = request.Form("word");
				int pn = Number(request, "pn", 0), rn = Number(request, "rn", 10);
				var hits = Hits("zhidao", word);
				var list = string.Concat(hits.Skip(pn).Take(rn).Select(e =>
					"<dl><dt><a href=\"http://zhidao.baidu.com/question/" + e["id"] + ".html\">" + H((string)e["title"]) + "</a></dt><dd>" + H((string)e["abstract"]) + "</dd></dl>"));
				string pager = Pager(hits.Count, pn, rn, n => "/search?word=" + Uri.EscapeDataString(word) + "&pn=" + n + "&rn=" + rn);
				html = Page("<div id=\"wgt-list\">" + list + "</div><div class=\"pager\">" + pager + "</div>");
			} else {
				var article = Article("zhidao", request, @"^/question/(\d+)\.html$");
				if (article == null) {
					return WebResponseData.NotFound();
				}
				html = Page("<span class=\"ask-title\">" + H((string)article["title"]) + "</span><span class=\"reply-time\">" + article["time"] + "</span>"
					+ string.Concat(article["answers"].Select(a => "<div class=\"answer\">" + H((string)a) + "<span class=\"comment\">评论</span><span class=\"f-pipe\">|</span></div>")));
			}
			return new WebResponseData { ContentType = "text/html; charset=gbk", Body = Encoding.GetEncoding("gbk").GetBytes(html.Replace("charset=\"utf-8\"", "charset=\"gbk\"")) };
		}

		/// <summary>The video reply: a JavaScript object literal with unquoted keys, wrapped in a callback, in GBK.</summary>
		public static WebResponseData Video(WebRequestData request)
		{
			if (request.Url.AbsolutePath != "/v") {
				return WebResponseData.NotFound();
			}
			string word = request.Form("word");
			int pn = Number(request, "pn", 0), rn = Number(request, "rn", 10);
			var hits = Hits("video", word);
			var reply = new JObject {
				{ "pn", pn.ToString() },
				{ "queryEnc", Regex.Match(request.Url.Query, @"[?&]word=([^&]*)").Groups[1].Value },
				{ "dispNum", hits.Count.ToString() },
				{ "data", new JArray(hits.Skip(pn).Take(rn).Select(e => new JObject {
					{ "ti", e["title"] },
					{ "abstract", ((string)e["abstract"]).Replace(word, "<font color=#c60a00>" + word + "</font>") },
					{ "url", "/watch/" + e["id"] + ".html" },
					{ "srcShortUrlExt", e["source"] },
					{ "duration_hour", e["duration"] },
				})) },
			};
			string literal = Regex.Replace(reply.ToString(Newtonsoft.Json.Formatting.None), "\"(\\w+)\":", "$1:");
			return new WebResponseData { ContentType = "text/javascript; charset=gbk", Body = Encoding.GetEncoding("gbk").GetBytes("videoCallback(" + literal + ")") };
		}

		static JObject Article(string kind, WebRequestData request, string pattern)
		{
			var m = Regex.Match(request.Url.AbsolutePath, pattern);
			return m.Success ? Data[kind].Children<JObject>().FirstOrDefault(e => (string)e["id"] == m.Groups[1].Value) : null;
		}
	}
}
