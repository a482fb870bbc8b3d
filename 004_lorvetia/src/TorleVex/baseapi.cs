/*
 * Builds, signs, sends and parses requests to a single REST endpoint, and holds the password
 * helpers used with it. RequestJsonApi is the usual entry point. It may first consult a WebHelper
 * cache keyed by an MD5 of the method name and parameters. It then calls RequestApi, which adds
 * the common fields, an optional signature from Sign and the session token. The reply is turned
 * into a JsonValue through IsJson and JsonStr2JsonObj. The Current_ properties read the stored
 * user from the local database on every access. EncryptPassword and DecryptPassword must agree on
 * salt layout and key derivation.
 */
using System;
using System.Text;
using System.IO;
using System.Security.Cryptography;
using System.Json;

using TorleVex.Data;
using System.Collections.Generic;
using System.Linq;

namespace TorleVex
{
    /// <summary>
    /// 接口基础类
    /// </summary>
    public class BaseApi
    {
        
        private Encoding encoding = Encoding.UTF8;

        #region 初始化构造
        /// <summary>
        /// apikey : 分配的apiKey
        /// V:1.0
        /// alt : json
        /// signKey : 正式接口加密
        /// DranorioSignKey ： 测试接口加解密
        /// </summary>
        /// <param name="apiKey">分配的apiKey</param>
        /// <param name="v">api的版本</param>
        /// <param name="alt">返回数据方式</param>
        /// <param name="signKey">接口加解密私钥</param>
        /// <param name="dranorioKey">用户登录私钥</param>
        public BaseApi(String apiKey = null, String v = null, String alt = null, string signKey = null, string dranorioKey = null)
        {
            //分配的apikey
            if (!String.IsNullOrEmpty(apiKey))
            {
                // Each setting takes its argument when that is non-null and non-empty and its
                // fixed default otherwise; the endpoint and subscription number properties at the
                // end are set whatever the arguments.
                ApiConfig_ApiKey = apiKey;
            }
            else
            {
                ApiConfig_ApiKey = "YOUR_API_KEY";
            }
            //api的版本,默认为 1.0 
            if (!String.IsNullOrEmpty(v))
            {
                ApiConfig_V = v;
            }
            else
            {
                ApiConfig_V = "1.0";
            }
            //返回数据方式 json
            if (!String.IsNullOrEmpty(alt))
            {
                ApiConfig_Alt = alt;
            }
            else
            {
                ApiConfig_Alt = "json";
            }

            if (!string.IsNullOrEmpty(signKey))
            {
                ApiConfig_SignKey = signKey;
            }
            else
            {
                ApiConfig_SignKey = "YOUR_SIGN_KEY";
            }
            if (!string.IsNullOrEmpty(dranorioKey))
            {
                ApiConfig_DranorioKey = dranorioKey;
            }
            else
            {
                ApiConfig_DranorioKey = "YOUR_PASSWORD_KEY";
            }
            
            //接口url
            ApiConfig_Url = "http://api.newsreader.example/rest/server";
            //订报短信订阅号
            ApiConfig_SpNumber = "10600000000";
        }
        #endregion

        #region 六个基础参数
        /// <summary>
        /// 分配的apikey
        /// </summary>
        public string ApiConfig_ApiKey { set; get; }
        /// <summary>
        /// api的版本,默认为 1.0 
        /// </summary>
        public string ApiConfig_V { set; get; }
        /// <summary>
        /// 返回数据方式 json
        /// </summary>
        public string ApiConfig_Alt { set; get; }
        /// <summary>
        /// 接口url
        /// </summary>
        public string ApiConfig_Url { set; get; }
        /// <summary>
        /// 接口签名私钥
        /// </summary>
        public string ApiConfig_SignKey { set; get; }
        /// <summary>
        /// 用户登录私钥
        /// </summary>
        public string ApiConfig_DranorioKey { set; get; }
        /// <summary>
        /// 订报短信订阅号
        /// </summary>
        public string ApiConfig_SpNumber { set; get; }    

        #endregion
    
        #region 网络请求

