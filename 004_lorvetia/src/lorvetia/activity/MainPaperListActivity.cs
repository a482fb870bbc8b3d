/*
 * Shows a list of papers beside a vertical A–Z strip that jumps the list to a letter when touched.
 * OnCreate loads cached file entries, then on a background thread compares a server timestamp with
 * the one kept in shared preferences. It uses that result to choose a fresh or cached paper list,
 * records each letter entry's list position in selector, and sets the adapter back on the UI
 * thread. OnWindowFocusChanged sizes and fills the strip once it has a height. MainOnTouchListener
 * turns a touch's Y coordinate into a letter and scrolls lv_paper there, using the activity's
 * height and selector.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Android.App;
using Android.Content;
using Android.Net;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Android.Graphics;

using System.Threading;

namespace lorvetia.activity
{
    [Activity(Label = "My Activity")]
    public class MainPaperListActivity : Activity
    {
        TorleVex.paperAPI papi = new TorleVex.paperAPI();
        string timestamp = string.Empty;
        List<paperlist> plist = new List<paperlist>();
        List<paperfile> lists = new List<paperfile>();
        public ListView lv_paper;
        public LinearLayout llayout;
        public TextView tv_show;
        public int height;
        /// <summary>
        /// Letters drawn in the index strip; a touch's row index and the selector keys both rely on
        /// these positions.
        /// </summary>
        public string[] char26 = { "A", "B", "C", "D", "E", "F", "G", "H", "I", "J", "K", "L", "M", "N", "O", "P", "Q", "R", "S", "T", "U", "V", "W", "X", "Y", "Z" };
        /// <summary>
        /// Maps a letter to a list position, filled on the background thread; only letters that
        /// appear as a NewspaperName get a key, so touching any other letter does not scroll.
        /// </summary>
        public Dictionary<string, int> selector = new Dictionary<string, int>();
        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            // Create your application here
            SetContentView(Resource.Layout.PaperList_index);
            lv_paper = FindViewById<ListView>(Resource.Id.lv_paper);
            tv_show = FindViewById<TextView>(Resource.Id.tv_show);
            llayout = FindViewById<LinearLayout>(Resource.Id.llayout);
            tv_show.Visibility = ViewStates.Invisible;
            // Cached file entries are read before the thread starts so they are ready when the
            // adapter is built.
            lists = this.papi.GetCachePaperFileList();
            ProgressDialog pDialog = ProgressDialog.Show(this, null, "加载中...", true);//加载进程
            new Thread(() =>
            {
                // Network and preference reads run off the UI thread while the dialog covers the
                // screen; the dialog is dismissed only after the adapter is set.
                string s = papi.GetTimeStamp("time");
                ISharedPreferences STime = this.GetSharedPreferences("wodubaofristBaoJia", FileCreationMode.Private);
                timestamp = STime.GetString("cachebaozhi", string.Empty);
                // When the server timestamp differs from the stored one the full list is
                // requested; otherwise the cached list is reused.
                if (s != timestamp)
                {
                    plist = papi.GetPaperList("all");
                }
                else
                {
                    plist = papi.GetCachePaperList();
                }
                for (int m = 0; m < char26.Length; m++)
                {
                    // Position n is the entry's index in plist, the same list the adapter shows,
                    // so it can be passed straight to the ListView.
                    for (int n = 0; n < plist.Count; n++)
                    {
                        if (plist[n].NewspaperName.Equals(char26[m]))
                        {
                            selector.Add(char26[m], n);
                        }

                    }
                }
                // Views may only be changed on the UI thread, so the adapter is set and the dialog
                // closed there.
                RunOnUiThread(() =>
                {
                    lv_paper.Adapter = new PaperListIndexAdapter(this, plist, lists);
                    pDialog.Dismiss();
                });
            }).Start();
        }

        public override void OnWindowFocusChanged(bool hasFocus)
        {
            base.OnWindowFocusChanged(hasFocus);
            // The strip's height is only known after layout, so row height is computed here; a
            // 520-pixel strip gives 520 / 26 = 20 pixels per letter, with integer division
            // dropping any remainder.
            height = llayout.Height / char26.Length;
            GetIndexView();
        }
        public void GetIndexView()
        {
            // Cleared first because focus can change many times, and each call would otherwise add
            // another set of letters.
            llayout.RemoveAllViews();
            for (int i = 0; i < char26.Length; i++)
            {

                var t = new TextView(this);
                t.LayoutParameters = new ViewGroup.LayoutParams(ViewGroup.LayoutParams.WrapContent, height);
                t.Text = char26[i];//字符索引

                t.SetPadding(10, 0, 10, 0);
                llayout.AddView(t);
                llayout.SetOnTouchListener(new MainOnTouchListener(this));
            }


        }

    }

    public class MainOnTouchListener : Java.Lang.Object, View.IOnTouchListener
    {
        private MainPaperListActivity mainact;
        public MainOnTouchListener(MainPaperListActivity activity)
        {
            this.mainact = activity;
        }
        public bool OnTouch(View v, MotionEvent e)
        {

            float y = e.GetY();
            // Y is relative to the strip, so dividing by row height gives the row; with height 20,
            // y = 65 gives index 3, the letter D.
            int index = (int)(y / mainact.height);
            // Touches dragged above or below the strip give indexes outside the letter range and
            // are ignored.
            if (index > -1 && index < mainact.char26.Length)
            {
                string key = mainact.char26[index];
                if (mainact.selector.ContainsKey(key))
                {
                    int pos = mainact.selector[key];
                    // Header rows come before data rows in ListView positions, so the stored index
                    // is shifted by their count.
                    if (mainact.lv_paper.HeaderViewsCount > 0)
                    {
                        mainact.lv_paper.SetSelectionFromTop(pos + mainact.lv_paper.HeaderViewsCount, 0);
                    }
                    else
                    {
                        mainact.lv_paper.SetSelectionFromTop(pos, 0);
                    }
                    mainact.tv_show.Visibility = ViewStates.Visible;
                    mainact.tv_show.Text = mainact.char26[index];
                }
            }
            // The strip darkens on press; release restores its colour and hides the large letter,
            // while Move only scrolls through the code above.
            switch (e.Action)
            {
                case MotionEventActions.Down:
                    mainact.llayout.SetBackgroundColor(new Color(96, 96, 96));//按下背景颜色
                    break;
                case MotionEventActions.Up:
                    mainact.llayout.SetBackgroundColor(new Color(215, 215, 215));
                    mainact.tv_show.Visibility = ViewStates.Invisible;
                    break;
                case MotionEventActions.Move:
                    break;
            }

            // Returning true consumes the event so later Move and Up events keep arriving at this
            // listener.
            return true;
        }
    }
}
