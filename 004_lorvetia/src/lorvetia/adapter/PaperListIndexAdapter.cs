/*
 * Lists all newspapers grouped by letter. A row with no NewspaperId is a group header showing its
 * letter; any other row is a newspaper with a button to add it to the shelf. The shelf list marks
 * papers already added. After a successful add it is replaced in place by the shelf the server
 * returns, and the list is redrawn. Adding needs a logged-in user and makes the server call on a
 * background thread.
 */
using System.Collections.Generic;
using System.Threading;
using Android.App;
using Android.Content;
using Android.Views;
using Android.Widget;
using TorleVex;
using TorleVex.Data;

namespace lorvetia
{
    /// <summary>
    /// 全部报纸（按字母分组）列表适配器：分组行显示字母，报纸行显示报名和加入报架按钮；
    /// 已在报架中的报纸显示为已添加
    /// </summary>
    public class PaperListIndexAdapter : BaseAdapter<paperlist>
    {
        Activity context;
        List<paperlist> paperlists;
        List<paperfile> shelf;
        paperAPI papi = new paperAPI();
        userAPI uAPI = new userAPI();

        public PaperListIndexAdapter(Activity context, List<paperlist> paperlists, List<paperfile> shelf)
        {
            this.context = context;
            this.paperlists = paperlists;
            // A null shelf becomes an empty list, so later code needs no null checks. A list
            // passed in is kept by reference, and AddToShelf later clears and refills that same
            // object.
            this.shelf = shelf ?? new List<paperfile>();
        }

        public paperlist GetPaperlistByPosition(int position)
        {
            return paperlists[position];
        }

        public override int Count
        {
            get { return paperlists.Count; }
        }

        public override paperlist this[int position]
        {
            get { return paperlists[position]; }
        }

        /// <summary>
        /// 分组行（只有组名，没有报纸ID）不可点击
        /// </summary>
        public override bool AreAllItemsEnabled()
        {
            // Returning false makes the ListView ask IsEnabled for each row.
            return false;
        }

        public override bool IsEnabled(int position)
        {
            // Header rows are disabled, so taps on them are not delivered as item clicks.
            return !IsGroupRow(paperlists[position]);
        }

        private static bool IsGroupRow(paperlist item)
        {
            // Both null and empty ids mark a header row.
            return string.IsNullOrEmpty(item.NewspaperId);
        }

        private bool IsOnShelf(paperlist item)
        {
            // A linear scan of the shelf; GetView calls it once for each paper row it draws.
            return shelf.Exists(p => p.NewsPaperID == item.NewspaperId);
        }

        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            paperlist item = paperlists[position];
            // A new view per call, so the add button's handler is attached once and bound to this
            // row's item.
            View view = context.LayoutInflater.Inflate(Resource.Layout.PaperListIndexItem, parent, false);
            TextView tv_item_index = view.FindViewById<TextView>(Resource.Id.tv_item_index);
            TextView tv_pname = view.FindViewById<TextView>(Resource.Id.tv_pname);
            ImageView iv_add_bj = view.FindViewById<ImageView>(Resource.Id.iv_add_bj);

            if (IsGroupRow(item))
            {
                tv_item_index.Text = item.NewspaperName;
                tv_item_index.Visibility = ViewStates.Visible;
                tv_pname.Visibility = ViewStates.Gone;
                iv_add_bj.Visibility = ViewStates.Gone;
                return view;
            }

            tv_item_index.Visibility = ViewStates.Gone;
            tv_pname.Text = item.NewspaperName;
            // The icon changes from add to done only when NotifyDataSetChanged redraws after a
            // successful add.
            iv_add_bj.SetImageResource(IsOnShelf(item) ? Resource.Drawable.icon_yes : Resource.Drawable.btn_add_1);
            iv_add_bj.Click += (sender, e) => AddToShelf(item);
            return view;
        }

        /// <summary>
        /// 加入报架（需登录）
        /// </summary>
        private void AddToShelf(paperlist item)
        {
            // Checked first, so a paper already on the shelf never triggers a login prompt or a
            // server call.
            if (IsOnShelf(item))
            {
                Toast.MakeText(context, "已在报架中", ToastLength.Short).Show();
                return;
            }
            UserInfo userinfo = uAPI.GetCurrentLoginUser();
            // An empty userid counts as logged out. The user is sent to login and has to tap add
            // again afterwards.
            if (userinfo == null || string.IsNullOrEmpty(userinfo.userid))
            {
                Toast.MakeText(context, "请先登录", ToastLength.Short).Show();
                context.StartActivity(new Intent(context, typeof(LoginRegActivity)));
                return;
            }
            ProgressDialog pDialog = ProgressDialog.Show(context, null, "加载中...", true);
            new Thread(delegate()
            {
                // AddServiceBJ returns the shelf as the server now has it. Success is judged by
                // whether that shelf contains the paper.
                List<paperfile> newShelf = papi.AddServiceBJ(userinfo.userid, item.NewspaperId, item.NewspaperName);
                context.RunOnUiThread(() =>
                {
                    pDialog.Hide();
                    if (newShelf.Exists(p => p.NewsPaperID == item.NewspaperId))
                    {
                        // Clear and AddRange keep the same list object, so whoever passed the
                        // shelf in sees the new contents as well.
                        shelf.Clear();
                        shelf.AddRange(newShelf);
                        NotifyDataSetChanged();
                        Toast.MakeText(context, "已加入报架", ToastLength.Short).Show();
                    }
                    else
                    {
                        Toast.MakeText(context, "加入报架失败", ToastLength.Short).Show();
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
