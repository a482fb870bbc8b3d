/*
 * Wraps a remote JSON API for user accounts. Each call builds a string dictionary of arguments,
 * passes it with a method name to BaseApi.RequestJsonApi, and turns the reply into model objects
 * through ExtensionJson2Model. Login, register and profile changes can also mirror the result into
 * the local store through IDaoService. Overloads without a user id take the id from
 * api.Current_Userid. Most failures come back as an errno and errmsg on loginUser, an empty object
 * or list, or false, not as an exception.
 */
using System;
using System.Collections.Generic;
using System.Text;
using TorleVex.Model;
using System.Json;
using TorleVex.Data;

namespace TorleVex
{
    public class userAPI
    {
        /// <summary>
        /// Each userAPI creates its own BaseApi and DaoService. api supplies the current user,
        /// password encryption and request sending; db is the local user store.
        /// </summary>
        BaseApi api = new BaseApi();
        IDaoService db = new DaoService();

        /// <summary>
        /// Shared by both Login overloads. It builds a loginUser from the reply and, when updateDb
        /// is true, fetches the full profile with the new token and saves it locally.
        /// </summary>
        private loginUser UpdateToDB(JsonValue _jsonObj, bool updateDb)
        {
            // A reply such as {"session_token":""} counts as failure, just like a reply with no
            // token at all, and yields errno "-1".
            loginUser _loginUser = _jsonObj.ContainsKey("session_token") && !string.IsNullOrEmpty(ExtensionJson2Model.GetValue(_jsonObj, "session_token"))
                ? ExtensionJson2Model.ToLoginUser(_jsonObj, "session_token")
                : new loginUser() { errno = "-1", errmsg = "Api Fail : Login" };
            // The failure object built above has no token, so a failed login never reaches the
            // profile fetch or the database write.
            if (updateDb && _loginUser != null && !string.IsNullOrEmpty(_loginUser.token))
            {
                // Passing the token makes GetUserInfo add session_token to its request. An empty
                // username in the reply is treated as failure below.
                UserInfo _userInfo = GetUserInfo(_loginUser.uid, _loginUser.token);
                if (_userInfo != null && !string.IsNullOrEmpty(_userInfo.username))
                {
                    //更新本地数据库
                    _userInfo.sessiontoken = _loginUser.token;
                    // The phone from login is copied only into an empty local telphone, so an
                    // existing number is never overwritten.
                    if (!string.IsNullOrEmpty(_loginUser.phone) && string.IsNullOrEmpty(_userInfo.telphone))
                    {
                        _userInfo.telphone = _loginUser.phone;
                    }
                    // A result below 1 is treated as nothing saved. The token is still returned on
                    // the loginUser, but errno becomes "-2".
                    if (db.SaveUserInfo(_userInfo) < 1)
                    {
                        _loginUser.errno = "-2";
                        _loginUser.errmsg = "Update Db Fail";
                    }
                }
                else
                {
                    // The login itself succeeded here, yet the caller sees errno "-1" because the
                    // profile could not be read.
                    _loginUser.errno = "-1";
                    _loginUser.errmsg = "Api Fail : GetUserInfo";
                }
            }
            return _loginUser;
        }

        #region 用户登录 +loginUser Login(string _username,string _password)
        /// <summary>
        /// 用户登录
        /// </summary>
        /// <param name="_username"></param>
        /// <param name="_password"></param>
        /// <returns></returns>
        public loginUser Login(string userName, string password, bool updateDb = true)
        {
            // The password goes through api.EncryptPassword before it is placed in the arguments,
            // so only the encrypted form is sent.
            Dictionary<string, string> args = new Dictionary<string, string>()
            {
                {"username",userName},
                {"pwd",api.EncryptPassword(password)}
            };
            JsonValue jsonObj = api.RequestJsonApi("wodubao.user.login", args, false, false);
            return UpdateToDB(jsonObj, updateDb);
        }
        /// <summary>
        /// 用户登录
        /// </summary>
        /// <param name="phone"></param>
        /// <param name="updateDb"></param>
        /// <returns></returns>
        public loginUser Login(string phone, bool updateDb = true)
        {
            // Phone login sends type "ph" and the phone number with no password, and uses the same
            // remote method as name and password login.
            Dictionary<string, string> args = new Dictionary<string, string>()
            {
                {"type","ph"},
                {"phone",phone}
            };
            JsonValue jsonObj = api.RequestJsonApi("wodubao.user.login", args, false, false);
            return UpdateToDB(jsonObj, updateDb);
        }
        #endregion

