// Stand-in of Android.Text.TextUtils (HtmlEncode).
using System.Text;
using Android.Runtime;

namespace Android.Text
{
	[Register ("android/text/TextUtils", DoNotGenerateAcw=true)]
	public class TextUtils : Java.Lang.Object
	{
		/// <summary>Escapes &lt; &gt; &amp; ' and " for HTML, as android.text.TextUtils.htmlEncode does.</summary>
		public static string HtmlEncode (string s)
		{
			var sb = new StringBuilder ();
			foreach (char c in s) {
				switch (c) {
				case '<': sb.Append ("&lt;"); break;
				case '>': sb.Append ("&gt;"); break;
				case '&': sb.Append ("&amp;"); break;
				case '\'': sb.Append ("&#39;"); break;
				case '"': sb.Append ("&quot;"); break;
				default: sb.Append (c); break;
				}
			}
			return sb.ToString ();
		}
	}
}