        /// <summary>
        /// 发送接口请求（公有用户信息4个参数）
        /// </summary>
        /// <param name="doMethod">接口方法名</param>
        /// <param name="requestParams">请求时需要附带的参数</param>
        /// <param name="isPost">是否以POST方式提交</param>
        /// <param name="needToken">是否需要会员认证sessiontoken(只有存在token，POST方式才能生效)</param>
        /// <param name="needSign">是否需要签名Sign</param>
        /// <returns>返回接口返回内容</returns>
        public string RequestApi(String doMethod, Dictionary<string, string> requestParams = null, bool isPost = false, bool needToken = false, bool needSign = false)
        {
            string result = string.Empty;

            // A supplied dictionary is modified in place, and Dictionary.Add throws
            // ArgumentException if it already holds any common key, so one dictionary cannot be
            // passed to two calls.
            requestParams = requestParams ?? new Dictionary<string, string>();
            //添加公共头
            requestParams.Add("do_method", doMethod);
            requestParams.Add("api_key", ApiConfig_ApiKey);
            requestParams.Add("v", ApiConfig_V);
            requestParams.Add("alt", ApiConfig_Alt);

            // sign_method is added before Sign runs and so is signed. Sign drops session_token,
            // sorts the rest by key, joins key=value pairs with no separator, appends the signing
            // key and returns uppercase MD5: for {b=2, a=1} it hashes a=1b=2 plus the key.
            if (needSign)
            {
                requestParams.Add("sign_method", "md5");//sign_method固定为md5
                string sign = Sign(requestParams);
                requestParams.Add("sign", sign);
            }
            //如果是需要Token的请求
            if (needToken)
            {
                requestParams.Add("session_token", this.Current_SessionToken);
            }

            // Any exception from the HTTP call is swallowed and result stays empty, so callers see
            // a network failure as an empty string.
            try
            {
                result = WebHelper.RequestUrl(ApiConfig_Url, requestParams, isPost, false);
            }
            catch(Exception)
            {
            }
            return result;
        }

        /// <summary>
        /// 发送接口请求（公有用户信息4个参数）
        /// </summary>
        /// <param name="doMethod">接口方法名</param>
        /// <param name="requestParams">请求时需要附带的参数</param>
        /// <param name="isPost">是否以POST方式提交</param>
        /// <param name="needToken">是否需要会员认证sessiontoken(只有存在token，POST方式才能生效)</param>
        /// <param name="needSign">是否需要签名Sign</param>
        /// <param name="isCache">是否使用缓存，默认为false</param>
        /// <param name="cacheTime">缓存时间，默认为0</param>
        /// <returns>返回接口返回内容</returns>
        public JsonValue RequestJsonApi(String doMethod, Dictionary<string, string> requestParams = null, bool isPost = false, bool needToken = false, bool needSign = false, bool isCache = false, long cacheTime = 0)
        {
            string result = string.Empty;

            #region 缓存

            // The key is computed even when caching is off, because the catch below deletes by it.
            string cacheKey = doMethod;
            cacheKey = MD5Hash(cacheKey) + "_canclearcache_";
            //使用缓存
            if (isCache)
            {
                if (requestParams != null)
                {
                    // With parameters the key covers them in dictionary order as k=v pairs joined
                    // by &, appended straight after the method name: dranorio.app.hots with
                    // {page=2} hashes dranorio.app.hotspage=2. This runs before RequestApi appends
                    // the common fields, so they never enter the key.
                    cacheKey = MD5Hash(doMethod + string.Join("&", requestParams.Select(c => c.Key + "=" + c.Value))) + "_canclearcache_";
                }

                // With a nonzero cacheTime a stored reply is looked up first, passing the time to
                // WebHelper; with zero the network is tried first.
                if (cacheTime != 0)
                {
                    result = WebHelper.GetCacheByKey(cacheKey, isCache, cacheTime);
                }

                if (string.IsNullOrEmpty(result))
                {
                    result = this.RequestApi(doMethod, requestParams, isPost, needToken, needSign);
                    if (!string.IsNullOrEmpty(result))
                    {
                        // Only JSON-shaped text is stored, so a non-JSON reply never replaces a
                        // cached entry.
                        if (IsJson(result))
                        {
                            WebHelper.SetCacheByKey(cacheKey, result);
                        }
                    }
                    else if (cacheTime == 0)
                    {
                        //无缓存时间：请求不到时取缓存
                        result = WebHelper.GetCacheByKey(cacheKey, false, 0) ?? string.Empty;
                    }
                }
            }
            else
            {
                result = RequestApi(doMethod, requestParams, isPost, needToken, needSign);
            }

            #endregion

            //Json格式校验
            var jsonObj = null as JsonValue;
            try
            {
                // Text that fails the brace check becomes an empty JsonObject rather than null.
                if (IsJson(result))
                {
                    jsonObj = JsonStr2JsonObj(result);
                }
                else
                {
                    jsonObj = JsonStr2JsonObj(null);
                }

            }
            catch(Exception)
            {
                // Braces matched but parsing failed: the entry under this key is deleted so the
                // same text is not served from cache again, and an empty object is returned.
                WebHelper.DeleteCacheByKey(cacheKey);
                jsonObj = JsonStr2JsonObj(null);
            }
            return jsonObj;
        }

