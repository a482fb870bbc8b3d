namespace TorleVex.Model
{
    /// <summary>
    /// 版本信息
    /// </summary>
    public class appVersion
    {
        public string version { get; set; }
        /// <summary>
        /// 0：未处理，1：已是当前版本
        /// </summary>
        public int isupdate { get; set; }
        /// <summary>
        /// 1：强制更新
        /// </summary>
        public int isforce { get; set; }
        /// <summary>
        /// 下载地址
        /// </summary>
        public string url { get; set; }
    }
}
