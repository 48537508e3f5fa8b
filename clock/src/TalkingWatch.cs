using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace clock
{
    /// <summary>
    /// Says the time through a voice package (a folder under the talking-watch folder holding one
    /// sound per word: the numbers 0 to 59, 点, 分, 整, 上午 and 下午) or through the host's speech.
    /// </summary>
    static class TalkingWatch
    {
        static readonly string[] _words = Enumerable.Range(0, 60).Select(n => n.ToString())
            .Concat(new[] { "点", "分", "整", "上午", "下午" }).ToArray();

        public static void Speak(bool auto, bool twentyfour)
        {
            DateTime now = DateTime.Now;
            List<string> words = new List<string>();
            int hour = now.Hour;
            if (!twentyfour)
            {
                words.Add(hour < 12 ? "上午" : "下午");
                hour = hour % 12 == 0 ? 12 : hour % 12;
            }
            words.Add(hour.ToString());
            words.Add("点");
            if (now.Minute == 0)
            {
                words.Add("整");
            }
            else
            {
                words.Add(now.Minute.ToString());
                words.Add("分");
            }

            if (Configuration.Talkingwatchsound == 0 && Configuration.Voicename != null && Configuration.Integrity)
            {
                string folder = FilePath._talkingwatchsoundpath + Configuration.Voicename + "\\";
                Player.PlayFile(true, words.Select(w => folder + w + Configuration.Voicesuffix).ToArray());
            }
            else
            {
                MainWindow.Addinclass.SpeakInsert(string.Concat(words), false);
            }
        }

        /// <summary>Plays the user's label for this minute (label\HHmm.wav); false when there is none.</summary>
        public static bool LabelTalkingWatch()
        {
            string label = FilePath._talkingwatchsoundpath + "label\\" + DateTime.Now.ToString("HHmm") + ".wav";
            if (!File.Exists(label))
            {
                return false;
            }
            Player.PlayFile(true, label);
            return true;
        }

        /// <summary>
        /// The voice packages, sorted by name, with the sound files' suffix (that of 点) and whether
        /// each holds every word.
        /// </summary>
        public static void CheckVoicePackage(out string[] names, out string[] suffixes, out bool[] integrity)
        {
            names = Directory.GetDirectories(FilePath._talkingwatchsoundpath).Select(Path.GetFileName)
                .Where(n => n != "label").OrderBy(n => n, StringComparer.Ordinal).ToArray();
            suffixes = new string[names.Length];
            integrity = new bool[names.Length];
            for (int i = 0; i < names.Length; i++)
            {
                string folder = FilePath._talkingwatchsoundpath + names[i] + "\\";
                string[] dian = Directory.GetFiles(folder, "点.*");
                string suffix = dian.Length > 0 ? Path.GetExtension(dian[0]) : ".wav";
                suffixes[i] = suffix;
                integrity[i] = _words.All(w => File.Exists(folder + w + suffix));
            }
        }
    }
}
