/*
 * Drives a three-page home screen: a pull-to-refresh list of hot news (page 0), a grid of saved
 * paper files (page 1) and an alphabetically indexed paper list (page 2), switched by swiping the
 * HorizontalPager or tapping three tab labels. OnCreate builds the pages and a drop-down menu. It
 * then tries automatic login by phone number and a version check on a background thread, and shows
 * any update dialog on the UI thread. Each page loader shows a progress dialog, fetches data on a
 * new thread from the network or a cache, and binds a fresh adapter through RunOnUiThread. Fields
 * carry the shared state: lists feeds both the grid and the paper list adapter, htnList and myList
 * feed the news adapter and its refresh listener, and selector and height drive the letter index
 * touch handling.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Threading;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using TorleVex;
using TorleVex.Model;
using TorleVex.Data;
using Android.Content.PM;
using System.Json;
using System.Xml.Linq;
using Android.Telephony;
namespace lorvetia
{
    [Activity(Label = "Main1Activity")]
    public class Main1Activity : Activity
    {
        /// <summary>
        /// Ticks, in 100 ns units, of the last Back press that showed the exit hint; starting at 0
        /// makes the first press always count as a first press.
        /// </summary>
        private long exitTime = 0;
        /// <summary>
        /// Holds the three pages added in OnCreate in this order: 0 the news list, 1 the paper file
        /// grid, 2 the indexed paper list. Every SetCurrentScreen index and CurrentScreen check
        /// relies on that order.
        /// </summary>
        private HorizontalPager Horizon;
        private PullToRefreshListView indexListView;
        private TextView tv_border_bz, tv_border_bj, tv_border_paper, tv_bz;
        private TextView tv_bj, tv_paper;

        /// <summary>
        /// Unselected tab text, unselected tab underline background and selected tab text colours,
        /// applied in the same pattern by the tab click handlers and horiPager_ScreenChanged.
        /// </summary>
        private Android.Graphics.Color tabTextColor = new Android.Graphics.Color(55, 57, 60);
        private Android.Graphics.Color tabBorderColor = new Android.Graphics.Color(250, 250, 250);
        private Android.Graphics.Color selectedTabTextColor = new Android.Graphics.Color(248, 131, 29);

        /// <summary>
        /// Hot news from the latest successful load. It becomes the single first element of myList,
        /// which is what MainListAdapter receives; later myList entries are "nextpage" string
        /// markers.
        /// </summary>
        List<hotnews> htnList = new List<hotnews>();
        List<object> myList = new List<object>();
        /// <summary>
        /// Paper files shown in the grid; ShowIndexPaper also passes whatever this holds at that
        /// moment to PaperListIndexAdapter.
        /// </summary>
        public List<paperfile> lists = new List<paperfile>();
        appAPI appA = new appAPI();
        BaseApi bApi = new BaseApi();
        userAPI uAPI = new userAPI();
        paperAPI papi = new paperAPI();
        DaoService service = new DaoService();
        UserInfo userinfo = new UserInfo();
        /// <summary>
        /// Reset to 1 by GetHostList and incremented on each scroll event, so
        /// ListView_ScreenChanged appends at most one extra page per load.
        /// </summary>
        int pagenum = 1;
        /// <summary>
        /// Compared by string equality with the server's version in CheckVersion; equal means the
        /// installed build is current.
        /// </summary>
        string nowVersion = "1.1";
        /// <summary>
        /// Value of the "index" intent extra, which picks the starting page near the end of
        /// OnCreate.
        /// </summary>
        string index = string.Empty;
        string fristbaojia = string.Empty;
        /// <summary>
        /// Set once in OnCreate and refreshed only by RefreshListener; every loader branches on it.
        /// </summary>
        bool isNetWork;//是否获取网络数据
        bool isFirstAutoRegister = false;

        string timestamp=string.Empty;

        appVersion newVersion;

        MainListAdapter mainListAdapter;

        ProgressBar progBar;
        View loadingView;
        bool isShowNewVersionTip=false;
        bool isShowDelete=false;

        /// <summary>
        /// Letters of the side index. Its length, 26, divides the index bar height into row height,
        /// and a row number picks the letter.
        /// </summary>
        public string[] char26 = new string[] { "A", "B", "C", "D", "E", "F", "G", "H", "I", "J", "K", "L", "M", "N", "O", "P", "Q", "R", "S", "T", "U", "V", "W", "X", "Y", "Z" };
        /// <summary>
        /// Maps a letter to the plist position of an entry whose NewspaperName is exactly that
        /// letter; rebuilt by ShowIndexPaper and read by MainOnTouchListener.
        /// </summary>
        public Dictionary<string, int> selector = new Dictionary<string, int>();

        public Android.Widget.Gallery picgallery;
        public PaperFileAdapter paperAdapter;

        LayoutInflater inflatorservice;
        public GridView gv;
        ListView lv_paper;
        List<paperlist> plist ;
        LinearLayout llayout;
        TextView tv_show;
        /// <summary>
        /// Height in pixels of one index letter row, llayout.Height / 26; a 520 px bar, for
        /// example, gives 20.
        /// </summary>
        public int height;
        PaperListIndexAdapter paperlistAdapter;
        PopupWindow window;
     
        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
           
            SetContentView(Resource.Layout.index_android);

            inflatorservice = (LayoutInflater)GetSystemService(Context.LayoutInflaterService);

            // Network state is read before the background thread starts, so the thread, the toast
            // below and the loaders all see the same value.
            isNetWork = WebHelper.CheckNetWork(this);
            index = Intent.GetStringExtra("index");
            userinfo = uAPI.GetCurrentLoginUser();
            var btn_search=FindViewById<ImageView>(Resource.Id.search_icon);
 
            // Search jumps to page 2, leaves grid delete mode and closes the menu before opening
            // SearchActivity.
            btn_search.Click += (sender, e) =>
            {
                if (Horizon.CurrentScreen !=2)
                {
                    Horizon.SetCurrentScreen(2, true);
                }
                paperAdapter?.setIsShowDelete(false);
                window.Dismiss();
                var intent = new Intent(this, typeof(SearchActivity));
                StartActivity(intent);
            };


            // The back icon returns to page 2 rather than the news page, and also clears delete
            // mode and the menu.
            var back_icon = FindViewById<ImageView>(Resource.Id.back_icon);
            back_icon.Click += (sender, e) =>
            {
                Horizon.SetCurrentScreen(2, true);
                window.Dismiss();
                paperAdapter?.setIsShowDelete(false);
            };

            ImageView Iv_My_Right = FindViewById<ImageView>(Resource.Id.my_icon);

            // The drop-down menu's content is inflated once here. Its rows open login, the collect
            // view (InstallType "SC"), messages (InstallType "XX") or user settings, and each row
            // closes the menu after starting its activity.
            View view = inflatorservice.Inflate(Resource.Layout.popup_window, null);
            TableRow tr_main_left_login = view.FindViewById<TableRow>(Resource.Id.tr_main_left_login);
            TextView tv_main_left_login = view.FindViewById<TextView>(Resource.Id.tv_main_left_login);
            ImageView iv_main_left_login = view.FindViewById<ImageView>(Resource.Id.iv_main_left_login);

            tr_main_left_login.Click += (sender, e) =>
            {
                var intent = new Intent(this, typeof(LoginRegActivity));
                StartActivity(intent);
                window.Dismiss();
            };

            TableRow tr_mian_left_collect = view.FindViewById<TableRow>(Resource.Id.tr_mian_left_collect);
            tr_mian_left_collect.Click += (sender, e) =>
            {
                var intent = new Intent(this, typeof(SCorMessageActivity));
                intent.PutExtra("InstallType", "SC");
                StartActivity(intent);
                window.Dismiss();
            };

            TableRow tr_main_left_message = view.FindViewById<TableRow>(Resource.Id.tr_main_left_message);
            tr_main_left_message.Click += (sender, e) =>
            {
                var intent = new Intent(this, typeof(SCorMessageActivity));
                intent.PutExtra("InstallType", "XX");
                StartActivity(intent);
                window.Dismiss();
            };

            TableRow tr_main_left_config = view.FindViewById<TableRow>(Resource.Id.tr_main_left_config);
            tr_main_left_config.Click += (sender, e) =>
            {
                var intent = new Intent(this, typeof(lorvetia.activity.UserIntallActivity));
                StartActivity(intent);
                window.Dismiss();
            };

            Android.Util.DisplayMetrics mDisplay = new Android.Util.DisplayMetrics();
            WindowManager.DefaultDisplay.GetMetrics(mDisplay);
            // The menu is a third of the screen wide, e.g. 1080 px gives 360 px, and its height
            // wraps its content.
            window = new PopupWindow(view, mDisplay.WidthPixels / 3, ViewGroup.LayoutParams.WrapContent);
           
            // Toggles the menu. On opening, the login state is read again: a logged-in user's name
            // appears in orange on a disabled row, otherwise the login prompt appears in grey on
            // an enabled row.
            Iv_My_Right.Click += (sender, e) =>
            {
                if (window.IsShowing)
                {
                    window.Dismiss();
                }
                else
                {
                    window.ShowAsDropDown(Iv_My_Right, 0, 0);

                    userinfo = uAPI.GetCurrentLoginUser();
                    if (userinfo != null)
                    {
                        tv_main_left_login.Text = userinfo.username;
                        tv_main_left_login.SetTextColor(new Android.Graphics.Color(240, 131, 29));
                        iv_main_left_login.SetImageResource(Resource.Drawable.item_pressed);
                        tr_main_left_login.Enabled = false;
                    }
                    else
                    {
                        tv_main_left_login.Text = "登录";
                        tv_main_left_login.SetTextColor(new Android.Graphics.Color(106, 107, 108));
                        iv_main_left_login.SetImageResource(Resource.Drawable.item_normal);
                        tr_main_left_login.Enabled = true;
                    }
                }
            };

            tv_bz = FindViewById<TextView>(Resource.Id.tv_bz);
            tv_border_bz = FindViewById<TextView>(Resource.Id.tv_ver_bz);

            tv_bj = FindViewById<TextView>(Resource.Id.tv_bj);
            tv_border_bj = FindViewById<TextView>(Resource.Id.tv_ver_bj);

            tv_paper = FindViewById<TextView>(Resource.Id.tv_paper);
            tv_border_paper = FindViewById<TextView>(Resource.Id.tv_ver_paper);

            Horizon = FindViewById<HorizontalPager>(Resource.Id.horizontalPager1);
            // The news list and the grid are created in code, while page 2 comes from the
            // paper_listview layout. Its ListView, letter bar (llayout) and letter preview
            // (tv_show) are kept in fields for the index touch handler.
            indexListView = new PullToRefreshListView(this);
            indexListView.ScrollbarFadingEnabled = true;

            gv = new GridView(this);
            gv.SetNumColumns(3);

            View v = LayoutInflater.Inflate(Resource.Layout.paper_listview, null);
            lv_paper = (ListView)v.FindViewById(Resource.Id.lv_paper);
            // Positions are resolved through paperlistAdapter, which ShowIndexPaper replaces on
            // every load.
            lv_paper.ItemClick +=(object sender, AdapterView.ItemClickEventArgs e) =>
            {
                var listinfo = paperlistAdapter.GetPaperlistByPosition(e.Position);

                var intent = new Intent(this, typeof(PageActivity));
                intent.PutExtra("newspaperid", listinfo.NewspaperId);
                intent.PutExtra("newspaperlogo", listinfo.LogoUrl);
                StartActivity(intent);
            };

            tv_show = (TextView)v.FindViewById(Resource.Id.tv_show);
            llayout = (LinearLayout)v.FindViewById(Resource.Id.linearlayout);
            // The large letter preview stays hidden until the index bar is touched.
            tv_show.Visibility = ViewStates.Invisible;

            // The order of these AddView calls fixes the page numbers used throughout the class.
            Horizon.AddView(indexListView, ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent);
            Horizon.AddView(gv, ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent);
            Horizon.AddView(v, ViewGroup.LayoutParams.MatchParent);
            Horizon.ScreenChanged += new ScreenChangedEventHandler(horiPager_ScreenChanged);
            gv.ItemClick +=btn_pv_Click;
            gv.ItemLongClick += btn_pv_long_Click;
            // Shown before the thread starts and dismissed only inside its RunOnUiThread callback,
            // so it stays up during both the login attempt and the version check.
            ProgressDialog pDialog = ProgressDialog.Show(this, null, "加载中...", true);

            // Runs the blocking calls off the UI thread. Auto-login is tried only when online and
            // when no logged-in user with a user id exists.
            Thread thread = new Thread(delegate(){
                if (isNetWork)
                {
                    if (userinfo == null|| string.IsNullOrEmpty(userinfo.userid))
                    {
                        string phoneno = string.Empty;
                        try
                        {//当未插入SIM卡时在模拟器中会报错，注册支持填手机号注册
                            TelephonyManager TManager = (TelephonyManager)GetSystemService(Context.TelephonyService);
                            phoneno = TManager.Line1Number.Replace("+86", string.Empty);
                        }
                        catch
                        {
                        }

                        // When the SIM yields no number, a stored mobile number is used instead; a
                        // stored "0" counts as no number.
                        if (string.IsNullOrEmpty(phoneno))
                        {
                            phoneno = uAPI.GetUserMobilePhone();
                            if (string.IsNullOrEmpty(phoneno) || phoneno.Equals("0"))
                            {
                                phoneno = string.Empty;
                            }
                        }
                        //如果获取到手机号自动登录
                        if (!string.IsNullOrEmpty(phoneno))
                        {
                            // The first attempt logs in with the number alone. If it fails and the
                            // number has at least 11 characters, a second overload gets characters
                            // 5 to 10 as its second argument; "13800001234" gives "001234". The
                            // length check keeps Substring in range.
                            loginUser loginresult = uAPI.Login(phoneno, true);

                            //自动登录为空表示没经过注册
                            if ((loginresult == null || string.IsNullOrEmpty(loginresult.uid)) && phoneno.Length >= 11)
                            {
                                loginresult = uAPI.Login(phoneno, phoneno.Substring(5, 6), true);
                            }
                            // When both attempts fail, isFirstAutoRegister is set; the UI callback
                            // uses it only to enable the news list and then clears it.
                            if (loginresult == null || string.IsNullOrEmpty(loginresult.uid))
                            {
                                isFirstAutoRegister = true;
                            }
                        }
                    }
                }
                if (isNetWork)
                {
                    // Sets isShowNewVersionTip and newVersion, which the UI callback below reads
                    // after this thread's work has finished.
                    CheckVersion();
                }

                RunOnUiThread(() =>
                    {
                        if (isFirstAutoRegister)
                        {
                            indexListView.Enabled = true;
                            isFirstAutoRegister = false;
                        }
                        pDialog.Dismiss();
                        // A non-forced update (isforce 0) gets a question plus a postpone button,
                        // while a forced one gets only OK. SetCancelable(false) stops Back from
                        // dismissing either dialog.
                        if (isShowNewVersionTip)
                        {
                            AlertDialog.Builder builder = new AlertDialog.Builder(this);
                            if (newVersion.isforce == 0)
                            {
                                builder.SetMessage("有新版本更新，现在更新吗？");
                            }
                            else
                            {
                                builder.SetMessage("有新版本更新，请先更新新版本");
                            }
                            builder.SetPositiveButton("确定", OkClicked);
                            if (newVersion.isforce == 0)
                            {
                                builder.SetNegativeButton("推迟3天", CancelClicked);
                            }
                            builder.SetCancelable(false);
                            builder.Create().Show();
                        }
                        
                    });

            });

            thread.Start();

            // The toast is shown at once on the UI thread and does not wait for the thread above.
            if (!isNetWork)
            {
                Toast.MakeText(this, "网络不给力", ToastLength.Short).Show();
            }

            // Extra "2" opens the grid (page 1), "3" opens the paper list (page 2), and anything
            // else, including a missing extra, opens the news page.
            if (index == "2")
            {
                Horizon.SetCurrentScreen(1, true);
            }
            else if (index == "3")
            {
                Horizon.SetCurrentScreen(2, true);
            }
            else
            {
                Horizon.SetCurrentScreen(0, true);
            }

            // Each tab sets its own text colour and underline border and resets the other two. It
            // then switches page without animation and calls that page's loader directly.
            tv_bj.Click += (sender, e) =>
            {
                tv_bz.SetTextColor(tabTextColor);
                tv_border_bz.SetBackgroundColor(tabBorderColor);
                tv_bj.SetTextColor(selectedTabTextColor);
                tv_border_bj.SetBackgroundResource(Resource.Drawable.border);
                tv_paper.SetTextColor(tabTextColor);
                tv_border_paper.SetBackgroundColor(tabBorderColor);
                Horizon.SetCurrentScreen(1, false);
                ShowIndexBJ();
            };

            tv_bz.Click += (sender, e) =>
            {
                tv_bj.SetTextColor(tabTextColor);
                tv_border_bj.SetBackgroundColor(tabBorderColor);
                tv_bz.SetTextColor(selectedTabTextColor);
                tv_border_bz.SetBackgroundResource(Resource.Drawable.border);
                tv_paper.SetTextColor(tabTextColor);
                tv_border_paper.SetBackgroundColor(tabBorderColor);
                Horizon.SetCurrentScreen(0, false);
                GetHostList();
            };

            tv_paper.Click += (sender, e) =>
            {
                tv_bz.SetTextColor(tabTextColor);
                tv_border_bz.SetBackgroundColor(tabBorderColor);
                tv_bj.SetTextColor(tabTextColor);
                tv_border_bj.SetBackgroundColor(tabBorderColor);
                tv_paper.SetTextColor(selectedTabTextColor);
                tv_border_paper.SetBackgroundResource(Resource.Drawable.border);
                Horizon.SetCurrentScreen(2, false);
                ShowIndexPaper();
            };
            Horizon.VerticalFadingEdgeEnabled = false;
        }

        //显示报架
        public void ShowIndexBJ()
        {
            
            // type 1 fetches the file list from the server; type 2 uses the paper API's cached
            // list.
            int type = 1;
            // The first-visit flag is written only when online, so a first visit made offline
            // still fetches from the server on the next online visit. After that the cached list
            // is used.
            var baojiaSP = GetSharedPreferences("wodubaofristBaoJia", FileCreationMode.Private);
            fristbaojia = baojiaSP.GetString("fristbaojia", string.Empty);
            //第一次进入报架抓取数据其它时候取缓存数据
            if (fristbaojia != "fristbj")
            {
                type = 1;
                if (isNetWork)
                {
                    var saveedit = baojiaSP.Edit();
                    saveedit.PutString("fristbaojia", "fristbj");
                    saveedit.Commit();
                }
            }
            else
            {
                type = 2;
            }
            ProgressDialog pDialog = ProgressDialog.Show(this, null, "加载中...", true);
            // Offline, the DAO service cache is used whatever the type. The result replaces lists,
            // and a new adapter is bound on the UI thread.
            Thread thread = new Thread(delegate() {
                lists = new List<paperfile>();
                userinfo = uAPI.GetCurrentLoginUser();
                if (!isNetWork)
                {
                    lists = service.GetListCacheBJ();
                }
                else if (type == 1)
                {
                    lists = papi.GetPaperFileList(string.Empty);
                }
                else
                {
                    lists = papi.GetCachePaperFileList();
                }

                RunOnUiThread(() => {
                    // The adapter also receives the pager. Delete mode, which the grid click
                    // handlers read, lives on this adapter, so each reload starts with a new
                    // adapter object.
                    paperAdapter = new PaperFileAdapter(this, lists, Horizon);
                    gv.Adapter = paperAdapter;
                    pDialog.Dismiss();
                });

            });
            thread.Start();
        }

        //显示报纸
        public void ShowIndexPaper()
        {
            
            ProgressDialog pDialog = ProgressDialog.Show(this, null, "加载中...", true);
            Thread thread = new Thread(delegate() {
                plist = new List<paperlist>();
                // Uses the same preferences file as the grid flag; key "cachebaozhi" holds the
                // last server timestamp seen.
                var paperlistSP = GetSharedPreferences("wodubaofristBaoJia", FileCreationMode.Private);
                timestamp = paperlistSP.GetString("cachebaozhi", string.Empty);
                // The new stamp is saved before the list is loaded. If it differs from the stored
                // value, the full list is requested; this includes the first run, when the stored
                // value is empty. Otherwise the cached list is used.
                string tempstamp = papi.GetTimeStamp("time");
                var saveedit = paperlistSP.Edit();
                saveedit.PutString("cachebaozhi", tempstamp);
                saveedit.Commit();
                if (tempstamp != timestamp)
                {//时间戳不一致向服务器发请求
                    plist = papi.GetPaperList("all");
                }
                else
                {//时间戳一致调用缓存数据
                    plist = papi.GetCachePaperList();
                }
               
                RunOnUiThread(() => {
                    
                    pDialog.Dismiss();
                    // Rebuilt from scratch on each load. For every letter, each plist position
                    // whose NewspaperName equals that letter is recorded; if entry 7 is named "C",
                    // selector["C"] becomes 7.
                    selector = new Dictionary<string, int>();
                    for (int i = 0; i < char26.Length; i++)
                    {
                        for (int j = 0; j < plist.Count; j++)
                        {
                            if (plist[j].NewspaperName.Equals(char26[i]))
                            {
                                selector.Add(char26[i], j);
                            }
                        }
                    }
                    // Also receives the current grid list, so the paper list reflects whatever
                    // ShowIndexBJ last loaded into lists.
                    paperlistAdapter = new PaperListIndexAdapter(this, plist, lists);
                    lv_paper.Adapter = paperlistAdapter;
                });
          
                
            });
            thread.Start();

        }

        //获取首页列表数据
        private void GetHostList()
        {
            // Resets paging so the scroll handler can add one extra page again after this load.
            pagenum = 1;
            string jsonStr = string.Empty;
            ProgressDialog pDialog = ProgressDialog.Show(this, null, "加载中...", true);
            Thread thread = new Thread(delegate() {
                // Online, cached JSON is used if GetCacheByKey accepts it with the age argument
                // 20. Otherwise the API is called and a non-empty reply is cached. Offline, the
                // cache is read with no age check (false, 0).
                if (isNetWork)
                {
                    //如果可以连接网络从服务器获取数据
                    jsonStr = WebHelper.GetCacheByKey("cache_indexHotNews", true, 20);
                    if (string.IsNullOrEmpty(jsonStr))
                    {
                        jsonStr = bApi.RequestApi("wodubao.app.hots", null, false, false,false);
                        if (!string.IsNullOrEmpty(jsonStr))
                        {//保存数据缓存
                            WebHelper.SetCacheByKey("cache_indexHotNews", jsonStr);
                        }
                    }
                }
                else
                {
                    //不能连接网络直接取数据缓存
                    jsonStr = WebHelper.GetCacheByKey("cache_indexHotNews", false, 0);
                }
                
                // A parse failure is swallowed, so htnList keeps the value from the previous load.
                if (!string.IsNullOrEmpty(jsonStr))
                {

                    try
                    {
                        htnList = appA.GetAppHots(jsonStr,1);
                    }
                    catch
                    {
                    }
                    
                }
                RunOnUiThread(() =>
                {
                    pDialog.Dismiss();
                    // myList is rebuilt with htnList as its only element, which drops any
                    // "nextpage" markers added while scrolling.
                    myList = new List<object>();
                    myList.Add(htnList);
                    mainListAdapter = new MainListAdapter(this, myList);
                    indexListView.Adapter = mainListAdapter;

                    //加“正在加载”的footer
                    if (loadingView == null) {
                    // This block runs only while loadingView is null, so the footer and the scroll
                    // handler are attached on the first load only. The refresh listener below is
                    // set again on every load.
                    loadingView = inflatorservice.Inflate(
                            Resource.Layout.loading_layout, null);
                    progBar = (ProgressBar)loadingView.FindViewById(Resource.Id.pull_to_refresh_progress);
                    indexListView.AddFooterView(loadingView);

                    indexListView.onScrollChanged += new PageChangedEventHandler(ListView_ScreenChanged);
                    }

                    indexListView.SetOnRefreshListener(new Main1Activity.RefreshListener(this));

                });
                
            });
            
            thread.Start();
        }


        //版本检查
        private void CheckVersion()
        {
            //版本更新忽略功能
            string ignoreVersionKey = "wodubao_checkversion_canclearcache_";
            // Any cached value under this key skips the whole check; CancelClicked and the
            // already-stored branch below write it. 72*60, which is 4320, is passed as its age
            // limit.
            string ignoredVersion = WebHelper.GetCacheByKey(ignoreVersionKey, true, 72*60);
            //如果为空取服务器数据
            if (string.IsNullOrEmpty(ignoredVersion))
            {
                //检查数据库服务器中有无最新的版本
                appVersion appVersionfromdb = appA.GetCurrentVersion();
                //如果有检查数据库是否更新
                if (appVersionfromdb != null && !string.IsNullOrEmpty(appVersionfromdb.version))
                {
                    // A stored version still marked isupdate 0 raises the tip at once, without
                    // asking the version service.
                    if (appVersionfromdb.isupdate == 0)
                    {
                        isShowNewVersionTip = true;
                        newVersion = appVersionfromdb;
                        return;
                    }
                }

                //如果没有检查数据库服务器中有无最新的版本
                try
                {
                    // Failures are swallowed; newVersion then keeps its earlier value, which is
                    // null on the first check.
                    newVersion = appA.GetNewVersion();
                }
                catch
                {

                }
                //如果有版本信息存入数据库
                if (newVersion != null && !string.IsNullOrEmpty(newVersion.version))
                {
                    // If the server's version is already stored locally, the ignore key is
                    // written, so later checks are skipped while that entry stays fresh.
                    appVersion dbversion = appA.GetVersion(newVersion.version);

                    //如果有版本信息说明已经经过最新，不再弹出提醒
                    if (dbversion != null && !string.IsNullOrEmpty(dbversion.version))
                    {
                        WebHelper.SetCacheByKey(ignoreVersionKey, newVersion.version);
                    }
                    else
                    {
                        // A server version equal to nowVersion is saved as already updated
                        // (isupdate 1), with no tip. Any other string is saved and flagged; "1.2"
                        // against "1.1", for example, shows the dialog.
                        if (newVersion.version.Equals(nowVersion))
                        {
                            newVersion.isupdate = 1;
                        }
                        else
                        {
                            isShowNewVersionTip = true;
                        }
                        appA.SaveVersion(newVersion);
                    }
                }
            }
        }

        /// <summary>
        /// Pager swipe handler that closes the menu, restyles the tabs for the new page and reloads
        /// that page's data, in the same way as the tab click handlers.
        /// </summary>
        public void horiPager_ScreenChanged(object sender, EventArgs e)
        {
            int screen = Horizon.CurrentScreen;

            window.Dismiss();

            if (screen == 0)
            {
                tv_bj.SetTextColor(tabTextColor);
                tv_border_bj.SetBackgroundColor(tabBorderColor);
                tv_bz.SetTextColor(selectedTabTextColor);
                tv_border_bz.SetBackgroundResource(Resource.Drawable.border);
                tv_paper.SetTextColor(tabTextColor);
                tv_border_paper.SetBackgroundColor(tabBorderColor);
                GetHostList();
            }
            else if (screen == 1)
            {
                
                tv_bj.SetTextColor(selectedTabTextColor);
                tv_border_bj.SetBackgroundResource(Resource.Drawable.border);
                tv_bz.SetTextColor(tabTextColor);
                tv_border_bz.SetBackgroundColor(tabBorderColor);
                tv_paper.SetTextColor(tabTextColor);
                tv_border_paper.SetBackgroundColor(tabBorderColor);
                ShowIndexBJ();
            }
            else if (screen == 2)
            {
                tv_bz.SetTextColor(tabTextColor);
                tv_border_bz.SetBackgroundColor(tabBorderColor);
                tv_bj.SetTextColor(tabTextColor);
                tv_border_bj.SetBackgroundColor(tabBorderColor);
                tv_paper.SetTextColor(selectedTabTextColor);
                tv_border_paper.SetBackgroundResource(Resource.Drawable.border);
                ShowIndexPaper();
                
            }

        }

        /// <summary>
        /// Scroll handler on the news list. It acts only on the first event after a load (pagenum 1
        /// to 2) and only when exactly 21 hot news items were loaded. It then shows the footer
        /// spinner, waits 2 s on the thread pool, appends a "nextpage" marker and refreshes the
        /// adapter; later events return early because pagenum is past 2.
        /// </summary>
        private void ListView_ScreenChanged(object sender, EventArgs e)
        {
            window.Dismiss();
            //加载具体内容
            pagenum++;
            if(pagenum>2)
                return ;
            if(htnList==null||htnList.Count!=21)return;
            progBar.Visibility = ViewStates.Visible;
            System.Threading.ThreadPool.QueueUserWorkItem(o =>
            {
                Thread.Sleep(2000);
                RunOnUiThread(() =>
                {
                    myList.Add("nextpage");
                    progBar.Visibility = ViewStates.Gone;
                    mainListAdapter.NotifyDataSetChanged();
                });
            });
        }

        /// <summary>
        /// Postpone stores the offered version under the ignore key, so CheckVersion skips its work
        /// until that cached entry ages past its limit.
        /// </summary>
        private void CancelClicked(object sender, DialogClickEventArgs e)
        {
            isShowNewVersionTip = false;
            string ignoreVersionKey = "wodubao_checkversion_canclearcache_";
            WebHelper.SetCacheByKey(ignoreVersionKey, newVersion.version);
        }

        /// <summary>
        /// Finish() does not end this method, so a forced update both closes the activity and still
        /// opens the download URL in a viewer.
        /// </summary>
        private void OkClicked(object sender, DialogClickEventArgs e)
        {
            isShowNewVersionTip = false;
            if (newVersion.isforce == 1)
            {
                Finish();
            }

            var uri = Android.Net.Uri.Parse(newVersion.url);
            var intent = new Intent(Intent.ActionView, uri);
            StartActivity(intent);
        }


        public override bool OnKeyDown([Android.Runtime.GeneratedEnum] Keycode keyCode, KeyEvent e)
        {
            // While delete mode is on, the page is not 0 or the menu is open, Back only returns to
            // page 0 and clears those. Otherwise two presses less than 20,000,000 ticks (2 s)
            // apart are needed to finish.
            if (keyCode == Keycode.Back)
            {
                if ((paperAdapter != null && paperAdapter.isShowDelete)||Horizon.CurrentScreen != 0||window.IsShowing)
                {
                    Horizon.SetCurrentScreen(0, true);
                    paperAdapter?.setIsShowDelete(false);
                    window.Dismiss();
                    return true;
                }
                DateTime now = DateTime.Now;
                if (now.Ticks - exitTime > 20000000)
                {
                    Toast.MakeText(this, "再按一次返回键退出我读报", ToastLength.Short).Show();
                    exitTime = DateTime.Now.Ticks;
                }
                else
                {
                    Finish();
                }
                return true;
            }
            return base.OnKeyDown(keyCode, e); ;
        }
        public override void OnWindowFocusChanged(bool hasFocus)
        {
            base.OnWindowFocusChanged(hasFocus);
            // Recomputed on every focus change because llayout has a real height only after
            // layout; 780 px / 26 gives 30 px per letter, and integer division drops any
            // remainder.
            height = llayout.Height / char26.Length;
            GetIndexView();
        }

        public void GetIndexView()
        {
            // Clearing first keeps repeated focus changes from stacking duplicate letters.
            llayout.RemoveAllViews();
            for (int i = 0; i < char26.Length; i++)
            {
                TextView tv = new TextView(this);
                tv.LayoutParameters = new ViewGroup.LayoutParams(ViewGroup.LayoutParams.WrapContent, height);
                tv.Text = char26[i];
                tv.SetPadding(10, 0, 10, 0);
                llayout.AddView(tv);
                llayout.SetOnTouchListener(new MainOnTouchListener(this));
            }
        }

        /// <summary>
        /// Pull-to-refresh handler. It checks the network again and fetches the first page of hot
        /// news off the UI thread. On the UI thread it replaces the list only when the first
        /// article id has changed.
        /// </summary>
        private class RefreshListener : PullToRefreshListView.OnRefreshListener
        {
            private Main1Activity mylActivity;
            private List<hotnews> tempList;

            public RefreshListener(Main1Activity activity)
            {
                mylActivity = activity;
            }

            public void onRefresh()
            {
                System.Threading.ThreadPool.QueueUserWorkItem(state =>
                {
                    mylActivity.isNetWork = WebHelper.CheckNetWork(mylActivity);
                    if (mylActivity.isNetWork)
                    {
                        tempList = mylActivity.appA.GetAppHots(1);
                    }
                    mylActivity.RunOnUiThread(() =>
                    {
                        bool isUpdated = false;
                        // A null or empty fetch leaves htnList untouched; a non-empty one replaces
                        // it even when nothing changed.
                        if (tempList != null && tempList.Count > 0)
                        {
                            if (mylActivity.htnList == null || mylActivity.htnList.Count == 0
                                || !tempList[0].articleId.Equals(mylActivity.htnList[0].articleId))
                            {
                                isUpdated = true;
                            }
                            mylActivity.htnList = tempList;
                        }
                        if (mylActivity.isNetWork)
                        {
                            if (isUpdated)
                            {
                                // The rebuilt list gets the "nextpage" marker straight away,
                                // unlike a fresh load.
                                mylActivity.myList.Clear();
                                mylActivity.myList.Add(mylActivity.htnList);
                                mylActivity.myList.Add("nextpage");
                                mylActivity.mainListAdapter.NotifyDataSetChanged();
                                Toast.MakeText(mylActivity, "已更新最新资讯", ToastLength.Short).Show();
                            }
                            else
                            {
                                Toast.MakeText(mylActivity, "暂无更新", ToastLength.Short).Show();
                            }
                        }
                        else
                        {
                            Toast.MakeText(mylActivity, "网络不给力", ToastLength.Short).Show();
                        }
                        // Reached on every path, so the pull header always resets.
                        mylActivity.indexListView.onRefreshComplete();
                    });
                });
            }
        }

        /// <summary>
        /// Touch handler on the letter bar. It maps the touch Y to a letter row, scrolls the paper
        /// list to that letter's recorded position and shows the letter; letters with no selector
        /// entry change nothing. The bar darkens on Down and returns to its normal colour on Up,
        /// which also hides the preview.
        /// </summary>
        public class MainOnTouchListener : Java.Lang.Object, View.IOnTouchListener
        {
            Main1Activity mainact;
            public MainOnTouchListener(Main1Activity activity)
            {
                mainact = activity;

            }

            public bool OnTouch(View v, MotionEvent e)
            {
                float Y = e.GetY();//获取每个字母的索引下标
                // Y / height picks the row: with 20 px rows, Y = 45 gives index 2, "C". The range
                // check discards touches above or below the bar.
                int index = (int)(Y / mainact.height);
                //判断点击的是不是在26个字母之内
                if (index > -1 && index < mainact.char26.Length)
                {
                    string key = mainact.char26[index] + "";//根据这个key值获得对应的value值
                    foreach (var item in mainact.selector)
                    {
                        if (item.Key == key)
                        {
                            int position = item.Value;
                            //UI去左，右手ListView对应的position值，这是为了兼容Android3.0以下系统，Android3.0以下获取头部的个数时不一致
                            int count = mainact.lv_paper.HeaderViewsCount;
                            // Selector positions count adapter data only, while
                            // SetSelectionFromTop counts header views too, so the header count is
                            // added.
                            if (count > 0)
                            {
                                mainact.lv_paper.SetSelectionFromTop(position + count, 0);
                            }
                            else
                            {
                                mainact.lv_paper.SetSelectionFromTop(position, 0);
                            }
                            //显示触摸的那个字母

                            mainact.tv_show.Visibility = ViewStates.Visible;
                            mainact.tv_show.Text = mainact.char26[index] + "";


                        }
                    }
                }
                switch (e.Action)//判断Action是什么事件
                {
                    case MotionEventActions.Down://按下事件               
                        mainact.llayout.SetBackgroundColor(new Android.Graphics.Color(96, 96, 96));
                        break;
                    case MotionEventActions.Up://抬起
                        mainact.llayout.SetBackgroundColor(new Android.Graphics.Color(215, 215, 215));
                        mainact.tv_show.Visibility = ViewStates.Invisible;
                        break;
                    case MotionEventActions.Move://移动
                        break;
                }
                // Returning true consumes the gesture, so Move and Up events keep arriving here.
                return true;
            }
        }

        /// <summary>
        /// A tap while delete mode is on only leaves delete mode; otherwise the tapped file opens
        /// in PageActivity.
        /// </summary>
        public void btn_pv_Click(object sender, AdapterView.ItemClickEventArgs e)
        {
            if (paperAdapter.isShowDelete)
            {
                isShowDelete = false;
                paperAdapter.setIsShowDelete(isShowDelete);
            }
            else
            {
                var fileinfo = paperAdapter.GetPaperfileByPosition(e.Position);
                var readerIntent = new Intent(this, typeof(PageActivity));
                readerIntent.PutExtra("newspaperid", fileinfo.NewsPaperID);
                StartActivity(readerIntent);
            }
        }

        //长按事件
        public void btn_pv_long_Click(object sender, AdapterView.ItemLongClickEventArgs e)
        {
            // A long press toggles the adapter's delete mode.
            if(paperAdapter.isShowDelete)
            {
                isShowDelete = false;
            }
            else
            {
                isShowDelete = true;
            }
            
            paperAdapter.setIsShowDelete(isShowDelete);
        }

        /// <summary>
        /// Resume here and pause below are forwarded in pairs to JavaLibaryHelper.
        /// </summary>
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
