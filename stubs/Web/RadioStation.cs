// Stand-in for the radio's servers: the channel API (i.qingting.fm) answers from the radio's own
// station list (linked in as data/radio-list.json), and the live stream (lhttp.qingting.fm) sends
// silent MP3 frames in real time for a while (data/radio.json), then ends, as a dropped stream does.
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using Newtonsoft.Json.Linq;

namespace WebStandIn
{
	public static class RadioStation
	{
		/// <summary>The category and channel object of a channel id, or null.</summary>
		static Tuple<JToken, JToken> Find(string id)
		{
			var categories = JArray.Parse(File.ReadAllText(WebServer.DataPath("radio-list.json")));
			return categories.SelectMany(c => c["Channels"].Select(ch => Tuple.Create(c, ch))).FirstOrDefault(t => (string)t.Item2["Id"] == id);
		}

		public static WebResponseData Api(WebRequestData request)
		{
			var m = Regex.Match(request.Url.AbsolutePath, @"^/wapi/channels/(\d+)$");
			var found = m.Success ? Find(m.Groups[1].Value) : null;
			if (found == null) {
				return WebResponseData.NotFound();
			}
			return WebResponseData.Text(new JObject {
				{ "data", new JObject {
					{ "name", found.Item2["Name"] },
					{ "res_id", found.Item2["Id"] },
					{ "desc", (string)found.Item1["Name"] + "频道：" + (string)found.Item2["Name"] },
				} }
			}.ToString(), "application/json; charset=utf-8");
		}

		public static WebResponseData Live(WebRequestData request)
		{
			var m = Regex.Match(request.Url.AbsolutePath, @"^/live/(\d+)/64k\.mp3$");
			if (!m.Success || Find(m.Groups[1].Value) == null) {
				return WebResponseData.NotFound();
			}
			var settings = JObject.Parse(File.ReadAllText(WebServer.DataPath("radio.json")));
			double seconds = (double?)settings["shortStreams"][m.Groups[1].Value] ?? (double)settings["streamSeconds"];
			// MPEG-1 layer III, 64 kbit/s, 44.1 kHz, mono: 208-byte frames of 1152 samples, all zero after the header.
			var frame = new byte[208];
			frame[0] = 0xFF;
			frame[1] = 0xFB;
			frame[2] = 0x50;
			frame[3] = 0xC4;
			return new WebResponseData {
				ContentType = "audio/mpeg",
				Stream = stream => {
					var start = DateTime.Now;
					for (int sent = 0; sent * 1152.0 / 44100 < seconds; sent++) {
						stream.Write(frame, 0, frame.Length);
						stream.Flush();
						var due = start.AddSeconds(sent * 1152.0 / 44100);
						if (due > DateTime.Now) {
							Thread.Sleep(due - DateTime.Now);
						}
					}
				}
			};
		}
	}
}
