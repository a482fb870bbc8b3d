/*
 * Wraps a remote newspaper service: each method builds a string dictionary of parameters, calls
 * api.RequestJsonApi with a named method, and maps the JSON reply through extension converters
 * into the model types. When the expected key is missing from the reply, methods return an empty
 * list or a blank object instead of null. The favourites and grouped paper-list methods also write
 * their results to the local store through dao, and the matching Cache methods read that store
 * back without a request. Dates go out as yyyy-MM-dd, and a null date goes out as an empty string.
 * The calendar parses raw reply text, and the OCR lookup posts bytes to its own HTTP endpoint.
 */
using System;
using System.Collections.Generic;
using System.Json;
using TorleVex.Model;
using System.Web;
using lorvetia;
using TorleVex.Data;
namespace TorleVex
{
    //报纸相关API
    public class paperAPI
    {
        /// <summary>
        /// Shared by every method in this instance for all service requests.
        /// </summary>
        BaseApi api = new BaseApi();
        /// <summary>
        /// Local store behind the cached favourites and paper lists; it is filled by
        /// GetPaperFileList, GetServiceBJ, AddServiceBJ, DelPaperFile and GetPaperList, and read by
        /// the Cache methods.
        /// </summary>
        DaoService dao = new DaoService();


        #region 广场（报纸排行榜等）
        /// <summary>
        /// 热销报排行榜(首页)
        /// </summary>
        public List<newspaper> GetNewspaperTopSale()
        {
            // The top-sale list is the same request and result as the recommended list.
            return GetRecommendNewspaper();
        }
        /// <summary>
        /// 检查指定期刊是否有已发行版面
        /// </summary>
        /// <param name="newspaperId"></param>
        /// <param name="date"></param>
        /// <returns></returns>
        public bool CheckIssue(string newspaperId, DateTime date)
        {
            var ps = new Dictionary<string, string>();
            ps.Add("ppid", newspaperId);
            ps.Add("date", date.ToString("yyyy-MM-dd"));
            JsonValue json = api.RequestJsonApi("dranorio.paper.checkissue", ps, false, false, false, false, 0L);
            // True only when the key exists and its value is exactly "1"; a missing key or any
            // other value gives false.
            return json.ContainsKey("result") && json.GetValue("result") == "1" ? true : false;

        }       

        /// <summary>
        /// 获取推荐期刊列表
        /// </summary>
        public List<newspaper> GetRecommendNewspaper()
        {
            JsonValue json = api.RequestJsonApi("dranorio.paper.recommend", null, false, false, false, true, 720L);
            // Logos are read from the "LogoUrl" field here, while newspaper search reads
            // "NewspaperLogo", so each call names the field its endpoint sends.
            return json.ContainsKey("NewspaperList") ? json["NewspaperList"].ToNewspaperList("LogoUrl") : new List<newspaper>();
        }

        /// <summary>
        /// 获取报纸类型列表
        /// </summary>
        public List<category> GetPaperCategories()
        {
            JsonValue json = api.RequestJsonApi("dranorio.paper.class", null, false, false, false, true, 1440L);
            return json.ContainsKey("category") ? json["category"].ToCategoryList() : new List<category>();
        }
        /// <summary>
        /// 根据分类获取下属报纸（全部，或推荐，并可分页）
        /// </summary>
        public List<newspaper> GetCategoryPapers(int categoryId, bool isRecommend = false, int page = 1, int perpage = 10)
        {
            var ps = new Dictionary<string, string>();
            ps.Add("classid", categoryId.ToString());
            // isRecommend only switches the type value between "recommend" and "all"; paging still
            // applies in both cases.
            ps.Add("type", isRecommend ? "recommend" : "all");
            ps.Add("page", page.ToString());
            ps.Add("perpage", perpage.ToString());
            JsonValue json = api.RequestJsonApi("dranorio.paper.byclass", ps, false, false, false, true, 1440L);

            return json.ContainsKey("NewspaperList") ? json["NewspaperList"].ToNewspaperList("LogoUrl") : new List<newspaper>(); ;
        }
        #endregion

