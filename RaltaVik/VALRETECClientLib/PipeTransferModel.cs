using Newtonsoft.Json;

namespace VALRETECClientLib
{
    /// <summary>
    /// 通过管道发给客户端的服务状态。
    /// </summary>
    public class PipeTransferModel
    {
        public int RDState;
        public int ResetState;
        public long TotalSpace;
        public long UsedSpace;
        public long FreeSpace;
        public string Name;
        public int VALRETECMinerState;

        public string ToJsonString()
        {
            return JsonConvert.SerializeObject(this);
        }
    }
}
