/*
 * Settings screen for the signed-in user. OnCreate binds the rows, shows the current cache size
 * and the message-switch icon, then attaches click handlers. These cover cache clearing on a
 * worker thread, a message on/off switch kept in shared preferences, store rating, help, about,
 * feedback and logout. Cleanup and GetCacheFileSize pick files by the same two name markers, and
 * SetCacheSize turns the byte total into a label. tv_size and Tx_message are fields because these
 * helpers and the handlers reach them after OnCreate has assigned them.
 */
using System;
using System.IO;
using System.Text;
using System.Threading;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Views;
using Android.Widget;
using TorleVex;

namespace lorvetia.activity
{
    [Activity(Label = "UserIntallActivity", ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait)]
    public class UserIntallActivity : Activity
    {
        //返回键
        public override bool OnKeyDown(Keycode keyCode, KeyEvent e)
        {

            // Back closes the screen without opening another one, unlike the return image, which
            // also starts UserActivity.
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
        /// 清理缓存文件
        /// </summary>
        private void Cleanup()
        {
            // The single try covers both folders. An exception from the first folder, such as a
            // missing directory, skips the second folder and is swallowed with no message.
            try
            {
                string documentsPath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.MyDocuments);
                Java.IO.File dataDir = new Java.IO.File(Android.OS.Environment.ExternalStorageDirectory.Path, "dranorio/cache_file");

                // The documents folder is swept first, then the external cache folder; the loop
                // bound of 2 matches this array's length.
                string[] Dirs = { documentsPath, dataDir.Path };
                for (int i = 0; i < 2; i++)
                {
                    string[] cachFiles = System.IO.Directory.GetFiles(Dirs[i]);
                    if (cachFiles == null || cachFiles.Length <= 0)
                    {
                        continue;
                    }

                    foreach (var file in cachFiles)
                    {
                        // A file is deleted when its full path contains either marker; other files
                        // in the folders are left alone.
                        if (file.IndexOf("_canclearcache_") >= 0 || file.IndexOf(".urlimage") >= 0)
                        {
                            System.IO.FileInfo fs = new System.IO.FileInfo(file);
                            fs.Delete();
                        }

                    }


                }



            }
            catch
            {

            }
        }

        /// <summary>
        /// 定义缓存大小
        /// </summary>
        /// <returns></returns>
        TextView tv_size;
        /// <summary>
        /// Formats the total from GetCacheFileSize into tv_size, so tv_size must already be bound
        /// when this runs.
        /// </summary>
        private void SetCacheSize()
        {

            long cache = GetCacheFileSize();

            // cache / 1024 is whole-number division on a long, so the fraction of a kilobyte is
            // dropped before the float is made; 500000 bytes becomes 488 and shows as "488.00kb".
            float size = cache / 1024;

            // Above 1000 KB the value switches to megabytes: 1536000 bytes gives 1500 KB, then
            // 1500 / 1024 ≈ 1.46, shown as "1.46mb".
            if (size > 1000)
            {
                size = size / 1024;

                tv_size.Text = size.ToString("f2") + "mb";

            }
            else
            {
                tv_size.Text = size.ToString("f2") + "kb";
            }

        }

        /// <summary>
        /// 获取文件大小
        /// </summary>
        /// <returns></returns>
        private long GetCacheFileSize()
        {
            // Only the external cache folder is counted, not the documents folder that Cleanup
            // also empties, and only the files that Cleanup deletes.
            long sum = 0;
            // Any exception returns whatever was summed before it, which is 0 when the folder
            // cannot be listed.
            try
            {

                Java.IO.File dataDir = new Java.IO.File(Android.OS.Environment.ExternalStorageDirectory.Path, "dranorio/cache_file");
                string[] cachFiles = System.IO.Directory.GetFiles(dataDir.Path);
                if (cachFiles == null || cachFiles.Length <= 0)
                {
                    return 0;
                }


                foreach (var file in cachFiles)
                {


                
                    if (file.IndexOf("_canclearcache_") >= 0 || file.IndexOf(".urlimage") >= 0)
                    {
                        System.IO.FileInfo fs = new System.IO.FileInfo(file);
                        sum += fs.Length;
                    }
                }

            }
            catch
            {


            }

            return sum;
        }

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);

            // Create your application here
            SetContentView(Resource.Layout.UserInstall);

            TorleVex.userAPI userapi = new userAPI();

            //返回
            ImageView imgReutrn = FindViewById<ImageView>(Resource.Id.return_index);

            // The return image closes this screen and opens UserActivity explicitly.
            imgReutrn.Click += delegate
            {
                Finish();

                Intent intent = new Intent(this, typeof(UserActivity));

                StartActivity(intent);
            };

            // 清理缓存
            TableRow cleanupCache = FindViewById<TableRow>(Resource.Id.cleanupcatch);

            // 意见反馈
            TableRow Feddback = FindViewById<TableRow>(Resource.Id.Feedback);

            // 给应用评分
            TableRow givescore = FindViewById<TableRow>(Resource.Id.givescore);

            TableRow tablerow_message = FindViewById<TableRow>(Resource.Id.tablerow_setmessage);

