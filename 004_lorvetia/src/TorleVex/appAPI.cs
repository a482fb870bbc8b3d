/*
 * Wraps the remote app endpoints and the local version store behind typed calls. Each network
 * method builds a string parameter dictionary and passes it, with a method name and flags, to
 * BaseApi.RequestJsonApi. The JsonValue that comes back is converted into models through extension
 * methods, with empty lists or strings when expected keys are missing. Overloads without user
 * arguments take the current user's id and name from BaseApi. The version methods use only the
 * data service.
 */
using System;
using System.Collections.Generic;
using System.Json;

using TorleVex.Data;
using TorleVex.Model;

namespace TorleVex
{
    /// <summary>
    /// 接口基础类
    /// </summary>
    public class appAPI
    {
  
        BaseApi api = new BaseApi();
        IDaoService db = new DaoService();
        #region 获取参数
        /// <summary>
        /// 获取热门新闻
        /// </summary>
        /// <param name="page">热门新闻页码</param>
        /// <returns>返回热门新闻列表</returns>
        public List<hotnews> GetAppHots(int page = 1)
        {
            Dictionary<string, string> requestParams = new Dictionary<string, string>();
            requestParams.Add("page", page.ToString());

            // Flags in order are isPost, needToken, needSign and isCache, then cacheTime: here a
            // plain GET with no token, no signature and no caching.
            JsonValue jsonObj = api.RequestJsonApi("dranorio.app.hots", requestParams, false, false, false, false, 0);
            // When the request fails or the reply is not JSON-shaped, RequestJsonApi gives an
            // empty JsonObject rather than null, so the conversion then runs on that empty object.
            return jsonObj == null ? new List<hotnews>() : jsonObj.ToHotnewsList();
        }

        /// <summary>
        /// 带静默检查热门新闻
        /// </summary>
        /// <param name="jsonStr">原字符串</param>
        /// <param name="page">第几页</param>
        /// <returns>返回热门新闻列表</returns>
        public List<hotnews> GetAppHots(string jsonStr, int page = 1)
        {
            // Parses a reply the caller already holds instead of requesting one; a null or empty
            // string yields an empty JsonObject, while malformed text makes JsonStr2JsonObj
            // rethrow the parse exception here.
            JsonValue jsonObj = api.JsonStr2JsonObj(jsonStr);
            return jsonObj == null ? new List<hotnews>() : jsonObj.ToHotnewsList();
        }

        /// <summary>
        /// 获取新版信息
        /// </summary>
        /// <returns>返回最新版本信息</returns>
        public appVersion GetNewVersion()
        {
            JsonValue jsonObj = api.RequestJsonApi("dranorio.app.version", null, false, false, false, false, 0);
            return jsonObj == null ? new appVersion() : jsonObj.ToVersion();
        }

        /// <summary>
        /// 获取App 推送新闻通知
        /// </summary>
        /// <returns>推送通知信息</returns>
         public List<newsPush> GetAppPush()
        {
            // The only cached call in this class: with no parameters the cache key comes from the
            // method name alone, and the nonzero cacheTime of 1440 lets a stored reply be read
            // back through WebHelper before any network request.
            JsonValue jsonObj = api.RequestJsonApi("dranorio.app.push", null, false, false, false, true, 1440);
            return !jsonObj.ContainsKey("info") ? new List<newsPush>() : jsonObj["info"].ToNewsPushList();
        }

        /// <summary>
        /// 一站式获取App 推送新闻和报纸通知
        /// </summary>
        /// <returns>推送通知信息</returns>
        public List<newsPush> GetAllAppPush(out List<newspaperPush> _newspaperPushList)
        {
            // Each Current_ property reads the local user table again, so this makes two lookups;
            // with no stored user both arguments are empty strings.
            return this.GetAllAppPush(api.Current_Userid, api.Current_UserName,out _newspaperPushList);
        }