        /// <summary>
        /// 判断是否为JSON数据
        /// </summary>
        /// <param name="input">原字符串</param>
        /// <returns>判断为True，否则为False</returns>
        public bool IsJson(string input)
        {
            // Only the first and last characters after trimming are checked, not the content; a
            // null input throws NullReferenceException. For example, " [1,2] " passes and {"a":1
            // does not.
            input = input.Trim();
            return (input.StartsWith("{") && input.EndsWith("}")) || //For object
                (input.StartsWith("[") && input.EndsWith("]")); //For array
        }

        /// <summary>
        /// 字符串转换为JsonValue，空字符串返回默认的 { }
        /// </summary>
        public JsonValue JsonStr2JsonObj(string jsonStr)
        {
            //返回一个默认的 JsonValue
            JsonValue jsonValue = new JsonObject();
            if (!string.IsNullOrEmpty(jsonStr))
            {
                try
                {
                    var reader = new StreamReader(new MemoryStream(System.Text.Encoding.UTF8.GetBytes(jsonStr)));
                    // Load returns whatever value the text holds, so an array reply comes back as
                    // a JsonArray, not a JsonObject.
                    jsonValue = JsonValue.Load(reader);
                }
                catch(Exception ex)
                {
                    throw ex;
                }
            }

            return jsonValue;
        }

        #endregion

        #region 加密算法

        /// <summary>
        /// 签名最终版本
        /// </summary>
        /// <param name="requestParams"></param>
        /// <returns></returns>
        public string Sign(Dictionary<string, string> requestParams)
        {
            //按接口方法名进行排序
            var sortedQuery = requestParams.Where(c => c.Key != "session_token").OrderBy(c => c.Key).Select(c => c.Key + "=" + c.Value);

            //方法名连接起来
            string _key = string.Join("", sortedQuery);
            //加上签名私钥最终款并进行md5加密
            string minKey = _key + this.ApiConfig_SignKey;
            //大写最终md5值
            return MD5Hash(minKey).ToUpper();
        }

        /// <summary>
        /// 字符串md5加密
        /// </summary>
        /// <param name="strText"></param>
        /// <returns></returns>
        public string MD5Hash(string strText)
        {
            //MD5  
            MD5 md5 = new MD5CryptoServiceProvider();
            byte[] tmpByte = encoding.GetBytes(strText);
            byte[] hashText = md5.ComputeHash(tmpByte);

            string strHashText = null;
            // Each of the 16 hash bytes becomes two hex digits: ToString("x") drops a leading
            // zero, so 0x0A gives a and is padded to 0a, keeping the result 32 characters.
            for (int i = 0; i < hashText.Length; i++)
            {
                string x = hashText[i].ToString("x");
                if (x.Length == 1)
                {
                    x = "0" + x;
                }
                strHashText += x;
            }

            return strHashText.ToUpper();
        }

