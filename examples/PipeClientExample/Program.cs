using System;
using System.Configuration;
using PelveNex;

namespace PipeClientExample
{
    /// <summary>
    /// PelveNex 的示例：连接到参数给出的通道（默认为服务的通道），打印收到的每一行，发送输入的每一行。
    /// 例如输入 {"RequestName":"DeviceInfo"} 向服务查询状态。
    /// </summary>
    static class Program
    {
        static void Main(string[] args)
        {
            string pipeName = args.Length > 0 ? args[0] : ConfigurationManager.AppSettings["PipeName"];
            PipeClient client = new PipeClient(pipeName);
            client.OnClientedEvent += pipe => Console.WriteLine("已连接到通道 " + pipeName);
            client.OnMessageEvent += Console.WriteLine;
            client.OnErrorEvent += Console.WriteLine;
            client.Start();

            string line;
            while ((line = Console.ReadLine()) != null)
                client.Send(line);
            client.StopPioe();
        }
    }
}
