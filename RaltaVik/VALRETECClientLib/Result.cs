using Newtonsoft.Json.Linq;

namespace VALRETECClientLib
{
    /// <summary>
    /// 服务器的一次应答：{"code":..., "data":{...}}；连不上服务器时 code 为 -1。
    /// </summary>
    public class Result
    {
        private readonly int code;
        private readonly JObject data;

        public Result(int code, JObject data)
        {
            this.code = code;
            this.data = data ?? new JObject();
        }

        public int getCode()
        {
            return code;
        }

        public JToken getData(string key)
        {
            return data[key];
        }

        public bool ContainsDataKey(string key)
        {
            return data.ContainsKey(key);
        }
    }
}
