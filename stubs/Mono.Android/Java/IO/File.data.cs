// Stand-in of Java.IO.File: a path on the device's file system.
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
			path = pathname;
		}

		public string Path {
			get { return path; }
		}

		public string AbsolutePath {
			get { return System.IO.Path.GetFullPath (path); }
		}
	}
}
