/*
 * Drives the home shelf grid: one cell per paperfile, plus a final "add newspaper" cell that
 * switches the HorizontalPager to screen 2. isShowDelete toggles a delete mark on every paper
 * cell. Tapping a mark asks for confirmation, then a background thread deletes the paper on the
 * server for the current user. On success the paper is removed from the shared paperfiles list and
 * the grid is refreshed.
 */
using System.Collections.Generic;
using System.Threading;
using Android.App;
using Android.Views;
using Android.Widget;
using TorleVex;
using TorleVex.Data;

namespace lorvetia
{
    /// <summary>
    /// 首页报架网格适配器：每格一份报纸，最后一格“添加报纸”跳到全部报纸一屏；
    /// 删除模式下每格显示删除标记，点标记确认后从报架删除
    /// </summary>
    public class PaperFileAdapter : BaseAdapter<paperfile>
    {
        Activity context;
        List<paperfile> paperfiles;
        HorizontalPager pager;
        paperAPI papi = new paperAPI();
        userAPI uAPI = new userAPI();
        /// <summary>
        /// 是否处于删除模式
        /// </summary>
        public bool isShowDelete = false;

        public PaperFileAdapter(Activity context, List<paperfile> paperfiles, HorizontalPager pager)
        {
            this.context = context;
            this.paperfiles = paperfiles;
            this.pager = pager;
        }

        /// <summary>
        /// Setting the flag alone does not redraw; NotifyDataSetChanged makes the grid call GetView
        /// again, so the marks appear or vanish.
        /// </summary>
        public void setIsShowDelete(bool isShowDelete)
        {
            this.isShowDelete = isShowDelete;
            NotifyDataSetChanged();
        }

        /// <summary>
        /// Throws at the add cell's position (paperfiles.Count), unlike the indexer, which returns
        /// null there.
        /// </summary>
        public paperfile GetPaperfileByPosition(int position)
        {
            return paperfiles[position];
        }

        /// <summary>
        /// 报纸数加上“添加报纸”一格
        /// </summary>
        public override int Count
        {
            // Example: three papers give four cells, positions 0 to 2 for papers and 3 for the add
            // cell; an empty shelf still shows the add cell.
            get { return paperfiles.Count + 1; }
        }

        public override paperfile this[int position]
        {
            get { return position < paperfiles.Count ? paperfiles[position] : null; }
        }

        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            // A new cell is inflated on every call and convertView is ignored, so each click
            // handler is attached exactly once, to the view of its own position.
            View view = context.LayoutInflater.Inflate(Resource.Layout.PaperFileItem, parent, false);
            ImageView logo = view.FindViewById<ImageView>(Resource.Id.img_paperfile);
            TextView name = view.FindViewById<TextView>(Resource.Id.gridtext);
            ImageView deleteMark = view.FindViewById<ImageView>(Resource.Id.delete_markView);

            if (position == paperfiles.Count)
            {
                //添加报纸：到全部报纸一屏挑选
                logo.SetImageResource(Resource.Drawable.btn_addnewspaper_1);
                name.Text = "添加报纸";
                deleteMark.Visibility = ViewStates.Gone;
                view.Click += (sender, e) =>
                {
                    // Delete mode is switched off before the screen changes, so the grid shows no
                    // marks when the user comes back.
                    setIsShowDelete(false);
                    pager.SetCurrentScreen(2, true);
                };
                return view;
            }

            paperfile item = paperfiles[position];
            UrlImageViewHelper.UrlImageViewHelper.SetUrlDrawable(logo, item.NewsPaperLogo,
                                                     Resource.Drawable.default_90_90, 604800000L);
            name.Text = item.NewsPaperName;
            deleteMark.Visibility = isShowDelete ? ViewStates.Visible : ViewStates.Gone;
            // item is captured per cell, so the mark always targets the paper that cell was drawn
            // for.
            deleteMark.Click += (sender, e) => ConfirmDelete(item);
            return view;
        }

        private void ConfirmDelete(paperfile item)
        {
            AlertDialog.Builder builder = new AlertDialog.Builder(context);
            builder.SetMessage("确定从报架删除《" + item.NewsPaperName + "》吗？");
            builder.SetPositiveButton("确定", (sender, e) => Delete(item));
            builder.SetNegativeButton("取消", (sender, e) => { });
            builder.Create().Show();
        }

        private void Delete(paperfile item)
        {
            ProgressDialog pDialog = ProgressDialog.Show(context, null, "删除中...", true);
            new Thread(delegate()
            {
                UserInfo userinfo = uAPI.GetCurrentLoginUser();
                // With no logged-in user, an empty user id is sent.
                bool result = papi.DelPaperFile(item.NewsPaperID, userinfo == null ? string.Empty : userinfo.userid);
                context.RunOnUiThread(() =>
                {
                    pDialog.Hide();
                    if (result)
                    {
                        // paperfiles is the list the constructor received, so the caller's list
                        // loses the paper too.
                        paperfiles.Remove(item);
                        NotifyDataSetChanged();
                        Toast.MakeText(context, "删除成功", ToastLength.Short).Show();
                    }
                    else
                    {
                        // On failure the grid is left as it was.
                        Toast.MakeText(context, "删除失败", ToastLength.Short).Show();
                    }
                });
            }).Start();
        }

        public override long GetItemId(int position)
        {
            return position;
        }
    }
}
