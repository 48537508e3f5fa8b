using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Threading;
using System.Windows.Forms;
using WebStandIn;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
	/// <summary>Starts the web stand-in in-process, makes it the proxy, and sets the rest of the run's environment.</summary>
	public class WebFixture : IDisposable
	{
		public static readonly string Root = FindRoot();
		public readonly WebServer Server = new WebServer(0);
		public readonly string Home = Path.Combine(Path.GetTempPath(), "parts-tests-" + Guid.NewGuid().ToString("N"));

		/// <summary>A window manager, as on a user's desktop: it activates a shown window later, not during Show().</summary>
		readonly Process _windowManager = Process.Start(new ProcessStartInfo("openbox") { UseShellExecute = false, RedirectStandardError = true });

		public WebFixture()
		{
			Thread.Sleep(1000);
			Directory.CreateDirectory(Home);
			Environment.SetEnvironmentVariable("PATH", Path.Combine(Root, "stubs", "bin") + ":" + Environment.GetEnvironmentVariable("PATH"));
			Environment.SetEnvironmentVariable("ALSA_CONFIG_PATH", Path.Combine(Root, "stubs", "asound.conf"));
			Environment.SetEnvironmentVariable("STUBS_BIN_LOG", StubsBinLog);
			WebRequest.DefaultWebProxy = Proxy;
			// Every host is reached through the one proxy, so they share its connections, where each would have its own.
			ServicePointManager.DefaultConnectionLimit = 50;
			ServicePointManager.ServerCertificateValidationCallback = (sender, certificate, chain, errors) =>
				certificate != null && certificate.GetRawCertData().SequenceEqual(Server.Certificate.RawData);
		}

		public WebProxy Proxy { get { return new WebProxy("http://127.0.0.1:" + Server.Port); } }

		/// <summary>How many requests the web stand-in has served for this URL.</summary>
		public int Requests(string url)
		{
			lock (Server.Log) {
				return Server.Log.Count(l => l.EndsWith(" " + url));
			}
		}

		public string StubsBinLog { get { return Path.Combine(Home, "stubs-bin.log"); } }

		public string[] StubsBinCalls()
		{
			return File.Exists(StubsBinLog) ? File.ReadAllLines(StubsBinLog) : new string[0];
		}

		public void Dispose()
		{
			Server.Dispose();
			if (!_windowManager.HasExited) {
				_windowManager.Kill();
			}
		}

		static string FindRoot()
		{
			var dir = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory);
			while (!File.Exists(Path.Combine(dir.FullName, "Parts.slnx"))) {
				dir = dir.Parent;
			}
			return dir.FullName;
		}
	}

	[CollectionDefinition("web")]
	public class WebCollection : ICollectionFixture<WebFixture>
	{
	}
}
