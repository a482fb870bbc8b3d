namespace TorleVex.Model
{
    /// <summary>
    /// 报纸目录
    /// </summary>
    public class category
    {
        /// <summary>
        /// 唯一标识（页码ID）
        /// </summary>
        public int id { get; set; }
        /// <summary>
        /// 页标题
        /// </summary>
        public string name { get; set; }
    }
}
