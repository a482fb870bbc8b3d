/*
 * Lists the articles of a page, mixing catalog rows and article rows in one layout. Each row from
 * PageNewsListItem holds two containers, viewC and viewC2. GetView shows one and hides the other
 * according to the article's id, and GetArticleByPosition returns the article for a tapped row.
 */
using System.Collections.Generic;
using Android.App;
using Android.Views;
using Android.Widget;
using TorleVex.Model;

namespace lorvetia.adapter
{
    /// <summary>
    /// 报纸新闻列表适配器
    /// </summary>
    public class PaperNewsListAdater : BaseAdapter<article>
    {
        private Activity context;

        private List<TorleVex.Model.article> Article;
        public PaperNewsListAdater(Activity context, List<TorleVex.Model.article> article)
            : base()
        {
            this.context = context;
            this.Article = article;
        }

        //根据位置获取报纸新闻类型对象
        public article GetArticleByPosition(int position)
        {

            return Article[position];
        }

        #region 重载方法
        public override int Count
        {
            get { return this.Article.Count; }
        }


        public override article this[int position]
        {

            get { return this.Article[position]; }
        }
        #endregion

        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            var item = Article[position];
            View view = convertView;

            string title = string.Empty;

            // A recycled view is reused only when it is a LinearLayout; otherwise the row layout
            // is inflated again.
            if (convertView == null || !(convertView is LinearLayout))
                view = context.LayoutInflater.Inflate(Resource.Layout.PageNewsListItem, parent, false);

            TextView catalogTV = view.FindViewById(Resource.Id.item_catalog) as TextView;

            TextView titleTV = view.FindViewById(Resource.Id.item_title) as TextView;

            View viewC = view.FindViewById(Resource.Id.viewC);

            View viewC2 = view.FindViewById(Resource.Id.viewC2);

            // An ArticleID of "0" marks a catalog row, shown as "keyword：title" in viewC; any
            // other id is a normal article shown in viewC2. Both visibilities are set every time
            // because a recycled row may carry the other state.
            if (item.ArticleID == "0")
            {
                //显示目录控件
                viewC2.Visibility = ViewStates.Gone;
                viewC.Visibility = ViewStates.Visible;
                catalogTV.SetText(item.ArticleKeyWord + "：" + item.Title, TextView.BufferType.Normal);
            }
            else
            {
                //超过20后截取
                if (item.Title.Length > 20)
                {
                    // A 25-character title becomes its first 20 characters plus "..."; a title of
                    // exactly 20 characters is shown whole.
                    title = item.Title.Substring(0, 20) + "...";
                }
                else
                {
                    title = item.Title;
                }
                viewC2.Visibility = ViewStates.Visible;
                viewC.Visibility = ViewStates.Gone;
                titleTV.SetText(title, TextView.BufferType.Normal);
            }


            return view;
        }

        public override long GetItemId(int position)
        {
            return position;
        }

    }
}