        /// <summary>
        /// 一站式获取App 推送新闻和报纸通知
        /// </summary>
        /// <param name="userId">用户编号</param>
        /// <param name="userName">用户名</param>
        /// <returns>推送通知信息</returns>
        public List<newsPush> GetAllAppPush(string userId, string userName, out List<newspaperPush> _newspaperPushList)
        {
            Dictionary<string, string> requestParams = new Dictionary<string, string>
                    {
                        {"uid",userId},
                        {"uname",userName}
                    };
            // A GET with a signature and the session token; RequestApi adds the token after
            // signing, so the token is not part of the signed text.
            JsonValue jsonObj = api.RequestJsonApi("dranorio.app.allpush", requestParams, false, true, true, false, 0);
            // News notices sit under appinfo.info and newspaper notices under userinfo.RecordList;
            // either missing section yields an empty list instead of an exception.
            List<newsPush> newsPushList = jsonObj.ContainsKey("appinfo") && jsonObj["appinfo"].ContainsKey("info") ? jsonObj["appinfo"]["info"].ToNewsPushList() : new List<newsPush>();
            _newspaperPushList = jsonObj.ContainsKey("userinfo") && jsonObj["userinfo"].ContainsKey("RecordList") ? jsonObj["userinfo"]["RecordList"].ToNewspaperPushList() : new List<newspaperPush>();
            return newsPushList;
        }
        #endregion 获取参数

        #region 各种方法

        /// <summary>
        /// 意见反馈
        /// </summary>
        /// <param name="content">意见内容</param>
        /// <returns>返回发送状态</returns>
        public bool Feedback(string content)
        {
            return this.Feedback(api.Current_UserName,content);
        }

        /// <summary>
        /// 意见反馈
        /// </summary>
        /// <param name="userName">用户名</param>
        /// <param name="content">意见内容</param>
        /// <returns>返回发送状态</returns>
        public bool Feedback(string userName,string content)
        {
            Dictionary<string, string> requestParams = new Dictionary<string, string>
                    {
                        {"uname",userName},
                        {"content",content}
                    };
            JsonValue jsonObj = api.RequestJsonApi("dranorio.app.feedback", requestParams, false, false, false, false, 0);
            // Success only when the reply has a result value equal to the string 1; any other
            // value or a missing key gives false.
            return jsonObj.ContainsKey("result") && jsonObj.GetValue("result") == "1" ? true : false;
        }
        #endregion 各种方法

        #region 短彩信相关
        /// <summary>
        /// 获取短彩信提示内容
        /// </summary>
        /// <returns>返回短彩信提示内容</returns>
        public List<smsCode> GetSmsCodeList()
        {
            JsonValue jsonObj = api.RequestJsonApi("dranorio.app.smscode",null, false, false, false, false, 0);
            return jsonObj == null ? new List<smsCode>() : jsonObj.ToSmsCodeList();
        }

        /// <summary>
        /// 获取MMS下载地址
        /// </summary>
        /// <param name="date">日期</param>
        /// <param name="mmsType">彩信类型</param>
        /// <returns>返回MMS下载地址</returns>
        public string GetMmsUrl(DateTime date, string mmsType)
        {
            Dictionary<string, string> requestParams = new Dictionary<string, string>
                    {
                        {"date",date.ToString("yyyyMMdd")},
                        {"f",mmsType}
                    };
            JsonValue jsonObj = api.RequestJsonApi("dranorio.app.mms", requestParams, false, false, false, false, 0);
            // The download url is returned only when result is 1; otherwise the caller gets an
            // empty string.
            return jsonObj.GetValue("result") == "1" ? jsonObj.GetValue("url") : string.Empty;
        }
        #endregion 短彩信

        #region 版本相关

        public appVersion GetVersion(string version)
        {
            // Version lookups and saves go only to the local data service and make no network
            // request.
            return db.GetVersionById(version);
        }

        public appVersion GetCurrentVersion()
        {
            return db.GetlatestVersion();
        }

        public int SaveVersion(appVersion version)
        {
            return db.SaveVersion(version);
        }

        #endregion
    }
}
