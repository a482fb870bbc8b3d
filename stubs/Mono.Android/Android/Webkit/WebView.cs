// Stand-in of Android.Webkit.WebView, without a page renderer or script engine: it keeps the URL or HTML it
// was given, its back history and the `javascript:` calls made on it, and lets the device call a method of an
// object added with AddJavascriptInterface, as a tap in the page would.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;

namespace Android.Webkit
{
	[Register ("android/webkit/WebView", DoNotGenerateAcw=true)]
	public class WebView : ViewGroup
	{
		readonly Dictionary<string, Java.Lang.Object> interfaces = new Dictionary<string, Java.Lang.Object> ();
		readonly List<KeyValuePair<string, string>> history = new List<KeyValuePair<string, string>> ();
		readonly List<string> javascriptCalls = new List<string> ();
		WebChromeClient chrome;

		public WebView (Context context) : base (context)
		{
		}

		public WebView (Context context, IAttributeSet attrs) : base (context, attrs)
		{
		}

		public WebSettings Settings { get; } = new WebSettings ();

		internal WebViewClient Client { get; private set; }

		public void SetWebViewClient (WebViewClient client)
		{
			Client = client;
		}

		public void SetWebChromeClient (WebChromeClient client)
		{
			chrome = client;
		}

		public void AddJavascriptInterface (Java.Lang.Object obj, string interfaceName)
		{
			lock (interfaces)
				interfaces [interfaceName] = obj;
		}

		/// <summary>The page's address; "about:blank" for HTML given without a base URL.</summary>
		public string Url {
			get { lock (history) return history.Count == 0 ? null : history [history.Count - 1].Key; }
		}

		/// <summary>The HTML of the page when it was given as data, else null.</summary>
		public string Html {
			get { lock (history) return history.Count == 0 ? null : history [history.Count - 1].Value; }
		}

		/// <summary>The scripts run with LoadUrl("javascript:..."), oldest first, without the scheme.</summary>
		public IList<string> JavascriptCalls {
			get { lock (javascriptCalls) return javascriptCalls.ToArray (); }
		}

		public void LoadUrl (string url)
		{
			if (url.StartsWith ("javascript:", StringComparison.OrdinalIgnoreCase)) {
				if (Settings.JavaScriptEnabled)
					lock (javascriptCalls)
						javascriptCalls.Add (url.Substring ("javascript:".Length));
				return;
			}
			Load (url, null);
		}

		public void LoadDataWithBaseURL (string baseUrl, string data, string mimeType, string encoding, string historyUrl)
		{
			Load (baseUrl ?? "about:blank", data ?? "");
		}

		void Load (string url, string html)
		{
			lock (history)
				history.Add (new KeyValuePair<string, string> (url, html));
			lock (javascriptCalls)
				javascriptCalls.Clear ();
			if (chrome != null)
				chrome.OnProgressChanged (this, 100);
		}

		public bool CanGoBack ()
		{
			lock (history)
				return history.Count > 1;
		}

		public void GoBack ()
		{
			lock (history)
				if (history.Count > 1)
					history.RemoveAt (history.Count - 1);
			lock (javascriptCalls)
				javascriptCalls.Clear ();
		}

		/// <summary>What a tap on a link such as "javascript:Dranorio.Article('12')" does: calls the method exported
		/// under that name on the object added as interfaceName, on the Java bridge thread, with the arguments as
		/// the parameters' type (Java.Lang.String or string). False when the page cannot run scripts.</summary>
		public bool CallJavascriptInterface (string interfaceName, string method, params string[] args)
		{
			if (!Settings.JavaScriptEnabled)
				return false;
			Java.Lang.Object target;
			lock (interfaces)
				if (!interfaces.TryGetValue (interfaceName, out target))
					throw new InvalidOperationException ("ReferenceError: " + interfaceName + " is not defined");
			var m = target.GetType ().GetMethods ().FirstOrDefault (x => ExportedName (x) == method && x.GetParameters ().Length == args.Length);
			if (m == null)
				throw new InvalidOperationException ("TypeError: " + interfaceName + "." + method + " is not a function");
			var values = m.GetParameters ().Select ((p, i) => args [i] == null || p.ParameterType == typeof (string)
				? (object) args [i] : Activator.CreateInstance (p.ParameterType, args [i])).ToArray ();
			Exception error = null;
			var bridge = new Thread (() => {
				try {
					m.Invoke (target, values);
				} catch (TargetInvocationException e) {
					error = e.InnerException;
				}
			}) { Name = "JavaBridge" };
			bridge.Start ();
			bridge.Join ();
			if (error != null)
				throw error;
			return true;
		}

		/// <summary>The name under which Java.Interop.ExportAttribute exports the method, or null.</summary>
		static string ExportedName (MethodInfo m)
		{
			var export = m.GetCustomAttribute<Java.Interop.ExportAttribute> ();
			return export == null ? null : export.Name ?? m.Name;
		}

		internal override void DumpDetails (StringBuilder sb)
		{
			string url = Url, html = Html;
			if (url != null)
				sb.Append (" url=").Append (url);
			if (html != null)
				sb.Append (" html=").Append (html.Length).Append (" chars");
			lock (interfaces)
				if (interfaces.Count > 0)
					sb.Append (" interfaces=").Append (string.Join (",", interfaces.Keys));
			var calls = JavascriptCalls;
			if (calls.Count > 0)
				sb.Append (" js: ").Append (string.Join ("; ", calls));
		}
	}
}
