/*
 * Turns parsed System.Json values from the server into model objects. Fill creates the target
 * through its parameterless constructor and walks its writable properties, finding each key by
 * name with Find and converting the value from Text; strings, numbers, dates and nested plain
 * classes are set this way. FillList runs Fill on each non-null element that Items draws from an
 * array, and gives an empty list for anything else. The public To… methods build on these, then
 * overwrite a few properties from keys the caller names, such as the token, logo, title or ids.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Json;
using System.Reflection;
using TorleVex.Data;
using TorleVex.Model;
using lorvetia;

namespace TorleVex
{
    /// <summary>
    /// 接口返回的 Json 转为实体。实体的属性按同名（不分大小写）的键取值；
    /// 参数给出的键（标题、ID、Logo、文章列表、token）另行取值。
    /// </summary>
    public static class ExtensionJson2Model
    {
        #region 取值

        /// <summary>
        /// 对象中不分大小写地找键，找不到返回 null
        /// </summary>
        static JsonValue Find(JsonValue v, string key)
        {
            // A value that is not an object, or a null key, gives null just as a missing key does.
            var obj = v as JsonObject;
            if (obj == null || key == null)
                return null;
            // The exact key is tried first; the scan runs only when casing differs, e.g. "Title"
            // still finds "title", and if several keys differ only by case the first enumerated
            // wins.
            if (obj.ContainsKey(key))
                return obj[key];
            foreach (KeyValuePair<string, JsonValue> item in obj)
            {
                if (string.Equals(item.Key, key, StringComparison.OrdinalIgnoreCase))
                    return item.Value;
            }
            return null;
        }

        static string Text(JsonValue jv)
        {
            if (jv == null)
                return null;
            // Strings come back without quotes; any other kind comes back as its JSON text, e.g.
            // the number 12 gives "12" and a nested object gives its JSON.
            return jv.JsonType == JsonType.String ? (string)jv : jv.ToString();
        }

        /// <summary>
        /// 取键的值，字符串不带引号，数字为其数字文本；没有该键时返回 null
        /// </summary>
        public static string GetValue(this JsonValue v, string key)
        {
            return Text(Find(v, key));
        }

        static IEnumerable<JsonValue> Items(JsonValue v)
        {
            var array = v as JsonArray;
            // A missing or non-array value gives an empty sequence instead of an error, so every
            // list method returns an empty list for it.
            if (array == null)
                yield break;
            foreach (JsonValue item in array)
            {
                // JSON nulls inside the array are skipped, so the list can be shorter than the
                // array.
                if (item != null)
                    yield return item;
            }
        }

        /// <summary>
        /// 按属性名填充实体的字符串、数字、日期属性及对象属性
        /// </summary>
        static object Fill(Type type, JsonValue v)
        {
            // The type needs a public parameterless constructor or CreateInstance throws;
            // properties with no matching key keep their constructor defaults.
            object model = Activator.CreateInstance(type);
            foreach (PropertyInfo p in type.GetProperties())
            {
                if (!p.CanWrite)
                    continue;
                JsonValue jv = Find(v, p.Name);
                if (jv == null)
                    continue;
                // Nullable properties are converted as their underlying type, so an int? is parsed
                // like an int.
                Type t = Nullable.GetUnderlyingType(p.PropertyType) ?? p.PropertyType;
                if (t == typeof(string))
                {
                    // Any JSON kind is accepted for a string property, e.g. the number 5 is stored
                    // as "5" and an array as its JSON text.
                    p.SetValue(model, Text(jv), null);
                }
                else if (t.IsClass)
                {
                    // A nested value is filled recursively only if it is a JSON object and the
                    // property type is a constructible class that is not a collection; otherwise
                    // the property keeps its default.
                    if (jv is JsonObject && t.GetConstructor(Type.EmptyTypes) != null && !typeof(System.Collections.IEnumerable).IsAssignableFrom(t))
                        p.SetValue(model, Fill(t, jv), null);
                }
                else
                {
                    string s = Text(jv);
                    // Empty text leaves a value-type property at its default instead of failing to
                    // parse, e.g. "" for an int stays 0.
                    if (string.IsNullOrEmpty(s))
                        continue;
                    // Dates and other value types are parsed with the invariant culture; text that
                    // does not parse, such as "abc" for an int, throws and is not caught here, so
                    // the whole conversion fails.
                    object value = t == typeof(DateTime)
                        ? DateTime.Parse(s, CultureInfo.InvariantCulture)
                        : Convert.ChangeType(s, t, CultureInfo.InvariantCulture);
                    p.SetValue(model, value, null);
                }
            }
            return model;
        }

        static T Fill<T>(JsonValue v) where T : new()
        {
            return (T)Fill(typeof(T), v);
        }

        static List<T> FillList<T>(JsonValue v) where T : new()
        {
            var list = new List<T>();
            foreach (JsonValue item in Items(v))
                list.Add(Fill<T>(item));
            return list;
        }

        #endregion

        #region 用户

        public static loginUser ToLoginUser(this JsonValue v, string tokenKey)
        {
            loginUser model = Fill<loginUser>(v);
            // The token is read from a caller-chosen key and overwrites whatever Fill set for
            // token; if that key is missing, token becomes null.
            model.token = GetValue(v, tokenKey);
            return model;
        }

        public static UserInfo ToUserInfo(this JsonValue v)
        {
            return Fill<UserInfo>(v);
        }

        public static List<newspaperPush> ToNewspaperPushList(this JsonValue v)
        {
            return FillList<newspaperPush>(v);
        }

        public static List<spninfos> ToSpninfosList(this JsonValue v)
        {
            return FillList<spninfos>(v);
        }

        #endregion

        #region App

        /// <summary>
        /// 热门新闻：数组，或其中含有新闻数组的对象
        /// </summary>
        public static List<hotnews> ToHotnewsList(this JsonValue v)
        {
            if (v is JsonObject)
            {
                // For an object, the first property holding an array is taken as the news list
                // whatever its key; an object with no array falls through and gives an empty list.
                foreach (KeyValuePair<string, JsonValue> item in (JsonObject)v)
                {
                    if (item.Value is JsonArray)
                        return FillList<hotnews>(item.Value);
                }
            }
            return FillList<hotnews>(v);
        }

        public static appVersion ToVersion(this JsonValue v)
        {
            return Fill<appVersion>(v);
        }

        public static List<newsPush> ToNewsPushList(this JsonValue v)
        {
            return FillList<newsPush>(v);
        }

        public static List<smsCode> ToSmsCodeList(this JsonValue v)
        {
            return FillList<smsCode>(v);
        }

        #endregion

        #region 报纸

        /// <summary>
        /// 报纸列表，logoKey 是Logo（小图）的键
        /// </summary>
        public static List<newspaper> ToNewspaperList(this JsonValue v, string logoKey)
        {
            var list = new List<newspaper>();
            foreach (JsonValue item in Items(v))
            {
                newspaper model = Fill<newspaper>(item);
                // The logo key is read for each item; when it is missing, the SmallPicture filled
                // by name is kept.
                model.SmallPicture = GetValue(item, logoKey) ?? model.SmallPicture;
                list.Add(model);
            }
            return list;
        }

        public static List<category> ToCategoryList(this JsonValue v)
        {
            return FillList<category>(v);
        }

        /// <summary>
        /// 版面：articleListKey 是文章列表的键，titleKey 标题的键，pageIdKey 版面ID的键。
        /// 文章列表与版面图片总不为 null。
        /// </summary>
        public static page ToPage(this JsonValue v, string articleListKey, string titleKey, string pageIdKey)
        {
            page model = Fill<page>(v);
            // PageId is always overwritten from pageIdKey, so a missing key leaves it null even if
            // a key named PageId was matched by Fill.
            model.PageId = GetValue(v, pageIdKey);
            model.Title = GetValue(v, titleKey) ?? string.Empty;
            // Articles inside a page always use the fixed keys Title and ArticleID; a missing list
            // key makes Find return null, which gives an empty list.
            model.ArticleList = ToArticleList(Find(v, articleListKey), "Title", "ArticleID");
            // When no nested object filled PagePicture, because the key holds plain text or is
            // absent, that text serves as both sizes, so PagePicture is never null though Big and
            // Small may be.
            if (model.PagePicture == null)
            {
                string picture = GetValue(v, "PagePicture");
                model.PagePicture = new pagePicture() { Big = picture, Small = picture };
            }
            return model;
        }

        public static List<page> ToPageList(this JsonValue v, string articleListKey, string titleKey, string pageIdKey)
        {
            var list = new List<page>();
            foreach (JsonValue item in Items(v))
                list.Add(ToPage(item, articleListKey, titleKey, pageIdKey));
            return list;
        }

        public static article ToArticle(this JsonValue v, string titleKey, string idKey)
        {
            article model = Fill<article>(v);
            // Title and ArticleID are replaced from the given keys and become null when those keys
            // are absent.
            model.Title = GetValue(v, titleKey);
            model.ArticleID = GetValue(v, idKey);
            return model;
        }

        public static List<article> ToArticleList(this JsonValue v, string titleKey, string idKey)
        {
            var list = new List<article>();
            foreach (JsonValue item in Items(v))
                list.Add(ToArticle(item, titleKey, idKey));
            return list;
        }

        #endregion

        #region 报架与报纸索引

        public static List<paperfile> ToPaperFileList(this JsonValue v)
        {
            return FillList<paperfile>(v);
        }

        /// <summary>
        /// 报纸分组；每组的 NewspaperList 保持为 Json 文本
        /// </summary>
        public static List<paper> ToPaperListList(this JsonValue v)
        {
            return FillList<paper>(v);
        }

        /// <summary>
        /// 一组报纸的索引行（名称总不为 null）
        /// </summary>
        public static List<paperlist> ToPaperItemList(this JsonValue v)
        {
            var list = new List<paperlist>();
            // sort numbers the rows 0, 1, 2… in array order; skipped null elements do not use up a
            // number.
            int sort = 0;
            foreach (JsonValue item in Items(v))
                list.Add(new paperlist(GetValue(item, "NewspaperId"), GetValue(item, "NewspaperName") ?? string.Empty, sort++, GetValue(item, "LogoUrl"), GetValue(item, "GroupName")));
            return list;
        }

        #endregion
    }
}
