/*
 * Runs a single countdown on a background thread from the configured hours and minutes. Once a
 * second it publishes the remaining time as text, and it announces reminders and the end by speech
 * or sound. Start seeds the static hour, minute and second fields and launches Run. Run lowers the
 * second on each pass and borrows from minute and hour. Notify chooses speech, a tick sound or a
 * per-time label sound. All state is static, so only one countdown exists at a time, and Stop
 * clears the flag that keeps Run looping.
 */
using System.IO;
using System.Text;
using System.Threading;

namespace clock
{
    internal class Countdown
    {
        private static Thread _thread;
        /// <summary>
        /// Kept true while Run should keep looping; Stop clears it.
        /// </summary>
        private static bool _state = false;

        private static int _hour;
        private static int _minute;
        private static int _second;

        private static StringBuilder _remaining = new StringBuilder();

        public static bool State
        {
            get
            {
                return _state;
            }
        }

        public static StringBuilder Remaining
        {
            get
            {
                return _remaining;
            }
        }

        /// <summary>
        /// These instance properties read the same static fields, so every instance reports the one
        /// running countdown.
        /// </summary>
        public int Hour
        {
            get
            {
                return _hour;
            }
        }

        public int Minute
        {
            get
            {
                return _minute;
            }
        }

        public int Second
        {
            get
            {
                return _second;
            }
        }


        /// <summary>
        /// 运行倒计时程序
        /// </summary>
        public static void Start()
        {
            Player.PlayFile(true, new string[] { FilePath._countdownsoundpath + @"countdown_start.wav" });
            // Seconds start at zero, so a 5-minute setting first shows 5分, and the first borrow in
            // Run then gives 4 minutes 59 seconds.
            _hour = Configuration.Countdownhour;
            _minute = Configuration.Countdownminute;
            _second = 0;
            _thread = new Thread(Run);
            // A background thread does not keep the process alive on exit.
            _thread.IsBackground = true;
            _state = true;
            _thread.Start();
        }

        /// <summary>
        /// 停止倒计时程序
        /// </summary>
        public static void Stop()
        {

            _state = false;
            _thread.Abort();
        }

        private static void Run()
        {
            // Counts whole minutes borrowed since the last periodic reminder, and is compared with
            // Configuration.Countdownremind below.
            int minutesSinceRemind = 0;
            while (_state)
            {
                // _second reaches -1 only after the decrement at the bottom of the loop. The
                // borrow cascades, so 1:00:00 becomes 0 hours 59 minutes 59 seconds.
                if (_second < 0)
                {
                    _second = 59;
                    _minute--;
                    minutesSinceRemind++;
                }
                if (_minute < 0)
                {
                    _minute = 59;
                    _hour--;
                }
                // Built apart and then put in place, so a reader on another thread sees a whole text.
                StringBuilder remaining = new StringBuilder();
                // Zero parts are left out, so at 0:00:00 the text is empty.
                if (_hour > 0)
                {
                    remaining.AppendFormat("{0}小时", _hour);
                }
                if (_minute > 0)
                {
                    remaining.AppendFormat("{0}分", _minute);
                }
                if (_second > 0)
                {
                    remaining.AppendFormat("{0}秒", _second);
                }
                _remaining = remaining;

                if (_hour == 0 && _minute == 0)
                {
                    // In the last minute, alerts at 30, 20, 10 and 5 seconds play the tick sound,
                    // unless the remind type is 0, in which case the remaining text is spoken.
                    if (_second == 30 || _second == 20 || _second == 10 || _second == 5)
                    {
                        if (Configuration.Countdownremindtype !=0)
                        {
                            Notify(1);
                        }
                        else
                        {
                            Notify(Configuration.Countdownremindtype);
                        }

                    }
                }
                if (_hour == 0 && _minute == 0 && _second == 0)
                {
                    // Restarting starts a new thread through Start and this thread returns at
                    // once, so the end sound and Stop are skipped.
                    if (Configuration._countdownagain)
                    {
                        Start();
                        return;
                    }
                    if (Configuration.Countdownremindtype == 0)
                    {
                        MainWindow.Addinclass.SpeakInsert("倒计时结束", false);
                    }
                    else
                    {
                        Player.PlayFile(true, new string[] { FilePath._countdownsoundpath + @"countdown_over.wav" });
                    }
                    Stop();
                }

                if (_second == 0)
                {
                    // && binds before ||, so this fires when the configured number of minutes has
                    // passed, or every minute when the remind type is 2. The inner check skips the
                    // first pass, when no minute has been borrowed yet.
                    if (Configuration.Countdownremind != 0 && minutesSinceRemind == Configuration.Countdownremind || Configuration.Countdownremindtype == 2)
                    {
                        if ( minutesSinceRemind != 0)
                        {
                            Notify(Configuration.Countdownremindtype);
                            minutesSinceRemind = 0;

                        }
                    }
                }
                // The decrement comes after all checks, so they see the same value that was just
                // written to the text.
                Thread.Sleep(1000);
                _second--;
            }
        }

        /// <summary>
        /// Type 0 speaks the current remaining text, 1 plays the tick sound, and 2 plays a
        /// recording named for the current hour and minute. Any other value does nothing.
        /// </summary>
        private static void Notify(int type)
        {
            switch (type)
            {
                case 0:
                    MainWindow.Addinclass.SpeakInsert(_remaining.ToString(),false);
                    break;
                case 1:
                    Player.PlayFile(true, new string[] { FilePath._countdownsoundpath + @"countdown_tick.wav" });
                    break;
                case 2:
                    StringBuilder sb = new StringBuilder();
                    // For 1 hour 5 minutes this gives label\0105.wav under the countdown sound
                    // folder, because D2 pads each part to two digits.
                    sb.AppendFormat("{0}label\\{1}{2}.wav", FilePath._countdownsoundpath, _hour.ToString("D2"), _minute.ToString("D2"));
                    // Times without a matching recording are skipped silently.
                    if (File.Exists(sb.ToString()))
                    {
                        Player.PlayFile(true, new string[] { sb.ToString() });
                    }
                    break;
            }

        }


    }
}
