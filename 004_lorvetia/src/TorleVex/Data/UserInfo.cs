/*
 * Holds the signed-in user kept on the device: ids, name, session token, and phone, email and
 * postal address fields. ToUserInfo fills it by matching JSON keys to these exact property names
 * without regard to case, and GetUserPhoneNumber reads telphone and username from it.
 */
namespace TorleVex.Data
{
    /// <summary>
    /// 本地保存的登录用户
    /// </summary>
    public class UserInfo
    {
        public string userid { get; set; }
        public string username { get; set; }
        public string sessiontoken { get; set; }
        public string realname { get; set; }
        public string telphone { get; set; }
        public string zipcode { get; set; }
        public string province { get; set; }
        public string city { get; set; }
        public string country { get; set; }
        public string street { get; set; }
        public string doorplate { get; set; }
        public string cellnumber { get; set; }
        public string email { get; set; }
    }
}
