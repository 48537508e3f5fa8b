/*
 * Sets the system clock from a web time service: Correction fetches JSON, parses display.time and
 * hands it to SetTime.SetSystemTime, returning false if the request, the parse or the setting
 * fails. Correction_Zdc passes 100 to MainWindow.Addinclass.hostFunction and ignores its output.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using Newtonsoft.Json.Linq;

namespace clock
{
	class CorrectionTime
	{
		/// <summary>
		/// Reads the 13-digit millisecond timestamp from the page; gives 0 when the request throws
		/// or the number does not parse.
		/// </summary>
		static long GetBaiduTimestamp()
		{
			try{
				string html=Request.get("http://open.baidu.com/special/time/","GBK");
				Regex regex=new Regex("window.baidu_time\\((\\d{13})\\);");
				Match match=regex.Match(html);
				long timestamp;
				long.TryParse(match.Groups[1].Value,out timestamp);
				return timestamp;
			}catch{
				return 0;
			}
		}
		static DateTime TimeStampToTime(long timestamp)
		{
			DateTime start=TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970,1,1));
			// Milliseconds times 10000 gives ticks of 100 ns: 1500 ms becomes 15,000,000 ticks.
			TimeSpan offset=new TimeSpan(timestamp*10000);
			return start.Add(offset);
		}
		public static bool Correction()
		{
			string result=null;
			DateTime time;
			try{
				result=Request.get("http://open.onebox.so.com/dataApi?query=%E5%8C%97%E4%BA%AC%E6%97%B6%E9%97%B4&type=standard_time&src=onebox");
				JObject json=JObject.Parse(result);
				time=DateTime.Parse(json["display"]["time"].ToString());
			}catch{
				return false;
			}
			if(SetTime.SetSystemTime(time))
				return true;
			return false;
		}
		public static void Correction_Zdc()
		{
			Dictionary<string,string> output;
			MainWindow.Addinclass.hostFunction(100,0,null,out output);
		}
	}
}
