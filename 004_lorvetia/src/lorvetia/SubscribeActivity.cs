/*
 * Runs the newspaper subscription screen. It lists the paid plans offered for one paper, lets the
 * user pick one and places an order. The paper id, name, issue and plan string arrive as Intent
 * extras. The plan string is turned into a list of spninfos, and one visible row is built per
 * recognised plan. InitView is the single place that sets selectedSpNumber and bookingkeys, and
 * the order button reads both. The order runs on a worker thread; on success the order id, notify
 * URL and price are handed to PayActivity. When the activity starts again and a stored "rtnwxpay"
 * flag equals 1, the screen closes itself.
 */
using System;
using System.Threading;
using System.Collections.Generic;
using System.Json;
using Android.App;
using Android.OS;
using Android.Views;
using Android.Content;
using Android.Widget;
using TorleVex;
using TorleVex.Data;
using TorleVex.Model;
using Android.Telephony;
using Android.Content.PM;
using Android.Graphics;

namespace lorvetia
{
    [Activity(Label = "SubscribeActivity", ScreenOrientation = ScreenOrientation.Portrait)]
    public class SubscribeActivity : Activity
    {
        /// <summary>
        /// Replaced in OnCreate by the logged-in user, or by an empty UserInfo when nobody is
        /// logged in, so the field is not null after OnCreate.
        /// </summary>
        UserInfo uInfo = new UserInfo();
        userAPI uAPI = new userAPI();
        string newspaperid = string.Empty;
        string newspapername = string.Empty;
        string newspaperimg = string.Empty;
        string issueid = string.Empty;
        string spNumberString = string.Empty;
        string currentIssue = string.Empty;
        EditText subscribePhone;
        string phoneNumber = string.Empty;
        /// <summary>
        /// Plans parsed from spNumberString in OnCreate. InitView searches it by spid, so it must
        /// be filled before any InitView call.
        /// </summary>
        List<spninfos> splist;
        /// <summary>
        /// The plan currently chosen. It stays null when no row was built, and the order button
        /// checks for that before ordering.
        /// </summary>
        spninfos selectedSpNumber;

        /// <summary>
        /// Booking keys of the selected plan, copied in InitView together with selectedSpNumber and
        /// sent with the order.
        /// </summary>
        string bookingkeys = string.Empty;
        private ImageView radio_db_1;//当日
        private ImageView radio_db_2;//10天
        private ImageView radio_by_1;//包月
        private ImageView radio_by_2;//包月阅读全站

        private TextView dingyue_textview_time;
        private TextView dingyue_textview_price;
        private TextView dingyue_textview_newspaper;

        private int rtnwxpay;//微信支付成功失败返回

        void ReadyClicked(object sender, DialogClickEventArgs e)
        {
            
        }

        /// <summary>
        /// Shows a one-button alert. Its button handler, ReadyClicked, does nothing, so the button
        /// only closes the dialog.
        /// </summary>
        void ShowDialog(string dlgTitle, string dlgBody)
        {
            AlertDialog.Builder builder = new AlertDialog.Builder(this);

            builder.SetTitle(dlgTitle);
            builder.SetMessage(dlgBody);
            builder.SetPositiveButton("确定", ReadyClicked);
            builder.Create().Show();
        }

        protected override void OnResume()
        {
            base.OnResume();
            JavaLibaryHelper.UmengOnResume(this);
        }

        protected override void OnStart()
        {
            base.OnStart();
            // The flag is read from a private preferences file. It is removed and committed before
            // Finish, so a later start of this activity is not closed by the same stale value.
            ISharedPreferences settings = GetSharedPreferences("DranoRioSetWeiXinPay", 0);
            ISharedPreferencesEditor editor = settings.Edit();
            rtnwxpay = settings.GetInt("rtnwxpay", 0);
            if (rtnwxpay == 1)
            {
                editor.Remove("rtnwxpay");
                editor.Commit();
                Finish();
            }
        }

        protected override void OnPause()
        {
            base.OnPause();
            JavaLibaryHelper.UmengOnPause(this);
        }

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);

            SetContentView(Resource.Layout.subscribelayout);
            ImageView back = FindViewById<ImageView>(Resource.Id.back);
            subscribePhone = FindViewById<EditText>(Resource.Id.phonenumber);
            // The null-coalescing fallback means a missing login shows up as a null userid below,
            // not as a null uInfo.
            uInfo = uAPI.GetCurrentLoginUser() ?? new UserInfo();

