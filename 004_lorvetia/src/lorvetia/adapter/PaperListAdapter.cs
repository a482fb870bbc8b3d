/*
 * Lists the pages of a paper issue, one row per page object. Each row is drawn from PageListItem
 * and shows the page number and title.
 */
using System.Collections.Generic;
using Android.App;
using Android.Views;
using Android.Widget;
using TorleVex.Model;

namespace lorvetia.adapter
{
    /// <summary>
    /// 报纸分版列表适配器
    /// </summary>
    public class PaperListAdapter : BaseAdapter<page>
    {
        private Activity context;

        /// <summary>
        /// Holds the caller's list itself, so Count and the rows follow that list's current
        /// contents.
        /// </summary>
        public List<page> PageList;

        public PaperListAdapter(Activity context, List<page> pageList)
            : base()
        {
            this.context = context;
            this.PageList = pageList;
        }


        //根据位置获取版面对象
        public page GetPageByPosition(int position)
        {

            return PageList[position];

        }

        #region 重载方法
        public override int Count
        {
            get { return this.PageList.Count; }
        }


        public override page this[int position]
        {

            get { return this.PageList[position]; }
        }
        #endregion

        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            var item = PageList[position];
            View view = convertView;
            // Recycled rows are reused only when they are TableLayouts; otherwise PageListItem is
            // inflated anew.
            if (convertView == null || !(convertView is TableLayout))
                view = context.LayoutInflater.Inflate(Resource.Layout.PageListItem, parent, false);

            TextView nameTv = view.FindViewById(Resource.Id.item_title) as TextView;

            // PageNo 3 with Title "要闻" gives "第3版：要闻".
            nameTv.SetText("第" + item.PageNo + "版：" + item.Title, TextView.BufferType.Normal);


            return view;
        }

        public override long GetItemId(int position)
        {
            return position;
        }

    }
}
