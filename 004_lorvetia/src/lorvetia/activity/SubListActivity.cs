/*
 * Shows one newspaper issue, identified by the pageid extra, as three switchable panels: a paged
 * article list with a load-more footer, the issue's page list, and a date picker for choosing
 * another issue. OnCreate splits pageid into newspaperid and publishDate, fetches the paper's info
 * and first article page through one paperAPI instance, and wires every click handler. The
 * handlers share the activity's fields rather than local state. Further article pages are fetched
 * on a pool thread and appended to nList, the list given to the article adapter, which is then
 * notified on the UI thread. Selections open ArticleActivity or PageActivity.
 */
using System;
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Widget;
using Android.Content.PM;
using TorleVex;
using TorleVex.Model;
using TorleVex.Data;
using lorvetia.adapter;
using Android.Views;
using Android.Views.Animations;

namespace lorvetia.activity
{
    [Activity(Label = "SubListActivity", ScreenOrientation = ScreenOrientation.Portrait)]
    public class SubListActivity : Activity
    {
        /// <summary>
        /// Number of the last article page requested; it starts at 1 to match the first load, which
        /// uses pagenum, and each load-more click advances it before fetching.
        /// </summary>
        private int currentpage = 1;
        private string pageid = string.Empty;
        private string newspaperid = string.Empty;
        private string publishDate = string.Empty;
        private PaperNewsListAdater PnAdater;
        private List<page> pList = new List<page>();
        private PaperListAdapter ppAdater;
        /// <summary>
        /// Starts as an empty page so the title line below has an object to read when pageid yields
        /// no newspaper id.
        /// </summary>
        private page curentPageModel = new page();
        private List<article> nList = new List<article>();
        /// <summary>
        /// Rows requested per article fetch; also used to decide whether a returned page was the
        /// last one.
        /// </summary>
        private int pagesize = 3;
        private int pagenum = 1;
        private Button loadingButton;
        private ProgressBar progBar;
        private View loadingView;
        private List<newspaper> npList;
        private paperAPI ppAPI = new TorleVex.paperAPI();

