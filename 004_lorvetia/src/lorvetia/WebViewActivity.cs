/*
 * Shows any web page whose title and URL arrive as Intent extras. Online, it loads the URL and,
 * unless the temp file exists, fetches the same page in the background into a cache keyed by an
 * MD5 of the URL. Offline, it shows that cached HTML or a fixed connection-failure page. The
 * nested chrome client writes a loading percentage into the activity title and restores the title
 * when loading completes.
 */
using System;
using System.Json;
using System.Threading;
using System.IO;

using TorleVex;
using TorleVex.Data;

using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Provider;
using Android.Graphics;
using Android.OS;
using Android.Util;
using Android.Views;
using Android.Webkit;
using Android.Widget;
using Android.Runtime;




namespace lorvetia
{
    [Activity (Label = "WebViewActivity",ScreenOrientation=ScreenOrientation.Portrait)]		
	public class WebViewActivity:Activity	
	{
        private bool isNetWork=false;
        private WebView newsWebView;
 		/// <summary>
 		/// These defaults are always overwritten in OnCreate, by null if an extra is absent.
 		/// </summary>
 		string url="http://wap.news.example/";
 		string  title="我读报wap站";

/// <summary>
/// Fixed page shown offline when nothing is cached for this URL.
/// </summary>
string notUploadHtml= @"
			<html>
	    <style>
		* { padding:0; margin:0}
		body { padding:20px 30px 40px 30px }
		 h5 {font:14px/24px microsoft yahei;color:#9f9e9e; text-align:center;  padding-bottom:2px;margin-top:20px; text-indent:2em}
		</style>
			<body>
             <h5>网络连接失败！</h5>
			</body>
			</html>";
			
	
		protected override void OnResume()
		{
			base.OnResume();
			JavaLibaryHelper.UmengOnResume(this);
		}
		
		protected override void OnPause()
		{
			base.OnPause();
			JavaLibaryHelper.UmengOnPause(this);
		}
		
		protected override void OnCreate ( Bundle bundle)
		{
			
			base.OnCreate (bundle);
		
			SetContentView (Resource.Layout.WebViewLayout);
			ImageView newsBackImg =FindViewById<ImageView>(Resource.Id.newsBackImg);

			isNetWork=WebHelper.CheckNetWork(this);		
			
			newsBackImg.Click+=(object sender, EventArgs e) => {
				Finish();
			};

			title=Intent.GetStringExtra("title");
			url=Intent.GetStringExtra("url");
			TextView newsTitle =FindViewById<TextView>(Resource.Id.newsTitle);
	
			newsWebView=FindViewById<WebView>(Resource.Id.newsWebView);
			newsTitle.Text=title;


			newsWebView.Settings.JavaScriptEnabled=true;			
			newsWebView.Settings.SetSupportZoom(true);  
			newsWebView.Settings.BuiltInZoomControls=true; 
			newsWebView.Settings.LoadWithOverviewMode=true;  
			

			newsWebView.ScrollBarStyle	=ScrollbarStyles.OutsideOverlay;
			newsWebView.ScrollbarFadingEnabled=true;
			newsWebView.VerticalScrollBarEnabled=true;
			newsWebView.HorizontalScrollBarEnabled=true;	
		
		
			newsWebView.SetWebViewClient(new AwesomeWebClient());
			newsWebView.SetWebChromeClient(new AwesomeWebChromeClient(this));
		
			appAPI api=new appAPI();
			//以url作为缓存key
			BaseApi baseapi=new BaseApi(null,null,null,null,null);
			// Because the key comes only from the URL, every page that is opened gets its own
			// cache entry.
			string cacheKey=baseapi.MD5Hash("news_"+url)+ "_canclearcache_";
			
			string htmlContent= string.Empty;
			Java.IO.File path= new Java.IO.File(Android.OS.Environment.ExternalStorageDirectory.Path, "dranorio");		
			if(!path.Exists())
			{
				path.Mkdirs();
			}

		string filetemppath=System.IO.Path.Combine(path.Path, cacheKey+"_temp");
		System.IO.FileInfo file=new System.IO.FileInfo(filetemppath);

			//如果有网
			if(isNetWork)
			{
		
			//加载网页
			newsWebView.LoadUrl(url);

			// Runs on a pool thread with request errors swallowed. Only a non-empty result is
			// stored, so a failed fetch leaves any older cache entry untouched.
			if(!string.IsNullOrEmpty(url)&&!file.Exists)
			{
				ThreadPool.QueueUserWorkItem(new WaitCallback(delegate(object state){
				 
					try
					{
						//异步请求网页内容
						htmlContent=WebHelper.RequestUrl(url,null,false,false);
					}
					catch{}
			 
					//设置缓存
					if(!string.IsNullOrEmpty(htmlContent))
					{
						WebHelper.SetCacheByKey(cacheKey,htmlContent);
					}
					RunOnUiThread(()=>{
							
					});
				}));
				
			}      	

		}
		else//没网
		{
			// Offline, the cache is the only source of content.
			htmlContent=WebHelper.GetCacheByKey(cacheKey,false ,0);
					if(!string.IsNullOrEmpty(htmlContent))
					{
						newsWebView.LoadDataWithBaseURL(null,htmlContent,"text/html","UTF-8", null);
					}
					else
					{
					//显示网页未上传信息html
				newsWebView.LoadDataWithBaseURL(null,notUploadHtml.Replace("{0}",newsTitle.Text),"text/html","UTF-8", null);
					}

		}
			
		if(!isNetWork)
		Toast.MakeText(this,"网络不给力",ToastLength.Short).Show();

		}

		/**
		 * 重写onKeyDown，当浏览网页，WebView可以后 退时执行后退操作。
		 */
		public override bool OnKeyDown (Android.Views.Keycode keyCode, KeyEvent e)
		{
			// Back navigates within the WebView's history before it closes the screen.
			if (keyCode == Keycode.Back && newsWebView.CanGoBack ())
			{
				newsWebView.GoBack ();
				return true;
			} else if (keyCode == Keycode.Back)
				Finish() ;

			return base.OnKeyDown(keyCode, e);
		}

		private class AwesomeWebClient : WebViewClient {
			public AwesomeWebClient(){}
		}



		private class AwesomeWebChromeClient : WebChromeClient{
			
			private Activity mParentActivity;
			string mTitle;
			
			/// <summary>
			/// Remembers the activity title as it is at construction, which is the label rather
			/// than the newsTitle text, so that it can be put back at 100%.
			/// </summary>
			public AwesomeWebChromeClient(Activity parentActivity){
				mParentActivity = parentActivity;
				mTitle = parentActivity.Title;
			}
			
			public override void OnProgressChanged (WebView view, int newProgress){
				
				// Progress is scaled by 100 into the window's 0–10000 progress range.
				mParentActivity.Title = string.Format("Loading {0}%",newProgress);
				mParentActivity.SetProgress(newProgress * 100);
				
				if(newProgress==100)
					mParentActivity.Title=mTitle;

			}
		}
	
	
	}
}
