// Stand-in for the screen reader's add-in interface, which the host hands to each add-in.
// Not the host: speech and host calls are printed, one line each, and op_addurl downloads the file.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using ZD.CloudAPI;

namespace ZD.CloudAPI
{
	public enum CloudAPIEnum
	{
		error_succeed = 0,
		op_speak = 1,
		op_addurl = 2,
		op_notice_open = 3,
		op_correct_time = 100,
	}
}

namespace ZDCloudAddInInterface
{
	public delegate int HostFunction(int op, int code, Dictionary<string, string> inDic, out Dictionary<string, string> outDic);

	public class AddInClass
	{
		/// <summary>Every line printed, in order, so a test can read what the add-in asked of the host.</summary>
		public readonly List<string> Log = new List<string>();

		public HostFunction hostFunction;

		public AddInClass()
		{
			hostFunction = Call;
		}

		public void SpeakInsert(string text, bool interrupt)
		{
			Print("speak: " + text);
		}

		int Call(int op, int code, Dictionary<string, string> inDic, out Dictionary<string, string> outDic)
		{
			outDic = new Dictionary<string, string>();
			string args = inDic == null ? "" : string.Concat(inDic.Select(p => " " + p.Key + "=" + p.Value));
			Print("host: " + (Enum.GetName(typeof(CloudAPIEnum), op) ?? op.ToString()) + args);
			if (op == (int)CloudAPIEnum.op_addurl) {
				try {
					// Into the folder as the add-in named and made it: under Mono a Windows path such as d:\x\y is one folder
					// of that name, which Mono's own file calls map to d:/x/y when they write in it; Mono.Unix doesn't map.
					Directory.CreateDirectory(inDic["path"]);
					using (var source = new WebClient().OpenRead(inDic["url"]))
					using (var file = new Mono.Unix.UnixFileInfo(Path.Combine(inDic["path"], inDic["fileName"])).Create()) {
						source.CopyTo(file);
					}
					Print("downloaded: " + Path.Combine(inDic["path"], inDic["fileName"]));
				} catch (Exception ex) {
					Print("download failed: " + ex.GetBaseException().Message);
				}
			}
			return (int)CloudAPIEnum.error_succeed;
		}

		void Print(string line)
		{
			lock (Log) {
				Log.Add(line);
			}
			Console.WriteLine(line);
		}
	}
}
