/*
 * Binds saved reading marks to rows showing article title, page name, newspaper name and the date
 * the mark was added. A convertView is reused only when it is a LinearLayout; otherwise
 * MyListItemMarks is inflated. Every text view is overwritten on each call. Item ids are list
 * positions, so they shift when the list changes.
 */
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Views;
using Android.Widget;
using TorleVex.Data;
using TorleVex.Model;
namespace lorvetia.adapter
{
    /// <summary>
    /// 用户收藏列表
    /// </summary>
    public class UserSCListAdapter : BaseAdapter<ReadMark>
    {
        Activity context;
        public List<ReadMark> readMarkList;
        public UserSCListAdapter(Activity context, List<ReadMark> readMarkList)
        {
            this.context = context;
            this.readMarkList = readMarkList;
        }

        /// <summary>
        /// Same as the indexer; out-of-range positions throw ArgumentOutOfRangeException.
        /// </summary>
        public ReadMark GetUserSCByPosition(int position)
        {
            return readMarkList[position];
        }
        public override int Count
        {
            get { return readMarkList.Count; }
        }

        public override ReadMark this[int position]
        {
            get { return readMarkList[position]; }
        }

        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            ReadMark item = readMarkList[position];
            View view = convertView;
            if (convertView == null || !(convertView is LinearLayout))
            {
                view = context.LayoutInflater.Inflate(Resource.Layout.MyListItemMarks, parent, false);
            }
            TextView title = view.FindViewById(Resource.Id.articletitle) as TextView;
            TextView pagename = view.FindViewById(Resource.Id.pagename) as TextView;
            TextView papername = view.FindViewById(Resource.Id.papername) as TextView;
            TextView addtime = view.FindViewById(Resource.Id.addtime) as TextView;

            title.SetText(item.articletitle, TextView.BufferType.Normal);
            pagename.SetText(item.pagename, TextView.BufferType.Normal);
            papername.SetText(item.newspapername,TextView.BufferType.Normal);
            // ToShortDateString follows the current culture, so the date format depends on the
            // device locale.
            addtime.SetText(item.addtime.ToShortDateString(), TextView.BufferType.Normal);
            return view;
        }

        public override long GetItemId(int position)
        {
            return position;
        }
    }
}
