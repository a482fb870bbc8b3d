/*
 * Receives the login or registration reply; ToLoginUser fills every field by key name except
 * token, which it takes from a caller-given key.
 */
namespace TorleVex.Model
{
    /// <summary>
    /// 登录或注册的结果
    /// </summary>
    public class loginUser
    {
        public string uid { get; set; }
        public string uname { get; set; }
        public string token { get; set; }
        public string phone { get; set; }
        public string errno { get; set; }
        public string errmsg { get; set; }
    }
}
