// Stand-in of Android.Content.ContentResolver and Android.Database.ICursor: file URIs open their file; the
// launcher's favorites provider answers from the launcher's shortcuts; other providers are absent (null).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Android.Database;
using Android.Runtime;
using Android.StandIn;

namespace Android.Content
{
	[Register ("android/content/ContentResolver", DoNotGenerateAcw=true)]
	public partial class ContentResolver : Java.Lang.Object
	{
		internal static readonly ContentResolver Instance = new ContentResolver ();

		public ICursor Query (Android.Net.Uri uri, string[] projection, string selection, string[] selectionArgs, string sortOrder)
		{
			string authority = uri.Authority;
			if (authority != "com.android.launcher2.settings" && authority != "com.android.launcher.settings")
				return null;
			if (uri.Path != "/favorites")
				throw new ArgumentException ("Unknown URI " + uri);
			var titles = Device.ShortcutTitles ();
			if (selection == "title=?")
				titles = titles.Where (t => t == selectionArgs [0]).ToList ();
			else if (selection != null)
				throw new NotSupportedException ("The launcher stand-in answers only title=? (" + selection + ")");
			return new ListCursor (titles.Count);
		}

		public Stream OpenInputStream (Android.Net.Uri uri)
		{
			// Only file URIs open in this stub; Android also opens content and android.resource
			// URIs.
			if (uri.Scheme != "file")
				throw new Java.IO.FileNotFoundException ("No content provider: " + uri);
			if (!System.IO.File.Exists (uri.Path))
				throw new Java.IO.FileNotFoundException (uri.Path + ": open failed: ENOENT (No such file or directory)");
			return System.IO.File.OpenRead (uri.Path);
		}

		sealed class ListCursor : Java.Lang.Object, ICursor
		{
			readonly int count;
			int position = -1;

			public ListCursor (int count)
			{
				this.count = count;
			}

			public int Count {
				get { return count; }
			}

			public bool MoveToFirst ()
			{
				position = 0;
				return count > 0;
			}

			public void Close ()
			{
			}
		}
	}
}

namespace Android.Database
{
	public interface ICursor : IJavaObject
	{
		int Count { get; }
		bool MoveToFirst ();
		void Close ();
	}
}
