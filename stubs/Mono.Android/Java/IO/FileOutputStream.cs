// Stand-in of Java.IO.FileOutputStream: writes a file on the device's storage.
using System;
using Android.Runtime;

namespace Java.IO
{
	[Register ("java/io/FileOutputStream", DoNotGenerateAcw=true)]
	public partial class FileOutputStream : Java.Lang.Object
	{
		readonly System.IO.FileStream stream;

		public FileOutputStream (File file)
		{
			try {
				stream = new System.IO.FileStream (file.Path, System.IO.FileMode.Create, System.IO.FileAccess.Write);
			} catch (System.IO.IOException e) {
				throw new FileNotFoundException (file.Path + ": " + e.Message);
			} catch (UnauthorizedAccessException e) {
				throw new FileNotFoundException (file.Path + ": " + e.Message);
			}
		}

		public void Write (byte[] buffer, int byteOffset, int byteCount)
		{
			// Failures surface as .NET exceptions here, not as Java.IO.IOException as on Android.
			stream.Write (buffer, byteOffset, byteCount);
		}

		public void Close ()
		{
			stream.Dispose ();
		}
	}

	public class IOException : Java.Lang.Exception
	{
		public IOException (string message) : base (message)
		{
		}
	}

	public class FileNotFoundException : IOException
	{
		public FileNotFoundException (string message) : base (message)
		{
		}
	}
}
