// Stand-in of Android.Webkit.WebViewClient and WebChromeClient: the page's handlers; the chrome client hears the
// loading progress.
using Android.Runtime;

namespace Android.Webkit
{
	[Register ("android/webkit/WebViewClient", DoNotGenerateAcw=true)]
	public class WebViewClient : Java.Lang.Object
	{
	}

	[Register ("android/webkit/WebChromeClient", DoNotGenerateAcw=true)]
	public class WebChromeClient : Java.Lang.Object
	{
		public virtual void OnProgressChanged (WebView view, int newProgress)
		{
		}
	}
}
