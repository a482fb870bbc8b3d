/*
 * Reacts only to Baidu push notification-click broadcasts. It reads an article id from the JSON
 * custom content and opens ArticleActivity with the notification title and text, that id, isfree
 * "yes" and a "push" marker. All other actions are ignored.
 */
using Android.App;
using Android.Content;
using Android.Util;
using Android.Widget;
using Android.Net;
using Android.Webkit;
using Android.Graphics;
using Android.OS;
using Android.Provider;
using Android.Runtime;
using Org.Json;


namespace lorvetia
{
	[BroadcastReceiver(Enabled = true)]
	public class PushMessageReceiver : BroadcastReceiver
	{
		public override void OnReceive (Context context, Intent intent)
		{			
			if (intent.Action.Equals ("com.baidu.android.pushservice.action.notification.CLICK")) 
			{
				string content = intent.Extras.GetString("extra_extra_custom_content");				
				string articleid=string.Empty;
				string  isfree="yes";
			
				// Invalid JSON or a missing articleid key throws a JSONException, which is
				// swallowed here. articleid then stays empty, and the article screen is still
				// opened.
				try {
					JSONObject obj = new JSONObject(content);
					articleid = obj.GetString("articleid");
				} catch (JSONException) {}

				Intent newintent=new Intent(context, typeof(ArticleActivity));
				
                string title = intent.GetStringExtra("notification_title");
				newintent.PutExtra("notification_title", title);
					
                string description = intent.GetStringExtra("notification_content");
				newintent.PutExtra("notification_content",description);
				
				newintent.PutExtra("articleid",articleid);
				newintent.PutExtra("isfree",isfree);
				newintent.PutExtra("pushmessage","push");
				
				// A receiver's Context is not an Activity, so starting an activity from it needs
				// the NewTask flag.
				newintent.AddFlags(ActivityFlags.NewTask);//这个必须加,不然会报错
				context.StartActivity(newintent);
			}
		    
			
		}
	}
}
