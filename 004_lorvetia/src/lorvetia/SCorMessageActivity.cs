/*
 * Shows one of two lists, chosen by the "InstallType" extra. For "SC" it shows the logged-in
 * user's saved articles, read from the local database. For any other value it shows push messages
 * fetched from the server. The favourites branch needs a logged-in user; without one the activity
 * finishes itself and opens the login screen. The message list loads on a background thread and is
 * bound on the UI thread. A tapped message is kept in nP_items so the later browser confirmation
 * can read its url.
 */
using System.Collections.Generic;
using System.Threading;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Views;
using Android.Widget;
using TorleVex;
using TorleVex.Data;
using TorleVex.Model;
using lorvetia.adapter;

namespace lorvetia
{
    /// <summary>
    /// 我的收藏（InstallType = "SC"）或消息（InstallType = "XX"）
    /// </summary>
    [Activity(Label = "SCorMessageActivity", ScreenOrientation = ScreenOrientation.Portrait)]
    public class SCorMessageActivity : Activity
    {
        UserSCListAdapter SCAdater;
        UserMessageListAdater messageAdater;
        /// <summary>
        /// 点击的消息，打开浏览器的对话框确认后使用
        /// </summary>
        newsPush nP_items;

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            string installType = Intent.GetStringExtra("InstallType");
            // Any other value, including a missing extra (null), takes the messages branch.
            if (installType == "SC")
            {
                //收藏需登录
                UserInfo userinfo = new userAPI().GetCurrentLoginUser();
                // A user object with an empty username counts as logged out.
                if (userinfo == null || string.IsNullOrEmpty(userinfo.username))
                {
                    // Finish comes before the login screen starts, and the return skips
                    // SetContentView, so this activity is never shown in that case.
                    Finish();
                    StartActivity(new Intent(this, typeof(LoginRegActivity)));
                    return;
                }
                SetContentView(Resource.Layout.SCorMessage);
                FindViewById<TextView>(Resource.Id.tv_title).Text = "我的收藏";
                FindViewById<ListView>(Resource.Id.lv_message).Visibility = ViewStates.Gone;
                ListView lv_SC = FindViewById<ListView>(Resource.Id.lv_SC);
                IDaoService daoservice = new DaoService();
                // Favourites are read synchronously, on the UI thread, from the local DAO by user
                // id.
                SCAdater = new UserSCListAdapter(this, daoservice.GetReadMarkByUserId(userinfo.userid));
                lv_SC.Adapter = SCAdater;
                if (SCAdater.Count == 0)
                {
                    Toast.MakeText(this, "暂无收藏", ToastLength.Short).Show();
                }
                lv_SC.ItemClick += (object sender, AdapterView.ItemClickEventArgs e) =>
                {
                    // The row position maps straight to the adapter's item, whose article id opens
                    // the article screen.
                    ReadMark sc_item = SCAdater.GetUserSCByPosition(e.Position);
                    Intent intent = new Intent(this, typeof(ArticleActivity));
                    intent.PutExtra("articleid", sc_item.articleid);
                    StartActivity(intent);
                };
            }
            else
            {
                SetContentView(Resource.Layout.SCorMessage);
                FindViewById<TextView>(Resource.Id.tv_title).Text = "消息";
                FindViewById<ListView>(Resource.Id.lv_SC).Visibility = ViewStates.Gone;
                ListView lv_message = FindViewById<ListView>(Resource.Id.lv_message);
                // Taps can only arrive once the list has rows, and rows exist only after
                // messageAdater is set in the UI callback below, so MessageClick never sees it
                // unset.
                lv_message.ItemClick += MessageClick;
                // The indeterminate dialog stays up until the fetch returns and the UI callback
                // dismisses it.
                ProgressDialog pDialog = ProgressDialog.Show(this, null, "加载中...", true);
                new Thread(delegate()
                {
                    // The network call runs off the UI thread; the views are touched only inside
                    // RunOnUiThread.
                    List<newsPush> nP_list = new appAPI().GetAppPush();
                    RunOnUiThread(() =>
                    {
                        pDialog.Dismiss();
                        messageAdater = new UserMessageListAdater(this, nP_list);
                        lv_message.Adapter = messageAdater;
                        // An empty result still gets an adapter, so the list is shown empty and a
                        // toast says there are no messages.
                        if (nP_list.Count == 0)
                        {
                            Toast.MakeText(this, "暂无消息", ToastLength.Short).Show();
                        }
                    });
                }).Start();
            }
        }

        /// <summary>
        /// 消息：网址经确认后用浏览器打开，报纸打开该报，内容打开网页
        /// </summary>
        private void MessageClick(object sender, AdapterView.ItemClickEventArgs e)
        {
            // Stored in a field, not a local, because OkClicked runs later from the dialog and
            // needs the url of the message tapped last.
            nP_items = messageAdater.GetUserMessageByPosition(e.Position);
            // Only the types url, paper and content are handled; any other type does nothing when
            // tapped.
            switch (nP_items.type)
            {
                case "url":
                    AlertDialog.Builder builder = new AlertDialog.Builder(this);
                    builder.SetTitle("需要打开浏览器阅读");
                    builder.SetMessage("是否打开浏览器阅读");
                    builder.SetPositiveButton("确定", OkClicked);
                    // Cancel has an empty handler; the dialog closes by itself.
                    builder.SetNegativeButton("取消", (s, args) => { });
                    builder.Create().Show();
                    break;
                case "paper":
                    Intent intent = new Intent(this, typeof(PageActivity));
                    // For a paper message, the message id is passed as the newspaper id.
                    intent.PutExtra("newspaperid", nP_items.id);
                    StartActivity(intent);
                    break;
                case "content":
                    Intent intent2 = new Intent(this, typeof(WebViewActivity));
                    intent2.PutExtra("title", nP_items.title);
                    intent2.PutExtra("url", nP_items.url);
                    StartActivity(intent2);
                    break;
            }
        }

        void OkClicked(object sender, DialogClickEventArgs e)
        {
            // Hands the url to whatever app handles ACTION_VIEW, normally the browser.
            var intent = new Intent(Intent.ActionView, Android.Net.Uri.Parse(nP_items.url));
            StartActivity(intent);
        }

        protected override void OnResume()
        {
            base.OnResume();
            JavaLibaryHelper.UmengOnResume(this);
        }

        protected override void OnPause()
        {
            base.OnPause();
            JavaLibaryHelper.UmengOnPause(this);
        }
    }
}