            // Show does not block, so OnCreate keeps building the screen behind the dialog. The
            // dialog cannot be cancelled, so its only exit is OkClickLogin.
            if (uInfo.userid == null)
            {
                AlertDialog.Builder builderLogin = new AlertDialog.Builder(this);

                builderLogin.SetMessage("你还未登陆,或登录过时,请先登录！");
                builderLogin.SetPositiveButton("确定", OkClickLogin);
                builderLogin.SetCancelable(false);
                builderLogin.Create().Show();
            }

            subscribePhone.Text = uInfo.username;

            back.Click += delegate
            {
                this.Finish();
            };

            Button OrderSubmit = FindViewById<Button>(Resource.Id.dingyue_again);
            OrderSubmit.Click += delegate
            {
                // The phone box starts out as the username (set above). If the trimmed text now
                // differs, the user profile is updated before the order is placed.
                phoneNumber = subscribePhone.Text.Trim();
                if (!WebHelper.CheckNetWork(this))
                {
                    Toast.MakeText(this, "无法连接到网络", ToastLength.Short).Show();
                    return;
                }

                // With no offered plan nothing is selected, so there is nothing to order.
                if (selectedSpNumber == null)
                {
                    ShowDialog("下单失败", "下单过程出错或网络问题，请重试");
                    return;
                }

                businessAPI bAPI = new businessAPI();
                string error = String.Empty;

                JsonValue result = null;

                bool isUpdate = false;

                if (!uInfo.username.Equals(phoneNumber))
                {
                    isUpdate = true;
                }

                uInfo.telphone = phoneNumber;

                // The dialog is shown on the UI thread before the worker starts. It is dismissed
                // inside RunOnUiThread, before any result branch, so every outcome dismisses it.
                ProgressDialog progressDialog = ProgressDialog.Show(this, null, "加载中...", true);
                new Thread(new ThreadStart(delegate
                {
                    if (isUpdate)
                    {
                        // This call runs on the worker thread, before the order request. It is not
                        // checked, so the order goes ahead even if the update has no effect.
                        uAPI.ModifyUserInfo(uInfo, true);
                    }

                    
                    //获取下单参数
                    result = bAPI.OrderByWXSms(newspaperid, bookingkeys, out error, selectedSpNumber.feevalue / 100f, 11,currentIssue);

                    RunOnUiThread(() =>
                    {
                        progressDialog.Dismiss();
                        
                        // The cast to object makes this a plain reference test for null, whatever
                        // equality operators JsonValue defines.
                        if ((object)result == null)
                        {
                            ShowDialog("下单失败", "下单过程出错或网络问题，请重试");
                            return;
                        }
                        // Only a "result" field equal to the string "1" counts as success. A
                        // missing field or any other value gives the same failure dialog as a null
                        // response.
                        if (ExtensionJson2Model.GetValue(result, "result") != "1")
                        {
                            ShowDialog("下单失败", "下单过程出错或网络问题，请重试");
                            return;
                        }


                        Intent intent = new Intent(this, typeof(PayActivity));
                        intent.PutExtra("orderid", ExtensionJson2Model.GetValue(result, "orderid"));
                        intent.PutExtra("notifyurl", ExtensionJson2Model.GetValue(result, "notifyurl"));
                        // The price is computed again from the selected plan, not taken from the
                        // server reply, and is sent as a string.
                        intent.PutExtra("price", (selectedSpNumber.feevalue / 100f).ToString());

                        intent.PutExtra("newspapername", newspapername);
                        intent.PutExtra("newspaperid", newspaperid);


                        StartActivity(intent);
                        return;
                        
                    });
                })).Start();

                return;
            };

            // These fields are read after the click handler is attached. The handler runs only on
            // a later tap, and by then they hold the Intent values.
            newspaperid = Intent.GetStringExtra("subscribe_newspaperid");
            newspapername = Intent.GetStringExtra("subscribe_newspapername");
            newspaperimg = Intent.GetStringExtra("subscribe_newspaperimg");
            issueid = Intent.GetStringExtra("subscribe_issueid");
            spNumberString = Intent.GetStringExtra("spNumberString");
            currentIssue = Intent.GetStringExtra("subscribe_currentissue");

            radio_db_1 = (FindViewById(Resource.Id.radio_1)) as ImageView;
            radio_db_2 = (FindViewById(Resource.Id.radio_2)) as ImageView;
            radio_by_1 = (FindViewById(Resource.Id.radio_3)) as ImageView;
            radio_by_2 = (FindViewById(Resource.Id.radio_4)) as ImageView;

