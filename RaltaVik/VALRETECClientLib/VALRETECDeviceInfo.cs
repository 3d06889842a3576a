using Newtonsoft.Json.Linq;

namespace VALRETECClientLib
{
    /// <summary>
    /// RD 程序报告的设备信息（空间单位：MB）。
    /// </summary>
    public class VALRETECDeviceInfo
    {
        public string Name = "";
        public int RDState;
        public bool DataState;
        public long TotalSpace;
        public long UsedSpace;
        public long FreeSpace;

        /// <summary>
        /// 读入 RD 程序 "-Info" 行的 JSON
        /// </summary>
        public void LoadJson(JObject json)
        {
            RDState = (int)json["RDState"];
            DataState = (bool)json["DataState"];
            TotalSpace = (long)json["TotalSpace"];
            UsedSpace = (long)json["UsedSpace"];
            FreeSpace = (long)json["FreeSpace"];
        }
    }
}
