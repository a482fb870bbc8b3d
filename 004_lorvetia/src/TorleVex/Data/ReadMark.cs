/*
 * Holds one article a user has saved: the article's id and title, the page and newspaper it
 * belongs to, and when it was added. The constructor sets all nine properties in parameter order,
 * so building a mark needs every value up front, though each property stays writable afterwards.
 */
using System;

namespace TorleVex.Data
{
    /// <summary>
    /// 文章收藏
    /// </summary>
    public class ReadMark
    {
        public ReadMark(int id, string articleid, string articletitle, string userid, string pageid, string pagename, string newspaperid, string newspapername, DateTime addtime)
        {
            this.id = id;
            this.articleid = articleid;
            this.articletitle = articletitle;
            this.userid = userid;
            this.pageid = pageid;
            this.pagename = pagename;
            this.newspaperid = newspaperid;
            this.newspapername = newspapername;
            this.addtime = addtime;
        }

        public int id { get; set; }
        public string articleid { get; set; }
        public string articletitle { get; set; }
        public string userid { get; set; }
        public string pageid { get; set; }
        public string pagename { get; set; }
        public string newspaperid { get; set; }
        public string newspapername { get; set; }
        public DateTime addtime { get; set; }
    }
}
