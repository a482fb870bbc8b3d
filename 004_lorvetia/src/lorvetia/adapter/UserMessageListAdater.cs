/*
 * Binds the user's message entries to rows showing title, content and an image loaded from the
 * entry's URL. A convertView is reused only if it is a LinearLayout; otherwise MyListItemMessage
 * is inflated. Each call sets all three views, so a recycled row keeps nothing from its previous
 * item, and positions double as item ids.
 */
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
    /// <summary>
    /// 用户消息列表
    /// </summary>
    public class UserMessageListAdater : BaseAdapter<newsPush>
    {
        Activity context;
        public List<newsPush> userMessagelist;
        public UserMessageListAdater(Activity context, List<newsPush> userMessagelist)
        {
            this.context = context;
            this.userMessagelist = userMessagelist;
        }

        public newsPush GetUserMessageByPosition(int position)
        {
            return userMessagelist[position];
        }
        public override int Count
        {
            get { return userMessagelist.Count; }
        }

        public override newsPush this[int position]
        {
            get { return userMessagelist[position]; }
        }

        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            newsPush item = userMessagelist[position];
            View view = convertView;
            if (convertView == null || !(convertView is LinearLayout))
            {
                view = context.LayoutInflater.Inflate(Resource.Layout.MyListItemMessage, parent, false);
            }
            ImageView image = view.FindViewById(Resource.Id.img) as ImageView;
            TextView title = view.FindViewById(Resource.Id.title) as TextView;
            TextView content = view.FindViewById(Resource.Id.content) as TextView;
            title.SetText(item.title, TextView.BufferType.Normal);
            content.SetText(item.content, TextView.BufferType.Normal);
            // ic_launcher is the fallback drawable passed to UrlImageViewHelper for this image.
            UrlImageViewHelper.UrlImageViewHelper.SetUrlDrawable(image, item.img,
                                                     Resource.Drawable.ic_launcher, 604800000L);
            return view;
        }

        public override long GetItemId(int position)
        {
            return position;
        }
    }
}
