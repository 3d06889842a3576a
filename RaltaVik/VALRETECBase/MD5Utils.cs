using System;
using System.Text;

namespace VALRETECBase
{
    public static class MD5Utils
    {
        /// <summary>
        /// 文本的 UTF-8 字节的 Base64 编码
        /// </summary>
        public static string EncodeBase64(string text)
        {
            return Convert.ToBase64String(Encoding.UTF8.GetBytes(text));
        }
    }
}
