namespace VALRETECClientLib
{
    /// <summary>
    /// 设备序列号，以及由 VALRETECRequestManager.DownloadAPPConfig 下载的 APP 配置。
    /// </summary>
    public static class VALRETECMinerConfig
    {
        public static string MinerDeviceCDKey = "";
        public static string MinerDeviceID = "";
        public static string APPVersions = "";
        public static string APPDataPath = "";
        /// <summary>
        /// 数据空间大小（GB）
        /// </summary>
        public static long MinerDataSpaceSize;
        public static int ResetState;
    }
}
