/*
 * Plays sound through BASS, which the static constructor initialises once on the default device at
 * 44100 Hz. A single file is streamed and freed automatically when it ends; several files are
 * decoded, joined into one in-memory sample and played as one channel. A play that is not async
 * first stops the channel held in _handle and, if it starts, becomes the new _handle. Async plays
 * run alongside and never replace it.
 */
using System;
using System.Collections.Generic;
using Un4seen.Bass;

namespace clock
{
	static class Player
    {
		/// <summary>
		/// Channel of the last non-async play that started; the next non-async play stops it.
		/// </summary>
		static int _handle;
		static int _asyncsample;
        
        static Player()
        {
			BassNet.Registration("user@mail.example", "YOUR_BASS_REGISTRATION_KEY");
			Bass.BASS_Init(-1, 44100, BASSInit.BASS_DEVICE_DEFAULT, IntPtr.Zero);
        }
        /// <summary>
        /// 播放声音
        /// </summary>
        /// <param name="async">异步播放则不会影响主音频的播放（例如时报等播放器）</param>
		public static int PlayFile(bool async,params string[] filename)
		{
			return PlayFile(async,BASSFlag.BASS_DEFAULT,filename);
		}
		
		public static void PlayFile(params string[] filename)
		{
			PlayFile(false,filename);
		}
		public static int PlayFile(bool async,BASSFlag flag,params string[] filename)
        {
            int stream=0;
            if (filename.Length == 1)
            {
                stream=Bass.BASS_StreamCreateFile(filename[0], 0L, 0L, BASSFlag.BASS_STREAM_AUTOFREE | flag);
                
            }
			else
			{

                List<byte> joined = new List<byte>();
                
                BASS_CHANNELINFO channelinfo=null;
                for (int i = 0; i < filename.Length; i++)
                {
                    // Decode-only, so its PCM data can be read out instead of played.
                    int handle=Bass.BASS_StreamCreateFile(filename[i], 0L, 0L, BASSFlag.BASS_STREAM_DECODE);
                    BASS_CHANNELINFO info=Bass.BASS_ChannelGetInfo(handle);
                    // One sample has one rate, so every file must share the first file's
                    // frequency; a mismatch returns 0 at once, leaving the current channel
                    // playing.
                    if(channelinfo!=null && channelinfo.freq!=info.freq)
					{
                        Bass.BASS_StreamFree(handle);
                        return 0;
                    }
                    channelinfo=info;
                    // Length in bytes of the decoded data, which is the size read into the buffer.
                    int len = (int)Bass.BASS_ChannelGetLength(handle);
                    byte[] data = new byte[len];
                    Bass.BASS_ChannelGetData(handle, data, len);
                    
                    joined.AddRange(data);
                    Bass.BASS_StreamFree(handle);
                }
                
                // One playback at a time; BASS_SAMPLE_OVER_VOL lets a new play take over the
                // quietest one when that limit is reached.
                int sample=Bass.BASS_SampleCreate(joined.Count, channelinfo.freq, channelinfo.chans, 1, BASSFlag.BASS_SAMPLE_OVER_VOL | flag);
                Bass.BASS_SampleSetData(sample,joined.ToArray());
                stream =Bass.BASS_SampleGetChannel(sample, false);
                if(async)
                {
                    // Nothing stops a play alongside, so its sample goes when the next one comes.
                    Bass.BASS_SampleFree(_asyncsample);
                    _asyncsample=sample;
                }

            }
			if(async==false)
				Stop(_handle);
            // The handle is returned even when playing fails; _handle only changes on success.
            if(Bass.BASS_ChannelPlay(stream, true))
            {
                if(async==false)
					_handle=stream;
                return stream;
            }
            return stream;
            
		}
		public static void Stop(int handle)
		{
			// A channel of several files joined plays a sample made for it, which goes with it.
			BASS_CHANNELINFO info=Bass.BASS_ChannelGetInfo(handle);
			Bass.BASS_StreamFree(handle);
			if(info!=null)
				Bass.BASS_SampleFree(info.sample);
		}
    }
}
