// Stand-in for every web server the parts call: one small HTTP server on 127.0.0.1, reached as an
// HTTP proxy (full URL in the request line; CONNECT for https, answered with TLS under a certificate
// made for the run). Requests go to the handler of their host; each handler works on its own data.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Security;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Threading;

namespace WebStandIn
{
	public class WebRequestData
	{
		public string Method;
		public Uri Url;
		public Dictionary<string, string> Headers = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
		public byte[] Body = new byte[0];

		/// <summary>A form field from the query or the url-encoded body.</summary>
		public string Form(string name)
		{
			foreach (var source in new[] { Url.Query.TrimStart('?'), Encoding.UTF8.GetString(Body) }) {
				foreach (var pair in source.Split('&')) {
					int eq = pair.IndexOf('=');
					if (eq > 0 && pair.Substring(0, eq) == name) {
						return Uri.UnescapeDataString(pair.Substring(eq + 1).Replace('+', ' '));
					}
				}
			}
			return null;
		}
	}

	public class WebResponseData
	{
		public int Status = 200;
		public string ContentType = "text/html; charset=utf-8";
		public Dictionary<string, string> Headers = new Dictionary<string, string>();
		public byte[] Body = new byte[0];
		/// <summary>When set, the body is written by this instead, with no length, until it returns.</summary>
		public Action<Stream> Stream;

		public static WebResponseData Text(string text, string contentType = "text/html; charset=utf-8")
		{
			return new WebResponseData { ContentType = contentType, Body = Encoding.UTF8.GetBytes(text) };
		}

		public static WebResponseData NotFound()
		{
			var r = Text("not found", "text/plain");
			r.Status = 404;
			return r;
		}
	}

	public delegate WebResponseData Handler(WebRequestData request);

	public class WebServer : IDisposable
	{
		/// <summary>The handler of each host name.</summary>
		public static readonly Dictionary<string, Handler> Hosts = new Dictionary<string, Handler>(StringComparer.OrdinalIgnoreCase) {
			{ "www.appstore.example", Store.Handle },
			{ "cloud.189.cn", Store.SharePage },
			{ "i.qingting.fm", RadioStation.Api },
			{ "lhttp.qingting.fm", RadioStation.Live },
			{ "www.baidu.com", SearchEngine.Web },
			{ "baike.baidu.com", SearchEngine.Baike },
			{ "jingyan.baidu.com", SearchEngine.Jingyan },
			{ "zhidao.baidu.com", SearchEngine.Zhidao },
			{ "v.baidu.com", SearchEngine.Video },
			{ "api.weibo.com", Microblog.Api },
			{ "m.weibo.cn", Microblog.Mobile },
			{ "open.weibo.cn", Microblog.MobileLogin },
		};

		public static string DataPath(string name)
		{
			return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data", name);
		}

		/// <summary>"METHOD URL" of every request served, in order.</summary>
		public readonly List<string> Log = new List<string>();
		readonly TcpListener _listener;
		X509Certificate2 _certificate;
		volatile bool _stopped;

		public int Port { get { return ((IPEndPoint)_listener.LocalEndpoint).Port; } }

		public WebServer(int port)
		{
			_listener = new TcpListener(IPAddress.Loopback, port);
			_listener.Start();
			new Thread(Accept) { IsBackground = true }.Start();
		}

		public void Dispose()
		{
			_stopped = true;
			_listener.Stop();
		}

		void Accept()
		{
			while (true) {
				TcpClient client;
				try {
					client = _listener.AcceptTcpClient();
				} catch (Exception) {
					if (_stopped) {
						return;
					}
					continue;
				}
				new Thread(() => Serve(client)) { IsBackground = true }.Start();
			}
		}

		void Serve(TcpClient client)
		{
			using (client) {
				try {
					Stream stream = client.GetStream();
					string origin = "http";
					var request = ReadRequest(stream, origin);
					if (request != null && request.Method == "CONNECT") {
						Write(stream, "HTTP/1.1 200 Connection established\r\n\r\n");
						var ssl = new SslStream(stream);
						ssl.AuthenticateAsServer(Certificate, false, System.Security.Authentication.SslProtocols.Tls12, false);
						stream = ssl;
						origin = "https://" + request.Url.Host;
						request = ReadRequest(stream, origin);
					}
					// Connections are kept alive, as HTTP/1.1 clients expect, until the client closes them
					// or a streamed answer ends.
					while (request != null) {
						lock (Log) {
							Log.Add(request.Method + " " + request.Url.AbsoluteUri);
						}
						var response = Dispatch(request);
						Respond(stream, response);
						if (response.Stream != null) {
							return;
						}
						request = ReadRequest(stream, origin);
					}
				} catch (IOException) {
				} catch (Exception ex) {
					Console.Error.WriteLine("web stand-in: " + ex);
				}
			}
		}

		static WebResponseData Dispatch(WebRequestData request)
		{
			Handler handler;
			if (!Hosts.TryGetValue(request.Url.Host, out handler)) {
				return WebResponseData.NotFound();
			}
			try {
				return handler(request) ?? WebResponseData.NotFound();
			} catch (Exception ex) {
				var r = WebResponseData.Text(ex.Message, "text/plain");
				r.Status = 500;
				return r;
			}
		}

