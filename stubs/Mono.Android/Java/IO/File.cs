// Stand-in of Java.IO.File: a path on the device's storage, over System.IO.
using System;
using Android.Runtime;

namespace Java.IO
{
	[Register ("java/io/File", DoNotGenerateAcw=true)]
	public partial class File : Java.Lang.Object
	{
		readonly string path;

		public File (string pathname)
		{
			path = Normalize (pathname);
		}

		public File (string parent, string child)
		{
			path = parent == null ? Normalize (child) : Normalize (parent.TrimEnd ('/') + "/" + child);
		}

		public File (File parent, string child) : this (parent == null ? null : parent.Path, child)
		{
		}

		static string Normalize (string p)
		{
			while (p.Length > 1 && p.EndsWith ("/", StringComparison.Ordinal))
				p = p.Substring (0, p.Length - 1);
			// A run of three or more slashes keeps a double slash here; Java collapses each run to
			// one.
			return p.Replace ("//", "/");
		}

		public string Path {
			get { return path; }
		}

		public string AbsolutePath {
			get { return System.IO.Path.GetFullPath (path); }
		}

		public string Name {
			get {
				int i = path.LastIndexOf ('/');
				return i < 0 ? path : path.Substring (i + 1);
			}
		}

		public bool Exists ()
		{
			return System.IO.File.Exists (path) || System.IO.Directory.Exists (path);
		}

		public bool Mkdirs ()
		{
			if (Exists ())
				return false;
			// Denied access throws here instead of giving false, as Java's mkdirs does.
			try {
				System.IO.Directory.CreateDirectory (path);
				return true;
			} catch (System.IO.IOException) {
				return false;
			}
		}

		public bool Delete ()
		{
			try {
				if (System.IO.File.Exists (path)) {
					System.IO.File.Delete (path);
					return true;
				}
				if (System.IO.Directory.Exists (path)) {
					System.IO.Directory.Delete (path);
					return true;
				}
			} catch (System.IO.IOException) {
			}
			return false;
		}

		/// <summary>The file's size in bytes; 0 when it does not exist.</summary>
		public long Length ()
		{
			return System.IO.File.Exists (path) ? new System.IO.FileInfo (path).Length : 0;
		}

		public override string ToString ()
		{
			return path;
		}
	}
}