        #region 期刊相关（期刊信息，分页获取期刊版面等）
        /// <summary>
        /// 16.指定日期的期刊页信息
        /// </summary>
        public page GetPaperInfo(string newspaperId, DateTime? date = null)
        {
            var ps = new Dictionary<string, string>();
            ps.Add("ppid", newspaperId);
            // A null date is still sent, as an empty "date" value, not left out of the request.
            ps.Add("date", date == null ? string.Empty : ((DateTime)date).ToString("yyyy-MM-dd"));
            JsonValue json = api.RequestJsonApi("dranorio.paper.paperinfo", ps, false, false, false, true, 20);
            // ToPage reads the reply root itself, with "ArticleList", "Title" and "PageId" as its
            // field names; without PageId the caller gets a blank page.
            return json.ContainsKey("PageId") ? json.ToPage("ArticleList", "Title", "PageId") : new page();
        }
        /// <summary>
        /// 获取指定版面信息
        /// </summary>
        public page GetPageInfo(string pageId)
        {
            var ps = new Dictionary<string, string>();
            ps.Add("pid", pageId);
            JsonValue json = api.RequestJsonApi("dranorio.paper.pageinfo", ps, false, false, false, true, 360);

            // Same mapping as GetPaperInfo, keyed only by the page id.
            return json.ContainsKey("PageId") ? json.ToPage("ArticleList", "Title", "PageId") : new page();
        }
        /// <summary>
        /// 获取指定期刊的版面列表
        /// </summary>
        public List<page> GetPageList(string newspaperId, DateTime? date = null, int page = 1, int perpage = 10)
        {
            Dictionary<string, string> ps = new Dictionary<string, string>();
            ps.Add("ppid", newspaperId);
            ps.Add("date", date == null ? string.Empty : ((DateTime)date).ToString("yyyy-MM-dd"));
            ps.Add("page", page.ToString());
            ps.Add("perpage", perpage.ToString());

            JsonValue json = api.RequestJsonApi("dranorio.paper.pagelist", ps, false, false, false, true, 300);
            // The list converter is given "PageID" as its id field, so it must match what this
            // endpoint returns for each entry.
            return json.ContainsKey("PageList") ? json["PageList"].ToPageList("ArticleList", "Title", "PageID") : new List<page>();
        }
        /// <summary>
        /// 获取指定期刊的文章列表(去掉版面，增加头条类型)
        /// </summary>
        public List<article> GetArticleList(string newspaperId, DateTime? date = null, int page = 1, int perpage = 3)
        {
            Dictionary<string, string> ps = new Dictionary<string, string>();
            ps.Add("ppid", newspaperId);
            ps.Add("date", date == null ? string.Empty : ((DateTime)date).ToString("yyyy-MM-dd"));
            ps.Add("page", page.ToString());
            ps.Add("perpage", perpage.ToString());
            JsonValue json = api.RequestJsonApi("dranorio.paper.newslist", ps, false, false, false, true, 30);
            // Each page's articles are read from "NewsList" and its title from "PageTitle", and
            // they land in the page's ArticleList.
            var pages = json.ContainsKey("PageList") ? json["PageList"].ToPageList("NewsList", "PageTitle", "PageId") : new List<page>();

            var modelArticleList = new List<article>();
            // Here page is the int batch number passed in, not the model type of the same name.
            bool isFirstPage = page == 1;

            pages.ForEach(_modelPage =>
            {
                // Each page first gets a header entry whose ArticleID is "0", with its PageNo
                // carried in ArticleKeyWord. For two pages holding 3 and 2 articles, the result
                // has 7 entries: header, 3 articles, header, 2 articles.
                modelArticleList.Add(new article()
                {
                    ArticleID = "0",
                    PageID = _modelPage.PageId,
                    ArticleKeyWord = _modelPage.PageNo,
                    Title = _modelPage.Title
                });
                // Only the articles of the paper's first page are tagged "firstpage"; a later
                // batch (page above 1) tags none.
                if (isFirstPage)
                {
                    _modelPage.ArticleList.ForEach(_itemArt => { _itemArt.HotPoint = "firstpage"; });

                    isFirstPage = false;
                }
                
                // Appending after the header keeps each page's articles grouped under it in a
                // single flat list.
                modelArticleList.AddRange(_modelPage.ArticleList);

            });
            return modelArticleList;
        }
        #endregion

