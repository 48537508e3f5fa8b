// Stand-in for Bass.Net (Un4seen.Bass), which is not served here: only the members the parts call.
// There is no sound device: playing is recorded (a line on stdout naming what plays), not heard.
// Files are opened for real and WAV headers and samples read; URL streams are read over HTTP for real
// (through the default proxy); the END sync fires when a stream ends; EncoderLAME writes the
// stream's bytes to its file. Registration does nothing.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;
using Un4seen.Bass.AddOn.Enc;

namespace Un4seen.Bass
{
	public static class BassNet
	{
		public static void Registration(string email, string registrationKey)
		{
		}
	}

	public enum BASSInit { BASS_DEVICE_DEFAULT = 0 }

	[Flags]
	public enum BASSFlag { BASS_DEFAULT = 0, BASS_SAMPLE_LOOP = 4, BASS_SAMPLE_OVER_VOL = 0x10000, BASS_STREAM_AUTOFREE = 0x40000, BASS_STREAM_DECODE = 0x200000 }

	public enum BASSAttribute { BASS_ATTRIB_VOL = 2 }

	public enum BASSSync { BASS_SYNC_END = 2 }

	public enum BASSError { BASS_OK = 0, BASS_ERROR_FILEOPEN = 2, BASS_ERROR_HANDLE = 5, BASS_ERROR_FORMAT = 6, BASS_ERROR_DEVICE = 23 }

	public delegate void SYNCPROC(int handle, int channel, int data, IntPtr user);

	public delegate void DOWNLOADPROC(IntPtr buffer, int length, IntPtr user);

	public class BASS_DEVICEINFO
	{
		public string name;
		public bool IsDefault;
		public bool IsInitialized;
	}

	public class BASS_CHANNELINFO
	{
		public int freq;
		public int chans;
		public int sample;
	}

	public static class Bass
	{
		/// <summary>Device 0 is "no sound", device 1 the one stand-in output.</summary>
		static readonly string[] DeviceNames = { "No sound", "Stand-in output" };
		static readonly bool[] Initialized = new bool[DeviceNames.Length];
		static readonly Dictionary<int, Channel> Channels = new Dictionary<int, Channel>();
		static int _device = 1, _nextHandle;
		[ThreadStatic] static BASSError _error;
		/// <summary>The files decoded on this thread since the last sample was made: what that sample holds.</summary>
		[ThreadStatic] static List<string> _decoded;

		internal class Channel
		{
			public string Source;
			public byte[] Data = new byte[0];
			public int Freq = 44100, Chans = 2, Device, Sample;
			public float Volume = 1;
			public HttpWebRequest Request;
			public HttpWebResponse Response;
			public readonly List<SYNCPROC> EndSyncs = new List<SYNCPROC>();
			/// <summary>What receives a URL stream's bytes as they arrive (recording).</summary>
			public Action<byte[], int> Tap;
		}

		static bool Fail(BASSError error)
		{
			_error = error;
			return false;
		}

		static int Add(Channel channel)
		{
			lock (Channels) {
				channel.Device = _device;
				Channels[++_nextHandle] = channel;
				_error = BASSError.BASS_OK;
				return _nextHandle;
			}
		}

		internal static Channel Get(int handle)
		{
			lock (Channels) {
				Channel channel;
				return Channels.TryGetValue(handle, out channel) ? channel : null;
			}
		}

		/// <summary>
		/// A successful call here keeps the code of an earlier failure, unless it adds a handle.
		/// BASS itself sets BASS_OK after every successful call on the thread.
		/// </summary>
		public static BASSError BASS_ErrorGetCode()
		{
			return _error;
		}

		/// <summary>
		/// Calling this again for a device that is already initialized succeeds here, where BASS
		/// fails with BASS_ERROR_ALREADY. freq, flags and win are ignored.
		/// </summary>
		public static bool BASS_Init(int device, int freq, BASSInit flags, IntPtr win)
		{
			if (device == -1) {
				device = 1;
			}
			if (device < 0 || device >= DeviceNames.Length) {
				return Fail(BASSError.BASS_ERROR_DEVICE);
			}
			Initialized[device] = true;
			_device = device;
			return true;
		}

		/// <summary>
		/// Always fails with BASS_ERROR_FILEOPEN here, even for a file that exists, where BASS
		/// would load it as an add-on.
		/// </summary>
		public static int BASS_PluginLoad(string file)
		{
			Fail(BASSError.BASS_ERROR_FILEOPEN);
			return 0;
		}

		public static int BASS_GetDevice()
		{
			return _device;
		}

		public static int BASS_GetDeviceCount()
		{
			return DeviceNames.Length;
		}