        #region 用户注销 +bool Logout()
        /// <summary>
        /// 用户注销
        /// </summary>
        /// <returns></returns>
        public bool Logout()
        {
            // Logs out whoever api.Current_Userid names. No local record is touched.
            Dictionary<string, string> args = new Dictionary<string, string>()
            {
                {"uid",api.Current_Userid}
            };
            JsonValue jsonObj = api.RequestJsonApi("wodubao.user.logout", args, false, true,false);
            // Returns true only when result is exactly "1". A missing key or any other value gives
            // false.
            return jsonObj.ContainsKey("result") && ExtensionJson2Model.GetValue(jsonObj, "result") == "1";
        }
        #endregion

        #region 用户信息 +UserInfo GetUserInfo()

        /// <summary>
        /// 获取用户信息
        /// </summary>
        /// <returns></returns>
        public UserInfo GetUserInfo()
        {
            // No token is passed, so the request is made with its fourth flag set to true.
            return GetUserInfo(api.Current_Userid);
        }

        /// <summary>
        /// 获取用户信息
        /// </summary>
        /// <param name="userId"></param>
        /// <returns></returns>
        public UserInfo GetUserInfo(string userId, string sessionToken = null)
        {
            Dictionary<string, string> args = new Dictionary<string, string>(){
            { "uid",userId}
            };
            // session_token is added only when a non-empty token is supplied. The fourth request
            // argument is true exactly when it is not.
            if (!string.IsNullOrEmpty(sessionToken))
            {
                args.Add("session_token", sessionToken);
            }
            JsonValue jsonObj = api.RequestJsonApi("wodubao.user.info", args, false, string.IsNullOrEmpty(sessionToken), true);
            // When the reply lacks a UserName key, an empty UserInfo is returned instead of null,
            // so callers test username for emptiness.
            return !jsonObj.ContainsKey("UserName") ? new UserInfo() : ExtensionJson2Model.ToUserInfo(jsonObj);
        }

        #endregion

        #region 用户注册接口 +loginUser Register(string _userName,string _password,bool updateDb=true)
        /// <summary>
        /// 用户注册接口
        /// </summary>
        /// <param name="_userName"></param>
        /// <param name="_password"></param>
        /// <returns></returns>
        public loginUser Register(string userName, string password, bool updateDb = true)
        {
            Dictionary<string, string> args = new Dictionary<string, string>()
            {
                {"uname",userName},
                {"pwd",api.EncryptPassword(password)}
            };

            JsonValue jsonObj = api.RequestJsonApi("wodubao.user.register", args);
            // Success needs both a data key and errno equal to "0". On failure the server's errno
            // is kept and errmsg is set to "Api Fail : Register".
            loginUser _loginUser = jsonObj.ContainsKey("data") && ExtensionJson2Model.GetValue(jsonObj, "errno") == "0"
             ? ExtensionJson2Model.ToLoginUser(jsonObj["data"], "session_token")
             : new loginUser() { errno = ExtensionJson2Model.GetValue(jsonObj, "errno"), errmsg = "Api Fail : Register" };
            if (updateDb && _loginUser != null && !string.IsNullOrEmpty(_loginUser.token))
            {//更新本地数据库
                // Only the id, name and token from the registration reply are saved; every other
                // profile field stays at its default.
                UserInfo _userInfo = new UserInfo()
                {
                    userid = _loginUser.uid,
                    username = _loginUser.uname,
                    sessiontoken = _loginUser.token
                };
                // As in login, a save result below 1 turns errno into "-2" while the token stays
                // on the returned object.
                if (db.SaveUserInfo(_userInfo) < 1)
                {
                    _loginUser.errno = "-2";
                    _loginUser.errmsg = "Update Db Fail";
                }
            }
            return _loginUser;
        }
        #endregion

