/*
 * Shows one news edition chosen by the "viewNewsIndex" extra. GetDateTime and GetNewsType turn
 * that index into a date and a morning or evening type. Online, it loads the URL from
 * appAPI.GetMmsUrl and, unless the temp file exists, fetches the HTML in the background and caches
 * it. Offline, it shows the cached HTML or a placeholder page. The nested chrome client shows load
 * progress in the subtitle and puts the date back when loading finishes.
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
	[Activity (Label = "ViewNewsActivity",ScreenOrientation=ScreenOrientation.Portrait)]
	public class ViewNewsActivity:Activity	
	{
	

		/// <summary>
		/// Position in the news list; it defaults to 1 when the extra is absent.
		/// </summary>
		private int index;
		private bool isNetWork=false;
		private WebView newsWebView;
		private TextView newsSubTitle;

/// <summary>
/// The {0} marker is filled with Replace rather than string.Format, because the literal braces in
/// the CSS would make Format throw.
/// </summary>
string notUploadHtml= @"
			<html>
	    <style>
		* { padding:0; margin:0}
		body { padding:20px 30px 40px 30px }
		 h5 {font:14px/24px microsoft yahei;color:#9f9e9e; text-align:center;  padding-bottom:2px;margin-top:20px; text-indent:2em}
		</style>
			<body>
             <h5>即将奉上今天的{0},敬请期待！</h5>
			</body>
			</html>";

		/// <summary>
		/// Formatted date that the chrome client puts back into the subtitle at 100% progress.
		/// </summary>
		private string subTitleText=string.Empty;
		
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
		
	
		protected override void OnCreate (Bundle bundle)
		{
			
			base.OnCreate (bundle);

			SetContentView (Resource.Layout.ViewNewsLayout);
			ImageView newsBackImg =FindViewById<ImageView>(Resource.Id.newsBackImg);

			isNetWork=WebHelper.CheckNetWork(this);

			
			newsBackImg.Click+=(object sender, EventArgs e) => {
				Finish();
			};

			index=Intent.GetIntExtra("viewNewsIndex",1);

			DateTime date=GetDateTime(index);
			string  type=GetNewsType(index);
			TextView newsTitle =FindViewById<TextView>(Resource.Id.newsTitle);
			newsSubTitle =FindViewById<TextView>(Resource.Id.newsSubTitle);

			newsWebView=FindViewById<WebView>(Resource.Id.newsWebView);	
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
			     

			// Type "" (index % 3 == 1) matches neither branch, so the title keeps its layout text,
			// and the placeholder page uses that text.
			if(type.Equals("n"))
			{
				newsTitle.Text="新闻晚报";
				
			}
			else if(type.Equals("m"))
			{
				newsTitle.Text="新闻早报";
				
			}

			subTitleText=date.ToString("yyyy年MM月dd日");
			

			appAPI api=new appAPI();
			BaseApi baseapi=new BaseApi(null,null,null,null,null);
			// The key depends only on the formatted date and the type. Index 5, for example, gives
			// yesterday's date plus "n", so the same edition always maps to the same cache entry.
			string cacheKey=baseapi.MD5Hash("news_"+subTitleText+type)+ "_canclearcache_";
			
			string htmlContent= string.Empty;
			Java.IO.File path= new Java.IO.File(Android.OS.Environment.ExternalStorageDirectory.Path, "dranorio");
			if(!path.Exists())
			{
				path.Mkdirs();
			}

			// Only the existence of this file is tested. When it exists, the background fetch
			// below is skipped.
			string filetemppath=System.IO.Path.Combine(path.Path, cacheKey+"_temp");
			System.IO.FileInfo file=new System.IO.FileInfo(filetemppath);

			//如果有网
			if(isNetWork)
			{
				//加载网页
				string url=api.GetMmsUrl(date,type);
				newsWebView.LoadUrl(url);

			
				if(!string.IsNullOrEmpty(url)&&!file.Exists)
				{
					// The fetch runs on a pool thread, and any request error is swallowed. Only a
					// non-empty result is cached for later offline viewing.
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
			//没有网络
			else
			{
				//取出本地缓存
				htmlContent=WebHelper.GetCacheByKey(cacheKey,false ,0);
				// Offline, the cache is the only source. An empty result falls back to the
				// placeholder filled with the title text.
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
			// Back steps through the WebView's history first and closes the screen only when there
			// is no history left.
			if (keyCode == Keycode.Back && newsWebView.CanGoBack ())
			{
				newsWebView.GoBack ();
				return true;
			} else if (keyCode == Keycode.Back)
				Finish() ;

			return base.OnKeyDown(keyCode, e);
		}

		/// <summary>
		/// Computes ceil(position / 3) - 1 days back from now. Positions 1–3 give today and 4–6
		/// give yesterday. Position 0 gives -1, which AddDays turns into tomorrow.
		/// </summary>
		private DateTime GetDateTime(int position)
		{
			DateTime dateTime=DateTime.Now;  
			int day=0;    
			if(position % 3==0)
			{     			
				day=position/3;      
			}
			else
			{
				day=(position/3)+1; 
			} 
			day--;  

			return dateTime.AddDays(-day);         
		}

		/// <summary>
		/// Cycles through three slots per day: position 1 → "", 2 → "n", 3 → "m", and 4 starts the
		/// next day. Negative remainders fall through to the default "".
		/// </summary>
		private string GetNewsType(int position)
		{
		   switch(position % 3)
		   {
		   case 2:
		    return "n"; 
		   case 0:
		    return "m"; 
		   case 1:
		    return string.Empty; 
		   default:
		   	return string.Empty; 
		   }
		}


		private class AwesomeWebClient : WebViewClient {
			public AwesomeWebClient(){}
		}

		private class AwesomeWebChromeClient : WebChromeClient{
			
			private ViewNewsActivity mParentActivity;

			public AwesomeWebChromeClient(ViewNewsActivity parentActivity){
				mParentActivity = parentActivity;
			}
			
			/// <summary>
			/// Shows the percentage in the parent's subtitle. The 0–100 progress is scaled by 100
			/// to the window's 0–10000 progress range.
			/// </summary>
			public override void OnProgressChanged (WebView view, int newProgress)
			{
				mParentActivity.newsSubTitle.Text=string.Format("正在加载，完成{0}%",newProgress);
				mParentActivity.SetProgress(newProgress * 100);
				if(newProgress==100)
				{
					mParentActivity.newsSubTitle.Text=mParentActivity.subTitleText;
				}
			}
		}
	
	}
}
