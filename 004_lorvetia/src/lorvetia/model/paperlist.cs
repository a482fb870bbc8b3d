/*
 * One row of the A–Z newspaper index. A row whose NewspaperId is null or empty is a group header,
 * which the index adapter shows as a letter and disables.
 */
namespace lorvetia
{
    /// <summary>
    /// 报纸索引（A-Z）的一行：分组标题行只有名称（字母），报纸行有ID、名称和Logo
    /// </summary>
    public class paperlist
    {
        /// <summary>
        /// Each argument is copied to the property of the same name.
        /// </summary>
        public paperlist(string newspaperId, string newspaperName, int sort, string logoUrl, string groupName)
        {
            NewspaperId = newspaperId;
            NewspaperName = newspaperName;
            Sort = sort;
            LogoUrl = logoUrl;
            GroupName = groupName;
        }

        public string NewspaperId { get; set; }
        public string NewspaperName { get; set; }
        /// <summary>
        /// 在索引中的位置（本地缓存按它排序）
        /// </summary>
        public int Sort { get; set; }
        public string LogoUrl { get; set; }
        /// <summary>
        /// 所属分组
        /// </summary>
        public string GroupName { get; set; }
    }
}