        #region 更改用户头像 +bool ModifyUserAva(byte[] photoByte)

        /// <summary>
        /// 更改用户头像(当前用户)
        /// </summary>
        /// <param name="photoByte"></param>
        /// <returns></returns>
        public bool ModifyUserAva(byte[] photoByte)
        {
            return ModifyUserAva(api.Current_Userid, photoByte);
        }

        /// <summary>
        /// 更改用户头像
        /// </summary>
        /// <param name="userId"></param>
        /// <param name="photoByte"></param>
        /// <returns></returns>
        public bool ModifyUserAva(string userId, byte[] photoByte)
        {
            // The photo bytes are sent as base64 text so they fit the string-only argument
            // dictionary. A null array makes Convert.ToBase64String throw ArgumentNullException.
            Dictionary<string, string> args = new Dictionary<string, string>(){
                {"uid",userId},
                {"avatar",Convert.ToBase64String(photoByte)}
            };
            JsonValue jsonObj = api.RequestJsonApi("wodubao.user.register", args, false, true,false);
            // True only when result is exactly "1".
            return jsonObj.ContainsKey("result") && ExtensionJson2Model.GetValue(jsonObj, "result") == "1";
        }
        #endregion

        #region 修改用户资料 +UserInfo ModifyUserInfo(UserInfo _userInfo,bool updateDb=true)

        /// <summary>
        /// 修改用户资料
        /// </summary>
        /// <param name="_userInfo"></param>
        /// <returns></returns>
        public UserInfo ModifyUserInfo(UserInfo _userInfo, bool updateDb = true)
        {
            // This writes into the caller's own object, so the caller sees the filled-in userid
            // afterwards.
            if (string.IsNullOrEmpty(_userInfo.userid))
            {
                _userInfo.userid = api.Current_Userid;
            }
            // companyname is always sent as an empty string, whatever the profile holds.
            Dictionary<string, string> args = new Dictionary<string, string>()
            {
                {"uid",_userInfo.userid},
                {"realname",_userInfo.realname},
                {"telphone",_userInfo.telphone},
                {"zipcode",_userInfo.zipcode},
                {"province",_userInfo.province},
                {"city",_userInfo.city},
                {"country",_userInfo.country},
                {"street",_userInfo.street},
                {"doorplate",_userInfo.doorplate},
                {"cellnumber",_userInfo.cellnumber},
                {"companyname",string.Empty}
            };

            JsonValue jsonObj = api.RequestJsonApi("wodubao.user.modifyinfo", args, true, true,true);
            UserInfo _retUserInfo = new UserInfo();
            // Any exception while converting the reply is swallowed, leaving the empty UserInfo
            // created above.
            try
            {
                _retUserInfo = !jsonObj.ContainsKey("UserName") ? new UserInfo() : ExtensionJson2Model.ToUserInfo(jsonObj);
            }
            catch { }
            //更新数据库
            if (updateDb && _retUserInfo != null && !string.IsNullOrEmpty(_retUserInfo.username))
            {
                // The row saved is the caller's _userInfo with the values just sent, not
                // _retUserInfo parsed from the reply. The save result is ignored.
                db.SaveUserInfo(_userInfo);
            }
            return _retUserInfo;
        }
        #endregion
        #region 修改用户密码 +bool ModifyUserPassword(string oldPwd,string newPwd)
        public bool ModifyUserPassword(string oldPwd, string newPwd)
        {
            // Fills in the current user's id and name from api.
            return ModifyUserPassword(api.Current_Userid, api.Current_UserName, oldPwd, newPwd);
        }
        public bool ModifyUserPassword(string userId, string userName, string oldPwd, string newPwd)
        {
            // Both passwords are encrypted the same way before sending.
            Dictionary<string, string> args = new Dictionary<string, string>()
            {
                {"uid",userId},
                {"uname",userName},
                { "oldpwd",api.EncryptPassword(oldPwd)},
                {"newpwd",api.EncryptPassword(newPwd)}
            };
            JsonValue jsonObj = api.RequestJsonApi("wodubao.user.modifypwd", args, false, true,true);
            // True only when errno is exactly "0".
            return jsonObj.ContainsKey("errno") && ExtensionJson2Model.GetValue(jsonObj, "errno") == "0";
        }
        #endregion

