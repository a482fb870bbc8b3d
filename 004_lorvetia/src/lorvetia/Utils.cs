/*
 * Reads a string from the application's manifest meta-data by key. It returns null if either
 * argument is null, if there is no meta-data, or if the key is absent. A NameNotFoundException is
 * swallowed and also gives null.
 */
using Android.Content;
using Android.Content.PM;
using Android.OS;

namespace lorvetia
{
    /// <summary>
    /// 工具类（百度推送）
    /// </summary>
    public class Utils
    {
        /// <summary>
        /// 获取 AndroidManifest.xml 中 application 下的 meta-data 值（如百度推送的 api_key）
        /// </summary>
        public static string GetMetaValue(Context context, string metaKey)
        {
            Bundle metaData = null;
            string apiKey = null;
            if (context == null || metaKey == null)
            {
                return null;
            }
            try
            {
                // The MetaData flag is needed; without it ApplicationInfo.MetaData is not filled
                // in.
                ApplicationInfo ai = context.PackageManager.GetApplicationInfo(context.PackageName, PackageInfoFlags.MetaData);
                if (ai != null)
                {
                    metaData = ai.MetaData;
                }
                if (metaData != null)
                {
                    apiKey = metaData.GetString(metaKey);
                }
            }
            catch (PackageManager.NameNotFoundException)
            {
            }
            return apiKey;
        }
    }
}
