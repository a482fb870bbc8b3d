// Stand-in of Android.Webkit.WebSettings: the switches the app sets on its web views.
using Android.Runtime;

namespace Android.Webkit
{
	[Register ("android/webkit/WebSettings", DoNotGenerateAcw=true)]
	public class WebSettings : Java.Lang.Object
	{
		internal WebSettings ()
		{
		}

		public bool JavaScriptEnabled { get; set; }
		public bool BuiltInZoomControls { get; set; }
		public bool LoadWithOverviewMode { get; set; }
		internal bool SupportZoom { get; private set; } = true;

		public void SetSupportZoom (bool support)
		{
			SupportZoom = support;
		}
	}
}
