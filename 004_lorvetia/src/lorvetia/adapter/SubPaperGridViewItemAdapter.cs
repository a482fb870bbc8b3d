/*
 * Supplies a grid with a fixed list of nine category tiles, each set with a name and an image
 * resource. The list is built once in the constructor, so its order fixes which tile sits at which
 * position. GetItem returns null, so callers get a tile's data through GetSubpaperByPosition.
 * GetView reuses a convertView only when it is a LinearLayout and otherwise inflates
 * MygridView_item, then sets text and image.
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

namespace lorvetia.adapter
{
    public class SubPaperGridViewItemAdapter : BaseAdapter
    {
        Activity context;
        List<Me> Itmes;
        public SubPaperGridViewItemAdapter(Activity c)
        {
            this.context = c;
            this.Itmes = new List<Me>(){new Me{name="时事政治",image=Resource.Drawable.ic_cat8},
                                new Me{name="都市社会",image=Resource.Drawable.ic_cat4},
                                new Me{name="生活健康",image=Resource.Drawable.ic_cat7},
                                new Me{name="财经金融",image=Resource.Drawable.ic_cat2},
                                new Me{name="体育运动",image=Resource.Drawable.ic_cat9},
                                new Me{name="文化收藏",image=Resource.Drawable.ic_cat10},
                                new Me{name="娱乐时尚",image=Resource.Drawable.ic_cat11},
                                new Me{name="行业报刊",image=Resource.Drawable.ic_cat6},
                               new Me{name="订阅排行",image=Resource.Drawable.ic_cat1}
            };
        }
        /// <summary>
        /// Direct list index; positions outside 0 to 8 throw ArgumentOutOfRangeException.
        /// </summary>
        public Me GetSubpaperByPosition(int position)
        {
            return Itmes[position];
        }
        public override int Count
        {
            get { return Itmes.Count; }
        }

        /// <summary>
        /// The entries are not Java objects, so this returns null for every position.
        /// </summary>
        public override Java.Lang.Object GetItem(int position)
        {
            return null;
        }

        public override long GetItemId(int position)
        {
            return position;
        }

        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            Me item = Itmes[position];
            View view = convertView;
            if (convertView == null || !(convertView is LinearLayout))
            {
                view = this.context.LayoutInflater.Inflate(Resource.Layout.MygridView_item, parent, false);
            }
            // Each cell, reused or new, is forced to 150 by 160 pixels, replacing the size from
            // the inflated layout.
            view.LayoutParameters = new AbsListView.LayoutParams(150, 160);
            TextView name = view.FindViewById(Resource.Id.name) as TextView;
            ImageView image = view.FindViewById(Resource.Id.img) as ImageView;
            name.SetText(item.name, TextView.BufferType.Normal);
            image.SetImageResource(item.image);
            return view;
        }
    }
}
