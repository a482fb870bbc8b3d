/*
 * Shows one newspaper issue as a swipeable row of page images, each in a WebView whose image map
 * reveals article overlays that open ArticleActivity, and can swap to a paged article list for the
 * page on screen. OnCreate reads the intent extras and wires the buttons, then Introl loads the
 * current page and its neighbours on a worker thread and adds up to three WebViews to the pager on
 * the UI thread. horiPager_ScreenChanged grows the row one page at a time at either end, tracking
 * the outermost loaded pages in rightPageModel and leftPageModel and the view count in
 * currentPageCount. BuildWebView fills the htmlContent template with the page picture and the
 * overlay markup from GetAears, which scales the stored hotspot percentages to the screen through
 * GetPiont. Picking a date in the static newspaperdatetime panel reloads the pager through Introl,
 * and the Dranorio bridge receives overlay taps from JavaScript.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Util;
using Android.Views;
using Android.Webkit;
using Android.Widget;
using Java.Interop;
using lorvetia.adapter;
using TorleVex;
using TorleVex.Data;
using TorleVex.Model;


namespace lorvetia
{
    [Activity(Label = "PageActivity", ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait)]
    public class PageActivity : Activity
    {
        /// <summary>
        /// Starting sizes in dp; OnCreate replaces both with the screen size divided by density,
        /// and they set both the image size in htmlContent and the scale GetPiont applies to
        /// hotspot percentages, which keeps overlay coordinates aligned with the drawn image.
        /// </summary>
        private float pagePicWidth = 320;
        private float pagePicHeight = 503;
        /// <summary>
        /// Subtracted from every scaled hotspot coordinate in GetPiont, but only when the result
        /// stays above zero.
        /// </summary>
        private readonly float picExtend = 1;
        /// <summary>
        /// The page Introl centres on; unlike the neighbour models it is not reset at the start of
        /// Introl, only replaced when one of its fetch branches runs.
        /// </summary>
        private TorleVex.Model.page curentPageModel = new TorleVex.Model.page();
        /// <summary>
        /// Pages directly after and before the current page, fetched in Introl; ScreenChanged
        /// extends from them the first time it reaches an end of the row.
        /// </summary>
        private TorleVex.Model.page nextPageModel = new TorleVex.Model.page();
        private TorleVex.Model.page prevPageModel = new TorleVex.Model.page();
       /// <summary>
       /// Outermost pages added by ScreenChanged beyond prev and next; an empty id here means
       /// nothing has been added on that side since the last Introl.
       /// </summary>
       private TorleVex.Model.page leftPageModel = new TorleVex.Model.page();
        private TorleVex.Model.page rightPageModel = new TorleVex.Model.page();
        private TorleVex.paperAPI ppAPI = new TorleVex.paperAPI();
        private TorleVex.Data.DaoService dao = new TorleVex.Data.DaoService(); 
        private TorleVex.userAPI uAPI = new TorleVex.userAPI();  
        private string currentPageId = string.Empty;
        private string newspaperid = string.Empty; 
        private string newspaperlogo = string.Empty;
        private HorizontalPager horiPager;
        private TextView newspaperNameText;
        private FrameLayout myViewGroup;
        private string date=String.Empty;
        private string comefrom =string.Empty;
        /// <summary>
        /// Articles requested per GetArticleList call, both for the first batch and for each
        /// load-more batch.
        /// </summary>
        const int pagesize = 3;
        /// <summary>
        /// pagenum is not changed anywhere here, so the first batch is page 1; currentpage is the
        /// counter the load-more worker advances.
        /// </summary>
        int pagenum = 1;
        int currentpage = 1;
        private ImageView iv_page_tm;
        private ListView newspaperlist;
        /// <summary>
        /// Number of WebViews the edge logic believes the pager holds; ScreenChanged treats the
        /// screen at index currentPageCount-1 as the right end.
        /// </summary>
        private int currentPageCount=0;
        private View listFooterView;
        /// <summary>
        /// Kept so Iv_page_tm_Click can detach the previous handler before GetTM attaches a new
        /// one; without that, one tap would open an article once per earlier list build.
        /// </summary>
        private EventHandler<AdapterView.ItemClickEventArgs> listItemClick;
        /// <summary>
        /// Page template: {picurl}, {imagewidth}, {imageheight} and {PageHtml} are filled by
        /// BuildWebView, and the image's usemap points at the PagePicMap map written by GetAears.
        /// show(count,id) makes the element 'area'+id visible and hides the others, while hide(),
        /// run by a tap on the bare image, sets display none on the elements returned for the name
        /// 'div', the name every overlay carries.
        /// </summary>
        private const string htmlContent = @"

<html><head>
<script type='text/javascript'>
function show(data,id)
{
for(var i=0;i<data;i++)
{
if(i==id)
{
document.getElementById('area'+id).style.display='block';
}
else if(document.getElementById('area'+i))
{
document.getElementById('area'+i).style.display='none';
}
}
}
function hide() {
    var data = document.getElementsByName('div');
    for (var i = 0; i < data.length; i++) {

        data[i].style.display = 'none';

    }
}

</script>
<title>pagedetail</title></head><body  style=""margin:2px 0 0 0;overflow:inherit; width:320px; position:relative""  >
       <div id=""newspaper""> 
          <div id=""scroller""> 
          <img onclick='hide()'  id='imgPage' usemap='#PagePicMap' src='{picurl}' style='border-width: 0px;height: {imageheight}px; width: {imagewidth}px;' />
		    	 </div>
			 	</div>
			    {PageHtml}
			 	</body></html>";
        /// <summary>
        /// This is static so the nested Dranorio class can hide the picker. It holds a view from
        /// whichever PageActivity created it last.
        /// </summary>
        public static LinearLayout newspaperdatetime;
        /// <summary>
        /// Set from IsCachePaper for this newspaper; when true the save button starts in its saved,
        /// disabled state.
        /// </summary>
        bool IspageBJ = false;
        /// <summary>
        /// Back closes this activity and returns true so the base class does not also handle the
        /// key.
        /// </summary>
        public override bool OnKeyDown(Keycode keyCode, KeyEvent e)
        {

            if (keyCode == Keycode.Back)
            {
                 
                Finish();

                return true;
            }

            return base.OnKeyDown(keyCode, e);
        }

        /// <summary>
        /// Both lifecycle hooks pass the activity to JavaLibaryHelper after the base call.
        /// </summary>
        protected override void OnResume()
        {
            base.OnResume();
          TorleVex.JavaLibaryHelper.UmengOnResume(this);
      
        }
        protected override void OnPause()
        {
            base.OnPause();
            TorleVex.JavaLibaryHelper.UmengOnPause(this);
           
            

        }
 

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);

            SetContentView(Resource.Layout.page);

            newspaperNameText = FindViewById<TextView>(Resource.Id.newspaperName);
             // Each extra may be absent; an absent newspaperid or datetime just skips the matching
             // fetch branch in Introl, and pageid decides whether Introl opens one specific page.
             newspaperid = Intent.GetStringExtra("newspaperid");
             newspaperlogo = Intent.GetStringExtra("newspaperlogo");
            currentPageId = Intent.GetStringExtra("pageid");
            date = Intent.GetStringExtra("datetime");
            comefrom = Intent.GetStringExtra("comefrom");
            IspageBJ = ppAPI.IsCachePaper(newspaperid);
            myViewGroup = FindViewById<FrameLayout>(Resource.Id.layout);
               ImageView add_newspapers = FindViewById<ImageView>(Resource.Id.ibuttonss);
            if (IspageBJ == true)
            {
                add_newspapers.SetImageResource(Resource.Drawable.ibutton_saveok);
                add_newspapers.Enabled = false;
            }
            // Save button: it fetches the paper info again and stores the id, the fetched name,
            // the logo from the intent and the current time as a paperfile; AddCacheBJ returning 1
            // counts as success and locks the button, any other value shows a failure toast.
            add_newspapers.Click += (object sender, EventArgs e) =>
            {
                paperfile file = new paperfile();
                TorleVex.Model.page model = ppAPI.GetPaperInfo(newspaperid);
                if (model != null)
                {
                    
   
                        file.NewsPaperID = newspaperid;
                        file.NewsPaperName = model.NewspaperName;
                        file.NewsPaperLogo = newspaperlogo;
                        file.AddTime = DateTime.Now;
                        if (dao.AddCacheBJ(file) == 1)
                        {
                            add_newspapers.SetImageResource(Resource.Drawable.ibutton_saveok);
                   
                        add_newspapers.Enabled = false;
                            Toast.MakeText(this, "加入报架成功！", ToastLength.Short).Show();
                    }
                        else
                        {
                            Toast.MakeText(this, "加入报架失败！", ToastLength.Short).Show();
                    }
                    
                }
                else
                {
                    // A null info model means nothing is stored.
                    Toast.MakeText(this, "报纸数据不全,无法添加！", ToastLength.Short).Show();
                }
 
            };
           iv_page_tm =FindViewById<ImageView>(Resource.Id.iv_page_tm);
            newspaperlist = FindViewById<ListView>(Resource.Id.newspaperlist);
            // This button switches between the page pager and the article list.
            iv_page_tm.Click += Iv_page_tm_Click;
            // 取得屏幕分辨率
            DisplayMetrics displayMetrics = new DisplayMetrics();
            WindowManager.DefaultDisplay.GetMetrics(displayMetrics);
            // Screen size in density-independent pixels, e.g. a 1080 by 1920 pixel screen at
            // density 3 gives 360 by 640.
            pagePicWidth = displayMetrics.WidthPixels / displayMetrics.Density;
            pagePicHeight = displayMetrics.HeightPixels / displayMetrics.Density;

            // 返回
            ImageView imgBack = FindViewById<ImageView>(Resource.Id.btnBack);
            imgBack.Click += (object sender, EventArgs e) =>
            {
     
            Finish();
            };
            // 翻滚控件
            horiPager = FindViewById<HorizontalPager>(Resource.Id.myScroller);
            // ScreenChanged drives the lazy loading of further pages at both ends of the row.
            horiPager.ScreenChanged += horiPager_ScreenChanged;
            // Swipes and the list toggle read newspaperdatetime, so it is set before the offline
            // return; without a network, Introl and the date controls below are never wired up.
            newspaperdatetime = FindViewById<LinearLayout>(Resource.Id.newspaper_datetime);
            if (!WebHelper.CheckNetWork(this))
            {
                 Toast.MakeText(this, "网络不给力", ToastLength.Short).Show();
                return;
            }
             // With a network the pages are loaded before the search and date controls are wired.
             Introl();

            ImageView fbtnIv = FindViewById<ImageView>(Resource.Id.btnSearch);
            // The search button only toggles the date panel open or shut.
            fbtnIv.Click += (object sender, EventArgs e) =>
            {
                if (newspaperdatetime.Visibility == ViewStates.Gone)
                {
                    newspaperdatetime.Visibility = ViewStates.Visible;
                }
                else
                {
                    newspaperdatetime.Visibility = ViewStates.Gone;
                }

            };
            // The picker is read only when its confirm image is tapped.
            DatePicker newspaper_datetime = FindViewById<DatePicker>(Resource.Id.newspaper_datetime_picker);

            ImageView newspaperdatePickerIV = FindViewById<ImageView>(Resource.Id.IV_newspaper_datePicker);
            newspaperdatePickerIV.Click += (object sender, EventArgs e) =>
            {
                
                // DatePicker months count from zero, hence the +1; the result has no zero padding,
                // e.g. month index 2 and day 5 end in "-3-5", which Convert.ToDateTime parses here
                // and Introl parses again.
                date=newspaper_datetime.Year + "-" + (newspaper_datetime.Month + 1) + "-" + newspaper_datetime.DayOfMonth;

                // Only an issue CheckIssue confirms replaces the pager: old views are dropped, and
                // currentPageId is cleared because Introl lets a long page id override the date,
                // so keeping it would reload the old page.
                if (ppAPI.CheckIssue(this.newspaperid, Convert.ToDateTime(date)))
                {  horiPager.RemoveAllViews();
                   currentPageId = string.Empty;
                   // The list is hidden and the pager shown so the new issue is visible even when
                   // the article list was open.
                   newspaperlist.Visibility = ViewStates.Gone;
                    horiPager.Visibility = ViewStates.Visible; 
                  Introl();
                }
                else
                {
                    Toast.MakeText(this, "没有找到相关的报纸，请重新选择", ToastLength.Short).Show();
                }
                // The panel closes whether or not an issue was found.
                newspaperdatetime.Visibility = ViewStates.Gone;


            };

        }
        public  void Introl()
        {
            ProgressDialog dialog = ProgressDialog.Show(this, null, "加载中...", true);
            // Neighbour and edge models and the view count are reset so ScreenChanged extends from
            // the new prev and next pages instead of the previous issue's edges.
            prevPageModel = new TorleVex.Model.page();
            nextPageModel = new TorleVex.Model.page();
            leftPageModel = new TorleVex.Model.page();
            rightPageModel = new TorleVex.Model.page();
            currentPageCount = 0;
            // Screen 0 is selected before any view is added; the UI callback moves to index 1 when
            // a previous page sits at index 0.
            horiPager.SetCurrentScreen(0, false);
            // Network calls run on this plain thread; every view change is posted back through
            // RunOnUiThread.
            new Thread(new ThreadStart(delegate
            {
            
                // Fetch precedence: with a date the issue of that date is loaded, otherwise the
                // paper by id alone; a page id longer than 11 characters then replaces either
                // result, so it wins whenever present.
                if (!string.IsNullOrEmpty(date))
                {
                     
                    if (!string.IsNullOrEmpty(newspaperid))
                    {
                        
                        curentPageModel = ppAPI.GetPaperInfo(newspaperid, Convert.ToDateTime(date));
                    }
                    
                }
                else if (!string.IsNullOrEmpty(newspaperid))
                {
                    curentPageModel = ppAPI.GetPaperInfo(newspaperid);
                }
                if (!string.IsNullOrEmpty(currentPageId)&&currentPageId.Length>11)
                {
                    curentPageModel = ppAPI.GetPageInfo(currentPageId);
                }
                // Neighbours come from the ids stored on the chosen page; a missing id leaves the
                // fresh empty model created above.
                if (!string.IsNullOrEmpty(curentPageModel.PrePageId))
                {
                    prevPageModel = ppAPI.GetPageInfo(curentPageModel.PrePageId);
                }
                if (!string.IsNullOrEmpty(curentPageModel.NextPageid))
                {
                    nextPageModel = ppAPI.GetPageInfo(curentPageModel.NextPageid);
                }


                // Views are added in reading order prev, current, next, so the current page sits
                // at index 1 when a previous page exists and at 0 otherwise.
                RunOnUiThread(() =>
                {
                    dialog.Dismiss();
                    bool nextIsEmpty = false;

                        if (prevPageModel != null && !string.IsNullOrEmpty(prevPageModel.PageId))
                        {
                            
                            horiPager.AddView(BuildWebView(prevPageModel));
                        }

                        if (curentPageModel != null && !string.IsNullOrEmpty(curentPageModel.PageId))
                        {

                            this.newspaperNameText.Text = curentPageModel.NewspaperName;
                            string title = curentPageModel.Title;
                            if (title.Length > 7)
                            {
                                title = title.Substring(0, 7);
                            }
                            horiPager.AddView(BuildWebView(curentPageModel));
                        }

                        if (nextPageModel != null && !string.IsNullOrEmpty(nextPageModel.PageId))
                        {
                            horiPager.AddView(BuildWebView(nextPageModel));
                        }
                        else
                        {
                            nextIsEmpty = true;
                        }

                        // Three views are prev, current and next, so the middle one is shown.
                        if (horiPager.ChildCount == 3)
                        {
                            horiPager.SetCurrentScreen(1, false);
                            this.currentPageCount = 3;
                        }
                        // Two views without a next page are prev and current: index 1 is shown
                        // and, with a count of 2, is already the right end that ScreenChanged
                        // extends from.
                        if (horiPager.ChildCount == 2)
                        {
                            if (nextIsEmpty == true)
                            {
                                horiPager.SetCurrentScreen(1, false);
                                this.currentPageCount = 2;
                            }
                        }
                        // Two views with a next page are current and next, left at index 0. With
                        // one view or none currentPageCount stays 0, which the right-end check in
                        // ScreenChanged never matches.
                        if (horiPager.ChildCount == 2 && nextIsEmpty == false)
                        {
                            this.currentPageCount = 2;

                        }





                   
                });
            })).Start();
        }

        /// <summary>
        /// Toggles between the page pager and the article list for the page on screen, swapping the
        /// button icon; the date panel is closed either way.
        /// </summary>
        public void Iv_page_tm_Click(object sender, EventArgs e)
        {
          
            if (newspaperlist.Visibility == ViewStates.Visible)
            {
                PageActivity.newspaperdatetime.Visibility = ViewStates.Gone;
                iv_page_tm.SetImageResource(Resource.Drawable.btn_bandapic);     
                horiPager.Visibility = ViewStates.Visible;
                newspaperlist.Visibility = ViewStates.Gone;
                
            }
            else
            {
                PageActivity.newspaperdatetime.Visibility = ViewStates.Gone;
                iv_page_tm.SetImageResource(Resource.Drawable.btn_bandalist);
                horiPager.Visibility = ViewStates.Gone;
                newspaperlist.Visibility = ViewStates.Visible;
                // Before a rebuild the old footer and item handler are removed so GetTM does not
                // stack a second footer and handler; the check uses the list's child count, so it
                // depends on the earlier build having left rows in the view.
                if (newspaperlist.ChildCount >0)
                {
                    newspaperlist.RemoveFooterView(listFooterView);
                    newspaperlist.ItemClick -= listItemClick;
                }
                GetTM();
            }
            
        }
        /// <summary>
        /// Builds the article list for the publish date of the page on screen: a footer with a
        /// load-more button and progress bar, the first batch of pagesize articles, a click handler
        /// that opens ArticleActivity, and a load-more handler that appends further batches.
        /// </summary>
        public  void GetTM()
        {
            
            // This uses the page currently on screen; an empty pager (offline) leaves the list empty.
            if (horiPager.ChildCount < 1)
                return;
            // It throws when the id is shorter than eight characters.
            string datetime = horiPager.GetChildAt(horiPager.CurrentScreen).Tag.ToString();

            // The pager tags each view with its page id, whose first eight characters are read as
            // year, month and day, e.g. an id beginning with digits YYYYMMDD becomes "YYYY-MM-DD".
            DateTime publishDate = Convert.ToDateTime(datetime.Substring(0, 4) + "-" + datetime.Substring(4, 2) + "-" + datetime.Substring(6, 2));

            LayoutInflater inflater = (LayoutInflater)this.GetSystemService(LayoutInflaterService);
             
            View footerView = inflater.Inflate(Resource.Layout.progressbarlayout, null);
            Button loadingButton = (Button)footerView.FindViewById(Resource.Id.loadMoreButton);
            loadingButton.SetBackgroundResource(Resource.Drawable.shape_button);
            loadingButton.Text = "加载更多";
            ProgressBar progBar = (ProgressBar)footerView.FindViewById(Resource.Id.loadMoreProgressBar);
            newspaperlist.AddFooterView(footerView);
            // Stored so the next list toggle can remove this footer.
            listFooterView = footerView;
            // The first request uses pagenum; "load more" goes on from currentpage.
            currentpage = pagenum;
            // currentpage restarts from pagenum, so load-more after a rebuild asks for page 2
            // first.
            List<TorleVex.Model.article> nList = ppAPI.GetArticleList(newspaperid, publishDate, pagenum, pagesize);


            if (nList != null)
            {
                // Entries with ArticleID "0" are counted; the button is shown only when all
                // pagesize entries of the batch carry "0", hidden when the result is null, and
                // otherwise left as the layout sets it. Those "0" entries are also the ones the
                // click handler ignores.
                var endCount = 0;
                foreach (var article in nList)
                {
                    if (article.ArticleID == "0")
                        endCount = endCount + 1;
                }
                if (endCount == pagesize)
                    loadingButton.Visibility = ViewStates.Visible;
            }
            else
            {
                loadingButton.Visibility = ViewStates.Gone;
            }
            // The adapter is given nList itself, so items the load-more callback appends to nList
            // appear once NotifyDataSetChanged runs.
            PaperNewsListAdater PnAdater = new PaperNewsListAdater(this, nList);

            newspaperlist.Adapter = PnAdater;
            // The lambda is stored in listItemClick as it is attached, for the removal in
            // Iv_page_tm_Click.
            newspaperlist.ItemClick += listItemClick = (sender, e) =>
            {
                TorleVex.Model.article model = PnAdater.GetArticleByPosition(e.Position); 
                if (model.ArticleID != "0")
                {
                    var intent = new Intent(this, typeof(ArticleActivity));
                    intent.PutExtra("articleid", model.ArticleID);


                    // A HotPoint of "firstpage" passes isfree "yes", the same flag the page
                    // overlays pass for a page without a previous page.
                    if (!string.IsNullOrEmpty(model.HotPoint))
                    {
                        if (model.HotPoint.Equals("firstpage"))
                        {
                            intent.PutExtra("isfree", "yes");

                        }
                    }

                    this.StartActivity(intent);

                    
                }
            };
            // The button hides itself and shows the progress bar until the batch returns; a null
            // or empty batch leaves the button hidden.
            loadingButton.Click += delegate
            {
                progBar.Visibility = ViewStates.Visible;
                loadingButton.Visibility = ViewStates.Gone;

                ThreadPool.QueueUserWorkItem(new WaitCallback(
                        delegate
                        {

                            // This worker runs off the UI thread; nList, which is the adapter's
                            // list, is appended to on the UI thread before the adapter is notified.
                            currentpage = currentpage + 1;
                            // publishDate is captured from this list build, so each tap asks for
                            // the next page number of the same date.
                            List<TorleVex.Model.article> tempNpList = ppAPI.GetArticleList(newspaperid, publishDate, currentpage, pagesize);
                            RunOnUiThread(() =>
                            {
                                if (tempNpList != null)
                                {
                                    foreach (var temp in tempNpList)
                                    {
                                        nList.Add(temp);
                                    }
                                }
                                progBar.Visibility = ViewStates.Gone;
                                if (tempNpList != null && tempNpList.Count > 0)
                                {
                                    PnAdater.NotifyDataSetChanged();

                                    // A short batch marks the end, e.g. 2 articles against a
                                    // pagesize of 3 hide the button, while a full batch keeps it.
                                    if (tempNpList.Count < pagesize)
                                        loadingButton.Visibility = ViewStates.Gone;
                                    else
                                        loadingButton.Visibility = ViewStates.Visible;
                                }
                            });
                        }

                                 ));

            };

        }

        /// <summary>
        /// 构建显示网页
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        private WebView BuildWebView(TorleVex.Model.page model)
        {
       
            // The previous page id only decides the free flag written into the overlay taps;
            // GetAears also rewrites the titles and hotspot strings stored on model.ArticleList.
            var aearHtml = GetAears(model.ArticleList, model.PrePageId);
            WebView myWebView = new WebView(this);
            // JavaScript has to be on for the template's show and hide functions and for the
            // bridge calls.
            myWebView.Settings.JavaScriptEnabled = true;
            myWebView.SetWebChromeClient(new WebChromeClient());
            // The overlay divs call window.Dranorio.Article, so the interface name here has to
            // match the one used in GetAears.
            myWebView.AddJavascriptInterface(new Dranorio(this), "Dranorio");
            // Width and height are truncated to whole dp, e.g. 360.9 becomes 360, the same sizes
            // GetPiont scales hotspots by; the picture URL is HTML-encoded because it lands in a
            // quoted src attribute, and a null Big gives an empty src.
            myWebView.LoadDataWithBaseURL(null, htmlContent.Replace("{imagewidth}", ((int)pagePicWidth).ToString()).Replace("{imageheight}", ((int)pagePicHeight).ToString()).Replace("{picurl}", Android.Text.TextUtils.HtmlEncode(model.PagePicture.Big ?? string.Empty)).Replace("{PageHtml}", aearHtml), "text/html", "UTF-8", null);
            string title = model.Title;
            if (title.Length > 7)
            {
                title = title.Substring(0, 7);
            }
            // GetTM reads this tag back to derive the publish date.
            myWebView.Tag = model.PageId;
            return myWebView;
        }

        /// <summary>
        /// 清除html文本的标记
        /// </summary>
        /// <param name="txt"></param>
        /// <returns></returns>
        private string ClearHtmlTag(string txt)
        {
            // Drops every "<...>" run with at least one character inside, e.g. "<b>Top</b> story"
            // becomes "Top story".
            return Regex.Replace(txt, @"<(.[^>]*)>", "", RegexOptions.IgnoreCase);
        }

        private static string JsStringLiteral(string value)
        {
            StringBuilder sb = new StringBuilder();
            foreach (char c in value ?? string.Empty)
            {
                if (c < 128 && char.IsLetterOrDigit(c))
                {
                    sb.Append(c);
                }
                else
                {
                    sb.Append("\\u").Append(((int)c).ToString("x4"));
                }
            }
            return sb.ToString();
        }


        /// <summary>
        /// 获取版面新闻链接Html
        /// </summary>
        /// <param name="mArts">版面新闻列表</param>
        /// <param name="prevPageId">上一版Id</param>
        /// <returns></returns>
        private string GetAears(List<TorleVex.Model.article> mArts, string prevPageId)
        {
            
            // Emits one hidden overlay div per article whose scaled hotspot has four values, then
            // one map area per article; tapping an area calls show to reveal its div, and tapping
            // the div calls the bridge.
            float width = 0;
            float left = 0;
            // pio is reused for every article; only a four-value hotspot overwrites it, and only
            // then is it read.
            float[] pio = new float[4];
            string[] tempArray = null;
           string isfree ="";
            // The second argument passed to Dranorio.Article is "yes" only when the page has no
            // previous page, meaning it is the first page. ArticleActivity receives it as
            // "isfree".
            if (string.IsNullOrEmpty(prevPageId))
            {
                isfree="yes";
            }
            else{
                isfree =string.Empty;
            }

            StringBuilder sb = new StringBuilder();
            sb.Append("<map id=\"PagePicMap\" name=\"PagePicMap\">");
            

           
            for (int i = 0; i < mArts.Count; i++)
            {
                // GetPiont turns the percentage string into whole screen coordinates x1,y1,x2,y2;
                // a hotspot with any other count of values gets no div but still gets an area
                // below.
                tempArray = GetPiont(mArts[i].PageBriefhotPoint).Split(',');

                if (tempArray.Length == 4)
                {
                    for (int index = 0; index < tempArray.Length; index++)
                    {
                        pio[index] = float.Parse(tempArray[index]);
                    }
                    // Boxes narrower than 60 are widened by 20 and moved 20 left when there is
                    // room, e.g. x1 100 and x2 140 give left 80 and width 60, while x1 10 and x2
                    // 50 keep left 10 with width 60.
                    if (pio[2] - pio[0] < 60)
                    {
                        width = pio[2] - pio[0] + 20;
                        if (pio[0] > 20)
                        {
                            left = pio[0] - 20;
                        }
                        else
                        {
                            left = pio[0];
                        }
                    }
                    else
                    {
                        // Wider boxes use the hotspot edges unchanged; top and height come
                        // straight from y1 and y2 in the markup below.
                        width = pio[2] - pio[0];
                        left = pio[0];

                    }
                    // The div id "area"+i has to use the same i as the matching area tag below,
                    // because show(count,i) looks elements up as 'area'+index. It also loops over
                    // every index below count, and skips an index that has no div.
                    sb.Append("<div name=\"div\"  id=\"area" + i + "\" style=\"position:absolute; top:"+pio[1]+"px; left:"+left+"px; width:"+width+"px; height:"+(pio[3] - pio[1])+"px; background:#000;color:#fff;border:3px soild #000; padding:5px;border-radius:5px; display:none; z-index:1; filter:alpha(opacity:70);opacity:0.7;color:#FFF;font-size:20px;overflow:hidden;\" onclick=\"javascript:Dranorio.Article('" + JsStringLiteral(mArts[i].ArticleID) + "','"+isfree+"')\" >" + Android.Text.TextUtils.HtmlEncode(ClearHtmlTag(mArts[i].Title ?? string.Empty)) + "</div>");

                }

            }
            // The second pass writes one rect area per article in the same index order, with the
            // coordinates GetPiont yields, which match the div geometry because the image is drawn
            // at the same dp size the scaling used.
            for (int i = 0; i < mArts.Count; i++)
            {
                mArts[i].Title = ClearHtmlTag(mArts[i].Title);
                // The model's hotspot string is overwritten with the scaled value and its title
                // with the tag-free one, so afterwards the list holds screen coordinates; the
                // first loop read the unscaled strings, so both loops worked from the same source
                // values.
                mArts[i].PageBriefhotPoint = GetPiont(mArts[i].PageBriefhotPoint);
                sb.Append(@"<area  href=""javascript:void()""    shape=""rect""  coords=""" + mArts[i].PageBriefhotPoint + @"""  onclick=""show("+mArts.Count+","+i+@")""  >");
            }
            return sb.ToString();
        }


        /// <summary>
        /// 比例转换
        /// </summary>
        /// <param name="pion"></param>
        /// <returns></returns>
        private string GetPiont(string pion)
        {
            // Input is comma-separated percentages of the page; even positions scale by width and
            // odd by height, then 1 is taken off and the value truncated, e.g. "10,20,50,30" on a
            // 360 by 640 screen gives "35,127,179,191".
            string[] tempArray = pion.Split(',');
            StringBuilder sb = new StringBuilder();
            float wpicw = 0;

            for (int i = 0; i < tempArray.Length; i++)
            {
                wpicw = 0;
                wpicw = (float.Parse(tempArray[i])) * (i % 2 == 0 ? pagePicWidth : pagePicHeight) / 100;
                // Only values above 1 lose picExtend, so a small value such as 0.8 is kept and
                // truncates to 0 instead of turning negative.
                wpicw = wpicw - picExtend > 0 ? wpicw - picExtend : wpicw;
                sb.Append((int)wpicw + ",");
            }
            // Trim removes the trailing comma the loop leaves.
            return sb.ToString().Trim(',');

        }

        /// <summary>
        /// 左右翻动事件处理
        /// </summary>
        private void horiPager_ScreenChanged(object sender, EventArgs e)
        {
            
            
            // Every page change closes the date panel and hides the overlays on the page now shown
            // and on the one to its left.
            PageActivity.newspaperdatetime.Visibility = ViewStates.Gone;
            int currentScreen = horiPager.CurrentScreen;
        
      
     
            int nextscreen = currentScreen+1;
            // currentScreen >= 1 and nextscreen >= 2 are the same condition, so at index 0 no
            // hide() is sent; both casts depend on every child being a WebView from BuildWebView.
            if (currentScreen >= 1)
            {
              
                WebView leftPage = (WebView)horiPager.GetChildAt(currentScreen - 1);
               
                leftPage.LoadUrl("javascript:hide()");
            }
           
            if (nextscreen >= 2)
            {
              
                WebView currentPage = (WebView)horiPager.GetChildAt(currentScreen);
         
                currentPage.LoadUrl("javascript:hide()");
            }
            // Landing on the last loaded screen appends one page, e.g. with 3 views reaching index
            // 2 loads the page after next and the count becomes 4. Until something has been
            // appended rightPageModel has no PageId, so the chain continues from nextPageModel,
            // afterwards from rightPageModel; a missing next id or an empty fetch only shows the
            // last-page toast.
            if ((currentScreen + 1) == currentPageCount)
            {
                
                TorleVex.Model.page rightModel = new TorleVex.Model.page();

                if (string.IsNullOrEmpty(rightPageModel.PageId))
                {

                    // When Introl found no next page, nextPageModel is an empty model with no
                    // NextPageid, so this ends in the last-page toast.
                    if (nextPageModel != null && !string.IsNullOrEmpty(nextPageModel.NextPageid))
                    {

                        rightModel = ppAPI.GetPageInfo(nextPageModel.NextPageid);

                        
                        if (rightModel != null && !string.IsNullOrEmpty(rightModel.PageId))
                        {
                            rightPageModel = rightModel;
                            horiPager.AddView(BuildWebView(rightModel));
                            currentPageCount++;
                        }
                        else
                        {
                            Toast.MakeText(this, "已经是最后一版", ToastLength.Short).Show();
                        }
                    }
                    else
                    {
                        Toast.MakeText(this, "已经是最后一版", ToastLength.Short).Show();
                    }

                  
                }
                else
                {
                    if (rightPageModel != null && !string.IsNullOrEmpty(rightPageModel.NextPageid))
                    {
                        rightModel = ppAPI.GetPageInfo(rightPageModel.NextPageid);

                       
                        if (rightModel != null && !string.IsNullOrEmpty(rightModel.PageId))
                        {
                            rightPageModel = rightModel;
                            horiPager.AddView(BuildWebView(rightModel));
                            currentPageCount++;
                        }
                        else
                        {
                            Toast.MakeText(this, "已经是最后一版", ToastLength.Short).Show();
                        }
                    }
                    else
                    {
                        Toast.MakeText(this, "已经是最后一版", ToastLength.Short).Show();
                    }
                }
            }
            // Landing on index 0 prepends one page. leftPageModel counts as unused while its
            // NewspaperId is empty, and then the chain continues from prevPageModel, otherwise
            // from leftPageModel.
            if (currentScreen == 0)
            {
                
                TorleVex.Model.page leftModel = new TorleVex.Model.page();

                if (string.IsNullOrEmpty(leftPageModel.NewspaperId))
                {
                    
                    // When Introl found no previous page, prevPageModel is an empty model, so this
                    // ends in the first-page toast.
                    if (prevPageModel != null && !string.IsNullOrEmpty(prevPageModel.PrePageId))
                    {
                        leftModel = ppAPI.GetPageInfo(prevPageModel.PrePageId);
                        if (leftModel != null && !string.IsNullOrEmpty(leftModel.PageId))
                        {
                            leftPageModel = leftModel;
                            // Inserting at 0 shifts every view right by one, so moving to index 1
                            // keeps the same page on screen with the new page just to its left.
                            horiPager.AddView(BuildWebView(leftModel), 0);
                            currentPageCount++;
                            if (horiPager.CurrentScreen != 1)
                            {
                                horiPager.SetCurrentScreen(1, false);
                            }
                        }
                        else
                        {
                            Toast.MakeText(this, "已经是第一版", ToastLength.Short).Show();
                            return;
                        }
                    }
                    else
                    {
                        Toast.MakeText(this, "已经是第一版", ToastLength.Short).Show();
                        return;
                    }

                }
                else
                {
                    
                    if (leftPageModel != null && !string.IsNullOrEmpty(leftPageModel.PrePageId))
                    {
                        leftModel = ppAPI.GetPageInfo(leftPageModel.PrePageId);
                    
                        
                        if (leftModel != null && !string.IsNullOrEmpty(leftModel.PageId))
                        {
                            leftPageModel = leftModel;
                            horiPager.AddView(BuildWebView(leftModel), 0);
                            currentPageCount++;
                            if (horiPager.CurrentScreen != 1)
                            {
                                horiPager.SetCurrentScreen(1, false);
                            }
                        }
                        else
                        {
                            Toast.MakeText(this, "已经是第一版", ToastLength.Short).Show();
                            return;
                        }
                    }
                    else
                    {
                        Toast.MakeText(this, "已经是第一版", ToastLength.Short).Show();
                        return;
                    }
                }
            }
        }
      

        /// <summary>
        /// 用于JavaSciprt　调用函数
        /// </summary>

        private class Dranorio : Java.Lang.Object
        {
            /// <summary>
            /// The activity that built the WebView, used to post UI work and to start
            /// ArticleActivity.
            /// </summary>
            Context context;
            public Dranorio(Context context)
            {
                this.context = context;
            }
            /// <summary>
            /// Constructor the Java binding runtime uses when it wraps an existing Java instance.
            /// </summary>
            public Dranorio(IntPtr handle, Android.Runtime.JniHandleOwnership transfer)
                : base(handle, transfer)
            {
            }
            /// <summary>
            /// The exported name has to match the "Dranorio.Article" call written into the overlay
            /// divs. JS passes the two string arguments in order: id, then the isfree flag.
            /// </summary>
            [Export("Article")]
            public void Article(Java.Lang.String articleid,Java.Lang.String isfree)
            {

                ((Activity)context).RunOnUiThread(() => PageActivity.newspaperdatetime.Visibility = ViewStates.Gone);
              
                    // Bridge calls arrive off the UI thread, which is why the panel change above
                    // is posted with RunOnUiThread; the intent carries the id and flag as the
                    // strings JavaScript passed.
                    var intent = new Intent(context, typeof(ArticleActivity));
                    intent.PutExtra("articleid", articleid.ToString());
                    intent.PutExtra("isfree", isfree.ToString());
                    context.StartActivity(intent);
               
            }
        }

    }
}
