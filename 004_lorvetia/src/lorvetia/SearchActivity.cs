/*
 * Searches newspapers by keyword and opens a tapped result in the page viewer. Search trims the
 * input, refuses an empty key, and runs the query on a background thread. On the UI thread it then
 * sets the result list npList and a new adapter in the same callback. This keeps the item click's
 * index into npList in step with the rows on screen.
 */
using System.Collections.Generic;
using System.Threading;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Widget;
using TorleVex;
using TorleVex.Model;

namespace lorvetia
{
    /// <summary>
    /// 搜索报纸：输入关键字搜索，点击结果打开该报
    /// </summary>
    [Activity(Label = "SearchActivity", ScreenOrientation = ScreenOrientation.Portrait)]
    public class SearchActivity : Activity
    {
        paperAPI pAPI = new paperAPI();
        /// <summary>
        /// Starts empty and is replaced, not modified, by each search; the item click indexes into
        /// it by row position.
        /// </summary>
        List<newspaper> npList = new List<newspaper>();
        EditText searchP;
        ListView Lv;

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            SetContentView(Resource.Layout.SearchActivity);

            searchP = FindViewById<EditText>(Resource.Id.searchP);
            Lv = FindViewById<ListView>(Resource.Id.Lv);
            Button btn_searchP = FindViewById<Button>(Resource.Id.btn_searchP);

            btn_searchP.Click += (sender, e) => Search();

            Lv.ItemClick += (object sender, AdapterView.ItemClickEventArgs e) =>
            {
                var intent = new Intent(this, typeof(PageActivity));
                intent.PutExtra("newspaperid", npList[e.Position].NewsPaperID);
                StartActivity(intent);
            };
        }

        private void Search()
        {
            // Input of only whitespace counts as empty.
            string searchKey = searchP.Text.Trim();
            if (string.IsNullOrEmpty(searchKey))
            {
                Toast.MakeText(this, "请输入关键字", ToastLength.Short).Show();
                return;
            }
            // Each button tap starts its own dialog and thread, so with overlapping searches the
            // last thread to finish decides what is shown.
            ProgressDialog pDialog = ProgressDialog.Show(this, null, "加载中...", true);
            new Thread(delegate()
            {
                List<newspaper> result = pAPI.SearchNewspapers(searchKey, null);
                // The adapter is built on the worker thread but only attached to the ListView on
                // the UI thread.
                var resultAdapter = new adapter.SubListItemsAdapter(this, result, 100);
                RunOnUiThread(() =>
                {
                    pDialog.Dismiss();
                    npList = result;
                    Lv.Adapter = resultAdapter;
                    // An empty result still replaces the old list, so earlier results disappear.
                    if (result.Count == 0)
                    {
                        Toast.MakeText(this, "没有找到相关报纸", ToastLength.Short).Show();
                    }
                });
            }).Start();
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
