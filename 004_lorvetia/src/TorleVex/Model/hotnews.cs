/*
 * Flat record for one hot-news entry. Its date is nullable, so a missing date stays null rather
 * than becoming DateTime.MinValue.
 */
using System;

namespace TorleVex.Model
{
    public class hotnews
    {
        public string title { get; set; }
        public string img { get; set; }
        public string img2 { get; set; }
        public string paperName { get; set; }
        public string nid { get; set; }
        public string paperId { get; set; }
        public Nullable<DateTime> date { get; set; }
        public string articleId { get; set; }
    }
}
