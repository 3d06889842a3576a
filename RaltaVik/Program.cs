using System.ServiceProcess;

namespace RaltaVik
{
    static class Program
    {
        /// <summary>
        /// 服务的入口：由服务控制管理器（此处为 Mono 的 mono-service）托管运行。
        /// </summary>
        static void Main()
        {
            ServiceBase.Run(new ServiceBase[] { new RaltaVik() });
        }
    }
}
