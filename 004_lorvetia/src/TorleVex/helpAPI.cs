namespace TorleVex
{
    public class helpAPI
    {
        public helpAPI() { }

        /// <summary>
        /// 将传入的值与key拼接,返回string
        /// </summary>
        /// <param name="key"></param>
        /// <param name="strValue">传入的值</param>
        /// <returns></returns>
        public static string GetMD5(string key, string strValue)
        {
            // Returns strValue followed by key with nothing else applied. For example, key "k" and
            // value "v" give "vk".
            return strValue + key;
        }
    }
}
