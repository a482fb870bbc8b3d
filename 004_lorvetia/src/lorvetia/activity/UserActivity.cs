/*
 * Shows the logged-in user's account screen, with three tabs sharing one ListView: push messages,
 * saved read marks and newspaper subscriptions. OnCreate first checks for a logged-in user and
 * hands over to the login screen if there is none; otherwise it binds the views, loads messages
 * and read marks, and attaches the click handlers. Each tab handler swaps the ListView's adapter
 * and sets LvSet, which the single item-click handler reads to choose which adapter to query and
 * where to navigate. A tapped message of type url is kept in nP_items so the dialog's OK handler
 * can open it in a browser.
 */
using System;
using System.Collections.Generic;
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
using lorvetia.adapter;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Content.Res;
using Android.Net;

namespace lorvetia.activity
{
    [Activity(Label = "UserActivity", ScreenOrientation = ScreenOrientation.Portrait)]
    public class UserActivity : Activity
    {
        public UserInfo userinfo;
        /// <summary>
        /// Tab the list currently shows: 0 messages, 1 read marks, 2 subscriptions. Its default of
        /// 0 matches the message adapter bound in OnCreate.
        /// </summary>
        public int LvSet;
        public UserMessageListAdater messageAdater;
        public UserSCListAdapter SCAdater;
        public UserDYListAdater DYAdater;
        /// <summary>
        /// Message last tapped in the messages tab; OkClicked reads its url once the dialog's OK is
        /// pressed.
        /// </summary>
        public newsPush nP_items;
        public override bool OnKeyDown(Android.Views.Keycode keyCode, KeyEvent e)
        {
            if (keyCode == Android.Views.Keycode.Back)
            {
                Finish();
                return true;
            }
            return base.OnKeyDown(keyCode, e);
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

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            SetContentView(Resource.Layout.user);
            userAPI userapi = new TorleVex.userAPI();
            appAPI aPI = new TorleVex.appAPI();
            userinfo = userapi.GetCurrentLoginUser();
            // With no user or an empty username the screen closes and the login screen opens. The
            // return skips all view binding, so none of the handlers below are attached.
            if (userinfo == null || string.IsNullOrEmpty(userinfo.username))
            {
                Finish();
                Intent intent = new Intent(this, typeof(LoginRegActivity));
                StartActivity(intent);
                return;
            }
            ImageView ButtonBack = FindViewById<ImageView>(Resource.Id.BtnBack);
            TextView SettingTitle = FindViewById<TextView>(Resource.Id.SettingTitle);

            ButtonBack.Click += (sender, e) =>
            {
                Finish();
            };

            ImageView user_img = FindViewById<ImageView>(Resource.Id.user_img);
            TextView User_Name = FindViewById<TextView>(Resource.Id.User_Name);
            // The name line shows whatever WebHelper.GetUserPhoneNumber returns for this user.
            User_Name.SetText(WebHelper.GetUserPhoneNumber(this, userinfo), TextView.BufferType.Normal);

            LinearLayout Ll_sc = FindViewById<LinearLayout>(Resource.Id.Ll_sc);
            LinearLayout Ll_xx = FindViewById<LinearLayout>(Resource.Id.Ll_xx);
            LinearLayout Ll_dy = FindViewById<LinearLayout>(Resource.Id.Ll_dy);
            TextView Ll_sc_Txt = FindViewById<TextView>(Resource.Id.Ll_sc_Txt);
            TextView Ll_xx_Txt = FindViewById<TextView>(Resource.Id.Ll_xx_Txt);
            TextView Ll_dy_Txt = FindViewById<TextView>(Resource.Id.Ll_dy_Txt);
            ImageView Ll_xx_Iv = FindViewById<ImageView>(Resource.Id.Ll_xx_Iv);
            ImageView Ll_dy_Iv = FindViewById<ImageView>(Resource.Id.Ll_dy_Iv);
            ListView Lv_User = FindViewById<ListView>(Resource.Id.Lv_user);
            LinearLayout Tv_KT = FindViewById<LinearLayout>(Resource.Id.Tv_KT);
            Button Btn_UserInfoUpdate = FindViewById<Button>(Resource.Id.Btn_UserInfoUpdate);
            Button Btn_UserPwdUpdate = FindViewById<Button>(Resource.Id.Btn_UserPwdUpdate);
            ImageView img_user_one = FindViewById<ImageView>(Resource.Id.img_user_one);
            ImageView setSuggest = FindViewById<ImageView>(Resource.Id.BtnSetting);
            TextView SC_count = FindViewById<TextView>(Resource.Id.SC_count);
            TextView DY_count = FindViewById<TextView>(Resource.Id.DY_count);

            Bitmap icon_DF = BitmapFactory.DecodeResource(Resources, Resource.Drawable.icon_df);
            // The default avatar is drawn with rounded corners of radius 10 pixels.
            user_img.SetImageBitmap(getRoundedCornerBitmap(icon_DF, 10));
            setSuggest.Click += (sender, e) =>
            {
                // The screen closes before the settings screen opens, so going back from there
                // does not return here.
                Finish();
                Intent intent = new Intent(this, typeof(UserIntallActivity));
                StartActivity(intent);
            };

            Btn_UserInfoUpdate.Click += (sender, e) =>
            {
                Intent intent = new Intent(this, typeof(UserInfoUpdaterActivity));
                StartActivity(intent);
            };

            Btn_UserPwdUpdate.Click += (sender, e) =>
            {
                Intent intent = new Intent(this, typeof(UserPwdUpdaterActivity));
                StartActivity(intent);

            };
            // Messages come from the app API and read marks from the local DAO for this user id.
            // The message list is shown first, and the read-mark count is filled in at once.
            IDaoService readmarkDaoservice = new DaoService();
            List<newsPush> nP_list = aPI.GetAppPush();
            List<ReadMark> rmkList = readmarkDaoservice.GetReadMarkByUserId(userinfo.userid);

            messageAdater = new UserMessageListAdater(this, nP_list);
            Lv_User.Adapter = messageAdater;

            // Keeps the tab labels' original colors so the unselected tabs can be reset to them
            // while the selected label turns white.
            ColorStateList textcolor = Ll_sc_Txt.TextColors;
            SC_count.SetText(rmkList.Count.ToString(), TextView.BufferType.Normal);
            Ll_sc.Click += (sender, e) =>
            {
                // Read marks are reloaded on every click, so the count and the list include marks
                // added since the screen opened.
                rmkList = readmarkDaoservice.GetReadMarkByUserId(userinfo.userid);
                SC_count.SetText(readmarkDaoservice.GetReadMarkByUserId(userinfo.userid).Count.ToString(), TextView.BufferType.Normal);
                img_user_one.Visibility = ViewStates.Gone;
                Tv_KT.Visibility = ViewStates.Gone;
                Ll_sc_Txt.SetTextColor(Color.White);
                Ll_xx_Txt.SetTextColor(textcolor);
                Ll_dy_Txt.SetTextColor(textcolor);
                Ll_xx_Iv.SetImageResource(Resource.Drawable.userlxx4);
                Ll_dy_Iv.SetImageResource(Resource.Drawable.me3);
                SCAdater = new UserSCListAdapter(this, rmkList);
                Lv_User.Adapter = SCAdater;
                Lv_User.SetBackgroundColor(Color.White);
                LvSet = 1;

            };

            Ll_xx.Click += (sender, e) =>
            {
                img_user_one.Visibility = ViewStates.Gone;
                Tv_KT.Visibility = ViewStates.Gone;
                Ll_sc_Txt.SetTextColor(textcolor);
                Ll_dy_Txt.SetTextColor(textcolor);
                Ll_xx_Txt.SetTextColor(Color.White);
                Ll_xx_Iv.SetImageResource(Resource.Drawable.me2);
                Ll_dy_Iv.SetImageResource(Resource.Drawable.me3);
                Lv_User.Adapter = messageAdater;
                LvSet = 0;
                Lv_User.SetBackgroundColor(Color.White);
            };

            Ll_dy.Click += (sender, e) =>
            {
                // Set before the request; the subscription adapter replaces the list even when it is
                // empty, so clicks never reach the previous tab's rows.
                LvSet = 2;
                List<newspaperPush> nPush = userapi.GetUserNewspaperList(userinfo.userid, userinfo.username);
                Ll_sc_Txt.SetTextColor(textcolor);
                Ll_xx_Txt.SetTextColor(textcolor);
                Ll_dy_Txt.SetTextColor(Color.White);
                Ll_xx_Iv.SetImageResource(Resource.Drawable.userlxx4);
                Ll_dy_Iv.SetImageResource(Resource.Drawable.userldy5_);
                Lv_User.SetBackgroundResource(Resource.Drawable.homebg_120);
                // With no subscriptions the empty-state image is shown and the Tv_KT block hidden.
                // Otherwise the count goes into DY_count's text and Tv_KT is shown instead. The
                // adapter is replaced in both cases.
                if (nPush.Count == 0)
                {
                    img_user_one.Visibility = ViewStates.Visible;
                    Tv_KT.Visibility = ViewStates.Gone;
                }
                else
                {
                    DY_count.Text = "尊敬的用户：你已经订阅了" + nPush.Count + "份报纸";
                    img_user_one.Visibility = ViewStates.Gone;
                    Tv_KT.Visibility = ViewStates.Visible;
                }
                DYAdater = new UserDYListAdater(this, nPush);
                Lv_User.Adapter = DYAdater;
            };

            TextView Tv_KTb = FindViewById<TextView>(Resource.Id.Tv_KTb);

            Tv_KTb.Click += (sender, e) =>
            {
                // Closes this screen, then opens the newspaper list.
                Finish();
                Intent intent = new Intent(this, typeof(PaperListActivity));
                StartActivity(intent);

            };

            Lv_User.ItemClick += (object sender, AdapterView.ItemClickEventArgs e) =>
            {
                // LvSet picks the adapter to read the tapped row from. Each tab handler sets it
                // whenever it swaps the adapter.
                switch (LvSet)
                {
                    case 0:
                        nP_items = messageAdater.GetUserMessageByPosition(e.Position);
                        // url asks before leaving for the browser, paper opens that newspaper's
                        // pages, content opens the url in the in-app web view. Any other type does
                        // nothing.
                        switch (nP_items.type)
                        {
                            case "url":
                                AlertDialog.Builder builder = new AlertDialog.Builder(this);
                                builder.SetTitle("需要打开浏览器阅读");
                                builder.SetMessage("是否关闭程序打开浏览器阅读");
                                builder.SetPositiveButton("确定", OkClicked);
                                builder.SetNegativeButton("取消", CancelClicked);
                                builder.Create().Show();
                                break;
                            case "paper":
                                Intent intent = new Intent(this, typeof(PageActivity));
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
                        break;
                    case 1:
                        ReadMark sc_item = SCAdater.GetUserSCByPosition(e.Position);
                        Intent intentSr = new Intent(this, typeof(ArticleActivity));
                        intentSr.PutExtra("articleid", sc_item.articleid);
                        StartActivity(intentSr);
                        break;
                    case 2:
                        newspaperPush DY_item = DYAdater.GetUserDYByPosition(e.Position);
                        Intent intenttoPage = new Intent(this, typeof(PageActivity));
                        intenttoPage.PutExtra("newspaperid", DY_item.NewsPaperID);
                        StartActivity(intenttoPage);
                        break;
                }


            };
        }
        /// <summary>
        /// Cancel needs no action; AlertDialog closes itself when one of its buttons is pressed.
        /// </summary>
        void CancelClicked(object sender, DialogClickEventArgs e)
        {

        }
        void OkClicked(object sender, DialogClickEventArgs e)
        {
            // Opens the stored message's url with a view intent, so the system picks the app that
            // shows it.
            var uri = Android.Net.Uri.Parse(nP_items.url);  
            var intent = new Intent(Intent.ActionView, uri);
            StartActivity(intent);

        }

        /// <summary>
        /// Returns a new bitmap of the same size with corners rounded to the given radius in
        /// pixels, or null when bitmap is null.
        /// </summary>
        public Bitmap getRoundedCornerBitmap(Bitmap bitmap, int pixels)
        {

            Bitmap output = null;

            if (bitmap != null)
            {
                output = Bitmap.CreateBitmap(bitmap.Width, bitmap.Height, Bitmap.Config.Argb8888);
                Canvas canvas = new Canvas(output);
                Paint paint = new Paint();
                Rect rect = new Rect(0, 0, bitmap.Width, bitmap.Height);
                RectF rectF = new RectF(rect);
                float roundPx = pixels;
                paint.AntiAlias = true;
                // Clears the new bitmap to fully transparent, so the corners outside the rounded
                // rectangle stay clear.
                canvas.DrawARGB(0, 0, 0, 0);
                paint.Color = Color.White;
                canvas.DrawRoundRect(rectF, roundPx, roundPx, paint);
                // SrcIn keeps source pixels only where the white rounded rectangle already has
                // alpha, cutting the image to that shape. With pixels 10, both corner radii are
                // 10.
                paint.SetXfermode(new PorterDuffXfermode(PorterDuff.Mode.SrcIn));
                canvas.DrawBitmap(bitmap, rect, rect, paint);
            }
            return output;
        }
    }
}
