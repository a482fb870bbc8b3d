/*
 * Adapts a mixed list for the home hot-news ListView. Each List<hotnews> in items gives one row
 * per news item, and any other object gives one tip row. Count and the indexer both walk items in
 * order to turn a flat row position into an entry, so each call is linear in the number of
 * entries. GetView reuses row views and records which news each view shows. That lets the single
 * click handler attached at inflation open whatever news the view holds now.
 */
using System;
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.Views;
using Android.Widget;
using TorleVex.Model;

namespace lorvetia
{
    /// <summary>
    /// 首页热门资讯列表适配器。items 中每个 List&lt;hotnews&gt; 展开为一行一条资讯；
    /// 字符串 "nextpage" 表示已加载到最后一页，显示为一行提示
    /// </summary>
    public class MainListAdapter : BaseAdapter<hotnews>
    {
        private const string NextPage = "nextpage";

        Activity context;
        List<object> items;
        /// <summary>
        /// 每个行视图当前显示的资讯（行视图会被复用）
        /// </summary>
        Dictionary<View, hotnews> rowNews = new Dictionary<View, hotnews>();

        public MainListAdapter(Activity context, List<object> items)
        {
            this.context = context;
            this.items = items;
        }

        public override int Count
        {
            get
            {
                int count = 0;
                foreach (object item in items)
                {
                    // Example: items = [a list of 10 news, "nextpage"] gives 11 rows.
                    count += item is List<hotnews> ? ((List<hotnews>)item).Count : 1;
                }
                return count;
            }
        }

        /// <summary>
        /// 第 position 行的资讯，提示行为 null
        /// </summary>
        public override hotnews this[int position]
        {
            get
            {
                foreach (object item in items)
                {
                    List<hotnews> news = item as List<hotnews>;
                    int rows = news != null ? news.Count : 1;
                    // Example: with items = [list of 10, list of 5, "nextpage"], position 12 is
                    // not below 10, so it becomes 2. Then 2 < 5 gives the third news of the second
                    // list. Position 15 reaches the tip entry and gives null.
                    if (position < rows)
                    {
                        return news != null ? news[position] : null;
                    }
                    position -= rows;
                }
                // Reached when position is at or past Count.
                throw new ArgumentOutOfRangeException("position");
            }
        }

        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            hotnews item = this[position];
            if (item == null)
            {
                // A recycled view is reused for the tip only if it is a TextView.
                TextView tip = convertView as TextView;
                if (tip == null)
                {
                    tip = new TextView(context);
                    tip.SetPadding(10, 10, 10, 10);
                }
                tip.Text = "已经是最后一页";
                return tip;
            }

            View view = convertView;
            // A recycled view that is not a LinearLayout, such as a tip TextView, is replaced by a
            // newly inflated news row.
            if (convertView == null || !(convertView is LinearLayout))
            {
                view = context.LayoutInflater.Inflate(Resource.Layout.MainListViewItem, parent, false);
                // The handler is added once per inflated view. It looks up the news in rowNews at
                // click time, because a recycled view later shows different news.
                view.Click += (sender, e) => OpenArticle(rowNews[(View)sender]);
            }
            // rowNews keeps one entry for each row view ever inflated; the entry is overwritten
            // each time that view is reused.
            rowNews[view] = item;

            ImageView image = view.FindViewById<ImageView>(Resource.Id.IB_1);
            TextView title = view.FindViewById<TextView>(Resource.Id.text_1);
            TextView paperName = view.FindViewById<TextView>(Resource.Id.textPaperName);
            TextView time = view.FindViewById<TextView>(Resource.Id.Tv_time);
            title.Text = item.title;
            paperName.Text = item.paperName;
            // A null date shows as empty text.
            time.Text = item.date == null ? string.Empty : ((DateTime)item.date).ToString("yyyy-MM-dd");
            UrlImageViewHelper.UrlImageViewHelper.SetUrlDrawable(image, item.img,
                                                     Resource.Drawable.default_90_90, 604800000L);
            return view;
        }

        /// <summary>
        /// 打开资讯全文：首页资讯免费阅读，文章页按首页资讯列表左右翻篇
        /// </summary>
        private void OpenArticle(hotnews item)
        {
            var intent = new Intent(context, typeof(ArticleActivity));
            intent.PutExtra("articleid", item.articleId);
            intent.PutExtra("isfree", "yes");
            intent.PutExtra("comefrom", "index");
            context.StartActivity(intent);
        }

        public override long GetItemId(int position)
        {
            return position;
        }
    }
}