		/// <summary>Reads one request; a target without a scheme is resolved against origin (or the Host header).</summary>
		static WebRequestData ReadRequest(Stream stream, string origin)
		{
			var head = new List<byte>();
			while (head.Count < 4 || head[head.Count - 1] != '\n' || head[head.Count - 2] != '\r' || head[head.Count - 3] != '\n') {
				int b = stream.ReadByte();
				if (b < 0) {
					return null;
				}
				head.Add((byte)b);
			}
			var lines = Encoding.UTF8.GetString(head.ToArray()).Split(new[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);
			var first = lines[0].Split(' ');
			var request = new WebRequestData { Method = first[0] };
			foreach (var line in lines.Skip(1)) {
				int colon = line.IndexOf(':');
				request.Headers[line.Substring(0, colon).Trim()] = line.Substring(colon + 1).Trim();
			}
			string target = first[1];
			if (request.Method == "CONNECT") {
				request.Url = new Uri("https://" + target);
			} else if (target.Contains("://")) {
				request.Url = new Uri(target);
			} else {
				request.Url = new Uri((origin.Contains("://") ? origin : origin + "://" + request.Headers["Host"]) + target);
			}
			string length;
			if (request.Headers.TryGetValue("Content-Length", out length)) {
				request.Body = new byte[int.Parse(length)];
				for (int read = 0; read < request.Body.Length;) {
					int n = stream.Read(request.Body, read, request.Body.Length - read);
					if (n <= 0) {
						break;
					}
					read += n;
				}
			}
			return request;
		}

		static void Respond(Stream stream, WebResponseData response)
		{
			var head = new StringBuilder();
			head.Append("HTTP/1.1 " + response.Status + " " + (response.Status == 200 ? "OK" : "Error") + "\r\n");
			head.Append("Content-Type: " + response.ContentType + "\r\n");
			if (response.Stream == null) {
				head.Append("Content-Length: " + response.Body.Length + "\r\n");
			}
			foreach (var h in response.Headers) {
				head.Append(h.Key + ": " + h.Value + "\r\n");
			}
			head.Append(response.Stream != null ? "Connection: close\r\n\r\n" : "\r\n");
			Write(stream, head.ToString());
			if (response.Stream != null) {
				response.Stream(stream);
			} else {
				stream.Write(response.Body, 0, response.Body.Length);
			}
			stream.Flush();
		}

		static void Write(Stream stream, string text)
		{
			var bytes = Encoding.UTF8.GetBytes(text);
			stream.Write(bytes, 0, bytes.Length);
		}

		/// <summary>A self-signed certificate for every host, made once for this run (Mono.Security, as Mono has no CertificateRequest).</summary>
		public X509Certificate2 Certificate {
			get {
				lock (this) {
					if (_certificate == null) {
						var rsa = new RSACryptoServiceProvider(2048);
						var builder = new Mono.Security.X509.X509CertificateBuilder(3) {
							SerialNumber = BitConverter.GetBytes(DateTime.Now.Ticks),
							IssuerName = "CN=web stand-in",
							SubjectName = "CN=web stand-in",
							NotBefore = DateTime.Now.AddDays(-1),
							NotAfter = DateTime.Now.AddDays(30),
							SubjectPublicKey = rsa,
						};
						builder.Extensions.Add(new Mono.Security.X509.Extensions.SubjectAltNameExtension(null, Hosts.Keys.ToArray(), null, null));
						var pkcs12 = new Mono.Security.X509.PKCS12 { Password = "run" };
						pkcs12.AddCertificate(new Mono.Security.X509.X509Certificate(builder.Sign(rsa)));
						pkcs12.AddPkcs8ShroudedKeyBag(rsa);
						_certificate = new X509Certificate2(pkcs12.GetBytes(), "run");
					}
					return _certificate;
				}
			}
		}

		/// <summary>Usage: WebStandIn PORT [CERTIFICATE.pem [KEPT.pfx]]: serves until killed; writes its certificate (PEM, as
		/// cert-sync reads it) for the start script to trust before it says its port. With KEPT.pfx every start serves the
		/// one certificate kept there (made anew when missing, running out or not naming every host): cert-sync trusts one
		/// certificate of a subject, so each start's own would leave the one a start before it serves untrusted.</summary>
		public static void Main(string[] args)
		{
			using (var server = new WebServer(args.Length > 0 ? int.Parse(args[0]) : 0)) {
				if (args.Length > 2) {
					var kept = File.Exists(args[2]) ? new X509Certificate2(args[2], "run") : null;
					var names = kept == null ? null : kept.Extensions["2.5.29.17"];
					if (kept != null && kept.NotAfter > DateTime.Now.AddDays(1) && names != null && Hosts.Keys.All(h => names.Format(false).Contains("=" + h))) {
						server._certificate = kept;
					} else {
						File.WriteAllBytes(args[2], server.Certificate.Export(X509ContentType.Pkcs12, "run"));
					}
				}
				if (args.Length > 1) {
					File.WriteAllText(args[1], "-----BEGIN CERTIFICATE-----\n" + Convert.ToBase64String(server.Certificate.RawData, Base64FormattingOptions.InsertLineBreaks)
						+ "\n-----END CERTIFICATE-----\n");
				}
				Console.WriteLine("web stand-in listening on 127.0.0.1:" + server.Port);
				Thread.Sleep(Timeout.Infinite);
			}
		}
	}
}
