/*
 * Shows a list of newspapers inside a sliding-menu activity. It opens on a top-sale list. From
 * there the user can pick a category from a drop-down popup, search by keyword, or page further
 * through a category with a load-more footer, and tapping an item opens PageActivity. Category and
 * search loads run on background threads and hand their results back through RunOnUiThread, which
 * rebuilds the list adapter and closes the popup. The handlers share the fields classid,
 * currentpage, npList and IsSet: classid decides which adapter item clicks read from, and IsSet
 * records whether the popup is closed. Category names are fetched once in OnCreate and looked up
 * by id through GetCategory.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Content;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Android.OS;
using System.Drawing;
using System.Threading;
using Com.Slidingmenu.Lib.App;
using Android.Views.InputMethods;
using Android.Graphics.Drawables;
using Android.Text;
using Slider = Com.Slidingmenu.Lib;

namespace lorvetia
{
	[Activity(Label = "PaperListActivity", ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait)]
	public class PaperListActivity : SlidingActivity
	{
		
		#region Controls
		/// <summary>
		/// Adapter for the top-sale list; item clicks read from it while classid is -1.
		/// </summary>
		protected adapter.SubListAdater sublistadater;
		/// <summary>
		/// Adapter for category and search results, rebuilt on each such load; item clicks and
		/// load-more paging use it whenever classid is 0 or above.
		/// </summary>
		protected adapter.SubListItemsAdapter sublistsadater;
		private Button loadingButton;
		private ProgressBar progBar;
		//FIELD
		protected adapter.SubPaperGridViewItemAdapter subPaperGridViewItemAdapter;
		
		/// <summary>
		/// 加载更多视图
		/// </summary>
		private View loadingView;
		/// <summary>
		/// Category drop-down; every place that opens or dismisses it also updates IsSet.
		/// </summary>
		private PopupWindow window;
		#endregion Controls
		
		#region 本地使用的field
		/// <summary>
		/// True while the category popup is closed. Every dismissal sets it back to true, and the
		/// two toggle handlers flip it.
		/// </summary>
		bool IsSet = true;
		/// <summary>
		/// Items per request; a page that returns exactly this many shows the load-more footer
		/// button.
		/// </summary>
		int pagesize = 10;
		/// <summary>
		/// Last page fetched for the current category. LoadingListsData always fetches page 1, and
		/// load-more increments this value before it requests.
		/// </summary>
		int currentpage = 1;
		/// <summary>
		/// -1 means the top-sale list, 0 to 7 a category id, and 100 a search result.
		/// </summary>
		int classid = -1;

		List<TorleVex.Model.newspaper> npList;
		List<TorleVex.Model.category> cateList;
		TorleVex.paperAPI pAPI = new TorleVex.paperAPI();
		#endregion
		
		/// <summary>
		/// Fetches page 1 of category classid off the UI thread, then replaces the list adapter
		/// with the result and closes the popup.
		/// </summary>
		private void LoadingListsData()
		{
			// Shown on the UI thread before the worker starts, and dismissed inside the
			// RunOnUiThread callback once the data arrives.
			Android.App.ProgressDialog pd = Android.App.ProgressDialog.Show(
				this,
				null,
				"加载中...",
				true);

			new System.Threading.Thread(delegate() 
			{
				npList = pAPI.GetCategoryPapers(classid, false, 1, pagesize);
				// Android views may only be touched on the UI thread, so the adapter swap and the
				// visibility changes are posted back here.
				this.RunOnUiThread(() =>
				{
					pd.Dismiss();
					sublistsadater = new adapter.SubListItemsAdapter(this, npList, classid);
					Lv.Adapter = sublistsadater;
					window.Dismiss();
					IsSet = true;
					// Example: with pagesize 10, a first page of 10 items shows the button, while
					// a page of 7 items or a null list hides it because no further page is
					// assumed.
					if (npList != null && npList.Count == pagesize)//服务端同默认设置一致
					{
						loadingButton.Visibility = ViewStates.Visible;
					}
					else
					{
						loadingButton.Visibility = ViewStates.Gone;
					}
				});
			}).Start();
		}

		protected override void OnResume()
		{
			base.OnResume();

			TorleVex.JavaLibaryHelper.UmengOnResume(this);
		}

		protected override void OnPause()
		{
			base.OnPause();

			TorleVex.JavaLibaryHelper.UmengOnPause(this);
		}
		
		TextView tvlist;
		Android.Widget.ListView Lv;
		
		public override void OnCreate(Bundle bundle)
		{
			base.OnCreate(bundle);
			SetContentView(Resource.Layout.AllPaperListPage);
			ImageView ivListIcon = FindViewById<ImageView>(Resource.Id.ivListIcon);
			// Categories are fetched synchronously here, before the popup labels and GetCategory
			// need them.
			cateList = pAPI.GetPaperCategories();

			LayoutInflater LayoutInflater2 = (LayoutInflater)GetSystemService("layout_inflater");

			View layout2 = LayoutInflater2.Inflate(Resource.Layout.CategroyList, null);
			// The popup spans the full width and is 250 pixels tall.
			window = new PopupWindow(layout2, ViewGroup.LayoutParams.MatchParent, 250);

			
			LinearLayout LL_all = FindViewById<LinearLayout>(Resource.Id.LL_all);
			LinearLayout LL_head = FindViewById<LinearLayout>(Resource.Id.LL_head);
			TableLayout tl = FindViewById<TableLayout>(Resource.Id.tablelayout);
			tvlist = FindViewById<TextView>(Resource.Id.tvlist);
			
			Lv = FindViewById<Android.Widget.ListView>(Resource.Id.Lv);
			

			#region 左侧栏
			LayoutInflater minflater = (LayoutInflater)GetSystemService("layout_inflater");
			View leftmenuView = minflater.Inflate(Resource.Layout.SlideMenu, null);
			SetBehindContentView(leftmenuView);
			Android.Util.DisplayMetrics dm = new Android.Util.DisplayMetrics();
			WindowManager.DefaultDisplay.GetMetrics(dm);
			int screenWidth = dm.WidthPixels;
			// Width of the behind view in whole pixels; for example, a 1080-pixel screen gives
			// 1080 * 2 / 3 = 720.
			SlidingMenu.SetBehindWidth(screenWidth * 2 / 3);
			
			LinearLayout LL_Photo = leftmenuView.FindViewById<LinearLayout>(Resource.Id.LL_Photo);
			// Each menu entry closes the menu and finishes this activity before starting its
			// target, so this list does not stay on the back stack; the newspaper entry only
			// finishes.
			LL_Photo.Click += delegate
			{
				SlidingMenu.Toggle(false);
				this.Finish();
				Intent intent = new Intent(this, typeof(PhotoActivity));
				StartActivity(intent);
			};
			
			LinearLayout LL_NewsPaper = leftmenuView.FindViewById<LinearLayout>(Resource.Id.LL_NewsPaper);
			LL_NewsPaper.Click += delegate
			{
				SlidingMenu.Toggle(false);
				this.Finish();
			};
			LinearLayout LL_News = leftmenuView.FindViewById<LinearLayout>(Resource.Id.LL_News);
			LL_News.Click += delegate
			{
				SlidingMenu.Toggle(false);
				this.Finish();
				Intent intent = new Intent(this, typeof(NewsActivity));
				StartActivity(intent);
			};
			
			ImageView iv_NewsPaper = leftmenuView.FindViewById<ImageView>(Resource.Id.iv_NewsPaper);
			ImageView iv_News = leftmenuView.FindViewById<ImageView>(Resource.Id.iv_News);
			ImageView iv_Photo = leftmenuView.FindViewById<ImageView>(Resource.Id.iv_Photo);
			ImageView iv_RenrenTide = leftmenuView.FindViewById<ImageView>(Resource.Id.iv_RenrenTide);
			// The Photo entry gets the active icon and white text, while the other entries get
			// their own icons and gray text.
			iv_NewsPaper.SetImageResource(Resource.Drawable.home0);
			iv_News.SetImageResource(Resource.Drawable.home_ziliao_1);
			iv_Photo.SetImageResource(Resource.Drawable.photo_actived);
			iv_RenrenTide.SetImageResource(Resource.Drawable.home3);
			TextView tv_NewsPaper = leftmenuView.FindViewById<TextView>(Resource.Id.tv_NewsPaper);
			TextView tv_News = leftmenuView.FindViewById<TextView>(Resource.Id.tv_News);
			TextView tv_Photo = leftmenuView.FindViewById<TextView>(Resource.Id.tv_Photo);
			TextView tv_RenrenTide = leftmenuView.FindViewById<TextView>(Resource.Id.tv_RenrenTide);
			tv_NewsPaper.SetTextColor(Android.Graphics.Color.ParseColor("#8a8a8a"));
			tv_News.SetTextColor(Android.Graphics.Color.ParseColor("#8a8a8a"));
			tv_Photo.SetTextColor(Android.Graphics.Color.ParseColor("#FFFFFF"));
			tv_RenrenTide.SetTextColor(Android.Graphics.Color.ParseColor("#8a8a8a"));
			#endregion

			ImageView iv_search = FindViewById<ImageView>(Resource.Id.iv_search);
			LL_searh = FindViewById<LinearLayout>(Resource.Id.searchLinearLayout);
			searchET = FindViewById<EditText>(Resource.Id.et_content);
			searchET.KeyPress += OnSearchKeypress;

			// Opening or closing the search bar also closes the popup and resets IsSet.
			iv_search.Click += delegate 
			{
				window.Dismiss();
				IsSet = true;
				if (LL_searh.Visibility == ViewStates.Visible)
				{
					LL_searh.Visibility = ViewStates.Gone;
				}
				else
				{
					LL_searh.Visibility = ViewStates.Visible;
				}
			};
			
			ivListIcon.Click += delegate 
			{
				LL_searh.Visibility = ViewStates.Gone;
				window.Dismiss();
				SlidingMenu.Toggle(true);
				IsSet = true;
			};
			// The initial top-sale list is fetched synchronously. classid is still -1, so item
			// clicks read sublistadater.
			npList = pAPI.GetNewspaperTopSale();
			sublistadater = new adapter.SubListAdater(this, npList);
			
			loadingView = minflater.Inflate(Resource.Layout.lv_loading_foot, null);
			loadingButton = (Button)loadingView.FindViewById(Resource.Id.loading_btn);
			progBar = (ProgressBar)loadingView.FindViewById(Resource.Id.loading_progbar);
			
			
			Android.Widget.Button TopSale = layout2.FindViewById<Android.Widget.Button>(Resource.Id.TopSale);
			Android.Widget.Button DayNews = layout2.FindViewById<Android.Widget.Button>(Resource.Id.DayNews);
			Android.Widget.Button IntellectualDaily = layout2.FindViewById<Android.Widget.Button>(Resource.Id.IntellectualDaily);
			Android.Widget.Button Entertainment = layout2.FindViewById<Android.Widget.Button>(Resource.Id.Entertainment);
			Android.Widget.Button CompetitiveSports = layout2.FindViewById<Android.Widget.Button>(Resource.Id.CompetitiveSports);
			Android.Widget.Button Financial = layout2.FindViewById<Android.Widget.Button>(Resource.Id.Financial);
			Android.Widget.Button Car = layout2.FindViewById<Android.Widget.Button>(Resource.Id.Car);
			Android.Widget.Button Digital = layout2.FindViewById<Android.Widget.Button>(Resource.Id.Digital);
			Android.Widget.Button all = layout2.FindViewById<Android.Widget.Button>(Resource.Id.all);

			TextView tvTopSaleCout = layout2.FindViewById(Resource.Id.tvTopSaleCout) as TextView;
			TextView tvNation = layout2.FindViewById(Resource.Id.tvNation) as TextView;
			TextView tvEntertainment = layout2.FindViewById(Resource.Id.tvEntertainment) as TextView;
			TextView tvCompetitiveSports = layout2.FindViewById(Resource.Id.tvCompetitiveSports) as TextView;
			TextView tvFinancial = layout2.FindViewById(Resource.Id.tvFinancial) as TextView;
			TextView tvCar = layout2.FindViewById(Resource.Id.tvCar) as TextView;
			TextView tvDigital = layout2.FindViewById(Resource.Id.tvDigital) as TextView;
			TextView tvIntellectualDaily = layout2.FindViewById(Resource.Id.tvIntellectualDaily) as TextView;

			// Labels are matched by category id 0 to 7. Ids outside that range are skipped, and a
			// label with no matching category keeps its layout text.
			foreach (var cate in cateList)
			{
				switch (cate.id)
				{
					case 0:
						tvTopSaleCout.SetText(cate.name, TextView.BufferType.Normal);
						break;
					case 1:
						tvCar.SetText(cate.name, TextView.BufferType.Normal);
						break;
					case 2:
						tvNation.SetText(cate.name, TextView.BufferType.Normal);
						break;
					case 3:
						tvEntertainment.SetText(cate.name, TextView.BufferType.Normal);
						break;
					case 4:
						tvCompetitiveSports.SetText(cate.name, TextView.BufferType.Normal);
						break;
					case 5:
						tvFinancial.SetText(cate.name, TextView.BufferType.Normal);
						break;
					case 6:
						tvDigital.SetText(cate.name, TextView.BufferType.Normal);
						break;
					case 7:
						tvIntellectualDaily.SetText(cate.name, TextView.BufferType.Normal);
						break;
					default:
						break;
				}
			}

			TopSale.Click += delegate
			{
				currentpage = 1;
				// Each button sets the id of the label filled beside it above. The header text comes
				// from GetCategory(classid), and that returns null when cateList has no such id.
				classid = 0;
				LoadingListsData();

				tvlist.SetText(GetCategory(classid).name, TextView.BufferType.Normal);
			};
			DayNews.Click += delegate
			{
				currentpage = 1;
				classid = 2;
				tvlist.SetText(GetCategory(classid).name, TextView.BufferType.Normal);
				LoadingListsData();
			};
			IntellectualDaily.Click += delegate
			{
				currentpage = 1;
				classid = 7;
				tvlist.SetText(GetCategory(classid).name, TextView.BufferType.Normal);
				LoadingListsData();
			};
			Entertainment.Click += delegate
			{
				currentpage = 1;
				classid = 3;
				
				tvlist.SetText(GetCategory(classid).name, TextView.BufferType.Normal);
				LoadingListsData();
			};
			CompetitiveSports.Click += delegate
			{
				currentpage = 1;
				classid = 4;
				tvlist.SetText(GetCategory(classid).name, TextView.BufferType.Normal);
				LoadingListsData();
			};
			Financial.Click += delegate
			{
				currentpage = 1;
				classid = 5;
				tvlist.SetText(GetCategory(classid).name, TextView.BufferType.Normal);
				LoadingListsData();
			};
			Car.Click += delegate
			{
				currentpage = 1;
				classid = 1;
				tvlist.SetText(GetCategory(classid).name, TextView.BufferType.Normal);
				LoadingListsData();
			};
			Digital.Click += delegate
			{
				currentpage = 1;
				classid = 6;
				tvlist.SetText(GetCategory(classid).name, TextView.BufferType.Normal);
				LoadingListsData();
			};
			// Reloads the top-sale list the same way LoadingListsData loads a category, but with
			// sublistadater and classid -1. The load-more button is always hidden because this
			// list is not paged.
			all.Click += delegate
			{
				classid = -1;
				tvlist.SetText("订阅排行", TextView.BufferType.Normal);
				Android.App.ProgressDialog pd = Android.App.ProgressDialog.Show(
				this,
				null,
				"加载中...",
				true);
				new System.Threading.Thread(delegate() 
				{
					npList = pAPI.GetNewspaperTopSale();
					this.RunOnUiThread(() =>
					{
						pd.Dismiss();
						sublistadater = new adapter.SubListAdater(this, npList);
						Lv.Adapter = sublistadater;
						window.Dismiss();
						IsSet = true;
						loadingButton.Visibility = ViewStates.Gone;
					});
				}).Start();
			};
			// The footer is added before the adapter is set, as older Android ListView versions
			// require.
			Lv.AddFooterView(loadingView);
			Lv.Adapter = sublistadater;
			// Load-more stays hidden until a category load returns a full page.
			loadingButton.Visibility = ViewStates.Gone;

			ImageView iv_menu_list = FindViewById<ImageView>(Resource.Id.iv_menu_list);
			// tvlist and iv_menu_list share the same toggle. While IsSet is true, the popup drops
			// down under the table layout and IsSet becomes false; otherwise the popup closes and
			// IsSet returns to true.
			tvlist.Click += delegate 
			{
				LL_searh.Visibility = ViewStates.Gone;
				if (IsSet)
				{
					window.ShowAsDropDown(tl, 0, 0);
					IsSet = false;
				}
				else
				{
					window.Dismiss();
					IsSet = true;
				}
			};

			iv_menu_list.Click += delegate 
			{
				LL_searh.Visibility = ViewStates.Gone;
				if (IsSet)
				{
					window.ShowAsDropDown(tl, 0, 0);
					IsSet = false;
				}
				else
				{
					window.Dismiss();
					IsSet = true;
				}
			};
			// This button only becomes visible after LoadingListsData or an earlier load-more, so
			// sublistsadater is already set whenever this handler runs.
			loadingButton.Click += delegate
			{
				progBar.Visibility = ViewStates.Visible;
				loadingButton.Visibility = ViewStates.Gone;
				ThreadPool.QueueUserWorkItem(delegate
				{
					// currentpage is advanced on the pool thread before the request, so a failed
					// or empty request still moves past that page. npList, the adapter's list, grows
					// on the UI thread.
					currentpage++;
					List<TorleVex.Model.newspaper> tempNpList = pAPI.GetCategoryPapers(classid, false, currentpage, pagesize);
					
					RunOnUiThread(() =>
					{
						if (tempNpList != null)
						{
							foreach (var item in tempNpList)
							{
								npList.Add(item);
							}
						}
						progBar.Visibility = ViewStates.Gone;
						// A null or empty page leaves the button hidden, which ends paging for
						// this category. Example: a category with 25 items returns pages of 10, 10
						// and 5, so the button hides after the third request.
						if (tempNpList != null && tempNpList.Count > 0)
						{
							sublistsadater.NotifyDataSetChanged();
							if (tempNpList.Count < pagesize)
							{
								loadingButton.Visibility = ViewStates.Gone;
							}
							else
							{
								loadingButton.Visibility = ViewStates.Visible;
							}
						};
					});
				});
			};
			
			// classid picks the adapter: -1 reads the top-sale adapter, while any other value, a
			// category or the search value 100, reads sublistsadater. The chosen item's
			// NewsPaperID is passed to PageActivity under the key "newspaperid".
			Lv.ItemClick += ((object sender, Android.Widget.AdapterView.ItemClickEventArgs e) =>
			{
				LL_searh.Visibility = ViewStates.Gone;
				TorleVex.Model.newspaper subpaper = new TorleVex.Model.newspaper();

				if (classid >= 0)
				{
					subpaper = sublistsadater.GetSubpaperByPosition(e.Position);
				}
				else
				{
					subpaper = sublistadater.GetSubpaperByPosition(e.Position);
				}
				
				Intent intent = new Intent(this, typeof(PageActivity));
				intent.PutExtra("newspaperid", subpaper.NewsPaperID);
				StartActivity(intent);
			});
		}

		/// <summary>
		/// 设置搜索框的键盘事件，实现回车搜索
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void OnSearchKeypress(object sender, View.KeyEventArgs e)
		{
			// Only an Enter key-down runs the search. An Enter key-up fails both tests and reaches
			// the final branch, where it is marked unhandled.
			if (e.KeyCode == Keycode.Enter && e.Event.Action == KeyEventActions.Down)
			{
				e.Handled = true;
				InputMethodManager inputMM = (InputMethodManager)GetSystemService(Context.InputMethodService);
				//并且如果软键盘正在显示，强制隐藏
				inputMM.HideSoftInputFromWindow(searchET.WindowToken, HideSoftInputFlags.None);
				
				// Example: "  abc " is searched as "abc", while a key of only spaces trims to
				// empty and takes the toast branch.
				string searchKey = searchET.Text.Trim();
				if (!String.IsNullOrEmpty(searchKey))
				{
					// A value of 100 makes item clicks read sublistsadater instead of the top-sale
					// adapter.
					classid = 100;
					LL_searh.Visibility = ViewStates.Gone;
					tvlist.SetText("搜索结果", TextView.BufferType.Normal);

					Android.App.ProgressDialog pd = Android.App.ProgressDialog.Show(
						this,
						null,
						"加载中...",
						true);

					new System.Threading.Thread(delegate()
					{
						npList = pAPI.SearchNewspapers(searchKey, null);
						this.RunOnUiThread(() =>
						{
							pd.Dismiss();
							sublistsadater = new adapter.SubListItemsAdapter(this, npList, classid);
							Lv.Adapter = sublistsadater;
							window.Dismiss();
							IsSet = true;
							// Search results are not paged, so the load-more button is hidden.
							loadingButton.Visibility = ViewStates.Gone;
						});
					}).Start();
				}
				else
				{
					searchET.Text = string.Empty;
					Toast.MakeText(this, "请输入关键字", ToastLength.Short).Show();
				}
			}
			else if (e.KeyCode == Keycode.Back)
			{
				// Back only hides the search bar here and leaves e.Handled unchanged.
				LL_searh.Visibility = ViewStates.Gone;
			}
			else
			{
				e.Handled = false;
			}
		}

		#region 代码添加


		/// <summary>
		/// Back is always consumed. If the popup or the search bar is open, both are closed; the
		/// activity finishes only when both were already closed.
		/// </summary>
		public override bool OnKeyDown(Keycode keyCode, KeyEvent e)
		{
			if (keyCode == Keycode.Back)
			{
				if (IsSet == false || LL_searh.Visibility == ViewStates.Visible)
				{
					window.Dismiss();
					IsSet = true;
					LL_searh.Visibility = ViewStates.Gone;
				}
				else
				{
					this.Finish();
				}
				return true;
			}
			return base.OnKeyDown(keyCode, e);
		}
		
		/// <summary>
		/// Scans cateList in order and returns the first category whose id matches, or null when
		/// none matches.
		/// </summary>
		public TorleVex.Model.category GetCategory(int classid)
		{
			TorleVex.Model.category cg = null;

			foreach (var cateItem in cateList)
			{
				if (cateItem.id == classid)
				{
					cg = cateItem;
					break;
				}
			}
			return cg;
		}
		#endregion

		#region Designer Events
		/// <summary>
		/// EditText搜索框
		/// </summary>
		private EditText searchET;

		/// <summary>
		/// 搜索栏Layout
		/// </summary>
		private LinearLayout LL_searh;
		#endregion
	}
}
