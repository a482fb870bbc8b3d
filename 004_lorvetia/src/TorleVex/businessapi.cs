using System;
using System.Linq;
using System.Collections.Generic;
using System.Json;

using TorleVex.Data;
using TorleVex.Model;

namespace TorleVex
{
    /// <summary>
    /// 业务类api
    /// </summary>
    public class businessAPI {

        /// <summary>
        /// Passing null selects every default, the same as the parameterless constructor.
        /// </summary>
        BaseApi api = new BaseApi(null);

        /// <summary>
        /// Wap建行短信订购
        /// </summary>
        /// <param name="mobilenum">手机号</param>
        /// <param name="newspaperId">报纸Id</param>
        /// <param name="productId">产品ID</param>
        /// <param name="errmsg"></param>
        /// <param name="from">订阅方式 -1为用户 1：支付宝 2：Wap建行 3：EReader支付跳转 4：保付通 101安卓接口 102 ：ios接口</param>
        /// <param name="price"></param>
        /// <param name="dtype">小图 默认为2</param>
        /// <param name="smsProductType">订购产品类型：0订报 1商城点播</param>
        /// <param name="starttime">订阅开始时间(yyyy-MM-dd)</param>
        /// <returns></returns>
        public string OrderByWapSms(string mobilenum, string newspaperId, string productId, out string errmsg, int from, float price = 5f, int dtype = 2, int smsProductType=0, string starttime = "")
        {
            // Reads the current user from the local store; with no user, the id and name are sent
            // as empty strings.
            return Order(api.Current_Userid, api.Current_UserName, mobilenum, newspaperId, productId, out errmsg, from, price, dtype, smsProductType,starttime);
        }

        /// <summary>
        ///  Wap建行短信订购
        /// </summary>
        /// <param name="userId">用户编号</param>
        /// <param name="userName">用户名</param>
        /// <param name="mobilenum">手机号</param>
        /// <param name="newspaperId">报纸Id</param>
        /// <param name="productId">产品ID</param>
        /// <param name="errmsg"></param>
        /// <param name="from">订阅方式 -1为用户 1：支付宝 2：Wap建行 3：EReader支付跳转 4：保付通 101安卓接口 102 ：ios接口</param>
        /// <param name="price">价格</param>
        /// <param name="dType">格式，默认1：iPad 2：iPhone/Android，后期按产品需求增加</param>
        /// <param name="smsProductType">订购产品类型：0订报 1商城点播</param>
        /// <param name="starttime"></param>
        /// <returns></returns>
        public string Order(string userId, string userName, string mobilenum, string newspaperId, string productId, out string errmsg, int from, float price = 5f, int dType = 2, int smsProductType = 0, string starttime = "")
        {
            // price is formatted with the current culture's number format. starttime is passed
            // through unchanged, unlike in WXOrder, which normalizes it.
            Dictionary<string, string> requestParams = new Dictionary<string, string>
               {
                        {"uid",userId},
                        {"uname",userName},
                        {"mobilenum",mobilenum},//订购手机号
                        {"ppid",newspaperId},//报纸ID
                        {"productid",productId},//小图，如不知道信息点则默认为2
                        {"price",price.ToString()},
                        {"from",from.ToString()},//101 来自Android接口 
                        {"starttime",starttime},
                        {"dtype",dType.ToString()},//格式，默认1：iPad 2：iPhone/Android，后期按产品需求增加
                        {"smsproducttype",smsProductType.ToString()} //订购产品类型：0订报 1商城点播
               };

            // Sent signed and with the session token, never cached. The session token is outside
            // the signature.
            JsonValue jsonObj = api.RequestJsonApi("dranorio.business.order", requestParams, false, true, true, false, 0);
            string result = jsonObj.GetValue("result");
            // A missing or empty result is reported as "-1" with a fixed message. Otherwise errmsg
            // is whatever the server returned, even when the order succeeded.
            if (string.IsNullOrEmpty(result))
            {
                result = "-1";
                errmsg = "Api Fail : Order";
            }
            else
            {
                errmsg = jsonObj.GetValue("errmsg");
            }

            return result;
        }