        #region 用户订阅的报纸列表 +List<newspaperPush> GetUserNewspaperList(string userId,string userName)

        /// <summary>
        /// 用户订阅的报纸列表
        /// </summary>
        /// <param name="userId"></param>
        /// <param name="userName"></param>
        /// <returns></returns>
        public List<newspaperPush> GetUserNewspaperList(string userId, string userName)
        {
            Dictionary<string, string> args = new Dictionary<string, string>()
            {
                {"uid",userId},
                {"uname",userName}
            };
            JsonValue jsonObj = api.RequestJsonApi("wodubao.user.papers", args,false, true,true);
            // A reply without RecordList yields an empty list rather than null.
            return !jsonObj.ContainsKey("RecordList") ? new List<newspaperPush>() : ExtensionJson2Model.ToNewspaperPushList(jsonObj["RecordList"]);
        }
        #endregion

        #region 获得用户收藏 GetUserFavorite(string userId)

        public List<ReadMark> GetUserFavorite(string userId)
        {
            // Reads local read marks only; no remote request is made.
            return db.GetReadMarkByUserId(userId);
        }
        #endregion

        #region 获取当前登陆用户 +UserInfo GetCurrentLoginUser()

        /// <summary>
        /// 获取当前登陆用户
        /// </summary>
        /// <returns></returns>
        public UserInfo GetCurrentLoginUser()
        {
            // Returns whatever BaseApi currently holds, without contacting the server.
            return api.Current_UserInfo;
        }
        #endregion

        #region 删除用户信息 + int DeleteUserInfo()

        /// <summary>
        /// 删除用户信息
        /// </summary>
        /// <returns></returns>
        public int DeleteUserInfo()
        {
            // Deletes local user data through db only; the remote account is not affected.
            return db.DeleteUserInfo();
        }
        #endregion

        #region 获取用户手机号 +string GetUserMobilePhone()

        /// <summary>
        /// 获取用户手机号
        /// </summary>
        /// <returns></returns>
        public string GetUserMobilePhone()
        {
            // A fresh GUID with its hyphens removed gives a 32-character hex key, so each request
            // carries a new unikey.
            string key =Guid.NewGuid().ToString();
            string url = "http://paper.example/api/PhoneHandler.ashx?act=justnum&unikey=" + key.Replace("-", string.Empty);
            string phone = string.Empty;
            // Any failure of the request is swallowed, so the caller gets an empty string when no
            // phone is returned.
            try
            {
                phone = WebHelper.RequestUrl(url, null, false, false);
            }
            catch { }
            return phone;
        }

        #endregion

        #region 检查用户是否有权限阅读该版 +JsonValue CheckIssueAuth(string issueid,string phone)