		public static bool BASS_SetDevice(int device)
		{
			if (device < 0 || device >= DeviceNames.Length || !Initialized[device]) {
				return Fail(BASSError.BASS_ERROR_DEVICE);
			}
			_device = device;
			return true;
		}

		public static bool BASS_GetDeviceInfo(int device, BASS_DEVICEINFO info)
		{
			if (device < 0 || device >= DeviceNames.Length) {
				return Fail(BASSError.BASS_ERROR_DEVICE);
			}
			info.name = DeviceNames[device];
			info.IsDefault = device == 1;
			info.IsInitialized = Initialized[device];
			return true;
		}

		public static BASS_DEVICEINFO BASS_GetDeviceInfo(int device)
		{
			var info = new BASS_DEVICEINFO();
			return BASS_GetDeviceInfo(device, info) ? info : null;
		}

		/// <summary>Opens any existing file; a WAV file's format and samples are read (other formats are not decoded).</summary>
		public static int BASS_StreamCreateFile(string file, long offset, long length, BASSFlag flags)
		{
			try {
				using (var reader = new BinaryReader(File.OpenRead(file))) {
					var channel = new Channel { Source = file };
					if (Encoding.ASCII.GetString(reader.ReadBytes(4)) == "RIFF") {
						reader.ReadBytes(8);
					} else {
						reader.BaseStream.Position = reader.BaseStream.Length;
					}
					while (reader.BaseStream.Position + 8 <= reader.BaseStream.Length) {
						string id = Encoding.ASCII.GetString(reader.ReadBytes(4));
						int size = reader.ReadInt32();
						if (id == "fmt ") {
							reader.ReadInt16();
							channel.Chans = reader.ReadInt16();
							channel.Freq = reader.ReadInt32();
							reader.ReadBytes(size - 8);
						} else if (id == "data") {
							channel.Data = reader.ReadBytes(size);
						} else {
							reader.ReadBytes(size);
						}
					}
					return Add(channel);
				}
			} catch (Exception e) when (e is IOException || e is UnauthorizedAccessException) {
				Fail(BASSError.BASS_ERROR_FILEOPEN);
				return 0;
			}
		}

		/// <summary>Connects to an HTTP stream and reads it on a thread of its own until it ends or is freed.</summary>
		public static int BASS_StreamCreateURL(string url, int offset, BASSFlag flags, DOWNLOADPROC proc, IntPtr user)
		{
			// offset, flags, proc and user are ignored. BASS hands downloaded data to a
			// DOWNLOADPROC, which is never called here.
			var request = (HttpWebRequest)WebRequest.Create(url);
			HttpWebResponse response;
			try {
				response = (HttpWebResponse)request.GetResponse();
			} catch (WebException) {
				Fail(BASSError.BASS_ERROR_FILEOPEN);
				return 0;
			}
			var channel = new Channel { Source = url, Request = request, Response = response };
			int handle = Add(channel);
			new Thread(() => Read(handle, channel)) { IsBackground = true }.Start();
			return handle;
		}

		static void Read(int handle, Channel channel)
		{
			var buffer = new byte[4096];
			try {
				using (var stream = channel.Response.GetResponseStream()) {
					int n;
					while ((n = stream.Read(buffer, 0, buffer.Length)) > 0) {
						var tap = channel.Tap;
						if (tap != null) {
							tap(buffer, n);
						}
					}
				}
			} catch (Exception) {
			}
			if (Get(handle) == channel) {
				foreach (var sync in channel.EndSyncs.ToArray()) {
					sync(0, handle, 0, IntPtr.Zero);
				}
			}
		}

		public static bool BASS_StreamFree(int handle)
		{
			Channel channel;
			lock (Channels) {
				if (!Channels.TryGetValue(handle, out channel)) {
					return Fail(BASSError.BASS_ERROR_HANDLE);
				}
				Channels.Remove(handle);
			}
			if (channel.Request != null) {
				// Aborts rather than closes: closing a live stream would read it to its end first.
				channel.Request.Abort();
			}
			return true;
		}

		public static BASS_CHANNELINFO BASS_ChannelGetInfo(int handle)
		{
			var channel = Get(handle);
			if (channel == null) {
				Fail(BASSError.BASS_ERROR_HANDLE);
				return null;
			}
			return new BASS_CHANNELINFO { freq = channel.Freq, chans = channel.Chans, sample = channel.Sample };
		}

		/// <summary>The length in bytes of the decoded samples; -1 for a bad handle.</summary>
		public static long BASS_ChannelGetLength(int handle)
		{
			var channel = Get(handle);
			if (channel == null) {
				Fail(BASSError.BASS_ERROR_HANDLE);
				return -1;
			}
			return channel.Data.Length;
		}