        #region 文章相关（文章详细，搜索文章，获取LBS收藏夹，启动页广告等）
        /// <summary>
        /// 获取指定文章
        /// </summary>
        public article GetArticleInfo(string articleId, bool free = false)
        {
            // Fills in the user id from api.Current_Userid, so callers don't pass it.
            return GetArticleInfo(articleId, api.Current_Userid, free);
        }
        /// <summary>
        /// 获取文章详细
        /// </summary>
        public article GetArticleInfo(string articleId, string userId, bool free = false)
        {
            Dictionary<string, string> ps = new Dictionary<string, string>();
            ps.Add("nid", articleId);
            // A free request sends free=1 and no uid; otherwise uid is sent and free is left out.
            if (free)
            {
                ps.Add("free", "1");
            }
            else
            {
                ps.Add("uid", userId);
            }
            // The second and third flags are the opposite of each other and switch with free.
            JsonValue json = api.RequestJsonApi("dranorio.paper.news", ps, false, !free, free, true, 0L);
            // Without ArticleID in the reply, a blank article is returned.
            return json.ContainsKey("ArticleID") ? json.ToArticle("Title", "ArticleID") : new article();
        }
        /// <summary>
        /// 搜索文章（可选择时间段，可选择期刊集合）
        /// </summary>
        public List<article> SearchArticles(string keyWord, DateTime? sTime = null, DateTime? eTime = null, string newspaperIds = null, int page = 1, int perpage = 10)
        {
            // The cast holds because Search returns a List of article when the type is "all".
            return (List<article>)Search(keyWord, "all", sTime, eTime, newspaperIds, page, perpage);
        }
        /// <summary>
        /// 搜索报纸
        /// </summary>
        public List<newspaper> SearchNewspapers(string keyWord, string newspaperIds = null)
        {
            // Asks for a single page of int.MaxValue rows, so every match comes back in one call;
            // both dates go out as empty strings.
            return (List<newspaper>)Search(keyWord, "paper", null, null, newspaperIds, 1, int.MaxValue);
        }


        /// <summary>
        /// 搜索（全文搜索或期刊搜索）
        /// </summary>
        /// <param name="keyWord">关键字</param>
        /// <param name="searchType">搜索类型，文章或期刊，all:文章 paper:期刊</param>
        /// <param name="sTime">起始时间（仅文章搜索有效）</param>
        /// <param name="eTime">截至时间（仅文章搜索有效）</param>
        /// <param name="newspaperIds">若非空，则在制定期刊内搜索</param>
        /// <param name="page">页码</param>
        /// <param name="perpage">每页条数</param>
        public object Search(string keyWord, string searchType = "all", DateTime? sTime = null, DateTime? eTime = null, string newspaperIds = null, int page = 1, int perpage = 10)
        {
            Dictionary<string, string> ps = new Dictionary<string, string>();
            // Only this request URL-encodes the keyword; the related-article and LBS requests pass
            // their keys unchanged.
            ps.Add("key", WebHelper.UrlEncode(keyWord));
            ps.Add("type", searchType);
            ps.Add("sTime", sTime == null ? string.Empty : ((DateTime)sTime).ToString("yyyy-MM-dd"));
            ps.Add("eTime", eTime == null ? string.Empty : ((DateTime)eTime).ToString("yyyy-MM-dd"));
            // newspaperIds goes in as given, including null when no papers are chosen.
            ps.Add("pids", newspaperIds);

