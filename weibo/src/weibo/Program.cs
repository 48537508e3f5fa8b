using System;
using System.Windows.Forms;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using Microsoft.Win32;

namespace weibo {
    static class Program {
        /// <summary>
        /// 应用程序的主入口点。
        /// </summary>
        [STAThread]
        static void Main() {
            // The newest launch wins: an earlier copy of this executable is killed, and only the
            // first one found.
            Process process = GetExistProcess();
            if (process != null)
                process.Kill();

            //解决IE11兼容性
            try
            {
                // The setting is keyed by the executable's file name, so renaming the file drops
                // it. It is the user's own, which needs no rights, and the key is made when absent;
                // any other error is swallowed and startup goes on.
                RegistryKey installedOptions = Registry.CurrentUser;
                RegistryKey mainKey = installedOptions.CreateSubKey(@"SOFTWARE\Microsoft\Internet Explorer\MAIN\FeatureControl\FEATURE_BROWSER_EMULATION");
                mainKey.SetValue(Path.GetFileName(Application.ExecutablePath), 11001);
                mainKey.Close();
                installedOptions.Close();
            }
            catch (Exception)
            {

            }

            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new MainWindow());
        }

        /// <summary>
        /// 获取与启动程序的进程名及路径相同的进程
        /// </summary>
        /// <returns>如果存在返回进程信息,不存在则返回null</returns>
        private static Process GetExistProcess() {
            Process currentProcess = Process.GetCurrentProcess();
            Process[] sameNameProcesses = Process.GetProcessesByName(currentProcess.ProcessName);

            // Matching on the full path leaves same-named programs from other folders alone.
            foreach (Process p in sameNameProcesses) {
                if (p.Id != currentProcess.Id) {
                    try {
                        // MainModule can throw for processes that cannot be inspected; those are
                        // skipped.
                        if (Assembly.GetExecutingAssembly().Location == p.MainModule.FileName) {
                            return p;
                        }
                    } catch (Exception) {
                    }
                }
            }
            return null;
        }
    }
}
