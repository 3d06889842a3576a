using System;
using System.Diagnostics;
using System.IO;

namespace VALRETECClientLib
{
    /// <summary>
    /// 运行 RD 程序（java -jar 程序目录下的 jar），转发它输出的每一行，并报告它的退出。
    /// </summary>
    public class RDManager
    {
        public delegate void OnMessageDelegate(string message);
        public delegate void OnCloseDelegate();
        public event OnMessageDelegate OnMessageEvent;
        public event OnCloseDelegate OnCloseEvent;

        private Process process;
        private readonly object locker = new object();

        /// <summary>
        /// 启动 RD；已在运行时不再启动
        /// </summary>
        public void StartJar(string jarName, string arg)
        {
            lock (locker)
            {
                if (process != null && !process.HasExited)
                    return;
                process = new Process();
                process.StartInfo = new ProcessStartInfo("java", "-jar \"" + Path.Combine(AppDomain.CurrentDomain.BaseDirectory, jarName) + "\" " + arg)
                {
                    UseShellExecute = false,
                    RedirectStandardOutput = true,
                    CreateNoWindow = true
                };
                process.EnableRaisingEvents = true;
                process.OutputDataReceived += (sender, e) =>
                {
                    if (e.Data != null && OnMessageEvent != null)
                        OnMessageEvent(e.Data);
                };
                process.Exited += (sender, e) =>
                {
                    if (OnCloseEvent != null)
                        OnCloseEvent();
                };
                process.Start();
                process.BeginOutputReadLine();
            }
        }

        public void RestartJar(string jarName, string arg)
        {
            Close();
            StartJar(jarName, arg);
        }

        /// <summary>
        /// 结束 RD
        /// </summary>
        public void Close()
        {
            lock (locker)
            {
                if (process != null && !process.HasExited)
                {
                    process.Kill();
                    process.WaitForExit();
                }
            }
        }
    }
}
