using System.IO;

namespace VALRETECBase
{
    public static class FileUtils
    {
        /// <summary>
        /// 删除文件夹及其中的全部内容
        /// </summary>
        public static void DeleteDir(string path)
        {
            Directory.Delete(path, true);
        }
    }
}
