/*
 * Changes the signed-in user's password. OnCreate binds the three password boxes and the button,
 * reads the current user once, and lets Enter in the confirm box submit. A submit checks the boxes
 * for emptiness, re-reads the user if none was loaded, and compares the new and confirm entries.
 * It then calls ModifyUserPassword on a worker thread and reports the result on the UI thread.
 * With no user available it opens LoginRegActivity instead.
 */
using System;
using System.Threading;
using Android.App;
using Android.Widget;
using Android.OS;
using Android.Content;
using Android.Views;
using TorleVex;
using TorleVex.Data;
using TorleVex.Model;

namespace lorvetia.activity
{
    [Activity(Label = "My Activity", ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait)]
    public class UserPwdUpdaterActivity : Activity
    {

        /// <summary>
        /// Two userAPI instances are used: uAPI reads the user, and userapi sends the password
        /// change.
        /// </summary>
        userAPI userapi = new userAPI();
        userAPI uAPI = new userAPI();
        EditText Update_newpwd;
        EditText Update_oldpwd;
        EditText Update_confirmpwd;
        Button btn_updatepwd;
        UserInfo userinfo;


        // 定义修改密码
        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);

            // Create your application here
            SetContentView(Resource.Layout.UserPwdUpdater);

            loginUser userupdateinfo = new loginUser();

            // 初始化

            Update_oldpwd = FindViewById<EditText>(Resource.Id.Update_oldpwd);
            Update_newpwd = FindViewById<EditText>(Resource.Id.Update_newpwd);
            Update_confirmpwd = FindViewById<EditText>(Resource.Id.Update_confirmpwd);
            btn_updatepwd = FindViewById<Button>(Resource.Id.btn_updatepwd);

            // Enter in the confirm box goes through OnSearchKeypress, which presses the submit
            // button.
            Update_confirmpwd.KeyPress += new EventHandler<View.KeyEventArgs>(OnSearchKeypress);//提交键盘

            // userinfo is read at creation; a login made after this point is picked up by the
            // next tap on the button.
            userinfo = uAPI.GetUserInfo();    //取得用户资料

            btn_updatepwd.Click += new EventHandler(btn_updatepwd_Click);

            // 返回按钮
            ImageView imgReutrn = FindViewById<ImageView>(Resource.Id.return_index);

            imgReutrn.Click += delegate
            {
                Finish();

            };

        }

        /// <summary>
        /// 修改密码事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void btn_updatepwd_Click(object sender, System.EventArgs e)
        {

            // Emptiness is checked in screen order (old, new, confirm), and only the first empty
            // box is reported.
            if (string.IsNullOrEmpty(Update_oldpwd.Text))
            {
                Toast.MakeText(this, "旧密码不能为空", ToastLength.Short).Show();
                return;
            }
            if (string.IsNullOrEmpty(Update_newpwd.Text))
            {
                Toast.MakeText(this, "新密码不能为空", ToastLength.Short).Show();
                return;
            }
            if (string.IsNullOrEmpty(Update_confirmpwd.Text))
            {
                Toast.MakeText(this, "确认密码不能为空", ToastLength.Short).Show();
                return;
            }

            if (userinfo == null || string.IsNullOrEmpty(userinfo.userid))
            {
                userinfo = uAPI.GetUserInfo();
            }
            // A user with a non-empty userid is needed; without one, the else branch sends the
            // user to LoginRegActivity.
            if (userinfo != null && !string.IsNullOrEmpty(userinfo.userid))
            {
                // Plain string equality, so case and spacing must match exactly.
                if (Update_newpwd.Text == Update_confirmpwd.Text)  //验证两次密码是否一样
                {
                    // Written on the worker thread and read in the UI-thread callback queued after
                    // it.
                    bool isSuccess = false;
                    //修改密码
                    // 设置进度条
                    ProgressDialog progressDialog = ProgressDialog.Show(this, null, "加载中...", true);

                    new Thread(new ThreadStart(delegate
                    {

                        // The confirm text is sent as the new password; it equals the new-password
                        // box here because of the check above.
                        isSuccess = userapi.ModifyUserPassword(userinfo.userid, userinfo.username, Update_oldpwd.Text, Update_confirmpwd.Text);

                        //同步更新UI到主线程中
                        RunOnUiThread(() =>
                        {
                            progressDialog.Dismiss();
                            if (isSuccess)
                            {
                                Toast.MakeText(this, "密码修改成功", ToastLength.Short).Show();
                            }
                            else
                            {
                                Toast.MakeText(this, "密码修改失败，请重试", ToastLength.Short).Show();
                            }
                        });

                    })).Start();
                }
                else
                {
                    Toast.MakeText(this, "两次密码输入不一致，请重新输入", ToastLength.Short).Show();

                }
            }
            else
            {
                Intent it = new Intent(this, typeof(LoginRegActivity));
                StartActivity(it);
            }

        }

        //键盘回车键按下事件
        public void OnSearchKeypress(object sender, View.KeyEventArgs e)
        {
            // Enter submits on its way down while the confirm box is focusable; every other key is
            // left unhandled.
            if (e.KeyCode == Keycode.Enter && e.Event.Action == KeyEventActions.Down)
            {
                if (Update_confirmpwd.Focusable)
                {
                    //提交修改
                    btn_updatepwd.PerformClick();
                }
            }
            else
            {
                e.Handled = false;
            }
        }

        public override bool OnKeyDown(Keycode keyCode, KeyEvent e)
        {

            // Back closes the screen and marks the key handled; other keys get the default
            // handling.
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
    }
}
