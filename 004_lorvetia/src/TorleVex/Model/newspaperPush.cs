/*
 * Record of one paper in a user's push or subscription list. STime and ETime are plain DateTimes,
 * and nothing checks their order.
 */
using System;

namespace TorleVex.Model
{
    /// <summary>
    /// 报纸列表(推送时用)
    /// </summary>
    public class newspaperPush
    {
        public string NewsPaperID { get; set; }
        public string NewspaperName { get; set; }
        public DateTime PublishDate { get; set; }
        public string NewspaperLogo { get; set; }
        public DateTime STime { get; set; }
        public DateTime ETime { get; set; }
    }
}
