// Stand-in of Android.Widget.Toast: its text shows on the next screen dump.
using System;
using Android.Content;
using Android.Runtime;
using Android.StandIn;

namespace Android.Widget
{
	[Register ("android/widget/Toast", DoNotGenerateAcw=true)]
	public partial class Toast : Java.Lang.Object
	{
		string text;

		public Toast (Context context)
		{
		}

		/// <summary>
		/// Duration is ignored; Android uses it for display time.
		/// </summary>
		public static Toast MakeText (Context context, string text, ToastLength duration)
		{
			return new Toast (context) { text = text };
		}

		public void Show ()
		{
			Device.ShowToast (text);
		}
	}

	public enum ToastLength
	{
		Short = 0,
		Long = 1,
	}
}
