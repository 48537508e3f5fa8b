/*
 * Starts the program: any other running process with this process's name is killed, then visual
 * styles are enabled and MainForm runs on this STA thread until it closes.
 */
using System;
using System.Windows.Forms;

namespace baidu
{
    static class Program
    {
        /// <summary>
        /// 应用程序的主入口点。
        /// </summary>
        [STAThread]
        static void Main()
        {
            CheckInstance();
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new MainForm());
        }

        private static void CheckInstance()
        {
            System.Diagnostics.Process currentProcess = System.Diagnostics.Process.GetCurrentProcess();

            System.Diagnostics.Process[] processCollection = System.Diagnostics.Process.GetProcessesByName(currentProcess.ProcessName);

            // The current process is skipped by its Id; each other process with the same name is
            // killed when the executing assembly's path equals this process's main module path.
            foreach (System.Diagnostics.Process process in processCollection)
            {
                if (process.Id != currentProcess.Id)
                {
                    if (System.Reflection.Assembly.GetExecutingAssembly().Location ==
                     currentProcess.MainModule.FileName)
                    {
                        process.Kill();
                    }
                }
            }
        }
    }
}