            ps.Add("page", page.ToString());
            ps.Add("perpage", perpage.ToString());
            JsonValue json = api.RequestJsonApi("dranorio.paper.search", ps, false, false, false, false, 0L);
            // Only "all" is mapped to articles; "paper" and any other type fall to the newspaper
            // branch, so callers must cast to match the type they sent.
            switch (searchType)
            {
                case "all"://文章搜索
                    // Article results use the "ArticleTitle" and "ArticleID" field names, unlike
                    // the "Title" used by the article detail call.
                    return json.ContainsKey("ResultList") ? json["ResultList"].ToArticleList("ArticleTitle", "ArticleID") : new List<article>();
                default://报纸搜索
                    return json.ContainsKey("ResultList") ? json["ResultList"].ToNewspaperList("NewspaperLogo") : new List<newspaper>();
            }


        }
        /// <summary>
        /// LBS报纸报道
        /// </summary>
        /// <param name="featuresJson">定位特征，位置文章的依据，包括经纬度，景区名称，地铁站名字羡慕</param>
        ///<param name="showType">出现形式：pic：图片 text：文字 video：视频</param>
        public List<article> GetLbsArticleList(string featuresJson, string showType, int page = 1, int perpage = 10)
        {
            Dictionary<string, string> ps = new Dictionary<string, string>();
            // The features string goes out unchanged as the search key.
            ps.Add("key", featuresJson);
            ps.Add("show", showType);
            ps.Add("page", page.ToString());
            ps.Add("perpage", perpage.ToString());

            JsonValue json = api.RequestJsonApi("dranorio.paper.lbs", ps, true, false, false, false, 0L);
            // LBS results are read with "ArticleId" in lower-case d, as this endpoint names it.
            return json.ContainsKey("ResultList") ? json["ResultList"].ToArticleList("ArticleTitle", "ArticleId") : new List<article>();
        }

        /// <summary>
        /// 获取报纸日历
        /// </summary>
        /// <returns></returns>
        public string[] GetPaperCalendar(string newspaperId)
        {
            Dictionary<string, string> ps = new Dictionary<string, string>();
            ps.Add("ppid", newspaperId);

            // RequestApi returns the raw reply text, so the record list is found by text search
            // and not through a JSON object.
            string json = api.RequestApi("dranorio.paper.calendar", ps, false, false, false);
            // The 13 added below is the length of the matched text RecordList":[ so the cut starts
            // at the first date.
            int avilableStart = json.IndexOf("RecordList\":[");
            var arr = new string[0];
            if (avilableStart > -1)
            {
                // For a body containing "RecordList":["a","b"] this yields "a","b"], which is then
                // cut at the first "]" and stripped of quotes to give a,b and the array {a, b}.
                string avilableDateText = json.Substring(avilableStart + 13);
                int avilableEnd = avilableDateText.IndexOf("]");
                // With no closing "]" the text becomes empty and an empty array is returned.
                avilableDateText = avilableEnd > -1 ? avilableDateText.Substring(0, avilableEnd) : string.Empty;
                avilableDateText = avilableDateText.Replace("\"", "");
                if (!string.IsNullOrEmpty(avilableDateText))
                {
                    // Entries are split only on commas and are not trimmed, so any spaces in the
                    // reply stay in the values.
                    arr = avilableDateText.Split(',');
                }
            }

            return arr;
        }
        /// <summary>
        /// 获取相关文章（默认5条）
        /// </summary>
        public List<article> GetReleArticleList(string keyWord, string newspaperIds = null, int num = 5)
        {
            Dictionary<string, string> ps = new Dictionary<string, string>();
            ps.Add("key", keyWord);
            // The newspaper ids go out under "ppid", and may be null when none are given.
            ps.Add("ppid", newspaperIds);
            ps.Add("num", num.ToString());

            JsonValue json = api.RequestJsonApi("dranorio.news.rele", ps, false, false, false, true, 360);
            // Related articles come from the "data" field and use "Title" and "ArticleID".
            return json.ContainsKey("data") ? json["data"].ToArticleList("Title", "ArticleID") : new List<article>();
        }

