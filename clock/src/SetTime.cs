/*
 * Sets the Windows clock through the kernel32 SetLocalTime call, from either a DateTime or a
 * string parsed into one, and reports success as a bool instead of throwing.
 */
using System;
using System.Runtime.InteropServices;

namespace clock
{
    static class SetTime
    {
        public static bool SetSystemTime(DateTime time)
        {
            bool result;
            Systemtime systime = new Systemtime();

            systime.Year = (ushort)time.Year;
            systime.Month = (ushort)time.Month;
            // DayOfWeek counts from Sunday as 0.
            systime.Week = (ushort)time.DayOfWeek;
            systime.Day = (ushort)time.Day;
            systime.Hour = (ushort)time.Hour;
            systime.Minute = (ushort)time.Minute;
            systime.Second = (ushort)time.Second;
            systime.Milisecond = (ushort)time.Millisecond;

            try 
            {
                // SetLocalTime takes the fields as local time. It fails unless the process holds
                // the right to change the system time, and this method then returns false.
                result = SetLocalTime(ref systime);
            } 
            catch
            {
                result = false;
            }
            return result;
        }

        public static bool SetSystemTime(string timestr)
        {
            DateTime time;
            try
            {
                // Convert.ToDateTime parses with the current culture; a string it cannot parse
                // returns false without touching the clock.
                time = Convert.ToDateTime(timestr);
            }
            catch
            {
                return false;
            }
            return SetSystemTime(time);
        }

        [DllImport("kernel32.dll")]
        private static extern bool SetLocalTime(ref Systemtime systime);
    }
}
