using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

namespace ini
{
	/// <summary>
	/// Reads and writes Windows INI files ([section] and key=value lines) as the private profile
	/// calls do, keeping every other section and key. The file is in the ANSI code page (GBK).
	/// </summary>
	public static class ini
	{
		static readonly Encoding FileEncoding = Encoding.GetEncoding(936);

		public static string Read(string section, string key, string defaultValue, string path)
		{
			if (!File.Exists(path)) {
				return defaultValue;
			}
			var lines = File.ReadAllLines(path, FileEncoding).ToList();
			int end;
			int at = Find(lines, section, key, out end);
			return at < 0 ? defaultValue : lines[at].Substring(lines[at].IndexOf('=') + 1).Trim();
		}

		public static void Write(string section, string key, string value, string path)
		{
			var lines = File.Exists(path) ? File.ReadAllLines(path, FileEncoding).ToList() : new List<string>();
			int end;
			int at = Find(lines, section, key, out end);
			if (at >= 0) {
				lines[at] = key + "=" + value;
			} else {
				if (end < 0) {
					lines.Add("[" + section + "]");
					end = lines.Count;
				}
				lines.Insert(end, key + "=" + value);
			}
			Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(path)));
			File.WriteAllLines(path, lines, FileEncoding);
		}

		/// <summary>The line of the key in the section, or -1; end is where a new key of the section goes, -1 when there is no such section.</summary>
		static int Find(List<string> lines, string section, string key, out int end)
		{
			end = -1;
			bool inside = false;
			for (int i = 0; i < lines.Count; i++) {
				string line = lines[i].Trim();
				if (line.StartsWith("[") && line.EndsWith("]")) {
					inside = string.Equals(line.Substring(1, line.Length - 2).Trim(), section, StringComparison.OrdinalIgnoreCase);
					if (inside) {
						end = i + 1;
					}
					continue;
				}
				if (!inside || line.Length == 0) {
					continue;
				}
				end = i + 1;
				int eq = line.IndexOf('=');
				if (eq > 0 && string.Equals(line.Substring(0, eq).Trim(), key, StringComparison.OrdinalIgnoreCase)) {
					return i;
				}
			}
			return -1;
		}
	}
}