        #endregion

        #region  特定区域
        #region   OCR报纸识别
        /// <summary>
        /// OCR图像识别服务， return 报纸id
        /// </summary>
        public string RecogizePaper(byte[] postData)
        {
            string url = "http://vr.ocr-service.example/Api.ashx?act=ocrnewspaper";

            string Pid = string.Empty;
            // Any failure while asking or reading the reply is swallowed, so callers get an empty string
            // both for no match and for an error.
            try
            {
                // The reply text is turned into a JSON object with JsonStr2JsonObj before the id
                // is read.
                var json = api.JsonStr2JsonObj(WebHelper.RequestUrl(url, postData));
                // An empty NewspaperId in the reply is treated like no match and leaves Pid empty.
                if (json.ContainsKey("NewspaperId") && !string.IsNullOrEmpty(json.GetValue("NewspaperId")))
                    Pid = json.GetValue("NewspaperId");
            }
            catch
            {

            }
            return Pid;
        }
        #endregion

        #region 报道相关

        /// <summary>
        /// 获取本刊是否有报道列表
        /// </summary>
        /// <returns></returns>
        public List<paperfile> GetPaperFileList(string uid = "")
        {
            var ps = new Dictionary<string, string>();
            ps.Add("uid", uid);
            // uid defaults to an empty string, which is still sent as the "uid" value.
            JsonValue json = api.RequestJsonApi("dranorio.user.getfavs", ps, false, true, false, true, 0L);
            var modelPaperList = json.ContainsKey("papers") ? json["papers"].ToPaperFileList() : new List<paperfile>();
            // The fetched list goes to the local store even when it is empty.
            dao.CreateCacheBJ(modelPaperList);
            return modelPaperList;
        }
        /// <summary>
        /// 获取缓存的报道列表
        /// </summary>
        /// <returns></returns>
        public List<paperfile> GetCachePaperFileList()
        {

            // Reads the store filled by GetPaperFileList, GetServiceBJ and AddServiceBJ, without a
            // request.
            return dao.GetListCacheBJ();
        }

        /// <summary>
        /// 检测本地是否有缓存报道
        /// </summary>
        /// <returns></returns>
        public bool IsCachePaper(string pid)
        {
            return dao.IsCachePaper(pid);
        }
        /// <summary>
        /// 取消报道
        /// </summary>
        /// <param name="ppid">报纸ID</param>
        /// <param name="uid">用户ID</param>
        /// <returns>判断是否成功</returns>
        public bool DelPaperFile(string ppid, string uid)
        {

            Dictionary<string, string> ps = new Dictionary<string, string>();
            ps.Add("uid", uid);
            ps.Add("ppid", ppid);
            JsonValue json = api.RequestJsonApi("dranorio.user.delfavs", ps, false, true, false, true, 0L);
            // Success needs "count" to be exactly "1"; a missing key or any other count gives
            // false.
            bool result = json.ContainsKey("count") ? (json.GetValue("count") == "1" ? true : false) : false;
            if (result)
                dao.DeleteCacheBJ(ppid);
            return result;
        }

        #endregion

        #region 报纸列表

