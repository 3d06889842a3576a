using System.Configuration;

namespace VALRETECBase
{
    public static class MinHardwareConfig
    {
        /// <summary>
        /// 日志保留的天数
        /// </summary>
        public static int ClearLogDay = int.Parse(ConfigurationManager.AppSettings["ClearLogDay"]);
    }
}
