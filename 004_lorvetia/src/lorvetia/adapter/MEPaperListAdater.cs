/*
 * Supplies a fixed two-row list of paper editions, each with a name and a drawable, for a list
 * view. GetView inflates PaperList rows and sets their text and image. GetMepaperByPosition and
 * the indexer hand back the Me item so a caller can act on the chosen row.
 */
using System;
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.Views;
using Android.Widget;
using Android.Graphics;


namespace lorvetia.adapter
{
    public class MEPaperListAdater : BaseAdapter
    {
        private Activity context;
        private List<Me> items;
        public MEPaperListAdater(Activity context)
            : base()
        {
            this.context = context;
            // List order sets row order: position 0 is the evening edition and position 1 the
            // morning one.
            this.items = new List<Me>()
            {
                new Me(){name = "新闻晚报", image = Resource.Drawable.evening},
                new Me(){name = "新闻早报", image = Resource.Drawable.morning}   // 晨报
            };
        }

        //根据位置获取报纸类型对象
        public Me GetMepaperByPosition(int position)
        {

            return items[position];
        }

        #region 重载方法
        public override int Count
        {
            get { return this.items.Count; }
        }


        public Me this[int position]
        {

            get { return this.items[position]; }
        }
        #endregion

        /// <summary>
        /// Returns the position itself boxed as a Java object, not the Me item; callers wanting the
        /// item use the indexer or GetMepaperByPosition.
        /// </summary>
        public override Java.Lang.Object GetItem(int position)
        {
            return position;
        }

        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            var item = items[position];
            View view = convertView;
            // A recycled view is reused only when it is a TableLayout; anything else, or none, is
            // replaced by a fresh inflate of PaperList.
            if (convertView == null || !(convertView is TableLayout))
                view = context.LayoutInflater.Inflate(Resource.Layout.PaperList, parent, false);
            ImageView avatarIv = view.FindViewById(Resource.Id.Img_view_jpg) as ImageView;
            View check = view.FindViewById(Resource.Id.to_parent_list);

            TextView nameTv = view.FindViewById(Resource.Id.family_name) as TextView;
            // The image is chosen by name: "新闻晚报" gets the evening drawable and any other name
            // gets the morning one, so Me.image is not read here.
            if (item.name == "新闻晚报")
            {
                nameTv.SetText(item.name, TextView.BufferType.Normal);
                avatarIv.SetImageResource(Resource.Drawable.evening);
            }
            else
            {
                nameTv.SetText(item.name, TextView.BufferType.Normal);
                avatarIv.SetImageResource(Resource.Drawable.morning);
            } 
            
            return view;
        }

        public override long GetItemId(int position)
        {
            return position;
        }

    }
    /// <summary>
    /// Row model holding a display name and a drawable resource id.
    /// </summary>
    public class Me
    {

        public int image { get; set; }
        public string name { get; set; }

    }


}