        /// <summary>
        /// 微信订阅
        /// </summary>
        /// <param name="newspaperId">报纸Id</param>
        /// <param name="errmsg"></param>
        /// <param name="bookingkeys">订阅包</param>
        /// <param name="price">价格</param>
        /// <param name="dtype">报纸类型</param>
        /// <param name="starttime">订阅开始时间</param>
        /// <returns>返回WXOrder结果</returns>
        public JsonValue OrderByWXSms(string newspaperId, string bookingkeys, out string errmsg, float price = 5f, int dtype = 11, string starttime = "")
        {
            return WXOrder(api.Current_Userid, api.Current_UserName, bookingkeys, newspaperId,  out errmsg, price, dtype, starttime);
        }

        /// <summary>
        /// 微信订阅
        /// </summary>
        /// <param name="userId">用户编号</param>
        /// <param name="userName">用户</param>
        /// <param name="newspaperId">报纸Id</param>
        /// <param name="bookingkeys">订阅包</param>
        /// <param name="errmsg"></param>
        /// <param name="price">价格</param>
        /// <param name="dType">报纸类型</param>
        /// <param name="starttime">订阅开始时间</param>
        /// <returns>返回WXOrder结果</returns>
        public JsonValue WXOrder(string userId, string userName,string bookingkeys, string newspaperId, out string errmsg, float price=5f, int dType= 11, string starttime = "")
        {
            if(!string.IsNullOrEmpty(starttime))
            {
                // A non-empty starttime must parse as a date or Convert.ToDateTime throws. It is
                // rewritten as year-month-day with dashes.
                starttime = Convert.ToDateTime(starttime).ToString("yyyy-MM-dd");
            }
            // bookingkeys must be non-null, since ToString is called on it.
            Dictionary<string, string> requestParams = new Dictionary<string, string>
                {
                    {"uid",userId},
                    {"uname",userName},
                    {"ppid",newspaperId},//报纸ID
                    {"price",price.ToString()},
                    {"starttime",starttime},
                    {"dtype",dType.ToString()},//报纸类型 11微信
                    {"subscrtype",bookingkeys.ToString()} //微信订阅号
             };

            // Uses the same method name as Order but a different parameter set: dtype defaults to
            // 11, and subscrtype replaces the mobile and product fields.
            JsonValue jsonObj = api.RequestJsonApi("dranorio.business.order", requestParams, false, true, true, false, 0);
            string result = jsonObj.GetValue("result");
            if (string.IsNullOrEmpty(result))
            {
                errmsg = "Api Fail : Order";
                return null;
            }
            else if (result == "1")
            {
                // Only a result of exactly "1" returns the response. Every other outcome returns
                // null and leaves the reason in errmsg.
                errmsg = jsonObj.GetValue("errmsg");
                return jsonObj;
            }
            else
            {
                errmsg = jsonObj.GetValue("errmsg");
                return null;
            }
        }

        /// <summary>
        /// 微信订阅同步调用微信支付
        /// </summary>
        /// <param name="good"></param>
        /// <param name="orderid"></param>
        /// <param name="price"></param>
        /// <param name="dType"></param>
        /// <returns></returns>
        public JsonValue WXByPay(string good, string orderid, float price = 5, int dType = 11)
        {
            // Payment sends only the current user id, no user name.
            return WXPay(api.Current_Userid, good, orderid, price, dType);
        }


        /// <summary>
        /// 微信订阅同步调用微信支付
        /// </summary>
        /// <param name="userId">用户编号</param>
        /// <param name="good">商品名称</param>
        /// <param name="orderid">订单号</param>
        /// <param name="price">价格</param>
        /// <param name="dType">类别11</param>
        /// <returns>返回微信支付结果</returns>
        public JsonValue WXPay(string userId, string good, string orderid, float price = 5, int dType = 11)
        {
            Dictionary<string, string> requestParams = new Dictionary<string, string>
                {
                    {"uid",userId},
                    {"good",good},//商品名称
                    {"orderid",orderid},//订单号
                    {"price",price.ToString()},
                    {"dtype",dType.ToString()} //微信订阅类型
             };


            // Signed and sent with the token, like the order calls. Unlike WXOrder there is no
            // error text: null covers both a failed request and a result other than "1".
            JsonValue jsonObj = api.RequestJsonApi("dranorio.business.pay", requestParams, false, true, true, false, 0);
            string result = jsonObj.GetValue("result");

            if (string.IsNullOrEmpty(result))
            {
                return null;
            }
            else if (result == "1")
            {
                return jsonObj;
            }
            else
            {
                return null;
            }
        }
    }
}