            radio_db_1.Click += RadioButtonClick1;
            radio_db_2.Click += RadioButtonClick2;
            radio_by_1.Click += RadioButtonClick3;
            radio_by_2.Click += RadioButtonClick4;

            TextView dd_1 = (FindViewById(Resource.Id.dingyue_textview_1)) as TextView;
            TextView dd_2 = (FindViewById(Resource.Id.dingyue_textview_2)) as TextView;
            TextView dd_3 = (FindViewById(Resource.Id.dingyue_textview_3)) as TextView;
            TextView dd_4 = (FindViewById(Resource.Id.dingyue_textview_4)) as TextView;
            dingyue_textview_newspaper = (FindViewById(Resource.Id.dingyue_textview_newspaper)) as TextView;
            dingyue_textview_time = (FindViewById(Resource.Id.dingyue_textview_time)) as TextView;
            dingyue_textview_price = (FindViewById(Resource.Id.dingyue_textview_price)) as TextView;

            LinearLayout LL_1 = (FindViewById(Resource.Id.LL_1)) as LinearLayout;
            LinearLayout LL_2 = (FindViewById(Resource.Id.LL_2)) as LinearLayout;
            LinearLayout LL_3 = (FindViewById(Resource.Id.LL_3)) as LinearLayout;
            LinearLayout LL_4_1 = (FindViewById(Resource.Id.LL_4_1)) as LinearLayout;
            LinearLayout LL_4_2 = (FindViewById(Resource.Id.LL_4_2)) as LinearLayout;
            // Makes the first recognised plan in list order the initial selection. Later matches
            // only show their rows.
            bool isinit = false;

