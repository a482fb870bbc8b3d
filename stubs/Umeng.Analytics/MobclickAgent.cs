// Stand-in of Umeng analytics (com.umeng.analytics.MobclickAgent): page sessions. OnResume opens a session
// for the screen, OnPause closes it and records on the device how long the screen was shown.
using System;
using System.Collections.Generic;
using Android.Content;

namespace Com.Umeng.Analytics
{
	public static class MobclickAgent
	{
		static readonly Dictionary<Context, DateTime> open = new Dictionary<Context, DateTime> ();

		public static void OnResume (Context context)
		{
			lock (open)
				open[context] = DateTime.Now;
		}

		public static void OnPause (Context context)
		{
			DateTime start;
			lock (open) {
				if (!open.TryGetValue (context, out start))
					return;
				open.Remove (context);
			}
			Android.StandIn.Device.Report (string.Format ("Analytics: {0} shown {1:0.0} s",
				context.GetType ().Name, (DateTime.Now - start).TotalSeconds));
		}
	}
}
