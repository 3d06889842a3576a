using System;
using System.Linq;
using System.Net.NetworkInformation;
using System.Security.Cryptography;
using System.Text;

namespace VALRETECBase
{
    /// <summary>
    /// 本机硬件标识：网卡的物理地址。
    /// </summary>
    public static class LocalHardwareInfo
    {
        private static string hardwareId = "";

        /// <summary>
        /// 读取本机各网卡（回环除外）的物理地址，按名称排序取第一个
        /// </summary>
        public static void Update()
        {
            hardwareId = NetworkInterface.GetAllNetworkInterfaces()
                .Where(n => n.NetworkInterfaceType != NetworkInterfaceType.Loopback)
                .OrderBy(n => n.Name)
                .Select(n => n.GetPhysicalAddress().ToString())
                .FirstOrDefault(mac => mac.Trim('0') != "") ?? "";
        }

        /// <summary>
        /// 由硬件标识得出的设备序列号；没有读到硬件标识时为 ""
        /// </summary>
        public static string GetDeviceCDKey()
        {
            if (hardwareId == "")
                return "";
            using (MD5 md5 = MD5.Create())
            {
                return BitConverter.ToString(md5.ComputeHash(Encoding.UTF8.GetBytes(hardwareId))).Replace("-", "").Substring(0, 20);
            }
        }
    }
}
