/*
 * Edits the signed-in user's profile. OnCreate fetches a UserInfo through userAPI, fills five text
 * boxes from it, and wires up the save button, the Enter key in the zip box and the return image.
 * A save copies the boxes back into that same userinfo object, sends it to ModifyUserInfo on a
 * worker thread, and shows the outcome from the UI thread. The back key and the return image both
 * just close the screen.
 */
using System;
using System.Threading;
using Android.App;
using Android.Widget;
using Android.OS;
using lorvetia;
using Android.Views;
using Android.Content;
using TorleVex;
using TorleVex.Data;

namespace lorvetia.activity
{
    [Activity(Label = "My Activity", ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait)]
    public class UserInfoUpdaterActivity : Activity
    {
        //返回键
        public override bool OnKeyDown(Keycode keyCode, KeyEvent e)
        {

            // Back closes this screen and reports the key as handled; every other key gets the
            // default handling.
            if (keyCode == Keycode.Back)
            {
                Finish();
                return true;
            }
            else
            {
                return base.OnKeyDown(keyCode, e);
            }
        }

        /// <summary>
        /// One userAPI instance serves both the initial load and each later update.
        /// </summary>
        userAPI userapi = new userAPI();
        /// <summary>
        /// Loaded in OnCreate and edited in place by each save; it is replaced by the server's
        /// reply only after a successful update.
        /// </summary>
        UserInfo userinfo;
        EditText Update_username;
        EditText Update_realname;
        EditText Update_companyname;
        EditText Update_Address;
        EditText Update_zipcode;
        Button btn_Update;

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);

            // Create your application here
            SetContentView(Resource.Layout.UserInfoUpdater);

            // The fills below read userinfo directly, so they rely on this call returning an
            // object.
            userinfo = userapi.GetUserInfo();

            //用户名
            Update_username = FindViewById<EditText>(Resource.Id.Update_username);

            //真实姓名
            Update_realname = FindViewById<EditText>(Resource.Id.Update_realname);

            //公司名称
            Update_companyname = FindViewById<EditText>(Resource.Id.Update_companyname);

            //所在城市
            Update_Address = FindViewById<EditText>(Resource.Id.Update_Address);

            //邮编
            Update_zipcode = FindViewById<EditText>(Resource.Id.Update_zipcode);


            Update_username.SetText(userinfo.username, TextView.BufferType.Normal);
            Update_realname.SetText(userinfo.realname, TextView.BufferType.Normal);
            // The box named Update_companyname is filled from, and saved back to, the email field.
            Update_companyname.SetText(userinfo.email, TextView.BufferType.Normal);
            Update_Address.SetText(userinfo.city, TextView.BufferType.Normal);
            Update_zipcode.SetText(userinfo.zipcode, TextView.BufferType.Normal);
            // Enter in the last box submits the form through the same path as the button.
            Update_zipcode.KeyPress += new EventHandler<View.KeyEventArgs>(OnSearchKeypress);
            btn_Update = FindViewById<Button>(Resource.Id.btn_Update);


            btn_Update.Click += new EventHandler(btn_Update_Click);

            // 返回按钮
            ImageView imgReutrn = FindViewById<ImageView>(Resource.Id.return_index);

            imgReutrn.Click += delegate
            {
                Finish();

            };

        }

        /// <summary>
        /// 修改用户信息事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void btn_Update_Click(object sender, System.EventArgs e)
        {

            // Only the user name is required; the other boxes may be saved empty.
            if (string.IsNullOrEmpty(Update_username.Text))
            {
                Toast.MakeText(this, "用户名不能为空", ToastLength.Short).Show();
                return;
            }

            userinfo.username = Update_username.Text;
            userinfo.realname = Update_realname.Text;
            userinfo.zipcode = Update_zipcode.Text;
            userinfo.email = Update_companyname.Text;
            userinfo.city = Update_Address.Text;

            // 设置进度条
            ProgressDialog progressDialog = ProgressDialog.Show(this, null, "加载中...", true);

            // The network call runs off the UI thread. The dialog stays up until the reply is
            // handled, and widget updates go back through RunOnUiThread.
            new Thread(new ThreadStart(delegate
            {

                // The reply replaces userinfo only on success, so a failed call keeps the loaded
                // fields for a later tap on the button.
                UserInfo updated = userapi.ModifyUserInfo(userinfo,true);

                //同步更新UI到主线程中
                RunOnUiThread(() =>
                {
                    progressDialog.Dismiss();
                    // A reply counts as success only when it is non-null and carries a non-empty
                    // userid.
                    if (updated != null && !string.IsNullOrEmpty(updated.userid))
                    {
                        userinfo = updated;
                        Toast.MakeText(this, "修改成功", ToastLength.Short).Show();
                    }
                    else
                    {
                        Toast.MakeText(this, "修改失败", ToastLength.Short).Show();
                    }
                });

            })).Start();


        }

        //键盘回车键按下事件
        protected void OnSearchKeypress(object sender, View.KeyEventArgs e)
        {
            // Other keys are left unhandled so typing still reaches the text box; Enter submits on
            // its way down only.
            if (e.KeyCode == Keycode.Enter && e.Event.Action == KeyEventActions.Down)
            {
                //提交修改
                btn_Update.PerformClick();
            }
            else
            {
                e.Handled = false;
            }
        }
    }
}
