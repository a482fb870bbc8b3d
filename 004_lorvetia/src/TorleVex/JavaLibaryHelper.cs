/*
 * Passes a page's resume and pause straight to MobclickAgent with the same context, adding no
 * logic of its own.
 */
using Android.Content;
using Com.Umeng.Analytics;

namespace TorleVex
{
    /// <summary>
    /// Java库调用：友盟统计的页面会话（每个页面 OnResume/OnPause 时调用）
    /// </summary>
    public static class JavaLibaryHelper
    {
        public static void UmengOnResume(Context context)
        {
            MobclickAgent.OnResume(context);
        }

        public static void UmengOnPause(Context context)
        {
            MobclickAgent.OnPause(context);
        }
    }
}
