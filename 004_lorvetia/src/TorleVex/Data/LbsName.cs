using Mono.Data.Sqlite;
using lorvetia;

namespace TorleVex.Data
{
    /// <summary>
    /// A named location belonging to a user, with its coordinates stored as strings rather than
    /// numbers.
    /// </summary>
    public class LbsName
    {
        /// <summary>
        /// ID
        /// </summary>
        public int id { get; set; }
        /// <summary>
        /// 用户ID
        /// </summary>
        public string userid { get; set; }
        /// <summary>
        /// LBS名称
        /// </summary>
        public string name { get; set; }
        /// <summary>
        /// 地址
        /// </summary>
        public string adress { get; set; }
        /// <summary>
        /// 城市
        /// </summary>
        public string city { get; set; }
        /// <summary>
        /// 经度
        /// </summary>
        public string longitude { get; set; }
        /// <summary>
        /// 纬度
        /// </summary>
        public string latitude { get; set; }
        /// <summary>
        /// A parameterless constructor lets the object be created first and filled through its
        /// properties.
        /// </summary>
        public LbsName() { }
        /// <summary>
        /// 实例化LbsName
        /// </summary>
        public LbsName(int id, string userid, string name, string adress, string city, string longitude, string latitude)
        {           
            this.id = id;
            this.userid = userid;
            this.name = name;
            this.adress = adress;
            this.city = city;
            this.longitude = longitude;
            this.latitude = latitude;
        }
    }
}
