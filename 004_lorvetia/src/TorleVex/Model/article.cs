/*
 * Holds one newspaper article: its titles, summary, body, key words, picture and links to the
 * articles before and after it, plus context about its page and newspaper. The small richMedia and
 * Location classes are plain property bags that an article carries through its RichMedia and
 * Location properties. The fourteen-argument constructor fills only the core article fields. Page
 * and paper context, publish date, Content, RichMedia and Location must be assigned through their
 * setters afterwards. Nothing is validated or derived; every property reads back exactly what was
 * stored.
 */
using System;

namespace TorleVex.Model
{
    /// <summary>
    /// Four free-text strings with no checks. Type is not restricted to any fixed set of values,
    /// and Url is not parsed.
    /// </summary>
    public class richMedia
    {
        public string Type { get; set; }
        public string Title { get; set; }
        public string TipContent { get; set; }
        public string Url { get; set; }
    }
    /// <summary>
    /// X and Y are kept as strings, so turning them into numbers is left to whoever reads them. A
    /// blank or malformed coordinate is stored as it is.
    /// </summary>
    public class Location{
        public string Name { get; set; }
        public string X { get; set; }
        public string Y { get; set; }
    }
    /// <summary>
    /// 文章（报道）信息
    /// </summary>
    [Serializable]
    public class article
    {
        /// <summary>
        /// This key is what PrevArticleID and LastArticleID on neighbouring articles refer to, so
        /// the neighbour links only work when these ids match.
        /// </summary>
        private string _articleID;
        private string _pageID;
        private string _firstTitle;
        private string _title;
        private string _thirdTitle;
        /// <summary>
        /// A short, so the number must lie between -32768 and 32767. The default is 0 when the
        /// empty constructor is used.
        /// </summary>
        private short _articleNo;
        private string _tipContent;
        private string _prevArticleID;
        private string _lastArticleID;
        private string _hotPoint;
        /// <summary>
        /// This field and _content are separate fields, though both are documented as the article
        /// content. The constructor fills only this one, and neither field is copied into the
        /// other.
        /// </summary>
        private string _articleContent;
        private string _mainPicture;
        private string _articleKeyWord;
        private string _pageBriefhotPoint;
        private richMedia _richMedia;
        private Location _location;
        /// <summary>
        /// 文章所在版的图片
        /// </summary>
        private string _articlePic;
        /// <summary>
        /// 文章所在版的名称
        /// </summary>
        private string _pageName;
        /// <summary>
        /// 文章所在版的版面图片
        /// </summary>
        private string _pagePic;
        /// <summary>
        /// 报纸Logo
        /// </summary>
        private string _newspaperLogo;

        /// <summary>
        /// A non-nullable DateTime that is never set by either constructor. An article left unset
        /// reads DateTime.MinValue, not null as page.PublishDate would.
        /// </summary>
        private DateTime _publishDate;
        private string _newsPaperID;
        private string _newspaperName;
        private string _content;

        /// <summary>
        /// Leaves every string and both object references null and ArticleNo at 0, so callers fill
        /// the article entirely through setters.
        /// </summary>
        public article()
        { }

        /// <param name="articleID">唯一标识ID</param>
        /// <param name="pageID">所在报纸版面ID</param>
        /// <param name="firstTitle">头标题</param>
        /// <param name="title">正标题</param>
        /// <param name="thirdTitle">副标题</param>
        /// <param name="articleNo">稿件序号</param>
        /// <param name="tipContent">文章内容提要</param>
        /// <param name="prevArticleID">上一稿件ID</param>
        /// <param name="lastArticleID">下一稿件ID</param>
        /// <param name="hotPoint">稿件重点词语</param>
        /// <param name="articleContent">文章内容</param>
        /// <param name="mainPicture">配图图片地址</param>
        /// <param name="articleKeyWord">文章的关键字</param>
        /// <param name="pageBriefhotPoint">文章的摘要</param>
        public article(string articleID, string pageID, string firstTitle, string title, string thirdTitle, short articleNo, string tipContent, string prevArticleID, string lastArticleID, string hotPoint, string articleContent, string mainPicture, string articleKeyWord, string pageBriefhotPoint)
        {
            // Arguments are stored as given, with no null or empty checks. Paper, page, date,
            // media and location fields keep their defaults until set separately.
            this._articleID = articleID;
            this._pageID = pageID;
            this._firstTitle = firstTitle;
            this._title = title;
            this._thirdTitle = thirdTitle;
            this._articleNo = articleNo;
            this._tipContent = tipContent;
            this._prevArticleID = prevArticleID;
            this._lastArticleID = lastArticleID;
            this._hotPoint = hotPoint;
            this._articleContent = articleContent;
            this._mainPicture = mainPicture;
            this._articleKeyWord = articleKeyWord;
            this._pageBriefhotPoint = pageBriefhotPoint;
        }
        #region Model

