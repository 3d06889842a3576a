using System;
using System.IO;

namespace VALRETECBase
{
    /// <summary>
    /// 日志：每天一个文件，放在程序目录下的 log 文件夹。
    /// </summary>
    public static class Log
    {
        public static string LogPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "log");
        private static readonly object locker = new object();

        public static void debug(string tag, string message) { Write("DEBUG", tag, message); }
        public static void info(string tag, string message) { Write("INFO", tag, message); }
        public static void error(string tag, string message) { Write("ERROR", tag, message); }

        private static void Write(string level, string tag, string message)
        {
            DateTime now = DateTime.Now;
            lock (locker)
            {
                Directory.CreateDirectory(LogPath);
                File.AppendAllText(Path.Combine(LogPath, now.ToString("yyyy-MM-dd") + ".log"),
                    now.ToString("yyyy-MM-dd HH:mm:ss") + " [" + level + "] " + tag + ": " + message + Environment.NewLine);
            }
        }

        /// <summary>
        /// 删除 days 天之前的日志文件
        /// </summary>
        public static void ClearLog(int days)
        {
            lock (locker)
            {
                if (!Directory.Exists(LogPath))
                    return;
                foreach (string file in Directory.GetFiles(LogPath, "*.log"))
                {
                    if (File.GetLastWriteTime(file) < DateTime.Now.AddDays(-days))
                        File.Delete(file);
                }
            }
        }
    }
}
