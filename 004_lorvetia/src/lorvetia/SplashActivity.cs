/*
 * Serves as the app's launcher screen. OnStart and OnStop report to the Baidu PushManager.
 * OnCreate first starts or stops push work depending on the saved message state. It then, when
 * online, prefetches the hot-news API result into the cache. Finally it either shows a four-page
 * first-run guide or goes straight to Main1Activity. NoHistory keeps this screen out of the back
 * stack once it is left.
 */
using System;
using System.Json;
using System.CodeDom;
using System.Xml.Serialization;
using System.Text;
using System.Runtime.Serialization.Json;
using System.Runtime.Serialization.Formatters.Binary;
using Org.Json;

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
using Android.Views.Animations;
using Android.Widget;
using Android.Runtime;
using Android.Webkit;
using Android.Net;
using Android.Database;

using Com.Baidu.Android.Pushservice;

namespace lorvetia
{
	[Activity (Label="我读报",MainLauncher=true, Theme="@style/Theme.Splash",ScreenOrientation=ScreenOrientation.Portrait,NoHistory=true)]		
	public class SplashActivity : Activity
	{
		/// <summary>
		/// Holds the saved first-run marker; the guide is skipped only when it equals "frist".
		/// </summary>
		private string Loginfrist=string.Empty;

		protected override void OnStart ()
		{
			base.OnStart();
			PushManager.ActivityStarted(this);
		}
		
		protected override void OnStop ()
		{
			base.OnStop();
			PushManager.ActivityStoped(this);
		}

		protected override void OnCreate (Bundle bundle)
		{
			base.OnCreate (bundle);		

			Intent intent=new Intent(this,typeof(Main1Activity));

			//百度推送初始化开始
            Com.Baidu.Frontia.FrontiaApplication.InitFrontiaApplication(this);


			// On first launch the state is empty, so "on" is saved. The local StateMsg stays
			// empty, which is not "off", so push work starts on that launch too.
			ISharedPreferences SettingMsgState = GetSharedPreferences("DranoRioSetMessageState",FileCreationMode.Private);            
			string StateMsg=SettingMsgState.GetString("state",string.Empty);
			if(string.IsNullOrEmpty(StateMsg))
			{
				ISharedPreferencesEditor StateMsgPrefEdit =SettingMsgState.Edit();
				StateMsgPrefEdit.PutString("state","on");
				StateMsgPrefEdit.Commit();
			}
			if(StateMsg!="off")
			   PushManager.StartWork(ApplicationContext,PushConstants.LoginTypeApiKey,Utils.GetMetaValue(this,"api_key"));
		    else
			   PushManager.StopWork(this);

 		    	
		    // When online, the prefetch runs synchronously on the UI thread, and any failure is
		    // swallowed so that startup continues. The cache is written only for a non-empty
		    // result. When offline, the thread sleeps for 2 seconds instead, holding the splash
		    // screen.
		    if(WebHelper.CheckNetWork(this))
		    {
    		try
    		{                     
    				BaseApi baseapi=new BaseApi(null,null,null,null,null);
    				string cacherlts=baseapi.RequestApi("dranorio.app.hots",null ,false, false,false);
    				if(!string.IsNullOrEmpty(cacherlts))
    				{
    					WebHelper.SetCacheByKey("cache_indexHotNews",cacherlts);
    				}    			
    			}
    			catch
    			{
    			}	
		    }
		    else
			 System.Threading.Thread.Sleep(2000);

			ISharedPreferences prefs= GetSharedPreferences("loginfrist",FileCreationMode.Private);
			Loginfrist=prefs.GetString("Loginfrist",string.Empty);
        


			// The IsNullOrEmpty test adds nothing, since an empty string is also not "frist". For
			// example, "" shows the guide and "frist" goes straight to the main screen.
			if(string.IsNullOrEmpty(Loginfrist)||Loginfrist !="frist")
			{
                  HorizontalPager gallery= new HorizontalPager(this);
				 ISharedPreferencesEditor PreferencesEditor =  prefs.Edit(); 


				 ImageView imageView= new ImageView(this);
				 ImageView imageView2= new ImageView(this);
				 ImageView imageView3= new ImageView(this);
				 ImageView imageView4= new ImageView(this);
	             gallery = new HorizontalPager(this);

 
				 imageView.SetImageResource(Resource.Drawable.pages1);
				 imageView.SetScaleType(ImageView.ScaleType.FitXy);  
				 imageView2.SetImageResource(Resource.Drawable.pages2); 
				 imageView2.SetScaleType(ImageView.ScaleType.FitXy);  
				 imageView3.SetImageResource(Resource.Drawable.pages3);   
				 imageView3.SetScaleType(ImageView.ScaleType.FitXy); 
				 imageView4.SetImageResource(Resource.Drawable.pages4);  
				 imageView4.SetScaleType(ImageView.ScaleType.FitXy);


				 gallery.AddView(imageView); 
				 gallery.AddView(imageView2); 
				 gallery.AddView(imageView3); 
				 gallery.AddView(imageView4); 

				 // The first-run marker is saved only when the fourth image is tapped. A user who
				 // leaves the guide earlier sees it again on the next launch.
				 imageView4.Click +=(object sender, EventArgs e)=>
				 {
                  	PreferencesEditor.PutString("Loginfrist","frist");
					PreferencesEditor.Commit();

					ProgressDialog progressDialog=ProgressDialog.Show(this,null,"加载中...",true);
					// StartActivity is called from the worker thread, and only the dismissal of
					// the dialog is posted back to the UI thread.
					new System.Threading.Thread(new System.Threading.ThreadStart(delegate 
					{ 
	                        StartActivity(intent);
	                        RunOnUiThread(()=>{
	                              progressDialog.Dismiss();
	                        });
	                 
	                })).Start();   
				 };

				SetContentView (gallery);
            	// The shortcut check and creation happen only on the first-run path.
            	if(!IsAddShortCut())
              	{
               		CreatShortCut();
			    }

			}
			else
			StartActivity(intent);
	
		}

