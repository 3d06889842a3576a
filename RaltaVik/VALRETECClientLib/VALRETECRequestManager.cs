using System;
using System.Net;
using System.Text;
using Newtonsoft.Json.Linq;
using VALRETECBase;

namespace VALRETECClientLib
{
    /// <summary>
    /// 设备管理服务器的请求：以 JSON 请求体 POST 到 Global.RspUrl + 接口名，应答为 JSON。
    /// </summary>
    public static class VALRETECRequestManager
    {
        private static JObject common = new JObject();

        /// <summary>
        /// 设置每个请求都带上的参数
        /// </summary>
        public static void Update()
        {
            common = new JObject { { "AppId", Global.AppId }, { "AppKey", Global.AppKey } };
        }

        private static Result Post(string name, JObject body)
        {
            body.Merge(common);
            try
            {
                using (WebClient client = new WebClient { Encoding = Encoding.UTF8 })
                {
                    client.Headers[HttpRequestHeader.ContentType] = "application/json";
                    JObject answer = JObject.Parse(client.UploadString(Global.RspUrl + name, body.ToString()));
                    return new Result((int)answer["code"], answer["data"] as JObject);
                }
            }
            catch (Exception ex)
            {
                Log.error("VALRETECRequestManager", name + " 请求失败：" + ex.Message);
                return new Result(-1, null);
            }
        }

        public static Result getLatestVersion()
        {
            return Post("getLatestVersion", new JObject());
        }

        public static Result getDeviceStatus(string cdkey)
        {
            return Post("getDeviceStatus", new JObject { { "CDKey", cdkey } });
        }

        /// <summary>
        /// 下载 APP 配置存入 VALRETECMinerConfig，成功返回 true
        /// </summary>
        public static bool DownloadAPPConfig()
        {
            Result result = Post("getAppConfig", new JObject { { "CDKey", VALRETECMinerConfig.MinerDeviceCDKey } });
            if (result.getCode() != 1)
                return false;
            VALRETECMinerConfig.MinerDeviceID = (string)result.getData("deviceId");
            VALRETECMinerConfig.APPVersions = (string)result.getData("appVersions");
            VALRETECMinerConfig.APPDataPath = (string)result.getData("dataPath");
            VALRETECMinerConfig.MinerDataSpaceSize = (long)result.getData("dataSpaceSize");
            VALRETECMinerConfig.ResetState = (int)result.getData("resetState");
            return true;
        }

        public static Result updateDeviceLocation(string deviceId, string appVersions, bool dataState, long totalSpace, long usedSpace, int rdState)
        {
            return Post("updateDeviceLocation", new JObject
            {
                { "deviceId", deviceId },
                { "appVersions", appVersions },
                { "dataState", dataState },
                { "totalSpace", totalSpace },
                { "usedSpace", usedSpace },
                { "rdState", rdState }
            });
        }
    }
}
