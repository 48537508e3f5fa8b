using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace hotkey
{
    class HotKey
    {
        [Flags]
        public enum KeyModifiers
        {
            None = 0,
            Alt = 1,
            Ctrl = 2,
            Shift = 4,
            Windows = 8
        }

        /// <summary>
        /// Registers a system-wide hotkey that arrives at hWnd as WM_HOTKEY with id in WParam.
        /// False when it fails, also where user32 is missing.
        /// </summary>
        public static bool RegisterHotKey(IntPtr hWnd, int id, KeyModifiers fsModifiers, Keys vk)
        {
            try
            {
                return NativeRegisterHotKey(hWnd, id, fsModifiers, vk);
            }
            catch
            {
                return false;
            }
        }

        [DllImport("user32.dll", EntryPoint = "RegisterHotKey", SetLastError = true)]
        private static extern bool NativeRegisterHotKey(IntPtr hWnd, int id, KeyModifiers fsModifiers, Keys vk);
    }
}
