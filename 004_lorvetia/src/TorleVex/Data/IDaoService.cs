/*
 * Declares the local store for the signed-in user, saved articles (read marks) and app versions,
 * where every save and delete reports a row count. SaveUserInfo replaces any stored user, so
 * GetUserInfo is expected to hold at most one.
 */
using System.Collections.Generic;
using TorleVex.Model;

namespace TorleVex.Data
{
    /// <summary>
    /// 本地数据：登录用户、收藏、版本
    /// </summary>
    public interface IDaoService
    {
        /// <summary>
        /// 登录用户（最多一个）
        /// </summary>
        List<UserInfo> GetUserInfo();
        /// <summary>
        /// 保存登录用户，替换原有的用户；返回保存的行数
        /// </summary>
        int SaveUserInfo(UserInfo userInfo);
        /// <summary>
        /// 删除登录用户；返回删除的行数
        /// </summary>
        int DeleteUserInfo();

        List<ReadMark> GetReadMarkByUserId(string userId);
        List<ReadMark> GetReadMarkByUserIdAndArticleId(string userId, string articleId);
        /// <summary>
        /// DeleteReadMark takes the mark id as a string, while ReadMark.id is an int.
        /// </summary>
        int DeleteReadMark(string id);
        int SaveReadMark(ReadMark readMark);

        appVersion GetVersionById(string version);
        /// <summary>
        /// 最后保存的版本
        /// </summary>
        appVersion GetlatestVersion();
        int SaveVersion(appVersion version);
    }
}
