/*
 * Collects a feedback text and a contact entry and checks that both are filled in. It then submits
 * them through appAPI on a separate thread while a progress dialog is shown. The result comes back
 * to the UI thread, where the dialog is closed and a success or failure toast appears.
 */
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Android.Content.PM;
using TorleVex;
using TorleVex.Model;
using TorleVex.Data;

namespace lorvetia.activity
{
    [Activity(Label = "UserFeedback", ScreenOrientation = ScreenOrientation.Portrait)]
    public class UserFeedback : Activity
    {
        public override bool OnKeyDown(Android.Views.Keycode keyCode, KeyEvent e)
        {
            if (keyCode == Android.Views.Keycode.Back)
            {
                Finish();
                return true;
            }
            return base.OnKeyDown(keyCode, e);
        }
        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            SetContentView(Resource.Layout.user_feedback);
            userAPI userApi = new userAPI();
            UserInfo userInfo = new UserInfo();
            userInfo = userApi.GetCurrentLoginUser();
            EditText fb_content = FindViewById<EditText>(Resource.Id.fb_content);
            EditText fd_lxfs = FindViewById<EditText>(Resource.Id.fd_lxfs);
            ImageView ButtonBack = FindViewById<ImageView>(Resource.Id.BtnBack);
            ButtonBack.Click += (sender, e) =>
            {
                Finish();
            };
            Button fb_anniu = FindViewById<Button>(Resource.Id.fb_anniu);
            appAPI appapi = new appAPI();
            fb_anniu.Click += (sender, e) =>
            {
                // The feedback text is checked first, then the contact field. The first empty one
                // shows its toast and stops the submit before any dialog or thread is created.
                if (string.IsNullOrEmpty(fb_content.Text))
                {
                    Toast.MakeText(this, "意见反馈不能为空", ToastLength.Short).Show();
                    return;
                }

                if (string.IsNullOrEmpty(fd_lxfs.Text))
                {
                    Toast.MakeText(this, "联系方式不能为空", ToastLength.Short).Show();
                    return;
                }

                // Indeterminate dialog with no title, shown until the worker thread's result is
                // handled.
                ProgressDialog loadingdialog = ProgressDialog.Show(this, null, "加载中...", true);
                new System.Threading.Thread(new System.Threading.ThreadStart(delegate
                {
                    // The network call runs off the UI thread. The result is passed back through
                    // RunOnUiThread because views and toasts must be touched on the UI thread.
                    bool isSuccess = appapi.Feedback(fd_lxfs.Text, fb_content.Text);
                    RunOnUiThread(() =>
                    {
                        // The dialog is dismissed whether the request succeeded or failed.
                        loadingdialog.Dismiss();
                        if (isSuccess)
                        {
                            Toast.MakeText(this, "提交成功", ToastLength.Short).Show();
                        }
                        else
                        {
                            Toast.MakeText(this, "提交失败", ToastLength.Short).Show();
                        }

                    });
                })).Start();
            };
        }
    }
}
