using System;
using System.Collections.Generic;

namespace TorleVex.Model
{
    /// <summary>
    /// 报纸版面信息
    /// </summary>
    public class page
    {
        /// <summary>
        /// 版面ID
        /// </summary>
        public string PageId { get; set; }
        /// <summary>
        /// 版面的标题
        /// </summary>
        public string Title { get; set; }
        /// <summary>
        /// 报纸ID
        /// </summary>
        public string NewspaperId { get; set; }
        /// <summary>
        /// 报纸名称
        /// </summary>
        public string NewspaperName { get; set; }
        /// <summary>
        /// 版面的发行时间
        /// </summary>
        public Nullable<DateTime> PublishDate { get; set; }
        /// <summary>
        /// 报纸期数
        /// </summary>
        public string IssueID { get; set; }
        /// <summary>
        /// 报纸版面号
        /// </summary>
        public string PageNo { get; set; }
        /// <summary>
        /// 版面的缩略图URL
        /// </summary>
        public pagePicture PagePicture { get; set; }
        /// <summary>
        /// 上一版ID
        /// </summary>
        public string PrePageId { get; set; }
        /// <summary>
        /// 下一版ID
        /// </summary>
        public string NextPageid { get; set; }
        /// <summary>
        /// 页内容
        /// </summary>
        public string PageHtml { get; set; }
        /// <summary>
        /// ArticleList is never created in this class, so it stays null until a caller assigns it.
        /// Check it before iterating.
        /// </summary>
        public List<article> ArticleList { get; set; }
    }
    /// <summary>
    /// Holds the two sizes of a page image. A page's PagePicture is null until assigned, so check
    /// it before reading Big or Small.
    /// </summary>
    public class pagePicture
    {
        /// <summary>
        /// 版面的大图
        /// </summary>
        public string Big { get; set; }
        /// <summary>
        /// 版面的小图
        /// </summary>
        public string Small { get; set; }
    }
}
