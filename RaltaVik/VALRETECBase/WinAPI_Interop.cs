using System.Diagnostics;
using System.Runtime.InteropServices;

namespace VALRETECBase
{
    public static class WinAPI_Interop
    {
        private const uint ES_CONTINUOUS = 0x80000000;
        private const uint ES_SYSTEM_REQUIRED = 0x00000001;

        [DllImport("kernel32.dll")]
        private static extern uint SetThreadExecutionState(uint esFlags);

        /// <summary>
        /// true：阻止系统睡眠；false：恢复系统的睡眠设置
        /// </summary>
        public static void SleepCtr(bool keepAwake)
        {
            SetThreadExecutionState(keepAwake ? ES_CONTINUOUS | ES_SYSTEM_REQUIRED : ES_CONTINUOUS);
        }

        /// <summary>
        /// 以 args 为参数启动程序 path，不等待其结束
        /// </summary>
        public static void CreateProcess(string path, string args)
        {
            Process.Start(new ProcessStartInfo(path, args) { UseShellExecute = false });
        }
    }
}