        /// <summary>
        /// 检查用户是否有权限阅读该版
        /// </summary>
        /// <param name="issueid"></param>
        /// <param name="phone"></param>
        /// <returns></returns>
        public JsonValue CheckIssueAuth(string issueid, string phone)
        {
            // Unlike CheckIssueAuthString, this sends no spnumber and returns the parsed JSON
            // instead of raw text.
            Dictionary<string, string> args = new Dictionary<string, string>() { 
            {"uid",api.Current_Userid},
            {"issmsproduct","1"},//是否短信产品(1：是 ，2：否)
            {"phone",phone},//用户注册手机号码
            {"nid",issueid}
            };
            JsonValue jsonObj = api.RequestJsonApi("wodubao.paper.checkauth", args,false,false,false);
            return jsonObj;
        }
        /// <summary>
        /// 检查用户是否有权限阅读该版(返回原样的字符串,refreorder用)
        /// </summary>
        /// <param name="issueid"></param>
        /// <param name="phone">手机号码</param>
        /// <returns></returns>
        public string CheckIssueAuthString(string issueid, string phone)
        {
            Dictionary<string, string> args = new Dictionary<string, string>() { 
            {"uid",api.Current_Userid},
            {"issmsproduct","2"},//是否短信产品(1：是 ，2：否)
            {"phone",phone},//用户注册手机号码
            {"spnumber",api.ApiConfig_SpNumber},//手机报产品价格列表
            {"nid",issueid}
            };
            // The reply text is returned without parsing, for callers that need it unchanged.
            string result = api.RequestApi("wodubao.paper.checkauth", args,false,false,false);
            return result;
        }
        #endregion

        #region 获取手机报产品价列表 +List<spninfos> GetUserSpnInfos(string spnumberString)

        /// <summary>
        /// 获取手机报产品价列表
        /// </summary>
        /// <param name="spnumberString"></param>
        /// <returns></returns>
        public List<spninfos> GetUserSpnInfos(string spnumberString)
        {
            // Parses the given string locally; no request is made. A missing "default" key yields
            // an empty list.
            JsonValue jsonObj = api.JsonStr2JsonObj(spnumberString);
            List<spninfos> spnins = !jsonObj.ContainsKey("default") ? new List<spninfos>() : ExtensionJson2Model.ToSpninfosList(jsonObj["default"]);
            List<spninfos> spnins_ = new List<spninfos>();
            bool flag = false;
            // Keeps only the first entry whose feevalue lies between 300 and 900 inclusive; all
            // other entries pass through in order. For example, fees 200, 500, 800, 1000 give 200,
            // 500, 1000.
            foreach (spninfos objmodel in spnins)
            {
                if (objmodel.feevalue >= 300f && objmodel.feevalue <= 900f)
                {
                    if (!flag)
                    {
                        spnins_.Add(objmodel);
                        flag = true;
                    }
                    continue;
                }
                spnins_.Add(objmodel);
            }
            return spnins_;
        }
        #endregion

        #region 判断是否需要登录  + int GetUserByLogin()

        public int GetUserByLogin()
        {
            // Sent with no arguments. The result stays 0 when the reply lacks a result key.
            JsonValue jsonObj = api.RequestJsonApi("wodubao.user.needlog", null, false, false, false);
            int result = 0;
            if (jsonObj.ContainsKey("result"))
            {
                result = Convert.ToInt32(ExtensionJson2Model.GetValue(jsonObj, "result"));
            }
            return result;
        }
        #endregion

        #region 检查是否已支付该订单 + bool CheckOrderAuth(string orderid)

        /// <summary>
        /// 检查是否已支付该订单
        /// </summary>
        /// <param name="orderid"></param>
        /// <returns></returns>
        public bool CheckOrderAuth(string orderid)
        {
            Dictionary<string, string> args = new Dictionary<string, string>() { 
            {"uid",api.Current_Userid},
            {"orderid",orderid}//订单号
            };
            JsonValue jsonObj = api.RequestJsonApi("wodubao.business.ispay", args, false, true, false);
            // Only a PayState of exactly "1" counts as paid. A missing key or any other value
            // returns false.
            if (jsonObj.ContainsKey("PayState"))
            {
                string result = ExtensionJson2Model.GetValue(jsonObj, "PayState");
                if (result == "1")
                    return true;
                else
                    return false;
            }
            return false;
        }
        #endregion
    }
}
