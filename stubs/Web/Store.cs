// Stand-in for the app store's server (www.appstore.example) and the cloud.189.cn share pages,
// working on data/store.json.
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
	public static class Store
	{
		static JObject Data {
			get { return JObject.Parse(File.ReadAllText(WebServer.DataPath("store.json"), Encoding.UTF8)); }
		}

		public static WebResponseData Handle(WebRequestData request)
		{
			var data = Data;
			var path = request.Url.AbsolutePath;
			var apps = data["apps"].Children<JObject>();
			if (path == "/store-getcategories.htm") {
				return Json(data["categories"]);
			}
			var category = Regex.Match(path, @"^/store-list-category-(\w+)\.htm$");
			if (category.Success) {
				return Page(data, apps.Where(a => (string)a["Cid"] == category.Groups[1].Value), request);
			}
			if (path == "/store-search.htm") {
				string keyword = request.Form("keyword") ?? "";
				return Page(data, apps.Where(a => keyword != "" && ((string)a["Name"]).IndexOf(keyword, StringComparison.OrdinalIgnoreCase) >= 0), request);
			}
			if (path.StartsWith("/files/")) {
				if (apps.Any(a => (string)a["Down_url"] == request.Url.AbsoluteUri) || ((JObject)data["shares"]).PropertyValues().Any(v => (string)v == request.Url.AbsoluteUri)) {
					return new WebResponseData { ContentType = "application/octet-stream", Body = Encoding.UTF8.GetBytes("file " + path.Substring(7)) };
				}
			}
			return WebResponseData.NotFound();
		}

		/// <summary>One page of the list (POST page), with the next and previous page numbers, 0 where there is none.</summary>
		static WebResponseData Page(JObject data, IEnumerable<JObject> apps, WebRequestData request)
		{
			int size = (int)data["pageSize"];
			int page = Math.Max(1, int.Parse(request.Form("page") ?? "1"));
			var all = apps.ToList();
			return Json(new JObject {
				{ "downloadlist", new JArray(all.Skip((page - 1) * size).Take(size)) },
				{ "nextpage", page * size < all.Count ? page + 1 : 0 },
				{ "prevpage", page - 1 },
			});
		}

		/// <summary>A share page carrying the file's address in its hidden downloadUrl input; none for an unknown share.</summary>
		public static WebResponseData SharePage(WebRequestData request)
		{
			var share = Regex.Match(request.Url.AbsolutePath, @"^/t/(\w+)$");
			var target = share.Success ? (string)Data["shares"][share.Groups[1].Value] : null;
			if (target == null) {
				return WebResponseData.Text("<html><body>分享已取消</body></html>");
			}
			return WebResponseData.Text("<html><body><input type=\"hidden\" class=\"downloadUrl\" value=\"" + target + "\"/></body></html>");
		}

		static WebResponseData Json(JToken token)
		{
			return WebResponseData.Text(token.ToString(Formatting.None), "application/json; charset=utf-8");
		}
	}
}
