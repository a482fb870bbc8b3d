/*
 * Holds one push message as ToNewsPushList fills it, every field kept as text; type tells whether
 * url, id or content applies.
 */
namespace TorleVex.Model
{
    /// <summary>
    /// 推送消息：type 为 url（打开url）、paper（打开id对应的报纸）或 content（显示内容）
    /// </summary>
    public class newsPush
    {
        public string id { get; set; }
        public string type { get; set; }
        public string title { get; set; }
        public string content { get; set; }
        public string img { get; set; }
        public string url { get; set; }
    }
}
