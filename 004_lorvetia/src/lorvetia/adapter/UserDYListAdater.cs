/*
 * Lists the user's subscribed papers, one row per entry with logo, name and an end-of-subscription
 * label. A convertView is reused only when it is a TableLayout; otherwise MyListItemSubPaper is
 * inflated. Every call overwrites all three views, so nothing from a recycled row's previous item
 * remains.
 */
using System;
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Views;
using Android.Widget;
using TorleVex.Model;
namespace lorvetia.adapter
{
    //用户订阅报纸列表

    public class UserDYListAdater : BaseAdapter<TorleVex.Model.newspaperPush>
    {
        Activity context;
        public List<newspaperPush> UserDYList;
        public UserDYListAdater(Activity context, List<newspaperPush> userDYList)
        {
            this.context = context;
            this.UserDYList = userDYList;
        }

        /// <summary>
        /// Same as the indexer; out-of-range positions throw ArgumentOutOfRangeException.
        /// </summary>
        public newspaperPush GetUserDYByPosition(int position)
        {
            return UserDYList[position];
        }
        public override int Count
        {
            get { return UserDYList.Count; }
        }

        public override TorleVex.Model.newspaperPush this[int position]
        {
            get { return UserDYList[position]; }
        }

        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            TorleVex.Model.newspaperPush item = UserDYList[position];
            View view = convertView;
            if (convertView == null || !(convertView is TableLayout))
            {
                view = context.LayoutInflater.Inflate(Resource.Layout.MyListItemSubPaper, parent, false);

            }
            ImageView NewspaperLogo = view.FindViewById(Resource.Id.Ic_news) as ImageView;
            TextView NewspaperName = view.FindViewById(Resource.Id.Tv_name) as TextView;
            TextView NewspaperETime = view.FindViewById(Resource.Id.Tv_lastissue) as TextView;


            UrlImageViewHelper.UrlImageViewHelper.SetUrlDrawable(NewspaperLogo, item.NewspaperLogo,
                                                     Resource.Drawable.ic_launcher, 604800000L);
            NewspaperName.SetText(item.NewspaperName, TextView.BufferType.Normal);

            //包纸标志
            DateTime etime2090 = Convert.ToDateTime("2090-1-1");
            // An end time after the cutoff shows "包月"; any other shows "订阅至" plus the date as
            // yyyy-MM-dd. The cutoff is parsed on every call using the current culture.
            if (item.ETime > etime2090)
            {
                NewspaperETime.SetText("包月", TextView.BufferType.Normal);
            }
            else
            {
                NewspaperETime.SetText("订阅至" + item.ETime.ToString("yyyy-MM-dd"), TextView.BufferType.Normal);
            }
            return view;
        }

        /// <summary>
        /// Ids are positions, so they shift when the list changes.
        /// </summary>
        public override long GetItemId(int position)
        {
            return position;
        }
    }
}
