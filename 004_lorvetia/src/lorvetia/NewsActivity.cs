/*
 * Shows a date-grouped news list inside a sliding-menu activity and reports resume and pause to
 * JavaLibaryHelper. OnCreate inflates the left menu as the behind view, wires its entries to
 * finish this activity and open another, and colours the menu icons and labels. The list uses one
 * SectionedAdapter holding fourteen sections, each titled with a date and backed by the same
 * MEPaperListAdater instance. A tap on most rows starts ViewNewsActivity with the tapped position
 * plus one.
 */
using System;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using Com.Slidingmenu.Lib;
using Com.Slidingmenu.Lib.App;
using lorvetia.adapter;
using TorleVex;
using System.Threading;
using System.Json;
namespace lorvetia
{
	[Activity (Label = "NewsActivity")]			
	public class NewsActivity : SlidingActivity
	{
		protected override void OnResume ()
		{
			base.OnResume ();
			JavaLibaryHelper.UmengOnResume(this);
		}
		
		protected override void OnPause ()
		{
			base.OnPause ();
			JavaLibaryHelper.UmengOnPause(this);
		}
		public override void OnCreate (Bundle bundle)
        {
            base.OnCreate (bundle);
			this.SetContentView(Resource.Layout.news);
			ImageView leftmenu= FindViewById<ImageView> (lorvetia.Resource.Id.leftmenu_button);
			// The header button opens the menu; the menu entries close it again before leaving.
			leftmenu.Click+=delegate {
				SlidingMenu.Toggle(true);	
			};
			LayoutInflater inflater = (LayoutInflater)GetSystemService(LayoutInflaterService);
			View view = inflater.Inflate(Resource.Layout.leftmenu, null);
			SetBehindContentView(view);
			DisplayMetrics metric = new DisplayMetrics();
			WindowManager.DefaultDisplay.GetMetrics(metric);
			// Menu width is two thirds of the screen width, multiplied before dividing so integer
			// division loses less: 1080 pixels gives 2160 / 3 = 720.
			SlidingMenu.SetBehindWidth (metric.WidthPixels*2/3); 
			
			LinearLayout leftpaperlist= view.FindViewById<LinearLayout> (lorvetia.Resource.Id.leftmenu_paperlist);
			leftpaperlist.Click+=delegate {
				this.Finish();
				SlidingMenu.Toggle(false);
				Intent intent=new Intent(this,typeof(PaperListActivity));
				StartActivity(intent);
			};
			// This entry only closes the menu and finishes, returning to whatever activity is
			// below on the back stack.
			LinearLayout leftmenu_Shopping= view.FindViewById<LinearLayout> (lorvetia.Resource.Id.leftmenu_Shopping);
			leftmenu_Shopping.Click+=delegate {
				SlidingMenu.Toggle(false);
				this.Finish();
			};
			LinearLayout leftmenu_camera= view.FindViewById<LinearLayout> (lorvetia.Resource.Id.leftmenu_camera);
			leftmenu_camera.Click+=delegate {
				this.Finish();
				SlidingMenu.Toggle(false);
				Intent intent=new Intent(this,typeof(PhotoActivity));
				StartActivity(intent);
			};
			ImageView leftmenu_paperlist_img= view.FindViewById<ImageView> (lorvetia.Resource.Id.leftmenu_paperlist_img);
		    ImageView leftmenu_shoping_img= view.FindViewById<ImageView> (lorvetia.Resource.Id.leftmenu_shoping_img);
			ImageView leftmenu_news_img= view.FindViewById<ImageView> (lorvetia.Resource.Id.leftmenu_news_img);
		    ImageView leftmenu_photo_img= view.FindViewById<ImageView> (lorvetia.Resource.Id.leftmenu_photo_img);
			// The shopping icon gets the focus drawable and its label white, while the other three
			// stay unfocused and grey.
			leftmenu_paperlist_img.SetImageResource(Resource.Drawable.leftmenu_paperlist);
			leftmenu_shoping_img.SetImageResource(Resource.Drawable.leftmenu_shop_focus);
			leftmenu_news_img.SetImageResource(Resource.Drawable.leftmenu_news);
			leftmenu_photo_img.SetImageResource(Resource.Drawable.leftmenu_camera);
			TextView leftmenu_paperlist_paperlist= view.FindViewById<TextView> (lorvetia.Resource.Id.leftmenu_paperlist_paperlist);
			TextView leftmenu_shoping_txt= view.FindViewById<TextView> (lorvetia.Resource.Id.leftmenu_shoping_text);
			TextView leftmenu_news_txt= view.FindViewById<TextView> (lorvetia.Resource.Id.leftmenu_news_text);
			TextView leftmenu_camera_txt= view.FindViewById<TextView> (lorvetia.Resource.Id.leftmenu_camera_txt);
			leftmenu_paperlist_paperlist.SetTextColor(Color.ParseColor("#8a8a8a"));
			leftmenu_shoping_txt.SetTextColor(Color.ParseColor("#FFFFFF"));
			leftmenu_news_txt.SetTextColor(Color.ParseColor("#8a8a8a"));
			leftmenu_camera_txt.SetTextColor(Color.ParseColor("#8a8a8a"));

            var adapter = new lorvetia.adapter.MEPaperListAdater(this);
			var sectionedAdapter = new SectionedAdapter (this); 
			DateTime now = DateTime.Now;
			sectionedAdapter.AddSection( now.ToString("yyyy年MM月dd日"),adapter);
			// Today's section is added first, then i = 1 to 13 adds the previous thirteen days,
			// newest first, for fourteen sections in total.
			for (int i=1;i<14;i++)
			{
				sectionedAdapter.AddSection( now.AddDays(-i).ToString("yyyy年MM月dd日"),adapter);
			}  
 			var tmpListView =FindViewById<ListView> (Resource.Id.news_list);
            tmpListView.Adapter = sectionedAdapter;
			tmpListView.ItemClick+= delegate(object sender, AdapterView.ItemClickEventArgs e) {
				// Positions whose value plus one leaves remainder 1 when divided by 3 are ignored:
				// positions 0, 3 and 6 do nothing, while position 1 opens the article with
				// viewNewsIndex 2 and position 4 with 5.
				if((e.Position+1)%3!=1)
				{
				  Intent intent=new Intent(this,typeof(ViewNewsActivity));
				  intent.PutExtra("viewNewsIndex",e.Position+1);
				  ProgressDialog dialog = ProgressDialog.Show (this, null, "加载中...", true);					
				  // The activity is started from a worker thread and the dialog is dismissed right
				  // after on the UI thread, so it only shows briefly.
				  new System.Threading.Thread (new System.Threading.ThreadStart (delegate { 
				  StartActivity (intent); 
				  RunOnUiThread(new Action(() =>
				  {
						dialog.Dismiss();
				   }));
				  })).Start (); 
				}
			};



        }
      
	}
}
