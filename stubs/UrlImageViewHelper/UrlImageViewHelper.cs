// Stand-in of koush's UrlImageViewHelper: shows a picture from the web in an ImageView. The picture is
// downloaded once through WebRequest and kept as a `<hash>.urlimage` file under
// <external storage>/dranorio/cache_file (where the settings screen's cache cleanup finds it) until it is
// older than the cache time the caller gives; the default picture shows while it loads or when it fails.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Threading;
using Android.App;
using Android.Graphics;
using Android.Widget;

namespace UrlImageViewHelper
{
	public static class UrlImageViewHelper
	{
		/// <summary>The url each view waits for, so a recycled list row only shows its latest picture.</summary>
		static readonly Dictionary<ImageView, string> pending = new Dictionary<ImageView, string> ();

		/// <summary>Held while a cache file is read or written, so two downloads of one url never collide.</summary>
		static readonly object cacheFiles = new object ();

		public static void SetUrlDrawable (ImageView imageView, string url, int defaultResource, long cacheDurationMs)
		{
			lock (pending)
				pending[imageView] = url;
			if (string.IsNullOrEmpty (url)) {
				imageView.SetImageResource (defaultResource);
				return;
			}
			string file = CacheFile (url);
			var info = new FileInfo (file);
			byte[] bytes = null;
			lock (cacheFiles)
				if (info.Exists && (DateTime.Now - info.LastWriteTime).TotalMilliseconds < cacheDurationMs)
					bytes = File.ReadAllBytes (file);
			if (bytes != null) {
				Bitmap cached = Decode (bytes);
				if (cached != null) {
					imageView.SetImageBitmap (cached);
					return;
				}
			}
			imageView.SetImageResource (defaultResource);
			new Thread (() => {
				byte[] data = Download (url);
				if (data == null)
					return;
				try {
					lock (cacheFiles) {
						Directory.CreateDirectory (System.IO.Path.GetDirectoryName (file));
						File.WriteAllBytes (file, data);
					}
				} catch (IOException) {
					return;
				}
				Action show = () => {
					lock (pending) {
						string wanted;
						if (!pending.TryGetValue (imageView, out wanted) || wanted != url)
							return;
						pending.Remove (imageView);
					}
					Bitmap bitmap = Decode (data);
					if (bitmap != null)
						imageView.SetImageBitmap (bitmap);
				};
				var activity = imageView.Context as Activity;
				if (activity != null)
					activity.RunOnUiThread (show);
				else
					show ();
			}) { IsBackground = true }.Start ();
		}

		static byte[] Download (string url)
		{
			try {
				var request = WebRequest.Create (url);
				using (var response = request.GetResponse ())
				using (var stream = response.GetResponseStream ())
				using (var memory = new MemoryStream ()) {
					stream.CopyTo (memory);
					return memory.ToArray ();
				}
			} catch (WebException) {
				return null;
			} catch (IOException) {
				return null;
			}
		}

		static Bitmap Decode (byte[] data)
		{
			return data.Length == 0 ? null : BitmapFactory.DecodeByteArray (data, 0, data.Length);
		}

		/// <summary>The cache file of a url, named by the url's Java hash code as the original helper names it.</summary>
		static string CacheFile (string url)
		{
			int hash = 0;
			foreach (char c in url)
				hash = unchecked (31 * hash + c);
			string folder = System.IO.Path.Combine (Android.OS.Environment.ExternalStorageDirectory.Path, "dranorio", "cache_file");
			return System.IO.Path.Combine (folder, hash + ".urlimage");
		}
	}
}
