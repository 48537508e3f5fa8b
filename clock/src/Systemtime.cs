using System.Runtime.InteropServices;

namespace clock
{
    /// <summary>The Win32 SYSTEMTIME that SetLocalTime takes.</summary>
    [StructLayout(LayoutKind.Sequential)]
    struct Systemtime
    {
        public ushort Year;
        public ushort Month;
        public ushort Week;
        public ushort Day;
        public ushort Hour;
        public ushort Minute;
        public ushort Second;
        public ushort Milisecond;
    }
}
