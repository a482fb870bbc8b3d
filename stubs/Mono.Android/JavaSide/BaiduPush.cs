// Stand-in of the Java side of the Baidu push SDK (com.baidu.android.pushservice, com.baidu.frontia): startWork binds
// the app under its api key, stopWork unbinds; while bound the device can post a notification, and tapping it
// broadcasts the notification CLICK intent with the extras the SDK sends.
using System;
using System.Collections.Generic;
using Android.App;
using Android.Content;

namespace Android.StandIn.JavaSide
{
	[JavaClass ("com/baidu/android/pushservice/PushManager")]
	public static class PushManager
	{
		public const string ActionNotificationClick = "com.baidu.android.pushservice.action.notification.CLICK";

		sealed class Notice
		{
			public string Title, Content, CustomContent, Line;
		}

		static readonly List<Notice> shown = new List<Notice> ();

		/// <summary>The api key the app is bound under, or null while it is not bound.</summary>
		public static string BoundApiKey { get; private set; }

		/// <summary>The app's activity in the foreground, as activityStarted/activityStoped tell.</summary>
		public static Activity Foreground { get; private set; }

		public static void activityStarted (Activity activity)
		{
			Foreground = activity;
		}

		public static void activityStoped (Activity activity)
		{
			if (Foreground == activity)
				Foreground = null;
		}

		public static void startWork (Context context, int loginType, string apiKey)
		{
			if (context == null)
				throw new NullReferenceException ("startWork needs a context");
			if (string.IsNullOrEmpty (apiKey)) {
				Device.Report ("Baidu push: bind failed, no api key");
				return;
			}
			BoundApiKey = apiKey;
			Device.Report ("Baidu push: bound (login type " + loginType + ", api key " + apiKey + ")");
		}

		public static void stopWork (Context context)
		{
			if (context == null)
				throw new NullReferenceException ("stopWork needs a context");
			if (BoundApiKey != null)
				Device.Report ("Baidu push: unbound");
			BoundApiKey = null;
		}

		/// <summary>The push server sends a notification to the bound app: it shows on the status bar. To an app
		/// that is not bound the server delivers nothing, and this throws to tell whoever sent it.</summary>
		public static void PostNotification (string title, string content, string customContent)
		{
			if (BoundApiKey == null)
				throw new InvalidOperationException ("Not delivered: the app is not bound to Baidu push (startWork was not called, or stopWork was)");
			var n = new Notice { Title = title, Content = content, CustomContent = customContent, Line = title + ": " + content };
			lock (shown)
				shown.Add (n);
			lock (Device.Notifications)
				Device.Notifications.Add (n.Line);
		}

		/// <summary>The person taps the push notification with this title: it goes away and the CLICK broadcast is sent.</summary>
		public static void TapNotification (string title)
		{
			Notice n;
			lock (shown) {
				n = shown.Find (x => x.Title == title);
				if (n == null)
					throw new InvalidOperationException ("No push notification titled " + title);
				shown.Remove (n);
			}
			lock (Device.Notifications)
				Device.Notifications.Remove (n.Line);
			var intent = new Intent (ActionNotificationClick);
			intent.PutExtra ("notification_title", n.Title);
			intent.PutExtra ("notification_content", n.Content);
			intent.PutExtra ("extra_extra_custom_content", n.CustomContent);
			Device.SendBroadcast (intent);
		}
	}

	[JavaClass ("com/baidu/frontia/FrontiaApplication")]
	public static class FrontiaApplication
	{
		/// <summary>The context Frontia was initialised with, or null.</summary>
		public static Context Initialized { get; private set; }

		public static void initFrontiaApplication (Context context)
		{
			if (context == null)
				throw new NullReferenceException ("initFrontiaApplication needs a context");
			Initialized = context;
		}
	}
}