        /// <summary>
        /// 密码md5加盐加密
        /// </summary>
        /// <param name="txt">原密码</param>
        /// <returns>加密后密码</returns>
        public string EncryptPassword(string txt)
        {
            byte[] randomBytes = new byte[4];
            using (RNGCryptoServiceProvider rng = new RNGCryptoServiceProvider())
            {
                rng.GetBytes(randomBytes);
            }
            // A uint mod 899999 is 0 to 899998, so the salt is 100000 to 999998 and always six
            // digits, which the fixed three-character splits below depend on.
            string salt = (100000 + BitConverter.ToUInt32(randomBytes, 0) % 899999).ToString();
            // The XOR key is the 32-character uppercase MD5 hex of the login key plus the salt,
            // used as its encoded bytes.
            string key = MD5Hash(ApiConfig_DranorioKey + salt);

            StringBuilder md5User = new StringBuilder();

            byte[] txtByte = encoding.GetBytes(txt);
            byte[] keyByte = encoding.GetBytes(key);

            // cpyByteArray is the same array as txtByte, so the XOR rewrites the encoded password
            // in place, with key bytes repeating every 32 positions.
            var cpyByteArray = txtByte;
            for (int i = 0; i < cpyByteArray.Length; i++)
            {
                cpyByteArray[i] = (byte)(cpyByteArray[i] ^ keyByte[i % keyByte.Length]);
            }

            // The output is the first three salt digits, two lowercase hex digits per byte, then
            // the last three salt digits: salt 123456 and a two-byte password give 123, four hex
            // digits, 456, ten characters in all.
            md5User.Append(salt.Substring(0, 3));
            foreach (byte b in cpyByteArray)
            {
                md5User.AppendFormat("{0:x2}", b);
            }
            md5User.Append(salt.Substring(3, 3));

            return md5User.ToString();
        }

        /// <summary>
        /// 密码解密
        /// </summary>
        /// <param name="txt">加密后密码</param>
        /// <returns>原密码</returns>
        public string DecryptPassword(string txt)
        {
            // Rebuilds the salt from the first and last three characters; input shorter than six
            // characters makes Substring throw.
            var salt = txt.Substring(0, 3) + txt.Substring(txt.Length - 3, 3);
            txt = txt.Substring(0, txt.Length - 3);
            txt = txt.Substring(3, txt.Length - 3);
            int totLen = txt.Length;

            byte[] txtArray = new byte[totLen / 2];
            for (int i = 0; i < totLen / 2; i++)
            {
                // Each two-character pair is parsed as base-16 into one byte; an odd trailing
                // character is ignored because the length is halved with integer division.
                txtArray[i] = (byte)Convert.ToInt32(txt.Substring(i * 2, 2), 16);
            }
            // The key is derived the same way as in EncryptPassword, so XOR with it restores the
            // original encoded bytes.
            var keyStr = MD5Hash(ApiConfig_DranorioKey + salt).ToUpper();
            byte[] keyArray = encoding.GetBytes(keyStr);

            var cpyByteArray = txtArray;
            for (int i = 0; i < cpyByteArray.Length; i++)
            {
                cpyByteArray[i] = (byte)(cpyByteArray[i] ^ keyArray[i % keyArray.Length]);
            }

            return encoding.GetString(cpyByteArray);
        }

        #endregion

        /// <summary>
        /// 读账户的用户信息
        /// </summary>
        public UserInfo Current_UserInfo
        {
            get
            {
                // Each access builds a new DaoService and takes the first stored user, so every
                // Current_ property below queries the database again.
                IDaoService db = new DaoService();
                return db.GetUserInfo().FirstOrDefault();
            }
        }

        /// <summary>
        /// 当前用户的token
        /// </summary>
        public string Current_SessionToken
        {
            get
            {
                var userInfo = this.Current_UserInfo;
                // With no stored user the token is empty, and RequestApi then sends an empty
                // session_token.
                return userInfo != null ? userInfo.sessiontoken : string.Empty;
            }
        }
        /// <summary>
        /// 当前用户编号
        /// </summary>
        public string Current_Userid
        {
            get
            {
                var userInfo = this.Current_UserInfo;
                return userInfo != null ? userInfo.userid : string.Empty;
            }
        }

        /// <summary>
        /// 当前用户名
        /// </summary>
        public string Current_UserName
        {
            get
            {
                var userInfo = this.Current_UserInfo;
                return userInfo != null ? userInfo.username : string.Empty;
            }
        }

        #region 根据 json 对象

        private T Json2Model<T>(JsonObject jsonObj, string modelKey, string successKey, string successValue, string keyValueRelation= "=")
        {
            T model = default(T);
            var sucCondition = false;

            var jValue = jsonObj[successKey];
            if (jValue != null)
            {
                switch (keyValueRelation)
                {
                    case "=":
                        sucCondition = (jValue.ToString() == successValue);
                        break;
                    case "!=":
                        sucCondition = (jValue.ToString() != successValue);
                        break;
                }
            }

            return model;
        }

        #endregion
    }
}
