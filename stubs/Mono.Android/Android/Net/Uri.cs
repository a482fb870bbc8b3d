// Stand-in of Android.Net.Uri: a URI kept as its text.
using System;
using Android.OS;
using Android.Runtime;

namespace Android.Net
{
	[Register ("android/net/Uri", DoNotGenerateAcw=true)]
	public partial class Uri : Java.Lang.Object, IParcelable
	{
		readonly string text;

		Uri (string text)
		{
			this.text = text;
		}

		public static Uri Parse (string uriString)
		{
			return new Uri (uriString);
		}

		public static Uri FromFile (Java.IO.File file)
		{
			return new Uri ("file://" + file.AbsolutePath);
		}

		public string Scheme {
			get {
				int i = text.IndexOf (':');
				return i > 0 ? text.Substring (0, i) : null;
			}
		}

		/// <summary>The path part (for a file URI, the file's path).</summary>
		public string Path {
			get {
				int s = text.IndexOf ("//", StringComparison.Ordinal);
				// For mailto:a, which has a scheme but no "//", this stub returns the whole text.
				// Android gives null for such an opaque URI.
				if (Scheme == null || s < 0)
					return text;
				string rest = text.Substring (s + 2);
				int p = rest.IndexOf ('/');
				if (p < 0)
					return string.Empty;
				rest = rest.Substring (p);
				int q = rest.IndexOfAny (new [] { '?', '#' });
				return System.Uri.UnescapeDataString (q < 0 ? rest : rest.Substring (0, q));
			}
		}

		internal string Authority {
			get {
				int s = text.IndexOf ("//", StringComparison.Ordinal);
				if (s < 0)
					return null;
				string rest = text.Substring (s + 2);
				int p = rest.IndexOfAny (new [] { '/', '?', '#' });
				return p < 0 ? rest : rest.Substring (0, p);
			}
		}

		public override string ToString ()
		{
			return text;
		}
	}
}
