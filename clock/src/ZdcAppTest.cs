/*
 * Posts the app and secret keys to a web endpoint for a list of ids and reports whether the given
 * one is in it: 0 found, 1 not found, 2 when the request or JSON parse fails.
 */
using System;
using System.Net.Sockets;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
namespace clock
{
	class ZdcAppTest
	{
		const string _apiurl="http://www.vendor.example/appkv-get-format-json.htm";
		string _appkey;
		string _seckey;
		public ZdcAppTest(string appkey,string seckey)
		{
			_appkey=appkey;
			_seckey=seckey;
		}
		public int Check(string zduid)
		{
			string message="";
			string result;
			JObject json;
			try{
				result=Request.post(_apiurl, "appkey="+_appkey+"&seckey="+_seckey);
				json=JObject.Parse(result);
				message=json["message"].ToString();
			}catch{
				return 2;
			}
			// Ids come one per line; CR, LF and blank lines are all split away.
			string[] uids=message.Split(new char[]{'\r','\n'}, StringSplitOptions.RemoveEmptyEntries);
			foreach (var item in uids) {
				if(item==zduid)
					return 0;
			}
			return 1;
		}
	}
}