        public override bool OnKeyDown(Android.Views.Keycode keyCode, KeyEvent e)
        {
            // Back closes the activity and returns true so the key event counts as handled.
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
            // The helper's resume hook runs on every resume of this screen and its pause hook on
            // every pause, always after the base call.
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
            SetContentView(Resource.Layout.SubNewPaper);
            ImageView ButtonBack = FindViewById<ImageView>(Resource.Id.BtnBack);
            ButtonBack.Click += (sender, e) =>
            {
                Finish();
            };
            // pageid carries the issue date in its first eight characters (four year digits, two
            // month digits, two day digits) and the newspaper id in characters 8 to 10. Substring
            // throws ArgumentOutOfRangeException if the id is shorter than 11 characters.
            pageid = Intent.GetStringExtra("pageid");
            if (!string.IsNullOrEmpty(pageid))
            {
                newspaperid = pageid.Substring(8, 3);
                // Joins the year, month and day parts with dashes; every
                // Convert.ToDateTime(publishDate) call below parses this string.
                publishDate = pageid.Substring(0, 4) + "-" + pageid.Substring(4, 2) + "-" + pageid.Substring(6, 2);
            }

            // Without a newspaper id the default empty page model is kept, so the title shows its
            // NewspaperName.
            if (!string.IsNullOrEmpty(newspaperid))
            {
                this.curentPageModel = ppAPI.GetPaperInfo(newspaperid, null);
            }

            TextView titleText = FindViewById<TextView>(Resource.Id.SubListTitle);
            titleText.SetText(this.curentPageModel.NewspaperName, TextView.BufferType.Normal);

            ImageView jumpPage = FindViewById<ImageView>(Resource.Id.BtnJumpto_Image);
            jumpPage.Click += (sender, e) =>
            {
                // This screen closes before the page view opens, so going back from there does not
                // return here.
                Finish();
                Intent newInt = new Intent(this, typeof(PageActivity));
                newInt.PutExtra("pageid", pageid);
                newInt.PutExtra("newspaperid", newspaperid);
                StartActivity(newInt);
            };

            TextView Tv_XW = FindViewById<TextView>(Resource.Id.Tv_XW);
            TextView Tv_BM = FindViewById<TextView>(Resource.Id.Tv_BM);
            TextView Tv_BK = FindViewById<TextView>(Resource.Id.Tv_BK);
            TextView Tv_XW_Click = FindViewById<TextView>(Resource.Id.Tv_XW_Click);
            TextView Tv_BM_Click = FindViewById<TextView>(Resource.Id.Tv_BM_Click);
            TextView Tv_BK_Click = FindViewById<TextView>(Resource.Id.Tv_BK_Click);

            LinearLayout newspaperdatetime = FindViewById<LinearLayout>(Resource.Id.datetimelayout);
            DatePicker newspaper_datetime = FindViewById<DatePicker>(Resource.Id.newspaper_datetime);
            ImageView datetime_submit = FindViewById<ImageView>(Resource.Id.datetime_submit);

            ListView newspaperlist = FindViewById<ListView>(Resource.Id.NewsPaperTopPage);
            ListView papelist = FindViewById<ListView>(Resource.Id.PapelTopPage);

            // The loading footer is inflated on its own and added below the article list's rows;
            // its button starts load-more and its progress bar is shown while a fetch runs.
            LayoutInflater inflater = (LayoutInflater)this.GetSystemService(Context.LayoutInflaterService);
            this.loadingView = inflater.Inflate(Resource.Layout.LoadingBar, null);
            this.loadingButton = (Button)this.loadingView.FindViewById(Resource.Id.button1);
            this.loadingButton.SetBackgroundDrawable(Resources.GetDrawable(Resource.Drawable.button_bmquery));
            this.loadingButton.Text = "加载更多";
            this.progBar = (ProgressBar)this.loadingView.FindViewById(Resource.Id.progressBar1);

            newspaperlist.AddFooterView(this.loadingView);
            // First article page: page number pagenum (1) with pagesize (3) rows.
            nList = ppAPI.GetArticleList(newspaperid, Convert.ToDateTime(publishDate), pagenum, pagesize);
            if (nList != null)
            {
                // Counts rows whose ArticleID is "0". Here the footer button is set visible only
                // when that count equals pagesize, e.g. three "0" rows out of three. A null result
                // hides the button.
                int zeroCount = 0;
                foreach (article a in nList)
                {
                    if (a.ArticleID == "0")
                    {
                        zeroCount++;
                    }
                }
                if (zeroCount == pagesize)
                {
                    this.loadingButton.Visibility = ViewStates.Visible;
                }
            }
            else
            {
                this.loadingButton.Visibility = ViewStates.Gone;
            }

            PnAdater = new PaperNewsListAdater(this, nList);
            newspaperlist.Adapter = PnAdater;

            newspaperlist.ItemClick += (object sender, AdapterView.ItemClickEventArgs e) =>
            {
                // Rows whose ArticleID is "0" open nothing. Other rows open ArticleActivity, with
                // the isfree extra added when HotPoint is "firstpage".
                article selectedArticle = this.PnAdater.GetArticleByPosition(e.Position);
                
                if (selectedArticle.ArticleID != "0")
                {
                    Intent intent = new Intent(this, typeof(ArticleActivity));
                    intent.PutExtra("articleid", selectedArticle.ArticleID);
                    if (!string.IsNullOrEmpty(selectedArticle.HotPoint) && selectedArticle.HotPoint.Equals("firstpage"))
                    {
                        intent.PutExtra("isfree", "yes");
                    }

                    StartActivity(intent);
                }
            };

            // The three tabs switch panels by visibility: news shows the article list and footer
            // button, pages loads and shows the page list, back issues shows the date picker. Each
            // tab also shows only its own highlight view.
            Tv_XW.Click += (sender, e) =>
            {
                papelist.Visibility = ViewStates.Gone;
                newspaperlist.Visibility = ViewStates.Visible;

                Tv_XW_Click.Visibility = ViewStates.Visible;
                Tv_BM_Click.Visibility = ViewStates.Gone;
                Tv_BK_Click.Visibility = ViewStates.Gone;

                loadingButton.Visibility = ViewStates.Visible;
                newspaperdatetime.Visibility = ViewStates.Gone;
            };

            Tv_BM.Click += (sender, e) =>
            {
                papelist.Visibility = ViewStates.Visible;
                Tv_BM_Click.Visibility = ViewStates.Visible;
                Tv_XW_Click.Visibility = ViewStates.Gone;
                Tv_BK_Click.Visibility = ViewStates.Gone;
                npList = ppAPI.GetNewspaperTopSale();
                loadingButton.Visibility = ViewStates.Gone;
                newspaperlist.Visibility = ViewStates.Gone;
                newspaperdatetime.Visibility = ViewStates.Gone;

                // Requests up to 1000 pages of the issue in one call. A new adapter is built each
                // time this tab is clicked.
                pList = ppAPI.GetPageList(newspaperid, Convert.ToDateTime(publishDate), 1, 1000);

                ppAdater = new PaperListAdapter(this, pList);
                papelist.Adapter = ppAdater;
            };

            papelist.ItemClick += (object sender, AdapterView.ItemClickEventArgs e) =>
            {
                // Opens the chosen page and tags the intent with comefrom "pagelist".
                page selectedPage = this.ppAdater.GetPageByPosition(e.Position);

                Intent intent = new Intent(this, typeof(PageActivity));
                intent.PutExtra("pageid", selectedPage.PageId);
                intent.PutExtra("newspaperid", newspaperid);
                intent.PutExtra("comefrom", "pagelist");

                StartActivity(intent);
            };

            Tv_BK.Click += (sender, e) =>
            {
                Tv_BM_Click.Visibility = ViewStates.Gone;
                Tv_XW_Click.Visibility = ViewStates.Gone;
                Tv_BK_Click.Visibility = ViewStates.Visible;
                papelist.Visibility = ViewStates.Gone;
                newspaperlist.Visibility = ViewStates.Gone;
                loadingButton.Visibility = ViewStates.Gone;
                newspaperdatetime.Visibility = ViewStates.Visible;
            };

            datetime_submit.Click += (sender, e) =>
            {
                // DatePicker months are zero-based, hence the +1. The parts are not zero-padded,
                // so a one-digit month or day stays one digit.
                string datetimestring = newspaper_datetime.Year + "-" + (newspaper_datetime.Month + 1) + "-" + newspaper_datetime.DayOfMonth;
                // The picked issue opens only if CheckIssue reports it exists; otherwise a toast
                // asks the user to choose again and the screen stays as it is.
                if (ppAPI.CheckIssue(newspaperid, Convert.ToDateTime(datetimestring)))
                {
                    Toast.MakeText(this, "选择了" + datetimestring + "期", ToastLength.Short).Show();
                    Intent intent = new Intent(this, typeof(PageActivity));
                    intent.PutExtra("newspaperid", newspaperid);
                    intent.PutExtra("datetime", datetimestring);

                    StartActivity(intent);
                }
                else
                {
                    Toast.MakeText(this, "没有找到相关的报纸，请重新选择", ToastLength.Short).Show();
                }
            };

            loadingButton.Click += (sender, e) =>
            {
                // The button is replaced by the progress bar and stays hidden until the fetch's
                // result has been handled on the UI thread.
                progBar.Visibility = ViewStates.Visible;
                loadingButton.Visibility = ViewStates.Gone;

                System.Threading.ThreadPool.QueueUserWorkItem(state =>
                {
                    // currentpage is advanced on a pool thread; nList is grown on the UI thread,
                    // where the adapter is told of the change.
                    currentpage += 1;
                    List<article> tempNpList = ppAPI.GetArticleList(newspaperid, Convert.ToDateTime(publishDate), currentpage, pagesize);

                    this.RunOnUiThread(() =>
                    {
                        if (tempNpList != null)
                        {
                            foreach (article m in tempNpList)
                            {
                                nList.Add(m);
                            }
                        }
                        // The progress bar is hidden whatever came back. On a null or empty result
                        // the button stays hidden, so no further pages can be requested.
                        progBar.Visibility = ViewStates.Gone;
                        if (tempNpList != null && tempNpList.Count > 0)
                        {
                            PnAdater.NotifyDataSetChanged();
                            // A page shorter than pagesize is taken as the last one. With pagesize
                            // 3, two returned articles hide the button, while three show it again.
                            if (tempNpList.Count < pagesize)
                            {
                                loadingButton.Visibility = ViewStates.Gone;
                                return;
                            }
                            loadingButton.Visibility = ViewStates.Visible;
                        }
                    });
                });
            };
        }

    }
}
