using System.Configuration;

namespace VALRETECBase
{
    /// <summary>
    /// 程序设置，读自 App.config 的 appSettings。
    /// </summary>
    public static class Global
    {
        public static string PipeName = ConfigurationManager.AppSettings["PipeName"];
        public static string RspUrl = ConfigurationManager.AppSettings["RspUrl"];
        public static string AppId = ConfigurationManager.AppSettings["AppId"];
        public static string AppKey = ConfigurationManager.AppSettings["AppKey"];

        /// <summary>
        /// RD 程序取设备序列号的地址，在服务器地址之下。
        /// </summary>
        public static string GetSnUrl()
        {
            return RspUrl + "getSn";
        }
    }
}
