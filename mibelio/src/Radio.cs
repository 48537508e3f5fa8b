/*
 * Plays online radio channels through BASS, records the playing stream to MP3, and manages volume,
 * output device and a channel search. Play looks up channel details in a background call, creates
 * a URL stream, applies the stored volume, starts playback and then fires the started event. Stop,
 * Volume, recording and device changes all act on the single stream handle that Play leaves
 * behind. A request counter lets only the most recent Play call finish its setup. The channel
 * catalogue is read from an embedded JSON resource, and BASS is set up on the default device when
 * the object is built.
 */
using System;
using System.Collections.Generic;
using System.Media;
using System.IO;
using System.Windows.Forms;
using Un4seen.Bass;
using Un4seen.Bass.AddOn.Enc;
using Un4seen.Bass.Misc;

using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace mibelio
{
    class Radio
    {
        public delegate void DisconnectedEventHandler();
        private delegate RadioInfo GetPlayUrlDelegate(int id);
        public delegate void PlayStartedEventHandler();
        public delegate void PlayStopedEventHandler();
        public delegate void RecordStartedEventHandler();
        public delegate void RecordStopedEventHandler();
        public delegate void VolumeChangedEventHandler(int volume);

        //Start radio.
        public event PlayStartedEventHandler OnPlayStartedEvent;
        //Stop radio.
        public PlayStopedEventHandler OnPlayStopedEvent;
        //Volume changed.
        public VolumeChangedEventHandler OnVolumeChangedEvent;
        //Start Record.
        public RecordStartedEventHandler OnRecordStartedEvent;
        //Stop Record.
        public RecordStopedEventHandler OnRecordStopedEvent;
        //On disconnected.
        public DisconnectedEventHandler OnDisconnectedEvent;

        private RadioInfo _currentradiostation;

        //当前播放电台
        public RadioInfo Currentradiostation
        {
            get { return _currentradiostation; }
        }
        //当前输出设备
        public int Currentoutputdevice
        {
            // BASS keeps the selected device per thread, so this reports the device chosen for the
            // calling thread.
            get { return Bass.BASS_GetDevice(); }
        }
        //分类，json文件获取
        private Categories[] _categories =
            JsonConvert.DeserializeObject<Categories[]>(
                System.Text.Encoding.UTF8.GetString(
                    global::mibelio.Properties.Resources.list)
                );
        /// <summary>
        /// The catalogue behind this property is decoded from the embedded list resource as UTF-8
        /// JSON when the object is created, before the constructor body runs.
        /// </summary>
        public Categories[] Categories { get { return _categories; } }
        public Channel[] RadioStationList { get; set;}

        //获取当前电台播放地址
        private RadioInfo GetPlayUrl(int id)
        {
            RadioInfo info = new RadioInfo();
            // Tries the lookup up to three times; any exception while fetching or reading the JSON
            // drops that attempt's result, and after three failures null is returned, which Play
            // reports as a connection failure.
            for (int i = 0; i < 3; i++)
            {
                try
                {
                    info = new RadioInfo();
                    string channelJson = Request.get(
                            string.Format("http://i.qingting.fm/wapi/channels/{0}", id));
                    JObject channel = JObject.Parse(channelJson);
                    // The stream address is built from the id alone; only the name, resource id
                    // and description come from the JSON reply.
                    info.playurl = string.Format("http://lhttp.qingting.fm/live/{0}/64k.mp3", id);
                    info.name = channel["data"]["name"].ToString();
                    // Play() without an argument later replays by this value.
                    info.Id = (int)channel["data"]["res_id"];
                    info.description = channel["data"]["desc"].ToString();
                }
                catch
                {
                    info = null;
                }
                if (info != null)
                    break;
            }
            return info;
        }
        //开始播放
        public void Play(int id)
        {
            // Each call bumps the counter and captures its own ticket, and the callback compares
            // them so that the result of a superseded call is dropped. For example, calls for
            // channels 5 then 7 leave the counter at 2, so the callback for 5, holding ticket 1,
            // returns without playing.
            _playRequest++;
            int request = _playRequest;
            //获取播放地址
            GetPlayUrlDelegate getPlayUrl = new GetPlayUrlDelegate(GetPlayUrl);
            // The lookup runs asynchronously; the lambda runs once it completes, off the calling
            // thread, and does the rest of the setup there.
            getPlayUrl.BeginInvoke(id, (result) =>
            {
                RadioInfo info = getPlayUrl.EndInvoke(result);
                if (request != _playRequest || _window.IsDisposed)
                    return;
                if (info == null)
                {
                    Failed("连接服务器失败");
                    return;
                }
                //创建流
                int stream = 0;
                // Stream creation is retried up to three times, because a handle of zero means
                // BASS could not open the URL.
                for (int i = 0; i < 3; i++)
                {
                    stream = Bass.BASS_StreamCreateURL(info.playurl, 0, BASSFlag.BASS_DEFAULT, null, IntPtr.Zero);
                    if (stream != 0)
                        break;
                }
                if (stream == 0)
                {
                    Failed("创建流失败。");
                    return;
                }
                //检查目前状态
                if (request != _playRequest || _window.IsDisposed)
                {
                    // The ticket is checked again because opening the stream can take long enough
                    // for a newer Play call or a window close to happen; in that case the new
                    // stream is freed instead of played.
                    Bass.BASS_StreamFree(stream);
                    return;
                }
                // Volume 0–100 maps to BASS's 0–1 scale, so 75 becomes 0.75.
                Bass.BASS_ChannelSetAttribute(stream, BASSAttribute.BASS_ATTRIB_VOL, (float)(Volume*1.0/100));
                // The sync callback is kept in a field so the delegate stays referenced while BASS
                // may still call it; it raises the disconnected event when the stream reaches its
                // end.
                Reconnect = new SYNCPROC((handle, channel, data, user) =>
                {
                    if (OnDisconnectedEvent != null)
                    {
                        OnDisconnectedEvent.Invoke();
                    }
                });
                Bass.BASS_ChannelSetSync(stream, BASSSync.BASS_SYNC_END, 0, Reconnect, IntPtr.Zero);
                // From here on, Stop, Volume, recording and device changes act on this handle.
                _streamhandle = stream;
                //播放
                if (!Bass.BASS_ChannelPlay(_streamhandle, true))
                {
                    MessageBox.Show("无法播放。错误代码：" + ((int)Bass.BASS_ErrorGetCode()).ToString(), "Error",
                                    MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    Bass.BASS_StreamFree(_streamhandle);
                    return;
                }
                Bass.BASS_ChannelSetDevice(_streamhandle, Bass.BASS_GetDevice());
                // The station is stored only after playback has started, so Play() without an
                // argument replays the last station that actually played.
                _currentradiostation = info;
                if (OnPlayStartedEvent != null)
                {
                    OnPlayStartedEvent.Invoke();
                }
            }, null);
        }
        //播放，默认播放上一个电台
        public void Play()
        {
            // With nothing played yet there is no id to reuse, so it only beeps.
            if (_currentradiostation == null)
            {
                SystemSounds.Beep.Play();
                return;
            }
            Play(_currentradiostation.Id);
        }
        //停止播放
        public void Stop()
        {
            // The current station stays set, so a later Play() can restart it.
            Bass.BASS_StreamFree(_streamhandle);
            if (OnPlayStopedEvent != null)
            {
                OnPlayStopedEvent.Invoke();
            }
        }

        //开始录音
        public bool StartRecord(string filename)
        {
            // The encoder is attached to the current stream handle and writes what that stream
            // plays into the given MP3 file. If it fails to start or throws, it is disposed and
            // false is returned without raising the started event.
            _enc = new EncoderLAME(_streamhandle);
            _enc.OutputFile = filename;
            try
            {
                if (_enc.Start(null, IntPtr.Zero, false))
                {
                    if (OnRecordStartedEvent != null)
                    {
                        OnRecordStartedEvent.Invoke();
                    }
                    return true;
                }
                else
                {
                    _enc.Dispose();
                    return false;
                }
            }
            catch
            {
                _enc.Dispose();
                return false;
            }
        }
        public bool StartRecord()
        {
            DateTime now = DateTime.Now;
            // Builds the file name from the recording folder, the station name and the current
            // year, month, day, hour, minute and second, each followed by its Chinese unit
            // character, ending in .mp3.
            return StartRecord(string.Format("{0}\\{1}_{2}年{3}月{4}日{5}点{6}分{7}秒.mp3", 
                _recordingfilepath,
                this.Currentradiostation.name,
                now.Year,
                now.Month,
                now.Day,
                now.Hour,
                now.Minute,
                now.Second));
        }
        //停止录音
        public void StopRecord()
        {
            // Stops the encoder so the file is finished, then disposes it before announcing the
            // stop.
            _enc.Stop();
            _enc.Dispose();
            if (OnRecordStopedEvent != null)
            {
                OnRecordStopedEvent.Invoke();
            }
        }

        //搜索
        public Channel[] Search(string keyword)
        {
            List<Channel> found = new List<Channel>();
            // Matching is a case-insensitive substring test on channel names. Only the categories
            // before the last 13 are searched, so with 13 or fewer categories the result is empty.
            for (int i = 0; i < _categories.Length - 13; i++)
            {
                foreach (Channel c in _categories[i].Channels)
                {
                    if (c.Name.ToLower().Contains(keyword.ToLower()))
                    {
                        found.Add(c);
                    }
                }
            }
            return found.ToArray();
        }

        //音量
        private int _volume = 100;//默认100
        public int Volume
        {
            get { return _volume; }
            set
            {
                // An out-of-range value resets the stored volume to 100 and returns without
                // touching the stream or raising the event. A valid value is applied to the stream
                // at once, so 40 becomes 0.4.
                if (value < 0 || value > 100)
                {
                    _volume = 100;
                    return;
                }
                _volume = value;
                Bass.BASS_ChannelSetAttribute(_streamhandle, BASSAttribute.BASS_ATTRIB_VOL, (float)(value*1.0/100));
                if (OnVolumeChangedEvent != null)
                {
                    OnVolumeChangedEvent.Invoke(value);
                }
            }
        }

        //获取设备
        public string[] GetOutputDevice()
        {
            BASS_DEVICEINFO info = new BASS_DEVICEINFO();
            List<string> names = new List<string>();
            // Enumeration starts at 1, past BASS's no-sound device 0, and stops at the first index
            // BASS rejects, so names[0] describes device 1.
            for (int i = 1; Bass.BASS_GetDeviceInfo(i, info); i++)
            {
                names.Add(info.name);
            }
            return names.ToArray();
        }

        //改变输出设备
        public bool SetOutputDevice(int id)
        {
            bool isok = false;
            // Id 0 means the system default: each index from 1 up to the device count minus one is
            // checked, and the one flagged as default is initialised if needed, selected and given
            // the stream.
            if (id == 0)
            {
                for (int i = 1; i < Bass.BASS_GetDeviceCount(); i++)
                {
                    if (Bass.BASS_GetDeviceInfo(i).IsDefault)
                    {
                        if (!Bass.BASS_GetDeviceInfo(i).IsInitialized)
                        {
                            InitBass(i);
                        }
                        isok = Bass.BASS_SetDevice(i);
                        if (isok)
                        {
                            Bass.BASS_ChannelSetDevice(_streamhandle, i);
                        }
                    }
                }
            }
            else
            {
                // Any other id is a BASS device number; it is initialised first if needed, because
                // BASS only selects an initialised device.
                if (!Bass.BASS_GetDeviceInfo(id).IsInitialized)
                {
                    InitBass(id);
                }
                isok = Bass.BASS_SetDevice(id);
                if (isok)
                {
                    Bass.BASS_ChannelSetDevice(_streamhandle, id);
                }
            }
            return isok;
        }

        public Radio(MainWindow window)
        {
            BassNet.Registration("registered.user@mail.example", "YOUR_REGISTRATION_KEY");
            _window = window;
            // Device -1 asks BASS for the default output; if setup fails the user is told and the
            // window is closed.
            if (!InitBass(-1))
            {
                MessageBox.Show("组件初始化失败！", "Error",
                    MessageBoxButtons.OK, MessageBoxIcon.Hand);
                window.Close();
            }
        }
        private string[] _sourceList = new string[] { "bj", "hz", "qd", "gz" };
        private int _source = 0;//音源
        public int Source
        {
            get { return _source; }
            set
            {
                if (value < 0 || value > _sourceList.Length)
                {
                    _source = 0;
                    return;
                }
                _source = value;
            }
        }
        private string _recordingfilepath = "";
        public string Recordingfilepath
        {
            get { return _recordingfilepath; }
            set { _recordingfilepath = value; }
        }
        private MainWindow _window;
        private SYNCPROC Reconnect;
        private int _streamhandle;
        private int _playRequest;//标记是否在选择播放
        /// <summary>
        /// Encoder for the current recording, replaced by each StartRecord call.
        /// </summary>
        private EncoderLAME _enc;

        //初始化
        private bool InitBass(int device)
        {
            try
            {
                // Opens the device at 44100 Hz with the window handle, then loads the AAC and HLS
                // plugins. The plugin results are not checked, so success depends only on
                // BASS_Init, and any exception counts as failure.
                if (!Bass.BASS_Init(device, 44100, BASSInit.BASS_DEVICE_DEFAULT, _window.Handle))
                    return false;
                Bass.BASS_PluginLoad("bassaac.dll");
                Bass.BASS_PluginLoad("basshls.dll");
                return true;
            }
            catch
            {
                return false;
            }
        }
        //失败声音
        private void Failed(string message)
        {
            // Plays wrong.wav from the sound folder beside the executable when it exists,
            // otherwise the system beep.
            string file = Application.StartupPath + "\\sound\\wrong.wav";
            if (File.Exists(file))
            {
                SoundPlayer p = new SoundPlayer(file);
                p.Play();
            }
            else
            {
                SystemSounds.Beep.Play();
            }
        }
    }
}
