/*
 * Sends HTTP requests and returns the reply body as text, keeps a file cache keyed by name, and
 * checks connectivity and the user's phone number. Both RequestUrl overloads end in Send, which
 * posts when it is given a body, otherwise issues a GET, and reads every reply as UTF-8. Each
 * cached value is a separate file under external storage, and the file's last write time is the
 * only age record GetCacheByKey checks.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using Android.Content;
using Android.Net;
using Android.Telephony;
using TorleVex.Data;

namespace TorleVex
{
    /// <summary>
    /// 网络请求、文件缓存（外部存储 dranorio/cache_file，文件名即缓存键）、网络检查
    /// </summary>
    public static class WebHelper
    {
        #region 网络请求

        /// <summary>
        /// GET（参数放在查询串）或 POST（参数放在表单）请求，返回内容文本。
        /// 最后一个参数调用处总为 false，不起作用。
        /// </summary>
        public static string RequestUrl(string url, Dictionary<string, string> requestParams, bool isPost, bool flag)
        {
            // Keys and values are percent-encoded and null values become empty, e.g. {a: "x y", b:
            // null} gives "a=x%20y&b=".
            string query = requestParams == null ? string.Empty
                : string.Join("&", requestParams.Select(c => UrlEncode(c.Key) + "=" + UrlEncode(c.Value)));
            if (isPost)
            {
                // The same query text becomes the UTF-8 body; an empty dictionary posts a
                // zero-length body rather than switching to GET.
                return Send(url, "application/x-www-form-urlencoded", Encoding.UTF8.GetBytes(query));
            }
            if (query.Length > 0)
            {
                // Appends with & when the URL already has a query, e.g. "list?p=1" plus "n=2"
                // gives "list?p=1&n=2".
                url += (url.Contains("?") ? "&" : "?") + query;
            }
            return Send(url, null, null);
        }

        /// <summary>
        /// POST 原始数据（如图片），返回内容文本
        /// </summary>
        public static string RequestUrl(string url, byte[] postData)
        {
            return Send(url, "application/octet-stream", postData);
        }

        static string Send(string url, string contentType, byte[] body)
        {
            var request = (HttpWebRequest)WebRequest.Create(url);
            // Only a body makes the request a POST; with a null body it stays a GET.
            if (body != null)
            {
                request.Method = "POST";
                request.ContentType = contentType;
                request.ContentLength = body.Length;
                using (Stream stream = request.GetRequestStream())
                {
                    stream.Write(body, 0, body.Length);
                }
            }
            // GetResponse throws WebException for error status codes and network failures, and
            // nothing here catches it; the response and reader are both disposed once the text is
            // read.
            using (var response = (HttpWebResponse)request.GetResponse())
            using (var reader = new StreamReader(response.GetResponseStream(), Encoding.UTF8))
            {
                return reader.ReadToEnd();
            }
        }

        public static string UrlEncode(string text)
        {
            // EscapeDataString leaves only unreserved characters, so a space becomes %20, not +.
            return string.IsNullOrEmpty(text) ? string.Empty : System.Uri.EscapeDataString(text);
        }

        #endregion

        #region 缓存

        static string CacheFolder
        {
            get
            {
                // Every read of this property makes sure the folder exists; CreateDirectory does
                // nothing when it is already there.
                string folder = Path.Combine(Android.OS.Environment.ExternalStorageDirectory.AbsolutePath, "dranorio", "cache_file");
                Directory.CreateDirectory(folder);
                return folder;
            }
        }

        /// <summary>
        /// 取缓存。checkAge 为 true 时只取 cacheTime 分钟内存入的缓存；为 false 时不论存入多久（无网络时读取）。
        /// 没有缓存时返回 null。
        /// </summary>
        public static string GetCacheByKey(string key, bool checkAge, long cacheTime)
        {
            // The key is used as the file name as it stands, so it has to be a valid name without
            // path separators.
            string file = Path.Combine(CacheFolder, key);
            if (!File.Exists(file))
                return null;
            // A cache counts as expired once its write time plus cacheTime minutes is not after
            // now, e.g. written at 10:00 with cacheTime 30 it is served until just before 10:30; a
            // cacheTime of 0 or less always misses.
            if (checkAge && File.GetLastWriteTimeUtc(file).AddMinutes(cacheTime) <= DateTime.UtcNow)
                return null;
            return File.ReadAllText(file, Encoding.UTF8);
        }

        /// <summary>
        /// 存入缓存，存入的时间即文件的修改时间
        /// </summary>
        public static void SetCacheByKey(string key, string value)
        {
            string file = Path.Combine(CacheFolder, key);
            // A null value is stored as an empty file and later reads back as "", not null.
            File.WriteAllText(file, value ?? string.Empty, Encoding.UTF8);
            // The write time is set explicitly so that the age check counts from this save.
            File.SetLastWriteTimeUtc(file, DateTime.UtcNow);
        }

        public static void DeleteCacheByKey(string key)
        {
            string file = Path.Combine(CacheFolder, key);
            if (File.Exists(file))
                File.Delete(file);
        }

        #endregion

        #region 设备

        /// <summary>
        /// 是否有网络连接
        /// </summary>
        public static bool CheckNetWork(Context context)
        {
            var manager = (ConnectivityManager)context.GetSystemService(Context.ConnectivityService);
            // ActiveNetworkInfo is null when there is no active network, which counts as offline.
            NetworkInfo info = manager.ActiveNetworkInfo;
            return info != null && info.IsConnected;
        }

        /// <summary>
        /// 用户的手机号；没有时为本机号码，再没有时为用户名（都没有时为空字符串）
        /// </summary>
        public static string GetUserPhoneNumber(Context context, UserInfo userInfo)
        {
            if (userInfo != null && !string.IsNullOrEmpty(userInfo.telphone))
                return userInfo.telphone;
            string phoneno = null;
            try
            {//未插入SIM卡时会报错
                // A null Line1Number throws here and is caught, leaving phoneno null for the next
                // fallback; "+86" is removed wherever it appears in the number.
                phoneno = ((TelephonyManager)context.GetSystemService(Context.TelephonyService)).Line1Number.Replace("+86", string.Empty);
            }
            catch (Exception)
            {
            }
            if (!string.IsNullOrEmpty(phoneno))
                return phoneno;
            return userInfo == null ? string.Empty : userInfo.username ?? string.Empty;
        }

        #endregion
    }
}
