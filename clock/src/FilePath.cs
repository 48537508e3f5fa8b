using System;
using System.IO;

namespace clock
{
    /// <summary>
    /// The clock's files, in a "clock" folder beside the host's ini. The two sound folders end with
    /// "\" and each has a "label" folder for the user's own sounds.
    /// </summary>
    static class FilePath
    {
        static readonly string _clockpath = Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "\\my_bradelin\\zdcloud\\clock\\";
        public static readonly string _taskJsonFilePath = _clockpath + "task.json";
        public static readonly string _talkingwatchsoundpath = _clockpath + "sound\\talkingwatch\\";
        public static readonly string _countdownsoundpath = _clockpath + "sound\\countdown\\";
        public static readonly string _shutdownSoundPath = _clockpath + "sound\\shutdown.wav";
        public static readonly string _musicFilePath = _clockpath + "sound\\remind.wav";

        static FilePath()
        {
            Directory.CreateDirectory(_talkingwatchsoundpath + "label");
            Directory.CreateDirectory(_countdownsoundpath + "label");
            // The sounds shipped beside the add-in are copied once; the user may replace them.
            string shipped = Path.GetDirectoryName(new Uri(typeof(FilePath).Assembly.CodeBase).LocalPath) + "\\sound\\";
            foreach (string file in Directory.GetFiles(shipped, "*", SearchOption.AllDirectories))
            {
                string target = _clockpath + "sound\\" + file.Substring(shipped.Length);
                if (!File.Exists(target))
                {
                    File.Copy(file, target);
                }
            }
        }
    }
}