        /// <summary>
        /// 唯一标识ID
        /// </summary>
        public string ArticleID
        {
            set { _articleID = value; }
            get { return _articleID; }
        }
        /// <summary>
        /// 所在报纸版面ID
        /// </summary>
        public string PageID
        {
            set { _pageID = value; }
            get { return _pageID; }
        }
        /// <summary>
        /// 头标题
        /// </summary>
        public string FirstTitle
        {
            set { _firstTitle = value; }
            get { return _firstTitle; }
        }
        /// <summary>
        /// 正标题
        /// </summary>
        public string Title
        {
            set { _title = value; }
            get { return _title; }
        }
        /// <summary>
        /// 副标题
        /// </summary>
        public string ThirdTitle
        {
            set { _thirdTitle = value; }
            get { return _thirdTitle; }
        }
        /// <summary>
        /// 稿件序号
        /// </summary>
        public short ArticleNo
        {
            set { _articleNo = value; }
            get { return _articleNo; }
        }
        /// <summary>
        /// 内容提要
        /// </summary>
        public string TipContent
        {
            set { _tipContent = value; }
            get { return _tipContent; }
        }
        /// <summary>
        /// 上一稿件ID
        /// </summary>
        public string PrevArticleID
        {
            set { _prevArticleID = value; }
            get { return _prevArticleID; }
        }
        /// <summary>
        /// 下一稿件ID
        /// </summary>
        public string LastArticleID
        {
            set { _lastArticleID = value; }
            get { return _lastArticleID; }
        }
        /// <summary>
        /// 稿件重点词语
        /// </summary>
        public string HotPoint
        {
            set { _hotPoint = value; }
            get { return _hotPoint; }
        }
        /// <summary>
        /// 文章内容
        /// </summary>
        public string ArticleContent
        {
            set { _articleContent = value; }
            get { return _articleContent; }
        }
        /// <summary>
        /// 配图图片地址
        /// </summary>
        public string MainPicture
        {
            set { _mainPicture = value; }
            get { return _mainPicture; }
        }
        /// <summary>
        /// 文章的关键字
        /// </summary>
        public string ArticleKeyWord
        {
            set { _articleKeyWord = value; }
            get { return _articleKeyWord; }
        }
        /// <summary>
        /// 文章的摘要
        /// </summary>
        public string PageBriefhotPoint
        {
            set { _pageBriefhotPoint = value; }
            get { return _pageBriefhotPoint; }
        }

        /// <summary>
        /// Null unless assigned, so readers must check before using Type, Title or Url.
        /// </summary>
        public richMedia RichMedia
        {
            set { _richMedia = value; }
            get { return _richMedia; }
        }

        /// <summary>
        /// Like RichMedia, this stays null until a Location object is assigned.
        /// </summary>
        public Location Location
        {
            get { return _location; }
            set { _location = value; }
        }

        /// <summary>
        /// 发行日期
        /// </summary>
        public DateTime PublishDate
        {
            set { _publishDate = value; }
            get { return _publishDate; }
        }

        /// <summary>
        /// 报纸ID
        /// </summary>
        public string NewsPaperID
        {
            get { return _newsPaperID; }
            set { _newsPaperID = value; }
        }
        /// <summary>
        /// 报纸名称
        /// </summary>
        public string NewspaperName
        {
            get { return _newspaperName; }
            set { _newspaperName = value; }
        }
        /// <summary>
        /// 文章内容
        /// </summary>
        public string Content
        {
            // Set only through this setter, independently of ArticleContent.
            get { return _content; }
            set { _content = value; }
        }

        public string ArticlePic
        {
            get { return _articlePic; }
            set { _articlePic = value; }
        }

        public string PageName
        {
            get { return _pageName; }
            set { _pageName = value; }
        }

        public string PagePic
        {
            get { return _pagePic; }
            set { _pagePic = value; }
        }

        public string NewspaperLogo
        {
            get { return _newspaperLogo; }
            set { _newspaperLogo = value; }
        }
        #endregion
    }
}