            // Each plan is matched on businesstype "DB" and a bid. Bid 1 maps to row 1, 2 to row
            // 2, 4 to row 3 and 6 to rows 4_1/4_2. Plans with any other combination get no row and
            // cannot be chosen. If two plans share a bid, the later one overwrites the tag and the
            // label.
            splist = uAPI.GetUserSpnInfos(spNumberString);
            foreach (var item in splist)
            {
                if (item.businesstype == "DB" && item.bid == 1)
                {
                    LL_1.Visibility = ViewStates.Visible;
                    // The spid is kept in the view Tag, and the matching RadioButtonClick handler
                    // passes it back to InitView.
                    radio_db_1.Tag = item.spid;

                    dd_1.Text = newspapername + "  本期  " + item.feevalue / 100f + "元";
                    if (!isinit)
                    {
                        InitView(item.spid, 1);
                        isinit = true;
                    }
                }
                else if (item.businesstype == "DB" && item.bid == 2)
                {
                    LL_2.Visibility = ViewStates.Visible;
                    radio_db_2.Tag = item.spid;
                    dd_2.Text = newspapername + "  10天  " + item.feevalue / 100f + "元";

                    if (!isinit)
                    {
                        InitView(item.spid, 2);
                        isinit = true;
                    }

                }
                else if (item.businesstype == "DB" && item.bid == 4)
                {
                    LL_3.Visibility = ViewStates.Visible;
                    radio_by_1.Tag = item.spid;
                    dd_3.Text = newspapername + "  包月  " + item.feevalue / 100f + "元";

                    if (!isinit)
                    {
                        InitView(item.spid, 3);
                        isinit = true;
                    }
                }
                else if (item.businesstype == "DB" && item.bid == 6)
                {
                    LL_4_1.Visibility = ViewStates.Visible;
                    LL_4_2.Visibility = ViewStates.Visible;
                    radio_by_2.Tag = item.spid;
                    // This row's label leaves out the paper name, because the plan covers every
                    // paper. InitView shows "全站" for it instead.
                    dd_4.Text = item.feevalue / 100f + "元  包月 可阅读全站报纸";

                    if (!isinit)
                    {
                        InitView(item.spid, 4);
                        isinit = true;
                    }
                }
            }

          
        }
        /// <summary>
        /// Marks the plan with the given spid as selected and fills in its period, name and
        /// price. type picks the highlighted row and the period length.
        /// </summary>
        void InitView(string spid, int type)//type 1本期 2十天  3包月 4全站
        {
            // If no plan has this spid, the earlier selection and bookingkeys stay in place. The
            // price line at the end then still shows that earlier plan.
            foreach (var item in splist)
            {
                if (spid.Equals(item.spid))
                {
                    selectedSpNumber = item;
                    bookingkeys = item.bookingkeys;
                    break;
                }
            }

            // All four boxes are reset to the unselected image first, so only the row for type is
            // highlighted afterwards.
            radio_db_1.SetImageDrawable(Resources.GetDrawable(Resource.Drawable.orderbox1));
            radio_db_2.SetImageDrawable(Resources.GetDrawable(Resource.Drawable.orderbox1));
            radio_by_1.SetImageDrawable(Resources.GetDrawable(Resource.Drawable.orderbox1));
            radio_by_2.SetImageDrawable(Resources.GetDrawable(Resource.Drawable.orderbox1));

            DateTime dateNow = DateTime.Now;

            // The period starts on the issue date when one was passed, otherwise today.
            // Convert.ToDateTime throws if currentIssue is not a parsable date.
            if (!String.IsNullOrEmpty(currentIssue))
            {
                dateNow = Convert.ToDateTime(currentIssue);
            }
            string papername = newspapername;
            // The end date is the start day plus 1 day, plus 10 days, or plus one calendar month
            // (types 3 and 4). AddMonths keeps the day number, or clamps it to the last day of a
            // shorter month. Any other type leaves the period text unchanged.
            switch (type)
            {
                case 1:
                    radio_db_1.SetImageDrawable(Resources.GetDrawable(Resource.Drawable.orderbox2));
                    dingyue_textview_time.Text = "(" + dateNow.ToString("yyyy-MM-dd") + "~" + dateNow.AddDays(1).ToString("yyyy-MM-dd") + ")";
                    break;
                case 2:
                    radio_db_2.SetImageDrawable(Resources.GetDrawable(Resource.Drawable.orderbox2));
                    dingyue_textview_time.Text = "(" + dateNow.ToString("yyyy-MM-dd") + "~" + dateNow.AddDays(10).ToString("yyyy-MM-dd") + ")";
                    break;
                case 3:
                    radio_by_1.SetImageDrawable(Resources.GetDrawable(Resource.Drawable.orderbox2));
                    dingyue_textview_time.Text = "(" + dateNow.ToString("yyyy-MM-dd") + "~" + dateNow.AddMonths(1).ToString("yyyy-MM-dd") + ")";
                    break;
                case 4:
                    radio_by_2.SetImageDrawable(Resources.GetDrawable(Resource.Drawable.orderbox2));
                    dingyue_textview_time.Text = "(" + dateNow.ToString("yyyy-MM-dd") + "~" + dateNow.AddMonths(1).ToString("yyyy-MM-dd") + ")";
                    papername = "全站";
                    break;
            }
            dingyue_textview_newspaper.Text = "订阅 " + papername;
            // This line uses selectedSpNumber without a null check. It relies on the spid coming
            // from a plan in splist.
            dingyue_textview_price.Text = "资费 " + selectedSpNumber.feevalue / 100f + "元";

        }
        /// <summary>
        /// The four handlers differ only in the type they pass. Each reads the spid stored in the
        /// clicked view's Tag, which is set only for rows made visible in OnCreate.
        /// </summary>
        void RadioButtonClick1(object sender, EventArgs e)
        {
            ImageView radioButton = (ImageView)sender;
            InitView(radioButton.Tag.ToString(), 1);
        }
        void RadioButtonClick2(object sender, EventArgs e)
        {
            ImageView radioButton = (ImageView)sender;

            InitView(radioButton.Tag.ToString(), 2);

        }
        void RadioButtonClick3(object sender, EventArgs e)
        {
            ImageView radioButton = (ImageView)sender;

            InitView(radioButton.Tag.ToString(), 3);

        }
        void RadioButtonClick4(object sender, EventArgs e)
        {
            ImageView radioButton = (ImageView)sender;

            InitView(radioButton.Tag.ToString(), 4);

        }
        public override bool OnKeyDown(Keycode keyCode, KeyEvent e)
        {
            // Back closes this screen directly and reports the key as handled, so the base class
            // does not process it.
            if (keyCode == Keycode.Back)
            {
                this.Finish();
                return true;
            }
            return base.OnKeyDown(keyCode, e);
        }
        private void OkClickLogin(object sender, DialogClickEventArgs e)
        {
            // Finish runs before the login screen is started. This screen is ended and does not
            // stay open under the login screen.
            Finish();
            Intent intent = new Intent(this, typeof(LoginRegActivity));
            StartActivity(intent);
        }
    }
}