		public static int BASS_ChannelGetData(int handle, byte[] buffer, int length)
		{
			var channel = Get(handle);
			if (channel == null) {
				Fail(BASSError.BASS_ERROR_HANDLE);
				return -1;
			}
			// Each call copies from the start of the data and never moves on. length is taken as a
			// plain byte count. On a decoding channel, BASS returns the next data on each call.
			int n = Math.Min(length, channel.Data.Length);
			Array.Copy(channel.Data, buffer, n);
			(_decoded = _decoded ?? new List<string>()).Add(channel.Source);
			return n;
		}

		public static int BASS_SampleCreate(int length, int freq, int chans, int max, BASSFlag flags)
		{
			string source = _decoded == null ? "sample" : string.Join(" + ", _decoded);
			_decoded = null;
			return Add(new Channel { Source = source, Data = new byte[length], Freq = freq, Chans = chans });
		}

		public static bool BASS_SampleSetData(int handle, byte[] buffer)
		{
			var sample = Get(handle);
			if (sample == null) {
				return Fail(BASSError.BASS_ERROR_HANDLE);
			}
			Array.Copy(buffer, sample.Data, Math.Min(buffer.Length, sample.Data.Length));
			return true;
		}

		/// <summary>A playing channel of the sample.</summary>
		public static int BASS_SampleGetChannel(int handle, bool onlynew)
		{
			var sample = Get(handle);
			if (sample == null) {
				Fail(BASSError.BASS_ERROR_HANDLE);
				return 0;
			}
			return Add(new Channel { Source = sample.Source, Data = sample.Data, Freq = sample.Freq, Chans = sample.Chans, Sample = handle });
		}

		public static bool BASS_SampleFree(int handle)
		{
			return BASS_StreamFree(handle);
		}

		public static bool BASS_ChannelPlay(int handle, bool restart)
		{
			var channel = Get(handle);
			if (channel == null) {
				return Fail(BASSError.BASS_ERROR_HANDLE);
			}
			Console.WriteLine("bass: playing " + channel.Source + " on " + DeviceNames[channel.Device]);
			return true;
		}

		public static bool BASS_ChannelSetAttribute(int handle, BASSAttribute attrib, float value)
		{
			var channel = Get(handle);
			if (channel == null) {
				return Fail(BASSError.BASS_ERROR_HANDLE);
			}
			channel.Volume = value;
			return true;
		}

		public static int BASS_ChannelSetSync(int handle, BASSSync type, long param, SYNCPROC proc, IntPtr user)
		{
			var channel = Get(handle);
			if (channel == null) {
				Fail(BASSError.BASS_ERROR_HANDLE);
				return 0;
			}
			// The sync type, param and user are ignored. Every sync here fires when a URL stream's
			// download ends, with user zero, where BASS honours the type and passes the user
			// value.
			channel.EndSyncs.Add(proc);
			return channel.EndSyncs.Count;
		}

		public static bool BASS_ChannelSetDevice(int handle, int device)
		{
			var channel = Get(handle);
			// A device that was never initialized is accepted here, while BASS fails with
			// BASS_ERROR_INIT.
			if (channel == null || device < 0 || device >= DeviceNames.Length) {
				return Fail(channel == null ? BASSError.BASS_ERROR_HANDLE : BASSError.BASS_ERROR_DEVICE);
			}
			channel.Device = device;
			return true;
		}
	}
}

namespace Un4seen.Bass.AddOn.Enc
{
	public delegate void ENCODEPROC(int handle, int channel, IntPtr buffer, int length, IntPtr user);
}

namespace Un4seen.Bass.Misc
{
	/// <summary>Records a URL stream: the MP3 bytes it receives between Start and Stop go to OutputFile.</summary>
	public class EncoderLAME : IDisposable
	{
		readonly int _channel;
		FileStream _file;

		public EncoderLAME(int channel)
		{
			_channel = channel;
		}

		public string OutputFile { get; set; }

		public bool Start(ENCODEPROC proc, IntPtr user, bool paused)
		{
			var channel = Bass.Get(_channel);
			if (channel == null || channel.Response == null) {
				return false;
			}
			_file = new FileStream(OutputFile, FileMode.Create, FileAccess.Write, FileShare.Read);
			var file = _file;
			channel.Tap = (bytes, n) => {
				lock (file) {
					if (file.CanWrite) {
						file.Write(bytes, 0, n);
						file.Flush();
					}
				}
			};
			return true;
		}

		public bool Stop()
		{
			var channel = Bass.Get(_channel);
			if (channel != null) {
				channel.Tap = null;
			}
			if (_file == null) {
				return false;
			}
			lock (_file) {
				_file.Close();
			}
			return true;
		}

		public void Dispose()
		{
			Stop();
		}
	}
}