            TableRow tablerow_help = FindViewById<TableRow>(Resource.Id.tablerow_help);

            TableRow tablerow_fanke = FindViewById<TableRow>(Resource.Id.tablerow_fanke);
            // tv_size and Tx_message are assigned before SetCacheSize and MessageState run, since
            // both methods write to them.
            tv_size = FindViewById<TextView>(Resource.Id.tv_cache_size);
            SetCacheSize();
            Tx_message = FindViewById<ImageView>(Resource.Id.tv_message);

            //清除登录状态
            Button btn_logout = FindViewById<Button>(Resource.Id.true_show);

            MessageState();

            #region 按钮事件
            // Clearing runs on a worker thread; the dialog is dismissed, the size recomputed and
            // the toast shown back on the UI thread. Because Cleanup catches its own exceptions,
            // this toast appears whether or not every file was removed.
            cleanupCache.Click += delegate
            {
                // 设置进度条
                ProgressDialog progressDialog = ProgressDialog.Show(this, null, "处理中...", true);

                new Thread(new ThreadStart(delegate
                {
                    Cleanup();

                    //同步更新UI到主线程中
                    RunOnUiThread(() =>
                    {
                        progressDialog.Dismiss();
                        SetCacheSize();
                        Toast.MakeText(this, "缓存清理成功", ToastLength.Short).Show();
                    });

                })).Start();

            };

            // The stored "state" is flipped: "on" becomes "off", and anything else, including the
            // empty default for a value never set, becomes "on". The icon is changed to match.
            tablerow_message.Click += delegate
            {


                ISharedPreferences userpreferences = GetSharedPreferences("DranoRioSetMessageState", FileCreationMode.Private);
                String Messageinfo = userpreferences.GetString("state", string.Empty);

                ISharedPreferencesEditor settingEditor = userpreferences.Edit();

                if (Messageinfo == "on")
                {
                    Tx_message.SetImageResource(lorvetia.Resource.Drawable.userinstall_close);
                    settingEditor.PutString("state", "off");
                    
                }
                else
                {
                    Tx_message.SetImageResource(lorvetia.Resource.Drawable.userinstall_open);
                    settingEditor.PutString("state", "on");
                    
                }
                settingEditor.Commit();  // 提交新的设置

            };

            givescore.Click += (sender, e) =>
            {

                try
                {

                    // Opens the store listing for this app's package. If no app handles the market
                    // scheme, StartActivity throws and the catch shows a toast.
                    Android.Net.Uri goto_market_uri = Android.Net.Uri.Parse("market://details?id=" + this.PackageName);
                    Intent goto_market_intent = new Intent(Intent.ActionView, goto_market_uri);
                    StartActivity(goto_market_intent);
                }
                catch
                {
                    Toast.MakeText(this, "未能加载应用商店信息，请稍候再试", ToastLength.Short).Show();
                }
            };

            tablerow_help.Click += (sender, e) =>
            {
                Intent it = new Intent(this, typeof(ProgramInformation));
                // Help and "about us" open the same screen; the "row" extra, "0" or "1", chooses
                // which content it shows.
                it.PutExtra("row", "0");
                StartActivity(it);
            };
            tablerow_fanke.Click += (sender, e) =>
            {
                Intent it = new Intent(this, typeof(ProgramInformation));
                it.PutExtra("row", "1");
                StartActivity(it);
            };

            Feddback.Click += (sender, e) =>
            {
                Intent it = new Intent(this, typeof(UserFeedback));
                StartActivity(it);
            };


            //用户注销
            btn_logout.Click += delegate
            {
                // Logout counts as successful only when DeleteUserInfo returns exactly 1.
                count = userapi.DeleteUserInfo();

                if (count == 1)
                {
                    // On success the saved font colour is reset to an empty string before the
                    // screen closes.
                    ISharedPreferences userpreferences = GetSharedPreferences("DranoRioSetFontColor", FileCreationMode.Private);
                    ISharedPreferencesEditor settingEditor = userpreferences.Edit();
                    settingEditor.PutString("fontcolor", string.Empty);
                    settingEditor.Commit();
                    Finish();
                    Toast.MakeText(this, "注销成功", ToastLength.Short).Show();

                }
                else
                {
                    Toast.MakeText(this, "注销失败，请重试", ToastLength.Short).Show();
                }
            };

            #endregion
        }
        /// <summary>
        /// Result of the last DeleteUserInfo call, kept as a field because the logout handler
        /// writes it.
        /// </summary>
        int count;
        ImageView Tx_message;

        /// <summary>
        /// Sets the switch icon from the stored state: open only for "on", closed for any other
        /// value or none. Tx_message must be bound first.
        /// </summary>
        public void MessageState()
        {
            ISharedPreferences userpreferences = GetSharedPreferences("DranoRioSetMessageState", FileCreationMode.Private);
            String Messageinfo = userpreferences.GetString("state", string.Empty);

            if (Messageinfo == "on")
            {
                Tx_message.SetImageResource(lorvetia.Resource.Drawable.userinstall_open);
            }
            else
            {
                Tx_message.SetImageResource(lorvetia.Resource.Drawable.userinstall_close);
            }

        }
    }
}