		/// <summary>
		/// Looks in the launcher's favorites content provider for a row titled "我读报". It uses the
		/// launcher2 authority on Froyo and later and the older launcher authority before that. A
		/// null cursor or no matching row gives false, and the cursor is closed on both non-null
		/// paths.
		/// </summary>
		public bool IsAddShortCut()
		{
			//2.2以上
			
			bool isInstallShortCut = false;
			ContentResolver resolver = this.ContentResolver;
			int sdkVersion=(int)Build.VERSION.SdkInt;
			string AUTHORITY="com.android.launcher2.settings";

			if(sdkVersion>=(int)BuildVersionCodes.Froyo)
			{
				AUTHORITY="com.android.launcher2.settings";
			}else
			{
				AUTHORITY="com.android.launcher.settings";
			}
			
			Android.Net.Uri uri = Android.Net.Uri.Parse("content://"+AUTHORITY+"/favorites?notify=true");
			ICursor cursor = resolver.Query(uri,null, "title=?", new string[]{"我读报"},null);
			if (cursor != null && cursor.MoveToFirst())
			{
				cursor.Close();
				isInstallShortCut = true;
			}
			else if (cursor != null)
				cursor.Close();
			return isInstallShortCut;
		}

		/// <summary>
		/// Builds an INSTALL_SHORTCUT broadcast that carries the app_name label, the app icon,
		/// duplicate = false and an intent that starts SplashActivity as a launcher entry. The
		/// launcher then decides whether to add it.
		/// </summary>
		public void CreatShortCut()
		{
			Intent addShortCutIntent=new Intent("com.android.launcher.action.INSTALL_SHORTCUT");
			//添加快捷方式标题
			addShortCutIntent.PutExtra("android.intent.extra.shortcut.NAME",Resources.GetString(Resource.String.app_name));
			//添加快捷方式图
			Intent.ShortcutIconResource icon=Intent.ShortcutIconResource.FromContext(this, Resource.Drawable.icon);
			addShortCutIntent.PutExtra("android.intent.extra.shortcut.ICON",icon);
			//禁止重复
			addShortCutIntent.PutExtra("duplicate", false);
		   //添加快捷方式图
			Intent.ShortcutIconResource Recourceicon = Intent.ShortcutIconResource.FromContext(this,Resource.Drawable.icon);
			addShortCutIntent.PutExtra(Intent.ExtraShortcutIconResource,Recourceicon);

			//关联程序主入口			
			Intent shortcutintent=new  Intent(Intent.ActionMain);	
			shortcutintent.SetFlags(ActivityFlags.ResetTaskIfNeeded);
			shortcutintent.AddFlags(ActivityFlags.LaunchedFromHistory);
			shortcutintent.AddCategory(Intent.CategoryLauncher);
			shortcutintent.SetClass(this,typeof(SplashActivity));

			addShortCutIntent.PutExtra(Intent.ExtraShortcutIntent,shortcutintent);
		
			SendBroadcast(addShortCutIntent);
			
		}

		/// <summary>
		/// Builds an UNINSTALL_SHORTCUT broadcast whose inner intent uses the same class, action
		/// and category as the one CreatShortCut installs.
		/// </summary>
		public void DeleteShortCut()
		{
			Intent intent=new Intent("com.android.launcher.action.UNINSTALL_SHORTCUT");
			//快捷方式名称
			intent.PutExtra(Intent.ExtraShortcutName,Resources.GetString(Resource.String.app_name));
			Intent shortcutintent = new Intent();
			//删除是只与快捷方式的名称有关
			shortcutintent.SetClass(this,typeof(SplashActivity));
			shortcutintent.SetAction(Intent.ActionMain);
			shortcutintent.AddCategory(Intent.CategoryLauncher);
			intent.PutExtra(Intent.ExtraShortcutIntent,shortcutintent);
			SendBroadcast(intent);			
		}


	}
}