        /// <summary>
        /// 获取报纸列表
        /// </summary>
        /// <param name="type">类型</param>
        /// <returns>列表 </returns>
        public List<paperlist> GetPaperList(string type)
        {
            var modelPaperListList = new List<paperlist>();
            var ps = new Dictionary<string, string>();
            ps.Add("type", type);
            JsonValue json = api.RequestJsonApi("dranorio.paper.bygroup", ps, false, false, false, true, 0L);
            // null marks a reply without "papers" so the else branch can return an empty list with
            // no store write.
            var GroupPaperList = json.ContainsKey("papers") ? json["papers"].ToPaperListList() : null;
            if (GroupPaperList != null)
            {
                foreach (paper _modelPaperList in GroupPaperList)
                {
                    // Each group is added first as a header row with only its group name set,
                    // followed by its newspapers. A group A with two papers and a group B with
                    // none give: A header, paper, paper, B header.
                    modelPaperListList.Add(new paperlist(null, _modelPaperList.GroupName, 0, null, null));
                    if (!string.IsNullOrEmpty(_modelPaperList.NewspaperList))
                    {
                        // NewspaperList holds JSON as a string, so it is parsed a second time here
                        // before conversion.
                        var NewspaperList = api.JsonStr2JsonObj(_modelPaperList.NewspaperList).ToPaperItemList();
                        if (NewspaperList.Count > 0)
                        {
                            foreach (paperlist _NewspaperList in NewspaperList)
                            {
                                modelPaperListList.Add(_NewspaperList);
                            }
                        }
                    }
                }
                // Because every group adds a header row, this is false only when the reply's group
                // list is empty.
                if (modelPaperListList.Count > 0)
                    dao.CreateCachePaperList(modelPaperListList);
                return modelPaperListList;
            }
            else
            {
                return new List<paperlist>();
            }
        }
        /// <summary>
        /// 从本地获取报纸列表
        /// </summary>
        /// <returns>列表 </returns>
        public List<paperlist> GetCachePaperList()
        {
            // Returns the grouped list as last stored by GetPaperList, header rows included.
            return dao.GetCachePaperList();
        }
        /// <summary>
        /// 获取时间戳
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        public string GetTimeStamp(string type = "time")
        {

            Dictionary<string, string> ps = new Dictionary<string, string>();
            ps.Add("type", type);
            // Uses the same endpoint as GetPaperList with type "time", and reads "timestamp"
            // through GetValue without a ContainsKey check.
            JsonValue json = api.RequestJsonApi("dranorio.paper.bygroup", ps, false, false, false, true, 0L);
            return json.GetValue("timestamp");
        }
        #endregion


        #region 报纸服务
        /// <summary>
        /// 获取指定用户的报道列表
        /// </summary>
        /// <param name="uid">用户ID</param>
        /// <returns>报道列表</returns>
        public List<paperfile> GetServiceBJ(string uid)
        {
            var ps = new Dictionary<string, string>();
            ps.Add("uid", uid);
            // Same request and store write as GetPaperFileList, except that the uid has to be
            // passed in.
            JsonValue json = api.RequestJsonApi("dranorio.user.getfavs", ps, false, true, false, true, 0L);
            var modelPaperList = json.ContainsKey("papers") ? json["papers"].ToPaperFileList() : new List<paperfile>();
            dao.CreateCacheBJ(modelPaperList);
            return modelPaperList;

        }
        /// <summary>
        /// 添加报纸服务
        /// </summary>
        ///<param name="ppid">报纸ID</param>
        ///  <param name="pname">报纸名称</param>
        /// <param name="uid">用户ID</param>
        /// <returns>报道列表</returns>
        public List<paperfile> AddServiceBJ(string uid, string ppid, string pname)
        {
            var ps = new Dictionary<string, string>();
            ps.Add("uid", uid);
            // The paper is sent as "id=name"; for id 12 and name Daily the value is "12=Daily".
            ps.Add("papers", ppid + "=" + pname);
            // This call and the LBS request are the only ones here that pass true as the first
            // flag.
            JsonValue json = api.RequestJsonApi("dranorio.user.addfavs", ps, true, true, false, true, 0L);
            var modelPaperList = json.ContainsKey("papers") ? json["papers"].ToPaperFileList() : new List<paperfile>();
            // The list in the reply goes to the local store, so the cached favourites include the
            // paper just added once the service returns it.
            dao.CreateCacheBJ(modelPaperList);
            return modelPaperList;
        }
        #endregion
        #endregion
    }
}
